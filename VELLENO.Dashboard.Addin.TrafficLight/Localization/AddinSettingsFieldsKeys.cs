using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.TrafficLight.Localization
{
    public class AddinSettingsFieldsKeys
    {
        #region German label translations

        public Dictionary<string, string> GetKeys(string culture)
        {
            // Only "EN_GB" (any letter case, underscore form) selects English; every other
            // culture falls back to the German table. Both tables list the same keys.
            if (culture.ToUpper() == "EN_GB")
            {
                return new Dictionary<string, string>()
                {
                    {ActualValue, "Current value"},
                    {GreenColor, "Colour green"},
                    {YellowColor, "Colour yellow"},
                    {RedColor, "Colour red"},
                    {GreenThreshold, "Threshold green"},
                    {YellowThreshold, "Threshold yellow"},
                    {RedThreshold, "Threshold red"}
                };
            }
            return new Dictionary<string, string>()
            {
                {ActualValue, "Aktueller Wert"},
                {GreenColor, "Farbe Grün"},
                {YellowColor, "Farbe Gelb"},
                {RedColor, "Farbe Rot"},
                {GreenThreshold, "Schwellenwert Grün"},
                {YellowThreshold, "Schwellenwert Gelb"},
                {RedThreshold, "Schwellenwert Rot"}
            };
        }

        #endregion

        #region Keys

        /// <summary>
        /// These key strings are the dictionary keys in both tables and the lookup keys for the
        /// settings labels, so renaming one breaks every lookup using it.
        /// </summary>
        public readonly string ActualValue = "AddinSettingsFields.ActualValue";
        public readonly string GreenColor = "AddinSettingsFields.GreenColor";
        public readonly string YellowColor = "AddinSettingsFields.YellowColor";
        public readonly string RedColor = "AddinSettingsFields.RedColor";
        public readonly string GreenThreshold = "AddinSettingsFields.GreenThreshold";
        public readonly string YellowThreshold = "AddinSettingsFields.YellowThreshold";
        public readonly string RedThreshold = "AddinSettingsFields.RedThreshold";

        #endregion
    }
}
