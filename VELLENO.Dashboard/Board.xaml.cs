/*
 * Main dashboard window. The constructor registers a process-wide unhandled-exception handler and
 * builds the DashboardApp that owns config, saving and add-ins. When a license is present, it also
 * adorns the board with a config button and sets up the autosave timer. After the content renders,
 * the initial docking layout is loaded once, with amLoading raised so docking events must not
 * fire. Mouse handlers route clicks to the config-button adorner, which exists only for writable
 * boards. Closing offers to save and closes the add-ins and the settings window unless the close
 * is cancelled.
 */
namespace VELLENO.Dashboard
{
    /// <summary>
    /// Interaction logic for Board.xaml
    /// </summary>
    using System;
    using System.Linq;

    //Std-assemblies
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Windows.Media;
    using System.Windows.Threading;

    //Telerik-assemblies
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Docking;

    //VELLENO-assemblies
    using AddinMenu;
    using Structs.Design;

    //Local VELLENO-modules   
    using VELLENO.Dashboard.Dashboard;
    using VELLENO.Dashboard.Localization;
    using VELLENO.Dashboard.EntryPoint;
    using Contracts.Viewable;
    using Windows;
    using Docking;
    using Adorner;
    using VELLENO.Dashboard.Config;
    using Structs.Localization;
    using VELLENO.SelvoTix.MLS;
    using System.Runtime.InteropServices;

    public partial class Board : Window
    {

        #region members

        /// <summary>
        /// Created in the constructor; owns the config info, XML writer, add-ins and settings
        /// window that the handlers below call into.
        /// </summary>
        private DashboardApp App;

        /// <summary>
        /// Cursor to restore after a wait cursor; set from the window's cursor right after
        /// InitializeComponent.
        /// </summary>
        private Cursor oldCursor;

        /// <summary>
        /// Ticks every AutosaveMinuteInterval minutes and writes a silent temp-file save; created
        /// only when a license is present.
        /// </summary>
        public DispatcherTimer AutosaveTimer;

        /// <summary>
        /// Draws and hit-tests the config button adorner; stays null for read-only boards, which is
        /// why each mouse handler checks it.
        /// </summary>
        private ConfigButtonHandler configButtonHandler;

        //  entry point of VELLENO.Dashboard application 
        private readonly EntryPointArguments entryPointArguments;

        private VELLENO.SelvoTix.MLS.TranslationSupport ts;

        private DashboardSection section;

        #endregion

        #region public methods

        #region constructors

        /// <summary>
        /// Win32 SetFocus: gives keyboard focus to the given window handle and returns the handle
        /// that had focus before.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        internal static extern IntPtr SetFocus(IntPtr hwnd);

        public Board(StartupScreen startWindow , EntryPointArguments arguments, TranslationSupport ts, DashboardSection section, StructsSection secStructs)
        {
            int anAutosaveMinuteInterval;

            // Timing marks do nothing unless doTheLogging is true.
            LogLoadTimes("Start" + DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond);

            // Registered before anything else, so a crash anywhere later in the AppDomain shows a
            // message and shuts the application down.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionEventHandler;
            entryPointArguments = arguments;
            this.ts = ts;
            this.section = section;
            // A zero handle means no owner window was passed; owner then stays null.
            if (arguments.OwnerHandle != 0)
                owner = new IntPtr(arguments.OwnerHandle);

            // Any exception during setup is shown in a message box instead of propagating, so the
            // window is still constructed and amLoading is still cleared below.
            try
            {
                InitializeComponent();
                Title = ts.Get(this.section.SectionName, this.section.Keys.Global.ApplicationTitle) + " " + arguments.Edition.ToString();
                LogLoadTimes("Ende InitializeComponent");

                oldCursor = this.Cursor;

                // The handler needs the dock manager and the adorner image resource, so it has to
                // follow InitializeComponent.
                if (!entryPointArguments.BoardIsReadonly)
                    configButtonHandler = new ConfigButtonHandler(DashboardDockManager, (ImageBrush)Resources["AdornerButtonImage"]);


                App = new DashboardApp(this, startWindow, arguments, ts, section, secStructs);

                // no license, no start AND show nothing
                if (App.GetTitleFromLicense() != "NOLICENSE")
                {
                    // Reached only with a license: the license title is appended, and the adorner,
                    // autosave timer and COM sizing below are set up; with NOLICENSE none of them
                    // are.
                    Title += App.GetTitleFromLicense();
                    LogLoadTimes("Ende new VELLENO.Dashboard.DashboardApp");

                    AdornBoard();

                    #region Setup AutoSaver
                    AutosaveTimer = new DispatcherTimer();
                    AutosaveTimer.Tick += AutosaveTimer_Elapsed;
                    anAutosaveMinuteInterval = App.ConfigInfo.AutosaveMinuteInterval;
                    // The interval is whole minutes from the config, e.g. 5 gives a 00:05:00 tick;
                    // the timer exists even when autosave is off, so closing and autosave can read
                    // its interval and enabled state.
                    this.AutosaveTimer.Interval = new TimeSpan(0, anAutosaveMinuteInterval, 0); // new TimeSpan(H,M,S)

                    // A zero or negative interval, or an inactive autosave, leaves the timer
                    // stopped.
                    if ((anAutosaveMinuteInterval) > 0 && App.ConfigInfo.AutosaveActive)
                    {
                        AutosaveTimerStart();
                    }
                    #endregion Setup AutoSaver

                    // maximize-functionality works on an entire screen (hides taskbar)
                    if (entryPointArguments.CallFromCom)
                    {
                        // Sized to 70% of the primary screen instead, e.g. 1920x1080 gives
                        // 1344x756.
                        this.WindowState = System.Windows.WindowState.Normal;
                        this.Width = SystemParameters.PrimaryScreenWidth * 0.7;
                        this.Height = SystemParameters.PrimaryScreenHeight * 0.7;
                    }
                }
            }
            catch (Exception exc)
            {
                // The inner exception's message is added when there is one, followed by the method
                // that threw.
                if (exc.InnerException == null)
                    MessageBox.Show(exc.Message + "\n\n" + exc.TargetSite, "", MessageBoxButton.OK);
                else
                    MessageBox.Show(exc.Message + "\n\n" + exc.InnerException.Message + "\n\n" + exc.TargetSite, "", MessageBoxButton.OK);
            }

            amLoading = false; //ab dieser stelle dürfen Docking-Ereignisse ausgelöst werden!
            LogLoadTimes("Ende Konstruktor");
        }



