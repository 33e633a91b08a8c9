//****************************************************************************
///<summary>
/// Class TGraphDialog
///</summary>
//****************************************************************************
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obbera.Page.Graph
{
	///<summary><c>TGraphDialog</c> adapts the properties of a <c>TGraph</c> to the neeeds of the user
	///and allows him to change them.
	///It also contains functions to update the graph acccording to its properties.</summary>
	public class TGraphDialog : System.Windows.Forms.Form
	{
		//========================================================================
		#region Instance Variables

		///<summary>The <c>TGraph</c> which properties we want to change.</summary>
		TGraph				m_graph;								// TGraph

		/// <summary>
		/// Scrolling container for the per-curve grid. The x-axis controls and the OK, Cancel and
		/// Apply buttons are added to the form itself, so they stay visible while the grid scrolls.
		/// </summary>
		Panel				m_panelEntry;							// Panel

		/// <summary>
		/// Parallel per-row arrays: entry i of each belongs to curve row i (curve number i+1). A
		/// channel combo index k greater than 0 stands for graph item k-1, and index 0 means no
		/// item.
		/// </summary>
		System.Windows.Forms.ComboBox[]	m_comboChannel;				// ComboBox
		TColorButton[]		m_buttonColor;							// TColorButton
		/// <summary>
		/// Min and max boxes exist for every row, but only rows 0 to 3 are added to the panel.
		/// Later rows still hold values that OnButtonApply reads and OnComboSelectedIndex writes.
		/// </summary>
		TextBox[]			m_textMin;								// TextBox
		TextBox[]			m_textMax;								// TextBox
		TextBox[]			m_textLegend;							// TextBox
		/// <summary>
		/// Only rows 4 and up show a scale combo; OnButtonApply gives rows 0 to 3 their own row
		/// index as scale.
		/// </summary>
		System.Windows.Forms.ComboBox[]	m_comboScale;				// ComboBox
		Label				m_labelXAxis;							// Label
		RadioButton			m_radioDuration;						// RadioButton
		RadioButton			m_radioClock;							// RadioButton
		Label				m_labelMinX;							// Label
		Label				m_labelMaxX;							// Label
		TextBox				m_textMinX;								// TextBox
		TextBox				m_textMaxX;								// TextBox

		Button				m_okButton;
		Button				m_cancelButton;
		Button				m_applyButton;

		/// <summary>
		/// Number of curve rows; every per-row array and loop is sized by it.
		/// </summary>
		int					m_iMaxChannels;							// int
		/// <summary>
		/// When set, OnButtonApply shows a message box and stops before changing the graph, and
		/// OnButtonOK keeps the dialog open.
		/// </summary>
		bool				m_bScaleError;							// bool
		/// <summary>
		/// True while the constructor fills controls, so OnCheckScale returns at once for the
		/// SelectedIndexChanged events raised by programmatic selections.
		/// </summary>
		bool				m_bInit;								// bool

		#endregion Instance Variables

		//========================================================================
		///<summary>Initialize the dialog.</summary>
		public TGraphDialog( TGraph graph ) : base()
		{
			// Extra vertical gap added above the x-axis label.
			const int	   DISTANCE_RADIO = 10;

			m_graph		  = graph;
			m_iMaxChannels = 16;
			m_bScaleError  = false;
			m_bInit		  = true;

			// Layout stays suspended while dozens of controls are created and placed; ResumeLayout
			// at the end of the constructor releases it.
			SuspendLayout();

			this.FormBorderStyle   = FormBorderStyle.FixedDialog;
			this.FormBorderStyle   = FormBorderStyle.Sizable;
			this.MaximizeBox	   = false;
			this.MinimizeBox	   = false;
			this.ShowInTaskbar	   = false;
			this.Location		   = new Point( 0, 0 );
			this.StartPosition	   = FormStartPosition.CenterParent;
			this.Text			   = "Chart Settings";

			m_panelEntry = new System.Windows.Forms.Panel();
			m_panelEntry.AutoScroll = true;
			this.Controls.Add( m_panelEntry );

			// Create curve labels
			Label[] labelGraph = new Label[m_iMaxChannels];
			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				labelGraph[nCount] = new Label();
				labelGraph[nCount].AutoSize = true;
				labelGraph[nCount].Text = "Graph " + ( nCount + 1 ).ToString();
				labelGraph[nCount].Left = 10;
				// Rows 0 to 3 sit at 32, 60, 88 and 116. Later rows get 30 more pixels, so row 4
				// lands at 174, which leaves room for the second header line at y 148.
				if ( nCount < 4 )
				{
					labelGraph[nCount].Top = 32 + 28 * nCount;
				}
				else
				{
					labelGraph[nCount].Top = 62 + 28 * nCount;
				}
				m_panelEntry.Controls.Add( labelGraph[nCount] );
			}

			// Calculate positions of other objects
			int nWidth2 = 140;
			// Columns start 20 pixels right of the last row label, so the widest label text is
			// cleared.
			int nLeft = 20 + labelGraph[m_iMaxChannels - 1].Width;

			// Create channel column
			Label labelChannel = new Label();
			labelChannel.AutoSize = true;
			labelChannel.Location = new Point( nLeft, 6 );
			labelChannel.Text = "Channel";
			m_panelEntry.Controls.Add( labelChannel );

			// Second header for the lower block of rows, placed between row 3 and row 4.
			Label labelChannel2 = new Label();
			labelChannel2.AutoSize = true;
			labelChannel2.Location = new Point( nLeft, 148 );
			labelChannel2.Text = "Channel";
			m_panelEntry.Controls.Add( labelChannel2 );

			m_comboChannel = new System.Windows.Forms.ComboBox[m_iMaxChannels];
			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				m_comboChannel[nCount] = new System.Windows.Forms.ComboBox();
				m_comboChannel[nCount].DropDownStyle = ComboBoxStyle.DropDownList;
				m_comboChannel[nCount].Left = nLeft;
				// Raised 2 pixels so the 24-pixel combo lines up with the row label text.
				m_comboChannel[nCount].Top = labelGraph[nCount].Top - 2;
				m_comboChannel[nCount].Width = nWidth2;
				m_comboChannel[nCount].Height = 24;
				// Selecting a channel loads that graph item's legend, color, scale and limits into
				// the row.
				m_comboChannel[nCount].SelectedIndexChanged += new System.EventHandler( this.OnComboSelectedIndex );
				m_panelEntry.Controls.Add( m_comboChannel[nCount] );
			}

			// Create color column
			nLeft = m_comboChannel[0].Right + 10;
			m_buttonColor = new TColorButton[m_iMaxChannels];

			Label labelColor = new Label();
			labelColor.AutoSize = true;
			labelColor.Location = new Point( nLeft, 6 );
			labelColor.Text = "Color";
			m_panelEntry.Controls.Add( labelColor );

			Label labelColor2 = new Label();
			labelColor2.AutoSize = true;
			labelColor2.Location = new Point( nLeft, 148 );
			labelColor2.Text = "Color";
			m_panelEntry.Controls.Add( labelColor2 );

			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				m_buttonColor[nCount] = new TColorButton();
				m_buttonColor[nCount].Top = m_comboChannel[nCount].Top;
				m_buttonColor[nCount].Left = nLeft;
				m_buttonColor[nCount].Width = 60;
				m_buttonColor[nCount].Height = 23;
				m_panelEntry.Controls.Add( m_buttonColor[nCount] );
			}

			// Create legend column
			nLeft = m_buttonColor[0].Right + 10;
			Label labelLegend = new Label();
			labelLegend.AutoSize = true;
			labelLegend.Location = new Point( nLeft, 6 );
			labelLegend.Text = "Legend";
			m_panelEntry.Controls.Add( labelLegend );

			Label labelLegend2 = new Label();
			labelLegend2.AutoSize = true;
			labelLegend2.Location = new Point( nLeft, labelColor2.Top );
			labelLegend2.Text = "Legend";
			m_panelEntry.Controls.Add( labelLegend2 );

			m_textLegend = new System.Windows.Forms.TextBox[m_iMaxChannels];
			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				m_textLegend[nCount] = new System.Windows.Forms.TextBox();
				m_textLegend[nCount].Left = nLeft;
				m_textLegend[nCount].Top = labelGraph[nCount].Top - 2;
				m_textLegend[nCount].Width = nWidth2;
				m_textLegend[nCount].Height = 24;
				m_panelEntry.Controls.Add( m_textLegend[nCount] );
			}

			// Create minimum column
			nLeft = m_textLegend[0].Right + 10;
			Label labelMin = new Label();
			labelMin.AutoSize = true;
			labelMin.Location = new Point( nLeft, 6 );
			labelMin.Text = "Minimum";
			m_panelEntry.Controls.Add( labelMin );

			m_textMin = new System.Windows.Forms.TextBox[m_iMaxChannels];
			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				m_textMin[nCount] = new System.Windows.Forms.TextBox();
				m_textMin[nCount].Left = nLeft;
				m_textMin[nCount].Top = labelGraph[nCount].Top - 2;
				m_textMin[nCount].Width = nWidth2;
				m_textMin[nCount].Height = 24;
				// "automatic" does not parse as a number, so OnButtonApply's conversion throws and
				// the item falls back to autoscale.
				m_textMin[nCount].Text = "automatic";
				if ( nCount < 4 )
				{
					m_panelEntry.Controls.Add( m_textMin[nCount] );
				}
			}

			// Create maximum column
			nLeft = m_textMin[0].Right + 10;
			Label labelMax = new Label();
			labelMax.AutoSize = true;
			labelMax.Location = new Point( nLeft, 6 );
			labelMax.Text = "Maximum";
			m_panelEntry.Controls.Add( labelMax );

			m_textMax = new System.Windows.Forms.TextBox[m_iMaxChannels];
			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				m_textMax[nCount] = new System.Windows.Forms.TextBox();
				m_textMax[nCount].Left = nLeft;
				m_textMax[nCount].Top = labelGraph[nCount].Top - 2;
				m_textMax[nCount].Width = nWidth2;
				m_textMax[nCount].Height = 24;
				m_textMax[nCount].Text = "automatic";
				if ( nCount < 4 )
				{
					m_panelEntry.Controls.Add( m_textMax[nCount] );
				}
			}

			// Create scale column
			nLeft = m_textMin[0].Left;
			Label labelScale = new Label();
			labelScale.AutoSize = true;
			labelScale.Location = new Point( nLeft, 148 );
			labelScale.Text = "Scale";
			m_panelEntry.Controls.Add( labelScale );

			m_comboScale = new System.Windows.Forms.ComboBox[m_iMaxChannels];
			for ( int nCount = 0; nCount < m_iMaxChannels; nCount++ )
			{
				m_comboScale[nCount] = new System.Windows.Forms.ComboBox();
				m_comboScale[nCount].DropDownStyle = ComboBoxStyle.DropDownList;
				m_comboScale[nCount].Left = nLeft;
				m_comboScale[nCount].Top = labelGraph[nCount].Top - 2;
				m_comboScale[nCount].Width = nWidth2;
				m_comboScale[nCount].Height = 24;
				// Four choices, one per upper-block row; index n selects scale n, the same number
				// that rows 0 to 3 get from their own position.
				for ( int nScale = 0; nScale < 4; nScale++ )
				{
					m_comboScale[nCount].Items.Add( "Graph " + ( nScale + 1 ).ToString() );
				}
				// Subscribed before SelectedIndex is set, so the assignment raises OnCheckScale,
				// which returns early while m_bInit is still true.
				m_comboScale[nCount].SelectedIndexChanged += new System.EventHandler( this.OnCheckScale );
				m_comboScale[nCount].SelectedIndex = 0;
				if ( nCount >= 4 )
				{
					m_panelEntry.Controls.Add( m_comboScale[nCount] );
				}
			}

			// Create x axis
			m_labelXAxis = new Label();
			m_labelXAxis.AutoSize = true;
			m_labelXAxis.Text = "x Axis";
			m_labelXAxis.Left = 10;
			// Provisional top; OnResize repositions all x-axis controls from the bottom of the
			// form.
			m_labelXAxis.Top = labelGraph[m_iMaxChannels - 1].Bottom + 20 + DISTANCE_RADIO;
			this.Controls.Add( m_labelXAxis );

			m_radioDuration = new RadioButton();
			m_radioDuration.AutoSize = true;
			m_radioDuration.Text = "Duration";
			m_radioDuration.Top = m_labelXAxis.Top - 4;
			m_radioDuration.Left = m_labelXAxis.Right + 25;
			m_radioDuration.CheckedChanged += new System.EventHandler( this.OnRadioChanged );
			this.Controls.Add( m_radioDuration );

			m_radioClock = new RadioButton();
			m_radioClock.AutoSize = true;
			m_radioClock.Text = "Clock";
			m_radioClock.Top = m_radioDuration.Bottom + 4;
			m_radioClock.Left = m_radioDuration.Left;
			m_radioClock.CheckedChanged += new System.EventHandler( this.OnRadioChanged );
			this.Controls.Add( m_radioClock );

			// The x minimum and maximum reuse the Legend and Minimum column positions. Their Top
			// is set only in OnResize.
			m_labelMinX = new Label();
			m_labelMinX.Text = "Minimum";
			m_labelMinX.Left = m_textLegend[0].Left;
			this.Controls.Add( m_labelMinX );

			m_labelMaxX = new Label();
			m_labelMaxX.Text = "Maximum";
			m_labelMaxX.Left = m_textMin[0].Left;
			this.Controls.Add( m_labelMaxX );

			m_textMinX = new TextBox();
			m_textMinX.Left = m_labelMinX.Left;
			m_textMinX.Width = nWidth2;
			this.Controls.Add( m_textMinX );

			m_textMaxX = new TextBox();
			m_textMaxX.Left = m_labelMaxX.Left;
			m_textMaxX.Width = nWidth2;
			this.Controls.Add( m_textMaxX );

			// Create Buttons
			m_okButton = new Button();
			m_okButton.Text = "OK";
			// Provisional position; OnResize moves all three buttons to the bottom.
			m_okButton.Location = new Point( 10, m_radioClock.Bottom + 10 );
			m_okButton.Click += new System.EventHandler( this.OnButtonOK );
			this.Controls.Add( m_okButton );

			m_cancelButton = new Button();
			m_cancelButton.Text = "Cancel";
			m_cancelButton.Top = m_okButton.Top;
			m_cancelButton.Left = m_okButton.Right + 15;
			this.Controls.Add( m_cancelButton );

			m_applyButton = new Button();
			m_applyButton.Text = "Apply";
			m_applyButton.Top = m_okButton.Top;
			m_applyButton.Left = m_cancelButton.Right + 15;
			m_applyButton.Click += new System.EventHandler( this.OnButtonApply );
			this.Controls.Add( m_applyButton );

			// Height is the buttons' bottom plus 76. Width covers the Maximum column plus 57
			// pixels, but is never less than three button widths plus 60. Height is then clipped
			// to the primary screen height minus 50.
			this.Height = m_okButton.Bottom + 76;
			this.Width = m_textMax[0].Right + 32 + 25;
			if ( 3 * m_okButton.Width + 60 > this.Width )
			{
				this.Width = 3 * m_okButton.Width + 60;
			}
			int nScreenHeight = SystemInformation.PrimaryMonitorSize.Height;
			if ( this.Height > nScreenHeight - 50 )
			{
				this.Height = nScreenHeight - 50;
			}

			// Called once directly to place controls for the initial size, then subscribed so
			// every later size change redoes the layout.
			OnResize( this, EventArgs.Empty );
			this.SizeChanged += new System.EventHandler( this.OnResize );

			// Enter triggers OK (apply, then close) and Escape triggers Cancel.
			this.AcceptButton = m_okButton;
			this.CancelButton = m_cancelButton;

			// Fill graph previews
			int	 nCurves		 = graph.Items.Count;
			// Index 0 of every channel combo is "-", so the item list is shifted by one in every
			// combo.
			string strNoGraph	  = "-";
			for ( int cCount = 0; cCount < m_comboChannel.Length; cCount++ )
			{
				// Selecting index 0 raises OnComboSelectedIndex, which resets the row's legend,
				// color, limits and scale.
				m_comboChannel[cCount].Items.Add( strNoGraph );
				m_comboChannel[cCount].SelectedIndex = 0;
			}
			for ( int nCount = 0; nCount < nCurves; nCount++ )
			{
				int		nCount2 = nCount + 1;
				string strChannel = "Channel " + nCount2.ToString() + " [" + m_graph.Items[nCount].Unit + "]";
				for ( int cCount = 0; cCount < m_comboChannel.Length; cCount++ )
				{
					m_comboChannel[cCount].Items.Add( strChannel );
				}
				// Curve numbers are 1-based rows. For example, item 0 with Curve 3 makes row 2
				// select index 1 ("Channel 1 [unit]"). A Curve of 0 or above the row count leaves
				// every row on "-". If two items share a curve, the later item wins.
				int nCurve = m_graph.Items[nCount].Curve;
				if ( nCurve > 0 && nCurve <= m_comboChannel.Length )
				{
					m_comboChannel[nCurve - 1].SelectedIndex = nCount + 1;
				}
			}

			// Prepare x axis properties
			if ( m_graph.ShowAbsoluteTime )
			{
				// Checking a radio raises OnRadioChanged, which fills the x boxes in the matching
				// format.
				m_radioClock.Checked = true;
			}
			else
			{
				m_radioDuration.Checked = true;
			}

			// m_bInit is cleared before the final OnCheckScale, so that call actually resets
			// m_bScaleError.
			m_bInit = false;
			OnCheckScale( this, EventArgs.Empty );
			ResumeLayout();
		}


		//========================================================================
		#region Methods


		///<summary>Resize controls.</summary>
		private void OnResize( object sender, System.EventArgs e)
		{
			// Distance of the scrolling panel from the top of the form.
			const int	   OFFSET_TOP = 25;

			m_panelEntry.Left	 = 8;
			m_panelEntry.Top	  = OFFSET_TOP;
			// Subtracts both frame borders and the 8-pixel left offset, so the panel fits inside
			// the client area.
			m_panelEntry.Width	 = this.Width - 2 * SystemInformation.FrameBorderSize.Width - 8;
			// Leaves 166 pixels below the panel for the x-axis block and the buttons.
			m_panelEntry.Height   = this.Height - 166;
			// Buttons are anchored near the bottom. The x-axis label sits 44 pixels plus its own
			// height above them, and the Clock radio shares a row with the x text boxes.
			m_okButton.Top	    = this.Height - 70 - m_okButton.Height + OFFSET_TOP;
			m_cancelButton.Top    = m_okButton.Top;
			m_applyButton.Top     = m_okButton.Top;
			m_labelXAxis.Top	  = m_okButton.Top - m_labelXAxis.Height - 44;
			m_radioDuration.Top   = m_labelXAxis.Top - 4;
			m_radioClock.Top	  = m_radioDuration.Bottom + 4;
			m_labelMinX.Top	    = m_labelXAxis.Top;
			m_labelMaxX.Top	    = m_labelMinX.Top;
			m_textMinX.Top	    = m_radioClock.Top;
			m_textMaxX.Top	    = m_textMinX.Top;
		}

		///<summary>Correct informations in dialog if buttons were pushed.</summary>
		void OnButtonOK( object sender, System.EventArgs e )
		{
			// Applies first and closes only if no scale error is set; otherwise the error box has
			// been shown and the dialog stays open.
			OnButtonApply( sender, e );
			if ( !m_bScaleError )
			{
				this.Close();
			}
		}

		/// <summary>
		/// Resets the scale error flag, except during construction.
		/// </summary>
		void OnCheckScale( object sender, System.EventArgs e )
		{
			if ( m_bInit )
			{
				return;
			}
			m_bScaleError = false;
		}

		void OnButtonApply( object sender, System.EventArgs e )
		{
			OnCheckScale( sender, e );
			if ( m_bScaleError )
			{
				MessageBox.Show( "Error 27000" );
				return;
			}

			// Allocate curves and assign curve colors
			for ( int nCount = 0; nCount < m_graph.Items.Count; nCount++ )
			{
				// Every item's Curve is cleared first, so items that no row selects end up with no
				// curve.
				m_graph.Items[nCount].Curve = 0;
			}
			for ( int nCount = 0; nCount < m_comboChannel.Length; nCount++ )
			{
				int nChannel = m_comboChannel[nCount].SelectedIndex;
				if ( nChannel > 0 )
				{
					// Prepare and check parameters
					bool bDuplicate = false;
					// Only rows above are checked, so the first row keeps a channel. A later row
					// that picks the same channel is reset to "-", which raises
					// OnComboSelectedIndex and clears its fields, and is then skipped. For
					// example, if rows 0 and 4 both pick channel 2, row 4 is cleared.
					for ( int nCount2 = 0; nCount2 < nCount; nCount2++ )
					{
						if ( m_comboChannel[nCount2].SelectedIndex == nChannel )
						{
							m_comboChannel[nCount].SelectedIndex = 0;
							bDuplicate = true;
							break;
						}
					}
					if ( bDuplicate )
					{
						continue;
					}
					// Row nCount becomes 1-based curve nCount+1, and nChannel-1 turns the combo
					// index into the item index.
					m_graph.Items[nChannel - 1].Curve = nCount + 1;
					m_graph.Items[nChannel - 1].Legend = m_textLegend[nCount].Text;
					m_graph.Items[nChannel - 1].Color = m_buttonColor[nCount].ColorButton;
					try
					{
						// A fixed scale needs both boxes to parse with min below max. Precision is
						// 1/100 of the span: 0 and 50 give 0.5. Equal values, reversed values or
						// "automatic" give autoscale.
						double dMin = Convert.ToDouble( m_textMin[nCount].Text );
						double dMax = Convert.ToDouble( m_textMax[nCount].Text );
						if ( dMin < dMax )
						{
							// Autoscale is cleared before SetYScale, so SetYScale stores dMin and
							// dMax as given instead of passing them through the Autoscale class.
							m_graph.Items[nChannel - 1].Autoscale = false;
							m_graph.Items[nChannel - 1].SetYScale( dMin, dMax, ( dMax - dMin ) / 100 );
						}
						else
						{
							m_graph.Items[nChannel - 1].Autoscale = true;
						}
					}
					catch
					{
						m_graph.Items[nChannel - 1].Autoscale = true;
					}

					// Rows 0 to 3 use scales 0 to 3; rows 4 and up use the scale picked in their
					// combo.
					if ( nCount < 4 )
					{
						m_graph.Items[nChannel - 1].UseScale = nCount;
					}
					else
					{
						m_graph.Items[nChannel - 1].UseScale = m_comboScale[nCount].SelectedIndex;
					}
				}
			}

			// x Axis
			if ( m_radioClock.Checked )
			{
				// Clock mode parses both boxes as date/times and converts them to minutes after
				// the graph's start time; a start of 10:00 and a minimum of 10:30 give 30. If
				// parsing fails, the x zoom stays unchanged, but the display still switches to
				// clock time.
				try
				{
					DateTime dtMin = DateTime.Parse( m_textMinX.Text );
					DateTime dtMax = DateTime.Parse( m_textMaxX.Text );
					DateTime dtStart = m_graph.StartTime;
					TimeSpan tsMin = dtMin - dtStart;
					TimeSpan tsMax = dtMax - dtStart;
					m_graph.SetScaleXZoom( tsMin.TotalMinutes, tsMax.TotalMinutes );
				}
				catch
				{
				}
				m_graph.ShowAbsoluteTime = true;
			}
			else
			{
				try
				{
					// Duration mode takes the boxes as minutes directly, the same unit the clock
					// branch produces.
					double dMin = Convert.ToDouble( m_textMinX.Text );
					double dMax = Convert.ToDouble( m_textMaxX.Text );
					m_graph.SetScaleXZoom( dMin, dMax );
				}
				catch
				{
				}
				m_graph.ShowAbsoluteTime = false;
			}
			// Redraw graph
			m_graph.IsZoomed = false;
			m_graph.Refresh();
			OnRadioChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Finds the row that raised the event by comparing each channel combo with the sender.
		/// </summary>
		void OnComboSelectedIndex( object sender, System.EventArgs e )
		{
			OnCheckScale( sender, e );
			for ( int nCount = 0; nCount < m_comboChannel.Length; nCount++ )
			{
				if ( m_comboChannel[nCount].Equals( sender ) )
				{
					int nIndex;
					nIndex = m_comboChannel[nCount].SelectedIndex;
					// Index 0 ("-") resets the row to its defaults and stops.
					if ( nIndex == 0 )
					{
						m_textLegend[nCount].Text   = string.Empty;
						m_buttonColor[nCount].ColorButton  = Color.Black;
						m_textMin[nCount].Text	  = "automatic";
						m_textMax[nCount].Text	  = "automatic";
						m_comboScale[nCount].SelectedIndex = 0;
						return;
					}
					m_textLegend[nCount].Text = m_graph.Items[nIndex - 1].Legend;
					m_buttonColor[nCount].ColorButton = m_graph.Items[nIndex - 1].Color;
					if ( m_graph.Items[nIndex - 1].Autoscale )
					{
						m_textMin[nCount].Text = "automatic";
						m_textMax[nCount].Text = "automatic";
					}
					else
					{
						// With a fixed scale, the item's current Min and Max are shown instead of
						// "automatic".
						m_textMin[nCount].Text = m_graph.Items[nIndex - 1].Min.ToString();
						m_textMax[nCount].Text = m_graph.Items[nIndex - 1].Max.ToString();
					}
					int nScale = m_graph.Items[nIndex - 1].UseScale;
					// A UseScale outside the combo's range, such as -1 from a new TGraphItem,
					// leaves the scale combo unchanged.
					if ( nScale >= 0 && nScale < m_comboScale[nCount].Items.Count )
					{
						m_comboScale[nCount].SelectedIndex = ( nScale );
					}
					return;
				}
			}
		}

		void OnRadioChanged( object sender, System.EventArgs e )
		{
			// Duration shows whole minutes rounded to the nearest value; for example, 12.6 plus
			// 0.5 truncates to 13.
			if ( m_radioDuration.Checked )
			{
				m_textMinX.Text = ( (int) ( m_graph.MinX + 0.5 ) ).ToString();
				m_textMaxX.Text = ( (int) ( m_graph.MaxX + 0.5 ) ).ToString();
			}
			else
			{
				DateTime dtStart = m_graph.StartTime;
				// Minutes times 60 gives seconds, truncated to long, then times 10,000,000 ticks
				// per second. MinX 1.5 gives 90 s, which is 900,000,000 ticks, added to StartTime
				// and formatted with "G".
				TimeSpan tsSpan = new TimeSpan( (long) ( m_graph.MinX * 60 ) * 10000000 );
				TimeSpan tsSpan2 = new TimeSpan( (long) ( m_graph.MaxX * 60 ) * 10000000 );
				m_textMinX.Text = ( dtStart + tsSpan ).ToString( "G" );
				m_textMaxX.Text = ( dtStart + tsSpan2 ).ToString( "G" );
			}
		}


		#endregion Methods

	}
}
