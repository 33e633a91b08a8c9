/*
 * Represents one measurand as a pair of strings, a name and a value, that a settings page can bind
 * to.
 */
using SydaTia;

namespace Obbera.Page
{
    public class VMSettingsMeasurand : ViewModelBase
    {
        #region Constructors
        public VMSettingsMeasurand()
        {
        }
        #endregion Constructors

        #region Properties
        private string _name;
        /// <summary>
        /// Gets or sets the measurand name.
        /// </summary>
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

        private string _value;
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }

            // The value is kept as text without parsing or checks, and each assignment, including
            // a null or equal one, calls OnPropertyChanged.
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }
        #endregion Properties
    }
}
