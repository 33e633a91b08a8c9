using System;
using System.Collections.Generic;

namespace Obbera.Page
{
    /// <summary>
    /// this class is the viewModel for the Mesurement settings and displayings
    /// </summary>
    public class VMAnalyse : Base.ViewModelBase
    {
        #region Declarations

        #region private Dictionary<Guid, VMMesurement> _mesurements
        /// <summary>
        /// this list contains the VMMesurement (viewModels) for all open mesurements
        /// </summary>
        private Dictionary<Guid, VMMesurement> _mesurements;
        #endregion

        #endregion

        #region Constructors

        #region Constructor VMAnalyse
        /// <summary>
        /// the contructor
        /// </summary>
        public VMAnalyse() : base()
        {
            // Keyed by the Guid of each open measurement. A plain Dictionary raises no
            // collection-change events, so bound views do not see adds or removes.
            _mesurements = new Dictionary<Guid, VMMesurement>();
        }
        #endregion

        #endregion

        #region Properties

        #region Propertie Mesurements
        /// <summary>
        /// this propertie returns the mesurements (viewModels) of all open mesurements
        /// </summary>
        public Dictionary<Guid, VMMesurement> Mesurements
        {
            get 
            {
                return _mesurements;
            }
        }
        #endregion


        #endregion
    }
}
