/*
 * Holds the user's program configuration and its chart styles. A new ProgrammConfig starts at
 * version 1 with Celsius, a language chosen from the current UI culture, and four charts colored
 * red, blue, yellow and green. Chart keeps its System.Drawing color paired with a string holding
 * the ARGB value, so the color survives XML serialization while ChartColor itself is ignored;
 * setting either side updates the other. ApplicationDirectory yields a per-user folder and creates
 * it on demand.
 */
using System.Drawing;
using System;
using System.Linq;
using System.IO;

namespace SydaTia
{
    /// <summary>
    /// Represents the configuration file
    /// </summary>
    public class ProgrammConfig
    {
        /// <summary>
        /// Initializes a new instance of the ProgrammConfig class. 
        /// </summary>
        public ProgrammConfig()
        {
            Version = 1;
            Language = GetDefaultLangString();
            TemperatureUnit = TemperatureUnit.Celsius;

            Charts = new Chart[4] { new Chart(), new Chart(), new Chart(), new Chart() };
            Charts[0].ChartColor = Color.Red;
            Charts[1].ChartColor = Color.Blue;
            Charts[2].ChartColor = Color.Yellow;
            Charts[3].ChartColor = Color.Green;
        }

        private static string GetDefaultLangString()
        {
            // Reduces the UI culture to its two-letter language, e.g. de-AT becomes de, and
            // returns that code only if Localize lists that culture; otherwise it falls back to
            // en-GB, a full culture name rather than a two-letter one.
            System.Globalization.CultureInfo defaultCulture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
            if (Localize.GetAllLanguages().Contains(defaultCulture))
            {
                return System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
            else
            {
                return "en-GB";
            }
        }

        public int Version { get; set; }
        /// <summary>
        /// Gets or sets the language string.
        /// </summary>
        /// <value>The  language string.</value>
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the user info.
        /// </summary>
        /// <value>The user info.</value>
        public string UserInfo { get; set; }

        /// <summary>
        /// Gets or sets the temperature unit.
        /// </summary>
        /// <value>The temperature unit.</value>
        public TemperatureUnit TemperatureUnit { get; set; }

        public Chart[] Charts { get; set; }

        /// <summary>
        /// Gets or sets the recent file path.
        /// </summary>
        /// <value>The recent file path.</value>
        public string RecentFilePath { get; set; }

        /// <summary>
        /// Gets the application directory.
        /// </summary>
        /// <value>The application directory.</value>
        public static string ApplicationDirectory
        {
            get
            {
                string local = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Two fixed subfolders under the local application data folder; CreateDirectory
                // also creates a missing intermediate folder, and the check runs on every read.
                local = Path.Combine(local, "Obbera", "ComSoftBasic");

                if (!Directory.Exists(local))
                    Directory.CreateDirectory(local);

                return local;
            }
        }
    }

    public class Chart
    {
        private Color _chartColor;
        private System.Windows.Media.Color _c1ChartColor;
        private string _chartColorIntern;

        public Chart()
        {
            // A default chart is black with line width index 1; ChartColorIntern stays null until
            // ChartColor is assigned.
            _chartColor = Color.Black;
            LineWidthIndex = 1;
        }

        /// <summary>
        /// Copies the color in both forms and the three style indexes; C1ChartColor is not copied
        /// and keeps its default.
        /// </summary>
        public Chart(Chart data)
        {
            _chartColor = data._chartColor;
            _chartColorIntern = data._chartColorIntern;
            LineWidthIndex = data.LineWidthIndex;
            LineArtIndex = data.LineArtIndex;
            MarkerIndex = data.MarkerIndex;
        }

        [System.Xml.Serialization.XmlIgnore]
        public Color ChartColor
        {
            get
            {
                return _chartColor;
            }
            set
            {
                _chartColor = value;
                // ToArgb packs alpha, red, green and blue into a signed int, so Color.Red is
                // stored as "-65536".
                _chartColorIntern = _chartColor.ToArgb().ToString();
            }
        }

        public System.Windows.Media.Color C1ChartColor
        {
            get
            {
                return _c1ChartColor;
            }
            set
            {
                _c1ChartColor = value;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ChartColorIntern
        {
            get
            {
                return _chartColorIntern;
            }
            set
            {
                _chartColorIntern = value;
                // Parses the string back with Convert.ToInt32; a non-numeric string throws
                // FormatException and null yields 0, a fully transparent black.
                _chartColor = Color.FromArgb(Convert.ToInt32(_chartColorIntern));
            }
        }

        public int LineWidthIndex { get; set; }

        public int LineArtIndex { get; set; }

        public int MarkerIndex { get; set; }
    }
}
