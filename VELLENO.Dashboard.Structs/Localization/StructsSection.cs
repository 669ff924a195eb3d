/*
 * Pairs the fixed section name and its key set with a culture, and GetDefaults returns the default
 * texts that Keys gives for that culture.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Structs.Localization
{
    public class StructsSection
    {
        private readonly string culture;
        public readonly string SectionName = "Dashboard.Structs";
        public readonly StructsKeys Keys = new StructsKeys();

        public StructsSection(string culture)
        {
            this.culture = culture;
        }

        public Dictionary<string, string> GetDefaults()
        {
            return Keys.GetDefaults(culture);
        }
    }
}
