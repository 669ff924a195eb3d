/*
 * Holds a chart's axis configuration as plain properties: on/off flags, the maximum and existing
 * numbers of X and Y axes, the column names offered for mapping, and the lists of per-axis X and Y
 * settings. The constructor turns on multiple axes and mapping display and creates empty lists, so
 * no list property is null unless a caller assigns null. TakeSnapshot and ReloadSnapshot save and
 * restore only the Y-axis list, and must be called in that order.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Structs.Chart
{
    public class AxisSettings
    {
        private bool useStandardAxis;
        /// <summary>
        /// Darf der Benutzer überhaupt Einstellungen zur Achse vornehmen?
        /// </summary>
        public bool UseStandardAxis
        {
            get
            {
                return useStandardAxis;
            }
            set
            {
                useStandardAxis = value;
            }
        }

        private bool allowMultipleAxis;
        /// <summary>
        /// Erlaubt das mehrere Achsen konfiguriert werden
        /// </summary>
        public bool AllowMultipleAxis
        {
            get
            {
                return allowMultipleAxis;
            }
            set
            {
                allowMultipleAxis = value;
            }
        }


        /// <summary>
        /// The maxima and existing counts are stored exactly as given. Nothing here checks them
        /// against each other or against the Count of SettingsAxisX and SettingsAxisY, so callers
        /// must keep them consistent.
        /// </summary>
        private int numAxisXMax;
        /// <summary>
        /// Max X Achsen
        /// </summary>
        public int NumAxisXMax
        {
            get
            {
                return numAxisXMax;
            }
            set
            {
                numAxisXMax = value;
            }
        }

        private int numAxisYMax;
        /// <summary>
        /// Max Y Achsen
        /// </summary>
        public int NumAxisYMax
        {
            get
            {
                return numAxisYMax;
            }
            set
            {
                numAxisYMax = value;
            }
        }


        private int numExistingAxisX;
        /// <summary>
        /// Anzahl vorhandener X Achsen
        /// </summary>
        public int NumExistingAxisX
        {
            get
            {
                return numExistingAxisX;
            }
            set
            {
                numExistingAxisX = value;
            }
        }

        private int numExistingAxisY;
        /// <summary>
        /// Anzahl vorhandener Y Achsen
        /// </summary>
        public int NumExistingAxisY
        {
            get
            {
                return numExistingAxisY;
            }
            set
            {
                numExistingAxisY = value;
            }
        }

        private List<string> axisInfoColumns;
        /// <summary>
        /// Liste von verfügbaren Spalten die für eine Mapping benutzt werden können
        /// </summary>
        public List<string> AxisInfoColumns
        {
            get
            {
                return axisInfoColumns;
            }
            set
            {
                axisInfoColumns = value;
            }
        }

        private List<AxisXSettings> settingsAxisX;
        public List<AxisXSettings> SettingsAxisX
        {
            get
            {
                return settingsAxisX;
            }
            set
            {
                settingsAxisX = value;
            }
        }

        private List<AxisBothSettings> settingsAxisY;
        public List<AxisBothSettings> SettingsAxisY
        {
            get { return settingsAxisY; }
            set { settingsAxisY = value; }
        }

        private bool showAxisMappings;
        public bool ShowAxisMappings
        {
            get { return showAxisMappings; }
            set { showAxisMappings = value; }
        }

        /// <summary>
        /// Initialised at its declaration, so the snapshot list exists before the constructor body
        /// runs. It stays empty until TakeSnapshot is first called.
        /// </summary>
        private List<AxisBothSettings> settingsAxisYCopy = new List<AxisBothSettings>();
        /// <summary>
        /// Kopiert die aktuell eingestellen Y-Achsen als Fallback für DataBinding
        /// </summary>
        public void TakeSnapshot()
        {
            // Clearing first makes the snapshot replace, not add to, the previous one: two calls
            // in a row leave only the items from the second call. AddRange copies the entries into
            // this separate list, so later adds or removes on SettingsAxisY leave the snapshot
            // unchanged.
            settingsAxisYCopy.Clear();
            settingsAxisYCopy.AddRange(this.SettingsAxisY);
        }

        public AxisSettings()
        {
            AllowMultipleAxis = true;
            SettingsAxisX = new List<AxisXSettings>();
            SettingsAxisY = new List<AxisBothSettings>();
            AxisInfoColumns = new List<string>();
            ShowAxisMappings = true;
        }

        
        /// <summary>
        /// Läd die Fallback Einstellungen für dieMapping zurück
        /// </summary>
        public void ReloadSnapshot()
        {
            // Restores in place: the list object behind SettingsAxisY is kept and refilled, so
            // anything holding that reference sees the restored items. Without an earlier
            // TakeSnapshot the copy is empty, and this call leaves the Y-axis list empty.
            SettingsAxisY.Clear();
            SettingsAxisY.AddRange(settingsAxisYCopy);
        }

    }
}
