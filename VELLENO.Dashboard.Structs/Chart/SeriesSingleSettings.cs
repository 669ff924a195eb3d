using System.Collections.Generic;
using System.Xml.Linq;

namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// Options of one chart series: visibility, which data column feeds which chart information,
    /// and the add-in specific values of the series' extra tab.
    /// </summary>
    public class SeriesSingleSettings
    {
        private bool isVisible;
        /// <summary>
        /// Ist die Reihe sichtbar?
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
            }
        }

        private Dictionary<string, string> seriesColumnMappings;
        /// <summary>
        /// Mapping Chart-Information (Key) -> Datenspalte (Value)
        /// </summary>
        public Dictionary<string, string> SeriesColumnMappings
        {
            get
            {
                return seriesColumnMappings;
            }
            set
            {
                seriesColumnMappings = value;
            }
        }

        private Dictionary<string, XElement> extraTabProperties;
        /// <summary>
        /// Zusätzliche Einstellungen des Addins für diese Reihe (Feldname -> Wert als XElement)
        /// </summary>
        public Dictionary<string, XElement> ExtraTabProperties
        {
            get
            {
                return extraTabProperties;
            }
            set
            {
                extraTabProperties = value;
            }
        }

        /// <summary>
        /// A new series is visible, has no mappings, and has an empty (not null) extra dictionary,
        /// which the extra tab then seeds with the field defaults.
        /// </summary>
        public SeriesSingleSettings()
        {
            IsVisible = true;
            SeriesColumnMappings = new Dictionary<string, string>();
            ExtraTabProperties = new Dictionary<string, XElement>();
        }
    }
}
