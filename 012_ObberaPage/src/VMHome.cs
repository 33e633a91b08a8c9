/*
 * Holds the four localized shortcut button labels for the home page; each property setter stores
 * the text and reports the change under the property's own name.
 */
using System;
using System.Windows;
using SydaTia;
namespace Obbera.Page
{
    public class VMHome : ViewModelBase
    {
        #region Fields
       
        /// <summary>
        /// These stay null until PresenterHome assigns the localized texts, which it does in its
        /// constructor.
        /// </summary>
        String _buttonDeviceConnectText;
        String _buttonAnalyzeImportText;
        String _buttonSettingsStatusText;
        String _buttonDeviceSettingsText;

        #endregion

        #region Ctor
        public VMHome()
        {
           
        }
        #endregion

        #region Properties

        public String ButtonDeviceConnectText
        {
            get { return _buttonDeviceConnectText; }
            set
            {
                _buttonDeviceConnectText = value;
                // The string passed must match the property name exactly, because WPF bindings
                // match change notifications by name; renaming the property without also changing
                // it stops the button from updating.
                OnPropertyChanged("ButtonDeviceConnectText");
            }
        }
        public String ButtonAnalyzeImportText
        {
            get { return _buttonAnalyzeImportText; }
            set
            {
                _buttonAnalyzeImportText = value;
                OnPropertyChanged("ButtonAnalyzeImportText");
            }
        }
        public String ButtonSettingsStatusText
        {
            get { return _buttonSettingsStatusText; }
            set
            {
                _buttonSettingsStatusText = value;
                OnPropertyChanged("ButtonSettingsStatusText");
            }
        }
        public String ButtonDeviceSettingsText
        {
            get { return _buttonDeviceSettingsText; }
            set
            {
                _buttonDeviceSettingsText = value;
                OnPropertyChanged("ButtonDeviceSettingsText");
            }
        }
        #endregion
    }
}
