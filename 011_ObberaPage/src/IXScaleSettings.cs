using System;

using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    ///  this is the interface od the XScaleSettings CLASS
    /// </summary>
    public interface IXScaleSettings : SydaTia.IView
    {
        #region string Method ID
        /// <summary>
        /// this propertie returns the guid of the channel usercontrol
        /// </summary>
        Guid ID { get; }
        #endregion
    }
}
