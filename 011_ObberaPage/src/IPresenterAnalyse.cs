/*
 * Presenter contract for the analysis page that views and view models call back into. Views are
 * registered through type-specific Add methods. Later calls identify a view either by the view
 * object or by the Guid its ID returns. XScaleSettings calls RefreshChart and ResetZoom with
 * itself, and VMGraphSettings reports every setting change through the VMGraphSettings overload,
 * so their presenter must be set first.
 */
using System;
using System.Linq;
using SydaTia;
using Obbera.Page;
using Obbera.Model;
using System.Resources;

namespace Obbera.Page
{
    /// <summary>
    /// this is the Interface of the MesurementPresenter-Class
    /// </summary>
    public interface IPresenterAnalyse : SydaTia.IPresenter
    {

        #region void AddObberaTabMeasurementView(IObberaTabMeasurement view)
        /// <summary>
        /// This method adds the ObberaTabMeasurementView to the _views and invokes the general methode
        /// </summary> 
        /// <param name="view">the view to be added</param>
        void AddObberaTabMeasurementView(IObberaTabMeasurement view);
        #endregion

        /// <summary>
        /// Takes the same Guid that a registered view exposes through its ID.
        /// </summary>
        void RemoveView(Guid id);

        void AddObberaGraphSettingsView(IObberaTabMeasurement parentView, ITGraphSettings view, Obbera.Page.Graph.TGraphItems data, int actualIndex);
        void AddObberaTabItemImportView(IObberaTabItemImport view);

        void AddXAxisSettingsView(IObberaTabMeasurement parentView, IXScaleSettings view, Graph.TGraphItems data);
        void SetChannels(IObberaTabMeasurement parentView, IXScaleSettings view, Graph.TGraphItems data);
        void AddXAxisSettingsView_PropertyChanged(IXScaleSettings view);
        bool EnterExportFileName();
        void EnterExportFileNameChanged();
        void StartNewImport();

        void AddImportHistoryItemView(IImportHistoryItem view);
        void AddObberaGraphSettingsView_PropertyChanged(ITGraphSettings view);
        /// <summary>
        /// VMGraphSettings setters call this after storing the new value, so the presenter reads
        /// the updated state.
        /// </summary>
        void AddObberaGraphSettingsView_PropertyChanged(VMGraphSettings model);
        void RefreshChart(IObberaTabMeasurement view);
        void RefreshChart(ITGraphSettings view);
        /// <summary>
        /// The XScaleSettings submit button calls this, passing the control itself.
        /// </summary>
        void RefreshChart(IXScaleSettings view);
        /// <summary>
        /// The XScaleSettings reset zoom button calls this.
        /// </summary>
        void ResetZoom(IXScaleSettings view);
        void StartImport(ModelIEBase importModel, string fileName, Guid id);
        void ShowTableOrAlarms(Guid id);
        void PrintTableReport(Guid id);
        void SendMail(string _deliveryAdress, string filename);
        void InitExportFileName();
        void CopyMeasurementProtocol(IObberaTabMeasurement tab, int from, int to);
        /// <summary>
        /// Takes an ID, whereas IObberaTabMeasurement.StartExport takes a VMMesurement.
        /// </summary>
        void StartExport(Guid ID);
    }

}
