//****************************************************************************
///<summary>
/// Class TGraphItems
///</summary>
//****************************************************************************
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Obbera.Page.Graph
{
	///<summary><c>TGraphItems</c> keeps track of all graphs in a view.
	///It can add new graphs to a view.</summary>
	public class TGraphItems : ArrayList
	{
		//========================================================================
		#region Instance Variables

		///<summary>The graph all items belong to.</summary>
		TGraph m_graph;									// TGraph

		#endregion Instance Variables


		//========================================================================
		#region Methods

		///<summary>Create the list for the given graph.</summary>
		///<param name="graph">The graph all items belong to.</param>
		public TGraphItems( TGraph graph ) : base()
		{
			m_graph = graph;
		}

		///<summary>Add empty graph.</summary>
		public TGraphItem Add()
		{
			// This adds an item with no data, no unit and limits that cover the whole double
			// range.
			return Add( null, System.String.Empty, double.MinValue, double.MaxValue );
		}

		///<summary>Add a graph.</summary>
		///<param name="dGraph">ArrayList Graph to save</param>
		///<param name="strUnit">Unit of graph</param>
		///<param name="lowerLimit">the lowerlimit</param>
		///<param name="upperLimit">the upperlimit</param>
		///<returns>Return the graph added.</returns>
		public TGraphItem Add( ArrayList dGraph, string strUnit, double lowerLimit, double upperLimit )
		{
			TGraphItem gItem = new TGraphItem();

			gItem.Graph			= dGraph;
			gItem.Unit			= strUnit;
			gItem.LowerLimit	= lowerLimit;
			gItem.UpperLimit	= upperLimit;

			// Preferences are looked up with the 1-based position the new item will take, Count +
			// 1. The lookup therefore has to happen before the item is added.
			if ( strUnit == m_graph.GetPreferedUnit( Count + 1 ) )
			{
				// The preferred legend is used only when the unit matches the preferred unit for
				// this position.
				gItem.Legend	= m_graph.GetPreferedLegend( Count + 1 );
			}
			else
			{
				gItem.Legend	= String.Empty;
			}
			gItem.Curve			= m_graph.GetPreferedCurve( Count + 1 );
			gItem.Color			= m_graph.GetPreferedColor( Count + 1 );
			gItem.UseScale		= m_graph.GetPreferedScale( Count + 1 );

			double dMin		  = m_graph.GetPreferedMin( Count + 1 );
			double dMax		  = m_graph.GetPreferedMax( Count + 1 );
			// Only a range with min below max switches autoscale off. Otherwise the item keeps
			// autoscale with its empty default range.
			if ( dMin != Double.NaN && dMax != Double.NaN && dMin < dMax )
			{
				gItem.Autoscale = false;
				gItem.SetYScale( dMin, dMax, ( dMax - dMin ) / 100 );
			}

			this.Add( gItem );

			return gItem;
		}

		#endregion Methods

		/// <summary>
		/// This hides the ArrayList indexer with a typed getter. The cast throws
		/// InvalidCastException if anything other than a TGraphItem was stored.
		/// </summary>
		public new TGraphItem this[int nIndex]
		{
			get
			{
				return (TGraphItem)base[nIndex];
			}
		}
	}
}
