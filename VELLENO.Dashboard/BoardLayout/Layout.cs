/*
 * Keeps the dashboard's layout settings in a string dictionary keyed by names from
 * SettingNames.GetDashboardSettingNames, and moves them between that dictionary, an XML element,
 * the Board window and the AddInDocking control. CreateLayoutDict builds fresh defaults,
 * UpdateLayoutFromXml merges stored XML values into them, SaveLayout copies the live window
 * geometry and docking flags back, and SetBoardLayout applies the title and, on request, the
 * frozen state. Flags are stored as the lowercase strings "true" and "false", which are the exact
 * values SetBoardLayout compares against.
 */
namespace VELLENO.Dashboard.BoardLayout
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Telerik.Windows.Controls;
    using System.Xml.Linq;

    using Dashboard;
    using Contracts.Viewable;
    using Docking;
    using Structs.Chart;
    using Structs.Settings;

    internal static class Layout
    {
        #region Methods

        /// <summary>
        /// Resets the dictionary to base defaults: a 600 by 400 window at 10,10, a hidden empty
        /// title, an unfrozen layout and visible pane title bars. The dictionary is cleared first,
        /// so every Contains check below finds no key and all eight entries are added.
        /// </summary>
        internal static void CreateLayoutDict(Dictionary<string, string> dict)
        {
            Dictionary<DashboardSettings, string> dashboardSettingNames = SettingNames.GetDashboardSettingNames();

            dict.Clear();
            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.Breite]))
                dict.Add(dashboardSettingNames[DashboardSettings.Breite], "600");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.Hoehe]))
                dict.Add(dashboardSettingNames[DashboardSettings.Hoehe], "400");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.ScreenPosX]))
                dict.Add(dashboardSettingNames[DashboardSettings.ScreenPosX], "10");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.ScreenPosY]))
                dict.Add(dashboardSettingNames[DashboardSettings.ScreenPosY], "10");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.ShowTitle]))
                dict.Add(dashboardSettingNames[DashboardSettings.ShowTitle], "false");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.Title]))
                dict.Add(dashboardSettingNames[DashboardSettings.Title], "");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.LayoutFrozen]))
                dict.Add(dashboardSettingNames[DashboardSettings.LayoutFrozen], "false");

            if (!dict.Keys.Contains(dashboardSettingNames[DashboardSettings.ShowPaneTitleBars]))
                dict.Add(dashboardSettingNames[DashboardSettings.ShowPaneTitleBars], "true");
        }

        /// <summary>
        /// Merges each child element of xmlLayout into dict by its element name, so numeric
        /// elements with unknown names are kept too.
        /// </summary>
        internal static void UpdateLayoutFromXml(XElement xmlLayout, Dictionary<string, string> dict, Dashboard dashboard)
        {
            double value;
            var settingsNames = SettingNames.GetDashboardSettingNames();

            foreach (XElement xEle in xmlLayout.Elements())
            {
                if (xEle.Name.ToString() == settingsNames[DashboardSettings.Theme])
                {
                    // The theme string is stored before it is parsed, so dict keeps it even when
                    // it names no TelerikTheme. Enum.Parse then throws ArgumentException, which is
                    // swallowed, and BoardTheme and the docking theme stay as they were.
                    dict[xEle.Name.ToString()] = xEle.Value.ToString();

                    try
                    {
                        dashboard.BoardTheme = (StyleSettings.TelerikTheme)Enum.Parse(typeof(StyleSettings.TelerikTheme), xEle.Value);
                        dashboard.AddInDocking.SetTheme(dashboard.BoardTheme);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
                else if (xEle.Name.ToString() == settingsNames[DashboardSettings.ShowTitle]
                    || xEle.Name.ToString() == settingsNames[DashboardSettings.Title]
                    || xEle.Name.ToString() == settingsNames[DashboardSettings.LayoutFrozen]
                    || xEle.Name.ToString() == settingsNames[DashboardSettings.ShowPaneTitleBars])
                {
                    dict[xEle.Name.ToString()] = xEle.Value.ToString();
                }
                else
                {
                    // Any other element is stored only if its text parses as a double, and it is
                    // re-formatted by value.ToString(), so "600.0" is stored as "600". Text such
                    // as "abc" is skipped, and the earlier value stays.
                    if (double.TryParse(xEle.Value, out value))
                        dict[xEle.Name.ToString()] = value.ToString();
                }
            }
        }

        public static void SaveLayout(Dictionary<string, string> dict, Board board, AddInDocking dock)
        {
            Dictionary<DashboardSettings, string> dashboardSettingNames = SettingNames.GetDashboardSettingNames();

            // The int casts truncate toward zero, so a width of 799.7 is saved as "799" and a Left
            // of -3.5 as "-3".
            dict[dashboardSettingNames[DashboardSettings.Breite]] = ((int)board.Width).ToString();
            dict[dashboardSettingNames[DashboardSettings.Hoehe]] = ((int)board.Height).ToString();
            dict[dashboardSettingNames[DashboardSettings.ScreenPosX]] = ((int)board.Left).ToString();
            dict[dashboardSettingNames[DashboardSettings.ScreenPosY]] = ((int)board.Top).ToString();
            dict[dashboardSettingNames[DashboardSettings.ShowPaneTitleBars]] = dock.TitelBarsVisible ? "true" : "false";
            dict[dashboardSettingNames[DashboardSettings.LayoutFrozen]] = dock.LayoutFrozen ? "true" : "false";
        }

        public static void SetBoardLayout(Dictionary<string, string> dict, Board board, AddInDocking dock, bool updateEverything)
        {
            var settingsNames = SettingNames.GetDashboardSettingNames();

            // The title is changed only when both the Title and ShowTitle keys exist. ShowTitle
            // must be exactly the lowercase "true" to show the title; any other value collapses
            // it, and a missing key leaves the visibility as it is.
            if (dict.Keys.Contains(settingsNames[DashboardSettings.Title]))
            {
                if (dict.Keys.Contains(settingsNames[DashboardSettings.ShowTitle]))
                {
                    if (dict[settingsNames[DashboardSettings.ShowTitle]] == "true")
                    {
                        board.txtTitel.Text = dict[settingsNames[DashboardSettings.Title]].ToString();
                        board.txtTitel.Visibility = Visibility.Visible;
                    }
                    else
                        board.txtTitel.Visibility = Visibility.Collapsed;
                }
            }

            if (updateEverything)
            {
                // These fallbacks (800 by 580 at 50,50) are added to dict only when absent, and
                // existing values are kept. Nothing here resizes or moves the board.
                if (!dict.Keys.Contains(settingsNames[DashboardSettings.Breite]))
                    dict.Add(settingsNames[DashboardSettings.Breite], "800");

                if (!dict.Keys.Contains(settingsNames[DashboardSettings.Hoehe]))
                    dict.Add(settingsNames[DashboardSettings.Hoehe], "580");

                if (!dict.Keys.Contains(settingsNames[DashboardSettings.ScreenPosX]))
                    dict.Add(settingsNames[DashboardSettings.ScreenPosX], "50");

                if (!dict.Keys.Contains(settingsNames[DashboardSettings.ScreenPosY]))
                    dict.Add(settingsNames[DashboardSettings.ScreenPosY], "50");

                // Frozen
                if (dict.Keys.Contains(settingsNames[DashboardSettings.LayoutFrozen]))
                    dock.FreezeLayout(dict[settingsNames[DashboardSettings.LayoutFrozen]] == "true");
            }
        }
        #endregion
    }
}
