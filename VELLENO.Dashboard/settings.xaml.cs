/*
 * Runs the dashboard's settings ribbon window. It builds the localized ribbon, the new-add-in
 * buttons, the add-in picker, the theme buttons and five settings pages, then routes each ribbon
 * command to the dashboard, its docking host or the app object. Pending add-in edits are tracked
 * through each add-in's SettingsChanged flag. Applying them saves every page, applies theme
 * add-ins before the others, resets the flags and takes a docking snapshot; undo and "No" on close
 * reload that snapshot. The constructor's call order matters, because later steps read pages and
 * panel widths that earlier steps set up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Dashboard;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.Filtering;
using VELLENO.Dashboard.Structs;
using Microsoft.Win32;
using Telerik.Windows;
using VELLENO.Dashboard.Structs.Design;
using Telerik.Windows.Controls;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using RibbonCommand = Microsoft.Windows.Controls.Ribbon.RibbonCommand;
         
namespace VELLENO.Dashboard {
    public partial class Settings : RadRibbonWindow {
        /// <summary>
        /// License data read for edition checks. Express caps the board at four panes and narrows
        /// the panels, and only Professional fills the company, address and expiry rows on the info
        /// page.
        /// </summary>
        VELLENO.Dashboard.License.LicenseInfo licenseInfo;

        /// <summary>
        /// Stays true from construction until AfterInitialShow runs. While it is true,
        /// OnEnableRemoveAddIn ignores requests from the add-in page, so the delete button keeps
        /// its initial state.
        /// </summary>
        private bool amLoading = true;
        /// <summary>
        /// Application object that loads and saves boards, keeps the recent-file collection and the
        /// add-in catalogue, and holds the dirty flag.
        /// </summary>
        DashboardApp app;
        /// <summary>
        /// Board whose add-ins, docking host, theme and options the pages and commands of this
        /// window read and write.
        /// </summary>
        VELLENO.Dashboard.Dashboard.Dashboard dashboard;
        public ViewType newViewType;
        /// <summary>
        /// The "AddIns" page. Its SelectedAddIn is the add-in that the copy, remove and save-as
        /// commands act on, and null means no add-in is selected.
        /// </summary>
        VELLENO.Dashboard.Windows.AddIns addInPage;
        /// <summary>
        /// Translation lookup. Every label is fetched as ts.Get(sec.SectionName, key), so ts and
        /// sec must both be assigned before SetLabels runs.
        /// </summary>
        TranslationSupport ts;
        DashboardSection sec;

        /// <summary>
        /// When true, Window_Closing lets the close go through. When false, the close is cancelled
        /// and the window is only hidden.
        /// </summary>
        public bool CallFromBoard = false;

        /// <summary>
        /// Pages keyed by the fixed names "AddIns", "GlobalConnection", "BoardConfig",
        /// "DashboardTheme" and "ViewSelection". Handlers index the dictionary with these strings,
        /// so a renamed key throws KeyNotFoundException at its first lookup.
        /// </summary>
        private Dictionary<string, VELLENO.Dashboard.Windows.SettingsUC> userControls = new Dictionary<string, VELLENO.Dashboard.Windows.SettingsUC>();

        /// <summary>
        /// Starts as an empty delegate, so invoking it never meets null. CreateUserControls chains
        /// the add-in page's description setter onto it, and UpdateAddinDescription invokes it.
        /// </summary>
        private Action<Panel> SetAddinDescription = new Action<Panel>(delegate (Panel panel) { });

        /// <summary>
        /// The steps run in a fixed order. Labels need ts and sec. The pages must exist before the
        /// panels are filled, an add-in is selected or colours are pushed to the pages. Express and
        /// Standard widths must be set before FillNewAddInStackPanel sizes its buttons from them.
        /// The snapshot comes last, so the first undo returns to the state the window opened with.
        /// </summary>
        internal Settings(DashboardApp aApp, VELLENO.Dashboard.Dashboard.Dashboard aDashboard,
            VELLENO.Dashboard.License.LicenseInfo licenseInfo, TranslationSupport ts, DashboardSection section) {
            InitializeComponent();
            this.licenseInfo = licenseInfo;
            
            app = aApp;

            dashboard = aDashboard;

            this.ts = ts;

            this.sec = section;

            SetLabels();

            // Whenever the board reports that its add-in representations changed, the picker is
            // rebuilt through UpdateSelectionCombo.
            dashboard.AddinRepresentationsUpgedatet += new Action(delegate () { UpdateSelectionCombo(false, 0); });

            // Transparent is not applied to the settings ribbon; Office_Blue is used there
            // instead. The board's theme value stays unchanged.
            if (dashboard.BoardTheme == Structs.Chart.StyleSettings.TelerikTheme.Transparent)
                Themes.SetTheme(SettingsRibbon, Structs.Chart.StyleSettings.TelerikTheme.Office_Blue);
            else
                Themes.SetTheme(SettingsRibbon, dashboard.BoardTheme);
            CreateUserControls();

            // Example for Express: each new-add-in button gets the full 180 instead of a third of
            // the panel, and each picker button the full 200 instead of half. Standard narrows
            // only the new-add-in panel.
            if (this.licenseInfo.Edition == VELLENO.Dashboard.Structs.Editions.Edition.Express) {
                NewAddInStackPanel.Width = 180;
                AddInSelectionViewWrapPanel.Width = 200;
            }
            else if (this.licenseInfo.Edition == VELLENO.Dashboard.Structs.Editions.Edition.Standard) {
                NewAddInStackPanel.Width = 180;
            }
            
            FillNewAddInStackPanel();
            FillAddInSelectionViewWrapPanel();
            FillInfo();
            FillThemeStackPanel();

            // Selects the first button in title order when the board has any add-in. With no
            // add-ins, the add-in page opens without a selection.
            if (AddInSelectionViewWrapPanel.Children.Count > 0)
                SelectAddIn(0);

            UpdateBackgroundColors(dashboard.BoardTheme);

            // The window always opens on the add-in page.
            ShowUserControl(userControls["AddIns"]);

            RefreshLastDashboardsAndAutosaveButtons();

            // This is the baseline that ReloadSnapshot returns to, both for undo and for answering
            // No when closing.
            TakeSnapshot();
        }

        /// <summary>
        /// Raised by the theme page and by ThemeStackPanel_Click. CreateUserControls subscribes
        /// UpdateBackgroundColors and SetBoardDirty, so picking a theme recolours this window and
        /// marks the board unsaved.
        /// </summary>
        public Action<Structs.Chart.StyleSettings.TelerikTheme> ThemeChanged;

        /// <summary>
        /// Its only effect is clearing amLoading, which lets OnEnableRemoveAddIn start toggling the
        /// delete button. Later calls leave the state unchanged.
        /// </summary>
        public void AfterInitialShow() {
            // Nach dem Initialen Show können Themechanges etc. auftreten,
            // die durch die Datenbindung verursacht worden sind.
            // -> die müssen wir hier verhindern!
            if (amLoading)
                amLoading = false;
            
        }


        /// <summary>
        /// Commits pending edits. Each page saves its UI state, the add-ins are applied, every flag
        /// is reset to None, and a new snapshot becomes the undo baseline. The flags are reset only
        /// after ApplyChangesToAddins, because that step reads them to choose between requery and
        /// redraw.
        /// </summary>
        private void ApplyChanges() {
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;

            foreach (VELLENO.Dashboard.Windows.SettingsUC uc in userControls.Values)
                uc.SaveUserChanges();

            ApplyChangesToAddins();

            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                item.SettingsChanged = SettingsChanged.None;

            TakeSnapshot();

            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Runs two passes over the same add-in set, split by ViewType. ToList fixes each subset
        /// before its loop starts, so each loop walks a list taken at that moment.
        /// </summary>
        private void ApplyChangesToAddins() {
            // zuerst die Themes updaten, weil danach die Designs korrekt an den Board übergeben werden 
            var ThemeList = dashboard.AddInDocking.AddInPaneCombinations.AddIns.Where(r => r.ViewType == ViewType.Theme).ToList();
            foreach (IViewable item in ThemeList)
                ApplyChangesToAddin(item);

            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns.Where(r => r.ViewType != ViewType.Theme).ToList())
                ApplyChangesToAddin(item);
        }

        private void ApplyChangesToAddin(IViewable item)
        {
            // Items left at None are skipped. A flag other than Data or OnlyVisual still
            // validates and updates properties but neither requeries nor redraws.
            if (item.SettingsChanged != SettingsChanged.None)
            {
                // Runs for every flag other than None, including flags that lead to neither a
                // requery nor a redraw.
                item.ValidateAndSaveSettingsFromUI();
                item.UpdateViewableProperties();

                if (item.SettingsChanged == SettingsChanged.Data) // Daten Requery und Darstellung
                    item.RequeryView(true);
                else if (item.SettingsChanged == SettingsChanged.OnlyVisual) // nur Darstellung
                    item.RedrawView();

                // Called once per applied add-in. It only sets app.IsDashboardDirty, so repeated
                // calls leave the same state.
                SetBoardDirty();
            }
        }

        /// <summary>
        /// Previews without committing. Flagged add-ins are validated and redrawn, but nothing is
        /// saved from the UI and their flags stay set, so a later apply or undo still sees them.
        /// </summary>
        private void ViewDoValidate()
        {
            // !!!!!!!!!!!!!!! Validate-Änderungen NICHT ANWENDEN !!!!!!!!!!!!!!!
            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
            {
                if (item.SettingsChanged != SettingsChanged.None)
                {
                    item.ValidateSettings();
                    item.RedrawView();
                }
            }
        }


        /// <summary>
        /// Returns true only when the user picks Cancel, which Window_Closing uses to keep the
        /// window visible. With no detected changes, nothing happens and false is returned. With
        /// askForSaving false, pending changes are applied without a prompt. Yes applies them and
        /// No reloads the snapshot.
        /// </summary>
        private bool DetectChangesAndSave(bool askForSaving){
            bool result = false;
            if (DetectChanges()){
                if (askForSaving){
                    // Yes is the default button of the prompt.
                    MessageBoxResult mbr = MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.Global.QuestionSaveChanges),
                                                ts.Get(sec.SectionName, sec.Keys.Global.ApplicationTitle), 
                                                MessageBoxButton.YesNoCancel, 
                                                MessageBoxImage.Question, 
                                                MessageBoxResult.Yes);
                    if (mbr == MessageBoxResult.Yes)
                        ApplyChanges();
                    else if (mbr == MessageBoxResult.Cancel)
                        result = true;
                    else if (mbr == MessageBoxResult.No)
                        ReloadSnapshot();
                }
                else
                    ApplyChanges();
            }
            return result;
        }

        /// <summary>
        /// Counts only Data and OnlyVisual as changes. An add-in with any other non-None flag is
        /// still applied by ApplyChangesToAddin but does not make this return true. The loop stops
        /// at the first match.
        /// </summary>
        private bool DetectChanges(){
            bool hasSettingsChanged = false;
            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                if (item.SettingsChanged == SettingsChanged.Data || item.SettingsChanged == SettingsChanged.OnlyVisual){
                    hasSettingsChanged = true;
                    break;
                }
            return hasSettingsChanged;
        }

        private void SetBoardDirty()
        {
            app.IsDashboardDirty = true;
        }

        /// <summary>
        /// This overload matches the ThemeChanged signature so it can be subscribed there. It sets
        /// the same flag as the parameterless overload.
        /// </summary>
        private void SetBoardDirty(Structs.Chart.StyleSettings.TelerikTheme theme)
        {
            app.IsDashboardDirty = true;
        }

        /// <summary>
        /// Creates an add-in of the chosen type from the app catalogue, docks it in a new pane,
        /// registers all add-ins for filtering again and rebuilds the picker. In Express it is
        /// blocked at four panes. A type without a catalogue entry is skipped without a message.
        /// </summary>
        public void AddAddIn(ViewType vt) {

            if (!CheckExpress()) return;

            try {

                if (app.Addins[vt] != null){

                    VELLENO.Dashboard.Contracts.Viewable.IViewable item = FactoryView.Factory.CreateView(app.Addins[vt], dashboard.AppConnectInfo, licenseInfo.Edition, dashboard.VellenoWareSelectParameters, ts);
                    dashboard.AddInDocking.NewAddInWithNewPane(item, true, false);
                    Filtering.Filtering.UpdateAddinsForFiltering(dashboard.AddInDocking.AddInPaneCombinations);

                    
                    UpdateChoosableAddins();

                    SetBoardDirty();
                }
            }
            catch (Exception e) {

                // Any failure while creating or docking is shown with its stack trace and also
                // clears dashboard.AllAddinsSuccessfull.
                MessageBox.Show(e.Message + "\n\n" + e.TargetSite + "\n\n" + e.StackTrace,
                                e.Message,
                                MessageBoxButton.OK);
                dashboard.AllAddinsSuccessfull = false;
            }
        }

        /// <summary>
        /// Writes the selected add-in as an XML document holding a comment node followed by the
        /// element from WriteToXML. Returns false when nothing is selected or when saving throws.
        /// The silent flag suppresses both result messages, which OnCopyAddIn relies on.
        /// </summary>
        private bool SaveAddInAs(string fileName, bool silent) {

            if (addInPage.SelectedAddIn != null) {
                // Kommentar erzeugen
                XDocument doc = new XDocument();
                doc.Add(new XComment("AddIn SelvoTix.Dashboard"));

                // Save-As Attribute im AddInAttribute hinterlegen
                addInPage.SelectedAddIn.PrepareForSaveAs();

                XElement channel = addInPage.SelectedAddIn.WriteToXML();
                doc.Add(channel);

                try {
                    doc.Save(fileName);

                    if (!silent)
                    {
                        MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.SettingsKeys.SaveAddInAsSuccess),
                                        ts.Get(sec.SectionName, sec.Keys.Global.ApplicationTitle),
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Information);
                    }
                }
                catch (Exception ex) {
                    if (!silent)
                    {
                        MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.SettingsKeys.SaveAddInAsNoSuccess) + "\n\n" + ex.Message,
                                        ts.Get(sec.SectionName, sec.Keys.Global.ApplicationTitle),
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error);
                    }
                    return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Reads an add-in file, builds the add-in from its root element and docks it in a new
        /// pane. An unknown view type (None), or a type missing from the catalogue, leaves the
        /// board unchanged. Only the general catch returns false and clears AllAddinsSuccessfull;
        /// the FormatException branch reports the file as invalid.
        /// </summary>
        private bool LoadAddIn(string fileName, bool asCopy) {
            if (!CheckExpress()) return false;
            XDocument channel = null;
            try {
                using (System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(fileName)) {
                    // With no resolver set, external DTDs and entities referenced by the file are
                    // not fetched while parsing.
                    xmlTextReader.XmlResolver = null;
                    // Skips the declaration, whitespace and comments, such as the one SaveAddInAs
                    // writes, so the reader is positioned on the root element.
                    xmlTextReader.MoveToContent();
                    channel = XDocument.Load(xmlTextReader);
                }

                XElement addIn = channel.Root;

                ViewType vt = app.GetViewTypeFromXml(addIn);

                if (vt != ViewType.None) {
                    if (app.Addins[vt] != null) {
						// Hier wird der Addin auch in den Board aufgenommen!
                        VELLENO.Dashboard.Contracts.Viewable.IViewable item = FactoryView.Factory.CreateView(addIn, app.Addins[vt], dashboard.AppConnectInfo, licenseInfo.Edition, dashboard.VellenoWareSelectParameters, ts);
                        dashboard.AddInDocking.NewAddInWithNewPane(item, false, true);
                        // Flags the loaded add-in so the next apply requeries it. Until then,
                        // DetectChanges reports a pending change.
                        item.SettingsChanged = SettingsChanged.Data;

                        // Example: a pane titled Sales becomes the localized copy prefix followed
                        // by Sales, both in the model and in the pane header.
                        if (asCopy) {
                            item.PaneTitle = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.LoadAddInCopyOf) + item.PaneTitle.ToString();
                            item.SetPaneTitleInUI(item.PaneTitle.ToString());
                        }

                        Filtering.Filtering.UpdateAddinsForFiltering(dashboard.AddInDocking.AddInPaneCombinations);
						UpdateChoosableAddins();

                        SetBoardDirty();
                    }
                }
            }
            catch (System.FormatException e)
            {
                MessageBox.Show(
                                ts.Get(sec.SectionName, sec.Keys.SettingsKeys.LoadAddInInvalid) + "\n\n" +
                                e.Message + "\n\n" + e.TargetSite,
                                e.Message,
                                MessageBoxButton.OK);
            }
            catch (Exception e) {
                MessageBox.Show(e.Message + "\n\n" + 
                                e.TargetSite + "\n\n" + 
                                e.StackTrace,
                                e.Message,
                                MessageBoxButton.OK);
                dashboard.AllAddinsSuccessfull = false;
                return false;
            }
            return true;
        }

        private void RemoveAddIn(){


            // AskAndRemoveAddIn decides whether the add-in goes. Only when it returns true is the
            // first button selected (or none, with -1, if the picker is empty), after which the
            // chooser and picker are refreshed.
            if (addInPage.SelectedAddIn != null && dashboard.AddInDocking.AskAndRemoveAddIn(addInPage.SelectedAddIn)) {
                SelectAddIn(AddInSelectionViewWrapPanel.Children.Count > 0 ? 0 : -1);
                UpdateChoosableAddins();
            }
        }

        /// <summary>
        /// Delegates loading to app.LoadDashBoard. Only on success is this window brought back in
        /// line with the board: global connection, colours, picker, selection of the last add-in in
        /// title order, info page, a forced refresh of the docked content and a new undo snapshot.
        /// </summary>
        private void LoadDashboard(bool createNewBoard, bool saveOld, bool doLoadLayout, string Path)
        {
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;

            if (app.LoadDashBoard(createNewBoard, saveOld, doLoadLayout, Path))
            {
                DoTheGlobalConnection();

                UpdateBackgroundColors(dashboard.BoardTheme);
                FillAddInSelectionViewWrapPanel();
                SelectAddIn(AddInSelectionViewWrapPanel.Children.Count - 1);
                FillInfo();
                WoodenHammerMethod();

                TakeSnapshot();
            }

            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Nur zum drüberbügeln, nur wenn die WPF neu darzustellen haben, 
        /// und die nur fix ihren Inhalt updaten!!!
        /// </summary>
        private void WoodenHammerMethod()
        {
            dashboard.AddInDocking.WoodenHammerMethod();
        }

        #region CommandHandlers

        #region Window

        /// <summary>
        /// Unless CallFromBoard is set, the close is always cancelled. The window is then hidden
        /// and app.IsSettingsOpen cleared, or, if the user chose Cancel at the save prompt, it
        /// stays visible.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e) {
            if (!CallFromBoard)
            {
                if (DetectChangesAndSave(true))
                    ; //cancel closing here
                else
                {
                    this.Hide();
                    app.IsSettingsOpen = false;
                }
                e.Cancel = true;
            }
        }
        #endregion

        #region Add In

        private void OnSaveChanges(object sender, RoutedEventArgs e) {
            ApplyChanges();
        }

        /// <summary>
        /// Reloads the snapshot only when DetectChanges finds Data or OnlyVisual flags, but clears
        /// every flag to None either way. Flags of other kinds are therefore dropped without a
        /// reload.
        /// </summary>
        private void OnUndoChanges(object sender, RoutedEventArgs e) {
            if (DetectChanges())
                ReloadSnapshot();

            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                item.SettingsChanged = SettingsChanged.None;
        }

        private void OnAddAddIn(object sender, RoutedEventArgs e) {

            VELLENO.Dashboard.Windows.SettingsUC uc = userControls["ViewSelection"];
            ShowUserControl(uc);
        }

        /// <summary>
        /// Callback from the add-in page. It has no effect until AfterInitialShow clears amLoading.
        /// </summary>
        private void OnEnableRemoveAddIn(bool doEnable) {
            if (!amLoading)
                RibbonButtonAddinDelete.IsEnabled = doEnable;
        }

        private void OnRemoveAddIn(object sender, RoutedEventArgs e) {
            if (addInPage.SelectedAddIn != null)
                RemoveAddIn();

        }

        /// <summary>
        /// Pending changes are applied without asking before the dialog opens, so the file holds
        /// the current settings. A name not ending in .xml, compared case-insensitively, gets the
        /// ending appended. For example, Sales.XML is kept as it is, while Sales.txt becomes
        /// Sales.txt.xml.
        /// </summary>
        private void OnAddInSaveAs(object sender, RoutedEventArgs e) {
            if (addInPage.SelectedAddIn != null){
                DetectChangesAndSave(false);
                var xmlDlg = new SaveFileDialog(){
                    Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterXml) + "|*.xml",
                    DefaultExt = "xml",
                    AddExtension = true,
                    RestoreDirectory = true
                };
                if (xmlDlg.ShowDialog().Value) {
                    if (!xmlDlg.FileName.ToLower().EndsWith(".xml")) {
                        xmlDlg.FileName += ".xml";
                    }
                    SaveAddInAs(xmlDlg.FileName, false);
                }
            }
        }

        /// <summary>
        /// The dialog starts in a Dashboards folder under local application data.
        /// </summary>
        private void OnLoadAddIn(object sender, RoutedEventArgs e) {

            var xmlDlg = new OpenFileDialog();
            xmlDlg.Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterXml) + "|*.xml";
            xmlDlg.RestoreDirectory = true;
            xmlDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Dashboards\\";
            if (xmlDlg.ShowDialog().Value) {
                try {
                    LoadAddIn(xmlDlg.FileName, false);
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.GetType().ToString() + "\n\n" + ex.Message);
                    dashboard.AllAddinsSuccessfull = false;
                }
            }
        }

        /// <summary>
        /// Copies by round trip. The selected add-in is saved without messages to temp.xml, a path
        /// relative to the current working directory, and loaded back with asCopy set, so the copy
        /// gets the prefixed title. Nothing is loaded when the save returns false.
        /// </summary>
        private void OnCopyAddIn(object sender, ExecutedRoutedEventArgs e) {

            if (!CheckExpress()) return;

            if (SaveAddInAs("temp.xml", true))
                LoadAddIn("temp.xml", true);
        }

        #endregion

        #region Global Connection

        /// <summary>
        /// Shows the global connection page. Its events were hooked in CreateUserControls.
        /// </summary>
        private void OnGlobalConnection(object sender, ExecutedRoutedEventArgs e) {
            VELLENO.Dashboard.Windows.SettingsUC uc = userControls["GlobalConnection"];
            ShowUserControl(uc);
        }

        #endregion

        #region Board Config

        private void OnBoardOptions(object sender, ExecutedRoutedEventArgs e) {
            VELLENO.Dashboard.Windows.SettingsUC uc = userControls["BoardConfig"];

            ShowUserControl(uc);
        }

        private void OnTheme(object sender, ExecutedRoutedEventArgs e) {
            VELLENO.Dashboard.Windows.SettingsUC uc = userControls["DashboardTheme"];

            ShowUserControl(uc);
        }

        #endregion

        #region Board Command

        /// <summary>
        /// Pending add-in changes are applied without a prompt before the app writes the board.
        /// </summary>
        private void OnSaveDashBoard(object sender, ExecutedRoutedEventArgs e) {

            DetectChangesAndSave(false);

            app.SaveDashBoard();

        }

        /// <summary>
        /// After saving under a new name, the file is shown as current and added to the recent
        /// collection. Dequeue runs only above six entries, so the collection holds at most seven
        /// afterwards. With seven entries, one is dropped and the new one makes seven again; with
        /// six, the new one makes seven.
        /// </summary>
        private void OnSaveDashBoardAs(object sender, ExecutedRoutedEventArgs e) {

            DetectChangesAndSave(false);

            app.SaveDashBoardAs();

            if (app.ConfigInfo.LastDashboards.Count > 6)
                app.ConfigInfo.LastDashboards.Dequeue();
            
            app.settingsWindow.txtCurrentDashboard.Text = app.ConfigInfo.ConfigFile;
            app.ConfigInfo.LastDashboards.Enqueue(app.ConfigInfo.ConfigFile);

            if (app.settingsWindow != null)
                app.settingsWindow.RefreshLastDashboardsAndAutosaveButtons();
        }

        private void OnLoadDashBoard(object sender, ExecutedRoutedEventArgs e) {
                LoadDashboard(false, true, true, "");
        }

        /// <summary>
        /// Only a successful new board re-runs the global connection step and resets the undo
        /// baseline.
        /// </summary>
        private void OnNewDashBoard(object sender, ExecutedRoutedEventArgs e) {
                if (app.NewDashBoard(true)){
                    DoTheGlobalConnection();
                    TakeSnapshot();
                }
        }


        #endregion

        #region Help

        /// <summary>
        /// Shifting right by 16 takes the rendering tier from the high word of
        /// RenderCapability.Tier, giving 0, 1 or 2. The same values, plus whether software
        /// rendering of shader effects is supported, are also written to the load-time log.
        /// </summary>
        private void OnInfo(object sender, ExecutedRoutedEventArgs e) {
            int tier = RenderCapability.Tier >> 16;
            var source = PresentationSource.FromVisual(this) as HwndSource;
            MessageBox.Show("Rendertier: " + tier.ToString() + "\nHwndTarget RenderMode: " + source.CompositionTarget.RenderMode);
            app.LogLoadTimes("Rendertier: " + tier.ToString() + "          IsShaderEffectSoftwareRenderingSupported: " + RenderCapability.IsShaderEffectSoftwareRenderingSupported + "          HwndTarget RenderMode: " + source.CompositionTarget.RenderMode);
        }

        private void OnQuickstart(object sender, ExecutedRoutedEventArgs e) {
            app.ShowHandbook();
        }

        #endregion

        #region App

        private void OnCloseApplication(object sender, ExecutedRoutedEventArgs e) {
            this.Close();
        }

        private void OnValidateUserChanges(object sender, ExecutedRoutedEventArgs e) {
            ViewDoValidate();
        }

        #endregion

        #endregion

        #region Events
        /// <summary>
        /// The sender is the theme enum value itself, because FillThemeStackPanel passes each
        /// button's Content on click. The theme name is stored under the Theme key of the board
        /// layout, added or overwritten, and applied to the board. ThemeChanged then recolours this
        /// window and marks the board dirty.
        /// </summary>
        private void ThemeStackPanel_Click(object sender, RadRoutedEventArgs e)
        {
            if (ThemeStackPanel.Children.Count > 0 && 
                sender is Structs.Chart.StyleSettings.TelerikTheme)
            {
                Structs.Chart.StyleSettings.TelerikTheme theme = (Structs.Chart.StyleSettings.TelerikTheme)sender;

                if(!dashboard.BoardOptions.Layout.ContainsKey(Structs.Settings.DashboardSettings.Theme.ToString()))
                    dashboard.BoardOptions.Layout.Add(Structs.Settings.DashboardSettings.Theme.ToString(), theme.ToString());
                else
                    dashboard.BoardOptions.Layout[Structs.Settings.DashboardSettings.Theme.ToString()] = theme.ToString();

                dashboard.BoardTheme = theme;
                dashboard.SetTelerikTheme();

                ThemeChanged(theme);
            }
        }

        /// <summary>
        /// Hands the link's NavigateUri to Process.Start, which opens it with the handler the
        /// system registers for that URI.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Hyperlink)
                System.Diagnostics.Process.Start((sender as Hyperlink).NavigateUri.ToString());
        }

        private void Window_KeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.F1) {
                // F1 anywhere in the window opens the handbook, the same action as the Quickstart
                // command.
                app.ShowHandbook();
            }
        }

        #endregion

        private void OnIgnore(object sender, ExecutedRoutedEventArgs e) {
        }

        /// <summary>
        /// Sets ApplyGlobalConnectionChangeForParticipatingAddins to true and passes true to the
        /// SetGlobalConnection of every add-in. The companion method below passes false in both
        /// places.
        /// </summary>
        private void UpdateGlobalConnectForAllAddIns() {
            dashboard.AppConnectInfo.ApplyGlobalConnectionChangeForParticipatingAddins = true;

            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                item.SetGlobalConnection(dashboard.AppConnectInfo, true);
        }

        private void UpdateGlobalConnectButNotForAllAddIns() {
            dashboard.AppConnectInfo.ApplyGlobalConnectionChangeForParticipatingAddins = false;

            foreach (IViewable item in dashboard.AddInDocking.AddInPaneCombinations.AddIns)
                item.SetGlobalConnection(dashboard.AppConnectInfo, false);
        }

        /// <summary>
        /// Hooks the connection page's two events, pushes the board's current AppConnectInfo into
        /// the page and then lets the page run its own connection step. It is called after a board
        /// is loaded or created.
        /// </summary>
        private void DoTheGlobalConnection() {

            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).GlobalConnectionChangedForAddins += new Action(UpdateGlobalConnectForAllAddIns);
            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).GlobalConnectionChangedButNotForAddins += new Action(UpdateGlobalConnectButNotForAllAddIns);

            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).UpdateGlobalConnection(dashboard.AppConnectInfo);
            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).DoTheGlobalConnection();
        }

        /// <summary>
        /// Builds the five pages. Dictionary.Add throws on a repeated key, so this runs only once,
        /// from the constructor. BoardOptionsChanged and GlobalConnectionChanged both mark the
        /// board dirty. The theme page forwards its changes through ThemeChanged, so a theme picked
        /// there and one picked in the ribbon reach the same subscribers.
        /// </summary>
        private void CreateUserControls() {

            addInPage = new VELLENO.Dashboard.Windows.AddIns(app);
            addInPage.RemoveAddInEnabled += new Action<bool>(OnEnableRemoveAddIn);
            SetAddinDescription += addInPage.SetAddinDescriptionPanel;

            userControls.Add("AddIns", addInPage);
            userControls.Add("GlobalConnection", new VELLENO.Dashboard.Windows.GlobalConnection(dashboard.AppConnectInfo, dashboard, false, licenseInfo.Edition, ts, sec));
            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).GlobalConnectionChangedForAddins += new Action(UpdateGlobalConnectForAllAddIns);
            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).GlobalConnectionChangedButNotForAddins += new Action(UpdateGlobalConnectButNotForAllAddIns);
            ((VELLENO.Dashboard.Windows.GlobalConnection)userControls["GlobalConnection"]).GlobalConnectionChanged += SetBoardDirty;

            userControls.Add("BoardConfig", new VELLENO.Dashboard.Windows.BoardConfig(app.board, dashboard, ts, sec));
            ((VELLENO.Dashboard.Windows.BoardConfig)userControls["BoardConfig"]).BoardOptionsChanged += SetBoardDirty;

            var themePage = new VELLENO.Dashboard.DashboardTheme(dashboard.BoardOptions.Layout, dashboard, ts, sec);
            // Uses a lambda rather than the delegate value, so ThemeChanged is read when the event
            // is raised and includes the subscribers added on the next lines.
            themePage.ThemeChanged += theme => ThemeChanged(theme);
            
            ThemeChanged += UpdateBackgroundColors;

            ThemeChanged += SetBoardDirty;

            userControls.Add("DashboardTheme", themePage);

            userControls.Add("ViewSelection", new ViewSelection(this, app.Addins.ExistingAddins, dashboard.AddInDocking.AddInPaneCombinations));
        }

        /// <summary>
        /// Creates one button per catalogue entry, sorted by description. Each panel's Tag holds
        /// the ViewType that NewAddInStackPanel_Click reads back. Express and Standard use the full
        /// panel width and other editions a third; for example, a 540-wide panel gives 180 per
        /// button.
        /// </summary>
        private void FillNewAddInStackPanel()
        {
            NewAddInStackPanel.Children.Clear();
            foreach (var desc in app.Addins.ExistingAddins.OrderBy(e => e.Description))
            {
                var rb = new RadRibbonButton();
                var sp = global::VELLENO.Dashboard.Structs.AddinSelectUI.BuildAddinUI.GetAddinSelectPanel(desc.ViewType, desc.Description, Guid.NewGuid()).AddinPanel;
                sp.Tag = desc.ViewType;
                if (licenseInfo.Edition == global::VELLENO.Dashboard.Structs.Editions.Edition.Express || licenseInfo.Edition == global::VELLENO.Dashboard.Structs.Editions.Edition.Standard)
                {
                    sp.Width = NewAddInStackPanel.Width;
                    rb.Width = NewAddInStackPanel.Width;
                }
                else
                {
                    sp.Width = NewAddInStackPanel.Width / 3;
                    rb.Width = NewAddInStackPanel.Width / 3;
                }

                rb.Content = sp;
                // The lambda passes the button's content, the panel whose Tag carries the
                // ViewType, as the sender.
                rb.Click += (a, b) => NewAddInStackPanel_Click(rb.Content, null);

                NewAddInStackPanel.Children.Add(rb);
            }            
        }

        private void NewAddInStackPanel_Click(object sender, RadRoutedEventArgs e){
            if (NewAddInStackPanel.Children.Count > 0)
                AddAddIn((ViewType)((StackPanel)sender).Tag);
        }

        private void ShowDefaultPage() {
            ShowUserControl(addInPage);
        }

        /// <summary>
        /// The client area holds one page at a time, so showing a page removes the previous one.
        /// </summary>
        private void ShowUserControl(UserControl uc) {
            ClientArea.Children.Clear();
            ClientArea.Children.Add(uc);
        }

        /// <summary>
        /// Switching back to the add-in tab brings the add-in page back into the client area.
        /// </summary>
        private void AddInTab_Selected(object sender, RadRoutedEventArgs e) {
            if (sender is RadRibbonBar)
                if ((sender as RadRibbonBar).SelectedTab == AddInRibbonTab)
                    ShowDefaultPage();
        }

        /// <summary>
        /// Colours the client area and main grid with the colour mapped to the theme, then passes
        /// the theme to every page. Because it walks the pages, it must run after
        /// CreateUserControls.
        /// </summary>
        private void UpdateBackgroundColors(Structs.Chart.StyleSettings.TelerikTheme theme)
        {
            ClientArea.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));

            MainGrid.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));

            foreach (VELLENO.Dashboard.Windows.SettingsUC suc in userControls.Values)
                suc.UpdateBackgroundColor(theme);
        }

        public void UpdateCurrentFileInInfo() {
            UpdateCurrentFileInfo(app.ConfigInfo.ConfigFile, app.IsBoardNewAndUnSaved);
        }

        /// <summary>
        /// The guarded lookup makes this callable whatever pages exist. It refreshes the board
        /// settings page from the board.
        /// </summary>
        public void UpdateConfigUI() {
            if (userControls.ContainsKey("BoardConfig") && userControls["BoardConfig"] != null){
                if (userControls["BoardConfig"] is VELLENO.Dashboard.Windows.BoardConfig) {
                    ((VELLENO.Dashboard.Windows.BoardConfig)userControls["BoardConfig"]).FillBoardSettings();
                }
            }
        }

        /// <summary>
        /// Refreshes the type chooser with the current panes when that page exists, then always
        /// rebuilds the picker.
        /// </summary>
        private void UpdateChoosableAddins() {
            if (userControls.ContainsKey("ViewSelection") && userControls["ViewSelection"] != null) {
                if (userControls["ViewSelection"] is ViewSelection) {
                    ((ViewSelection)userControls["ViewSelection"]).UpdateChoosableAddins(dashboard.AddInDocking.AddInPaneCombinations);
                }
            }
            FillAddInSelectionViewWrapPanel();
        }

        /// <summary>
        /// Fills the info page with the assembly version, the current file and the license text,
        /// and colours the main grid.
        /// </summary>
        private void FillInfo() {
            txtVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            UpdateCurrentFileInfo(app.ConfigInfo.ConfigFile, app.IsBoardNewAndUnSaved);

            SetRemainingTime();

            MainGrid.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(dashboard.BoardTheme));
        }

        /// <summary>
        /// Picks the text for the current source. A new board gets the localized new-board text.
        /// For XmlID 0 the file path is shown: as is when it contains ":\", otherwise prefixed with
        /// the user's app-data path, so board.xml becomes that path followed by \board.xml. A
        /// non-zero XmlID shows a localized label followed by the id.
        /// </summary>
        public void UpdateCurrentFileInfo(string currentFile, bool isNewBoard) {
            if (isNewBoard)
                txtCurrentDashboard.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.UpdateCurrentFileInfoNew);
            else {
                if (app.ConfigInfo.XmlID == 0){
                    if (currentFile != null && currentFile.Contains(":\\"))
                        txtCurrentDashboard.Text = currentFile;
                    else{
                        txtCurrentDashboard.Text = VELLENO.Dashboard.Helpers.Paths.GetUsersAppdataPath() + "\\" +currentFile;
                    }
                }
                else
                    txtCurrentDashboard.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.UpdateCurrentFileInfoVellenoWare) + " " + app.ConfigInfo.XmlID;
            }
        }

        /// <summary>
        /// Creates one button per value of the theme enum, in declaration order and including
        /// Transparent. Each button's Content is the value itself, which the click handler reads
        /// back.
        /// </summary>
        private void FillThemeStackPanel() {
            List<Structs.Chart.StyleSettings.TelerikTheme> themes = new List<Structs.Chart.StyleSettings.TelerikTheme>();

            foreach (Structs.Chart.StyleSettings.TelerikTheme theme in Enum.GetValues(typeof(Structs.Chart.StyleSettings.TelerikTheme))){
                themes.Add(theme);
            }

            foreach (Structs.Chart.StyleSettings.TelerikTheme theme in themes){
                
                RadRibbonButton rb = new RadRibbonButton();
                rb.Margin = new Thickness(8);
                rb.Content = theme;
                rb.Click += (a, b) => ThemeStackPanel_Click(rb.Content, null);
                ThemeStackPanel.Children.Add(rb);
            }

        }

        /// <summary>
        /// The license line depends on the edition, and only Professional fills company, addresses
        /// and expiry date. The field captions are set for every edition. An address row collapses
        /// to zero height when its text is exactly empty.
        /// </summary>
        private void SetRemainingTime() {
            if (licenseInfo.Edition == VELLENO.Dashboard.Structs.Editions.Edition.Express)
                lblCheckLicense.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.SetRemainingTimeExpress);
            else if (licenseInfo.Edition == VELLENO.Dashboard.Structs.Editions.Edition.Standard)
                lblCheckLicense.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.SetRemainingTimeStandard);
            else if (licenseInfo.Edition == VELLENO.Dashboard.Structs.Editions.Edition.Professional) {
                lblCheckLicense.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.SetRemainingTimeProfessional);
                lblCheckCompany.Text = licenseInfo.Company;
                lblCheckAddress1.Text = licenseInfo.Address1;
                lblCheckAddress2.Text = licenseInfo.Address2;
                lblCheckAddress3.Text = licenseInfo.Address3;
                lblCheckDate.Text = licenseInfo.ValidTo.ToShortDateString();
            }

            KlblCheckCompany.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoLicenseCompany);

            KlblCheckAdress1.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoAddress);
            KlblCheckAdress2.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoAddress);
            KlblCheckAdress3.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoAddress);

            KlblCheckValidTo.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoValidTo);

            if (licenseInfo.Address1 == "") rowAddress1.Height = new GridLength(0);
            if (licenseInfo.Address2 == "") rowAddress2.Height = new GridLength(0);
            if (licenseInfo.Address3 == "") rowAddress3.Height = new GridLength(0);
        }

        /// <summary>
        /// A null view clears the selection only when the picker has no buttons; otherwise the
        /// current selection stays. The add-in page is shown in every case.
        /// </summary>
        public void SelectAddIn(IViewable view) {

            if (view == null) {
                if (AddInSelectionViewWrapPanel.Children.Count == 0) {
                    addInPage.SelectedAddIn = null;
                    UpdateAddinDescription(null);
                    UpdateActiveAddinInSelectionButton(view);
                }
            }
            else {
                addInPage.SelectedAddIn = view;
                UpdateAddinDescription(view);
                UpdateActiveAddinInSelectionButton(view);
            }

            ShowUserControl(userControls["AddIns"]);
        }

        /// <summary>
        /// Takes an index into the picker buttons in their PaneTitle order. -1 clears the selection
        /// and other out-of-range values do nothing. A button is mapped back to its add-in through
        /// the StackPanel it shows. Example: with three buttons, 2 selects the last title and 3 is
        /// ignored.
        /// </summary>
        public void SelectAddIn(int index) {
            if (index == -1)
                SelectAddIn((IViewable)null);

            else if ((index > -1) && AddInSelectionViewWrapPanel.Children.Count > index) {
                if (AddInSelectionViewWrapPanel.Children[index] is RadRibbonButton)
                    if ((AddInSelectionViewWrapPanel.Children[index] as RadRibbonButton).Content is StackPanel) {
                        SelectAddIn(dashboard.AddInDocking.AddInPaneCombinations.GetAddinForStackPanel(((AddInSelectionViewWrapPanel.Children[index] as RadRibbonButton).Content as StackPanel)));
                    }
            }
        }

        /// <summary>
        /// Emptying each button's Content first releases the add-in panels. A WPF element can have
        /// only one parent, and the same AddinPanel objects are placed into new buttons below. The
        /// selection button is disabled when the board has no panes. Buttons are ordered by
        /// PaneTitle, the order SelectAddIn(int) indexes into.
        /// </summary>
        private void FillAddInSelectionViewWrapPanel(){

            foreach (RadRibbonButton button in AddInSelectionViewWrapPanel.Children)
            {
                button.Content = null;
            }

            AddInSelectionViewWrapPanel.Children.Clear();

            if (dashboard.AddInDocking.AddInPaneCombinations.Count() == 0)
                AddinSelectionButton.IsEnabled = false;
            else
                AddinSelectionButton.IsEnabled = true;

            foreach (AddInPaneCombination combi in dashboard.AddInDocking.AddInPaneCombinations.OrderBy(a => a.PaneTitle)) {
                RadRibbonButton rb = new RadRibbonButton();
                // Express picker buttons take the full panel width and all other editions half of
                // it.
                if (licenseInfo.Edition == global::VELLENO.Dashboard.Structs.Editions.Edition.Express)
                    rb.Width = AddInSelectionViewWrapPanel.Width;
                else
                    rb.Width = AddInSelectionViewWrapPanel.Width / 2;

                rb.Content = combi.AddinRepresentation.AddinPanel;
                rb.Click += (a, b) => AddInSelectionViewWrapPanel_Click(rb.Content, null);

                AddInSelectionViewWrapPanel.Children.Add(rb);
            }
        }

        /// <summary>
        /// Rebuilds the whole picker whatever arguments are passed.
        /// </summary>
        public void UpdateSelectionCombo(bool hasPaneTitlechanged, int oldSelectedIndex) {
            FillAddInSelectionViewWrapPanel();
        }

        /// <summary>
        /// Maps the clicked panel back to its add-in. A panel the docking host returns no add-in
        /// for is ignored.
        /// </summary>
        private void AddInSelectionViewWrapPanel_Click(object sender, RadRoutedEventArgs e) {

            if (AddInSelectionViewWrapPanel.Children.Count > 0) {

                IViewable item = dashboard.AddInDocking.AddInPaneCombinations.GetAddinForStackPanel(sender as StackPanel);

                if (item != null)
                    SelectAddIn(item);

            }
        }

        /// <summary>
        /// Builds a separate 150-wide panel with the default Guid for the selection button. A null
        /// item empties the button, and a null panel leaves the previous content in place.
        /// </summary>
        private void UpdateActiveAddinInSelectionButton(IViewable item) {
            if (item == null)
                AddinSelectionButton.Content = null;
            else {
                StackPanel sp = global::VELLENO.Dashboard.Structs.AddinSelectUI.BuildAddinUI.GetAddinSelectPanel(item.ViewType, item.PaneTitle, default(Guid)).AddinPanel;

                if (sp != null) {
                    sp.Width = 150;
                    AddinSelectionButton.Content = sp;
                }
            }
        }

        /// <summary>
        /// A null view yields an empty StackPanel, which clears the description area of the add-in
        /// page.
        /// </summary>
        private void UpdateAddinDescription(IViewable view) {
            Panel description;

            if (view != null)
                description = global::VELLENO.Dashboard.Structs.AddinSelectUI.BuildAddinUI.GetAddinSelectPanel(view.ViewType, view.PaneTitle, view.Guid).AddinPanel;
            else
                description = new StackPanel();

            SetAddinDescription(description);
        }

        public void RemoveFromCombobox() {
            FillAddInSelectionViewWrapPanel();
            System.Diagnostics.Debug.WriteLine("RemoveFromCombobox");
        }

        private void TakeSnapshot() {
            dashboard.AddInDocking.TakeSnapshot();
        }

        /// <summary>
        /// After the docking state is restored, the picker is rebuilt and the last button in title
        /// order is selected. When the picker is empty, Count - 1 is -1 and the selection is
        /// cleared.
        /// </summary>
        private void ReloadSnapshot() {
            dashboard.AddInDocking.ReloadSnapshot();
            FillAddInSelectionViewWrapPanel();
            SelectAddIn(AddInSelectionViewWrapPanel.Children.Count - 1);
        }
        #region last dashboards & last autosave

        /// <summary>
        /// Clears all seven labels, then fills them in the collection's enumeration order with a
        /// 1-based prefix; entries past the seventh are not shown. LastDashboardN_Click loads
        /// ToArray()[N-1], so each label and its handler refer to the same entry. The autosave
        /// label always shows 0 followed by its localized text.
        /// </summary>
        public void RefreshLastDashboardsAndAutosaveButtons() {
            LastAutosave.Text = "0 " + ts.Get(sec.SectionName, sec.Keys.SettingsKeys.QATLastAutoSave);

            int i = 0;

            LastDashboard1.Text = "";
            LastDashboard2.Text = "";
            LastDashboard3.Text = "";
            LastDashboard4.Text = "";
            LastDashboard5.Text = "";
            LastDashboard6.Text = "";
            LastDashboard7.Text = "";

            foreach (string q in app.ConfigInfo.LastDashboards) {
                i++;
                switch (i) {
                    case 1: LastDashboard1.Text = "1 " + q.ToString(); break;
                    case 2: LastDashboard2.Text = "2 " + q.ToString(); break;
                    case 3: LastDashboard3.Text = "3 " + q.ToString(); break;
                    case 4: LastDashboard4.Text = "4 " + q.ToString(); break;
                    case 5: LastDashboard5.Text = "5 " + q.ToString(); break;
                    case 6: LastDashboard6.Text = "6 " + q.ToString(); break;
                    case 7: LastDashboard7.Text = "7 " + q.ToString(); break;

                    default: break;
                }
            }

        }
        #region Click-events

        /// <summary>
        /// Loads the autosave file as a new board. Any exception is caught and discarded, leaving
        /// the window as it was.
        /// </summary>
        private void LastAutosave_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.AutosaveFilePath);
            }
            catch { }
        }

        /// <summary>
        /// Slot n loads entry n-1 as a new board. When the collection has fewer entries, the index
        /// throws and the empty catch ignores the click.
        /// </summary>
        private void LastDashboard1_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[0].ToString());
            }
            catch { }
        }

        private void LastDashboard2_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[1].ToString());
            }
            catch { }
        }

        private void LastDashboard3_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[2].ToString());
            }
            catch { }
        }
        private void LastDashboard4_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[3].ToString());
            }
            catch { }
        }
        private void LastDashboard5_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[4].ToString());
            }
            catch { }
        }
        private void LastDashboard6_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[5].ToString());
            }
            catch { }
        }
        /// <summary>
        /// The seventh slot matches the seven-entry limit that OnSaveDashBoardAs keeps.
        /// </summary>
        private void LastDashboard7_Click(object sender, RoutedEventArgs e) {

            try {
                LoadDashboard(true, true, true, app.ConfigInfo.LastDashboards.ToArray()[6].ToString());
            }
            catch { }
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns false and shows the Express notice when an Express board already has four or
        /// more panes. For example, three panes allow a fourth, while four block a fifth. Other
        /// editions always pass.
        /// </summary>
        private bool CheckExpress()
        {
            if (licenseInfo.Edition == global::VELLENO.Dashboard.Structs.Editions.Edition.Express)
            {
                if (dashboard.AddInDocking.AddInPaneCombinations.Count() >= 4)
                {
                    var express = new VELLENO.Dashboard.Windows.ExpressMessage(ts, sec);
                    express.ShowDialog();
                    return false;
                }
                else
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Localizes the window: title, group headers, split buttons, quick access items and ribbon
        /// commands. Each command is a resource looked up by key and cast, so a missing key or a
        /// resource of another type throws here, during construction.
        /// </summary>
        private void SetLabels() {
            
            // The title is the application title and the settings label joined by a space, and the
            // ribbon shows the same text.
            this.Title = ts.Get(sec.SectionName, sec.Keys.Global.ApplicationTitle) + " " + ts.Get(sec.SectionName, sec.Keys.AppContextMenu.SettingsLabel);

            SettingsRibbon.Title = this.Title;

            RibbonGroupAddInSelection.Header = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.RibbonGroupSelection);
            RibbonGroupChanges.Header = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.RibbonGroupChanges);
            RibbonGroupData.Header = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.RibbonGroupData);
            RibbonGroupDashboard.Header = ts.Get(sec.SectionName, sec.Keys.Global.ApplicationShortTitle);
            RibbonGroupExtras.Header = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.RibbonGroupExtras);
            RibbonGroupHelp.Header = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.RibbonGroupHelp);

            SplitButtonAddinNew.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInNewLabel);
            ScreenTip.SetTitle(SplitButtonAddinNew, ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInNewTooltipTitle));
            ScreenTip.SetDescription(SplitButtonAddinNew, ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInNewTooltip));

            SplitButtonTheme.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardThemeLabel);
            ScreenTip.SetTitle(SplitButtonTheme, ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardThemeTooltipTitle));
            ScreenTip.SetDescription(SplitButtonTheme, ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardThemeTooltip));

            SplitButtonInfo.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoLabel);
            ScreenTip.SetTitle(SplitButtonInfo, ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoTooltipTitle));
            ScreenTip.SetDescription(SplitButtonInfo, ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoTooltip));

            SplitButtonInfoContact.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoContact);
            SplitButtonInfoCurrentBoard.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoCurrentDashboard);
            SplitButtonInfoLicense.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoLicense);
            SplitButtonInfoVersion.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoVersion);

            // Label and tooltips are set on the command object, and the button is then bound to
            // that command.
            RibbonCommand command = (RibbonCommand)Resources["AddInCopyCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInCopyLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInCopyTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInCopyTooltip);
            RibbonButtonAddinCopy.Command = command;

            command = (RibbonCommand)Resources["AddInDeleteCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInDeleteLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInDeleteTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInDeleteTooltip);
            RibbonButtonAddinDelete.Command = command;

            command = (RibbonCommand)Resources["AddInSaveAsCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInSaveAsLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInSaveAsTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInSaveAsTooltip);
            RibbonButtonAddinSaveAs.Command = command;

            command = (RibbonCommand)Resources["AddInLoadCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInLoadLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInLoadTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInLoadTooltip);
            RibbonButtonAddinLoad.Command = command;

            command = (RibbonCommand)Resources["ChangesSaveCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesSaveLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesSaveTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesSaveTooltip);
            RibbonButtonAddinApply.Command = command;

            command = (RibbonCommand)Resources["ChangesCancelCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesCancelLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesCancelTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesCancelTooltip);
            RibbonButtonAddinCancel.Command = command;
            
            command = (RibbonCommand)Resources["DashboardNewCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardNewLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardNewTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardNewTooltip);
            RibbonButtonDashboardNew.Command = command;

            command = (RibbonCommand)Resources["DashboardSaveCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveTooltip);
            RibbonButtonDashboardSave.Command = command;

            command = (RibbonCommand)Resources["DashboardSaveAsCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveAsLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveAsTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveAsTooltip);
            RibbonButtonDashboardSaveAs.Command = command;

            command = (RibbonCommand)Resources["DashboardLoadCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardLoadLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardLoadTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardLoadTooltip);
            RibbonButtonDashboardLoad.Command = command;

            command = (RibbonCommand)Resources["DashboardOptionsCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardOptionsLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardOptionsTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardOptionsTooltip);
            RibbonButtonDashboardOptions.Command = command;

            command = (RibbonCommand)Resources["DashboardDataCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardDataLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardDataTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardDataTooltip);
            RibbonButtonDashboardData.Command = command;

            command = (RibbonCommand)Resources["HandbookCommand"];
            command.LabelTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.HandbookLabel);
            command.ToolTipTitle = ts.Get(sec.SectionName, sec.Keys.CommandKeys.HandbookTooltipTitle);
            command.ToolTipDescription = ts.Get(sec.SectionName, sec.Keys.CommandKeys.HandbookTooltip);
            RibbonButtonHandbook.Command = command;

            // Several quick access items reuse command keys rather than their own. For example,
            // the load-add-in item shows the load-add-in tooltip title as its text.
            QATClose.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.QATClose);
            QATLastDashboards.Text = ts.Get(sec.SectionName, sec.Keys.SettingsKeys.QATLastDashboardsLabel);
            QATLoadAddin.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInLoadTooltipTitle);
            QATLoadDashboard.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardLoadTooltipTitle);
            QATSaveAs.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveAsTooltipTitle);
            QATSaveChanges.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesSaveTooltipTitle);
            
            QATLoadAddin.ToolTip = ts.Get(sec.SectionName, sec.Keys.CommandKeys.AddInLoadTooltip);
            QATLoadDashboard.ToolTip = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardLoadTooltip);
            QATSaveAs.ToolTip = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveAsTooltip);
            QATSaveChanges.ToolTip = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesSaveTooltip);
            QATSmallButtonApply.ToolTip = ts.Get(sec.SectionName, sec.Keys.CommandKeys.ChangesSaveTooltip);
            QATSmallButtonSaveBoard.ToolTip = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardSaveTooltip);

        }
    }
}
