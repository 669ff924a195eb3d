/*
 * Supplies the default English or German labels for the Gauge settings fields, keyed by the
 * strings declared below. GaugeKeys merges them with the Gauge presenter texts into one default
 * dictionary for the Gauge section. The labels cover the theme, the gauge type with its three
 * choices, the scale unit and four range colours.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.Gauge.Localization
{
    public class AddinSettingsFieldsKeys
    {
        #region German label translations

        /// <summary>
        /// Builds a new dictionary on each call, so callers may add to or change it. Both branches
        /// hold the same ten keys, and a null culture throws on ToUpper.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            // Same culture rule as the presenter keys: only "EN_GB" in any case gives English.
            if (culture.ToUpper() == "EN_GB")
            {
                return new Dictionary<string, string>()
                {
                    {GaugeTheme, "Theme"},
                    {MainViewType, "Gauge type"},
                    {MainViewTypeRound, "Round"},
                    {MainViewTypeDigital, "Digital"},
                    {MainViewTypeLinear, "Linear"},
                    {SkaleDimensionLabel, "Scale unit"},
                    {RangeOneColor, "Colour of range 1"},
                    {RangeTwoColor, "Colour of range 2"},
                    {RangeThreeColor, "Colour of range 3"},
                    {RangeFourColor, "Colour of range 4"}
                };
            }
            // The German table is the fallback for every culture other than "EN_GB". "Digital" and
            // "Linear" read the same in both languages.
            return new Dictionary<string, string>()
            {
                {GaugeTheme, "Design"},
                {MainViewType, "Anzeigetyp"},
                {MainViewTypeRound, "Rund"},
                {MainViewTypeDigital, "Digital"},
                {MainViewTypeLinear, "Linear"},
                {SkaleDimensionLabel, "Skaleneinheit"},
                {RangeOneColor, "Farbe Bereich 1"},
                {RangeTwoColor, "Farbe Bereich 2"},
                {RangeThreeColor, "Farbe Bereich 3"},
                {RangeFourColor, "Farbe Bereich 4"}
            };
        }

        #endregion

        #region Keys

        /// <summary>
        /// Every key here starts with "AddinSettingsFields.", while the Gauge presenter keys start
        /// with "Presenter.". As a result, the two groups that GaugeKeys merges share no key.
        /// </summary>
        public readonly string GaugeTheme = "AddinSettingsFields.GaugeTheme";
        /// <summary>
        /// This is the label of the gauge type, and the next three keys are the texts of its three
        /// choices.
        /// </summary>
        public readonly string MainViewType = "AddinSettingsFields.MainViewType";
        public readonly string MainViewTypeRound = "AddinSettingsFields.MainViewTypeRound";
        public readonly string MainViewTypeDigital = "AddinSettingsFields.MainViewTypeDigital";
        public readonly string MainViewTypeLinear = "AddinSettingsFields.MainViewTypeLinear";
        public readonly string SkaleDimensionLabel = "AddinSettingsFields.SkaleDimensionLabel";
        /// <summary>
        /// There is one colour label per range, numbered 1 to 4, and both tables carry all four.
        /// </summary>
        public readonly string RangeOneColor = "AddinSettingsFields.RangeOneColor";
        public readonly string RangeTwoColor = "AddinSettingsFields.RangeTwoColor";
        public readonly string RangeThreeColor = "AddinSettingsFields.RangeThreeColor";
        public readonly string RangeFourColor = "AddinSettingsFields.RangeFourColor";

        #endregion
    }
}
