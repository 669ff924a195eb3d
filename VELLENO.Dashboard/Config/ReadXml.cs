/*
 * Loads a dashboard's XML configuration and applies it to the running app and to a dashboard
 * object. LoadCurrentDashboardPath first reads a small file in the user's app-data folder that
 * names the active configuration file, the autosave path and the recently used boards.
 * CheckConfigStructure then parses the board configuration into boardDoc, either from a database
 * row when ConfigInfo.XmlID is nonzero or from that file. CreateDashboardFromConfig and
 * ReadConfigXml act only on boardDoc, so they must run after it is loaded. Failures are reported
 * through bool results, InitializeSuccessfull flags on this object and the dashboard, message
 * boxes, and some thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Windows;
using VELLENO.Dashboard.Dashboard;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Windows;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.BoardLayout;
using VELLENO.Dashboard.FactoryView;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.SelvoTix.MLS;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Windows.Threading;
using System.Security.Cryptography;
using VELLENO.Dashboard.Helpers;

namespace VELLENO.Dashboard.Config
{
    /// <summary>
    /// This class is for the XML configuration
    /// 
    /// It parses the different subsections and fills the relating properties.
    /// </summary>
    internal class ReadXml
    {
        /// <summary>
        /// Edition gates behaviour further down: Viewer leaves AutosaveActive alone, and Express
        /// stops loading add-ins after four.
        /// </summary>
        private Edition edition;
        /// <summary>
        /// Parsed board configuration set by CheckConfigStructure; CheckConfigConnect and
        /// ReadConfigXml skip their reading while it is still null.
        /// </summary>
        private XDocument boardDoc = null;
        private DashboardApp app;
        private Dashboard.Dashboard dashboard;
        /// <summary>
        /// Starts true and is cleared only by LoadCurrentDashboardPath; the other methods report
        /// failure through dashboard.InitializeSuccessfull instead.
        /// </summary>
        public bool InitializeSuccessfull = true;
        private TranslationSupport ts;
        private DashboardSection section;

        /// <summary>
        /// Only stores the references; no file, database or UI work happens until the methods are
        /// called.
        /// </summary>
        public ReadXml(DashboardApp app, Dashboard.Dashboard dashboard, Edition edition, TranslationSupport ts, DashboardSection section)
        {
            this.edition = edition;
            this.app = app;
            this.dashboard = dashboard;
            this.ts = ts;
            this.section = section;
        }

        #region Methods

        /// <summary>
        /// This method fills the XDocument for the config
        /// </summary>
        public bool LoadCurrentDashboardPath()
        {
            // Create path
            var appDataPath = Paths.GetUsersAppdataPath() + "\\";

            // Populate ConfigInfo.
            app.ConfigInfo.currentDir = appDataPath;
            // currentDir ends in a backslash, so simple concatenation forms the full path; both
            // values are set before the read, so they hold even when reading fails.
            app.ConfigInfo.currentFile = appDataPath + "CurrentDashboard.xml";

            XDocument currentDocument = null;

            // Every failure handled here returns false with InitializeSuccessfull cleared and no
            // message; exception types other than the three caught below, such as
            // UnauthorizedAccessException, reach the caller.
            try
            {
                // Read file from disk
                using (var reader = new XmlTextReader(app.ConfigInfo.currentFile))
                {
                    // With no resolver the reader fetches no external DTDs or entities while
                    // parsing.
                    reader.XmlResolver = null;
                    // MoveToContent skips the declaration, comments and whitespace so
                    // XDocument.Load starts at the root element.
                    reader.MoveToContent();
                    currentDocument = XDocument.Load(reader);
                }

                // A file without ActiveDashboard goes to the throw in the else branch and ends as
                // a false result.
                if (currentDocument.Root.Element("ActiveDashboard") != null)
                {
                    // ConfigFile is overwritten before its emptiness check, so an empty
                    // ActiveDashboard still leaves ConfigFile empty when false is returned.
                    app.ConfigInfo.ConfigFile = currentDocument.Root.Element("ActiveDashboard").Value;
                    // AutosaveFilePath is optional; when absent, the value already in ConfigInfo
                    // is kept.
                    if (currentDocument.Root.Element("AutosaveFilePath") != null)
                        if (currentDocument.Root.Element("AutosaveFilePath").Value != null)
                            app.ConfigInfo.AutosaveFilePath = currentDocument.Root.Element("AutosaveFilePath").Value;

                    // Cleared whether or not LastDashboards exists, so the queue afterwards holds
                    // only what this file lists.
                    app.ConfigInfo.LastDashboards.Clear();
                    if (currentDocument.Root.Element("LastDashboards") != null)
                    {
                        // Only the first LastDashboards element is used; the text of each child,
                        // whatever its name, is queued in document order, oldest first.
                        var element = currentDocument.Root.Elements("LastDashboards").Select(ele => ele).First();

                        foreach (var child in element.Elements())
                        {
                            app.ConfigInfo.LastDashboards.Enqueue(child.Value.ToString());
                        }
                    }

                    // This check runs after LastDashboards has been refilled, so an empty
                    // ConfigFile still changes the recent list before false is returned.
                    if (app.ConfigInfo.ConfigFile == null || app.ConfigInfo.ConfigFile == "")
                        throw new InvalidOperationException();

                    return true;
                }
                else
                {
                    throw new InvalidOperationException();
                }

            }
            catch (XmlException)
            {
                InitializeSuccessfull = false;
                return false;
            }
            catch (InvalidOperationException)
            {
                InitializeSuccessfull = false;
                return false;
            }
            catch (FileNotFoundException)
            {
                InitializeSuccessfull = false;
                return false;
            }
        }

        /// <summary>
        /// Fills boardDoc from the database when XmlID is nonzero, else from ConfigFile.
        /// showMessage only controls whether a message box appears; the result is false either way.
        /// Database-branch failures leave as DataException, which none of the outer handlers catch,
        /// so they reach the caller. If the query returns no row, true is still returned and
        /// boardDoc keeps its earlier value.
        /// </summary>
        public bool CheckConfigStructure(bool showMessage)
        {
            try
            {
                // Dashboard xml read from db...
                if (app.ConfigInfo.XmlID != 0)
                {
                    try
                    {
                        // The using block closes the connection when the loop ends or an exception
                        // leaves it.
                        using (OracleConnection con = new OracleConnection(dashboard.AppConnectInfo.ConnectionString))
                        {

                            // :dsh_idparam is a bind variable, so the id is passed as a value
                            // rather than spliced into the SQL text.
                            string SQLString = "select xml_config from dsh_main where id = :dsh_idparam";

                            OracleCommand Cmd = new OracleCommand(SQLString, con);
                            // The parameter name omits the colon used in the SQL text; Oracle
                            // binding matches it by name.
                            OracleParameter DSHID = new OracleParameter("dsh_idparam", OracleType.Number);

                            DSHID.Direction = ParameterDirection.Input;
                            DSHID.Value = app.ConfigInfo.XmlID;

                            Cmd.Parameters.Add(DSHID);
                            con.Open();

                            OracleDataReader reader = Cmd.ExecuteReader();


                            // Each row read overwrites boardDoc and the saved file, so with
                            // several rows the last one wins.
                            while (reader.Read())
                            {
                                // The column's string form is parsed as XML, with external
                                // resolution disabled as in the file branch.
                                StringReader sr = new StringReader(reader.GetValue(0).ToString());
                                XmlTextReader txtReader = new XmlTextReader(sr);
                                txtReader.XmlResolver = null;
                                boardDoc = XDocument.Load(txtReader);

                                // save as docking.xml in user's folder
                                string targetFile = app.ConfigInfo.ConfigFile;
                                // overwrite targetfile with files from user folder
                                app.ConfigInfo.ConfigFile = Paths.GetUsersAppdataPath() + Path.DirectorySeparatorChar + "docking.xml";
                                // ConfigFile now points at the local docking.xml copy, so later
                                // messages, the recent-dashboards list and saves use that path,
                                // not the previous one.
                                boardDoc.Save(app.ConfigInfo.ConfigFile);

                            }

                        }

                    }
                    catch (OracleException e)
                    {
                        // ThrowDataException always throws, so control never continues past this
                        // catch.
                        ThrowDataException(e);
                    }
                    catch (ArgumentException e)
                    {
                        // All four inner handlers produce the same DataException with the
                        // localized message and the original exception as InnerException.
                        throw new DataException(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfiguration), e);
                    }
                    catch (InvalidOperationException e)
                    {
                        ThrowDataException(e);
                    }
                    catch (Exception e)
                    {
                        // This catch-all also takes XmlException from parsing the stored text and
                        // IO errors from Save, so none of them reach the outer handlers.
                        throw new DataException(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfiguration), e);
                    }

                }
                // Read Board Config-File
                else
                {
                    // In the file branch, parse and file errors go to the outer handlers below and
                    // give a false result.
                    using (XmlTextReader reader = new XmlTextReader(app.ConfigInfo.ConfigFile))
                    {
                        reader.XmlResolver = null;
                        reader.MoveToContent();
                        boardDoc = XDocument.Load(reader);
                    }

                    // The backup runs only after the file parsed, so the .bak is a copy of
                    // readable XML.
                    CreateConfigBackup();

                }
                return true;
            }

            catch (XmlException e)
            {
                // Each outer handler builds its text from localized strings, the config path and
                // the exception message, and uses the exception type name as the caption.
                if (showMessage)
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                               + ts.Get(section.SectionName, section.Keys.Config.XmlNotWellShaped) + "\n\n"
                                                        + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;

            }
            catch (InvalidOperationException e)
            {
                // The text names the GlobalConnection, Provider and Connection elements, matching
                // the same handler in CheckConfigConnect.
                if (showMessage)
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                               + ts.Get(section.SectionName, section.Keys.Config.Elements) + " <GlobalConnection>, <Provider>, <Connection>\n\n"
                                                        + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                
                return false;

            }
            catch (FileNotFoundException e)
            {
                // FileNotFoundException derives from IOException, so this clause must come before
                // the IOException one to be reachable.
                if (showMessage)
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                                   + ts.Get(section.SectionName, section.Keys.Config.FileNotFound) + "\n\n"
                                                        + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;

            }
            catch (IOException e)
            {
                // Other IO errors, such as a missing directory, get the same file-not-found text.
                if (showMessage)
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                                   + ts.Get(section.SectionName, section.Keys.Config.FileNotFound) + "\n\n"
                                                        + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;

            }
            catch (UnauthorizedAccessException e)
            {
                if (showMessage)
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n\n" + app.ConfigInfo.ConfigFile
                                                  + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;

            }
        }

        /// <summary>
        /// Reads the global connection for file-based configurations, tests the dashboard
        /// connection and, on failure, lets the user edit it. A true result adds ConfigFile to the
        /// recent-dashboards list. The dashboard parameter is used here, while CheckConfigConnect's
        /// result is written to dashboard.AppConnectInfo of the object passed in.
        /// </summary>
        public bool CreateDashboardFromConfig(Dashboard.Dashboard dashboard, StartupScreen startWindow)
        {
            bool success = true;
            bool globalConnectError = false;

            // Configurations loaded from the database skip this and keep the AppConnectInfo
            // already on the dashboard.
            if (app.ConfigInfo.XmlID == 0)
            {
                try
                {
                    // Passing false means CheckConfigConnect never shuts the application down; a
                    // false result is only remembered and shown with the connection prompt below.
                    if (!CheckConfigConnect(dashboard, false, startWindow))
                        globalConnectError = true;
                }
                catch (Exception ex)
                {
                    // TargetSite adds the name of the method that threw; the inner message is
                    // added only when one exists.
                    if (ex.InnerException == null)
                        MessageBox.Show(ex.Message + "\n\n" + ex.TargetSite, "", MessageBoxButton.OK);
                    else
                        MessageBox.Show(ex.Message + "\n\n" + ex.InnerException.Message + "\n\n" + ex.TargetSite, "", MessageBoxButton.OK);

                    return false;
                }
            }


            // Default texts are registered before the section is read, so keys missing from the
            // translation source still resolve for the connection check.
            StructsSection structSect = new StructsSection(ts.culture);

            ts.FillWithDefaults(structSect.SectionName, structSect.GetDefaults());
            ts.ReadSection(structSect.SectionName, false);

            // Check if connection is functional
            if (globalConnectError || !DataAccess.PruefeConnection(dashboard.AppConnectInfo, ts, structSect))
            {
                // Only Yes opens the connection dialog; No and Cancel both take the else branch
                // and fail.
                var mResult = MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.NoConnectToStandardDb) + "\n\n"
                                                                                                                                        + ts.Get(section.SectionName, section.Keys.Config.CheckSettings) + "\n\n",
                                                             "IMSware.Dashboard", MessageBoxButton.YesNoCancel, MessageBoxImage.Error);

                if (mResult == MessageBoxResult.Yes)
                {
                    // Open Connection Window to change Connection Info
                    Window cConnWindow = new GlobConnOnly(dashboard, edition, ts, section);
                    // ShowDialog is modal and returns true only when the dialog was accepted.
                    bool? cConnResult = cConnWindow.ShowDialog();

                    // if dialog was successfull, mark the board as changed
                    if (cConnResult.GetValueOrDefault() && cConnResult != null)
                    {
                        // An accepted dialog without a connection string fails without clearing
                        // dashboard.InitializeSuccessfull, unlike the other failure paths.
                        if (dashboard.AppConnectInfo.ConnectionString == null)
                            success = false;
                        else
                        {
                            app.SetBoardDirty(true);
                        }
                    }
                    else
                    {
                        // A closed or cancelled dialog counts as a failed initialization.
                        dashboard.InitializeSuccessfull = false;
                        success = false;
                    }
                }
                else
                {
                    dashboard.InitializeSuccessfull = false;
                    success = false;
                }
            }

            if (success)
            {
                // Paths already in the queue are not added again. The size check runs before
                // adding: with 6 entries none is removed and the count becomes 7; with 7 the
                // oldest is removed and the new one makes 7 again.
                if (!app.ConfigInfo.LastDashboards.Contains(app.ConfigInfo.ConfigFile))
                {
                    if (app.ConfigInfo.LastDashboards.Count > 6)
                        app.ConfigInfo.LastDashboards.Dequeue();

                    app.ConfigInfo.LastDashboards.Enqueue(app.ConfigInfo.ConfigFile);
                    // The settings window exists only while open; if it does, its recent-list and
                    // autosave buttons are refreshed.
                    if (app.settingsWindow != null)
                        app.settingsWindow.RefreshLastDashboardsAndAutosaveButtons();

                }
            }

            return success;

        }

        /// <summary>
        /// Resets the docking panes and then fills account, autosave, layout, config-button and
        /// add-in settings from boardDoc. With boardDoc null, only the reset happens and the option
        /// dictionaries are not created.
        /// </summary>
        public void ReadConfigXml(Dashboard.Dashboard dashboard, StartupScreen startWindow)
        {
            dashboard.AddInDocking.Reset();

            try
            {
                if (boardDoc != null)
                {
                    ReadDocking();

                    ReadAccount(dashboard);

                    ReadAutosave(dashboard);

                    ReadLayout(dashboard);

                    ReadConfigButton(dashboard);

                    ReadAddins(dashboard, startWindow);
                }

            }
            catch (Exception ex)
            {
                // Any exception from the reads is shown, both dashboard flags are cleared, and it
                // is rethrown to the caller; errors for a single add-in are handled inside
                // ReadAddins and do not arrive here.
                MessageBox.Show(ex.GetType().ToString() + "\n\n" + ex.Message);
                dashboard.AllAddinsSuccessfull = false;
                dashboard.InitializeSuccessfull = false;
                throw ex;
            }

        }
        #endregion

        #region private methods

        /// <summary>
        /// This method tries to read the global connection element
        /// </summary>
        private bool CheckConfigConnect(Dashboard.Dashboard dashboard, bool shutdown, StartupScreen startWindow)
        {
            // Stays true only when GlobalConnection, a Provider and a Connection are all present
            // and not self-closing; any missing part returns false without a message. IsEmpty is
            // true for <Provider/> but false for <Provider></Provider>.
            var returnValue = true;
            ProviderNames providerNames = new ProviderNames(edition);
            try
            {
                if (boardDoc != null)
                {
                    // Dispatcher.Invoke runs the progress update on the window's own thread and
                    // waits for it, so this works from whichever thread calls the method.
                    if (startWindow.IsLoaded)
                    {
                        startWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                                                      delegate()
                                                      {
                                                          startWindow.SetInfo(ts.Get(section.SectionName, section.Keys.Config.DbConnect), 20);
                                                      }
                                                  )
                                             );
                    }

                    // Only the first GlobalConnection element is read; further ones are ignored.
                    if (boardDoc.Root.HasElements && boardDoc.Root.Elements("GlobalConnection").Count() > 0)
                    {
                        var connectionElement = boardDoc.Root.Elements("GlobalConnection").First();

                        if (connectionElement.Elements("Provider").Count() > 0)
                            if (!connectionElement.Elements("Provider").Select(ele => ele).First().IsEmpty)
                            {
                                ConnectionInfo connectInfo = new ConnectionInfo(edition, ts);

                                DataProvider curProvider = ProviderTools.GetProviderFromString(connectionElement.Elements("Provider").Select(ele => ele).First().Value, edition);

                                // Add connectionstring and relate to given provider
                                if (connectionElement.Elements("Connection").Count() > 0)
                                    if (!connectionElement.Elements("Connection").First().IsEmpty)
                                    {
                                        // Casting an XElement to string yields its text content.
                                        var curConnect = (string)connectionElement.Elements("Connection").Select(ele => ele).First();

                                        // Prüfung ob Verbindung verschlüsselt ist
                                        try
                                        {
                                            // A CryptographicException is swallowed, so plain
                                            // connection strings are used as written. If the
                                            // constructor throws, CryptTools stays null and the
                                            // password below is not decrypted. If only
                                            // GetDecryptedConnectionString throws, CryptTools is
                                            // already set and password decryption is still
                                            // attempted.
                                            connectInfo.CryptTools = new CryptTools(curConnect, curProvider, true);
                                            curConnect = connectInfo.CryptTools.GetDecryptedConnectionString(curConnect);
                                        }
                                        catch (CryptographicException )
                                        {
                                        }

                                        // Add User
                                        var user = "";
                                        if (connectionElement.Elements("User").Count() > 0)
                                            if (!connectionElement.Elements("User").First().IsEmpty)
                                                user = (string)connectionElement.Elements("User").Select(ele => ele).First();

                                        // Add Password
                                        var pwd = "";
                                        if (connectionElement.Elements("Password").Count() > 0)
                                            if (!connectionElement.Elements("Password").First().IsEmpty)
                                            {
                                                pwd = (string)connectionElement.Elements("Password").Select(ele => ele).First();

                                                // A CryptographicException from this call is not
                                                // caught in this method and ends up in
                                                // CreateDashboardFromConfig's catch, which shows it
                                                // and returns false.
                                                if (connectInfo.CryptTools != null)
                                                    pwd = connectInfo.CryptTools.GetDecryptedString(pwd);
                                            }

                                        //Add Server VELLENO:
                                        var server = "";
                                        if (connectionElement.Elements("VellenoServer").Count() > 0)
                                            if (!connectionElement.Elements("VellenoServer").First().IsEmpty)
                                                server = (string)connectionElement.Elements("VellenoServer").Select(ele => ele).First();

                                        // Add into connectinfo object
                                        if (curProvider == DataProvider.VELLENO)
                                        {
                                            // For this provider the Connection text is not used;
                                            // DataAccess builds the connection data from user,
                                            // password and server. Both branches replace the
                                            // object made above, so the CryptTools set on it is
                                            // not carried over.
                                            connectInfo = new ConnectionInfo(edition, ts) { Provider = curProvider, User = user, Password = pwd, Server = server, UseGlobalConnection = true };
                                            DataAccess.BuildInfoForVellenoProviderWithOrWithoutScheme(connectInfo);
                                        }
                                        else
                                        {
                                            // Other providers take the connection string as read
                                            // or decrypted above, along with user, password and
                                            // server.
                                            connectInfo = new ConnectionInfo(edition, ts)
                                            {
                                                Provider = curProvider,
                                                ConnectionString = curConnect,
                                                User = user,
                                                Password = pwd,
                                                Server = server,
                                                UseGlobalConnection = true,
                                                ApplyGlobalConnectionChangeForParticipatingAddins = false
                                            };
                                        }

                                        connectInfo.CreateCryptAndUi(false);
                                        // IniInfos are copied from the current AppConnectInfo
                                        // before the assignment below replaces it; after that
                                        // assignment the old values are no longer reachable here.
                                        connectInfo.CopyIniInfos(dashboard.AppConnectInfo.IniInfos);

                                        dashboard.AppConnectInfo = connectInfo;
                                    }
                                    else
                                    {
                                        returnValue = false;
                                    }
                            }
                            else
                            {
                                returnValue = false;
                            }
                        else
                        {
                            returnValue = false;
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    returnValue = false;
                }
            }
            catch (XmlException e)
            {
                // Every handler shows a message, and shuts down only when shutdown is true; the
                // one call in this class passes false. Each then clears
                // dashboard.InitializeSuccessfull and returns false.
                MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n\n" + app.ConfigInfo.ConfigFile
                                                  + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                if (shutdown)
                    Application.Current.Shutdown();

                dashboard.InitializeSuccessfull = false;
                returnValue = false;

            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                                                   + ts.Get(section.SectionName, section.Keys.Config.Elements) + " <GlobalConnection>, <Provider>, <Connection>\n\n"
                                                   + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                if (shutdown)
                    Application.Current.Shutdown();

                dashboard.InitializeSuccessfull = false;
                returnValue = false;

            }
            catch (FileNotFoundException e)
            {
                MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                                                   + ts.Get(section.SectionName, section.Keys.Config.FileNotFound) + "\n\n"
                                                   + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                if (shutdown)
                    Application.Current.Shutdown();

                dashboard.InitializeSuccessfull = false;
                returnValue = false;

            }
            catch (IOException e)
            {
                MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n"
                                                   + ts.Get(section.SectionName, section.Keys.Config.FileNotFound) + "\n\n"
                                                   + app.ConfigInfo.ConfigFile + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                if (shutdown)
                    Application.Current.Shutdown();

                dashboard.InitializeSuccessfull = false;
                returnValue = false;

            }
            catch (UnauthorizedAccessException e)
            {
                MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfigFile) + "\n\n" + app.ConfigInfo.ConfigFile
                                                   + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                if (shutdown)
                    Application.Current.Shutdown();

                dashboard.InitializeSuccessfull = false;
                returnValue = false;

            }

            return returnValue;

        }

        private void ReadDocking()
        {
        }

        private void ReadAccount(Dashboard.Dashboard dashboard)
        {
            // The account dictionary is recreated first, so keys absent from this file do not
            // survive from an earlier board.
            dashboard.CreateAccountDict();

            if (boardDoc.Root.Elements("Account").Count() != 0)
            {
                XElement accountElement = boardDoc.Root.Elements("Account").Select(ele => ele).First();

                // Only User, Enabled and Password are kept, each as raw text; other children are
                // ignored and a repeated name overwrites the earlier value. Nothing here decrypts
                // the password.
                foreach (XElement elem in accountElement.Elements())
                {
                    switch (elem.Name.ToString())
                    {
                        case "User":
                            dashboard.BoardOptions.Account[elem.Name.ToString()] = elem.Value.ToString();
                            break;
                        case "Enabled":
                            dashboard.BoardOptions.Account[elem.Name.ToString()] = elem.Value.ToString();
                            break;
                        case "Password":
                            dashboard.BoardOptions.Account[elem.Name.ToString()] = elem.Value.ToString();
                            break;
                    }
                }
            }
        }

        private void ReadAutosave(Dashboard.Dashboard dashboard)
        {
            // The dictionary is recreated, but ConfigInfo's autosave values change only for
            // elements present here; otherwise they keep their earlier values.
            dashboard.CreateAutosaveDict();

            if (boardDoc.Root.Elements("Autosave").Count() != 0)
            {
                XElement autosaveElement = boardDoc.Root.Elements("Autosave").Select(ele => ele).First();

                foreach (XElement elem in autosaveElement.Elements())
                {
                    switch (elem.Name.ToString())
                    {
                        case "AutosaveMinuteInterval":
                            dashboard.BoardOptions.Autosave[elem.Name.ToString()] = elem.Value.ToString();
                            try
                            {
                                // Text such as "15" gives 15; non-numeric, empty or out-of-range
                                // text throws and falls back to 0.
                                app.ConfigInfo.AutosaveMinuteInterval = Convert.ToInt32(elem.Value);
                            }
                            catch
                            {
                                app.ConfigInfo.AutosaveMinuteInterval = 0;
                            }
                            break;
                        case "AutosaveActive":
                            dashboard.BoardOptions.Autosave[elem.Name.ToString()] = elem.Value.ToString();
                            // In the Viewer edition the raw value is still stored in the
                            // dictionary, but AutosaveActive is not taken from the file.
                            if (edition != Edition.Viewer)
                            {
                                try
                                {
                                    // Convert.ToBoolean accepts "true" or "false" in any letter
                                    // case; text like "1" or "yes" throws and gives false.
                                    app.ConfigInfo.AutosaveActive = Convert.ToBoolean(elem.Value);
                                }
                                catch
                                {
                                    app.ConfigInfo.AutosaveActive = false;
                                }
                            }
                            break;
                    }
                }
            }

        }

        private void ReadConfigButton(Dashboard.Dashboard dashboard)
        {
            dashboard.CreateConfigButtonDict();

            if (boardDoc.Root.Elements("ConfigButton").Count() != 0)
            {
                XElement configButtonElement = boardDoc.Root.Elements("ConfigButton").Select(ele => ele).First();

                foreach (XElement elem in configButtonElement.Elements())
                {
                    switch (elem.Name.ToString())
                    {
                        case "ConfigButtonActive":
                            // Only the exact lowercase text "false" disables the button; "False",
                            // empty or any other value becomes "true".
                            dashboard.BoardOptions.ConfigButton[elem.Name.ToString()] = (elem.Value.ToString() == "false") ? "false" : "true";
                            break;
                        case "ConfigButtonPosition":
                            try
                            {
                                // Parsing and printing back stores the enum name. A name that
                                // differs in case, or an unknown or empty value, falls back to
                                // Links_Oben (top left).
                                dashboard.BoardOptions.ConfigButton[elem.Name.ToString()] = Enum.Parse(typeof(ConfigButtonPosition), elem.Value.ToString()).ToString();
                            }
                            catch (Exception)
                            {
                                dashboard.BoardOptions.ConfigButton[elem.Name.ToString()] = ConfigButtonPosition.Links_Oben.ToString();
                            }
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Defaults are written first and then overridden by whatever the first Layout element
        /// contains, so a board without Layout gets pure defaults.
        /// </summary>
        private void ReadLayout(Dashboard.Dashboard dashboard)
        {
            // Create a default dictionary
            Layout.CreateLayoutDict(dashboard.BoardOptions.Layout);

            // Board stats with the default
            // Now update the dictionary with the settings we find in the xml
            if (boardDoc.Root.Elements("Layout").Count() != 0)
            {
                XElement layoutElement = boardDoc.Root.Elements("Layout").Select(ele => ele).First();

                Layout.UpdateLayoutFromXml(layoutElement, dashboard.BoardOptions.Layout, dashboard);
            }
        }

        /// <summary>
        /// Creates a docked view for each AddIn element whose view type resolves and has a
        /// registered entry in app.Addins, in document order. One failing add-in shows a message
        /// and the loop moves on to the next.
        /// </summary>
        private void ReadAddins(Dashboard.Dashboard dashboard, StartupScreen startWindow)
        {
            if (boardDoc.Root.Elements("AddIn").Count() != 0)
            {
                app.LogLoadTimes("Start ReadAddins");
                var addins = from ele in boardDoc.Root.Elements("AddIn") select ele;

                int startProgress = 30;  // Start progress is 30
                int step = (100 - startProgress) / (addins.Count() + 1);     // We have (100 - startProgress%) progress left and gets splitted by the number of plugins we have.
                int i = 1;

                // i is 1 plus the number of add-ins added so far; skipped or failing elements do
                // not count. In Express, after four are added i is 5 and the loop stops.
                foreach (XElement xEle in addins)
                {
                    // Only 4 plugins allowed in light version
                    if (edition == Edition.Express && i > 4)
                    {
                        break;
                    }
                        
                    ViewType curView;

                    try
                    {
                        // Elements whose type resolves to ViewType.None are skipped without a
                        // message.
                        curView = app.GetViewTypeFromXml(xEle);

                        if (curView != ViewType.None)
                            if (app.Addins[curView] != null)
                            {
                                // !!! FACTORY CLASS !!!
                                IViewable cAddIn = Factory.CreateView(xEle, app.Addins[curView], 
                                                                      this.dashboard.AppConnectInfo, edition, 
                                                                      this.dashboard.VellenoWareSelectParameters, ts);

                                // The factory receives the connection info of this object's
                                // dashboard field, while the pane is added to the dashboard
                                // parameter.
                                dashboard.AddInDocking.NewAddInWithExistingPane(cAddIn, false, false);
                                i++;

                                // i has already been incremented, so i - 1 is the number of the
                                // add-in just loaded.
                                app.LogLoadTimes("Addin " + (i - 1) + " geladen: " + curView.ToString());
                            }
                    }
                    catch (FormatException e) 
                    {
                        // A FormatException clears only InitializeSuccessfull; any other exception
                        // also clears AllAddinsSuccessfull and shows the stack trace.
                        MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.XmlInvalidFormat)
                                                          + "\n\n" + e.Message, e.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                        dashboard.InitializeSuccessfull = false;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message + "\n\n" + e.TargetSite + "\n\n" + e.StackTrace, e.Message, MessageBoxButton.OK);

                        dashboard.AllAddinsSuccessfull = false;
                        dashboard.InitializeSuccessfull = false;
                    }
                }
            }
        }

        private void CreateConfigBackup()
        {
            try
            {
                // Replace changes every ".xml" in the path and is case-sensitive, so "board.xml"
                // gives "board.bak", while a name ending in ".XML" maps to itself. File.Copy then
                // fails, the exception is swallowed below, and no backup is made. An existing .bak
                // is overwritten.
                File.Copy(app.ConfigInfo.ConfigFile, app.ConfigInfo.ConfigFile.Replace(".xml", ".bak"), true);
            }
            catch (Exception)
            {
                // to pass this exception and because there is no writing proccess, there is really no need to show an info
                // an error should the user get, when he switches the bak in to xml and not getting informed that the
                // bak is not an valid file sometimes.
                // So, dont make it verbose, please...
            }
        }

        #region Exception handling
        /// <summary>
        /// Fügt eine normale Exception von .Net bei einer XML-Konfiguration in eine spezielle Ausnahme ein
        /// </summary>
        private void ThrowDataException(Exception e)
        {
            // Always throws; the localized message is kept and the original exception becomes
            // InnerException.
            throw new DataException(ts.Get(section.SectionName, section.Keys.Config.ErrorReadingConfiguration), e);
        }
        #endregion

        #endregion
    }
}
