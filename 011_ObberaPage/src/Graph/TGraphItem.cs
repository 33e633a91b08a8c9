//****************************************************************************
///<summary>
/// Class TGraphItem
///</summary>
//****************************************************************************
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using SydaTia;

namespace Obbera.Page.Graph
{
	///<summary>
	///<c>TGraphItem</c> describes a graph.
	///It stores the channel, its minimum and maximum.</summary>
	public class TGraphItem
	{
		//========================================================================
		#region Instance Variables

		///<summary>The precision of the graph (when zoomed).</summary>
		double			m_dPrecision;
		///<summary>The minimum of the graph.</summary>
		double			m_dMin;
		///<summary>The maximum of the graph.</summary>
		double			m_dMax;
		///<summary>The minimum of the graph when not zoomed.</summary>
		double			m_dMinNoZoom;
		///<summary>The maximum of the graph when not zoomed.</summary>
		double			m_dMaxNoZoom;
		///<summary>The unit of the graph's channel.</summary>
		string			m_strUnit;
		///<summary>The legend the graph should have.</summary>
		string			m_strLegend;
		///<summary>The graph data.</summary>
		ArrayList		m_dGraph;
		///<summary>The curve to use for this channel's graph; 0 for no use.</summary>
		int				m_iCurve;
		///<summary>The color of the graph.</summary>
		Color			m_color;
		///<summary>The scale of the graph should be calculated automatically.</summary>
		bool			m_bAutoscale;
		///<summary>The scale to use.</summary>
		int				m_iUseScale;
		///<summary>The minimum for autoscaling.</summary>
		double			m_dMinAutoscale;
		///<summary>The maximum for autoscaling.</summary>
		double			m_dMaxAutoscale;
		///<summary>The precision for autoscaling.</summary>
		double			m_dPrecisionAutoscale;
		///<summary>The dashstyle of the graph.</summary>
		DashStyle		m_dashStyle;
		///<summary>The thickness of the graph.</summary>
		int				m_iThickness;
		///<summary>The marker type.</summary>
		MarkerType		m_markerType;
		///<summary>The lower limit.</summary>
		double			m_dLowerLimit;
		///<summary>The upper limit.</summary>
		double			m_dUpperLimit;
		///<summary>The limit lines should be shown.</summary>
		bool			m_bShowLimits;

		#endregion Instance Variables


		//========================================================================
		#region Methods

		///<summary>Initialize a graph (with min = max) to prepare autoscaling.</summary>
		public TGraphItem()
		{
			m_dPrecision			= 0.01;
			// The range starts inverted, so any real value lies below m_dMin and above m_dMax.
			m_dMin					= double.MaxValue;	// Not to calculate min/max later
			m_dMax					= double.MinValue;
			m_strUnit				= string.Empty;
			m_strLegend				= string.Empty;
			m_dGraph				= null;
			m_iCurve				= 0;
			m_color					= Color.Black;
			m_bAutoscale			= true;
			// -1 means no scale chosen, and the dialog leaves its scale combo unchanged for it.
			m_iUseScale				= -1;
			m_dMinAutoscale			= double.MinValue;
			m_dMaxAutoscale			= double.MaxValue;
			m_dPrecisionAutoscale	= 1;
			m_dashStyle				= DashStyle.Solid;
			m_iThickness			= 0;
			m_markerType			= MarkerType.None;

			m_dLowerLimit			= double.MinValue;
			m_dUpperLimit			= double.MaxValue;
			m_bShowLimits			= false;
		}


		///<summary>Set y scale for graph.</summary>
		///<param name="dMin">Minimum of graph.</param>
		///<param name="dMax">Maximum of graph.</param>
		///<param name="dPrecision">Precision of scale.</param>
		public void SetYScale( double dMin, double dMax, double dPrecision )
		{
			// With autoscale on, the range from Autoscale replaces the given bounds. With it off,
			// the bounds are used as given.
			if ( m_bAutoscale )
			{
				Autoscale scale = new Autoscale( dMin, dMax, dPrecision );
				m_dMin = scale.Min;
				m_dMax = scale.Max;
			}
			else
			{
				m_dMin = dMin;
				m_dMax = dMax;
			}
			// These are stored so that SetNoZoom can restore the unzoomed range.
			m_dMinNoZoom = m_dMin;
			m_dMaxNoZoom = m_dMax;
			m_dPrecision = dPrecision;
		}

		///<summary>Sets graph to zoomed view.</summary>
		///<param name="dMinNew">Logger minimum.</param>
		///<param name="dMaxNew">Logger maximum.</param>
		public void SetZoomInScale( double dMinNew, double dMaxNew )
		{
			// Zooming uses a tenth of the precision, so 0.5 becomes 0.05. The unzoomed bounds are
			// left untouched.
			Autoscale scale = new Autoscale( dMinNew, dMaxNew, 0.1 * m_dPrecision );
			m_dMin = scale.Min;
			m_dMax = scale.Max;
		}

