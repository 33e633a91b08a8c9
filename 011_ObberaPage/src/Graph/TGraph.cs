/*
 * Draws time-series curves on a Windows Forms control with up to four y scales, and renders the
 * same chart into a fixed-size bitmap for printing. Every paint first rescales the x axis, either
 * as clock time from a start time or as an elapsed duration. That step rewrites the shared tick
 * count, x range and tick span, which the drawing, hit-testing and zoom code then read. Items with
 * curve index 1 to 4 own a y scale, and higher indices borrow one through UseScale. Mouse handlers
 * draw XOR rubber bands and crosshairs on top of the last paint, and a context menu built as it
 * opens offers zoom, x-axis mode and crosshair. Per-channel display preferences are read and
 * written as an XML string and looked up by channel number.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Drawing.Drawing2D;
using SydaTia;

namespace Obbera.Page.Graph
{
	/// <summary>
	/// All geometry is recomputed from the control size on each paint: the plot area starts at
	/// (iBorderLeft, iBorderTop) and holds m_iTicksX by m_iTicksY cells of whole pixels, so the
	/// drawing, hit-testing and zoom code must derive cell sizes the same way to agree on where a
	/// point lies.
	/// </summary>
	public class TGraph : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Bounds only the channel loop that fills default preferences when Settings gets an empty
		/// string; that loop still adds entries only for the first m_iMaxScales channels.
		/// </summary>
		private const int m_iMaxCurves = 16;
		/// <summary>
		/// Number of curve indices (1 to 4) that own a y scale; also the size of the fallback color
		/// palette and of the print dash-style table, both indexed modulo this count.
		/// </summary>
		private const int m_iMaxScales = 4;
		/// <summary>
		/// Pixel margins around the plot area on screen. iBorderRight2 replaces iBorderRight1
		/// whenever any item uses curve 2 or 4, whose scales are drawn on the right; iBorderRight1
		/// also sets the legend swatch size and the printed marker size.
		/// </summary>
		private const int iBorderLeft = 70;
		private const int iBorderTop = 30;
		private const int iBorderRight1 = 20;
		private const int iBorderRight2 = 70;
		private const int iBorderBottom = 55;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Resources.ResourceManager m_rm;
		private TGraphItems		m_items;
		/// <summary>
		/// Grid cell counts. The x count is rewritten by ScaleXAxisClock or ScaleXAxisDuration on
		/// every paint and bitmap render whenever they compute a positive count; both counts divide
		/// the plot size, so they are kept above zero.
		/// </summary>
		private int				m_iTicksX;
		private int				m_iTicksY;
		/// <summary>
		/// Visible x range that point x values are mapped against; in clock mode an x value counts
		/// minutes after m_startTime, as the tooltip code shows by adding that many minutes to it.
		/// </summary>
		private double			m_dMinX;
		private double			m_dMaxX;
		private string			m_strUnitX;
		/// <summary>
		/// When set in duration mode, x labels and the minimum axis span treat a value as its whole
		/// part and its fraction times 60.
		/// </summary>
		private bool			m_bShowXMinutes;
		private bool			m_bCrossHairMode;
		/// <summary>
		/// Pixel position of the XOR crosshair lines now on screen; -1 means none is drawn, so
		/// nothing has to be erased before drawing the next one.
		/// </summary>
		private int				m_iLastCrosshairX;
		private int				m_iLastCrosshairY;	
		/// <summary>
		/// Per-channel preferences filled by the Settings setter, each keyed by the channel number
		/// as a string and read back through the GetPrefered methods.
		/// </summary>
		private FieldList		m_listCurves;
		private FieldList		m_listLegends;
		private FieldList		m_listColors;
		private FieldList		m_listMin;
		private FieldList		m_listMax;
		private FieldList		m_listUseScale;
		private FieldList		m_listUnits;
		private DateTime		m_startTime;
		/// <summary>
		/// Time of the first x tick in clock mode; tick i is labeled m_startTimeScale plus i times
		/// m_timePerTick.
		/// </summary>
		private DateTime		m_startTimeScale;
		private TimeSpan		m_timePerTick;
		/// <summary>
		/// Length of the data span; clock scaling converts it as minutes, 60 times 10^7 TimeSpan
		/// ticks each.
		/// </summary>
		private double			m_dDuration;
		private bool			m_bShowAbsoluteTime;
		private ToolTip			m_toolTip;
		/// <summary>
		/// Rubber-band drag state: the anchor is the left/top pair set on mouse down, the
		/// right/bottom pair follows the cursor, and m_bRubberAvailable is true only once a
		/// rectangle is on screen.
		/// </summary>
		private bool			m_bMouseDown;
		private bool			m_bRubberAvailable;
		private int				m_iRubberLeft;
		private int				m_iRubberTop;
		private int				m_iRubberRight;
		private int				m_iRubberBottom;
		private int				m_iLineWidth;
		/// <summary>
		/// Zoom x window in the same units as m_dMinX; both scaling methods read it only while
		/// m_bZoomed is true.
		/// </summary>
		private bool			m_bZoomed;
		private double			m_dMinXZoom;
		private double			m_dMaxXZoom;
		private ContextMenuStrip m_contextMenuStrip;
		/// <summary>
		/// Which menu variant OnContextMenuOpening builds: 1 for zoom in after a drag, 2 for the
		/// right-click menu, 0 for only the crosshair toggle; reset to 0 after every build.
		/// </summary>
		private int				m_iContextMenu;

		public TGraph()
		{
			m_rm = new System.Resources.ResourceManager("Obbera.UI.ObberaUI", GetType().Assembly);
			m_items = new TGraphItems(this);
			SetStyle(ControlStyles.ResizeRedraw, true);
			// Double buffering with all painting done in WM_PAINT avoids flicker from the full
			// redraw; ResizeRedraw is needed because every layout value depends on the control
			// size.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			Font = UIDefaults.DialogFont;
			m_iTicksX = 10;
			m_iTicksY = 10;
			m_dMinX = 0.0;
			m_dMaxX = 100.0;
			m_iLineWidth = 1;
			m_strUnitX = string.Empty;
			m_bShowAbsoluteTime = true;
			// Default clock start until SetScaleX supplies the data start.
			m_startTime = DateTime.Now;
			m_dDuration = 0.0;
			m_bCrossHairMode = false;
			m_iLastCrosshairX = -1;
			m_iLastCrosshairY = -1;
			m_bShowXMinutes = false;
			m_strUnitX = SydaTia.Localize.GetText("Minutes");
			m_listCurves = new FieldList();
			m_listLegends = new FieldList();
			m_listColors = new FieldList();
			m_listMin = new FieldList();
			m_listMax = new FieldList();
			m_listUseScale = new FieldList();
			m_listUnits = new FieldList();
			m_toolTip = new ToolTip();
			// A zero delay lets the point tooltip appear as soon as the cursor hits a data point.
			m_toolTip.InitialDelay = 0;
			m_bMouseDown = false;
			m_bRubberAvailable = false;
			m_bZoomed = false;
			// ContextMenu für Grafik
			m_contextMenuStrip = new ContextMenuStrip();
			m_contextMenuStrip.DropShadowEnabled = true;
			m_contextMenuStrip.AutoClose = true;
			m_contextMenuStrip.ShowCheckMargin = false;
			m_contextMenuStrip.Opening += new CancelEventHandler(OnContextMenuOpening);
			// Placeholder separator so the strip is not empty before OnContextMenuOpening replaces
			// its items.
			m_contextMenuStrip.Items.Add("-");
			ContextMenuStrip = m_contextMenuStrip;
			m_iContextMenu = 0;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			m_items.Clear();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Reading serializes the display preferences as indented XML, with a TGraphSettings root
		/// holding XAxis and LineWidth and then one Channel element per item. Assigning a string
		/// parses that same layout into the per-channel preference lists and leaves the items
		/// themselves unchanged.
		/// </summary>
		public string Settings
		{
			get
			{
				StringWriter writer = new StringWriter();
				XmlTextWriter writerXML = new XmlTextWriter(writer);
				writerXML.Formatting = Formatting.Indented;
				writerXML.WriteStartDocument();
				writerXML.WriteStartElement("TGraphSettings");
				writerXML.WriteElementString("XAxis", (m_bShowAbsoluteTime) ? "Clock" : "Duration");			
				writerXML.WriteElementString("LineWidth", m_iLineWidth.ToString());
				// Channels are numbered from 1 in the order the item collection enumerates them,
				// so the numbers follow item order, not item.Curve.
				int iChannel = 1;
				Color color;
				foreach (TGraphItem item in Items)
				{
					color = item.Color;
					writerXML.WriteStartElement("Channel");
					writerXML.WriteElementString("Number", iChannel.ToString());
					writerXML.WriteElementString("Curve", item.Curve.ToString());
					writerXML.WriteElementString("Legend", item.Legend);
					writerXML.WriteElementString("Unit", item.Unit);
					writerXML.WriteElementString("UseScale", item.UseScale.ToString());
					// Color is written as decimal A,R,G,B, the four-field form GetPreferedColor
					// parses; opaque red, for example, becomes 255,255,0,0.
					writerXML.WriteElementString("Color", color.A.ToString() + "," + color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString());
					// Min and Max are written only for fixed scales; an autoscaled channel gets
					// Autoscale 1 and no limits, which the reader turns into empty entries.
					if (item.Autoscale == false)
					{
						writerXML.WriteElementString("Autoscale", "0");
						writerXML.WriteElementString("Min", item.Min.ToString());
						writerXML.WriteElementString("Max", item.Max.ToString());
					}
					else
					{
						writerXML.WriteElementString("Autoscale", "1");
					}
					writerXML.WriteEndElement();
					iChannel++;
				}
				writerXML.WriteEndElement();
				writerXML.WriteEndDocument();
				// Closing the XML writer flushes it into the StringWriter before the text is
				// taken.
				writerXML.Close();
				return writer.ToString();				
			}
			set
			{
				// All lists are emptied first, so a null value leaves no preferences at all and
				// every lookup falls back to its default.
				m_listLegends.Clear();
				m_listCurves.Clear();
				m_listColors.Clear();
				m_listMin.Clear();
				m_listMax.Clear();
				m_listUseScale.Clear();
				m_listUnits.Clear();
				if (value == null)
				{
					return;
				}
				if (value.Length == 0)
				{
					// An empty string installs defaults: channels 1 to 4 each get a curve equal to
					// their number, an empty legend, color and unit, and "x" as min and max, which
					// fails to parse, so GetPreferedMin and GetPreferedMax return NaN.
					for (int i = 1; i <= m_iMaxCurves; i++)
					{
						if (i <= m_iMaxScales)
						{
							m_listCurves.AddField(i.ToString(), i.ToString());
							m_listLegends.AddField(i.ToString(), string.Empty);
							m_listColors.AddField(i.ToString(), string.Empty);
							m_listMin.AddField(i.ToString(), "x");
							m_listMax.AddField(i.ToString(), "x");
							m_listUnits.AddField(i.ToString(), string.Empty);
						}
					}
					return;
				}

				// Element-Name und -Inhalt
				string strNumber = string.Empty;
				string strCurve = string.Empty;
				string strLegend = string.Empty;
				string strContent = string.Empty;
				string strColor = string.Empty;
				string strAutoscale = string.Empty;
				string strMax = string.Empty;
				string strMin = string.Empty;
				string strUnit = string.Empty;
				string strUseScale = string.Empty;
				// Parsing is event driven: each text node is kept in strContent and assigned to a
				// field when its closing tag arrives, and the Channel closing tag commits the
				// collected fields.
				StringReader stringReader = new StringReader(value);
				XmlTextReader m_xml = new XmlTextReader(stringReader);
				// With no XmlResolver the reader does not fetch external resources referenced by
				// the document.
				m_xml.XmlResolver = null;
				while (m_xml.Read())
				{
					switch (m_xml.NodeType)
					{
						case XmlNodeType.Element: // Element
							// A new Channel clears number, curve, legend and unit so one channel's
							// values do not carry into a channel lacking them; the other fields
							// keep their last values.
							if (m_xml.Name.Equals("Channel"))
							{
								strNumber = string.Empty;
								strCurve = string.Empty;
								strLegend = string.Empty;
								strUnit = string.Empty;
							}
							break;
						case XmlNodeType.EndElement: // End Element
							switch (m_xml.Name)
							{
								case "Channel":
									// A channel is stored only if it had both Number and Curve;
									// otherwise its collected fields are dropped.
									if (strNumber.Length > 0 && strCurve.Length > 0)
									{
										m_listCurves.AddField(strNumber, strCurve);
										m_listLegends.AddField(strNumber, strLegend);
										m_listColors.AddField(strNumber, strColor);
										m_listUseScale.AddField(strNumber, strUseScale);
										m_listUnits.AddField(strNumber, strUnit);
										// Only an Autoscale of exactly "0" keeps the limits; any
										// other value, or none, stores empty strings, which make
										// the min and max lookups return NaN.
										if (strAutoscale == "0")
										{
											m_listMin.AddField(strNumber, strMin);
											m_listMax.AddField(strNumber, strMax);
										}
										else
										{
											m_listMin.AddField(strNumber, string.Empty);
											m_listMax.AddField(strNumber, string.Empty);
										}
									}
									strMin = string.Empty;
									strMax = string.Empty;
									strUnit = string.Empty;
									break;
								case "Number":
									strNumber = strContent;
									break;
								case "Curve":
									strCurve = strContent;
									break;
								case "Legend":
									strLegend = strContent;
									break;
								case "Unit":
									strUnit = strContent;
									break;
								case "UseScale":
									strUseScale = strContent;
									break;
								case "Color":
									strColor = strContent;
									break;
								case "Autoscale":
									strAutoscale = strContent;
									break;
								case "Min":
									strMin = strContent;
									break;
								case "Max":
									strMax = strContent;
									break;
								case "XAxis":
									// Axis mode and line width are applied to the control at once
									// through their properties rather than stored in the lists;
									// ShowAbsoluteTime also switches the x unit label.
									ShowAbsoluteTime = (strContent == "Clock") ? true : false;
									break;
								case "LineWidth":
									// Convert.ToInt32 throws on a non-numeric value, and the
									// exception leaves the setter with the lists filled only up to
									// that point.
									LineWidth = System.Convert.ToInt32(strContent);
									break;
							}
							break;
						case XmlNodeType.Text: // Element content handling:
							// Keeps the latest text; the end tag that follows decides which field
							// it belongs to.
							strContent = m_xml.Value;
							break;
						case XmlNodeType.Attribute: // Attribute
							break;
					}
				}
				m_xml.Close();
				stringReader.Close();
			}
		}

		public int LineWidth
		{
			get { return m_iLineWidth; }
			set { m_iLineWidth = value; }
		}

		/// <summary>
		/// Looks up the curve index stored for channel iGraph; a missing or non-numeric entry makes
		/// the conversion throw and yields 0, below every curve index the drawing code plots.
		/// </summary>
		public int GetPreferedCurve(int iGraph)
		{
			try
			{
				return System.Convert.ToInt32(m_listCurves.GetField(iGraph.ToString()));
			}
			catch	{}
			return 0;
		}

		public string GetPreferedLegend(int iGraph)
		{
			return m_listLegends.GetField(iGraph.ToString());
		}

		public string GetPreferedUnit(int iGraph)
		{
			return m_listUnits.GetField(iGraph.ToString());
		}

		public double GetPreferedMin(int iGraph)
		{
			try
			{
				return System.Convert.ToDouble(m_listMin.GetField(iGraph.ToString()));
			}
			catch	{}
			return double.NaN;
		}

		public double GetPreferedMax(int iGraph)
		{
			try
			{
				return System.Convert.ToDouble(m_listMax.GetField(iGraph.ToString()));
			}
			catch	{}
			return double.NaN;
		}

		/// <summary>
		/// Returns -1 when the UseScale entry does not parse.
		/// </summary>
		public int GetPreferedScale(int iGraph)
		{
			try
			{
				return System.Convert.ToInt32(m_listUseScale.GetField(iGraph.ToString()));
			}
			catch	{}
			return -1;
		}

		/// <summary>
		/// A stored A,R,G,B entry wins; anything without exactly four fields or with a non-numeric
		/// field falls back to a fixed palette of four colors.
		/// </summary>
		public Color GetPreferedColor(int iGraph)
		{
			Color[] colors = new Color[m_iMaxScales];
			colors[0] = Color.Blue;
			colors[1] = Color.FromArgb(50, 192, 32);
			colors[2] = Color.Red;
			colors[3] = Color.Magenta;
			string strContent = m_listColors.GetField(iGraph.ToString());
			try
			{
				string[] strParams = strContent.Split(',');
				if (strParams.Length == 4)
				{
					return Color.FromArgb(System.Convert.ToInt32(strParams[0]), System.Convert.ToInt32(strParams[1]), System.Convert.ToInt32(strParams[2]), System.Convert.ToInt32(strParams[3]));
				}
			}
			catch	{}
			// The palette is indexed modulo its length, so channel 1 gets the second entry and
			// channel 4 wraps to the first, blue.
			return colors[iGraph%colors.Length];
		}		
		
		/// <summary>
		/// Replacing the collection clears the zoom flag so the next paint scales to the full data
		/// span, then repaints.
		/// </summary>
		public TGraphItems	Items
		{
			get { return m_items; }
			set 
			{
				m_items = value;
				m_bZoomed = false;
				Invalidate();
			}
		}

		/// <summary>
		/// Non-positive counts are ignored because cell sizes are computed by dividing by this
		/// value.
		/// </summary>
		private int TicksX
		{
			get { return m_iTicksX; }
			set 
			{ 
				if (value > 0)
				{
					m_iTicksX = value;
				}
			}
		}

		/// <summary>
		/// Both x scaling methods recompute the tick count during paint and replace this value
		/// whenever they find a positive count.
		/// </summary>
		public void SetTicksX(int value)
		{
			TicksX = value;
			Invalidate();
		}

		private int TicksY
		{
			get { return m_iTicksY; }
			set { if (value > 0) m_iTicksY = value; }
		}
		public void SetTicksY(int value)
		{
			TicksY = value;
			Invalidate();
		}
		
		public bool ShowXMinutes
		{
			get { return m_bShowXMinutes; }
			set { m_bShowXMinutes = value; }
		}

		/// <summary>
		/// Switches between clock labels (true) and duration labels, and sets the x unit text to
		/// the localized word for hours or minutes; the UnitX setter repaints.
		/// </summary>
		public bool ShowAbsoluteTime
		{
			get { return m_bShowAbsoluteTime; }
			set 
			{ 
				if (value == true)
				{
					m_bShowAbsoluteTime = true;
					UnitX = SydaTia.Localize.GetText("Hours");
				}
				else
				{
					m_bShowAbsoluteTime = false;
					UnitX = SydaTia.Localize.GetText("Minutes");
				}
			}
		}

		public bool CrossHairMode
		{
			get { return m_bCrossHairMode; }
			set { m_bCrossHairMode = value; }
		}

		/// <summary>
		/// Sets the data start and span for the x axis and cancels zoom without repainting.
		/// ScaleXAxisClock uses the span as minutes, at 60 times 10^7 ticks per unit.
		/// </summary>
		public void SetScaleX(DateTime startTime, double dDuration) // Zeitskalierung in Sekunden
		{
			m_bZoomed = false;
			m_startTime = startTime;
			m_dDuration = dDuration;
		}

		/// <summary>
		/// Stores a zoom x window without setting m_bZoomed; it takes effect only once IsZoomed or
		/// OnZoomIn sets the flag.
		/// </summary>
		public void SetScaleXZoom(double dMin, double dMax) // Zeitskalierung in Sekunden
		{
			m_dMinXZoom = dMin;
			m_dMaxXZoom = dMax;
		}

		/// <summary>
		/// Picks a round tick step for a duration axis. Example outside minutes mode: dMaxX 37
		/// gives exponent 1 and mantissa 37, so step 5 and cell range 5; MaxX rounds up to 40 and
		/// the tick count becomes 8.
		/// </summary>
		private void ScaleXAxisDuration(double dMaxX)
		{
			double dMaxXTemp = dMaxX;
			double dMinXTemp = 0.0;
			// When zoomed, the window start becomes the axis start and the window width the span,
			// and dMaxX is ignored.
			if (m_bZoomed)
			{
				dMaxXTemp = m_dMaxXZoom - m_dMinXZoom;
				dMinXTemp = m_dMinXZoom;
			}
			double dValue = dMaxXTemp;
			// In minutes mode the span is raised to at least 10/60, so a very short span still
			// yields a usable step.
			if (m_bShowXMinutes == true && dValue < (10.0 / 60.0))
			{
				dValue = 10.0 / 60.0;
				dMaxXTemp = (10.0 / 60.0);
			}
			// The exponent is truncated toward zero and the mantissa scaled so values of 1 or more
			// land in [10, 100); 0.5, for example, gives exponent 0 and mantissa 5, which selects
			// step 1 and a cell of 0.1.
			double dExponent = (int)System.Math.Log10(dValue);
			double dMantissa = 10.0 * dValue / System.Math.Pow(10.0, dExponent);
			// Ermittlung der besten Stepanzahl pro Teilstrich
			double dStep = 0.0;
			// Below 7.5 in minutes mode the step comes from a fixed table instead, with exponent 0
			// so a cell is the step over 10; a span of 2 picks 2.5, giving 0.25 per cell, which
			// labels at 15-minute spacing.
			if (m_bShowXMinutes == true && dValue < (7.0 + 30.0 / 60.0))
			{
				dExponent = 0.0;
				if (dValue < 20.0 / 60.0)
				{
					dStep = 50.0 / 60.0;
				}
				else if (dValue < (1.0 + 30.0 / 60.0))
				{
					dStep = 1.0 + (2.0 / 3.0);
				}
				else if (dValue < 3.0)
				{
					dStep = 2.5;
				}	
				else
				{
					dStep = 5.0;
				}
			}
			else if (dMantissa <= 15.0)
			{
				dStep = 1.0;
			}
			else if (dMantissa <= 30.0)
			{
				dStep = 2.0;
			}
			else if (dMantissa <= 75.0)
			{
				dStep = 5.0;
			}
			else
			{
				dStep = 10.0;
			}
			// dRange is the value of one grid cell: the step scaled to one power of ten below the
			// span.
			double dRange = dStep * System.Math.Pow(10.0, dExponent - 1.0);
			// MinX is truncated to a multiple of dRange, and MaxX adds the span rounded up to a
			// multiple (0.9999 keeps an exact multiple from gaining a cell), so the grid ends on a
			// round value covering the data.
			m_dMinX = dRange * (int)((dMinXTemp / dRange));
			m_dMaxX = dRange * (int)(((dMaxXTemp + 0.9999 * dRange) / dRange)) + m_dMinX;
			// The tick count is the range over the cell width, rounded to nearest; a result of
			// zero keeps the previous count.
			int iTemp = (int)(((MaxX - MinX) / dRange) + 0.5);
			if (iTemp > 0)
			{
				m_iTicksX = iTemp;
			}
		}

		/// <summary>
		/// Builds a clock axis of whole minutes around the data. Example: a start of 10:03:20 for 7
		/// minutes rounds outward to 10:03:00 through 10:11:00, 8 minutes, so 8 ticks of 1 minute,
		/// MinX -0.333 and MaxX 7.667; data x values stay relative to startTime.
		/// </summary>
		private void ScaleXAxisClock(DateTime startTime, double dDuration)
		{
			DateTime startTimeTemp = startTime;
			double dDurationTemp = dDuration;
			if (m_bZoomed)
			{
				// The zoom window is in minutes after startTime, so the scale start shifts by its
				// lower edge and the span becomes its width.
				startTimeTemp = startTime + new TimeSpan((long)(60 * 10000000 * m_dMinXZoom));
				dDurationTemp = m_dMaxXZoom - m_dMinXZoom;
			}
			TimeSpan totalTime = new TimeSpan((long)(60 * 10000000 * dDurationTemp));
			DateTime startTimeScale = startTimeTemp;
			DateTime stopTimeScale = startTimeScale + totalTime;
			// Seconds are stripped from the start and the stop is raised to the next full minute
			// so ticks fall on whole minutes.
			startTimeScale = startTimeScale.AddSeconds((double)(-1 * startTimeScale.Second));
			if (stopTimeScale.Second > 0)
			{
				stopTimeScale = stopTimeScale.AddSeconds((double)(60 - stopTimeScale.Second));
			}
			totalTime = stopTimeScale - startTimeScale;
			int iTotalMinutes = (int)(totalTime.TotalMinutes + 0.5);
			// Up to 4 minutes there are two ticks per minute, 30-second steps, so a 3-minute span
			// gives 6 ticks; a zero span keeps the previous tick count.
			if (iTotalMinutes <= 4)
			{
				// Unter 4 Minuten: Skalierung in 30-Sekunden-Schritten
				int iTemp = 2 * iTotalMinutes;
				if (iTemp > 0)
				{
					m_iTicksX = iTemp;
				}
				// The tick span is the total divided evenly by the tick count.
				m_timePerTick = new TimeSpan(totalTime.Ticks / m_iTicksX);
				TimeSpan offsetTime = startTime - startTimeScale;
				// MinX is negative by the seconds cut from the start, so a data point at x 0 sits
				// right of the first tick.
				m_dMinX = -offsetTime.TotalMinutes;
				m_dMaxX = totalTime.TotalMinutes - offsetTime.TotalMinutes;
				m_startTimeScale = startTimeScale;
			}
			else // > 4 Minuten
			{
				// Einheitliche Skalierung auf n x 10 Minuten
				if (iTotalMinutes > 120)
				{
					// Over 120 minutes the bounds round outward to full hours; over 20 minutes to
					// full tens of minutes, so 10:07 to 10:52 becomes 10:00 to 11:00.
					startTimeScale = startTimeScale.AddMinutes(-1 * startTimeScale.Minute);
					if (stopTimeScale.Minute > 0)
					{
						stopTimeScale = stopTimeScale.AddMinutes(60 - stopTimeScale.Minute);
					}
				}
				else if (iTotalMinutes > 20)
				{
					startTimeScale = startTimeScale.AddMinutes(-1 * (startTimeScale.Minute % 10));
					int iRest = stopTimeScale.Minute % 10;
					if (iRest > 0)
					{
						stopTimeScale = stopTimeScale.AddMinutes(10 - iRest);
					}
				}
				totalTime = stopTimeScale - startTimeScale;
				iTotalMinutes = (int)(totalTime.TotalMinutes + 0.5);
				// The tick span steps up with the rounded total; a total of 60 minutes falls in
				// the 10-minute bracket.
				if (iTotalMinutes < 10)
				{
					m_timePerTick = new TimeSpan(0, 0, 1, 0);
				}
				else if (iTotalMinutes < 20)
				{
					m_timePerTick = new TimeSpan(0, 0, 2, 0);
				}
				else if (iTotalMinutes < 60)
				{
					m_timePerTick = new TimeSpan(0, 0, 5, 0);
				}
				else if (iTotalMinutes < 120)
				{
					m_timePerTick = new TimeSpan(0, 0, 10, 0);
				}
				else if (iTotalMinutes < 20 * 60)
				{
					m_timePerTick = new TimeSpan(0, 1, 0, 0);
				}
				else if (iTotalMinutes < 2500)
				{
					m_timePerTick = new TimeSpan(0, 2, 0, 0);
				}
				else
				{
					m_timePerTick = new TimeSpan(1, 0, 0, 0);
				}
				// Ceiling division of minutes by tick span: 60 minutes at 10 per tick gives 6
				// ticks, and a partial last cell still gets its own tick.
				int iTemp = (int)((iTotalMinutes + (int)m_timePerTick.TotalMinutes - 1) / m_timePerTick.TotalMinutes);
				if (iTemp > 0)
				{
					m_iTicksX = iTemp;
				}
			
				TimeSpan offsetTime = startTime - startTimeScale;
				m_dMinX = -offsetTime.TotalMinutes;
				// MaxX comes from whole ticks rather than the data end, so the right edge lies on
				// a tick.
				m_dMaxX = m_timePerTick.TotalMinutes * m_iTicksX + m_dMinX;
				m_startTimeScale = startTimeScale;
			}
		}

		/// <summary>
		/// Both scaling methods overwrite MinX and MaxX at the start of every paint, so a value set
		/// here is replaced by the repaint this setter requests.
		/// </summary>
		public double MinX
		{
			get { return m_dMinX; }
			set 
			{   
				m_dMinX = value; 
				Invalidate();
			}
		}
		public double MaxX
		{
			get { return m_dMaxX; }
			set 
			{   
				m_dMaxX = value; 
				Invalidate();
			}
		}

		public DateTime StartTime
		{
			get { return m_startTime; }
		}

		public string UnitX
		{
			get { return m_strUnitX; }
			set 
			{ 
				m_strUnitX = value; 
				Invalidate();
			}
		}
		
		/// <summary>
		/// Renders in a fixed order: rescale x, choose the right margin, fill background and plot
		/// area, draw grid and x labels, then per item the y labels, legend, limit lines and curve.
		/// Any repaint wipes the XOR overlays, so their state is reset first.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			m_bRubberAvailable = false;
			m_bMouseDown = false;
			m_iLastCrosshairX = -1;
			m_iLastCrosshairY = -1;
			int iPosX = 10;
			Graphics gr = e.Graphics;
			base.OnPaint(e);
			if (m_bShowAbsoluteTime == true)
			{
				ScaleXAxisClock(m_startTime, m_dDuration);
			}
			else
			{
				ScaleXAxisDuration(m_dDuration);
			}
			// A right-hand scale exists if any item uses curve 2 or 4, and the wider margin leaves
			// room for its labels.
			int iBorderRight = iBorderRight1;
			foreach (TGraphItem item in m_items)
			{
				int iCurve = item.Curve;
				if (iCurve == 2 || iCurve == 4)
				{
					iBorderRight = iBorderRight2;
				}
			}
			// Cell sizes are whole pixels, so the plot is trimmed to a multiple of the tick count;
			// a 600 by 300 control with a right scale gets cells of (600-70-70)/10 = 46 by
			// (300-55-30)/10 = 21 pixels.
			int iHeightGraph = (this.Height - iBorderBottom - iBorderTop) / m_iTicksY;
			int iWidthGraph = (this.Width - iBorderLeft - iBorderRight) / m_iTicksX;
			// Background
			using (SolidBrush sb = new SolidBrush(BackColor))
			{
				gr.FillRectangle(sb, 0, 0, this.Width, this.Height);
			}
			// Graphic Area
			using (SolidBrush sb = new SolidBrush(Color.White))
			{
				// The white plot area uses the trimmed size, not the full space inside the
				// margins.
				gr.FillRectangle(sb, iBorderLeft, iBorderTop, m_iTicksX * iWidthGraph, m_iTicksY * iHeightGraph);
			}
			// Horizontal and Vertical Grid 
			using (Pen pe = new Pen(SystemColors.ControlLight))
			{
				for (int i = 0; i <= m_iTicksY; i++)
				{
					gr.DrawLine(
						pe, 
						iBorderLeft, 
						iBorderTop + i * iHeightGraph,
						iBorderLeft  + m_iTicksX * iWidthGraph,
						iBorderTop + i * iHeightGraph);
				}
				for (int i = 0; i <= m_iTicksX; i++)
				{
					gr.DrawLine(
						pe,
						iBorderLeft + i * iWidthGraph,
						iBorderTop,
						iBorderLeft + i * iWidthGraph,
						iBorderTop + m_iTicksY * iHeightGraph);
				}
			}

			// Angaben der y-Achsen
			StringFormat stringFormatNorth = new StringFormat();
			stringFormatNorth.Alignment = StringAlignment.Center;
			stringFormatNorth.LineAlignment = StringAlignment.Near;
			StringFormat stringFormatSouth = new StringFormat();
			stringFormatSouth.Alignment = StringAlignment.Center;
			stringFormatSouth.LineAlignment = StringAlignment.Far;
			StringFormat stringFormatWest = new StringFormat();
			stringFormatWest.Alignment = StringAlignment.Far;
			stringFormatWest.LineAlignment = StringAlignment.Center;
			StringFormat stringFormatEast = new StringFormat();
			stringFormatEast.Alignment = StringAlignment.Near;
			stringFormatEast.LineAlignment = StringAlignment.Center;

			// x-Achse			
			bool bShowDate = false;
			// Zeitdifferenz von mindestens 24 Stunden -> Datum anzeigen
			if (((m_dMaxX - m_dMinX) >= 24 * 60))
			{
				bShowDate = true;
			}
			using (SolidBrush sb = new SolidBrush(Color.Black))
			{
				for (int i = 0; i <= m_iTicksX; i++)
				{
					// Each label box starts one cell left of its tick and spans two cells, so
					// centered text sits under the tick.
					Rectangle rectangelX = new Rectangle(iBorderLeft + (i - 1) * iWidthGraph, iBorderTop + m_iTicksY * iHeightGraph + 5, 2 * iWidthGraph, iBorderTop);
					if (m_bShowAbsoluteTime == true)
					{
						// Clock
						string strClockFormat = "t";
						// Short time format normally, long time format with seconds when ticks are
						// under a minute apart, as in the 30-second case.
						if (m_timePerTick.TotalMinutes < 1.0)
						{
							strClockFormat = "T";
						}
						TimeSpan ticksTime = new TimeSpan(m_timePerTick.Ticks * i);
						string strClockTime = (m_startTimeScale + ticksTime).ToString(strClockFormat);
						string strClockDate = (m_startTimeScale + ticksTime).ToString("d");
						gr.DrawString(strClockTime, Font, Brushes.Black, rectangelX, stringFormatNorth);
						if (bShowDate == true)
						{
							gr.DrawString(strClockDate, Font, Brushes.Black, rectangelX, stringFormatSouth);
						}
					}
					else
					{						
						// Duration labels are spaced linearly between MinX and MaxX.
						double dValue = m_dMinX + i * ((m_dMaxX - m_dMinX) / m_iTicksX);
						if (m_bShowXMinutes == true)
						{
							// Zeit-Darstellung
							int iHour = (int)dValue;
							string strTime = iHour.ToString();
							// Minutes are shown only when the tick spacing, times 60 and rounded,
							// is not a multiple of 60: a range of 2 over 8 ticks gives 15, so tick
							// 5 reads 1:15 with the culture's time separator, while a spacing of 1
							// gives 60 and bare whole numbers.
							double dTotalMinutes = (60.0 * (m_dMaxX - m_dMinX)) / m_iTicksX;
							int iTotalMinutes = (int)(dTotalMinutes + 0.5);
							if ((iTotalMinutes % 60) != 0)
							{
								int iMinute = (int)(60.0 * (dValue - iHour) + 0.5);
								strTime = strTime + System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator + iMinute.ToString().PadLeft(2, '0');
							}
							gr.DrawString(strTime, Font, Brushes.Black, rectangelX, stringFormatNorth);
						}
						else
						{
							gr.DrawString(dValue.ToString(), Font, sb, rectangelX, stringFormatNorth);
						}
					}						
				}
				// The unit label sits below the last tick, in the bottom margin.
				if (m_strUnitX.Length > 0)
				{
					string strUnit = "[" + m_strUnitX + "]";
					Rectangle rectangelX = new Rectangle(iBorderLeft + (m_iTicksX - 1) * iWidthGraph, iBorderTop + m_iTicksY * iHeightGraph + iBorderTop, 2 * iWidthGraph, iBorderBottom);
					gr.DrawString(strUnit, Font, sb, rectangelX, stringFormatNorth);
				}
			}

			// y-Achse
			int iMaxNumberOfCharsY1 = 0;
			int iMaxNumberOfCharsY2 = 0;
			int iMaxNumberOfCharsY3 = 0;
			int iMaxNumberOfCharsY4 = 0;
			foreach (TGraphItem item in Items)
			{
				int iCurve = item.Curve;
				if (iCurve >= 1 && iCurve <= m_iMaxScales)
				{
					string strTemp = "[" + item.Unit + "]";
					int iTemp = (int)(gr.MeasureString(strTemp, Font).Width + 0.99);
					switch (iCurve)
					{
						case 1:
						{
							iMaxNumberOfCharsY1 = iTemp;
							break;
						}
						case 2:
						{
							iMaxNumberOfCharsY2 = iTemp;
							break;
						}
						case 3:
						{
							iMaxNumberOfCharsY3 = iTemp;
							break;
						}
						case 4:
						{
							iMaxNumberOfCharsY4 = iTemp;
							break;
						}
					}
				}
			}
			int iWidthY1 = iMaxNumberOfCharsY1 + iMaxNumberOfCharsY3 + 3;
			if (iWidthY1 < iBorderLeft)
			{
				iWidthY1 = iBorderLeft;
			}
			int iWidthY2 = iMaxNumberOfCharsY2 + iMaxNumberOfCharsY4 + 3;
			if (iWidthY2 < iBorderRight)
			{
				iWidthY2 = iBorderRight;
			}
			foreach (TGraphItem item in Items)
			{
				int iCurve = item.Curve;
				// An item needs a curve index of 1 or more and at least two x,y pairs; Graph holds
				// x and y values interleaved.
				if ((iCurve >= 1) && (item.Graph.Count >= 4))
				{
					double dDeltaValues = item.Max - item.Min;
					double dMinValue = item.Min;
					if (iCurve <= m_iMaxScales)
					{
						using (SolidBrush sb = new SolidBrush(item.Color))
						{
							// One label per horizontal grid line, from the item's own Min up to
							// its Max.
							double dValue = (item.Max - item.Min) / m_iTicksY;
							for (int i = 0; i <= m_iTicksY; i++)
							{
								double dModifiedValue = item.Min + i * dValue;
								// Values within 1% of a step from zero print as 0, hiding tiny
								// residues left by floating-point arithmetic.
								if (dModifiedValue < 0.01 * dValue && dModifiedValue > -0.01 * dValue)
								{
									dModifiedValue = 0;
								}
								string strValue = dModifiedValue.ToString();
								// Steps below 1 get as many decimals as the step needs: 0.25 gives
								// Log10(3.5) truncated to 0, plus 1, so F1; 0.05 gives Log10(19.5)
								// truncated to 1, plus 1, so F2.
								if (dValue < 1.0)
								{
									int iDigits = (int)System.Math.Log10((1.0 / dValue) - 0.5) + 1;
									strValue = dModifiedValue.ToString("F" + iDigits.ToString());
								}
								// Curves 1 and 2 label right beside the plot and curves 3 and 4 at
								// the outer control edge, the two on each side aligned opposite
								// ways within the margin.
								switch (iCurve)
								{
									case 1 :
										{
											Rectangle rectangelY1 = new Rectangle(0, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 15, iBorderLeft - 10, iBorderTop);
											gr.DrawString(strValue, Font, sb, rectangelY1, stringFormatWest);
											break;
										}
									case 2 :
										{
											Rectangle rectangelY2 = new Rectangle(Width - iBorderRight + 10, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 15, iBorderRight, iBorderTop);
											gr.DrawString(strValue, Font, sb, rectangelY2, stringFormatEast);
											break;
										}
									case 3 :
										{
											Rectangle rectangelY2 = new Rectangle(0, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 15, iBorderLeft - 10, iBorderTop);
											gr.DrawString(strValue, Font, sb, rectangelY2, stringFormatEast);
											break;
										}
									case 4 :
										{
											Rectangle rectangelY1 = new Rectangle(Width - iBorderRight, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 15, iBorderRight, iBorderTop);
											gr.DrawString(strValue, Font, sb, rectangelY1, stringFormatWest);
											break;
										}
								}
							}
								
							// Unit labels sit in the top margin, in boxes as wide as the measured
							// widths from above.
							if (item.Unit.Length > 0)
							{
								string strUnit = "[" + item.Unit + "]";
								switch (iCurve)
								{
									case 1:
									{
										Rectangle rectangelY1 = new Rectangle(0, 0, iWidthY1, iBorderTop);
										gr.DrawString(strUnit, Font, sb, rectangelY1, stringFormatWest);
										break;
									}
									case 2:
									{
										Rectangle rectangelY2 = new Rectangle(Width - iWidthY2, 0, iWidthY2, iBorderTop);
										gr.DrawString(strUnit, Font, sb, rectangelY2, stringFormatEast);
										break;
									}
									case 3:
									{
										Rectangle rectangelY2 = new Rectangle(0, 0, iWidthY1, iBorderTop);
										gr.DrawString(strUnit, Font, sb, rectangelY2, stringFormatEast);
										break;
									}
									case 4:
									{
										Rectangle rectangelY1 = new Rectangle(Width - iWidthY2, 0, iWidthY2, iBorderTop);
										gr.DrawString(strUnit, Font, sb, rectangelY1, stringFormatWest);
										break;
									}
								}
							}
						}
					}
					else
					{
						// Curves above 4 have no scale of their own: UseScale plus 1 names the
						// owning curve, so UseScale 0 borrows curve 1. Without a valid index, or
						// with no owner whose Max is at least its Min, the item is skipped
						// entirely, legend included.
						int iUseScale = item.UseScale + 1;
						if (iUseScale < 1 || iUseScale > m_iMaxScales)
						{
							continue; // Kanal ohne Skalierung
						}
						bool bScaleFound = false;
						foreach (TGraphItem item2 in Items)
						{
							int iCurve2 = item2.Curve;
							if (iCurve2 == iUseScale && item2.Max >= item2.Min)
							{
								dDeltaValues = item2.Max - item2.Min;
								dMinValue = item2.Min;
								bScaleFound = true;
								break;
							}
						}
						if (bScaleFound == false)
						{
							continue; // Keine passende Skalierung
						}
					}

					// Legends
					if (item.Legend.Length > 0)
					{
						// Legends run left to right along the bottom: a color square of
						// iBorderRight1 pixels, the text after it, and the next entry 50 pixels
						// past the text box.
						using (SolidBrush sb = new SolidBrush(item.Color))
						{
							int iTemp = (int)(gr.MeasureString(item.Legend, Font).Width + iBorderRight1);
							gr.FillRectangle(sb, iPosX, Height - iBorderBottom + iBorderTop, iBorderRight1, iBorderRight1);
							Rectangle rect = new Rectangle(iPosX + iBorderTop, Height - iBorderBottom + iBorderTop, iTemp, iBorderRight1);
							gr.DrawString(item.Legend, Font, Brushes.Black, rect, stringFormatEast);
							iPosX += (iTemp + 50);
						}
					}
					ArrayList graph = item.Graph;
					// Curves and limit lines are clipped to the plot area; the one extra pixel
					// keeps the right and bottom grid lines inside the clip.
					gr.Clip = new Region(new Rectangle(iBorderLeft, iBorderTop, m_iTicksX * iWidthGraph + 1, m_iTicksY * iHeightGraph + 1));
					if (graph.Count >= 2)
					{
						Pen pe = new Pen(item.Color);
						pe.DashStyle = item.DashStyle;
						// A positive item thickness overrides the control-wide LineWidth.
						if (item.Thickness > 0)
						{
							pe.Width = item.Thickness;
						}
						else
						{
							pe.Width = m_iLineWidth;
						}
						if (item.ShowLimits == true)
						{
							// Limit lines use the same y mapping as the points: the scale Min
							// lands on the plot bottom and Min plus the range on the top.
							float yLimit = (float)(iBorderTop + m_iTicksY * iHeightGraph - m_iTicksY * iHeightGraph * (item.LowerLimit - dMinValue) / dDeltaValues);
							gr.DrawLine(pe, 
								iBorderLeft, 
								yLimit,
								iBorderLeft  + m_iTicksX * iWidthGraph,
								yLimit);
							float yLimit2 = (float)(iBorderTop + m_iTicksY * iHeightGraph - m_iTicksY * iHeightGraph * (item.UpperLimit - dMinValue) / dDeltaValues);
							gr.DrawLine(pe, 
								iBorderLeft, 
								yLimit2,
								iBorderLeft  + m_iTicksX * iWidthGraph,
								yLimit2);
						}
						// This holds the previous point spacing. It starts at
						// MaxValue so that the first segment is always drawn.
						double dPrevDeltaPoints = double.MaxValue;
						// Marker
						PointF[] points = new PointF[graph.Count / 2];
						// Each pair maps to pixels as x = plot width times (x - MinX)/(MaxX -
						// MinX) plus the left margin, so with MinX 0, MaxX 40 and a 460-pixel
						// plot, x 10 lands at 70 + 115 = 185; y grows downward from the plot
						// bottom.
						for (int i = 0; i < graph.Count; i+=2)
						{
							double dXValue = (double)graph[i];
							double dYValue = (double)graph[i + 1];
							try
							{
								points[i/2].X = (float)(m_iTicksX * iWidthGraph * (dXValue - m_dMinX) / (m_dMaxX - m_dMinX) + iBorderLeft);
								points[i/2].Y = (float)(iBorderTop + m_iTicksY * iHeightGraph - m_iTicksY * iHeightGraph * (dYValue - dMinValue) / dDeltaValues);		
								// Every point gets a marker of size 10, even where its line
								// segment is skipped.
								DrawMarker(gr, points[i/2].X, points[i/2].Y, item.MarkerType, 10, item.Color);
								if (i > 0)
								{
									double dDeltaPoints = points[i/2].X - points[i/2 - 1].X; 
									// A segment is drawn only when its x gap is under five times
									// the previous gap, leaving a break where samples jump: after
									// a 1-pixel gap, a 10-pixel gap is not joined.
									if ((0.2 * dDeltaPoints) < dPrevDeltaPoints)
									{
										gr.DrawLine(pe, points[i/2 - 1], points[i/2]);
									}
									dPrevDeltaPoints = dDeltaPoints;
								}
							}
							catch	
							{
							}
						} 
						pe.Dispose();
						pe = null;
					}
					// The clip is reset to the whole control so the next item's scale labels and
					// legend are not cut off.
					gr.SetClip(new Rectangle(0, 0, this.Width, this.Height));
				}
			}
		}
		/// <summary>
		/// Renders the chart into a new 1800 by 1200 bitmap for printing, with its own margins and
		/// a 24-point font but the same scaling state as the screen. Without a color printer the
		/// curves are black and told apart by dash style; any exception returns null.
		/// </summary>
		public Bitmap GetBitmap(bool bIsColorPrinter)
		{
			Bitmap bitmap;
			int iWidthX = 1800;
			int iHeightY = 1200;
			// Legend x position, starting at the screen top margin value of 30 and advanced after
			// each legend.
			int iSpaceForLegend = TGraph.iBorderTop;
			const int iBorderLeft = 210; // 5 * 4 mm
			const int iBorderTop = 90; // 2 * 4 mm
			const int iBorderRight = 210; // 5 * 4 mm
			const int iBorderBottom = 160; // 7 * 4 mm
			try
			{
				if (m_bShowAbsoluteTime)
				{
					ScaleXAxisClock(m_startTime, m_dDuration);
				}
				else
				{
					ScaleXAxisDuration(m_dDuration);
				}
				// Same whole-pixel cell sizing as OnPaint with the print margins; 10 ticks each
				// way give cells of (1800-210-210)/10 = 138 by (1200-160-90)/10 = 95 pixels.
				int iHeightGraph = (iHeightY - iBorderBottom - iBorderTop) / m_iTicksY;
				int iWidthGraph = (iWidthX - iBorderLeft - iBorderRight) / m_iTicksX;

				bitmap = new Bitmap(iWidthX, iHeightY);
				Font font = new Font("Arial", 24);
				Graphics gr = Graphics.FromImage(bitmap);
				StringFormat stringFormatNorth = new StringFormat();
				stringFormatNorth.Alignment = StringAlignment.Center;
				stringFormatNorth.LineAlignment = StringAlignment.Near;
				StringFormat stringFormatSouth = new StringFormat();
				stringFormatSouth.Alignment = StringAlignment.Center;
				stringFormatSouth.LineAlignment = StringAlignment.Far;
				StringFormat stringFormatWest = new StringFormat();
				stringFormatWest.Alignment = StringAlignment.Far;
				stringFormatWest.LineAlignment = StringAlignment.Center;
				StringFormat stringFormatEast = new StringFormat();
				stringFormatEast.Alignment = StringAlignment.Near;
				stringFormatEast.LineAlignment = StringAlignment.Center;
				// Background
				gr.FillRectangle(Brushes.White, 0, 0, iWidthX, iHeightY);
				// Graphic Area
				gr.DrawRectangle(Pens.Black, iBorderLeft, iBorderTop, m_iTicksX * iWidthGraph, m_iTicksY * iHeightGraph);
				// Horizontal and Vertical Grid 
				using (Pen pe = new Pen(Color.Black))
				{
					pe.DashStyle = DashStyle.Dot;
					// Only inner grid lines are dotted; the frame drawn above forms the border.
					for (int i = 1; i < m_iTicksY; i++)
					{
						gr.DrawLine(
							pe,
							iBorderLeft,
							iBorderTop + i * iHeightGraph,
							iBorderLeft  + m_iTicksX * iWidthGraph,
							iBorderTop + i * iHeightGraph);
					}

					for (int i = 1; i < m_iTicksX; i++)
					{
						gr.DrawLine(
							pe, 
							iBorderLeft + i * iWidthGraph,
							iBorderTop,
							iBorderLeft + i * iWidthGraph,
							iBorderTop + m_iTicksY * iHeightGraph);
					}
				}

				// Angaben der y-Achsen
				// x-Achse			
				bool bShowDate = false;
				// Zeitdifferenz von mindestens 24 Stunden -> Datum anzeigen
				if (((m_dMaxX - m_dMinX) >= 24 * 60))
				{
					bShowDate = true;
				}
				for (int i = 0; i <= m_iTicksX; i++)
				{
					// The label box is taller and starts higher when dates are shown, so the date
					// can sit at its bottom.
					Rectangle rectangelX = new Rectangle(iBorderLeft + (i - 1) * iWidthGraph, iBorderTop + m_iTicksY * iHeightGraph + iBorderRight1, 2 * iWidthGraph, 60);
					if (bShowDate == true)
					{
						rectangelX = new Rectangle(iBorderLeft + (i - 1) * iWidthGraph, iBorderTop + m_iTicksY * iHeightGraph + 5, 2 * iWidthGraph, 70);
					}
					if (m_bShowAbsoluteTime == true)
					{
						// Clock
						string strClockFormat = "t";
						if (m_timePerTick.TotalMinutes < 1.0)
						{
							strClockFormat = "T";
						}
						TimeSpan ticksTime = new TimeSpan(m_timePerTick.Ticks * i);
						string strClockTime = (m_startTimeScale + ticksTime).ToString(strClockFormat);
						string strClockDate = (m_startTimeScale + ticksTime).ToString("d");
						gr.DrawString(strClockTime, font, Brushes.Black, rectangelX, stringFormatNorth);
						if (bShowDate == true)
						{
							DateTime dtSample = new DateTime(2099, 12, 29);
							string strSample = dtSample.ToString("d");
							// Finds the largest font, from 24 down to 5 points, in which a fixed
							// sample date fits inside one cell, and draws the date in it; if none
							// fits, no date is drawn. Measuring a fixed sample gives all date
							// labels one size.
							for (int fontSize = 24; fontSize > 4; fontSize--)
							{
								using (Font fontTemp = new Font("Arial", fontSize))
								{
									SizeF sizeTemp = gr.MeasureString(strSample, fontTemp);
									float fTemp = sizeTemp.Width;
									if (fTemp < iWidthGraph)
									{
										gr.DrawString(strClockDate, fontTemp, Brushes.Black, rectangelX, stringFormatSouth);
										break;
									}
								}
							}
						}
					}
					else
					{						
						double dValue = m_dMinX + i * ((m_dMaxX - m_dMinX) / m_iTicksX);
						if (m_bShowXMinutes == true)
						{
							// Zeit-Darstellung
							int iHour = (int)dValue;
							string strTime = iHour.ToString();
							double dTotalMinutes = (60.0 * (m_dMaxX - m_dMinX)) / m_iTicksX;
							int iTotalMinutes = (int)(dTotalMinutes + 0.5);
							if ((iTotalMinutes % 60) != 0)
							{
								int iMinute = (int)(60.0 * (dValue - iHour) + 0.5);
								strTime = strTime + System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator + iMinute.ToString().PadLeft(2, '0');
							}
							gr.DrawString(strTime, font, Brushes.Black, rectangelX, stringFormatNorth);
						}
						else
						{
							gr.DrawString(dValue.ToString(), font, Brushes.Black, rectangelX, stringFormatNorth);
						}
					}						
				}
				if (m_strUnitX.Length > 0)
				{
					string strUnit = "[" + m_strUnitX + "]";
					Rectangle rectangelX = new Rectangle(iBorderLeft + (m_iTicksX - 1) * iWidthGraph, iBorderTop + m_iTicksY * iHeightGraph + 60, 2 * iWidthGraph, TGraph.iBorderBottom);
					gr.DrawString(strUnit, font, Brushes.Black, rectangelX, stringFormatNorth);
				}

				// y-Achse
				// Legends
				DashStyle[] dashStyles = new DashStyle[m_iMaxScales];
				// Dash styles for monochrome output, picked by (curve - 1) modulo 4, so curves 1
				// and 5 share solid lines.
				dashStyles[0] = DashStyle.Solid;
				dashStyles[1] = DashStyle.Dot;
				dashStyles[2] = DashStyle.Dash;
				dashStyles[3] = DashStyle.DashDot;
				// Breite
				int iMaxNumberOfCharsY1 = 0;
				int iMaxNumberOfCharsY2 = 0;
				int iMaxNumberOfCharsY3 = 0;
				int iMaxNumberOfCharsY4 = 0;
				foreach (TGraphItem item in Items)
				{
					int iCurve = item.Curve;
					if (iCurve >= 1 && iCurve <= m_iMaxScales)
					{
						string strTemp = "[" + item.Unit + "]";
						SizeF sizeTemp = gr.MeasureString(strTemp, font);
						int iTemp = (int)(sizeTemp.Width + 0.99);
						switch (iCurve)
						{
							case 1:
							{
								iMaxNumberOfCharsY1 = iTemp;
								break;
							}
							case 2:
							{
								iMaxNumberOfCharsY2 = iTemp;
								break;
							}
							case 3:
							{
								iMaxNumberOfCharsY3 = iTemp;
								break;
							}
							case 4:
							{
								iMaxNumberOfCharsY4 = iTemp;
								break;
							}
						}
					}
				}
				double dWidthY1 = iMaxNumberOfCharsY1 + iMaxNumberOfCharsY3 + 3;
				if (dWidthY1 < iBorderLeft)
				{
					dWidthY1 = iBorderLeft;
				}
				double dWidthY2 = iMaxNumberOfCharsY2 + iMaxNumberOfCharsY4 + 3;
				if (dWidthY2 < iBorderRight)
				{
					dWidthY2 = iBorderRight;
				}
				foreach (TGraphItem item in Items)
				{
					int iCurve = item.Curve;
					if ((iCurve >= 1) && (item.Graph.Count >= 4))
					{
						double dDeltaValues = item.Max - item.Min;
						double dMinValue = item.Min;
						Color color = item.Color;
						// Monochrome output paints scale labels, units, swatches and curve lines
						// black.
						if (bIsColorPrinter == false)
						{
							color = Color.Black;
						}
						if (iCurve <= m_iMaxScales)
						{
							using (SolidBrush sb = new SolidBrush(color))
							{
								double dValue = (item.Max - item.Min) / m_iTicksY;
								for (int i = 0; i <= m_iTicksY; i++)
								{
									double dModifiedValue = item.Min + i * dValue;
									if (dModifiedValue < 0.01 * dValue && dModifiedValue > -0.01 * dValue)
									{
										dModifiedValue = 0;
									}
									string strValue = dModifiedValue.ToString();
									if (dValue < 1.0)
									{
										int iDigits = (int)System.Math.Log10((1.0 / dValue) - 0.5) + 1;
										strValue = dModifiedValue.ToString("F" + iDigits.ToString());
									}
									switch (iCurve)
									{
										case 1:
										{
											Rectangle rectangelY1 = new Rectangle(0, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 50, iBorderLeft - 10, 100);
											gr.DrawString(strValue, font, sb, rectangelY1, stringFormatWest);
											break;
										}
										case 2:
										{
											Rectangle rectangelY2 = new Rectangle(iWidthX - iBorderRight + 10, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 50,  iBorderRight, 100);
											gr.DrawString(strValue, font, sb, rectangelY2, stringFormatEast);
											break;
										}
										case 3:
										{
											Rectangle rectangelY2 = new Rectangle(0, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 50, iBorderLeft - 10, 100);
											gr.DrawString(strValue, font, sb, rectangelY2, stringFormatEast);
											break;
										}
										case 4:
										{
											Rectangle rectangelY1 = new Rectangle(iWidthX - iBorderRight, iBorderTop + m_iTicksY * iHeightGraph - i * iHeightGraph - 50, iBorderRight, 100);
											gr.DrawString(strValue, font, sb, rectangelY1, stringFormatWest);
											break;
										}
									}
								}
								
								if (item.Unit.Length > 0)
								{
									string strUnit = "[" + item.Unit + "]";
									switch (iCurve)
									{
										case 1:
										{
											Rectangle rectangelY1 = new Rectangle(0, 0, (int)dWidthY1, iBorderTop);
											gr.DrawString(strUnit, font, sb, rectangelY1, stringFormatWest);
											break;
										}
										case 2:
										{
											Rectangle rectangelY2 = new Rectangle(iWidthX - (int)dWidthY2, 0, (int)dWidthY2, iBorderTop);
											gr.DrawString(strUnit, font, sb, rectangelY2, stringFormatEast);
											break;
										}
										case 3:
										{
											Rectangle rectangelY2 = new Rectangle(0, 0, (int)dWidthY1, iBorderTop);
											gr.DrawString(strUnit, font, sb, rectangelY2, stringFormatEast);
											break;
										}
										case 4:
										{
											Rectangle rectangelY1 = new Rectangle(iWidthX - (int)dWidthY2, 0, (int)dWidthY2, iBorderTop);
											gr.DrawString(strUnit, font, sb, rectangelY1, stringFormatWest);
											break;
										}
									}
								}
							}
						}
						else
						{
							// Same scale borrowing as on screen, but the owner is used as found,
							// without checking that its Max is at least its Min.
							int iUseScale = item.UseScale + 1;
							if (iUseScale < 1 || iUseScale > m_iMaxScales)
							{
								continue; // Kanal ohne Skalierung
							}
							bool bScaleFound = false;
							foreach (TGraphItem item2 in Items)
							{
								int iCurve2 = item2.Curve;
								if (iCurve2 == iUseScale)
								{
									dDeltaValues = item2.Max - item2.Min;
									dMinValue = item2.Min;
									bScaleFound = true;
									break;
								}
							}
							if (bScaleFound == false)
							{
								continue; // Keine passende Skalierung
							}
						}
						// Legends
						if (item.Legend.Length > 0)
						{
							SizeF size = gr.MeasureString(item.Legend, font);
							int iTemp = ((int)size.Width) + iBorderRight1;
							// A color printer gets a filled 60-pixel square; monochrome gets a
							// short thick line in the curve's dash style, so the legend matches
							// the drawn line.
							if (bIsColorPrinter == true)
							{
								using (SolidBrush sb = new SolidBrush(color))
								{
									gr.FillRectangle(sb, iSpaceForLegend, iHeightY - iBorderBottom + iBorderTop, 3 * iBorderRight1, 3 * iBorderRight1);
								}
							}
							else
							{
								using (Pen pe = new Pen(Color.Black))
								{
									pe.Width = 6;
									pe.DashStyle = dashStyles[(iCurve - 1) % dashStyles.Length];
									gr.DrawLine(pe, iSpaceForLegend, iHeightY - iBorderBottom + iBorderTop + 30, iSpaceForLegend + 3 * iBorderRight1, iHeightY - iBorderBottom + iBorderTop + 30);
								}
							}
							Rectangle rect = new Rectangle(iSpaceForLegend + 3 * iBorderRight1 + 10, iHeightY - iBorderBottom + iBorderTop, iTemp, 3 * iBorderRight1);
							gr.DrawString(item.Legend, font, Brushes.Black, rect, stringFormatEast);
							// The next legend starts 120 pixels past this text box.
							iSpaceForLegend += (iTemp + 120);
						}
						ArrayList graph = item.Graph;
						gr.Clip = new Region(new Rectangle(iBorderLeft, iBorderTop, m_iTicksX * iWidthGraph, m_iTicksY * iHeightGraph));	
						if (graph.Count >= 4)
						{
							Pen pe = new Pen(color);
							pe.DashStyle = item.DashStyle;
							if (item.Thickness > 0)
							{
								// Pen widths are doubled relative to the screen.
								pe.Width = 2 * item.Thickness;
							}
							else
							{
								pe.Width = 2 * m_iLineWidth;
							}

							double dPrevDeltaPoints = double.MaxValue;
							// Monochrome replaces the item's own dash style with the per-curve
							// style from the table.
							if (bIsColorPrinter == false)
							{
								pe.DashStyle = dashStyles[(iCurve - 1) % dashStyles.Length];
							}
							if (item.ShowLimits == true)
							{
								float yLimit = (float)(iBorderTop + m_iTicksY * iHeightGraph - m_iTicksY * iHeightGraph * (item.LowerLimit - dMinValue) / dDeltaValues);
								gr.DrawLine(pe, 
									iBorderLeft, 
									yLimit,
									iBorderLeft  + m_iTicksX * iWidthGraph,
									yLimit);
								float yLimit2 = (float)(iBorderTop + m_iTicksY * iHeightGraph - m_iTicksY * iHeightGraph * (item.UpperLimit - dMinValue) / dDeltaValues);
								gr.DrawLine(pe, 
									(float)iBorderLeft, 
									yLimit2,
									(float)(iBorderLeft  + m_iTicksX * iWidthGraph),
									yLimit2);
							}
							
							PointF[] points = new PointF[graph.Count / 2];
							for (int i = 0; i < graph.Count; i+=2)
							{
								double dXValue = (double)graph[i];
								double dYValue = (double)graph[i + 1];
								{
									points[i/2].X = (float)(m_iTicksX * iWidthGraph * (dXValue - m_dMinX) / (m_dMaxX - m_dMinX) + iBorderLeft);
									points[i/2].Y = (float)(iBorderTop + m_iTicksY * iHeightGraph - m_iTicksY * iHeightGraph * (dYValue - dMinValue) / dDeltaValues);		
									// Markers here are 20 pixels, the size of iBorderRight1.
									DrawMarker(gr, points[i/2].X, points[i/2].Y, item.MarkerType, iBorderRight1, item.Color);
									if (i > 0)
									{
										double dDeltaPoints = points[i/2].X - points[i/2 - 1].X; 
										if ((0.2 * dDeltaPoints) < dPrevDeltaPoints)
										{
											gr.DrawLine(pe, points[i/2 - 1], points[i/2]);
										}
										dPrevDeltaPoints = dDeltaPoints;
									}
								}
							} 
							pe.Dispose();
							pe = null;
						}
						gr.SetClip(new Rectangle(0, 0, iWidthX, iHeightY));
					}
				}
				font.Dispose();
			}
			catch 
			{
				// Any failure while scaling or drawing yields null instead of a partial bitmap.
				bitmap = null;
			}
			return bitmap;
		}

		/// <summary>
		/// A left press anchors a new rubber band and requests a repaint to clear any old one; a
		/// right press discards an existing band, so the release opens the view menu rather than
		/// the zoom menu.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (e.Button == MouseButtons.Left)
			{
				if (m_bRubberAvailable == true)
				{
					Invalidate();
				}
				m_bMouseDown = true;
				m_bRubberAvailable = false;
				m_iRubberLeft = e.X;
				m_iRubberTop = e.Y;
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (m_bRubberAvailable == true)
				{
					m_bRubberAvailable = false;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// While the left button is down, the band is erased by drawing the previous XOR rectangle
		/// again and then redrawn to the cursor. Otherwise the cursor is hit tested against the
		/// scale curves to drive the crosshair or the point tooltip.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			if (m_bMouseDown == true)
			{
				// Draws straight onto the window outside the paint cycle; the next repaint wipes
				// these overlays.
				Graphics gr = Graphics.FromHwnd(this.Handle);
				Rubberband rubberband = new Rubberband();
				if (m_bRubberAvailable == true)
				{
					rubberband.DrawXORRectangle(gr, m_iRubberLeft, m_iRubberTop, m_iRubberRight, m_iRubberBottom);
				}
				else
				{
					// No band appears until the cursor actually leaves the anchor, so a plain
					// click leaves m_bRubberAvailable false and opens no zoom menu.
					if (e.X == m_iRubberLeft && e.Y == m_iRubberTop)
					{
						return;
					}
				}
				m_bRubberAvailable = true;
				m_iRubberRight = e.X;
				m_iRubberBottom = e.Y;
				rubberband.DrawXORRectangle(gr, m_iRubberLeft, m_iRubberTop, m_iRubberRight, m_iRubberBottom);
			}
			else
			{
				int iBorderRight = iBorderRight1;
				// Hit testing uses the same curve-based right margin rule as painting.
				foreach (TGraphItem item in m_items)
				{
					if (item.Curve == 2 || item.Curve == 4)
					{
						iBorderRight = iBorderRight2;
					}
				}
				// Cell sizes are derived exactly as in OnPaint, so the pixel positions computed
				// here match the drawn points.
				int iHeight = (this.Height - iBorderBottom - iBorderTop) / m_iTicksY;
				int iWidth = (this.Width - iBorderLeft - iBorderRight) / m_iTicksX;
				int iActXPos = e.X;
				int iActYPos = e.Y;
				int iNearestXPos = -1;
				int iNearestYPos = -1;
				float fMinLeng = float.MaxValue;
				string strTip = string.Empty;
				foreach (TGraphItem item in Items)
				{
					int iCurve = item.Curve;
					// Only curves 1 to 4 with two or more points are hit tested; borrowing curves
					// are not.
					if ((iCurve >= 1) && (iCurve <= m_iMaxScales) && (item.Graph.Count >= 4))
					{
						ArrayList graph = item.Graph;
						double dDeltaValues = item.Max - item.Min;
						if (m_bCrossHairMode == true)
						{
							// Crosshair
							for (int i = 0; i < graph.Count; i+=2)
							{
								double dXValue = (double)graph[i];
								double dYValue = (double)graph[i + 1];
								int iXPos = (int)(float)(m_iTicksX * iWidth * (dXValue - m_dMinX) / (m_dMaxX - m_dMinX) + iBorderLeft);
								int iYPos = (int)(float)(iBorderTop + m_iTicksY * iHeight - m_iTicksY * iHeight * (dYValue - item.Min) / dDeltaValues);
								// Squared pixel distance is enough to rank points; the nearest
								// point over all eligible curves wins, and its tooltip text is
								// rebuilt on each improvement.
								float fLength = (iActXPos - iXPos) * (iActXPos - iXPos) + (iActYPos - iYPos) * (iActYPos - iYPos);
								if (fLength < fMinLeng)
								{
									fMinLeng = fLength;
									iNearestXPos = iXPos;
									iNearestYPos = iYPos;
									strTip = ""; // Legend
									if (item.Legend.Length > 0)
									{
										strTip = item.Legend + System.Environment.NewLine;
									}
									if (m_bShowAbsoluteTime == true)
									{
										// Clock
										TimeSpan ticksTime = new TimeSpan((long)(60 * 10000000 * dXValue));
										// In clock mode x is minutes after m_startTime, shown in
										// the general date and time format.
										DateTime dateTimeScale = m_startTime + ticksTime;
										strTip = strTip + dateTimeScale.ToString("G") + System.Environment.NewLine;
									}
									else
									{
										// Duration tooltips split x into its whole part and its
										// fraction times 60, rounded: 2.25 reads 2:15.
										int iHour = (int)dXValue;
										int iMinute = (int)(60.0 * (dXValue - iHour) + 0.5);
										strTip = strTip + iHour.ToString() + System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator + iMinute.ToString().PadLeft(2, '0') + " " + SydaTia.Localize.GetText("Minutes") + System.Environment.NewLine;
									}
									strTip = strTip + dYValue.ToString() + " " + item.Unit;
								}
							}
						}
						else
						{
							// PopUp
							for (int i = 0; i < graph.Count; i+=2)
							{
								double dXValue = (double)graph[i];
								double dYValue = (double)graph[i + 1];
								int iXPos = (int)(float)(m_iTicksX * iWidth * (dXValue - m_dMinX) / (m_dMaxX - m_dMinX) + iBorderLeft);
								int iYPos = (int)(float)(iBorderTop + m_iTicksY * iHeight - m_iTicksY * iHeight * (dYValue - item.Min) / dDeltaValues);
								// A point is hit when the cursor is on its pixel or one pixel
								// right, below, or diagonally right-below; the first hit shows its
								// tooltip and ends the handler, leaving the crosshair untouched.
								if (iXPos == iActXPos && iYPos == iActYPos || 
									iXPos + 1 == iActXPos && iYPos == iActYPos || 
									iXPos == iActXPos && iYPos + 1 == iActYPos || 
									iXPos + 1 == iActXPos && iYPos + 1 == iActYPos)
								{
									string strText = string.Empty; // Legend
									if (item.Legend.Length > 0)
									{
										strText = item.Legend + System.Environment.NewLine;
									}
									if (m_bShowAbsoluteTime == true)
									{
										// Clock
										TimeSpan ticksTime = new TimeSpan((long)(60 * 10000000 * dXValue));
										DateTime dateTimeScale = m_startTime + ticksTime;
										strText = strText + dateTimeScale.ToString("G") + System.Environment.NewLine;
									}
									else
									{
										int iHour = (int)dXValue;
										int iMinute = (int)(60.0 * (dXValue - iHour) + 0.5);
										strText = strText + iHour.ToString() + System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator + iMinute.ToString().PadLeft(2, '0') + " " + SydaTia.Localize.GetText("Minutes") + System.Environment.NewLine;
									}
									strText = strText + dYValue.ToString() + " " + item.Unit;

									m_toolTip.SetToolTip(this, strText);
									return;						
								}
							}
						}
					}
				}
				// Am schnellsten in der Grafik gefunden
				if (iNearestXPos >= 0 && iNearestYPos >= 0)
				{
					Graphics gr = Graphics.FromHwnd(this.Handle);
					Rubberband rubberband = new Rubberband();
					// Each line is erased by redrawing it at the old position and drawn at the new
					// one, only when the position changed, since drawing it twice in one place
					// would remove it.
					if (m_iLastCrosshairX >= 0 && (m_iLastCrosshairX != iNearestXPos))
					{
						rubberband.DrawXORLine(gr, m_iLastCrosshairX, iBorderTop, m_iLastCrosshairX, this.Height - iBorderBottom);
					}
					if (m_iLastCrosshairX != iNearestXPos)
					{
						rubberband.DrawXORLine(gr, iNearestXPos, iBorderTop, iNearestXPos, this.Height - iBorderBottom);
					}
					if (m_iLastCrosshairY >= 0 && (m_iLastCrosshairY != iNearestYPos))
					{
						rubberband.DrawXORLine(gr, iBorderLeft, m_iLastCrosshairY, this.Width - iBorderRight, m_iLastCrosshairY);
					}
					if (m_iLastCrosshairY != iNearestYPos)
					{
						rubberband.DrawXORLine(gr, iBorderLeft, iNearestYPos, this.Width - iBorderRight, iNearestYPos);
					}
					m_iLastCrosshairX = iNearestXPos;
					m_iLastCrosshairY = iNearestYPos;
					m_toolTip.SetToolTip(this, strTip);
				}
				else
				{
					// With no point found, all tooltips are removed.
					m_toolTip.RemoveAll();
				}
			}
		}
		/// <summary>
		/// Repainting on leave wipes the crosshair, and OnPaint resets its stored position.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			Invalidate();
		}
		/// <summary>
		/// Releasing after a drag that drew a band opens the zoom-in menu at the cursor, and a
		/// right release opens the view menu. The variant is set before Show so
		/// OnContextMenuOpening builds matching items, and m_bMouseDown is cleared either way so
		/// later moves hit test again.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_bMouseDown && m_bRubberAvailable)
			{
				m_iContextMenu = 1;
				m_contextMenuStrip.Show(this, e.X, e.Y);
			}
			else if (e.Button == MouseButtons.Right)
			{
				m_iContextMenu = 2;
				m_contextMenuStrip.Show(this, e.X, e.Y);
				m_bRubberAvailable = false;
				m_bMouseDown = false;
			}
			base.OnMouseUp(e);
			m_bMouseDown = false;
		}

		/// <summary>
		/// Rebuilds the whole menu on every opening from m_iContextMenu, always ending with a
		/// separator and the crosshair toggle, then resets the variant so a later opening from
		/// elsewhere shows only that toggle.
		/// </summary>
		private void OnContextMenuOpening(object sender, CancelEventArgs e) 
		{
			m_contextMenuStrip.Items.Clear();
			switch (m_iContextMenu)
			{
				case 1:
				{
					ToolStripMenuItem zoomInMenuItem = new ToolStripMenuItem();
					zoomInMenuItem.Text = SydaTia.Localize.GetText("ZoomIn");
					zoomInMenuItem.Click += new EventHandler(OnZoomIn);
					m_contextMenuStrip.Items.Add(zoomInMenuItem);
					break;
				}
				case 2:
				{
					ToolStripMenuItem zoomOutMenuItem = new ToolStripMenuItem();
					zoomOutMenuItem.Text = SydaTia.Localize.GetText("ZoomOut");
					zoomOutMenuItem.Click += new EventHandler(OnZoomOut);
					m_contextMenuStrip.Items.Add(zoomOutMenuItem);
					m_contextMenuStrip.Items.Add("-");
					ToolStripMenuItem durationMenuItem = new ToolStripMenuItem();
					durationMenuItem.Text = SydaTia.Localize.GetText("Duration");
					durationMenuItem.Click += new EventHandler(OnDuration);
					m_contextMenuStrip.Items.Add(durationMenuItem);
					ToolStripMenuItem clockMenuItem = new ToolStripMenuItem();	
					clockMenuItem.Text = SydaTia.Localize.GetText("Clock");
					clockMenuItem.Click += new EventHandler(OnClock);
					m_contextMenuStrip.Items.Add(clockMenuItem);
					// The current x mode is shown checked and disabled, so only the other mode can
					// be picked.
					if (ShowAbsoluteTime == true)
					{
						clockMenuItem.Enabled = false;
						clockMenuItem.Checked = true;
					}
					else
					{
						durationMenuItem.Enabled = false;
						durationMenuItem.Checked = true;
					}
					break;
				}
			}					
			m_contextMenuStrip.Items.Add("-");
			ToolStripMenuItem crosshairMenuItem = new ToolStripMenuItem();
			crosshairMenuItem.Text =  SydaTia.Localize.GetText("Crosshair");
			crosshairMenuItem.Checked = m_bCrossHairMode;
			crosshairMenuItem.Click += new EventHandler(OnCrosshair);
			m_contextMenuStrip.Items.Add(crosshairMenuItem);
			m_iContextMenu = 0;
		}

		private void OnCrosshair(object sender, EventArgs e) 
		{
			CrossHairMode = !m_bCrossHairMode;
			Invalidate();
		}

		/// <summary>
		/// Turns the last rubber band into a zoom: its left and right pixels become the x window
		/// through the inverse of the point mapping, and its top and bottom give each scale curve a
		/// y window. With MinX 0, MaxX 100 and a 500-pixel plot, band edges at 120 and 320 map to
		/// 10 and 50.
		/// </summary>
		private void OnZoomIn(object sender, EventArgs e) 
		{
			int iBorderRight = iBorderRight1;
			foreach (TGraphItem item in m_items)
			{
				if (item.Curve == 2 || item.Curve == 4)
				{
					iBorderRight = iBorderRight2;
				}
			}
			int iHeight = (this.Height - iBorderBottom - iBorderTop) / m_iTicksY;
			int iWidth = (this.Width - iBorderLeft - iBorderRight) / m_iTicksX;

			m_dMinXZoom = (m_dMaxX - m_dMinX) * (m_iRubberLeft - iBorderLeft) / (m_iTicksX * iWidth) + m_dMinX;
			m_dMaxXZoom = (m_dMaxX - m_dMinX) * (m_iRubberRight - iBorderLeft) / (m_iTicksX * iWidth) + m_dMinX;
			// A band dragged right to left gives a reversed window, so the bounds are swapped.
			if (m_dMinXZoom > m_dMaxXZoom)
			{
				double dTemp = m_dMinXZoom;
				m_dMinXZoom = m_dMaxXZoom;
				m_dMaxXZoom = dTemp;
			}	
			int iHeightY = m_iTicksY * iHeight;
			foreach (TGraphItem item in Items)
			{
				int iCurve = item.Curve;
				if (iCurve >= 1 && iCurve <= m_iMaxScales && item.Graph.Count >= 4)
				{
					// Y pixels map back against each item's current Min and Max: with a 210-pixel
					// plot and a range of 0 to 100, a band from y 51 to 135 gives 90 and 50.
					double dZoomMin = (iHeightY + iBorderTop - m_iRubberBottom) * (item.Max - item.Min) / iHeightY + item.Min;
					double dZoomMax = (iHeightY + iBorderTop - m_iRubberTop) * (item.Max - item.Min) / iHeightY + item.Min;
					// The smaller value is passed first, followed by the larger one.
					if (dZoomMin > dZoomMax)
					{
						double dTemp = dZoomMin;
						dZoomMin = dZoomMax;
						dZoomMax = dTemp;
					}	
					item.SetZoomInScale(dZoomMin, dZoomMax);
				}
			}
			// Setting m_bZoomed makes the next paint scale x from the stored window.
			m_bZoomed = true;
			Invalidate();
		}
		/// <summary>
		/// Restores full scales on curves 1 to 4 and drops the x zoom; public, unlike the other
		/// menu handlers.
		/// </summary>
		public void OnZoomOut(object sender, EventArgs e) 
		{
			foreach (TGraphItem item in Items)
			{
				int iCurve = item.Curve;
				if (iCurve >= 1 && iCurve <= m_iMaxScales && item.Graph.Count >= 4)
				{
					item.SetNoZoom();
				}
			}
			m_bZoomed = false;
			Invalidate();				
		}
		
		private void OnDuration(object sender, EventArgs e) 
		{
			ShowAbsoluteTime = false;
			Invalidate();
		}

		private void OnClock(object sender, EventArgs e) 
		{
			ShowAbsoluteTime = true;
			Invalidate();
		}

		/// <summary>
		/// Setting this directly enables the window from SetScaleXZoom; the Items setter, SetScaleX
		/// and OnZoomOut clear it.
		/// </summary>
		public bool IsZoomed
		{
			get { return m_bZoomed; }
			set { m_bZoomed = value; }
		}

		/// <summary>
		/// Draws a marker iSize pixels across, centered at (x, y), in the given color; iSize / 2
		/// uses integer division, so size 10 gives arms of 5, and marker types without a case draw
		/// nothing.
		/// </summary>
		private void DrawMarker(Graphics g, double x, double y, MarkerType markerType, int iSize, Color color)
		{
			SolidBrush brush = new SolidBrush(color);
			Pen pen = new Pen(color);
			switch (markerType)
			{
				case MarkerType.Plus:
				{
					g.DrawLine(pen, (float)x, (float)(y - iSize / 2), (float)x, (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)y, (float)(x + iSize / 2), (float)y);
					break;
				}
				case MarkerType.Asterik:
				{
					g.DrawLine(pen, (float)x, (float)(y - iSize / 2), (float)x, (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)y, (float)(x + iSize / 2), (float)y);
					// 0.7071, about 1/√2, puts the diagonal ends on the circle of radius iSize /
					// 2, so the diagonal strokes match the upright ones in length.
					g.DrawLine(pen, (float)(x - 0.7071 * iSize / 2), (float)(y - 0.7071 * iSize / 2), (float)(x + 0.7071 * iSize / 2), (float)(y + 0.7071 * iSize / 2));
					g.DrawLine(pen, (float)(x - 0.7071 * iSize / 2), (float)(y + 0.7071 * iSize / 2), (float)(x + 0.7071 * iSize / 2), (float)(y - 0.7071 * iSize / 2));
					break;
				}
				case MarkerType.X:
				{
					g.DrawLine(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)(x + iSize / 2), (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)(y + iSize / 2), (float)(x + iSize / 2), (float)(y - iSize / 2));
					break;
				}
				case MarkerType.HollowSquare:
				{
					g.DrawRectangle(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					break;
				}
				case MarkerType.FilledSquare:
				{
					g.FillRectangle(brush, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					break;
				}
				case MarkerType.HollowTriangle:
				{
					g.DrawLine(pen, (float)(x - iSize / 2), (float)(y + iSize / 2), (float)x, (float)(y - iSize / 2));
					g.DrawLine(pen, (float)x, (float)(y - iSize / 2), (float)(x + iSize / 2), (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)(y + iSize / 2), (float)(x + iSize / 2), (float)(y + iSize / 2));
					break;
				}
				case MarkerType.FilledTriangle:
				{
					PointF [] trianglePoints =
					{
						new PointF((float)(x - iSize / 2), (float)(y + iSize / 2)),
						new PointF((float)(x), (float)(y - iSize / 2)),
						new PointF((float)(x + iSize / 2), (float)(y + iSize / 2)),
					};

					g.FillPolygon(brush, trianglePoints);
					break;
				}
				case MarkerType.HollowDiamond:
				{
					PointF [] rhomb =
					{
						new PointF((float)(x - iSize / 2), (float)(y)),
						new PointF((float)(x), (float)(y - iSize / 2)),
						new PointF((float)(x + iSize / 2), (float)(y)),
						new PointF((float)(x), (float)(y + iSize / 2)),
					};
					g.DrawPolygon(pen, rhomb);
					break;
				}
				case MarkerType.FilledDiamond:
				{
					PointF [] rhomb =
					{
						new PointF((float)(x - iSize / 2), (float)(y)),
						new PointF((float)(x), (float)(y - iSize / 2)),
						new PointF((float)(x + iSize / 2), (float)(y)),
						new PointF((float)(x), (float)(y + iSize / 2)),
					};
					g.FillPolygon(brush, rhomb);
					break;
				}
				case MarkerType.DiamondPlus:
				{
					PointF [] rhomb =
					{
						new PointF((float)(x - iSize / 2), (float)(y)),
						new PointF((float)(x), (float)(y - iSize / 2)),
						new PointF((float)(x + iSize / 2), (float)(y)),
						new PointF((float)(x), (float)(y + iSize / 2)),
					};
					g.DrawPolygon(pen, rhomb);
					g.DrawLine(pen, (float)x, (float)(y - iSize / 2), (float)x, (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)y, (float)(x + iSize / 2), (float)y);
					break;
				}
				case MarkerType.SquareX:
				{
					g.DrawLine(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)(x + iSize / 2), (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)(y + iSize / 2), (float)(x + iSize / 2), (float)(y - iSize / 2));
					g.DrawRectangle(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					break;
				}
				case MarkerType.SquarePlus:
				{
					g.DrawLine(pen, (float)x, (float)(y - iSize / 2), (float)x, (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)y, (float)(x + iSize / 2), (float)y);
					g.DrawRectangle(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					break;
				}
				case MarkerType.HollowCircle:
				{
					g.DrawEllipse(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					break;
				}
				case MarkerType.FilledCircle:
				{
					g.FillEllipse(brush, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					break;
				}
				case MarkerType.CircleX:
				{
					g.DrawEllipse(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					g.DrawLine(pen, (float)(x - 0.7071 * iSize / 2), (float)(y - 0.7071 * iSize / 2), (float)(x + 0.7071 * iSize / 2), (float)(y + 0.7071 * iSize / 2));
					g.DrawLine(pen, (float)(x - 0.7071 * iSize / 2), (float)(y + 0.7071 * iSize / 2), (float)(x + 0.7071 * iSize / 2), (float)(y - 0.7071 * iSize / 2));
					break;
				}
				case MarkerType.CirclePlus:
				{
					g.DrawEllipse(pen, (float)(x - iSize / 2), (float)(y - iSize / 2), (float)iSize, (float)iSize);
					g.DrawLine(pen, (float)x, (float)(y - iSize / 2), (float)x, (float)(y + iSize / 2));
					g.DrawLine(pen, (float)(x - iSize / 2), (float)y, (float)(x + iSize / 2), (float)y);
					break;
				}
			}
			pen.Dispose();
			brush.Dispose();
		}

		/// <summary>
		/// Replaces the legend preference under one channel key, so GetPreferedLegend returns it;
		/// keys are the same number strings the Settings setter uses.
		/// </summary>
		public void SetLegendField(string name, string value)
		{
			m_listLegends.SetField(name, value);
		}
		
	}
}
