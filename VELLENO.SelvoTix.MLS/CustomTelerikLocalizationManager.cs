/*
 * Supplies Telerik controls with translated texts for a fixed set of grid-view filter and grouping
 * keys by overriding the Telerik localization manager. The constructor stores a TranslationSupport
 * and a TelerikSection. Each handled lookup passes the section's name, plus a key taken from the
 * section's Keys object, to TranslationSupport.Get. Keys outside that set go to the base manager,
 * and a missing dependency makes every lookup return an empty string.
 */
using Telerik.Windows.Controls;
using TelerikTranslationKeys =  VELLENO.SelvoTix.Translation.TelerikKeys;

namespace VELLENO.SelvoTix.MLS
{
    public class CustomTelerikLocalizationManager : LocalizationManager
    {
        TranslationSupport ts = null;
        TelerikSection section = null;

        /// <summary>
        /// Either argument may be null without an exception here; the check happens on each lookup
        /// instead.
        /// </summary>
        public CustomTelerikLocalizationManager(TranslationSupport translationSupport, TelerikSection translationSection)
        {
            this.ts = translationSupport;
            this.section = translationSection;
        }

        public override string GetStringOverride(string key)
        {
            // This check runs before the switch, so with either dependency missing, even keys that
            // would reach the default branch get an empty string instead of the base text.
            if (this.ts == null || this.section == null)
                return "";

            // The C# string switch matches the incoming key by exact, case-sensitive comparison.
            // For example, "GridViewFilterOr" becomes ts.Get(section.SectionName,
            // section.Keys.GridViewFilterOr).
            switch (key)
            {
                case "GridViewAlwaysVisibleNewRow":
                    return ts.Get(section.SectionName, section.Keys.GridViewAlwaysVisibleNewRow);
                case "GridViewClearFilter":
                    return ts.Get(section.SectionName, section.Keys.GridViewClearFilter);
                case "GridViewFilter":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilter);
                case "GridViewFilterAnd":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterAnd);
                case "GridViewFilterContains":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterContains);
                case "GridViewFilterDoesNotContain":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterDoesNotContain);
                case "GridViewFilterEndsWith":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterEndsWith);
                case "GridViewFilterIsContainedIn":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsContainedIn);
                case "GridViewFilterIsEqualTo":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsEqualTo);
                case "GridViewFilterIsGreaterThan":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsGreaterThan);
                case "GridViewFilterIsGreaterThanOrEqualTo":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsGreaterThanOrEqualTo);
                case "GridViewFilterIsNotContainedIn":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsNotContainedIn);
                case "GridViewFilterIsLessThan":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsLessThan);
                case "GridViewFilterIsLessThanOrEqualTo":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsLessThanOrEqualTo);
                case "GridViewFilterIsNotEqualTo":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterIsNotEqualTo);
                // The incoming label has no GridView prefix, but the key looked up does:
                // "FilterMatchCase" is answered with section.Keys.GridViewFilterMatchCase.
                case "FilterMatchCase":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterMatchCase);
                case "GridViewFilterOr":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterOr);
                case "GridViewFilterSelectAll":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterSelectAll);
                case "GridViewFilterShowRowsWithValueThat":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterShowRowsWithValueThat);
                case "GridViewFilterStartsWith":
                    return ts.Get(section.SectionName, section.Keys.GridViewFilterStartsWith);
                case "GridViewGroupPanelText":
                    return ts.Get(section.SectionName, section.Keys.GridViewGroupPanelText);
                case "GridViewGroupPanelTopText":
                    return ts.Get(section.SectionName, section.Keys.GridViewGroupPanelTopText);
                case "GridViewGroupPanelTopTextGrouped":
                    return ts.Get(section.SectionName, section.Keys.GridViewGroupPanelTopTextGrouped);
                // Any key not listed, such as "FilterAnd" or "MapAerialCommand", is answered by
                // the base LocalizationManager implementation.
                default:
                    return base.GetStringOverride(key);
            }
        }
    }
}
