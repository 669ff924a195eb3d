/*
 * Supplies lookup tables that pair setting enums with the string keys their values are stored
 * under, and pair each view type with its translated display name. Every call builds and returns a
 * new dictionary, so a caller can change the result without affecting other callers. No table is
 * cached. The key tables are fixed; the view-type table depends on the translation service and
 * section passed in.
 */
using System;
using System.Collections.Generic;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Settings
{
    public static class SettingNames
    {
        /// <summary>
        /// The Velleno* entries are stored under the shorter keys "User", "Password" and "Server",
        /// not under their member names.
        /// </summary>
        public static Dictionary<PresentableSettings,string> GetPresentableSettingNames()
        {
            // The collection initializer calls Add for each pair, so a repeated enum member would
            // throw ArgumentException on every call. A member missing from the table has no entry,
            // and indexing the result with it throws KeyNotFoundException. Use TryGetValue or
            // ContainsKey wherever the member set may be larger than this table.
            Dictionary<PresentableSettings, string> settings = new Dictionary<PresentableSettings, string>()
            {
                { PresentableSettings.Typ     ,         "Typ" },
                { PresentableSettings.Titel     ,       "Titel" },
                { PresentableSettings.TitelFont,        "TitelFont" },
                { PresentableSettings.Position,         "Position" },
                { PresentableSettings.sichtbar,         "sichtbar" },
                { PresentableSettings.TitelGroesse,     "TitelGroesse" },
                { PresentableSettings.Margin,           "Margin" },
                { PresentableSettings.SQL,              "SQL" },
                { PresentableSettings.UseGlobalConnection, "UseGlobalConnection"},
                { PresentableSettings.Connect,          "Connect" },
                { PresentableSettings.Provider,         "Provider" },
                { PresentableSettings.ErsteZeileHatSpaltennamen,"ErsteZeileHatSpaltennamen" },
                { PresentableSettings.Refresh,          "Refresh" },
                { PresentableSettings.Sekunden,         "Sekunden" },
                { PresentableSettings.ShowRefreshAdorner,"ShowRefreshAdorner" },
                { PresentableSettings.TitelHorizontaleAusrichtung,"TitelHorizontaleAusrichtung" },
                { PresentableSettings.ShowPaneTitleBar, "ShowPaneTitleBar" },
                { PresentableSettings.PaneTitle ,       "PaneTitle" },
                { PresentableSettings.HasTotalRow ,     "HasTotalRow" },
                { PresentableSettings.ReloadOnDemand ,  "ReloadOnDemand" },
                { PresentableSettings.UseBingTiles ,    "UseBingTiles" },
                { PresentableSettings.UseRegDefaultConnection , "UseRegDefaultConnection" },
                { PresentableSettings.Theme ,           "Theme" },
                { PresentableSettings.Database ,        "Database" },
                { PresentableSettings.Port ,            "Port" },
                { PresentableSettings.EMS ,             "EMS" },
                { PresentableSettings.AllArticles ,     "AllArticles" },
                { PresentableSettings.Version ,         "Version" },
                { PresentableSettings.Guid ,         "Guid" },
                { PresentableSettings.VellenoUser , "User" },
                { PresentableSettings.VellenoPassword , "Password" },
                { PresentableSettings.VellenoServer , "Server" },
                { PresentableSettings.ProtectionPassword , "ProtectionPassword" },
                { PresentableSettings.PasswordProtected , "PasswordProtected" },
            };

            // In this table, only the Velleno* entries have keys that differ from their member
            // names. Code that derives keys from the enum's ToString would therefore miss those
            // entries.
            return settings;
        }

        /// <summary>
        /// Each key equals its member's name except Hoehe, which is stored as "Höhe" with an
        /// umlaut. So ToString of the enum cannot replace this table, and whatever stores these
        /// keys must keep non-ASCII characters intact.
        /// </summary>
        public static Dictionary<DashboardSettings, string> GetDashboardSettingNames()
        {
            // Here the Velleno* keys keep their full names, unlike the presentable settings,
            // while User and Password use the plain keys. The two maps must not be assumed to
            // agree.
            Dictionary<DashboardSettings,string> settings = new Dictionary<DashboardSettings,string>()
            {
                {DashboardSettings.User,     "User"},
                {DashboardSettings.Enabled, "Enabled"},
                {DashboardSettings.Password, "Password"},
                {DashboardSettings.Connection, "Connection"},
                {DashboardSettings.Provider, "Provider"},
                {DashboardSettings.Breite,   "Breite"},
                {DashboardSettings.Hoehe,   "Höhe"},
                {DashboardSettings.ScreenPosX,"ScreenPosX"},
                {DashboardSettings.ScreenPosY, "ScreenPosY"},
                {DashboardSettings.Title, "Title"},
                {DashboardSettings.ShowTitle, "ShowTitle"},
                {DashboardSettings.LayoutFrozen, "LayoutFrozen"},
                {DashboardSettings.ShowPaneTitleBars, "ShowPaneTitleBars"},
                {DashboardSettings.Theme, "Theme"},
                {DashboardSettings.AutosaveActive, "AutosaveActive"},
                {DashboardSettings.AutosaveFilePath, "AutosaveFilePath"},
                {DashboardSettings.AutosaveMinuteInterval, "AutosaveMinuteInterval"},
                {DashboardSettings.ConfigButtonActive, "ConfigButtonActive"},
                {DashboardSettings.ConfigButtonPosition, "ConfigButtonPosition"},
                {DashboardSettings.VellenoUser ,   "VellenoUser"},
                {DashboardSettings.VellenoPassword ,   "VellenoPassword"},
                {DashboardSettings.VellenoServer ,   "VellenoServer"},
               
            };
            // Only the listed members have keys; indexing the result with any other
            // DashboardSettings member throws KeyNotFoundException.
            return settings;
        }

        /// <summary>
        /// Gets each view type's display text from ts.Get, passing the section's name and that
        /// type's key from sec.Keys.Addins. Every call repeats one lookup per entry, so the result
        /// reflects whatever ts returns at the moment of the call.
        /// </summary>
        public static Dictionary<ViewType, string> GetAddinTypeNames(TranslationSupport ts, StructsSection sec)
        {
            // The translated strings are not checked for uniqueness or emptiness. If two types
            // translate to the same text, a reverse lookup from display name to ViewType cannot
            // tell them apart.
            Dictionary<ViewType, string> addins = new Dictionary<ViewType, string>()
            {
                {ViewType.Area, ts.Get(sec.SectionName, sec.Keys.Addins.Area)},
                {ViewType.Bar, ts.Get(sec.SectionName, sec.Keys.Addins.Bar)},
                {ViewType.Bubble, ts.Get(sec.SectionName, sec.Keys.Addins.Bubble)},
                {ViewType.CandleStick, ts.Get(sec.SectionName, sec.Keys.Addins.CandleStick)},
                {ViewType.DataFilter, ts.Get(sec.SectionName, sec.Keys.Addins.DataFilter)},
                {ViewType.DotMatrix, ts.Get(sec.SectionName, sec.Keys.Addins.DotMatrix)},
                {ViewType.Gauge, ts.Get(sec.SectionName, sec.Keys.Addins.Gauge)},
                {ViewType.Line, ts.Get(sec.SectionName, sec.Keys.Addins.Line)},
                {ViewType.Map, ts.Get(sec.SectionName, sec.Keys.Addins.Map)},
                {ViewType.Picture, ts.Get(sec.SectionName, sec.Keys.Addins.Picture)},
                {ViewType.Pie, ts.Get(sec.SectionName, sec.Keys.Addins.Pie)},
                {ViewType.Pyramide, ts.Get(sec.SectionName, sec.Keys.Addins.Pyramide)},
                {ViewType.Tabelle, ts.Get(sec.SectionName, sec.Keys.Addins.Tabelle)},
                {ViewType.Text, ts.Get(sec.SectionName, sec.Keys.Addins.Text)},
                {ViewType.Trafficlight, ts.Get(sec.SectionName, sec.Keys.Addins.Trafficlight)},
                {ViewType.Video, ts.Get(sec.SectionName, sec.Keys.Addins.Video)},
                {ViewType.Website, ts.Get(sec.SectionName, sec.Keys.Addins.Website)},
            };

            // The result is keyed by ViewType, so callers look up one name per type. Dictionary
            // does not guarantee an enumeration order, so do not rely on one when building a
            // selection list from it.
            return addins;
        }
    }
}
