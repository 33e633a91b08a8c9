using System;

using SydaTia;
using System.Windows.Media;

namespace Obbera.Page
{
    /// <summary>
    /// this is the interface of the GraphSettings usercontrol
    /// </summary>
    public interface ITGraphSettings : SydaTia.IView
    {
        #region string Method ID
        /// <summary>
        /// this propertie returns the guid of the channel usercontrol
        /// </summary>
        Guid ID { get; }
        #endregion
        #region Color C1ChartColor
        /// <summary>
        /// Declared with the WPF System.Windows.Media.Color type, the same type as
        /// VMGraphSettings.C1ChartColor.
        /// </summary>
        Color C1ChartColor { get; set; }
        #endregion
    }
}
