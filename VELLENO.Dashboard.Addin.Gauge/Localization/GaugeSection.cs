using System.Collections.Generic;
using VELLENO.SelvoTix.MLS.Extensions;

namespace VELLENO.Dashboard.Addin.Gauge.Localization
{
    /// <summary>
    /// The Gauge add-in's translation section: the keys of the presenter and of the settings
    /// fields, with their English and German defaults.
    /// </summary>
    public class GaugeSection
    {
        private readonly string culture;
        public readonly string SectionName = "Dashboard.Addin.Gauge";
        public readonly GaugeKeys Keys = new GaugeKeys();

        public GaugeSection(string culture)
        {
            this.culture = culture;
        }

        public Dictionary<string, string> GetDefaults()
        {
            return Keys.GetDefaults(culture);
        }
    }

    public class GaugeKeys
    {
        public Presenter Presenter = new Presenter();
        public AddinSettingsFieldsKeys AddinSettingsFieldsKeys = new AddinSettingsFieldsKeys();

        public Dictionary<string, string> GetDefaults(string culture)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            result.AddRange(Presenter.GetKeys(culture));
            result.AddRange(AddinSettingsFieldsKeys.GetKeys(culture));
            return result;
        }
    }
}
