using System;
using SydaTia;
using System.Windows;

namespace Obbera.Page
{
    /// <summary>
    /// interface for IObberaTabMeasurement implementation
    /// </summary>
    public interface IObberaTabMeasurement : IView
    {
        #region Guid ID
        /// <summary>
        /// this property returns ID of the UserControl
        /// </summary>
        Guid ID { get; }
        #endregion

        #region void RefreshChart()
        /// <summary>
        /// this method will refresh the chart according to the hmi settings
        /// </summary>
        void RefreshChart();
        #endregion

        #region void ResetZoom()
        /// <summary>
        /// this method will reset any zoom settings of the chart
        /// </summary>
        void ResetZoom();
        #endregion

        #region void ShowMeasurandData()
        /// <summary>
        /// this method shows a table with all measuredValues
        /// </summary>
        void ShowMeasurandData();
        #endregion

        #region void ShowAlarmData()
        /// <summary>
        /// this method shows a table with all measuredAlarms
        /// </summary>
        void ShowAlarmData();
        #endregion

        #region void PrintMeasurandTable()
        /// <summary>
        /// this method will print the table of measured values
        /// </summary>
        void PrintMeasurandTable();
        #endregion

        #region void PrintAlarmTable()
        /// <summary>
        /// this method will print the table of measured alarms
        /// </summary>
        void PrintAlarmTable();
        #endregion       
        
        #region void StartExport(VMMesurement vmMesurement)
        /// <summary>
        /// this methode starts an export
        /// </summary>
        /// <param name="vmMesurement">the viewMesurement</param>
        void StartExport(VMMesurement vmMesurement);
        #endregion
    }
}
