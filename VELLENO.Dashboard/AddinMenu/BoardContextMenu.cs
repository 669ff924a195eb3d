/*
 * Builds a context menu with one Settings entry for the board window and attaches it to the board.
 * The entry's header and tooltip come from the translation section. A null board gets no menu.
 */
using System.Windows;
using System.Windows.Controls;

using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Docking;


namespace VELLENO.Dashboard.AddinMenu
{
    public static class BoardContextMenu
    {
        public static void AddContextMenu(Board board, DashboardApp app, AddInDocking dock, bool readOnly, TranslationSupport ts, DashboardSection section)
        {
            if (board != null)
            {
                ContextMenu boardContextMenu = new ContextMenu();

                //SETTINGS
                MenuItem miSettings = new MenuItem();
                miSettings.Name = "SettingsBoard";
                miSettings.Header = ts.Get(section.SectionName, section.Keys.AppContextMenu.SettingsLabel);
                miSettings.ToolTip = ts.Get(section.SectionName, section.Keys.AppContextMenu.SettingsTooltip);
                miSettings.Click += new RoutedEventHandler(app.OnSettingsClick);
                // In read-only mode the entry stays visible but disabled, so the app's settings
                // click handler can't be reached from this menu.
                if (readOnly)
                    miSettings.IsEnabled = false;
                boardContextMenu.Items.Add(miSettings);

                board.ContextMenu = boardContextMenu;
            }
        }
    }
}
