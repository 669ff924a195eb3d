using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.TrafficLight.Localization
{
    public class CategoriesKeys
    {
        #region German label translations

        public Dictionary<string, string> GetKeys(string culture)
        {
            // Only "EN_GB" (any letter case, underscore form) selects English; every other
            // culture falls back to the German table.
            if (culture.ToUpper() == "EN_GB")
            {
                return new Dictionary<string, string>()
                {
                    {Thresholds, "Thresholds"}
                };
            }
            return new Dictionary<string, string>()
            {
                {Thresholds, "Schwellenwerte"}
            };
        }

        #endregion

        #region Keys

        /// <summary>
        /// Names the settings pane of the traffic light and the heading beside the light.
        /// </summary>
        public readonly string Thresholds = "Categories.Thresholds";

        #endregion
    }
}
