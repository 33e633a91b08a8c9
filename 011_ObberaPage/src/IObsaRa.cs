using System;
using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// this interface should be implemented by all tabItem controls
    /// </summary>
    public interface IObsaRa : IView
    {
        #region Guid ID
        /// <summary>
        /// this property returns the id for this UserControl
        /// </summary>
        Guid ID { get; }
        #endregion

    }
}