        #endregion constructors

        // Autosave methods
        public void AutosaveTimerStop()
        {
            AutosaveTimer.Stop();
        }

        public void AutosaveTimerStart()
        {
            AutosaveTimer.Start();
        }

        private void AutosaveTimer_Elapsed(object sender, EventArgs e)
        {
            // The path is the temp folder plus the config file name without its extension plus
            // _Temp.xml, e.g. config Sales.xml gives Sales_Temp.xml in the temp folder; it is
            // stored in ConfigInfo before saving.
            App.ConfigInfo.AutosaveFilePath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileNameWithoutExtension(App.ConfigInfo.ConfigFile) + "_Temp.xml";

            // Silent on both success and error, so a background save pops no dialog; the interval
            // and active state are read back from the timer itself.
            SaveXmlParams autosaveParams = new SaveXmlParams
            {
                SilentIfError = true,
                SilentIfSuccess = true,
                NeedNewFile = false,
                AutosaveFilePath = App.ConfigInfo.AutosaveFilePath,
                AutosaveActive = AutosaveTimer.IsEnabled,
                AutosaveMinuteInterval = (int)AutosaveTimer.Interval.TotalMinutes
            };

            App.WriteXml.SaveSettings(autosaveParams);
            App.WriteXml.WriteCurrentDashboardPath();

            // If the settings window is open, it refreshes its recent-dashboards list and autosave
            // buttons to reflect this save.
            if (App.settingsWindow != null)
                App.settingsWindow.RefreshLastDashboardsAndAutosaveButtons();
        }

        // to adorn the board with the config-button
        private void AdornBoard()
        {
            // Read-only boards have no config button handler, so both steps are skipped.
            if (!entryPointArguments.BoardIsReadonly)
            {
                configButtonHandler.AdornBoard();
                App.UpdateRefreshAdornerForAddins();
            }
        }

        public void SetConfigButtonSettings(Dictionary<string, string> settings)
        {
            // The Y offset is the title's height plus its top and bottom margins, e.g. 30 + 5 + 5
            // gives 40, or 0 when the title is collapsed.
            if (!entryPointArguments.BoardIsReadonly)
                configButtonHandler.ApplyConfigButtonSettings(settings, (txtTitel.Visibility == Visibility.Collapsed ? 0 : (int)(txtTitel.ActualHeight + txtTitel.Margin.Top + txtTitel.Margin.Bottom)));
        }

