using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

using Obbera.Page;
using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// this class is the viewModel for the GraphSettings object
    /// </summary>
    public class VMGraphSettings : Base.ViewModelBase
    {
        #region Declarations

        #region private Guid _id
        /// <summary>
        /// this variable stores the id of the channel view
        /// </summary>
        private Guid _id = Guid.Empty;
        #endregion

        #region private string _selecedChannel
        /// <summary>
        /// this variable stores the selected channel
        /// </summary>
        private string _selectedChannel;
        #endregion

        /// <summary>
        /// One generator is kept per instance so that successive random colours differ. Creating a
        /// new Random on each call can repeat values, because it is seeded from the clock.
        /// </summary>
        private Random aRandom = new Random();

        #region private string legend
        /// <summary>
        /// this variavle stores the legend
        /// </summary>
        private string _legend;
        #endregion

        #region private int _selectedLineWidthIndex
        /// <summary>
        /// this variable stores the selected index of the LineWidth property
        /// </summary>
        private int _selectedLineWidthIndex;
        #endregion

        #region private int _selectedLineArtIndex
        /// <summary>
        /// this variable stores the selected index of the LineArt property
        /// </summary>
        private int _selectedLineArtIndex;
        #endregion

        #region private int _selectedMarkerIndex
        /// <summary>
        /// this variable stores the selected index of the Marker property
        /// </summary>
        private int _selectedMarkerIndex;
        #endregion

        #region private Color _c1ChartColor
        /// <summary>
        /// this variable stores the color for the c1chart
        /// </summary>
        private Color _c1ChartColor;
        #endregion

        #region private bool _showLimits
        /// <summary>
        /// this variable stores if the limits should be show or not
        /// </summary>
        private bool _showLimits;
        #endregion      

        /// <summary>
        /// A channel starts out activated until the setter is used.
        /// </summary>
        private bool _channelIsActivated = true;
        
        #region private bool _automatic
        /// <summary>
        /// this variable stores if the automatic scaling is selevted
        /// </summary>
        private bool _automatic;
        #endregion

        #region private double _minValue
        /// <summary>
        /// this variable stores the min Value of the yAxis
        /// </summary>
        private double _minValue;
        #endregion

        #region private double _maxValue
        /// <summary>
        /// this variable returns the max Value
        /// </summary>
        private double _maxValue;
        #endregion

        #endregion

        #region Properties

        #region public VMGraphSettings(Guid Id)
        /// <summary>
        /// this is the constructor of the object
        /// </summary>
        /// <param name="id">the id of the GraphSettings object</param>
        public VMGraphSettings(Guid id)
        {
            // Setting Automatic through the property only raises PropertyChanged. It needs no
            // Presenter, which is not assigned yet at this point.
            this._id = id;
            this.Channels = new ObservableCollection<string>();
            this.LinesWidth = new ObservableCollection<Line>();
            this.LinesArt = new ObservableCollection<Line>();
            this.Automatic = true;
        }
        #endregion
        #region public Guid ID
        /// <summary>
        /// this propertie returns the ID
        /// </summary>
        public Guid ID
        {
            get { return _id; }
        }
        #endregion

        #region public int index
        /// <summary>
        /// this property returns the index property of the graph object
        /// </summary>
        public int Index { get; set; }
        #endregion

        #region public IPresenterAnalyse Presenter
        /// <summary>
        /// this property returns the presenter
        /// </summary>
        public IPresenterAnalyse Presenter { get; set; }
        #endregion

        #region public ObservableCollection<string> Channels
        /// <summary>
        /// this property returns a list of all channels
        /// </summary>
        public ObservableCollection<string> Channels { get; private set; }
        #endregion

        #region public string SelectedChannel
        /// <summary>
        /// this property returns the selected channel
        /// </summary>
        public string SelectedChannel
        {
            get { return _selectedChannel; }
            set 
            { 
                _selectedChannel = value; 
                // Presenter must be assigned before this setter runs, or it throws
                // NullReferenceException. The whole model is handed over, not the name of the
                // changed property.
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);
            }
        }
        #endregion

        #region public Color ChartColor
        /// <summary>
        /// this property store the chart color
        /// </summary>
        public System.Drawing.Color ChartColor { get; set; }
        #endregion        

        #region public Color C1ChartColor
        /// <summary>
        /// this property returns the Color for the C1Graph
        /// </summary>
        public Color C1ChartColor
        {
            get { return _c1ChartColor; }
            set
            {              
                // Transparent black, which is also default(Color), asks for a random colour. The
                // recursive set receives a colour with alpha 255, so the recursion stops after one
                // level and PropertyChanged is raised twice.
                if (value == Color.FromArgb(0, 0, 0, 0))
                {
                    C1ChartColor = GetRandomColor();
                }
                else
                {
                    _c1ChartColor = value;
                }
                OnPropertyChanged("C1ChartColor");
            }
        }

        private Color GetRandomColor()
        {           
            // Each channel is drawn from 50 to 199, because the upper bound of Next is exclusive.
            // Example result: (50, 199, 120).
            return Color.FromRgb((byte) aRandom.Next(50, 200), (byte) aRandom.Next(50, 200), (byte) aRandom.Next(50, 200));
        }
        #endregion

        #region public string Legend
        /// <summary>
        /// this is the legend propertie
        /// </summary>
        public string Legend
        {
            get
            {
                return _legend;
            }
            set
            {
                _legend = value;
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);
            }
        }
        #endregion

        #region public string Titel
        /// <summary>
        /// this property returns the title
        /// </summary>
        public string Titel { get; set; }
        #endregion

        #region public string Activated
        /// <summary>
        /// this property returns the text for the activated lable
        /// </summary>
        public string Activated { get; set; }
        #endregion

        #region public bool ChannelIsActivated
        /// <summary>
        /// this property returns if the Channel is activated
        /// </summary>
        public bool ChannelIsActivated
        {
            get
            {
                return _channelIsActivated;
            }
            set
            {
                _channelIsActivated = value;
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);
            }
        }
        #endregion

        #region public string TitelLegend
        /// <summary>
        /// this property returns the text for the legend lable
        /// </summary>
        public string TitelLegend { get; set; }
        #endregion

        #region public string TitelMarker
        /// <summary>
        /// this property returns the text for the marker combo box lable
        /// </summary>
        public string TitelMarker { get; set; }
        #endregion

        #region public string TitelCheckbox
        /// <summary>
        /// this property returns the text for the checkbox lable
        /// </summary>
        public string TitelCheckbox { get; set; }
        #endregion

        #region public ObservableCollection<Line> LinesWidth
        /// <summary>
        /// this list sores the line Lengthes
        /// </summary>
        public ObservableCollection<Line> LinesWidth { get; private set; }
        #endregion

        #region public int SelectedLineWidthIndex
        /// <summary>
        /// this variable returns the selected index of the line width
        /// </summary>
        public int SelectedLineWidthIndex
        {
            get { return _selectedLineWidthIndex; }
            set 
            {
                _selectedLineWidthIndex = value;
                // The width is the index plus one: index 0 gives 1, index 3 gives 4. It is set
                // before the presenter is notified so the presenter reads the new width.
                SelectedLineWidth = _selectedLineWidthIndex + 1;       
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);
            }
        }
        #endregion

        #region public int SelectedLineWidth
        /// <summary>
        /// this property returns the selected line weight
        /// </summary>
        public int SelectedLineWidth { get; set; }
        #endregion   

        #region public ObservableCollection<Line> LinesArt
        /// <summary>
        /// this list stores the different line arts
        /// </summary>
        public ObservableCollection<Line> LinesArt { get; private set; }
        #endregion

        #region public int SelectedLineArt
        /// <summary>
        /// this property returns the selected line art
        /// </summary>
        public int SelectedLineArtIndex
        {
            get { return _selectedLineArtIndex; }
            set 
            { 
                _selectedLineArtIndex = value;
                // Indexes 0 to 4 map to Solid, Dash, Dot, DashDot and DashDotDot in that order.
                // Any other value, including -1 when a ComboBox has no selection, falls back to
                // Solid.
                switch(_selectedLineArtIndex)
                {
                    case 0:
                        SelectedLineArt = System.Drawing.Drawing2D.DashStyle.Solid;
                        break;
                    case 1:
                        SelectedLineArt = System.Drawing.Drawing2D.DashStyle.Dash;
                        break;
                    case 2:
                        SelectedLineArt = System.Drawing.Drawing2D.DashStyle.Dot;
                        break;
                    case 3:
                        SelectedLineArt = System.Drawing.Drawing2D.DashStyle.DashDot;
                        break;
                    case 4:
                        SelectedLineArt = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                        break;
                    default:
                        SelectedLineArt = System.Drawing.Drawing2D.DashStyle.Solid;
                        break;
                }
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);

            }
        }
        #endregion

        #region public System.Drawing.Drawing2D.DashStyle SelectedLineArtDrawingDashStyle
        /// <summary>
        /// this variable returns the DashStyle for the GraphChart
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle SelectedLineArt { get; set; }
        #endregion     

        #region public int SelectedMarkerIndex
        /// <summary>
        /// this variable returns the Marker ID
        /// </summary>
        public int SelectedMarkerIndex
        {
            get { return _selectedMarkerIndex; }
            set 
            { 
                _selectedMarkerIndex = value;
                // Indexes 0 to 7 map to None, HollowSquare, HollowCircle, FilledSquare, Asterik,
                // Plus, FilledTriangle and X. Any other value falls back to None. MarkerType is set before the presenter is
                // notified.
                switch (_selectedMarkerIndex)
                {
                    case 0:
                        this.MarkerType = Base.MarkerType.None;
                        break;
                    case 1:
                        this.MarkerType = Base.MarkerType.HollowSquare;
                        break;
                    case 2:
                        this.MarkerType = Base.MarkerType.HollowCircle;
                        break;
                    case 3:
                        this.MarkerType = Base.MarkerType.FilledSquare;
                        break;
                    case 4:
                        this.MarkerType = Base.MarkerType.Asterik;
                        break;
                    case 5:
                        this.MarkerType = Base.MarkerType.Plus;
                        break;
                    case 6:
                        this.MarkerType = Base.MarkerType.FilledTriangle;
                        break;
                    case 7:
                        this.MarkerType = Base.MarkerType.X;
                        break;
                    default:
                        this.MarkerType = Base.MarkerType.None;
                        break;

                }
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);
            }
        }
        #endregion

        /// <summary>
        /// Within this class it is set only from SelectedMarkerIndex. Assigning it directly neither
        /// updates the index nor notifies the presenter.
        /// </summary>
        public SydaTia.MarkerType MarkerType { get; set; }

        #region public bool ShowLimits
        /// <summary>
        /// this variable returns if the limits should be shown
        /// </summary>
        public bool ShowLimits
        {
            get { return _showLimits; }
            set 
            { 
                _showLimits = value;
                Presenter.AddObberaGraphSettingsView_PropertyChanged(this);

            }
        }
        #endregion

        #region public string YAxis
        /// <summary>
        /// this variable returns the string YScale
        /// </summary>
        public string YAxis { get; set; }
        #endregion

        #region public string AutomaticScaling
        /// <summary>
        /// this variable returns the text AutomaticScaling
        /// </summary>
        public string AutomaticScaling { get; set; }
        #endregion

        #region public string MinValueText
        /// <summary>
        /// this variable returns the text for the minValue radio button
        /// </summary>
        public string MinValueText { get; set; }
        #endregion

        #region public string MaxValueText
        /// <summary>
        /// this variable returns the text for the maximum value radio button
        /// </summary>
        public string MaxValueText { get; set; }
        #endregion

        #region public bool Automatic
        /// <summary>
        /// this variable returns if the automatic scaling is selevted
        /// </summary>
        public bool Automatic
        {
            get
            {
                return _automatic;
            }
            set
            {
                // Manual is derived from this flag, so both names are raised to keep the two radio
                // buttons consistent.
                _automatic = value;
                OnPropertyChanged("Automatic");
                OnPropertyChanged("Manual");

            }
        }
        #endregion

        #region public bool Manual
        /// <summary>
        /// this variable returns if manual scaling is selected
        /// </summary>
        public bool Manual
        {
            // Manual has no setter, so a binding to it can only read.
            get
            {
                return !_automatic;
            }
        }
        #endregion

        #region public double MinValue
        /// <summary>
        /// this variable return the minimum value
        /// </summary>
        public double MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                // The scale bounds only raise PropertyChanged and are not reported to the
                // presenter, unlike the channel, legend and line settings.
                _minValue = value;
                OnPropertyChanged("MinValue");

            }
        }
        #endregion

        #region public double MaxValue
        /// <summary>
        /// this variable returns the maximum value
        /// </summary>
        public double MaxValue
        {
            get
            {
                return _maxValue;                
            }
            set
            {
                _maxValue = value;
                OnPropertyChanged("MaxValue");

            }
        }
        #endregion      

        #endregion
    }
}
