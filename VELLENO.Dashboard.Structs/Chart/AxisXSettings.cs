namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// Options of the horizontal axis: the options shared with Y axes plus label, tick and date
    /// options that only the X axis has.
    /// </summary>
    public class AxisXSettings
    {
        /// <summary>
        /// Layout of the X axis items. Saved by name; an unknown saved name falls back to
        /// Default when read.
        /// </summary>
        public enum LayoutMode
        {
            Default,
            LineUp
        }

        private AxisBothSettings bothSettings;
        /// <summary>
        /// Einstellungen, die X und Y Achse gemeinsam haben
        /// </summary>
        public AxisBothSettings BothSettings
        {
            get
            {
                return bothSettings;
            }
            set
            {
                bothSettings = value;
            }
        }

        private LayoutMode layoutModeValue;
        /// <summary>
        /// Layout der Achse (lower case because the nested enum already is named LayoutMode)
        /// </summary>
        public LayoutMode layoutMode
        {
            get
            {
                return layoutModeValue;
            }
            set
            {
                layoutModeValue = value;
            }
        }

        private bool isDateTime;
        /// <summary>
        /// Sind die Werte der Achse Datumswerte?
        /// </summary>
        public bool IsDateTime
        {
            get
            {
                return isDateTime;
            }
            set
            {
                isDateTime = value;
            }
        }

        private double labelRotationAngle;
        /// <summary>
        /// Drehwinkel der Beschriftung in Grad
        /// </summary>
        public double LabelRotationAngle
        {
            get
            {
                return labelRotationAngle;
            }
            set
            {
                labelRotationAngle = value;
            }
        }

        private int labelStep;
        /// <summary>
        /// Nur jede n-te Beschriftung anzeigen
        /// </summary>
        public int LabelStep
        {
            get
            {
                return labelStep;
            }
            set
            {
                labelStep = value;
            }
        }

        private int ticksDistance;
        /// <summary>
        /// Abstand der Teilstriche
        /// </summary>
        public int TicksDistance
        {
            get
            {
                return ticksDistance;
            }
            set
            {
                ticksDistance = value;
            }
        }

        private int stepLabelLevelCount;
        /// <summary>
        /// Anzahl der Zeilen, auf die die Beschriftungen verteilt werden (nur wirksam wenn > 0)
        /// </summary>
        public int StepLabelLevelCount
        {
            get
            {
                return stepLabelLevelCount;
            }
            set
            {
                stepLabelLevelCount = value;
            }
        }

        private int stepLabelLevelHeight;
        /// <summary>
        /// Höhe einer Beschriftungszeile
        /// </summary>
        public int StepLabelLevelHeight
        {
            get
            {
                return stepLabelLevelHeight;
            }
            set
            {
                stepLabelLevelHeight = value;
            }
        }

        /// <summary>
        /// Shared settings start from AxisBothSettings defaults (never null); every label is shown
        /// on one level, unrotated, with ticks 30 apart.
        /// </summary>
        public AxisXSettings()
        {
            BothSettings = new AxisBothSettings();
            layoutMode = LayoutMode.Default;
            IsDateTime = false;
            LabelRotationAngle = 0;
            LabelStep = 1;
            TicksDistance = 30;
            StepLabelLevelCount = 1;
            StepLabelLevelHeight = 20;
        }
    }
}
