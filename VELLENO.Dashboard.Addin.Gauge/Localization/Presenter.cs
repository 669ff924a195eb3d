/*
 * Provides the Gauge presenter's default texts: the scale from/to label and three scale messages.
 * These messages cover a maximum not above the minimum, a scale that does not cover all ranges,
 * and the needed scale bounds. GaugeKeys merges these with the settings field labels.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.Gauge.Localization
{
    public class Presenter
    {
        #region German label translations

        /// <summary>
        /// Returns a fresh dictionary on each call. Both tables carry the same four keys, and a
        /// null culture throws.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            // Only "EN_GB" in any case gives English, anything else gives German. ScaleBoundaries
            // ends with an opening bracket: the presenter appends both bounds and the closing one.
            if (culture.ToUpper() == "EN_GB")
            {
                return new Dictionary<string, string>()
                {
                    {ScaleFromTo, "Scale from/to"},
                    {ScaleMustGreater0, "The scale maximum must be greater than its minimum."},
                    {ScaleMustCoverSegments, "The scale must cover all ranges."},
                    {ScaleBoundaries, "Scale needed: ("}
                };
            }
            return new Dictionary<string, string>()
            {
                {ScaleFromTo, "Skala von/bis"},
                {ScaleMustGreater0, "Das Skalenmaximum muss größer als das Skalenminimum sein."},
                {ScaleMustCoverSegments, "Die Skala muss alle Bereiche umfassen."},
                {ScaleBoundaries, "Benötigte Skala: ("}
            };
        }

        #endregion

        #region Keys

        /// <summary>
        /// Every key starts with "Presenter.", which keeps it apart from the "AddinSettingsFields."
        /// keys when GaugeKeys merges both groups into one dictionary.
        /// </summary>
        public readonly string ScaleFromTo = "Presenter.ScaleFromTo";
        public readonly string ScaleMustGreater0 = "Presenter.ScaleMustGreater0";
        public readonly string ScaleMustCoverSegments = "Presenter.ScaleMustCoverSegments";
        public readonly string ScaleBoundaries = "Presenter.ScaleBoundaries";

        #endregion
    }
}
