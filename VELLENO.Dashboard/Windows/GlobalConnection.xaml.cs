/*
 * Hosts a connection editor supplied by a ConnectionInfo and enables saving only once the editor
 * reports its edits as both dirty and tested. The constructor subscribes to the dashboard's
 * GlobalConnectionChanged so that a new ConnectionInfo swaps in its editor through
 * UpdateGlobalConnection. The editor's SetDirty and SetTested callbacks drive the two flags, and
 * each flag change recomputes the save controls. Saving calls ConnectionInfo.SaveChanges, raises
 * one of two addin-scope actions depending on the checkbox, and then raises
 * GlobalConnectionChanged. Closing with unsaved edits asks whether to save, discard or stay.
 */
namespace VELLENO.Dashboard.Windows
{
    #region Usings
    using System;
    using System.ComponentModel;
    using System.Windows;

    using VELLENO.Dashboard.Dashboard;
    using VELLENO.Dashboard.Localization;
    using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
    using VELLENO.Dashboard.Structs.Data;
    using VELLENO.Dashboard.Structs.Design;
    using VELLENO.Dashboard.Structs.Editions;
    using VELLENO.SelvoTix.MLS;

    #endregion

    /// <summary>
    /// Interaction logic for GlobalConnection.xaml
    /// </summary>
    public partial class GlobalConnection : SettingsUC
    {
        #region Fields

        /// <summary>
        /// Backing value for isDirty; assign through the property so the save controls are
        /// refreshed.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Backing value for isTested; assign through the property for the same reason.
        /// </summary>
        private bool _isTested;

        private ConnectionInfo connectInfo;

        private Dashboard dashboard;

        private ProviderNames providerNames;

        private readonly TranslationSupport ts;

        private readonly DashboardSection sec;

        #endregion

        #region Properties

        /// <summary>
        /// The setter recomputes the save controls on every assignment, even when the value does
        /// not change.
        /// </summary>
        private bool isDirty
        {
            get
            {
                return this._isDirty;
            }

            set
            {
                this._isDirty = value;
                CheckForEnablingOfSaveControls();
            }
        }

        /// <summary>
        /// Set from the hosted editor's SetTested callback and reset in the constructor.
        /// </summary>
        private bool isTested
        {
            get
            {
                return this._isTested;
            }

            set
            {
                this._isTested = value;
                CheckForEnablingOfSaveControls();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The save clicked.
        /// </summary>
        public event EventHandler SaveClicked;

        /// <summary>
        /// The cancel clicked.
        /// </summary>
        public event EventHandler CancelClicked;

        #endregion

        #region Constructors and Destructors

        internal GlobalConnection(ConnectionInfo connectInfo, Dashboard dashboard, bool asDialog, Edition edition, TranslationSupport ts, DashboardSection section)
        {
            this.dashboard = dashboard;
            this.providerNames = new ProviderNames(edition);
            this.ts = ts;
            this.sec = section;

            // Must run before the flags are set below, because their setters touch btnSave and the
            // other named controls that this call creates.
            this.InitializeComponent();
            // Relies on ts and sec, which must already be assigned above.
            this.SetLabels();

            this.connectInfo = connectInfo;
            // Starts with the save controls disabled, since false && false gives false.
            this.isDirty = false;
            this.isTested = false;

            this.dashboard.GlobalConnectionChanged += this.UpdateGlobalConnection;
            // As a dialog, the all-addins option is hidden and Cancel stays visible; embedded,
            // only Cancel is hidden.
            if (asDialog)
            {
                this.ApplyForAllAddins.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Cancel.Visibility = Visibility.Collapsed;
            }

            // Loads the initial editor through the same path used for later dashboard changes.
            this.UpdateGlobalConnection(this.connectInfo);
        }

        #endregion

        #region External API

        /// <summary>
        /// These actions default to empty lambdas so they can be invoked without null checks;
        /// owners assign their own handlers.
        /// </summary>
        public Action GlobalConnectionChanged = () => { };

        public Action GlobalConnectionChangedForAddins = () => { };

        public Action GlobalConnectionChangedButNotForAddins = () => { };

        public void UpdateGlobalConnection(ConnectionInfo connectInfo)
        {
            // A null argument leaves the current editor in place.
            if (connectInfo != null)
            {
                this.connectInfo = connectInfo;

                this.ConnectionUi.Children.Clear();
                // A WPF element can have only one logical parent, so the editor is detached from
                // its previous ContentControl, ItemsControl or Panel before being added here.
                if (this.connectInfo.ConnectionUi.Parent != null)
                {
                    if (this.connectInfo.ConnectionUi.Parent is System.Windows.Controls.ContentControl)
                    {
                        (this.connectInfo.ConnectionUi.Parent as System.Windows.Controls.ContentControl).Content = null;
                    }
                    else if (this.connectInfo.ConnectionUi.Parent is System.Windows.Controls.ItemsControl)
                    {
                        (this.connectInfo.ConnectionUi.Parent as System.Windows.Controls.ItemsControl).Items.Remove(this.connectInfo.ConnectionUi);
                    }
                    else if (this.connectInfo.ConnectionUi.Parent is System.Windows.Controls.Panel)
                    {
                        (this.connectInfo.ConnectionUi.Parent as System.Windows.Controls.Panel).Children.Remove(this.connectInfo.ConnectionUi);
                    }
                }

                this.ConnectionUi.Children.Add(this.connectInfo.ConnectionUi);
                // The editor reports its state through these callbacks, which drive the property
                // setters and so the save controls.
                this.connectInfo.ConnectionUi.SetDirty += b => { this.isDirty = b; };
                this.connectInfo.ConnectionUi.SetTested += b => { this.isTested = b; };
            }
        }

        public override void SaveUserChanges()
        {
            // Does nothing unless there are unsaved edits.
            if (this.isDirty)
            {
                this.connectInfo.SaveChanges();
                // IsChecked is nullable; an indeterminate (null) state counts as unchecked.
                if (this.chkIncludeAddins.IsChecked ?? false)
                {
                    this.GlobalConnectionChangedForAddins();
                }
                else
                {
                    this.GlobalConnectionChangedButNotForAddins();
                }

                SaveOutput.Text = this.ts.Get(this.sec.SectionName, sec.Keys.GlobalConnectionKeys.StandardConnectionWasSet);

                // Raised after the addin-scope action, so its handlers run once the scope-specific
                // handling is done.
                this.GlobalConnectionChanged();
                this.isDirty = false;
            }
        }

        /// <summary>
        /// Raises the all-addins action without calling SaveChanges, then marks the edits as
        /// handled.
        /// </summary>
        public void DoTheGlobalConnection()
        {
            this.GlobalConnectionChangedForAddins();
            this.isDirty = false;
        }

        #endregion

        #region Methods

        private void CheckForEnablingOfSaveControls()
        {
            // Example: dirty true and tested false gives false, so Save stays disabled until the
            // editor reports a successful test.
            this.EnableSaveControls(this.isDirty && this.isTested);
        }

        private void EnableSaveControls(bool enable)
        {
            this.btnSave.IsEnabled = enable;
            this.chkIncludeAddins.IsEnabled = enable;
            this.txtIncludeAddins1.IsEnabled = enable;
            this.txtIncludeAddins2.IsEnabled = enable;
            // Any earlier save message is cleared each time the enabled state is recomputed.
            this.SaveOutput.Text = "";
        }

        public override void UpdateBackgroundColor(TelerikTheme theme)
        {
            // The brush colour comes from the per-theme background table.
            this.MainGrid.Background = new System.Windows.Media.SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));
        }

