using System.Collections.Generic;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// All chart options of one add-in: which settings panels are shown, and the style, series,
    /// axis, title, legend and area settings. Saved to and read from the board file by the view.
    /// </summary>
    public class ChartProperties
    {
        private bool showAnyChartPropertiesUI;
        /// <summary>
        /// Werden überhaupt Chart-Einstellungen im Settings UI angezeigt?
        /// </summary>
        public bool ShowAnyChartPropertiesUI
        {
            get
            {
                return showAnyChartPropertiesUI;
            }
            set
            {
                showAnyChartPropertiesUI = value;
            }
        }

        private bool showSqlPane;
        /// <summary>
        /// Werden die SQL- und Refresh-Seiten im Settings UI angezeigt?
        /// </summary>
        public bool ShowSqlPane
        {
            get
            {
                return showSqlPane;
            }
            set
            {
                showSqlPane = value;
            }
        }

        private bool showSeries;
        /// <summary>
        /// Seite für die Reihen anzeigen
        /// </summary>
        public bool ShowSeries
        {
            get
            {
                return showSeries;
            }
            set
            {
                showSeries = value;
            }
        }

        private bool showAxisX;
        /// <summary>
        /// Seite für die X Achse anzeigen
        /// </summary>
        public bool ShowAxisX
        {
            get
            {
                return showAxisX;
            }
            set
            {
                showAxisX = value;
            }
        }

        private bool showAxisY;
        /// <summary>
        /// Seite für die Y Achsen anzeigen
        /// </summary>
        public bool ShowAxisY
        {
            get
            {
                return showAxisY;
            }
            set
            {
                showAxisY = value;
            }
        }

        private bool showArea;
        /// <summary>
        /// Seite für Aussehen (Style, Titel, Legende, Zahlen) anzeigen
        /// </summary>
        public bool ShowArea
        {
            get
            {
                return showArea;
            }
            set
            {
                showArea = value;
            }
        }

        private bool updateUiOnSetter;
        /// <summary>
        /// Soll das Settings UI neu gefüllt werden, wenn diese Properties dem Addin zugewiesen
        /// werden? Off until the view has taken the snapshots, so an add-in constructor can assign
        /// its properties before its settings UI is complete.
        /// </summary>
        public bool UpdateUiOnSetter
        {
            get
            {
                return updateUiOnSetter;
            }
            set
            {
                updateUiOnSetter = value;
            }
        }

        private StyleSettings telerikStyle;
        /// <summary>
        /// Telerik Theme und Anzeigeoptionen
        /// </summary>
        public StyleSettings TelerikStyle
        {
            get
            {
                return telerikStyle;
            }
            set
            {
                telerikStyle = value;
            }
        }

        private SeriesSettings series;
        /// <summary>
        /// Einstellungen der Reihen
        /// </summary>
        public SeriesSettings Series
        {
            get
            {
                return series;
            }
            set
            {
                series = value;
            }
        }

        private AxisSettings axis;
        /// <summary>
        /// Einstellungen der Achsen
        /// </summary>
        public AxisSettings Axis
        {
            get
            {
                return axis;
            }
            set
            {
                axis = value;
            }
        }

        private TitleSettings title;
        /// <summary>
        /// Einstellungen des Chart-Titels
        /// </summary>
        public TitleSettings Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        private LegendSettings legend;
        /// <summary>
        /// Einstellungen der Legende
        /// </summary>
        public LegendSettings Legend
        {
            get
            {
                return legend;
            }
            set
            {
                legend = value;
            }
        }

        private AreaSettings area;
        /// <summary>
        /// Einstellungen des Chart-Bereichs (Zahlenformat)
        /// </summary>
        public AreaSettings Area
        {
            get
            {
                return area;
            }
            set
            {
                area = value;
            }
        }

        private List<string> dataColumns;
        /// <summary>
        /// Spalten der aktuellen Abfrage, die für Mappings zur Verfügung stehen
        /// </summary>
        public List<string> DataColumns
        {
            get
            {
                return dataColumns;
            }
            set
            {
                dataColumns = value;
            }
        }

        /// <summary>
        /// Every panel is shown and every section exists; the data column list starts empty, not
        /// null. The UI is not refilled on assignment until UpdateUiOnSetter is switched on.
        /// </summary>
        /// <param name="ts">Translation source for the display names of the number formats</param>
        public ChartProperties(TranslationSupport ts)
        {
            ShowAnyChartPropertiesUI = true;
            ShowSqlPane = true;
            ShowSeries = true;
            ShowAxisX = true;
            ShowAxisY = true;
            ShowArea = true;
            UpdateUiOnSetter = false;

            TelerikStyle = new StyleSettings();
            Series = new SeriesSettings();
            Axis = new AxisSettings();
            Title = new TitleSettings();
            Legend = new LegendSettings();
            Area = new AreaSettings(ts);
            DataColumns = new List<string>();
        }
    }
}
