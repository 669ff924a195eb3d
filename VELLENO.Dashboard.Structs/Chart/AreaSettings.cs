using System.Collections.Generic;
using Telerik.Windows.Controls.Charting;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// Options of the chart area: how the axis labels format their numbers.
    /// </summary>
    public class AreaSettings
    {
        private LabelFormatBehavior labelFormat;
        /// <summary>
        /// Zahlenformat der Beschriftungen; must be a key of LabelFormats to show in the
        /// settings UI
        /// </summary>
        public LabelFormatBehavior LabelFormat
        {
            get
            {
                return labelFormat;
            }
            set
            {
                labelFormat = value;
            }
        }

        private Dictionary<LabelFormatBehavior, string> labelFormats;
        /// <summary>
        /// Wählbare Zahlenformate mit ihrem (übersetzten) Anzeigenamen. The settings UI maps a
        /// chosen name back to its key, so the names must differ.
        /// </summary>
        public Dictionary<LabelFormatBehavior, string> LabelFormats
        {
            get
            {
                return labelFormats;
            }
            set
            {
                labelFormats = value;
            }
        }

        /// <summary>
        /// HumanReadable (Telerik's own default) is shown as "Standard", None (plain number
        /// formatting, which writes large values in E notation) as "Scientific". Both names come
        /// from the "Dashboard.Structs" section; without a translation source the English default
        /// texts are used.
        /// </summary>
        /// <param name="ts">Translation source, may be null</param>
        public AreaSettings(TranslationSupport ts)
        {
            StructsSection sec = new StructsSection(ts != null ? ts.culture : "EN_GB");
            LabelFormats = new Dictionary<LabelFormatBehavior, string>();
            LabelFormats.Add(LabelFormatBehavior.HumanReadable, Translate(ts, sec, sec.Keys.Chart.AreaNumberFormatStandard, "Standard"));
            LabelFormats.Add(LabelFormatBehavior.None, Translate(ts, sec, sec.Keys.Chart.AreaNumberFormatScientific, "Scientific"));
            LabelFormat = LabelFormatBehavior.HumanReadable;
        }

        private static string Translate(TranslationSupport ts, StructsSection sec, string key, string fallback)
        {
            // A missing translation returns the fallback, so the two display names never collide.
            return ts != null ? ts.Get(sec.SectionName, key, fallback) : fallback;
        }
    }
}
