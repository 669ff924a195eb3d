/*
 * Coordinates one dashboard session: the constructor checks the license for the edition, wires the
 * docking host, board events, config-file tracking, the XML reader and writer and the board
 * context menu, then runs a startup load. That load opens either the board recorded as current or,
 * when a nonzero XmlId is passed in the arguments, a board identified by that id; if either fails
 * it falls back to an empty board. Load, new, save and save-as requests from the UI pass through
 * here, which offers to save unsaved changes, keeps ConfigInfo.ConfigFile, IsBoardNewAndUnSaved
 * and IsDashboardDirty in step, and restarts the autosave timer. Opening settings is gated by the
 * user and password held in the board's account options. For the Standard edition it reads
 * database entries from an INI file and asks for a database login, whose result is copied to every
 * add-in's connection info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using Microsoft.Win32;
using VELLENO.Dashboard.BoardLayout;
using VELLENO.Dashboard.Config;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Dashboard;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.EntryPoint;
using VELLENO.Dashboard.Helpers;
using VELLENO.Dashboard.License;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Reflection;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.VellenoWareIni;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Windows;
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;

namespace VELLENO.Dashboard
{
    /// <summary>
    /// Owns the objects shared by the board window, docking host, settings window and XML reader
    /// and writer, and passes itself to them so they can call back into its load, save and
    /// dirty-state methods.
    /// </summary>
    public class DashboardApp
    {
        /// <summary>
        /// Taken from the entry-point arguments; it decides the licensing path in SetWindowState,
        /// whether the INI file is read and whether the database login runs.
        /// </summary>
        private Edition edition;
        /// <summary>
        /// Set only by SetWindowState; it stays null when license creation fails, and
        /// GetTitleFromLicense then returns "NOLICENSE".
        /// </summary>
        private LicenseInfo licenseInfo;
        public Board board;
        /// <summary>
        /// Created on the first successful ShowSettings and reused afterwards; every later update
        /// goes through a null check, because the window may never have been opened.
        /// </summary>
        public Settings settingsWindow;  // = null;
        private StartupScreen startWindow;
        private Dashboard.Dashboard dashboard;
        private ReadXml readXml;
        /// <summary>
        /// Used for the save prompts and for writing the board file; LoadDashBoard and NewDashBoard
        /// call AskForSavingOfBoard on it before replacing the board.
        /// </summary>
        internal WriteXml WriteXml;
        public Addins Addins;
        private int _attempts = 0; //failed log-on attempts, counted up from zero
        private TranslationSupport ts;
        private DashboardSection section;


        /// <summary>
        /// Holds the current board file path, the database XmlID and the autosave values; a change
        /// of ConfigFile makes the docking host reload its initial layout XML through the handler
        /// wired in the constructor.
        /// </summary>
        internal ConfigInfo ConfigInfo { get; set; }
        public readonly EntryPointArguments EntryPointArguments;
        public bool CallFromCom { get; private set; }
        /// <summary>
        /// Set to true by ShowSettings once the window is shown; while it is true, a repeated
        /// ShowSettings only restores and activates the existing window.
        /// </summary>
        public bool IsSettingsOpen = false;
        /// <summary>
        /// True after NewDashBoard; GetFileToSaveDashboard then shows a save dialog instead of
        /// reusing ConfigInfo.ConfigFile. A successful LoadDashBoard sets it back to false.
        /// </summary>
        public bool IsBoardNewAndUnSaved = false;
        public bool IsDashboardDirty = false;

        /// <summary>
        /// Filled by ReadVellenoWareIni for the Standard edition only and then attached to the
        /// application connection info.
        /// </summary>
        IniInfos iniInfos = new IniInfos();

        /// <summary>
        /// The dashboard object is created before SetWindowState, because a license failure writes
        /// InitializeSuccessfull on it. All later wiring runs only when SetWindowState returns
        /// true.
        /// </summary>
        public DashboardApp(Board board, StartupScreen startWindow, EntryPointArguments arguments, TranslationSupport ts, DashboardSection section, StructsSection structsSection)
        {
            this.edition = arguments.Edition;
            this.board = board;
            EntryPointArguments = arguments;
            dashboard = new Dashboard.Dashboard(arguments); //should realy be here at the top:應該隨時開時保持在最上面
            this.ts = ts;
            this.section = section;

            board.LogLoadTimes("Ende new Dashboard.Dashboard()");

            if( SetWindowState() )
            {
                // The docking host must exist before the handlers below subscribe to it, and
                // before the ConfigFileChanged handler, which calls SetInitialDockingLayoutXml on
                // it.
                dashboard.AddInDocking = new AddInDocking( this.board, this, dashboard, this.ts, section, structsSection );
                dashboard.AddInDocking.PropertyChanged += SetBoardDirty;
                // Lets the board ask whether a pane's add-in is protected; IsViewProtected answers
                // false for panes that have no add-in.
                this.board.IsContainedViewProtected += IsViewProtected;
                // Closing a pane on the board marks its add-in as invisible in the docking host.
                this.board.PaneClosed += dashboard.AddInDocking.OnSetInvisible;
                this.board.LogLoadTimes("Ende new Docking.AddInDocking()");

                this.startWindow = startWindow;

                // ConfigInfo has to exist before StartupProcedure and GetXmlInfosFromDb write
                // ConfigFile and XmlID.
                ConfigInfo = new ConfigInfo( edition );
                ConfigInfo.ConfigFileChanged += () => dashboard.AddInDocking.SetInitialDockingLayoutXml( ConfigInfo.ConfigFile );

                Addins = new Addins(edition, this.ts, structsSection);
                this.board.LogLoadTimes("Ende new Reflection.Addins()");

                // The reader and writer receive this instance and the dashboard, so they are built
                // only after ConfigInfo and the docking host exist, and before StartupProcedure
                // uses them.
                readXml = new ReadXml(this, dashboard, edition, this.ts, section);
                WriteXml = new WriteXml( this, dashboard, this.ts, section );
                //contextmenu enables to close and reopen a dock pane;內容菜單允許關閉和重新打開一個停靠窗格
                AddinMenu.BoardContextMenu.AddContextMenu(this.board, this, dashboard.AddInDocking, EntryPointArguments.BoardIsReadonly, this.ts, section);

                // Loads the startup board; on failure it leaves an empty board and sets
                // board.initialCreationOfDashboardSuccessfull to false instead of throwing.
                StartupProcedure();
				//NOTE: must be called AFTER this.StartupProcedure() hides or shows the config button based dashboard.BoardOptions.ConfigButton;
				this.board.SetConfigButtonSettings(  dashboard.BoardOptions.ConfigButton ); 

                this.board.LogLoadTimes("Ende StartupProcedure()");
            }
        }


        public void LogLoadTimes(string message)
        {
            board.LogLoadTimes(message);
        }


        /// <summary>
        /// Startup order: set a placeholder connection, pick the board source, check the file
        /// structure, build the dashboard, clear the old layout, read the INI file (Standard only),
        /// then apply the XML. Each failure replaces the board with an empty one without a save
        /// prompt and records that startup creation did not succeed.
        /// </summary>
        private void StartupProcedure()
        {
            board.LogLoadTimes("Anfang StartupProcedure()");
            dashboard.AppConnectInfo = new ConnectionInfo(edition, ts)
                                           {
                                               Provider = DataProvider.VELLENO,
                                               ConnectionString = @"",
                                               User = @"",
                                               Password = @"",
                                               ShowAnyIMSwareData = true,
                                               Server = @"",
                                               UseGlobalConnection = true,
                                               ApplyGlobalConnectionChangeForParticipatingAddins = false,
                                               Scheme = @"", SchemePassword = @"", SessionId = 0
                                           }; // if XML is loaded, the ConnectionString will be replaced
            dashboard.AppConnectInfo.CreateCryptAndUi(false); //will be reencrypted with the string of the loaded dashboard file

            // A nonzero XmlId takes the database route, which sets ConfigFile itself. Otherwise
            // the stored current path is loaded, and a false result ends startup here with an
            // empty board.
            if (EntryPointArguments.XmlId != 0) //called from com - with xml_id
                GetXmlInfosFromDb();
            else
                if (readXml.LoadCurrentDashboardPath() == false)
                {
                    NewDashBoard(false);
                    board.initialCreationOfDashboardSuccessfull = false;
                    return;
                }

            // An empty ConfigFile at this point skips all remaining steps, leaving the board as it
            // was prepared above.
            if (ConfigInfo.ConfigFile != "")
            {
                board.LogLoadTimes("Ende readXml.LoadCurrentDashboardPath()");
                // The structure check runs before anything is built from the file, so a malformed
                // file never gets as far as the dashboard objects.
                if (readXml.CheckConfigStructure(true) == false)
                {
                    NewDashBoard(false);
                    board.initialCreationOfDashboardSuccessfull = false;
                }
                else
                {
                    board.LogLoadTimes("Ende readXml.CheckConfigStructure()");
                    if (readXml.CreateDashboardFromConfig(dashboard, startWindow) == false)
                    {
                        NewDashBoard(false);
                        board.initialCreationOfDashboardSuccessfull = false;
                    }
                    else
                    {
                        board.LogLoadTimes("Ende readXml.CreateDashboardFromConfig()");
                        //THIS IS THE POINT TO REMOVE ANY REMAINING DOCKING LAYOUT INFORMATIONS
                        dashboard.BoardOptions.Layout.Clear();

                        // fill iniInfos object
                        if (edition == Edition.Standard)
                        {
                            // Must run before CreateDashboardFromXml, because the login started
                            // from there uses the connection info to which these INI values are
                            // attached.
                            ReadVellenoWareIni();
                            dashboard.AppConnectInfo.IniInfos = iniInfos;
                        }

                        CreateDashboardFromXml();
                    }
                }
            }
        }


        /// <summary>
        /// Sets up a board that is identified by a database XML id instead of a file path.
        /// </summary>
        private void GetXmlInfosFromDb()
        {
            ConfigInfo.XmlID = EntryPointArguments.XmlId;

            // This connection string is built from the scheme name and scheme password, which are
            // used as user and password. The user and password stored in AppConnectInfo below come
            // from the separate User and Password arguments.
            string connString = DataAccess.BuildIMSwareConnectionString(new ConnectionInfo(edition, ts)
                                                                            {
                                                                                Provider = DataProvider.VELLENO,
                                                                                User = EntryPointArguments.Scheme,
                                                                                Password = EntryPointArguments.SchemePassword,
                                                                                Server = EntryPointArguments.DataSource,
                                                                                Scheme = EntryPointArguments.Scheme,
                                                                                SchemePassword = EntryPointArguments.SchemePassword
                                                                            });
            dashboard.AppConnectInfo = new ConnectionInfo(edition, ts)
                                           {
                                               Provider = DataProvider.VELLENO,
                                               ConnectionString = connString, // not encrypted!
                                               User = EntryPointArguments.User,
                                               Password = EntryPointArguments.Password,
                                               Server = EntryPointArguments.DataSource,
                                               UseGlobalConnection = true, ApplyGlobalConnectionChangeForParticipatingAddins = false,
                                               Scheme = EntryPointArguments.Scheme, SchemePassword = EntryPointArguments.SchemePassword,
                                               SessionId = EntryPointArguments.SessionId
                                           };
            dashboard.AppConnectInfo.CreateCryptAndUi(false); //will be reencrypted with the string of the loaded dashboard file   
            // ConfigFile here is a localized label followed by a space and the id, for example the
            // label text then " 42" for XmlID 42, so it is text for display and not a file path.
            ConfigInfo.ConfigFile = ts.Get(section.SectionName, section.Keys.SettingsKeys.UpdateCurrentFileInfoVellenoWare) + " " + ConfigInfo.XmlID;
        }


        /// <summary>
        /// Returns false only when a licensed edition gets no license; the constructor then skips
        /// all wiring.
        /// </summary>
        private bool SetWindowState()
        {
            if (edition == Edition.DashboardBase || edition == Edition.JobOrder)
            {
                // DashboardBase and JobOrder need no license lookup and get a license object built
                // here, valid from DateTime.MinValue to DateTime.MaxValue.
                licenseInfo = new LicenseInfo(true, edition, false, DateTime.MinValue, DateTime.MaxValue, "", "", "", "", "");
                return true;
            }
            else
            {
                LicenseInfo license = new LicenseMethods().CreateLicense(edition);
                // With no license, a message is shown, application shutdown is requested and the
                // dashboard is flagged as not initialized before false is returned.
                if (license == null)
                {
                    MessageBox.Show(GetUIMessages.GetMessage("WindowState", ts, section), "IMSware.Dashboard", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    Application.Current.Shutdown();
                    dashboard.InitializeSuccessfull = false;
                    return false;
                }
                else
                {
                    licenseInfo = license;
                    return true;
                }
            }
        }


        /// <summary>
        /// Applies a checked board file in a fixed order: read the configuration, set the docking
        /// layout, log in to the database for Standard, then let the dashboard refresh itself.
        /// </summary>
        private void CreateDashboardFromXml()
        {
            // Any exception from reading the configuration is caught here, so the layout, the
            // login and the final board update still run afterwards.
            try
            {
                readXml.ReadConfigXml(dashboard, startWindow); // reads ViewTyp
            }
            catch (System.Exception)
            {
            }

            // BoardOptions.Layout was cleared by the callers just before this point, so the layout
            // is set from whatever the configuration read put into it.
            Layout.SetBoardLayout(dashboard.BoardOptions.Layout, board, dashboard.AddInDocking, true);

            if (edition == Edition.Standard) LoginToVellenoDb();

            dashboard.UpdateBoardAfterLoading();
        }


        /// <summary>
        /// load a different xml board; if the path is empty the operator needs to pick a file
        /// </summary>
        /// <param name="createNewBoard"></param>
        /// <param name="saveOld"></param>
        /// <param name="doLoadLayout"></param>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool LoadDashBoard(bool createNewBoard, bool saveOld, bool doLoadLayout, string Path)
        {
            //Handle board save
            bool doLoadBoard = true;
            // The answer to the save prompt decides whether loading goes on: Yes saves using the
            // board's stored autosave settings and aborts the load if that save fails; Cancel
            // aborts; any other answer loads without saving.
            if (saveOld)
            {
                CancelEventArgs e = new CancelEventArgs();
                MessageBoxResult result = WriteXml.AskForSavingOfBoard(AskForSaveType.FromLoad, e);
                if (result == MessageBoxResult.Yes)
                {
                    if (!SaveSettings(new SaveXmlParams
                        {
                            AutosaveActive = Convert.ToBoolean(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveActive]]),
                            AutosaveMinuteInterval =
                                Convert.ToInt32(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveMinuteInterval]]),
                            SilentIfError = false,
                            SilentIfSuccess = true,
                            NeedNewFile = false
                        })) doLoadBoard = false;
                }
                else if (result == MessageBoxResult.Cancel) doLoadBoard = false;
            }
            //Handle loading
            if (doLoadBoard)
            {
                // The busy indicator is cleared at the end of this block on every path that
                // reaches it.
                board.radBusyIndicator.IsBusy = true;
                //choose a new XML
                string inputFile = @"";
                // An empty Path opens a file dialog filtered to *.xml; cancelling the dialog
                // leaves inputFile empty, which is handled by the else branch further down.
                if (Path.Length == 0)
                {
                    OpenFileDialog dlg = new OpenFileDialog
                                             {
                                                 Filter = ts.Get(section.SectionName, section.Keys.Global.FileDialogFilterXml) + "|*.xml"
                                             };
                    Nullable<bool> result = dlg.ShowDialog();
                    if (result == true)
                    {
                        // ... Open document ...
                        inputFile = dlg.FileName;
                    }
                }
                else
                {
                    inputFile = Path;
                }
                if (inputFile != "")
                {
                    // A board loaded from a file is no longer tied to a database XML id.
                    ConfigInfo.XmlID = 0;
                    //backup current file name to allow reconstituting if error with new file
                    string currentXmlFilePath = @"";
                    if (ConfigInfo.ConfigFile != "")
                        currentXmlFilePath = ConfigInfo.ConfigFile;

                    {
                        //load new xml
                        dashboard.InitializeSuccessfull = true;
                        // The reader is given no path argument, so the new path is put into
                        // ConfigInfo.ConfigFile before the check, and InitializeSuccessfull is
                        // reset first so that only this load can turn it false.
                        ConfigInfo.ConfigFile = inputFile;
                        if (readXml.CheckConfigStructure(true) == true)
                        {
                            if (readXml.CreateDashboardFromConfig(dashboard, startWindow) == true)
                            {
                                //THIS IS THE POINT TO REMOVE ANY REMAINING DOCKING LAYOUT INFORMATIONS
                                dashboard.BoardOptions.Layout.Clear();
                                CreateDashboardFromXml();
                                if (doLoadLayout) LoadInitialLayout();
                            }
                            else doLoadBoard = false;
                        }
                        else doLoadBoard = false;

                        // On failure the previous path, which may be empty, is put back; on
                        // success the new path is stored as the current board so the next startup
                        // opens it.
                        if (!dashboard.InitializeSuccessfull || !doLoadBoard)
                        {
                            // Restore the old file name (empty if none) if new is corrupted.
                            ConfigInfo.ConfigFile = currentXmlFilePath;
                        }
                        else WriteXml.WriteCurrentDashboardPath();

                    }
                    // A failed load keeps the board's new and dirty state.
                    if (dashboard.InitializeSuccessfull && doLoadBoard)
                    {
                        IsBoardNewAndUnSaved = false;
                        IsDashboardDirty = false;
                    }
                    if (settingsWindow != null)
                    {
                        settingsWindow.UpdateCurrentFileInInfo();
                        settingsWindow.UpdateConfigUI();
                    }
                }
                else
                {
                    // With no file chosen, createNewBoard gives an empty board and the method
                    // still returns true; otherwise it returns false.
                    if (createNewBoard) NewDashBoard(false);
                    else doLoadBoard = false;
                }
                //Handle autosave
                if (ConfigInfo.AutosaveActive)  //restart the autosave timer
                {
                    // The interval counts whole minutes, for example AutosaveMinuteInterval 5
                    // gives TimeSpan(0, 0, 5, 0, 0), which is five minutes.
                    board.AutosaveTimer.Interval = new TimeSpan(0, 0, ConfigInfo.AutosaveMinuteInterval, 0, 0);
                    board.AutosaveTimerStart();
                }
                else
                {
                    board.AutosaveTimerStop();
                }
                board.radBusyIndicator.IsBusy = false;
            }
            // True when a file was loaded or a new board was made instead; false after Cancel, a
            // failed save, a failed load, or no file chosen without createNewBoard.
            return doLoadBoard;
        }


        /// <summary>
        /// Reads the view type of an add-in element from the first child element whose name is the
        /// presentable "Typ" setting name.
        /// </summary>
        public ViewType GetViewTypeFromXml(XElement xml)
        {
            string viewTypeAsString;
            ViewType view;

            try
            {
                // First throws when no matching child exists, and Enum.Parse throws on a name that
                // is not in ViewType; both end in the catch below.
                viewTypeAsString = xml.Elements().First(e => e.Name == SettingNames.GetPresentableSettingNames()[PresentableSettings.Typ]).Value;
                view = (ViewType)System.Enum.Parse(typeof(ViewType), viewTypeAsString);
            }
            catch (Exception)
            {
                // ViewType.None is the result for every failure, so callers never see an exception
                // from this method.
                view = ViewType.None;
            }
            return view;
        }


        public void LoadInitialLayout()
        {
            dashboard.AddInDocking.LoadInitialLayout();
        }


        /// <summary>
        /// A sender whose Tag is an IViewable opens settings with that add-in selected; any other
        /// FrameworkElement opens settings with no selection; any other sender does nothing.
        /// </summary>
        public void OnSettingsClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ShowSettings((sender as FrameworkElement).Tag as IViewable);
                else
                    ShowSettings((IViewable)null);
        }


        /// <summary>
        /// Shows the login dialog, pre-filled with the stored user name, and grants admin rights
        /// when both user name and password equal the board's account settings. A wrong entry shows
        /// the dialog again by calling itself, until the dialog reports more than two attempts.
        /// </summary>
        private void ShowLogOn()
        {
            VELLENO.Dashboard.Windows.Authentication authenticationDlg = new VELLENO.Dashboard.Windows.Authentication(dashboard.BoardOptions.Account[dashboard.settingNames[DashboardSettings.User]],
                string.Empty, ts, section);
            authenticationDlg.Attempts = _attempts; //read out from member - not dashboard Setting since app session related
            bool? boolResult = authenticationDlg.ShowDialog();
            // A dialog result of false leaves AdminRight unchanged and ends the retries.
            if (boolResult == true || boolResult == null)
            {
                if (dashboard.BoardOptions.Account[dashboard.settingNames[DashboardSettings.User]] == authenticationDlg.UserName &&
                    authenticationDlg.Password == dashboard.BoardOptions.Account[dashboard.settingNames[DashboardSettings.Password]])
                {
                    dashboard.AdminRight = true;
                }
                else
                {
                    // If the dialog leaves Attempts unchanged, a run from zero shows the dialog
                    // with counts 0, 1, 2 and 3, so there are four tries before the counter is
                    // reset and the method returns without rights.
                    if (authenticationDlg.Attempts > 2)
                    {
                        _attempts = 0;
                    }
                    else
                    {
                        _attempts++;
                        ShowLogOn();
                    }
                }
            }
        }


        /// <summary>
        /// Read-only boards never open settings. AdminRight, once granted, is not reset here, so
        /// later calls skip the login.
        /// </summary>
        public void ShowSettings()
        {
            if (!EntryPointArguments.BoardIsReadonly)
            {
                board.radBusyIndicator.IsBusy = true; // context menu will change the Cursor in open new instance
                if (!IsSettingsOpen)
                {
                    // An account marked "false" under Enabled, or an empty stored password, grants
                    // admin rights without showing a login.
                    if (dashboard.BoardOptions.Account[dashboard.settingNames[DashboardSettings.Enabled]] == "false")
                    {
                        dashboard.AdminRight = true;
                    }
                    if ((dashboard.BoardOptions.Account[dashboard.settingNames[DashboardSettings.Password]] == string.Empty))
                    {
                        dashboard.AdminRight = true;
                    }
                    if (dashboard.AdminRight == false)
                    {
                        board.ShowWaitCursor(true);
                        ShowLogOn();
                        board.ShowWaitCursor(false);
                    }
                    if (dashboard.AdminRight == true)
                    {
                        // The window is built only once; later calls show the same instance again.
                        if (settingsWindow == null) settingsWindow = new Settings(this, dashboard, licenseInfo, ts, section);
                        settingsWindow.Show();
                        settingsWindow.AfterInitialShow();
                        IsSettingsOpen = true;
                    }
                }
                else
                {
                    // When settings are already open, a minimized window is restored so that
                    // Activate below brings it forward.
                    if (settingsWindow.WindowState == WindowState.Minimized) settingsWindow.WindowState = WindowState.Normal;
                }
                //activate is necessary, even when this is the program's first window
                if (settingsWindow != null) settingsWindow.Activate();
                board.radBusyIndicator.IsBusy = false;
            }
        }


        /// <summary>
        /// Select is attempted only when a window exists, which is not the case when the board is
        /// read-only or the login failed.
        /// </summary>
        public void ShowSettings(IViewable view)
        {
            ShowSettings();
            if (settingsWindow != null) settingsWindow.SelectAddIn(view);
        }


        /// <summary>
        /// Refreshes the single add-in whose pane raised the click; senders without an IViewable
        /// Tag are ignored.
        /// </summary>
        public void OnRequeryClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                {
                    RefreshAddin((sender as FrameworkElement).Tag as IViewable);
                }
        }


        /// <summary>
        /// Refreshes every add-in hosted by the docking host, one after another.
        /// </summary>
        public void OnRequeryAllClick(object sender, RoutedEventArgs e)
        {
            foreach (IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
            {
                RefreshAddin(addin);
            }
        }


        /// <summary>
        /// The UI settings are validated and stored before the view properties are updated and the
        /// query is re-run. The pending-change flag is cleared last, so SaveUnappliedAddinChanges
        /// will not apply these settings again.
        /// </summary>
        private void RefreshAddin(IViewable addin)
        {
            addin.ValidateAndSaveSettingsFromUI();
            addin.UpdateViewableProperties();
            addin.RequeryView(true);
            addin.SettingsChanged = SettingsChanged.None;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>
        ///     true, wenn Speichern erfolgt ist
        ///     false, wenn der Dateiname fehlt, bzw. ein Dialog mit "Cancel" abgebrochen wurde
        /// </returns>
        public bool SaveSettings(SaveXmlParams parameters)
        {
            // Hands the save to WriteXml; LoadDashBoard and NewDashBoard treat a false result as a
            // reason to stop.
            return WriteXml.SaveSettings(parameters);
        }


        /// <summary>
        /// Passes the save-as request on to WriteXml.
        /// </summary>
        public void SaveDashBoardAs()
        {
            WriteXml.SaveDashBoardAs();
        }


        ///<summary>
        /// use this method from dashboard, because it updates the used layout strings of the panes
        ///THE ONLY WAY TO REALLY SAVE THE DOCKING LAYOUT
        /// it updates BoardOptions.Layout with current LayoutXml
        ///</summary>
        public void SaveDashBoard()
        {
            // Each add-in's ApplicationClosing runs before the writer saves, so whatever the
            // add-ins do there is in place when the file is written.
            CallCloseForAddins();
            WriteXml.SaveDashBoard();
        }


        /// <summary>
        /// Empties the current board after an optional save prompt. Yes saves using the stored
        /// autosave settings, Cancel or a failed save keeps the current board, and any other answer
        /// discards it. Returns whether the board was reset.
        /// </summary>
        public bool NewDashBoard(bool saveCurrent)
        {
            bool doNewDashboard = true;
            if (saveCurrent)
            {
                CancelEventArgs e = new CancelEventArgs();
                MessageBoxResult result = WriteXml.AskForSavingOfBoard(AskForSaveType.FromNew, e);
                if (result == MessageBoxResult.Yes)
                {
                    if (!SaveSettings(new SaveXmlParams
                        {
                            AutosaveActive = Convert.ToBoolean(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveActive]]),
                            AutosaveMinuteInterval =
                                Convert.ToInt32(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveMinuteInterval]]),
                            SilentIfError = false,
                            SilentIfSuccess = true,
                            NeedNewFile = false
                        })) doNewDashboard = false;
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    doNewDashboard = false;
                }
            }
            if (doNewDashboard == true)
            {
                dashboard.Reset();
                // Marks the board as having no file yet, so the next save asks for a file name.
                IsBoardNewAndUnSaved = true;

                // An open settings window drops its add-in selection and refreshes its file and
                // config display to match the empty board.
                if (settingsWindow != null)
                {
                    settingsWindow.SelectAddIn(null);
                    settingsWindow.UpdateCurrentFileInInfo();
                    settingsWindow.UpdateConfigUI();
                }
            }
            return doNewDashboard;
        }


        /// <summary>
        /// Returns the path to save to: a new file name is asked for when the board has never been
        /// saved or needNewFile is set; otherwise ConfigInfo.ConfigFile is returned, which can be
        /// empty.
        /// </summary>
        internal string GetFileToSaveDashboard(bool needNewFile)
        {
            var inputFile = @"";
            //set the file name to save, only if new or another filename requested in ConfigFileSaveAs(-)
            if (IsBoardNewAndUnSaved || needNewFile)
            {
                var dlg = new SaveFileDialog
                               {
                                   AddExtension = true,
                                   DefaultExt = "xml",
                                   Filter = ts.Get(section.SectionName, section.Keys.Global.FileDialogFilterXml) + "|*.xml"
                               }; // Filter files by extension
                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();
                // Process save file dialog box results
                if (result == true)
                {
                    // The extension check ignores case, so "a.XML" stays as it is while "report"
                    // becomes "report.xml".
                    if (!dlg.FileName.ToLower().EndsWith(".xml"))
                    {
                        dlg.FileName = dlg.FileName + ".xml";
                    }
                    // The chosen name becomes the board's config path right away, before the
                    // caller writes anything.
                    ConfigInfo.ConfigFile = dlg.FileName;
                    inputFile = dlg.FileName;
                }
                else inputFile = "Don't save!";
            }
            else inputFile = ConfigInfo.ConfigFile;
            // A cancelled dialog returns the literal text "Don't save!" instead of a path.
            return inputFile;
        }


        /// <summary>
        /// Calls ApplicationClosing on every hosted add-in; SaveDashBoard uses it before writing.
        /// </summary>
        internal void CallCloseForAddins()
        {
            foreach (Contracts.Viewable.IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                addin.ApplicationClosing();
        }

        /// <summary>
        /// Only add-ins whose SettingsChanged is not None get their UI settings validated, stored
        /// and applied to their view properties; nothing is re-queried here.
        /// </summary>
        internal void SaveUnappliedAddinChanges()
        {
            foreach (Contracts.Viewable.IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                if (addin.SettingsChanged != SettingsChanged.None)
                {
                    addin.ValidateAndSaveSettingsFromUI();
                    addin.UpdateViewableProperties();
                }
        }


        // used when settings window is closed
        internal void UpdateRefreshAdornerForAddins()
        {
            // Assigning the property its own value runs its setter again with the current value
            // for every add-in.
            foreach (Contracts.Viewable.IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                addin.ShowRefreshAdorner = addin.ShowRefreshAdorner;
        }


        /// <summary>
        /// Raises a pane's add-in from None to Content only, so a change already recorded with
        /// another kind is not overwritten; panes without an add-in are skipped.
        /// </summary>
        private void SetAddinChanged(RadPane pane)
        {
            Contracts.Viewable.IViewable view = dashboard.AddInDocking.AddInPaneCombinations.GetAddInForPane(pane);
            if (view != null)
                if (view.SettingsChanged == SettingsChanged.None) view.SettingsChanged = SettingsChanged.Content;
        }


        /// <summary>
        /// ignoreLoading true marks the board dirty even while it is loading; false does so only
        /// when board.amLoading is false.
        /// </summary>
        public void SetBoardDirty(bool ignoreLoading)
        {
            if (ignoreLoading) IsDashboardDirty = true;
            else if (board.amLoading == false) IsDashboardDirty = true;
        }


        /// <summary>
        /// Changes raised while board.amLoading is true are ignored, so building a board from a
        /// file does not mark it dirty.
        /// </summary>
        public void SetBoardDirty(object sender, RoutedEventArgs e)
        {
            if (board.amLoading == false) IsDashboardDirty = true;
        }


        private bool IsViewProtected(RadPane pane)
        {
            bool result = false;
            // Panes without an add-in count as unprotected.
            var addin = dashboard.AddInDocking.AddInPaneCombinations.GetAddInForPane(pane);
            if (addin != null)
                result = addin.IsProtected;
            return result;
        }


        /// <summary>
        /// Reads the "databases" INI section and its numbered "database1".."databaseN" sections
        /// into iniInfos. Nothing is read when no INI path is found or the section is absent.
        /// </summary>
        void ReadVellenoWareIni()
        {
            string iniPath = IniFileRoutines.RetrieveSelvoTixIni();
            if (iniPath != "")
            {
                string sectionName = "databases";
                Dictionary<string, Dictionary<string, string>> contents = IniFileRoutines.ReadSection(iniPath, sectionName);
                if (contents.ContainsKey(sectionName))
                {
                    // "Databases" holds names separated by ';'; without that key the list stays
                    // empty and no numbered sections are read.
                    string[] databases = new string[0];
                    if (contents[sectionName].ContainsKey("Databases"))
                        databases = contents[sectionName]["Databases"].Split(Convert.ToChar(";"));
                    // The server text field is shown only for the exact value "on".
                    if (contents[sectionName].ContainsKey("ServerName"))
                        iniInfos.ShowServerTextField = ((contents[sectionName]["ServerName"] == "on") ? true : false);
                    if (contents[sectionName].ContainsKey("Current"))
                    {
                        // The Current name is matched against the list without regard to case, and
                        // -1 remains when no name matches; for Databases "PROD;TEST" and Current
                        // "test" the result is 1.
                        iniInfos.CurrentServer = -1;
                        for (int db = 0; db < databases.Count(); db++)
                        {
                            if (databases[db].ToUpper() == contents[sectionName]["Current"].ToUpper())
                                iniInfos.CurrentServer = db;
                        }
                    }
                    string database = "database";
                    // Section databaseN belongs to the list entry at index N-1, so for "PROD;TEST"
                    // the sections database1 and database2 are read.
                    for (int db = 1; db <= databases.Count(); db++)
                    {
                        Dictionary<string, Dictionary<string, string>> databaseContents = IniFileRoutines.ReadSection(iniPath, database + db.ToString());
                        if (databaseContents.ContainsKey(database + db.ToString()))
                        {
                            DatabaseInfo info = new DatabaseInfo();
                            if (databaseContents[database + db.ToString()].ContainsKey("ServerName"))
                            {
                                // Counting the characters of a string tests whether it is
                                // non-empty.
                                if (Enumerable.Count(databaseContents[database + db.ToString()]["ServerName"]) > 0)
                                {
                                    iniInfos.ServerAliases.Add(databases[db - 1], databaseContents[database + db.ToString()]["ServerName"]);
                                    info.ServerName = databaseContents[database + db.ToString()]["ServerName"];
                                }
                                else
                                {
                                    // An empty ServerName makes the alias point to the database
                                    // name itself. When the key is missing entirely, no alias is
                                    // added and the info keeps no server name.
                                    iniInfos.ServerAliases.Add(databases[db - 1], databases[db - 1]);
                                    info.ServerName = databases[db - 1];
                                }
                            }
                            if (databaseContents[database + db.ToString()].ContainsKey("LogId") && Enumerable.Count(databaseContents[database + db.ToString()]["LogId"]) > 0)
                                info.LogId = databaseContents[database + db.ToString()]["LogId"];
                            if (databaseContents[database + db.ToString()].ContainsKey("LogPassword") && Enumerable.Count(databaseContents[database + db.ToString()]["LogPassword"]) > 0)
                                info.LogPassword = databaseContents[database + db.ToString()]["LogPassword"];
                            // Every numbered section that exists adds one entry, even when it has
                            // no ServerName, LogId or LogPassword.
                            iniInfos.DatabaseInfos.Add(info);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the server to log in to: the global server when the application provider is
        /// VELLENO; otherwise the first add-in with a VELLENO provider, its own connection and a
        /// non-empty server; otherwise "".
        /// </summary>
        private string IsThereAnyDataProviderVelleno()
        {
            string serverName = "";
            if (dashboard.AppConnectInfo.Provider == DataProvider.VELLENO)
                serverName = dashboard.AppConnectInfo.Server;
            else
            {
                foreach (Contracts.Viewable.IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                {
                    if ((addin.AddinConnectionInfo.Provider == DataProvider.VELLENO) && (addin.AddinConnectionInfo.UseGlobalConnection == false))
                        if ((addin.AddinConnectionInfo.Server != null) && (Enumerable.Count(addin.AddinConnectionInfo.Server) > 0))
                        {
                            serverName = addin.AddinConnectionInfo.Server;
                            break;
                        }
                }
            }
            return serverName;
        }


        private void LoginToVellenoDb()
        {
            //what do we do with additional connections?
            //dashboard has only here the connectioninfo from the dashboard
            string server = IsThereAnyDataProviderVelleno();
            // An empty server means no VELLENO connection is in use, so no login dialog is shown.
            if (server != "")
            {
                // The struct section texts are filled with defaults and then read, before the
                // login dialog that uses them is created.
                StructsSection structsSection = new StructsSection(ts.culture);
                ts.FillWithDefaults(structsSection.SectionName, structsSection.GetDefaults());
                ts.ReadSection(structsSection.SectionName, false);

                // Topmost keeps the dialog in front of the startup screen while it is modal.
                IMSwareLogin login = new IMSwareLogin(dashboard.AppConnectInfo, ts, structsSection);
                login.Topmost = true; // to avoid having this dialog hidden behind StartupScreen
                login.ShowDialog();
                if (login.DialogResult == true)
                {
                    // After a confirmed login, the encryption helper is rebuilt from a connection
                    // string built from the current application connection info.
                    dashboard.AppConnectInfo.CryptTools = new CryptTools(DataAccess.BuildIMSwareConnectionString(dashboard.AppConnectInfo), DataProvider.VELLENO, false);
                    dashboard.AppConnectInfo.ShowAnyIMSwareData = true;
                    // Each add-in gets the login's data flag, user and password in both its global
                    // and its own connection info, whether or not it uses the global connection.
                    foreach (Contracts.Viewable.IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                    {
                        addin.AddinGlobalConnectionInfo.ShowAnyIMSwareData = dashboard.AppConnectInfo.ShowAnyIMSwareData;
                        addin.AddinGlobalConnectionInfo.User = dashboard.AppConnectInfo.User;
                        addin.AddinGlobalConnectionInfo.Password = dashboard.AppConnectInfo.Password;
                        addin.AddinConnectionInfo.ShowAnyIMSwareData = dashboard.AppConnectInfo.ShowAnyIMSwareData;
                        addin.AddinConnectionInfo.User = dashboard.AppConnectInfo.User;
                        addin.AddinConnectionInfo.Password = dashboard.AppConnectInfo.Password;
                    }
                }
                else
                {
                    // A cancelled login hides the data for the application and for every add-in by
                    // setting ShowAnyIMSwareData to false.
                    dashboard.AppConnectInfo.ShowAnyIMSwareData = false;
                    foreach (Contracts.Viewable.IViewable addin in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                    {
                        addin.AddinGlobalConnectionInfo.ShowAnyIMSwareData = dashboard.AppConnectInfo.ShowAnyIMSwareData;
                        addin.AddinConnectionInfo.ShowAnyIMSwareData = dashboard.AppConnectInfo.ShowAnyIMSwareData;
                    }
                }
            }
        }


        /// <summary>
        /// Starts the default browser displaying the ADH manual
        /// </summary>
        public void ShowHandbook()
        {
            try
            {
                // The manual is looked up in the Online_BHB folder next to the executing assembly.
                string directory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string filePath = directory + @"\Online_BHB\Default.htm";
                // Process.Start opens the .htm file with the program associated with that file
                // type; any exception, for example a missing file, is caught and nothing is shown.
                Process.Start(filePath);
            }
            catch (Exception)
            {
                ;
            }
        }


        /// <summary>
        /// Builds the suffix for the window title from the license.
        /// </summary>
        public string GetTitleFromLicense()
        {
            string title = "";
            if (licenseInfo == null)
                return "NOLICENSE";
            else
            {
                // Editions other than Standard get an empty suffix.
                if (licenseInfo.Edition == Edition.Standard)
                {
                    // A full Standard license shows " - " followed by the company; a trial shows
                    // an English notice for culture EN-GB or EN_GB in any case, and a German
                    // notice for all other cultures.
                    if (licenseInfo.IsTrial == false)
                        title = " - " + licenseInfo.Company;
                    else
                    {
                        if (ts.culture.ToUpper().Equals("EN-GB") || ts.culture.ToUpper().Equals("EN_GB"))
                            title = " - UNLICENSED VERSION";
                        else
                            title = " - NICHT LIZENZIERTE VERSION";
                    }
                }
                return title;
            }
        }
    }
}
