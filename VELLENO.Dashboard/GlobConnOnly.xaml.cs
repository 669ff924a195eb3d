/*
 * Settings window that hosts only the global connection control. The constructor builds that
 * control from the dashboard's connection info, tints it with the board theme and shows it. The
 * control's Save and Cancel events set DialogResult and close the window, after detaching the
 * connection UI elements it hosted. Control creation has to come first, since the theme update and
 * the display both read the userControls dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using VELLENO.Dashboard.Dashboard;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Design;
using Telerik.Windows.Controls;

using VELLENO.SelvoTix.MLS;





namespace VELLENO.Dashboard
{
    public partial class GlobConnOnly : Window
    {
        #region members

        /// <summary>
        /// Settings controls keyed by name; only GlobalConnection is added, and the constructor
        /// looks it up by that key.
        /// </summary>
        private Dictionary<string, Windows.SettingsUC> userControls = new Dictionary<string, Windows.SettingsUC>();

        private readonly Structs.Editions.Edition edition;

        private Dashboard.Dashboard dashboard;

        #endregion

        #region constructors

        internal GlobConnOnly(Dashboard.Dashboard dashboard, Edition edition, VELLENO.SelvoTix.MLS.TranslationSupport ts, Localization.DashboardSection section)
        {
            InitializeComponent();
            this.dashboard = dashboard;
            this.edition = edition;
            Title = ts.Get(section.SectionName, section.Keys.GlobConnOnlyKeys.IMSwareDashboardSettings);
            CreateUserControls(ts, section);
            UpdateBackgroundColors(this.dashboard.BoardTheme);
            ShowUserControl(userControls["GlobalConnection"]);
        }

        #endregion

        #region private methods

        private void CreateUserControls(VELLENO.SelvoTix.MLS.TranslationSupport ts, Localization.DashboardSection section)
        {
            // The control's Save and Cancel events are what close this window; the edition and the
            // true flag are passed to it unchanged.
            userControls.Add("GlobalConnection", new Windows.GlobalConnection(dashboard.AppConnectInfo, dashboard, true, edition, ts, section)); //init from dashboard-object , GUI not visible here
            (((Windows.GlobalConnection)userControls["GlobalConnection"])).SaveClicked += CloseWindow;
            (((Windows.GlobalConnection)userControls["GlobalConnection"])).CancelClicked += CancelWindow;
        }

        private void ApplyChanges()
        {
            foreach (Windows.SettingsUC uc in userControls.Values)
                uc.SaveUserChanges();
        }

        private void CloseWindow(object sender, EventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog; true
            // tells the caller that Save was clicked.
            DialogResult = true;
            DereferenceConnectionUi();
            this.Close();
        }

        private void CancelWindow(object sender, EventArgs e)
        {
            DialogResult = false;
            DereferenceConnectionUi();
            this.Close();
        }

        /// <summary>
        /// Saves each hosted control's changes without closing the window.
        /// </summary>
        private void OnSaveChanges(object sender, RoutedEventArgs e)
        {
            ApplyChanges();
        }

        private void ShowUserControl(UserControl uc)
        {
            // Clearing first keeps a single control in the client area.
            ClientArea.Children.Clear();
            ClientArea.Children.Add(uc);
        }

        private void UpdateBackgroundColors(VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme theme)
        {
            // The client area color comes from the theme's color, and each hosted control updates
            // its own background too.
            ClientArea.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));
            //update sub controls
            foreach (Windows.SettingsUC uc in userControls.Values)
                uc.UpdateBackgroundColor(theme);
        }

        //reset the connectioUI-Items renew if Settings get closed. MAIN dashboard window can access them
        private void DereferenceConnectionUi()
        {
            foreach (KeyValuePair<string, Windows.SettingsUC> elem in userControls)
            { 
                // Clearing ConnectionUi's children detaches those elements, so they can be given a
                // new parent afterwards.
                if (elem.Value is Windows.GlobalConnection)
                    (elem.Value as Windows.GlobalConnection).ConnectionUi.Children.Clear();
            }
        }
        #endregion
    }
}
