/*
 * Settings control that lists every TelerikTheme enum value and preselects the one whose name
 * matches the Theme entry in the layout dictionary. Changes made after construction mark the
 * control dirty, which enables the save button. Saving writes the chosen name into the same layout
 * dictionary the caller passed in, so the caller sees the change. It then applies the theme
 * through the dashboard and reports it via ThemeChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.BoardLayout;
using VELLENO.Dashboard.Dashboard;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Windows;
using System.Windows.Media;

namespace VELLENO.Dashboard
{
    /// <summary>
    /// Interaktionslogik für DashboardTheme.xaml
    /// </summary>
    public partial class DashboardTheme : SettingsUC
    {
        private Dictionary<string, string> layout;
        private Dictionary<DashboardSettings, string> layoutNames = SettingNames.GetDashboardSettingNames();
        private VELLENO.Dashboard.Dashboard.Dashboard dashboard;
        /// <summary>
        /// The setter keeps btnSave enabled exactly while there are unsaved changes.
        /// </summary>
        private bool isDirty
        {
            get
            {
                return _isDirty;
            }
            set
            {
                btnSave.IsEnabled = value;
                _isDirty = value;
            }
        }

        /// <summary>
        /// Stays true during the constructor, so the initial preselection does not mark the control
        /// dirty.
        /// </summary>
        private bool amLoading = true;
        private bool _isDirty = false;
        /// <summary>
        /// Called directly by buttonSave_Click, so it must be assigned before a theme can be saved.
        /// </summary>
        public Action<Structs.Chart.StyleSettings.TelerikTheme> ThemeChanged;

        internal DashboardTheme(Dictionary<string, string> layoutDict, VELLENO.Dashboard.Dashboard.Dashboard dashboard, VELLENO.SelvoTix.MLS.TranslationSupport ts, DashboardSection sec)
        {
            InitializeComponent();
            this.dashboard = dashboard;
            layout = layoutDict;
            Label1_0.Content = ts.Get(sec.SectionName, sec.Keys.DashboardThemeKeys.ExistingThemes);
            btnSave.Content = ts.Get(sec.SectionName, sec.Keys.Global.Accept);

            List<VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme> themes = new List<Structs.Chart.StyleSettings.TelerikTheme>();
            foreach (VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme item in Enum.GetValues(typeof(VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme)))
            {
                themes.Add(item);
            }
            listBoxThemes.ItemsSource = themes;

            // The index counter follows the Enum.GetValues order used to fill the list. If no enum
            // name equals the stored string, nothing is selected.
            if (layout.ContainsKey(layoutNames[DashboardSettings.Theme]))
            {
                int i = 0;
                foreach (VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme item in themes)
                {
                    if (item.ToString() == layout[layoutNames[DashboardSettings.Theme]])
                    {
                        listBoxThemes.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
            amLoading = false;
        }

        /// <summary>
        /// Does nothing unless dirty. With no selection, the layout stays unchanged but the dirty
        /// flag is still cleared.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            if (isDirty)
            {
                if (listBoxThemes.SelectedItem != null)
                {
                    if (!layout.ContainsKey(layoutNames[DashboardSettings.Theme]))
                        layout.Add(layoutNames[DashboardSettings.Theme], listBoxThemes.SelectedItem.ToString());
                    else
                        layout[layoutNames[DashboardSettings.Theme]] = listBoxThemes.SelectedItem.ToString();

                    // A selection whose text is "(ohne)" clears all application resources instead
                    // of applying a theme, and neither the dashboard nor ThemeChanged is told.
                    if (listBoxThemes.SelectedItem.ToString() == "(ohne)")
                        Application.Current.Resources.Clear();
                    else
                    {
                        dashboard.BoardTheme = (VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme)listBoxThemes.SelectedItem;
                        dashboard.SetTelerikTheme();
                        ThemeChanged((VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme)listBoxThemes.SelectedItem);
                    }

                }


                isDirty = false;
            }
        }

        /// <summary>
        /// Ignored while loading, so only user changes count.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (!amLoading)
                isDirty = true;
        }

        /// <summary>
        /// The grid background follows the colour assigned to the given theme.
        /// </summary>
        public override void UpdateBackgroundColor(Structs.Chart.StyleSettings.TelerikTheme theme)
        {
            MainGrid.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));
        }
    }
}
