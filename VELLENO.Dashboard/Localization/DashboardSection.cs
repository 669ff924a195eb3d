/*
 * Ties the localization section name "Dashboard" and its key set to one culture. GetDefaults
 * passes the culture given to the constructor on to the keys.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Localization
{
    public class DashboardSection
    {
        private readonly string culture;
        public readonly string SectionName = "Dashboard";

        public readonly DashboardKeys Keys =
            new DashboardKeys();

        public DashboardSection(string culture)
        {
            this.culture = culture;
        }


        public Dictionary<string, string> GetDefaults()
        {
            return Keys.GetDefaults(culture);
        }

        
    }
}
