using System;

using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// this is the interface for the ObberaUserControlDisplayLoggerStatus usercontrols
    /// </summary>
   public interface IObberaUserControlDisplayLoggerStatus: IView
    {
        #region Guid Id
        /// <summary>
        /// this property returns the id of this import
        /// </summary>
        Guid ID { get; }
        #endregion
    }
}
