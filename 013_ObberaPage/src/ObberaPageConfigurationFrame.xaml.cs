/*
 * Hosts one device configuration view inside a page in the Device category titled "Configuration".
 * Init runs the base setup and then registers this frame with the DeviceSettingsModule singleton.
 * SetView swaps the supplied view into ChildContainer. This frame supports neither SetModel nor
 * SetPresenter: both throw, so it cannot be given a model or presenter through IView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using SydaTia;
using Obbera.Model;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// Obbera page for the configuration of the device
    /// </summary>
    public partial class ObberaPageConfigurationFrame : ObberaPageNeedsLogger, IObberaPageConfigurationFrame, IView
    {
        /// <summary>
        /// Constructor for IWeltaVia derivatives
        /// </summary>
        public ObberaPageConfigurationFrame()
        {
            InitializeComponent();
        }

        /// <see cref="T:SydaTia.WeltaVia"/> 
        public override bool IsAbstract{get{return false;}}


        /// <see cref="T:SydaTia.WeltaVia"/> 
        public override CategoryName CategoryName
        {
            get
            {
                return CategoryName.Device;
            }
        }

        /// <see cref="T:SydaTia.WeltaVia"/> 
        public override String PageName
        {
            get
            {
                return "Configuration";
            }
        }

        /// <see cref="T:SydaTia.WeltaVia"/> 
        public override void Show()
        {
            base.Show();
        }

        /// <see cref="T:SydaTia.WeltaVia"/> 
        public override Boolean Init()
        {
            Boolean ret = base.Init();
            // Registration happens whatever base.Init returned; that result is passed back
            // unchanged.
            DeviceSettingsModule.GetInstance().SetView(this);
            return ret;
        }

        /// <see cref="T:SydaTia.WeltaVia"/> 
        protected override void OnDeviceDisconnected()
        {
        }

        #region IObberaView implementation

        /// <see cref="T:SydaTia.IObberaView"/> 
        public void SetModel(IViewModel model)
        {
            // Throws on every call, so nothing may hand this frame a view model.
            throw new NotSupportedException();
        }

        /// <see cref="T:SydaTia.IObberaView"/> 
        public void SetPresenter(IPresenter presenter)
        {
            throw new NotSupportedException();
        }

        #endregion

        public void SetView(IObberaPageConfiguration view)
        {
            // Clearing first keeps at most one view in the container; without it, each call would
            // stack another view beside the previous ones.
            ChildContainer.Children.Clear();
            // The view gets this frame's resource manager before it is added to the visual tree.
            view.ResManager = this.ResManager;
            // The cast needs the view to be a UIElement; any other implementation throws
            // InvalidCastException here.
            ChildContainer.Children.Add((UIElement)view);
        }
     }
}
