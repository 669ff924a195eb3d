/*
 * Binds the traffic light key groups to one section name and a culture fixed at construction.
 * GetDefaults passes that culture to TrafficLightKeys, which merges both groups.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.TrafficLight.Localization
{
    public class TrafficLightSection
    {
        private readonly string culture;
        public readonly string SectionName = "Dashboard.Addin.TrafficLight";
        public readonly TrafficLightKeys Keys = new TrafficLightKeys();

        public TrafficLightSection(string culture)
        {
            this.culture = culture;
        }

        public Dictionary<string, string> GetDefaults()
        {
            return Keys.GetDefaults(culture);
        }
    }
}
