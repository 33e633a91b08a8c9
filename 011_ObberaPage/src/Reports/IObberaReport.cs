/*
 * Report contract: implementers must be disposable and must bind themselves to a supplied
 * ReportData.
 */
using System;
using DevExpress.XtraReports.UI;

namespace Obbera.Page.Reports
{
 public interface IObberaReport :IDisposable 
 {
  void CreateDataBindings(ReportData data);
 }
}