		///<summary>Restores the scale of the not zoomed view.</summary>
		public void SetNoZoom()
		{
			m_dMin = m_dMinNoZoom;
			m_dMax = m_dMaxNoZoom;
		}


		#endregion Methods


		//========================================================================
		#region Properties

		///<summary>Determine if the scale should be calculated automatically</summary>
		public bool Autoscale
		{
			set
			{
				m_bAutoscale = value;
				// Switching on recomputes the range from the unzoomed bounds. Switching off keeps
				// the current Min and Max.
				if ( value )
				{
					SetYScale( m_dMinNoZoom, m_dMaxNoZoom, m_dPrecision );
				}
			}
			get
			{
				return m_bAutoscale;
			}
		}

		public double Precision
		{
			set
			{
				m_dPrecision = value;
			}
			get
			{
				return m_dPrecision;
			}
		}

		///<summary>The graph's minimum.</summary>
		public double Min
		{
			set
			{
				m_dMin = value;
			}
			get
			{
				return m_dMin;
			}
		}

		///<summary>The graph's maximum.</summary>
		public double Max
		{
			set
			{
				m_dMax = value;
			}
			get
			{
				return m_dMax;
			}
		}

		///<summary>The minimum of the channel (may have bigger span than graph).</summary>
		public double MinValue
		{
			// Writes the same field as Min, so MinValue and Min always hold the same number.
			set
			{
				m_dMin = value;
			}
			get
			{
				return m_dMin;
			}
		}

		///<summary>The maximum of the channel (may have bigger span than graph).</summary>
		public double MaxValue
		{
			// Writes the same field as Max, so MaxValue and Max always hold the same number.
			set
			{
				m_dMax = value;
			}
			get
			{
				return m_dMax;
			}
		}

		public double MinAutoscale
		{
			set
			{
				m_dMinAutoscale = value;
			}
			get
			{
				return m_dMinAutoscale;
			}
		}

		public double MaxAutoscale
		{
			set
			{
				m_dMaxAutoscale = value;
			}
			get
			{
				return m_dMaxAutoscale;
			}
		}

		public double PrecisionAutoscale
		{
			set
			{
				m_dPrecisionAutoscale = value;
			}
			get
			{
				return m_dPrecisionAutoscale;
			}
		}

		///<summary>The unit of the graph.</summary>
		public string Unit
		{
			set
			{
				m_strUnit = value;
			}
			get
			{
				return m_strUnit;
			}
		}

		public Color Color
		{
			set
			{
				m_color = value;
			}
			get
			{
				return m_color;
			}
		}

		public System.Windows.Media.Color C1Color { get; set; }

		public int UseScale
		{
			set
			{
				m_iUseScale = value;
			}
			get
			{
				return m_iUseScale;
			}
		}

		///<summary>The legend to show for the graph.</summary>
		public string Legend
		{
			set
			{
				m_strLegend = value;
			}
			get
			{
				return m_strLegend;
			}
		}

		///<summary>The array which contains the graph.</summary>
		public ArrayList Graph
		{
			set
			{
				m_dGraph = value;
			}
			get
			{
				return m_dGraph;
			}
		}

		///<summary>The curve to use or 0 for no use.</summary>
		public int Curve
		{
			set
			{
				m_iCurve = value;
			}
			get
			{
				return m_iCurve;
			}
		}

		public DashStyle DashStyle
		{
			set
			{
				m_dashStyle = value;
			}
			get
			{
				return m_dashStyle;
			}
		}

		public int Thickness
		{
			set
			{
				m_iThickness = value;
			}
			get
			{
				return m_iThickness;
			}
		}

		public MarkerType MarkerType
		{
			set
			{
				m_markerType = value;
			}
			get
			{
				return m_markerType;
			}
		}


		public double LowerLimit
		{
			set
			{
				m_dLowerLimit = value;
			}
			get
			{
				return m_dLowerLimit;
			}
		}

		public double UpperLimit
		{
			set
			{
				m_dUpperLimit = value;
			}
			get
			{
				return m_dUpperLimit;
			}
		}

		public bool ShowLimits
		{
			set
			{
				m_bShowLimits = value;
			}
			get
			{
				return m_bShowLimits;
			}
		}

		public bool LimitsAreValid
		{
			get
			{
				// Only NaN counts as invalid. The default double.MinValue and double.MaxValue
				// limits are valid.
				return !double.IsNaN( m_dLowerLimit ) && !double.IsNaN( m_dUpperLimit );
			}
		}
		#endregion Properties
	}
}