        // Adorner Button Selection und Click-States
        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Adorner opacity follows the pointer position relative to the sender.
            if (sender is System.Windows.UIElement)
                if (configButtonHandler != null)
                    configButtonHandler.UpdateAdornerOpacity(e.GetPosition((System.Windows.UIElement)sender));
        }

        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Settings open only when the release counts as an adorner button click; the press
            // position was recorded in Window_MouseLeftButtonDown.
            if (configButtonHandler != null)
                if (configButtonHandler.IsAdornerButtonClicked(e.GetPosition((System.Windows.UIElement)sender)))
                    App.ShowSettings();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press position so the button-up handler can decide whether this was a
            // click on the adorner.
            if (configButtonHandler != null)
                configButtonHandler.SetLastWindow_MouseLeftButtonDownState(e.GetPosition((System.Windows.UIElement)sender));
        }


        #region busy indicator

        /// <summary>
        /// Remembers the original cursor once, so repeated wait calls still restore the cursor from
        /// before the first one. The window's default null cursor is remembered as the arrow.
        /// </summary>
        public void ShowWaitCursor(bool wait)
        {
            if (oldCursor == null)
                oldCursor = this.Cursor ?? Cursors.Arrow;

            if (oldCursor != null)
            {
                if (wait)
                    this.Cursor = Cursors.Wait;
                else
                    this.Cursor = oldCursor;
            }
        }

        #endregion busy indicator

        #endregion

        #region private methods

        /// <summary>
        /// Handles exceptions no code caught. It shows the message, or the inner message when
        /// present, under the translated fatal-error caption, then shuts the application down.
        /// </summary>
        private void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                Exception e = (Exception)args.ExceptionObject;
                if (e != null)
                {
                    if (e.InnerException == null)
                        MessageBox.Show(e.Message + "\n\n" + e.TargetSite + "\n\n", ts.Get(section.SectionName, section.Keys.BoardKeys.FatalError) + e.Message, MessageBoxButton.OK);
                    else
                        MessageBox.Show(e.InnerException.Message + "\n\n" + e.TargetSite + "\n\n", ts.Get(section.SectionName, section.Keys.BoardKeys.FatalError) + e.Message, MessageBoxButton.OK);


                }
            }
            finally
            {
                // In finally, so shutdown happens even if building or showing the message box
                // throws.
                Application.Current.Shutdown();
            }
        }

        //event handler,wich is started only, when trying to close the board via clicking the x-Button.
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Read-only boards close without a save prompt and without close calls to the add-ins.
            if (!entryPointArguments.BoardIsReadonly)
            {
                bool saveDash = false;
                //AskForSaving
                if (App.WriteXml != null)
                {
                    // Unapplied add-in changes are taken over before the board is saved; the
                    // add-ins are closed below, once the closing goes ahead.
                    MessageBoxResult dashSave = App.WriteXml.AskForSavingOfBoard(AskForSaveType.FromClose, e);

                    if (dashSave == MessageBoxResult.Yes)
                    {
                        saveDash = true;
                        App.SaveUnappliedAddinChanges();
                    }
                }

                if (saveDash)
                {
                    // Not silent on error, so a failed save is reported to the user before the
                    // exit question below.
                    SaveXmlParams saveParams = new SaveXmlParams
                    {
                        SilentIfError = false,
                        SilentIfSuccess = true,
                        NeedNewFile = false,
                        AutosaveFilePath = null,
                        AutosaveActive = AutosaveTimer.IsEnabled,
                        AutosaveMinuteInterval = (int)AutosaveTimer.Interval.TotalMinutes
                    };

                    bool isSaved = App.SaveSettings(saveParams);

                    // If the save failed, the user is asked whether to exit anyway; No, the
                    // default button, cancels the close.
                    if(!isSaved)
                        if (MessageBox.Show(ts.Get(section.SectionName, section.Keys.BoardKeys.ExitAppQuestion), ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.YesNo, MessageBoxImage.Hand, MessageBoxResult.No) == MessageBoxResult.No)
                        {
                            //not close, cancel Closing
                            e.Cancel = true;
                        }
                }

                // call Close on all ADDINs
                if (App.WriteXml != null && !e.Cancel)
                    App.CallCloseForAddins();
            }

            // Runs for read-only boards too, and only when the close was not cancelled.
            if ((App.IsSettingsOpen || App.settingsWindow != null)  && e.Cancel == false )
            {
                App.settingsWindow.CallFromBoard = true;
                App.settingsWindow.Close();
            }
        }

        /// <summary>
        /// Supplied from outside; PreviewClose calls it without a null check, so it has to be set
        /// before a pane can be closed.
        /// </summary>
        public Func<RadPane, bool> IsContainedViewProtected;

        private void DashboardDockManager_PreviewClose(object sender, Telerik.Windows.Controls.Docking.StateChangeEventArgs e)
        {
            // Only the first pane of the close request is checked; setting Handled keeps a
            // protected pane open after the notice.
            if (e.Panes.Count() > 0)
                if (IsContainedViewProtected(e.Panes.First()))
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Docking.AddinCantBeSetInvisible), ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Information);

                    e.Handled = true;
                }
        }
        #endregion private methods

        #region Events

        /// <summary>
        /// Raised after a pane has closed, with the first closed pane as sender and null event
        /// args; the raise has no null check, so a subscriber must be attached.
        /// </summary>
        public event RoutedEventHandler PaneClosed;

        private void DashboardDockManager_Close(object sender, StateChangeEventArgs e)
        {
            if (e.Panes.Count() > 0)
                PaneClosed(e.Panes.First(), null);
        }

        /// <summary>
        /// Public so code outside this window can read it; it is true during construction and while
        /// the initial layout loads.
        /// </summary>
        public bool amLoading = true;
        /// <summary>
        /// Gates the initial layout load in Window_ContentRendered; starts true.
        /// </summary>
        public bool initialCreationOfDashboardSuccessfull = true;
        #endregion events

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (initialCreationOfDashboardSuccessfull)
            {
                LogLoadTimes("Start Window_ContentRendered");

                // the initial layout is only loaded once
                amLoading = true; //außerdem dürfen in diesem bereich keine docking events auslösen
                // The layout loads here, after the window content has rendered, not in the
                // constructor.
                App.LoadInitialLayout();
                amLoading = false; //ab dieser stelle dürfen Docking-Ereignisse ausgelöst werden!

                LogLoadTimes("Ende Window_ContentRendered");
            }
            // The config button offset uses the title's rendered height, so it is applied after
            // rendering; the formula matches SetConfigButtonSettings.
            if (configButtonHandler != null)
                    configButtonHandler.ApplyConfigButtonYOffset(txtTitel.Visibility == Visibility.Collapsed ? 0 : (int)(txtTitel.ActualHeight + txtTitel.Margin.Top + txtTitel.Margin.Bottom));
        }

        private void Window_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            
        }

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key) 
            {
                // F1 opens the handbook on key release.
                case Key.F1:
                    App.ShowHandbook();
                break;
            }
        }


        /// <summary>
        /// Window handle of the host, taken from the entry arguments; null when none was given.
        /// </summary>
        IntPtr? owner = null;
        /// <summary>
        /// Reference time for LogLoadTimes; set when the Board instance is created.
        /// </summary>
        DateTime startTime = DateTime.Now;
        bool doTheLogging = false;

        /// <summary>
        /// Appends a line with the label, a tab and the milliseconds since startTime to loading.txt
        /// in the current working directory, e.g. "Ende Konstruktor\t842.5".
        /// </summary>
        public void LogLoadTimes(string method)
        {
            if (doTheLogging)
            {
                System.IO.StreamWriter sw = System.IO.File.AppendText("loading.txt");
                sw.WriteLine(method + "\t" + (DateTime.Now - startTime).TotalMilliseconds);
                sw.Flush();
                sw.Close();
            }
        }

        #region log all keys in all namespaces
        /// <summary>
        /// Dumps the keys and values of the dashboard, structs and contracts namespaces and of each
        /// add-in namespace through the translation support.
        /// </summary>
        private void LogTranslationKeys() {

            // for testing: log all keys in all namespaces
            ts.LogKeyValues("Dashboard");
            ts.LogKeyValues("Dashboard.Structs");
            ts.LogKeyValues("Dashboard.Contracts.Presentable");

            // ADDIN - resx - key names
            ts.LogKeyValues("Dashboard.Addin.Area");
            ts.LogKeyValues("Dashboard.Addin.Bar");
            ts.LogKeyValues("Dashboard.Addin.Bubble");
            ts.LogKeyValues("Dashboard.Addin.CandleStick");
            ts.LogKeyValues("Dashboard.Addin.DataFilter");
            ts.LogKeyValues("Dashboard.Addin.DotMatrix");
            ts.LogKeyValues("Dashboard.Addin.Gauge");
            ts.LogKeyValues("Dashboard.Addin.Line");
            ts.LogKeyValues("Dashboard.Addin.Map");
            ts.LogKeyValues("Dashboard.Addin.Picture");
            ts.LogKeyValues("Dashboard.Addin.Pie");
            ts.LogKeyValues("Dashboard.Addin.Pyramide");
            ts.LogKeyValues("Dashboard.Addin.Table");
            ts.LogKeyValues("Dashboard.Addin.Text");
            ts.LogKeyValues("Dashboard.Addin.TrafficLight");
            ts.LogKeyValues("Dashboard.Addin.Video");
            ts.LogKeyValues("Dashboard.Addin.WebSite");
        }
        #endregion 

    }
}
