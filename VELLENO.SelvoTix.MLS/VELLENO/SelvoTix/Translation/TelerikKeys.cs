/*
 * Names the keys of Telerik UI texts and gives each one a German default text. Every key is a
 * public readonly instance field whose value equals its own name. GetDefaults builds a fresh
 * dictionary that maps each of those 61 keys to its default. Callers need an instance both to read
 * key names and to get defaults. The Filter and GridViewFilter groups hold parallel texts under
 * distinct keys.
 */
using System.Collections.Generic;

namespace VELLENO.SelvoTix.Translation
{
    /// <summary>
    /// The key names are readonly instance fields rather than const, so they cannot serve as case
    /// labels or attribute arguments, and each read needs a TelerikKeys instance.
    /// </summary>
    public class TelerikKeys
    {
        /// <summary>
        /// Dient zum Bestimmen der default-Werte.
        /// Wird als Schlüssel die ResourceId von TelerikKeys verwendet.
        /// </summary>
        public Dictionary<string, string> GetDefaults()
        {
            // Each call returns a new dictionary, so a caller may add to or change it without
            // affecting later calls. The collection initializer calls Add for every entry, so a
            // repeated key would throw ArgumentException on every call; each of the 61 key fields
            // appears exactly once. Field initializers have run before this instance method
            // executes, so no key is null here. The default comparer is case-sensitive:
            // GetDefaults()["FilterAnd"] gives "Und", but "filterand" is not found.
            return new Dictionary<string, string>() {
                {FilterAnd, "Und"},
                {FilterContains, "Enthält"},
                {FilterDoesNotContain, "Enthält nicht"},
                {FilterEndsWith, "Endet mit"},
                {FilterIsContainedIn, "Ist enthalten in"},
                {FilterIsEqualTo, "Gleich"},
                {FilterIsGreaterThan, "Größer als"},
                {FilterIsGreaterThanOrEqualTo, "Größer oder gleich"},
                {FilterIsLessThan, "Kleiner als"},
                {FilterIsLessThanOrEqualTo, "Kleiner oder gleich"},
                {FilterIsNotContainedIn, "Ist nicht enthalten in"},
                {FilterIsNotEqualTo, "Ist nicht gleich"},
                {FilterMatchCase, "Groß-/Kleinschreibung beachten"},
                {FilterOr, "Oder"},
                {FilterSelectAll, "Alles auswählen"},
                {FilterShowRowsWithValueThat, "Zeilen mit dem Wert"},
                {FilterStartsWith, "Beginnt mit"},
                {GridViewAlwaysVisibleNewRow, "Hier klicken, um eine neue Zeile einzufügen"},
                {GridViewClearFilter, "Filter leeren"},
                {GridViewFilter, "Filtern"},
                {GridViewFilterAnd, "Und"},
                {GridViewFilterContains, "Enthält"},
                {GridViewFilterDoesNotContain, "Enthält nicht"},
                {GridViewFilterEndsWith, "Ended mit"},
                {GridViewFilterIsContainedIn, "Enthalten"},
                {GridViewFilterIsEqualTo, "Gleich"},
                {GridViewFilterIsGreaterThan, "Größer als"},
                {GridViewFilterIsGreaterThanOrEqualTo, "Größer oder gleich"},
                {GridViewFilterIsNotContainedIn, "Ist nicht enthalten in"},
                {GridViewFilterIsLessThan, "Kleiner als"},
                {GridViewFilterIsLessThanOrEqualTo, "Kleiner oder gleich"},
                {GridViewFilterIsNotEqualTo, "Ist nicht gleich"},
                {GridViewFilterMatchCase, "Groß-/Kleinschreibung beachten"},
                {GridViewFilterOr, "Oder"},
                {GridViewFilterSelectAll, "Alles auswählen"},
                {GridViewFilterShowRowsWithValueThat, "Zeilen mit dem Wert"},
                {GridViewFilterStartsWith, "Beginnt mit"},
                {GridViewGroupPanelText, "Ziehen Sie einen Spaltenkopf auf diese Fläche, um nach dieser Spalte zu gruppieren."},
                {GridViewGroupPanelTopText, "Gruppenkopf"},
                {GridViewGroupPanelTopTextGrouped, "Gruppiert nach:"},
                {MapAerialCommand, "Luftbild"},
                {MapBirdseyeCommand, "Vogelperspektive"},
                {MapLabelsVisibleCommand, "Zeige Marker"},
                {MapMapScaleKilometerFormat, "{0} km"},
                {MapMapScaleMileFormat, "{0} ml"},
                {MapPresetZoomLevelCity, "Stadt"},
                {MapPresetZoomLevelNeighborhood, "Umgebung"},
                {MapPresetZoomLevelRegion, "Region"},
                {MapPresetZoomLevelState, "Staat"},
                {MapPresetZoomLevelWorld, "Welt"},
                {MapRoadCommand, "Strassenansicht"},
                {RibbonBarGalleryButtonMore, "Mehr"},
                {RibbonBarGalleryButtonUpDown, "Zeile"},
                {RibbonBarQATCustomize, "Schnellzugriffsleiste anpassen"},
                {RibbonBarQATMinimize, "Ribbon minimieren"},
                {RibbonBarQATShowAbove, "Über Ribbon anzeigen"},
                {RibbonBarQATShowBelow, "Unter Ribbon anzeigen"},
                {RibbonBarWindowTitleDivider, " -"},
                {EnterDate, "Datum eingeben"},
                {Watermark, "Wasserzeichen"},
                {NoDataString, "Keine Daten vorhanden!"}
            };
        }

