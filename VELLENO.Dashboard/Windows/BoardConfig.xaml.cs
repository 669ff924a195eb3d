/*
 * A board options panel that copies the dashboard's string-keyed option dictionaries into its
 * controls, tracks edits, and writes the values back on save. The constructor sets the translated
 * labels and fills the combo box before loading values, because the loader only picks a config
 * button position when the combo already has entries. While loading, amLoading is true, so the
 * change handlers do not mark the panel dirty. On save, SaveUserChanges rewrites every option,
 * applies autosave, layout, config button, title bar and freeze state to the board and docking,
 * raises BoardOptionsChanged, and clears all change flags.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using VELLENO.Dashboard.Localization;

namespace VELLENO.Dashboard.Windows
{
    /// <summary>
    /// Interaction logic for BoardConfig.xaml
    /// </summary>
    public partial class BoardConfig : VELLENO.Dashboard.Windows.SettingsUC
    {
        #region Init
        /// <summary>
        /// SetLabels runs before FillBoardSettings so the four combo entries exist when
        /// SelectedIndex is set, and the dashboard field is assigned before filling because every
        /// lookup reads it.
        /// </summary>
        internal BoardConfig(VELLENO.Dashboard.Board board, VELLENO.Dashboard.Dashboard.Dashboard dashboard, TranslationSupport ts, DashboardSection section)
        {
            InitializeComponent();

            SetLabels(ts, section);
            this.dashboard = dashboard;
            this.board = board;
            FillBoardSettings();
            amLoading = false;

        }
        #endregion

        /// <summary>
        /// Each control is set only when its key exists; a missing key leaves the control as it
        /// was. Layout and Account flags must equal lowercase "true" exactly, so "True" loads as
        /// unchecked, while Autosave and ConfigButton flags are compared case-insensitively through
        /// ToUpper.
        /// </summary>
        public void FillBoardSettings()
        {
            amLoading = true;
            if (dashboard.BoardOptions.Layout.ContainsKey(settingNames[DashboardSettings.ShowTitle]))
                chkTitleVisible.IsChecked = dashboard.BoardOptions.Layout[settingNames[DashboardSettings.ShowTitle]] == "true" ? true : false;
            if (dashboard.BoardOptions.Layout.ContainsKey(settingNames[DashboardSettings.Title]))
                tbTitle.Text = dashboard.BoardOptions.Layout[settingNames[DashboardSettings.Title]].ToString();

            if (dashboard.BoardOptions.Account.ContainsKey(settingNames[DashboardSettings.Enabled]))
                chkConfigPWD.IsChecked = dashboard.BoardOptions.Account[settingNames[DashboardSettings.Enabled]] == "true" ? true : false;
            if (dashboard.BoardOptions.Account.ContainsKey(settingNames[DashboardSettings.Password]))
                pbConfigPWD.Password = dashboard.BoardOptions.Account[settingNames[DashboardSettings.Password]].ToString();

            if (dashboard.BoardOptions.Layout.ContainsKey(settingNames[DashboardSettings.LayoutFrozen]))
                chkFreezeLayout.IsChecked = dashboard.BoardOptions.Layout[settingNames[DashboardSettings.LayoutFrozen]] == "true" ? true : false;
            // Title bar visibility is read from the live docking state rather than from the option
            // dictionaries.
            chkTitleBars.IsChecked = dashboard.AddInDocking.TitelBarsVisible;

            if (dashboard.BoardOptions.Autosave.ContainsKey(settingNames[DashboardSettings.AutosaveMinuteInterval]))
                tbAutosave.Text = dashboard.BoardOptions.Autosave[settingNames[DashboardSettings.AutosaveMinuteInterval]].ToString();

            if (dashboard.BoardOptions.Autosave.ContainsKey(settingNames[DashboardSettings.AutosaveActive]))
                chkAutosave.IsChecked = dashboard.BoardOptions.Autosave[settingNames[DashboardSettings.AutosaveActive]].ToUpper() == bool.TrueString.ToUpper() ? true : false;

            if (dashboard.BoardOptions.ConfigButton.ContainsKey(settingNames[DashboardSettings.ConfigButtonActive]))
                chkConfigButton.IsChecked = dashboard.BoardOptions.ConfigButton[settingNames[DashboardSettings.ConfigButtonActive]].ToUpper() == bool.TrueString.ToUpper() ? true : false;
            if (dashboard.BoardOptions.ConfigButton.ContainsKey(settingNames[DashboardSettings.ConfigButtonPosition]))
                if (cbConfigButton.Items.Count > 0)
                {
                    try
                    {
                        // The stored enum name is parsed and its numeric value is used directly as
                        // the combo index. For example, a stored name whose value is 2 selects the
                        // third entry. The enum values must therefore follow the entry order added
                        // in SetLabels, and a name that fails to parse falls back to index 0.
                        cbConfigButton.SelectedIndex = (int)Enum.Parse(typeof(ConfigButtonPosition), dashboard.BoardOptions.ConfigButton[settingNames[DashboardSettings.ConfigButtonPosition]]);
                    }
                    catch (Exception)
                    {
                        cbConfigButton.SelectedIndex = 0;
                    }
                }
            amLoading = false;
        }

        public override void UpdateBackgroundColor(Structs.Chart.StyleSettings.TelerikTheme theme)
        {
            // The grid background follows the active theme through a colour lookup.
            MainGrid.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));
        }

        #region Private Methods
        private void SetLabels(TranslationSupport ts, DashboardSection section)
        {
            Label0_0.Content = ts.Get(section.SectionName, section.Keys.Global.ApplicationShortTitle) + " " + ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.Options);
            LabelOption.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.Option);
            LabelValue.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.Value);
            LabelActive.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.Active);
            LabelDashboardTitle.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.DashboardTitle);
            LabelShowAddinWindowTitles.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.ShowAddinWindowTitles);
            LabelShowAddinWindowTitles.ToolTip = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.ShowAddinWindowTitlesTooltip);
            LabelFreezeLayout.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.FreezeLayout);
            LabelFreezeLayout.ToolTip = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.FreezeLayoutTooltip);
            LabelSettingsProtectionPassword.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.SettingsProtectionPassword);
            LabelAutoSaveIntervall.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.AutoSaveIntervall);
            LabelSettingsButton.Content = ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.SettingsButton);

            ButtonSave.Content = ts.Get(section.SectionName, section.Keys.Global.Accept);

            // The combo is cleared first so repeated calls do not duplicate entries. The four
            // entries occupy indexes 0 to 3, which are the values cast to and from
            // ConfigButtonPosition on save and load.
            cbConfigButton.Items.Clear();
            cbConfigButton.Items.Add(ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.SettingsButtonComboEntry0));
            cbConfigButton.Items.Add(ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.SettingsButtonComboEntry1));
            cbConfigButton.Items.Add(ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.SettingsButtonComboEntry2));
            cbConfigButton.Items.Add(ts.Get(section.SectionName, section.Keys.BoardConfigurationKeys.SettingsButtonComboEntry3));

        }

        /// <summary>
        /// Nothing happens unless an edit was flagged. When one was, every option is rewritten
        /// regardless of which control changed, but the board and docking are only updated for the
        /// parts whose specific flag is set.
        /// </summary>
        public override void SaveUserChanges()
        {
            if (isChanged)
            {

                // Layout and Account flags are written as lowercase "true"/"false", matching the
                // exact comparison in FillBoardSettings.
                if (chkTitleVisible.IsChecked == true)
                    dashboard.BoardOptions.Layout[settingNames[DashboardSettings.ShowTitle]] = "true";
                else
                    dashboard.BoardOptions.Layout[settingNames[DashboardSettings.ShowTitle]] = "false";
                dashboard.BoardOptions.Layout[settingNames[DashboardSettings.Title]] = tbTitle.Text.ToString();

                if (chkConfigPWD.IsChecked == true)
                    dashboard.BoardOptions.Account[settingNames[DashboardSettings.Enabled]] = "true";
                else
                    dashboard.BoardOptions.Account[settingNames[DashboardSettings.Enabled]] = "false";
                dashboard.BoardOptions.Account[settingNames[DashboardSettings.Password]] = pbConfigPWD.Password;


                // Autosave uses bool.TrueString/FalseString ("True"/"False"), which the loader
                // reads case-insensitively.
                if (chkAutosave.IsChecked == true)
                    dashboard.BoardOptions.Autosave[settingNames[DashboardSettings.AutosaveActive]] = bool.TrueString;
                else
                    dashboard.BoardOptions.Autosave[settingNames[DashboardSettings.AutosaveActive]] = bool.FalseString;
                // The interval text is stored as typed; it is only parsed in
                // ActivateAutosaveOptions.
                dashboard.BoardOptions.Autosave[settingNames[DashboardSettings.AutosaveMinuteInterval]] = tbAutosave.Text;


                dashboard.BoardOptions.ConfigButton[settingNames[DashboardSettings.ConfigButtonActive]] = (bool)chkConfigButton.IsChecked ? "true" : "false";
                // The selected index is cast to the enum and stored by name, the reverse of the
                // Enum.Parse in FillBoardSettings.
                dashboard.BoardOptions.ConfigButton[settingNames[DashboardSettings.ConfigButtonPosition]] = ((ConfigButtonPosition)cbConfigButton.SelectedIndex).ToString();

                // Runs after the dictionaries are updated and reads the controls directly to
                // configure the board's autosave timer.
                ActivateAutosaveOptions();

                BoardLayout.Layout.SetBoardLayout(dashboard.BoardOptions.Layout, board, dashboard.AddInDocking, false);

                // Set by the config button checkbox and also by title visibility changes, so
                // toggling the title reapplies the config button settings.
                if (configButtonSettingsChanged)
                    board.SetConfigButtonSettings(dashboard.BoardOptions.ConfigButton);

                if (titleBarsVisibleChanged)
                {
                    dashboard.AddInDocking.TitelBarsVisible = (bool)chkTitleBars.IsChecked;
                    dashboard.AddInDocking.ShowTitleBars(dashboard.AddInDocking.TitelBarsVisible, true);
                }
                // Changing title visibility forces the layout to unfrozen. Unchecking the freeze
                // box here also fires chkFreeze_Changed if the value actually changes, which
                // re-enables the title bar controls and calls SetDirty; the resets below then
                // clear that dirty state again.
                if (boardTitleVisibleChanged)
                {
                    freezeLayoutChanged = true;
                    chkFreezeLayout.IsChecked = false;
                }
                // Applied after the title bar block, using the checkbox value that the previous
                // block may have just cleared.
                if (freezeLayoutChanged)
                {
                    dashboard.AddInDocking.LayoutFrozen = (bool)chkFreezeLayout.IsChecked;
                    dashboard.AddInDocking.FreezeLayout(dashboard.AddInDocking.LayoutFrozen);
                }                

                // Listeners are notified only after all option values and board state have been
                // applied; the flags are then reset so the next save applies only new edits.
                BoardOptionsChanged();
                ButtonSave.IsEnabled = false;
                isChanged = false;
                freezeLayoutChanged = false;
                titleBarsVisibleChanged = false;
                boardTitleVisibleChanged = false;
                configButtonSettingsChanged = false;
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// The amLoading guards in these handlers keep the programmatic assignments in
        /// FillBoardSettings from counting as user edits.
        /// </summary>
        private void chkAutosave_Changed(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
                SetDirty();
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            SaveUserChanges();
        }

        private void tbLayout_Changed(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
                SetDirty();
        }

        /// <summary>
        /// Marks the config button as changed too, so the board's config button settings are
        /// reapplied along with the title.
        /// </summary>
        private void TitleVisibility_Changed(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
            {
                SetDirty();
                boardTitleVisibleChanged = true;
                configButtonSettingsChanged = true;
            }
        }

        /// <summary>
        /// While the layout is frozen, the title bar checkbox and its label are disabled.
        /// </summary>
        private void chkFreeze_Changed(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
            {
                SetDirty();
                freezeLayoutChanged = true;
                chkTitleBars.IsEnabled = !(bool)chkFreezeLayout.IsChecked;
                LabelShowAddinWindowTitles.IsEnabled = !(bool)chkFreezeLayout.IsChecked;
            }
        }
        private void chkTitleBarsVisible_Changed(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
            {
                SetDirty();
                titleBarsVisibleChanged = true;
            }
        }

        private void chkConfigButton_Changed(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
            {
                SetDirty();
                configButtonSettingsChanged = true;
            }
        }

        /// <summary>
        /// Re-checks amLoading so direct calls during loading also leave the panel clean.
        /// </summary>
        private void SetDirty()
        {
            if (!amLoading)
            {
                isChanged = true;
                ButtonSave.IsEnabled = true;
            }
        }
        /// <summary>
        /// When autosave is checked, the text is parsed as whole minutes. For example, "5" sets a
        /// 5-minute interval and starts the timer if it is not running, while "0" stops it.
        /// Non-numeric text makes Convert throw, and the empty catch leaves the timer unchanged.
        /// </summary>
        private void ActivateAutosaveOptions()
        {
            int interval;
            if (chkAutosave.IsChecked == true)
            {
                try
                {
                    interval = Convert.ToInt32(tbAutosave.Text);
                    board.AutosaveTimer.Interval = new TimeSpan(0, interval, 0);
                    // The IsChecked test repeats the outer one, so the else branch is reached only
                    // when the interval is zero or less.
                    if (chkAutosave.IsChecked == true && interval > 0)
                    {
                        if (!board.AutosaveTimer.IsEnabled)
                        {
                            board.AutosaveTimerStart();
                            board.AutosaveTimer.IsEnabled = true;
                        }
                    }
                    else
                    {
                        board.AutosaveTimerStop();
                        board.AutosaveTimer.IsEnabled = false;
                    }

                }
                catch (Exception)
                {

                }
            }
            else
            {
                // When autosave is unchecked, a parsable non-negative interval is still stored so
                // it applies when autosave is enabled again. The timer is then disabled through
                // IsEnabled alone, without calling AutosaveTimerStop.
                if (int.TryParse(tbAutosave.Text, out interval) && interval >= 0)
                    board.AutosaveTimer.Interval = new TimeSpan(0, interval, 0);
                board.AutosaveTimer.IsEnabled = false;
            }

        }
        #endregion

        #region Members

        private Dashboard.Dashboard dashboard;

        private Board board;

        /// <summary>
        /// Starts true so Checked/TextChanged events raised while InitializeComponent builds the
        /// controls do not mark the panel dirty.
        /// </summary>
        private bool amLoading = true;
        private bool titleBarsVisibleChanged = false;
        private bool freezeLayoutChanged = false;
        private bool boardTitleVisibleChanged = false;
        private bool configButtonSettingsChanged = false;

        /// <summary>
        /// Maps each setting to the string key used in the option dictionaries; every read and
        /// write goes through it.
        /// </summary>
        private Dictionary<DashboardSettings, String> settingNames = SettingNames.GetDashboardSettingNames();

        /// <summary>
        /// Defaults to an empty delegate so SaveUserChanges can invoke it without a null check when
        /// nobody subscribed.
        /// </summary>
        public Action BoardOptionsChanged = () => { };
        public Action BoardTitleVisibilityChanged = () => { };

        /// <summary>
        /// Set by SetDirty and cleared after a save; SaveUserChanges does nothing while it is
        /// false.
        /// </summary>
        private bool isChanged = false;
        #endregion
    }
}
