using System.Collections.Generic;

using VELLENO.SelvoTix.MLS.Extensions;

namespace VELLENO.Dashboard.Addin.TrafficLight.Localization
{
    /// <summary>
    /// Holds the key groups of the traffic light add-in. Each group prefixes its keys with its own
    /// name, so the groups never collide when merged.
    /// </summary>
    public class TrafficLightKeys
    {
        /// <summary>
        /// Merges the default texts of all groups for one culture into a fresh dictionary.
        /// </summary>
        /// <param name="culture">Im verfügbaren Format (z.B. EN_GB oder DE_DE)</param>
        public Dictionary<string, string> GetDefaults(string culture)
        {
            Dictionary<string, string> KeysAndDefaultValues = new Dictionary<string, string>();

            KeysAndDefaultValues.AddRange(Categories.GetKeys(culture));
            KeysAndDefaultValues.AddRange(AddinSettingsFieldsKeys.GetKeys(culture));

            return KeysAndDefaultValues;
        }

        public CategoriesKeys Categories = new CategoriesKeys();
        public AddinSettingsFieldsKeys AddinSettingsFieldsKeys = new AddinSettingsFieldsKeys();
    }
}