        /// <summary>
        /// Each of these 17 Filter keys has a GridViewFilter counterpart with the same suffix.
        /// Their defaults are separate entries and can differ: FilterIsContainedIn has "Ist
        /// enthalten in", while GridViewFilterIsContainedIn has "Enthalten".
        /// </summary>
        public readonly string FilterAnd = "FilterAnd";
        public readonly string FilterContains = "FilterContains";
        public readonly string FilterDoesNotContain = "FilterDoesNotContain";
        public readonly string FilterEndsWith = "FilterEndsWith";
        public readonly string FilterIsContainedIn = "FilterIsContainedIn";
        public readonly string FilterIsEqualTo = "FilterIsEqualTo";
        public readonly string FilterIsGreaterThan = "FilterIsGreaterThan";
        public readonly string FilterIsGreaterThanOrEqualTo = "FilterIsGreaterThanOrEqualTo";
        public readonly string FilterIsLessThan = "FilterIsLessThan";
        public readonly string FilterIsLessThanOrEqualTo = "FilterIsLessThanOrEqualTo";
        public readonly string FilterIsNotContainedIn = "FilterIsNotContainedIn";
        public readonly string FilterIsNotEqualTo = "FilterIsNotEqualTo";
        public readonly string FilterMatchCase = "FilterMatchCase";
        public readonly string FilterOr = "FilterOr";
        public readonly string FilterSelectAll = "FilterSelectAll";
        public readonly string FilterShowRowsWithValueThat = "FilterShowRowsWithValueThat";
        public readonly string FilterStartsWith = "FilterStartsWith";
        /// <summary>
        /// CustomTelerikLocalizationManager has a case for each of these 23 GridView names.
        /// GridViewFilterMatchCase is the one reached through the incoming key "FilterMatchCase"
        /// rather than its own name.
        /// </summary>
        public readonly string GridViewAlwaysVisibleNewRow = "GridViewAlwaysVisibleNewRow";
        public readonly string GridViewClearFilter = "GridViewClearFilter";
        public readonly string GridViewFilter = "GridViewFilter";
        public readonly string GridViewFilterAnd = "GridViewFilterAnd";
        public readonly string GridViewFilterContains = "GridViewFilterContains";
        public readonly string GridViewFilterDoesNotContain = "GridViewFilterDoesNotContain";
        public readonly string GridViewFilterEndsWith = "GridViewFilterEndsWith";
        public readonly string GridViewFilterIsContainedIn = "GridViewFilterIsContainedIn";
        public readonly string GridViewFilterIsEqualTo = "GridViewFilterIsEqualTo";
        public readonly string GridViewFilterIsGreaterThan = "GridViewFilterIsGreaterThan";
        public readonly string GridViewFilterIsGreaterThanOrEqualTo = "GridViewFilterIsGreaterThanOrEqualTo";
        public readonly string GridViewFilterIsNotContainedIn = "GridViewFilterIsNotContainedIn";
        public readonly string GridViewFilterIsLessThan = "GridViewFilterIsLessThan";
        public readonly string GridViewFilterIsLessThanOrEqualTo = "GridViewFilterIsLessThanOrEqualTo";
        public readonly string GridViewFilterIsNotEqualTo = "GridViewFilterIsNotEqualTo";
        public readonly string GridViewFilterMatchCase = "GridViewFilterMatchCase";
        public readonly string GridViewFilterOr = "GridViewFilterOr";
        public readonly string GridViewFilterSelectAll = "GridViewFilterSelectAll";
        public readonly string GridViewFilterShowRowsWithValueThat = "GridViewFilterShowRowsWithValueThat";
        public readonly string GridViewFilterStartsWith = "GridViewFilterStartsWith";
        public readonly string GridViewGroupPanelText = "GridViewGroupPanelText";
        public readonly string GridViewGroupPanelTopText = "GridViewGroupPanelTopText";
        public readonly string GridViewGroupPanelTopTextGrouped = "GridViewGroupPanelTopTextGrouped";
        /// <summary>
        /// The map keys, like the ribbon keys and the last three keys, have no case in
        /// CustomTelerikLocalizationManager, so that manager answers them through its base
        /// implementation.
        /// </summary>
        public readonly string MapAerialCommand = "MapAerialCommand";
        public readonly string MapBirdseyeCommand = "MapBirdseyeCommand";
        public readonly string MapLabelsVisibleCommand = "MapLabelsVisibleCommand";
        /// <summary>
        /// The defaults for the two scale keys are composite format strings with a {0} placeholder;
        /// for example, string.Format("{0} km", 5) gives "5 km". A replacement text without {0}
        /// would show no number when formatted that way.
        /// </summary>
        public readonly string MapMapScaleKilometerFormat = "MapMapScaleKilometerFormat";
        public readonly string MapMapScaleMileFormat = "MapMapScaleMileFormat";
        public readonly string MapPresetZoomLevelCity = "MapPresetZoomLevelCity";
        public readonly string MapPresetZoomLevelNeighborhood = "MapPresetZoomLevelNeighborhood";
        public readonly string MapPresetZoomLevelRegion = "MapPresetZoomLevelRegion";
        public readonly string MapPresetZoomLevelState = "MapPresetZoomLevelState";
        public readonly string MapPresetZoomLevelWorld = "MapPresetZoomLevelWorld";
        public readonly string MapRoadCommand = "MapRoadCommand";
        /// <summary>
        /// The default for RibbonBarWindowTitleDivider is " -", and its leading space is part of
        /// the stored value.
        /// </summary>
        public readonly string RibbonBarGalleryButtonMore = "RibbonBarGalleryButtonMore";
        public readonly string RibbonBarGalleryButtonUpDown = "RibbonBarGalleryButtonUpDown";
        public readonly string RibbonBarQATCustomize = "RibbonBarQATCustomize";
        public readonly string RibbonBarQATMinimize = "RibbonBarQATMinimize";
        public readonly string RibbonBarQATShowAbove = "RibbonBarQATShowAbove";
        public readonly string RibbonBarQATShowBelow = "RibbonBarQATShowBelow";
        public readonly string RibbonBarWindowTitleDivider = "RibbonBarWindowTitleDivider";
        /// <summary>
        /// These last three keys have no control prefix, unlike every other group. Their defaults
        /// are ordinary texts with no format placeholders.
        /// </summary>
        public readonly string EnterDate = "EnterDate";
        public readonly string Watermark = "Watermark";
        public readonly string NoDataString = "NoDataString";
    }
}
