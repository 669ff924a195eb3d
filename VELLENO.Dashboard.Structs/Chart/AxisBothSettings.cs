using System.Collections.Generic;
using System.Windows;

namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// Options shared by X and Y axes. A Y axis is one of these; an X axis holds one as
    /// AxisXSettings.BothSettings.
    /// </summary>
    public class AxisBothSettings
    {
        private bool autoScale;
        /// <summary>
        /// Automatische Skalierung; MinValue, MaxValue und Step gelten nur, wenn sie aus ist
        /// </summary>
        public bool AutoScale
        {
            get
            {
                return autoScale;
            }
            set
            {
                autoScale = value;
            }
        }

        private int minValue;
        /// <summary>
        /// Minimum der Achse
        /// </summary>
        public int MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
            }
        }

        private int maxValue;
        /// <summary>
        /// Maximum der Achse
        /// </summary>
        public int MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
            }
        }

        private int step;
        /// <summary>
        /// Schrittweite der Achse
        /// </summary>
        public int Step
        {
            get
            {
                return step;
            }
            set
            {
                step = value;
            }
        }

        private string title;
        /// <summary>
        /// Achsentitel
        /// </summary>
        public string Title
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

        private Visibility visibility;
        /// <summary>
        /// Sichtbarkeit der Achse
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        private Visibility minorTicksVisibility;
        /// <summary>
        /// Sichtbarkeit der kleinen Teilstriche
        /// </summary>
        public Visibility MinorTicksVisibility
        {
            get
            {
                return minorTicksVisibility;
            }
            set
            {
                minorTicksVisibility = value;
            }
        }

        private bool tickPoints;
        /// <summary>
        /// Teilstriche anzeigen
        /// </summary>
        public bool TickPoints
        {
            get
            {
                return tickPoints;
            }
            set
            {
                tickPoints = value;
            }
        }

        private Visibility stripLinesVisibility;
        /// <summary>
        /// Sichtbarkeit der Streifen im Hintergrund
        /// </summary>
        public Visibility StripLinesVisibility
        {
            get
            {
                return stripLinesVisibility;
            }
            set
            {
                stripLinesVisibility = value;
            }
        }

        private Visibility majorGridLinesVisibility;
        /// <summary>
        /// Sichtbarkeit der Hauptgitterlinien
        /// </summary>
        public Visibility MajorGridLinesVisibility
        {
            get
            {
                return majorGridLinesVisibility;
            }
            set
            {
                majorGridLinesVisibility = value;
            }
        }

        private Dictionary<string, string> axisColumnMappings;
        /// <summary>
        /// Mapping Achsen-Information (Key) -> Datenspalte (Value)
        /// </summary>
        public Dictionary<string, string> AxisColumnMappings
        {
            get
            {
                return axisColumnMappings;
            }
            set
            {
                axisColumnMappings = value;
            }
        }

        /// <summary>
        /// The axis scales itself and everything on it is visible. The manual range 0..100 in
        /// steps of 10 passes the settings validation when AutoScale is switched off. The title is
        /// empty and the mappings start empty, not null.
        /// </summary>
        public AxisBothSettings()
        {
            AutoScale = true;
            MinValue = 0;
            MaxValue = 100;
            Step = 10;
            Title = string.Empty;
            Visibility = Visibility.Visible;
            MinorTicksVisibility = Visibility.Visible;
            TickPoints = true;
            StripLinesVisibility = Visibility.Visible;
            MajorGridLinesVisibility = Visibility.Visible;
            AxisColumnMappings = new Dictionary<string, string>();
        }
    }
}
