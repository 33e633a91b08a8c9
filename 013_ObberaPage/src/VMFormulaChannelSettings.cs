/*
 * View model for one channel's formula condition: an operator index, a threshold value and unit,
 * and whether the formula is on. Every property setter raises a change notification, and toggling
 * the formula also calls UpdateOkButtonAction so that an owning list can re-check its OK button. A
 * channel marked unavailable forces its formula off. The copy constructor rebuilds a settings
 * object through the setters, which is how the owner duplicates channels for editing.
 */
using System;
using System.Collections.ObjectModel;
using SydaTia;

namespace Obbera.Page
{
    public class VMFormulaChannelSettings : ViewModelBase
    {
        private int _number;
        private string _name;
        private bool _formulaIsEnabled;
        private int _formulaOperatorSelectedIndex;
        private double _formulaValue;
        private string _formulaUnit;
        private bool _isAvailable;

        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                OnPropertyChanged("Number");
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool FormulaIsEnabled
        {
            get
            {
                return _formulaIsEnabled;
            }
            set
            {
                _formulaIsEnabled = value;
                OnPropertyChanged("FormulaIsEnabled");
                // The callback is optional, and when none is attached only the property
                // notification is raised.
                if (UpdateOkButtonAction != null)
                {
                    UpdateOkButtonAction();
                }
            }
        }
        public Action UpdateOkButtonAction { get; set; }
        
        /// <summary>
        /// A new two-entry list is built from localized texts on each read.
        /// FormulaOperatorSelectedIndex 0 matches the first entry and 1 the second.
        /// </summary>
        public ObservableCollection<string> FormulaOperators
        {
            get
            {
                return new ObservableCollection<string>
                                                  {
                                                      Localize.GetText("OperatorLT"),
                                                      Localize.GetText("OperatorGT")
                                                  };
            }
        }
        public int FormulaOperatorSelectedIndex
        {
            get
            {
                return _formulaOperatorSelectedIndex;
            }
            set
            {
                _formulaOperatorSelectedIndex = value;
                OnPropertyChanged("FormulaOperatorSelectedIndex");
            }
        }
        public double FormulaValue
        {
            get
            {
                return _formulaValue;
            }
            set
            {
                _formulaValue = value;
                OnPropertyChanged("FormulaValue");
            }
        }
        public string FormulaUnit
        {
            get
            {
                return _formulaUnit;
            }
            set
            {
                _formulaUnit = value;
                OnPropertyChanged("FormulaUnit");
            }
        }
        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }
            set
            {
                _isAvailable = value;
                if (!_isAvailable)
                {
                    // Turning availability off also switches the formula off, which fires
                    // FormulaIsEnabled's notification and callback before IsAvailable's own
                    // notification.
                    FormulaIsEnabled = false;
                }
                OnPropertyChanged("IsAvailable");
            }
        }

        internal VMFormulaChannelSettings() { }

        internal VMFormulaChannelSettings(VMFormulaChannelSettings copySettings)
        {
            // IsAvailable is copied first so that a false value cannot later reset the copied
            // FormulaIsEnabled. The copy gets no UpdateOkButtonAction; the caller attaches one.
            IsAvailable = copySettings.IsAvailable;
            Number = copySettings.Number;
            Name = copySettings.Name;
            FormulaIsEnabled = copySettings.FormulaIsEnabled;
            FormulaOperatorSelectedIndex = copySettings.FormulaOperatorSelectedIndex;
            FormulaValue = copySettings.FormulaValue;
            FormulaUnit = copySettings.FormulaUnit;
        }
    }
}