        /// <summary>
        /// Every label and button caption is looked up under this control's section name.
        /// </summary>
        private void SetLabels()
        {
            this.LabelStandardConnection.Content = this.ts.Get(this.sec.SectionName, sec.Keys.GlobalConnectionKeys.StandardConnection);
            LabelStandardConnectionExplanation.Content = this.ts.Get(this.sec.SectionName, sec.Keys.GlobalConnectionKeys.StandardConnectionExplanation);
            LabelStandardConnectionExplanation2.Content = this.ts.Get(this.sec.SectionName, sec.Keys.GlobalConnectionKeys.StandardConnectionExplanation2);
            txtIncludeAddins1.Content = this.ts.Get(this.sec.SectionName, sec.Keys.GlobalConnectionKeys.SetForAllAddins);
            this.txtIncludeAddins2.Content = this.ts.Get(this.sec.SectionName, sec.Keys.GlobalConnectionKeys.SetForAllAddins2);
            this.btnSave.Content = this.ts.Get(this.sec.SectionName, sec.Keys.Global.Accept);
            this.ButtonCancel.Content = this.ts.Get(this.sec.SectionName, sec.Keys.Global.Cancel);
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            // SaveClicked is raised below whether or not anything was actually saved.
            this.SaveUserChanges();
            this.isDirty = false;
            if (this.SaveClicked != null)
            {
                this.SaveClicked(this, new EventArgs());
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.isDirty)
            {
                // Yes is the default answer; only Cancel keeps the window open.
                var answer = MessageBox.Show(this.ts.Get(this.sec.SectionName, sec.Keys.Global.QuestionSaveChanges), this.ts.Get(this.sec.SectionName, sec.Keys.Global.ApplicationTitle), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
                if (answer == MessageBoxResult.Yes)
                {
                    // Saves and then lets the close continue; No closes without saving.
                    this.SaveUserChanges();
                }
                else if (answer == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only notifies subscribers; the hosted editor's pending edits are left as they are.
            if (this.CancelClicked != null)
            {
                this.CancelClicked(this, new EventArgs());
            }
        }

        #endregion
    }
}
