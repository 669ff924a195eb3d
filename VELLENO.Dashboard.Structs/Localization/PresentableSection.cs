/*
 * Names one localization section and returns its default texts, which its key set gives for the
 * culture fixed at construction.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Structs.Localization
{
    public class PresentableSection
    {
        private readonly string culture;
        public readonly string SectionName = "Dashboard.Contracts.Presentable";
        public readonly PresentableKeys Keys = new PresentableKeys();

        public PresentableSection(string culture)
        {
            this.culture = culture;
        }

        public Dictionary<string, string> GetDefaults()
        {
            return Keys.GetDefaults(culture);
        }
    }
}
