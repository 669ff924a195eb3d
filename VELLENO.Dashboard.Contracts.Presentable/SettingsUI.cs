/*
 * Builds and runs the WPF settings editor of one presentable: a list of panes on the left, the
 * selected pane's controls in a scroll viewer on the right, and the drawing and mini-drawing hosts
 * inside the PresentableFull panels. The constructor sets up the drawing areas. CreatePanes must
 * then run to build the Panes list, its parallel ListBox entries and the pane-name index map,
 * before CreateSettingsControls turns each setting key and XElement pair into a labelled control
 * row on its pane. Control events pass through handlers that stay silent while presFull.amLoading
 * is set; otherwise they raise the public TextChanged, SQLChanged or CustomChanged actions.
 * CreateSettingsDictFromUI reads the controls back by name into a fresh dictionary, and the Fill
 * methods copy chart and filter properties to or from their editor containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Media;
using Microsoft.Win32;
using Telerik.Windows.Controls;
using System.IO;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Contracts.Presentable.Chart;
using VELLENO.Dashboard.Contracts.Presentable.DataFilter;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using VELLENO.Dashboard.Contracts.Presentable.Settings;
using VELLENO.Dashboard.Contracts.Presentable.Categories;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Editions;
namespace VELLENO.Dashboard.Contracts.Presentable
{
    /// <summary>
    /// Holds one presentable's settings editor state. Panes[i] and paneList.Items[i] describe the
    /// same pane because CreatePanes appends both together, and paneList_SelectionChanged relies on
    /// that pairing.
    /// </summary>
    public class SettingsUI
    {
        /// <summary>
        /// Owner whose panels, settings fields, chart and filter properties and amLoading flag the
        /// methods below read and write.
        /// </summary>
        public PresentableFull presFull;
        /// <summary>
        /// Read on every access, so edition checks follow the owner's current value.
        /// </summary>
        private VELLENO.Dashboard.Structs.Editions.Edition edition { get { return presFull.Edition; } }

        /// <summary>
        /// Built in CreatePanes only when chart properties request the area pane; otherwise it
        /// stays null.
        /// </summary>
        private ChartPropertiesUI chartPropertiesUI;
        /// <summary>
        /// Series and axis editors, each created only when its Show flag is set; the Fill methods
        /// test them for null before use.
        /// </summary>
        internal SeriesPropertiesUIContainer seriesPropertiesUIContainer;
        internal AxisPropertiesUIContainer axisXPropertiesUIContainer;
        internal AxisPropertiesUIContainer axisYPropertiesUIContainer;

        /// <summary>
        /// Filter editor, created only when the owner has FilterProperties.
        /// </summary>
        private DataFilterAddinsUI dataFilterAddinsUI;

        /// <summary>
        /// Title label and client border of the drawing panel, assigned by CreateDrawingDockPanel
        /// during construction.
        /// </summary>
        public Label drawingTitel;
        public Border drawingClient;
        /// <summary>
        /// Border inside a Viewbox in the mini drawing panel, so whatever is placed in it is scaled
        /// to fit.
        /// </summary>
        public Border miniDrawingClient;

        /// <summary>
        /// Given vertical orientation by CreateSettingsClient; the scroll viewer, not this panel,
        /// becomes the visible settings area.
        /// </summary>
        public StackPanel settingsClient = new StackPanel();
        /// <summary>
        /// Shows the pane chosen in paneList; its Content is swapped on every selection change.
        /// </summary>
        protected ScrollViewer settingsScrollViewer = new ScrollViewer();

        /// <summary>
        /// Host of paneList, placed in the left column of the settings grid.
        /// </summary>
        public DockPanel paneListPanel = new DockPanel();
        /// <summary>
        /// One ListBoxItem per pane, in the same order as Panes; its SelectedIndex picks the pane
        /// shown.
        /// </summary>
        public ListBox paneList = new ListBox();

        /// <summary>
        /// Panes built by CreatePanes: user-defined ones first, then the series, X axis, Y axis,
        /// appearance and filter panes, in that order, when each is enabled.
        /// </summary>
        public List<Panel> Panes = new List<Panel>();

        /// <summary>
        /// Maps a user-defined pane name from settingsFields to its index in Panes. Predefined
        /// chart and filter panes are not entered, so setting keys resolve only to user panes.
        /// </summary>
        private Dictionary<string, int> paneNameToIndexMapper = new Dictionary<string, int>();

        /// <summary>
        /// Localized caption per ViewType, used to show the Typ setting and to map the caption back
        /// when saving.
        /// </summary>
        private Dictionary<VELLENO.Dashboard.Structs.ViewType, string> viewTypeNames;
        /// <summary>
        /// Setting key per PresentableSettings member; keys are compared against it to pick special
        /// handling.
        /// </summary>
        private Dictionary<PresentableSettings, string> settingNames = SettingNames.GetPresentableSettingNames();
        /// <summary>
        /// A new ProviderNames is built for the current edition on each access.
        /// </summary>
        private ProviderNames providerNames { get { return new ProviderNames(edition); } }

        private VELLENO.SelvoTix.MLS.TranslationSupport ts;
        private VELLENO.Dashboard.Structs.Localization.PresentableSection sec;
        private CategoryNames categoryNames;
        /// <summary>
        /// Callbacks for the host. Each starts as a no-op delegate, so raising one needs no null
        /// check. Settings with the OnlyVisual refresh type raise TextChanged, and settings with
        /// the Data refresh type raise SQLChanged.
        /// </summary>
        public Action TextChanged = delegate() { };
        public Action SQLChanged = delegate() { };
        public Action<DataFilterChangedEventArgs> FilterAddinsChanged = delegate(DataFilterChangedEventArgs b) { };
        /// <summary>
        /// Raised with the check box whenever a global-connection or tile check box toggles, even
        /// while loading.
        /// </summary>
        public Action<CheckBox> CheckBoxChanged = delegate(CheckBox b) { };
        public Action<SettingsChanged> settingsChanged = delegate(SettingsChanged b) { };
        /// <summary>
        /// Raised for edits of check boxes, combo boxes and text boxes whatever their refresh type,
        /// but not while loading.
        /// </summary>
        public Action<object, RoutedEventArgs> CustomChanged = delegate(object b, RoutedEventArgs e) { };

        /// <summary>
        /// Guard for the password check boxes. It is cleared while a cancelled dialog reverts
        /// IsChecked, so the opposite handler doesn't open a second dialog.
        /// </summary>
        private bool updatePaneVisibility = true;


        /// <summary>
        /// Requires pFull's drawingPanel and miniDrawingPanel to exist, since the drawing hosts are
        /// built here; the settings panes are built later by CreatePanes.
        /// </summary>
        public SettingsUI(PresentableFull pFull, VELLENO.SelvoTix.MLS.TranslationSupport ts, VELLENO.Dashboard.Structs.Localization.PresentableSection sec)
        {
            this.presFull = pFull;
            this.ts = ts;
            this.sec = sec;
            // View-type captions come from the structs localization section for the same culture
            // as ts.
            this.viewTypeNames = SettingNames.GetAddinTypeNames(this.ts,new VELLENO.Dashboard.Structs.Localization.StructsSection(ts.culture));

            CreateDrawingDockPanel();
            CreateMiniDockPanel();
        }

        /// <summary>
        /// Must run before CreateSettingsControls. It fills Panes, paneList and
        /// paneNameToIndexMapper, which setting keys are resolved against, then places the layout
        /// in presFull.settingsPanel.
        /// </summary>
        public void CreatePanes()
        {
            bool haveExtraSeriesUItab = false;

            // Category captions are read from ts and sec; the Other category may take a pane's own
            // name as its caption below.
            categoryNames = new CategoryNames(ts, sec);

            #region add user created elements

            // One candidate pane per distinct PaneName found in settingsFields.
            IEnumerable<string> panes = presFull.settingsFields.Select(s => s.PaneName).Distinct();

            // Index of the next pane in Panes, advanced only when a pane and its list item were
            // both added.
            int paneCounter = 0;

            foreach (string paneName in panes)
            {
                if (paneName != null)
                {
                    // This marker is not a pane: fields carrying it are handed to the series
                    // editor as an extra tab.
                    if (paneName == "SeriesUIExtraTab")
                    {
                        haveExtraSeriesUItab = true;
                        continue;
                    }
                    // Unknown pane names map to CategoryType.Other, which then takes the pane name
                    // as its caption before the pane is built.
                    CategoryType guiName = categoryNames.GetTypeForUiName(paneName);
                    if (guiName == CategoryType.Other)
                    {
                        categoryNames.SetUiName(guiName, paneName);
                    }

                    // SQL, general and refresh categories appear only when their Show flag is on;
                    // every other category is always shown.
                    if (((guiName == CategoryType.SQL) && presFull.settingCategories.ShowSql) ||
                    ((guiName == CategoryType.Allgemein) && presFull.settingCategories.ShowMain) ||
                    ((guiName == CategoryType.Inhalt_Refresh) && presFull.settingCategories.ShowRefresh) ||
                    ((guiName != CategoryType.SQL) && (guiName != CategoryType.Inhalt_Refresh) && (guiName != CategoryType.Allgemein)))
                    {
                        // Cleared when a SQL or refresh pane is suppressed, so no list item is
                        // added and paneCounter stays in step with Panes.
                        bool createForPanes = true;
                        if (guiName == CategoryType.SQL)
                        {
                            // The SQL pane is a DockPanel so that CreateSQLUI's label can dock at
                            // the top while the SQL text box, added last, fills the rest.
                            if (presFull.ChartProperties == null || presFull.ChartProperties.ShowSqlPane)
                            {
                                DockPanel pane = new DockPanel();
                                pane.Name = categoryNames[guiName].InternalName;
                                Panes.Add(pane);
                            }
                            else
                            {
                                createForPanes = false;
                            }
                        }
                        else if (guiName == CategoryType.Inhalt_Refresh)
                        {
                            // Shares the ShowSqlPane switch with the SQL pane; without chart
                            // properties, both panes are built.
                            if (presFull.ChartProperties == null || presFull.ChartProperties.ShowSqlPane)
                            {
                                StackPanel pane = new StackPanel();
                                pane.Name = categoryNames[guiName].InternalName;
                                Panes.Add(pane);
                                if (presFull.AddinConnectionInfo != null && presFull.AddinConnectionInfo.ConnectionUi != null)
                                {
                                    // The lambda reads SQLChanged at the moment the connection UI
                                    // reports dirty, so a later reassignment of SQLChanged is
                                    // honoured here.
                                    presFull.AddinConnectionInfo.ConnectionUi.SetDirty += delegate(bool b)
                                    {
                                        SQLChanged();
                                    };
                                    // The connection editor becomes the pane's first child, ahead
                                    // of any settings that CreateSettingsControls adds later.
                                    pane.Children.Add(presFull.AddinConnectionInfo.ConnectionUi);
                                }
                            }
                            else
                            {
                                createForPanes = false;
                            }
                        }
                        else
                        {
                            StackPanel pane = new StackPanel();
                            pane.Name = categoryNames[guiName].InternalName;
                            Panes.Add(pane);
                        }
                        if (createForPanes)
                        {
                            ListBoxItem list_item = new ListBoxItem();
                            list_item.Content = CategoryPanel.GetPanel(categoryNames[guiName]);
                            paneList.Items.Add(list_item);
                            // Dictionary.Add would throw on a repeated name, so a name is mapped
                            // only once.
                            if (!paneNameToIndexMapper.ContainsKey(paneName))
                            {
                                paneNameToIndexMapper.Add(paneName, paneCounter);
                            }
                            paneCounter++;
                        }
                    }
                }
            }

            #endregion

            #region add predefined elements

            // Predefined panes follow the user panes, so their indices come after every mapped
            // index.
            if (presFull.ChartProperties != null && presFull.ChartProperties.ShowAnyChartPropertiesUI)
            {
                if (presFull.ChartProperties.ShowSeries)
                {
                    // The series editor also receives the fields tagged SeriesUIExtraTab and a
                    // flag telling whether any exist.
                    seriesPropertiesUIContainer =
                    new SeriesPropertiesUIContainer(presFull.ChartProperties,
                                               haveExtraSeriesUItab,
                                               presFull.settingsFields.Where(s => s.PaneName == "SeriesUIExtraTab"),
                                               this,
                                               ts,
                                               sec);

                    // Subscribing this.SQLChanged and this.TextChanged, here and for the editors
                    // below, stores the delegates the fields hold now. The host must therefore
                    // assign its callbacks before CreatePanes runs.
                    seriesPropertiesUIContainer.ChartPropertiesChangedData += this.SQLChanged;
                    seriesPropertiesUIContainer.ChartPropertiesChangedVisual += this.TextChanged;

                    CategoryType guiName = CategoryType.Reihen;
                    DockPanel pane = new DockPanel();
                    pane.Name = categoryNames[guiName].InternalName;
                    pane.Children.Add(seriesPropertiesUIContainer);
                    Panes.Add(pane);
                    ListBoxItem list_item = new ListBoxItem();
                    list_item.Content = CategoryPanel.GetPanel(categoryNames[guiName]);
                    paneList.Items.Add(list_item);
                }
                if (presFull.ChartProperties.ShowAxisX)
                {
                    // true selects the X axis; the Y axis editor below passes false.
                    axisXPropertiesUIContainer = new AxisPropertiesUIContainer(presFull.ChartProperties, true, ts, sec);
                    axisXPropertiesUIContainer.ChartPropertiesChangedData += this.SQLChanged;
                    axisXPropertiesUIContainer.ChartPropertiesChangedVisual += this.TextChanged;

                    DockPanel pane = new DockPanel();
                    CategoryType guiName = CategoryType.x_Achse;
                    pane.Name = categoryNames[guiName].InternalName;
                    pane.Children.Add(axisXPropertiesUIContainer);
                    Panes.Add(pane);
                    ListBoxItem list_item = new ListBoxItem();
                    list_item.Content = CategoryPanel.GetPanel(categoryNames[guiName]);
                    paneList.Items.Add(list_item);
                }
                if (presFull.ChartProperties.ShowAxisY)
                {
                    axisYPropertiesUIContainer = new AxisPropertiesUIContainer(presFull.ChartProperties, false, ts, sec);
                    axisYPropertiesUIContainer.ChartPropertiesChangedData += this.SQLChanged;
                    axisYPropertiesUIContainer.ChartPropertiesChangedVisual += this.TextChanged;

                    DockPanel pane = new DockPanel();
                    CategoryType guiName = CategoryType.y_Achse;
                    pane.Name = categoryNames[guiName].InternalName;
                    pane.Children.Add(axisYPropertiesUIContainer);
                    Panes.Add(pane);
                    ListBoxItem list_item = new ListBoxItem();
                    list_item.Content = CategoryPanel.GetPanel(categoryNames[guiName]);
                    paneList.Items.Add(list_item);
                }
                if (presFull.ChartProperties.ShowArea)
                {
                    chartPropertiesUI = new ChartPropertiesUI(ts, sec);
                    chartPropertiesUI.ChartPropertiesChangedData += this.SQLChanged;
                    chartPropertiesUI.ChartPropertiesChangedVisual += this.TextChanged;

                    DockPanel pane = new DockPanel();
                    CategoryType guiName = CategoryType.Aussehen;
                    pane.Name = categoryNames[guiName].InternalName;
                    pane.Children.Add(chartPropertiesUI);
                    Panes.Add(pane);
                    ListBoxItem list_item = new ListBoxItem();
                    list_item.Content = CategoryPanel.GetPanel(categoryNames[guiName]);
                    paneList.Items.Add(list_item);
                }
            }

            if (presFull.FilterProperties != null)
            {
                dataFilterAddinsUI = new DataFilterAddinsUI(presFull.FilterProperties, ts, sec);
                dataFilterAddinsUI.FilterChangedData += this.SQLChanged;
                // Filter changes reach the host three ways: data changes through SQLChanged,
                // property changes with their arguments through FilterAddinsChanged, and visual
                // changes through TextChanged.
                dataFilterAddinsUI.FilterPropertiesChangedData += this.FilterAddinsChanged;
                dataFilterAddinsUI.FilterPropertiesChangedVisual += this.TextChanged;

                DockPanel pane = new DockPanel();
                CategoryType guiName = CategoryType.Teilnehmer;
                pane.Name = categoryNames[guiName].InternalName;
                pane.Children.Add(dataFilterAddinsUI);
                Panes.Add(pane);
                ListBoxItem list_item = new ListBoxItem();
                list_item.Content = CategoryPanel.GetPanel(categoryNames[guiName]);
                paneList.Items.Add(list_item);
            }

            // Pane switching is wired whenever the list holds an entry, the predefined chart or
            // filter panes included.
            if (this.paneList.Items.Count > 0)
            {
                this.paneList.SelectionChanged += new SelectionChangedEventHandler(paneList_SelectionChanged);
            }

            // Builds the two-column layout holding paneList and the scroll viewer into
            // presFull.settingsPanel.
            this.CreateSettingsDockPanel(presFull.settingsPanel, settingsClient, paneListPanel);

            #endregion
        }

        /// <summary>
        /// Relies on Panes and paneList.Items sharing indices; for example, selecting the third
        /// list entry shows Panes[2].
        /// </summary>
        private void paneList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.settingsScrollViewer.Content = this.Panes[paneList.SelectedIndex];
        }

        /// <summary>
        /// Copies chart properties into the editors. Each series and axis editor is first updated
        /// from the properties, then filled with the flag true, meaning properties to UI.
        /// </summary>
        internal void FillUIFromChartProperties()
        {
            // titles and labels and colors
            if (presFull.ChartProperties != null && presFull.ChartProperties.ShowAnyChartPropertiesUI)
            {
                if (presFull.ChartProperties.ShowArea)
                {
                    // chartPropertiesUI exists whenever ShowArea was set at the time CreatePanes
                    // ran.
                    ChartUI.FillChartUIFromProperties(chartPropertiesUI, presFull.ChartProperties);
                }
                // series
                if (presFull.ChartProperties.ShowSeries && seriesPropertiesUIContainer != null)
                {
                    seriesPropertiesUIContainer.UpdateSeriesPropertiesUI(presFull.ChartProperties);
                    seriesPropertiesUIContainer.FillSeriesUIFromProperties(presFull.ChartProperties);
                }
                if (presFull.ChartProperties.ShowAxisX && axisXPropertiesUIContainer != null)
                {
                    axisXPropertiesUIContainer.UpdateAxisPropertiesUI(presFull.ChartProperties);
                    axisXPropertiesUIContainer.FillAxisUIFromPropertiesOrBackwards(presFull.ChartProperties, true);
                }
                if (presFull.ChartProperties.ShowAxisY && axisYPropertiesUIContainer != null)
                {
                    axisYPropertiesUIContainer.UpdateAxisPropertiesUI(presFull.ChartProperties);
                    axisYPropertiesUIContainer.FillAxisUIFromPropertiesOrBackwards(presFull.ChartProperties, true);
                }
            }
        }

        /// <summary>
        /// Reverse of FillUIFromChartProperties: the editors write back into
        /// presFull.ChartProperties, and the axis editors pass false for the UI-to-properties
        /// direction.
        /// </summary>
        internal void FillChartPropertiesFromUI()
        {
            if (presFull.ChartProperties != null && presFull.ChartProperties.ShowAnyChartPropertiesUI)
            {
                if (presFull.ChartProperties.ShowArea && chartPropertiesUI != null)
                {
                    ChartUI.FillChartPropertiesFromUI(chartPropertiesUI, presFull.ChartProperties);
                }
                if (presFull.ChartProperties.ShowSeries && seriesPropertiesUIContainer != null)
                {
                    seriesPropertiesUIContainer.FillPropertiesFromSeriesUI(presFull.ChartProperties);
                }
                // Axis editors are read back only when an Axis object exists, and the snapshot is
                // taken after both axes have been written.
                if (presFull.ChartProperties.Axis != null)
                {
                    if (presFull.ChartProperties.ShowAxisX && axisXPropertiesUIContainer != null)
                    {
                        axisXPropertiesUIContainer.FillAxisUIFromPropertiesOrBackwards(presFull.ChartProperties, false);
                    }
                    if (presFull.ChartProperties.ShowAxisY && axisYPropertiesUIContainer != null)
                    {
                        axisYPropertiesUIContainer.FillAxisUIFromPropertiesOrBackwards(presFull.ChartProperties, false);
                    }
                    presFull.ChartProperties.Axis.TakeSnapshot();
                }
            }
        }

        /// <summary>
        /// Copies the database's column list into the chart properties and refreshes the header
        /// editors, but only when both lists exist and Equals reports them as different.
        /// </summary>
        public void RefreshDataColumnHeaders()
        {
            if (presFull.ChartProperties != null && 
                presFull.ChartProperties.DataColumns != null && 
                presFull.db.DataColumns != null && 
                ( !presFull.ChartProperties.DataColumns.Equals(presFull.db.DataColumns)))
            {
                // The Equals test above keeps a single shared list instance from being cleared
                // before it is copied.
                presFull.ChartProperties.DataColumns.Clear();
                // A failure while copying is swallowed, leaving the list cleared or partly filled,
                // and the header refresh below still runs.
                try
                {
                    presFull.ChartProperties.DataColumns.AddRange(presFull.db.DataColumns);
                }
                catch (Exception)
                {}

                ChartUI.RefreshDataColumnHeaders(chartPropertiesUI, presFull.ChartProperties, seriesPropertiesUIContainer, axisXPropertiesUIContainer, axisYPropertiesUIContainer);
            }
        }

        /// <summary>
        /// Runs only when the filter pane was built.
        /// </summary>
        internal void FillUIFromFilterProperties()
        {
            if (presFull.FilterProperties != null && dataFilterAddinsUI != null)
            {
                dataFilterAddinsUI.FillFilterUIFromProperties(true);
            }
        }

        /// <summary>
        /// Adds a top-docked title label and then a client border to presFull.drawingPanel. The
        /// border, added last, takes the space below the title; the locals shadow the fields until
        /// they are stored at the end.
        /// </summary>
        private void CreateDrawingDockPanel()
        {
            Label drawingTitel = new Label();
            DockPanel.SetDock(drawingTitel, Dock.Top);
            drawingTitel.Margin = new Thickness(0);

            Border drawingClient = new Border();
            drawingClient.BorderThickness = new Thickness(0);

            presFull.drawingPanel.Children.Add(drawingTitel);
            presFull.drawingPanel.Children.Add(drawingClient);

            this.drawingTitel = drawingTitel;
            this.drawingClient = drawingClient;


        }

        /// <summary>
        /// Three-column grid with the pane list in column 0, the splitter in column 1 and the
        /// settings border in column 2, added to dpEverything.
        /// </summary>
        protected void CreateSettingsDockPanel(DockPanel dpEverything, StackPanel sp, DockPanel dop)
        {
            Border paneSelector = this.CreatePaneSelector(dop);
            Border settingsClient = CreateSettingsClient(sp);
            Grid main = this.CreateMainSettingsGrid();

            DockPanel dpSettings = new DockPanel();

            main.Children.Add(settingsClient);
            main.Children.Add(paneSelector);
            dpEverything.Children.Add(main);

        }

        /// <summary>
        /// The border wraps settingsScrollViewer, whose Content is set on each pane selection; sp
        /// only has its orientation set.
        /// </summary>
        protected Border CreateSettingsClient(StackPanel sp)
        {
            Border settingsClient = new Border();
            settingsClient.BorderThickness = new Thickness(3);
            Grid.SetColumn(settingsClient, 2);

            sp.Orientation = Orientation.Vertical;

            settingsScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            settingsScrollViewer.Name = "SettingPanes";
            settingsClient.Child = settingsScrollViewer;

            return settingsClient;

        }

        /// <summary>
        /// Removes the list box's border brush and puts dop, which holds paneList, into column 0.
        /// </summary>
        protected Border CreatePaneSelector(DockPanel dop)
        {
            dop.Children.Add(this.paneList);

            this.paneList.BorderBrush = null;

            Border paneSelector = new Border();
            paneSelector.BorderThickness = new Thickness(3);
            Grid.SetColumn(paneSelector, 0);
            paneSelector.Child = dop;
            return paneSelector;
        }

        /// <summary>
        /// The Viewbox scales the bordered client to the mini panel's size.
        /// </summary>
        private void CreateMiniDockPanel()
        {
            Viewbox vb = new Viewbox();
            Border c = new Border();
            c.BorderThickness = new Thickness(2);
            vb.Child = c;
            presFull.miniDrawingPanel.Children.Add(vb);
            miniDrawingClient = c;

        }

        /// <summary>
        /// Columns of 1*, 5 px and 3*. At 805 pixels wide, the remaining 800 split as 200 for the
        /// list and 600 for the settings, and the splitter in the middle column lets the user move
        /// that split.
        /// </summary>
        protected Grid CreateMainSettingsGrid()
        {
            Grid main = new Grid();
            ColumnDefinition clmn = new ColumnDefinition();
            clmn.Width = new GridLength(1, GridUnitType.Star);

            ColumnDefinition spacer = new ColumnDefinition();
            spacer.Width = new GridLength(5);

            ColumnDefinition clmn2 = new ColumnDefinition();
            clmn2.Width = new GridLength(3, GridUnitType.Star);

            main.ColumnDefinitions.Add(clmn);
            main.ColumnDefinitions.Add(spacer);
            main.ColumnDefinitions.Add(clmn2);

            GridSplitter vertSplitter = new GridSplitter();
            Grid.SetColumn(vertSplitter, 1);
            vertSplitter.HorizontalAlignment = HorizontalAlignment.Stretch;
            vertSplitter.Width = 3;

            main.Children.Add(vertSplitter);

            return main;
        }

        /// <summary>
        /// Turns each stored setting into controls on the pane its key belongs to; keys whose pane
        /// is unknown (index -1) get no control. Must follow CreatePanes.
        /// </summary>
        public void CreateSettingsControls(Dictionary<string, XElement> dict)
        {
            // Set for the whole build, so the change handlers attached below, which fire as values
            // are assigned, don't report edits to the host.
            presFull.amLoading = true;

            foreach (var kvp in dict)
            {
                int paneIndex = SettingsMetaData.GetPaneIndexForSettingKey(kvp.Key, presFull.settingsFields, this.paneNameToIndexMapper);
                if (paneIndex > -1)
                {
                    // The SQL setting gets a multi-line text box instead of a generic row.
                    if (kvp.Key == this.settingNames[PresentableSettings.SQL])
                    {
                        this.CreateSQLUI(kvp.Key, kvp.Value.Value, paneIndex);
                    }
                    else
                    {
                        List<Grid> tempList = this.GenerateControlsFromSettingsKvp(kvp);
                        foreach (Grid grid in tempList)
                        {
                            this.Panes[paneIndex].Children.Add(grid);
                        }
                    }
                }
            }
            if (this.paneList.Items.Count > 0)
            {
                // Selecting the first entry raises SelectionChanged, which puts Panes[0] into the
                // scroll viewer.
                this.paneList.SelectedIndex = 0;
            }
            // Runs while amLoading is still true, so only handlers that ignore the flag take
            // effect: the connection and tile check boxes, the map combo boxes and the protection
            // pane.
            this.TriggerNecessaryHandlers();
            presFull.amLoading = false;
        }

        /// <summary>
        /// Builds one grid for a setting: a 175-pixel caption column and an editor column whose
        /// layout depends on how many controls the factory method returned.
        /// </summary>
        public List<Grid> GenerateControlsFromSettingsKvp(KeyValuePair<string, XElement> kvp)
        {
            // Caption, control type, refresh type and visibility all come from settingsFields,
            // looked up by key.
            string fieldUIName = SettingsMetaData.GetFieldUINameForSettingKey(kvp.Key, presFull.settingsFields);
            SettingsFieldControlTypes controlType = SettingsMetaData.GetControlTypeForSettingKey(kvp.Key, presFull.settingsFields);
            SettingsChanged refreshType = SettingsMetaData.GetRefreshTypeForSettingKey(kvp.Key, presFull.settingsFields);
            Visibility visibility = SettingsMetaData.GetVisibilityForSettingKey(kvp.Key, presFull.settingsFields);
            SettingControls settingControls = null;
            Control control = null;
            Control secondControl = null;
            Control thirdControl = null;
            Control fourthcontrol = null;

            switch (controlType)
            {
                case SettingsFieldControlTypes.CheckBox:
                    settingControls = this.CreateCheckBox(kvp, refreshType);
                    break;
                case SettingsFieldControlTypes.ComboBox:
                    settingControls = this.CreateComboBox(kvp, refreshType);
                    break;
                case SettingsFieldControlTypes.Label:
                    control = new Label();

                    // The Typ value is a ViewType name shown as its localized caption; a value
                    // that Enum.Parse rejects, or one with no caption, leaves the label empty.
                    if (kvp.Key == settingNames[PresentableSettings.Typ])
                    {
                        try
                        {
                            ((Label)control).Content = viewTypeNames[(ViewType)Enum.Parse(typeof(ViewType), kvp.Value.Value)];
                        }
                        catch (Exception)
                        { }

                    }
                    else
                    {
                        ((Label)control).Content = kvp.Value.Value;
                    }
                    break;
                case SettingsFieldControlTypes.TextBox:
                    settingControls =this.CreateTextBox(kvp, refreshType);
                    break;
                case SettingsFieldControlTypes.FontPicker:
                    settingControls = this.CreateTextBoxWithFontPicker(kvp, refreshType);
                    break;
                case SettingsFieldControlTypes.TextBoxWithFileDialog:
                    settingControls = this.CreateTextBoxWithFileDialog(kvp, refreshType, true);
                    break;
                case SettingsFieldControlTypes.TextBoxWithFolderDialog:
                    settingControls = this.CreateTextBoxWithFileDialog(kvp, refreshType, false);
                    break;
                case SettingsFieldControlTypes.ColorPicker:
                    settingControls = this.CreateColorPicker(kvp, refreshType);
                    break;
                case SettingsFieldControlTypes.ConnectionPicker:
                    // no settings, we use the connection settings of the global UI
                    break;
            }

            // Label rows set control directly and skip this; every other type takes its controls
            // from SettingControls.
            if (settingControls != null)
            {
                control = settingControls.Control;
                secondControl = settingControls.SecondControl;
                thirdControl = settingControls.Thirdcontrol;
                fourthcontrol = settingControls.Fourthcontrol;
            }

            Grid grid;
            // A third control means a two-row layout, with the extra controls on the second row.
            if (thirdControl == null)
            {
                grid = CreateGridForSingleSetting(kvp.Key, fieldUIName, visibility);
            }
            else
            {
                grid = CreateGridForTwoRowsSetting(kvp.Key, fieldUIName, visibility);
            }

            if (control != null)
            {
                // The key becomes the control's Name, which RefillSettingsUI and the save pass use
                // to find it.
                control.Visibility = visibility;
                control.Name = kvp.Key;
                if (secondControl == null)
                {
                    Grid.SetColumn(control, 1);
                    grid.Children.Add(control);
                    control.Name = kvp.Key;
                }
                else
                {

                    // The button handlers read their target from Tag, so the file, folder and font
                    // buttons act on the first control.
                    secondControl.Tag = control;
                    if (thirdControl == null)
                    {
                        // The button docks right, and the first control, added last, fills the
                        // remaining width.
                        DockPanel dockPanel = new DockPanel();

                        DockPanel.SetDock(secondControl, Dock.Right);
                        dockPanel.Children.Add(secondControl);
                        dockPanel.Children.Add(control);

                        // The wrapper carries the key as its Name as well.
                        dockPanel.Name = kvp.Key;
                        Grid.SetColumn(dockPanel, 1);

                        grid.Children.Add(dockPanel);
                    }
                    else
                    {
                        // The third control's Tag points at the button.
                        thirdControl.Tag = secondControl;

                        Grid leftRightGrid = new Grid();
                        leftRightGrid.RowDefinitions.Add(new RowDefinition());
                        leftRightGrid.RowDefinitions.Add(new RowDefinition());

                        // now we add the first row
                        DockPanel dockPanel = new DockPanel();

                        DockPanel.SetDock(secondControl, Dock.Right);
                        dockPanel.Children.Add(secondControl);
                        dockPanel.Children.Add(control);
                        Grid.SetRow(dockPanel, 0);

                        dockPanel.Name = kvp.Key;

                        // and after that the second one
                        StackPanel stackPanel = new StackPanel();
                        // Right-to-left flow lines the third and fourth controls up from the right
                        // edge, below the button.
                        stackPanel.Orientation = Orientation.Horizontal;
                        stackPanel.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                        stackPanel.Children.Add(thirdControl);

                        Grid.SetRow(stackPanel, 1);

                        leftRightGrid.Children.Add(dockPanel);
                        leftRightGrid.Children.Add(stackPanel);
                        Grid.SetColumn(leftRightGrid, 1);
                        grid.Children.Add(leftRightGrid);

                        // add the fourth
                        if (fourthcontrol != null)
                        {
                            stackPanel.Children.Add(fourthcontrol);
                        }
                    }
                }
            }
            // Always a single grid, wrapped in a list.
            return new List<Grid>(){ grid };
        }

        private SettingControls CreateCheckBox(KeyValuePair<string, XElement> kvp, SettingsChanged setChanged)
        {
            Control control = null;
            Control secondControl = null;

            control = new CheckBox();
            ((CheckBox)control).Margin = new Thickness(4);

            // Only the exact text "true" checks the box; "True" or "1" leave it unchecked. This
            // matches the true/false text the save pass writes.
            if (kvp.Value.Value == "true")
            {
                ((CheckBox)control).IsChecked = true;
            }

            ((CheckBox)control).Checked += new RoutedEventHandler(CustomEventHandler);
            ((CheckBox)control).Unchecked += new RoutedEventHandler(CustomEventHandler);

            // CustomChanged is wired for every check box. TextChanged or SQLChanged is added
            // according to the refresh type, and other refresh types add neither.
            if (setChanged == SettingsChanged.OnlyVisual)
            {
                ((CheckBox)control).Checked += new RoutedEventHandler(TextChangedEventHandler);
                ((CheckBox)control).Unchecked += new RoutedEventHandler(TextChangedEventHandler);
            }
            else if (setChanged == SettingsChanged.Data)
            {
                ((CheckBox)control).Checked += new RoutedEventHandler(SQLChangedEventHandler);
                ((CheckBox)control).Unchecked += new RoutedEventHandler(SQLChangedEventHandler);
            }

            // Connection and tile check boxes report through CheckBoxChanged, which ignores
            // amLoading; the protection box gets the password dialog handlers.
            if (kvp.Key == settingNames[PresentableSettings.UseGlobalConnection] ||
                kvp.Key == settingNames[PresentableSettings.UseBingTiles])
            {
                ((CheckBox)control).Checked += new RoutedEventHandler(UseGlobalConnectChangedEventHandler);
                ((CheckBox)control).Unchecked += new RoutedEventHandler(UseGlobalConnectChangedEventHandler);
            }
            else if (kvp.Key == settingNames[PresentableSettings.PasswordProtected])
            {
                ((CheckBox)control).Checked += new RoutedEventHandler(PasswordProtectionCheckedEventHandler);
                ((CheckBox)control).Unchecked += new RoutedEventHandler(PasswordProtectionUncheckedEventHandler);
            }

            // this edition cannot use these options
            if (edition == Edition.Rep)
            {
                // These two options are forced off and locked in Edition.Rep. Unchecking a box
                // that was set raises Unchecked, so the handlers attached above run.
                if (kvp.Key == settingNames[PresentableSettings.UseRegDefaultConnection] ||
                    kvp.Key == settingNames[PresentableSettings.UseBingTiles])
                {
                    ((CheckBox)control).IsChecked = false;
                    ((CheckBox)control).IsEnabled = false;
                }
            }

            return new SettingControls(control, secondControl);
        }

        private SettingControls CreateComboBox(KeyValuePair<string, XElement> kvp, SettingsChanged setChanged)
        {
            Control control = null;
            Control secondControl = null;


            List<string> comboBoxValues;
            // The Provider key lists provider names; every other key lists the values given in
            // settingsFields.
            if (kvp.Key == settingNames[PresentableSettings.Provider])
            {
                comboBoxValues = providerNames.GetNames();
            }
            else
            {
                comboBoxValues = SettingsMetaData.GetComboBoxValuesForSettingKey(kvp.Key, presFull.settingsFields);
            }

            control = new ComboBox();
            ((ComboBox)control).Margin = new Thickness(4);
            foreach (var str in comboBoxValues)
            {
                ((ComboBox)control).Items.Add(str);
            }

            int index;
            // The stored value is resolved three ways: as item text, as a provider string mapped
            // to its UI name, or as an Int16 index. With items A, B and C, "B" selects index 1 and
            // "2" selects C; text that doesn't parse or overflows Int16 leaves no selection.
            if (comboBoxValues.Contains(kvp.Value.Value))
            {
                index = comboBoxValues.IndexOf(kvp.Value.Value);
                try
                {
                    ((ComboBox)control).SelectedIndex = index;
                }
                catch (IndexOutOfRangeException)
                { }
                catch (FormatException)
                { }
                catch (OverflowException)
                { }
            }
            else if (kvp.Key == settingNames[PresentableSettings.Provider])
            {
                try
                {
                    ((ComboBox)control).SelectedItem = providerNames.GetUINameForProviderString(kvp.Value.Value);
                }
                catch (IndexOutOfRangeException)
                { }
                catch (FormatException)
                { }
                catch (OverflowException)
                { }
            }
            else
            {
                try
                {
                    ((ComboBox)control).SelectedIndex = Convert.ToInt16(kvp.Value.Value);

                }
                catch (IndexOutOfRangeException)
                { }
                catch (FormatException)
                { }
                catch (OverflowException)
                { }
            }
            ((ComboBox)control).SelectionChanged += new SelectionChangedEventHandler(CustomEventHandler);
            // Handlers are attached after the initial selection, so setting it fires none of them.
            if (setChanged == SettingsChanged.OnlyVisual)
            {
                ((ComboBox)control).SelectionChanged += new SelectionChangedEventHandler(TextChangedEventHandler);
            }
            else if (setChanged == SettingsChanged.Data)
            {
                ((ComboBox)control).SelectionChanged += new SelectionChangedEventHandler(SQLChangedEventHandler);
            }
            // Literal keys select the map handlers that toggle dependent controls' visibility.
            if (kvp.Key == "Kartenprovider")
            {
                ((ComboBox)control).SelectionChanged += new SelectionChangedEventHandler(MapProviderSelectionChangedEventHandler);
            }
            else if (kvp.Key == "POIMarkerStyle")
            {
                ((ComboBox)control).SelectionChanged += new SelectionChangedEventHandler(MapPOIMarkerStyleSelectionChangedEventHandler);
            }
            return new SettingControls(control, secondControl);
        }

        private SettingControls CreateTextBox(KeyValuePair<string, XElement> kvp, SettingsChanged setChanged)
        {
            Control control = null;
            Control secondControl = null;

            // The handlers are attached before Text is set, so assigning a non-empty stored value
            // raises TextChanged. Callers keep amLoading set to suppress the callbacks.
            control = new TextBox();
            ((TextBox)control).Margin = new Thickness(2);
            ((TextBox)control).TextChanged += new TextChangedEventHandler(CustomEventHandler);
            if (setChanged == SettingsChanged.OnlyVisual)
            {
                ((TextBox)control).TextChanged += new TextChangedEventHandler(TextChangedEventHandler);
            }
            else if (setChanged == SettingsChanged.Data)
            {
                ((TextBox)control).TextChanged += new TextChangedEventHandler(SQLChangedEventHandler);
            }

            ((TextBox)control).Text = kvp.Value.Value;
            return new SettingControls(control, secondControl);
        }

        private SettingControls CreateTextBoxWithFontPicker(KeyValuePair<string, XElement> kvp, SettingsChanged setChanged)
        {
            Control control = null;
            Control secondControl = null;
            Control thirdControl = null;

            // The placeholder named Leer marks that no TitelFont entry was found; if several
            // entries matched, the last would win.
            XElement element = new XElement("Leer");
            foreach (var key in presFull.Settings)
            {
                if (key.Key == "TitelFont")
                {
                    element = key.Value;
                }
            }

            control = new TextBox();
            VELLENO.Dashboard.Controls.FontPicker.FontPicker fontPicker;
            if (element.Name != "Leer" && element.ToString() != "")
            {
                fontPicker = new VELLENO.Dashboard.Controls.FontPicker.FontPicker(element);
            }
            else
            {
                fontPicker = new VELLENO.Dashboard.Controls.FontPicker.FontPicker();
            }

            fontPicker.panel.Orientation = Orientation.Horizontal;
            fontPicker.panel.HorizontalAlignment = HorizontalAlignment.Stretch;



            ((TextBox)control).Margin = new Thickness(2);
            ((TextBox)control).Text = kvp.Value.Value;
            ((TextBox)control).TextChanged += new TextChangedEventHandler(CustomEventHandler);

            secondControl = new System.Windows.Controls.Button();
            ((System.Windows.Controls.Button)secondControl).Name = "FontPickerButton";
            ((System.Windows.Controls.Button)secondControl).Margin = new Thickness(3);
            ((System.Windows.Controls.Button)secondControl).Content = "Font";
            ((System.Windows.Controls.Button)secondControl).Width = 40;
            ((System.Windows.Controls.Button)secondControl).Click += new RoutedEventHandler(FontPickerButtonClickedEventHandler);

            thirdControl = fontPicker;
            // The fixed name means the save pass writes this picker's value under TitelFont,
            // whatever the row's key.
            thirdControl.Name = "TitelFont";
            thirdControl.Margin = new Thickness(4);

            if (setChanged == SettingsChanged.OnlyVisual)
            {
                ((TextBox)control).TextChanged += new TextChangedEventHandler(TextChangedEventHandler);
                ((VELLENO.Dashboard.Controls.FontPicker.FontPicker)thirdControl).SelectedFontChanged += new System.EventHandler(TextChangedFlatEventHandler);
            }
            else if (setChanged == SettingsChanged.Data)
            {
                ((TextBox)control).TextChanged += new TextChangedEventHandler(SQLChangedEventHandler);
                ((VELLENO.Dashboard.Controls.FontPicker.FontPicker)thirdControl).SelectedFontChanged += new System.EventHandler(SQLChangedFlatEventHandler);
            }

            // Only the title row copies the picked font properties into
            // presFull.TitleFontProperties.
            if (kvp.Key == settingNames[PresentableSettings.Titel])
            {
                ((VELLENO.Dashboard.Controls.FontPicker.FontPicker)thirdControl).SelectedFontChanged += new System.EventHandler(TitleFontChangedEventHandler);
            }

            return new SettingControls(control, secondControl, thirdControl);

        }

        private SettingControls CreateTextBoxWithFileDialog(KeyValuePair<string, XElement> kvp, SettingsChanged setChanged, bool wantFile)
        {
            Control control = null;
            Control secondControl = null;

            control = new TextBox();
            ((TextBox)control).Margin = new Thickness(2);
            ((TextBox)control).Text = kvp.Value.Value;
            ((TextBox)control).TextChanged += new TextChangedEventHandler(CustomEventHandler);

            secondControl = new System.Windows.Controls.Button();
            ((System.Windows.Controls.Button)secondControl).Name = "FileDialogButton";
            ((System.Windows.Controls.Button)secondControl).Margin = new Thickness(3);
            ((System.Windows.Controls.Button)secondControl).Content = "...";
            ((System.Windows.Controls.Button)secondControl).Width = 24;
            // wantFile picks the open-file dialog over the folder dialog. Text was set before any
            // change handler was attached, so loading raises no change.
            if (wantFile)
            {
                ((System.Windows.Controls.Button)secondControl).Click += new RoutedEventHandler(FiledialogButtonClickedEventHandler);
            }
            else
            {
                ((System.Windows.Controls.Button)secondControl).Click += new RoutedEventHandler(FolderdialogButtonClickedEventHandler);
            }

            if (setChanged == SettingsChanged.OnlyVisual)
            {
                ((TextBox)control).TextChanged += new TextChangedEventHandler(TextChangedEventHandler);
            }
            else if (setChanged == SettingsChanged.Data)
            {
                ((TextBox)control).TextChanged += new TextChangedEventHandler(SQLChangedEventHandler);
            }

            return new SettingControls(control, secondControl);
        }

        private SettingControls CreateColorPicker(KeyValuePair<string, XElement> kvp, SettingsChanged setChanged)
        {
            Control control = null;
            Control secondControl = null;

            // Gets TextChanged or SQLChanged according to the refresh type, but no CustomChanged
            // hook.
            control = new RadColorPicker();
            ((RadColorPicker)control).NoColorVisibility = System.Windows.Visibility.Collapsed;
            ((RadColorPicker)control).SelectedColor = StringToColor.GetColorFormArgbString(kvp.Value.Value);

            if (setChanged == SettingsChanged.OnlyVisual)
            {
                ((RadColorPicker)control).SelectedColorChanged += new EventHandler(TextChangedFlatEventHandler);
            }
            else if (setChanged == SettingsChanged.Data)
            {
                ((RadColorPicker)control).SelectedColorChanged += new EventHandler(SQLChangedFlatEventHandler);
            }

            return new SettingControls(control, secondControl);
        }

        /// <summary>
        /// Pushes a new set of values into existing controls found by name, with amLoading set so
        /// the ordinary change callbacks stay quiet.
        /// </summary>
        public void RefillSettingsUI(Dictionary<string, XElement> dict)
        {
            presFull.amLoading = true;

            CheckBox dummy1 = new CheckBox();
            CheckBox dummy2 = new CheckBox();

            foreach (var kvp in dict)
            {
                int paneIndex = SettingsMetaData.GetPaneIndexForSettingKey(kvp.Key, presFull.settingsFields, this.paneNameToIndexMapper);
                if (paneIndex > -1)
                {
                    // Looked up by the key, which GenerateControlsFromSettingsKvp and CreateSQLUI
                    // assign as Name.
                    var control = WPFRoutines.FindChildByName(this.Panes[paneIndex], kvp.Key);
                    if (kvp.Key == settingNames[PresentableSettings.SQL])
                    {
                        if (control is TextBox)
                        {
                            ((TextBox)control).Text = kvp.Value.Value;
                        }
                    }
                    else
                    {
                        this.RefillSettingsControls(control, kvp);
                    }
                }
            }

            // The handler raises CheckBoxChanged regardless of loading; here it receives two new,
            // unnamed, unchecked boxes rather than the panes' controls.
            this.UseGlobalConnectChangedEventHandler(dummy1, new RoutedEventArgs());
            this.UseGlobalConnectChangedEventHandler(dummy2, new RoutedEventArgs());

            presFull.amLoading = false;

        }

        public void RefillSettingsControls(object control, KeyValuePair<string, XElement> kvp)
        {
            // Refills by control type and checks the actual control type first, so a name match of
            // another type is skipped. Font, file and connection rows, and any type not listed,
            // are left as they are.
            SettingsFieldControlTypes controlType = SettingsMetaData.GetControlTypeForSettingKey(kvp.Key, presFull.settingsFields);

            switch (controlType)
            {
                case SettingsFieldControlTypes.CheckBox:
                    if (control is CheckBox)
                    {
                        ((CheckBox)control).IsChecked = (kvp.Value.Value == "true") ? true : false;
                    }
                    break;
                case SettingsFieldControlTypes.ComboBox:
                    if (control is ComboBox)
                    {
                        // Only numeric indexes apply here. Unlike CreateComboBox, text such as a
                        // provider name fails to parse and leaves the current selection.
                        try
                        {
                            ((ComboBox)control).SelectedIndex = Convert.ToInt16(kvp.Value.Value);
                        }
                        catch (IndexOutOfRangeException)
                        { }
                        catch (FormatException)
                        { }
                        catch (OverflowException)
                        { }
                    }
                    break;
                case SettingsFieldControlTypes.TextBox:
                    if (control is TextBox)
                    {
                        ((TextBox)control).Text = kvp.Value.Value;
                    }
                    break;
                case SettingsFieldControlTypes.ColorPicker:
                    if (control is RadColorPicker)
                    {
                        ((RadColorPicker)control).SelectedColor = StringToColor.GetColorFormArgbString(kvp.Value.Value);
                    }
                    break;
                case SettingsFieldControlTypes.FontPicker:
                    break;
                case SettingsFieldControlTypes.TextBoxWithFileDialog:
                    break;
                case SettingsFieldControlTypes.ConnectionPicker:
                    break;
            }

        }

        private void CreateSQLUI(string key, string value, int paneIndex)
        {
            // Adds a caption and a wrapping multi-line text box named after the key. The text is
            // set before the handler is attached, and only SQLChanged is wired.
            Label label = new Label();
            label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            label.Content = key; 
            
            TextBox sqlTextBox = new TextBox();
            sqlTextBox.Margin = new Thickness(2);
            sqlTextBox.Text = value;
            sqlTextBox.Name = key;
            sqlTextBox.AcceptsReturn = true;
            sqlTextBox.TextWrapping = System.Windows.TextWrapping.Wrap;
            sqlTextBox.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible ;
            sqlTextBox.TextChanged += new TextChangedEventHandler(SQLChangedEventHandler);

            // Overrides the right alignment set above; docking at the top lets the text box, added
            // last, fill the DockPanel.
            label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            DockPanel.SetDock(label, Dock.Top);

            this.Panes[paneIndex].Children.Add(label);
            this.Panes[paneIndex].Children.Add(sqlTextBox);
        }

        private Grid CreateGridForSingleSetting(string key, string UIName, Visibility visibility)
        {
            // Caption-only grid; the caller adds the editor in column 1. In Edition.Rep the
            // captions of the two locked options are disabled to match their check boxes.
            Grid grid = this.CreateBasicSettingGrid(key);
            Label label = this.CreateSettingLabel(key, UIName, visibility);
            if (edition == Edition.Rep)
            {
                if (key == settingNames[PresentableSettings.UseRegDefaultConnection] ||
                    key == settingNames[PresentableSettings.UseBingTiles])
                {
                    label.IsEnabled = false;
                }
            }
            grid.Children.Add(label);
            grid.Visibility = visibility;

            return grid;

        }

        private Grid CreateGridForTwoRowsSetting(string key, string UIName, Visibility visibility)
        {
            Grid grid = this.CreateBasicSettingGrid(key);
            Label label = this.CreateSettingLabel(key, UIName, visibility);

            // The left column gets two rows, with the caption on top and a hidden placeholder
            // below.
            Grid leftRightGrid = new Grid();
            leftRightGrid.RowDefinitions.Add(new RowDefinition());
            leftRightGrid.RowDefinitions.Add(new RowDefinition());

            Label dummyLabel = new Label();
            dummyLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            dummyLabel.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            dummyLabel.Margin = new Thickness(0, 0, 4, 0);
            Grid.SetRow(dummyLabel, 1);
            dummyLabel.Content = "Dummy";
            // Hidden, unlike Collapsed, still takes layout space, so the caption column keeps two
            // rows beside the editor's two.
            dummyLabel.Visibility = Visibility.Hidden ;

            leftRightGrid.Children.Add(label);
            leftRightGrid.Children.Add(dummyLabel);
            grid.Children.Add(leftRightGrid);
            return grid;
        }

        private Grid CreateBasicSettingGrid(string key)
        {
            // Column 0 is fixed at 175 pixels for captions, and column 1 takes all the remaining
            // width; the grid's name is the key plus Grid.
            Grid grid = new Grid();
            grid.Name = key + "Grid";
            ColumnDefinition c1 = new ColumnDefinition();
            ColumnDefinition c2 = new ColumnDefinition();

            c1.Width = new System.Windows.GridLength(175, System.Windows.GridUnitType.Pixel);
            c2.Width = new System.Windows.GridLength(3, System.Windows.GridUnitType.Star);

            grid.ColumnDefinitions.Add(c1);
            grid.ColumnDefinitions.Add(c2);

            return grid;
        }

        private Label CreateSettingLabel(string key, string UIName, Visibility visibility)
        {
            Label label = new Label();
            label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            label.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label.Margin = new Thickness(0, 0, 4, 0);
            Grid.SetColumn(label, 0);
            label.Content = UIName;
            // Named lbl plus the key so handlers can find a setting's caption, for example
            // lblBingKey for BingKey.
            label.Name = "lbl" + key;
            label.Visibility = visibility;
            return label;
        }

        private void TriggerNecessaryHandlers()
        {
            // Replays the handlers whose effect depends on the loaded values, after collecting
            // every element of every pane.
            List < UIElement> list  = new List<UIElement>();
            foreach(Panel pan in this.Panes)
            {
                WPFRoutines.RetrieveAllChildrenOfPanel(pan, list);
            }

            foreach (UIElement element in list)
            {
                if (element is CheckBox)
                {
                    // Toggling twice restores the original value but raises both events. For
                    // example, a checked box goes false and then true, so CheckBoxChanged ends
                    // with the box in its loaded state.
                    if ((element as CheckBox).Name == settingNames[PresentableSettings.UseGlobalConnection] ||
                        (element as CheckBox).Name == settingNames[PresentableSettings.UseBingTiles])
                    {
                        (element as CheckBox).IsChecked = !((element as CheckBox).IsChecked);
                        (element as CheckBox).IsChecked = !((element as CheckBox).IsChecked);
                    }
                }
                if (element is ComboBox && (element as ComboBox).Name == "Kartenprovider")
                {
                    // Called directly with null event arguments, since the handler reads only the
                    // sender.
                    this.MapProviderSelectionChangedEventHandler(element, null);
                }
                if (element is ComboBox && (element as ComboBox).Name == "POIMarkerStyle")
                {
                    this.MapPOIMarkerStyleSelectionChangedEventHandler(element, null);
                }
                // protection, there is a password set
                if (element is CheckBox && (element as CheckBox).Name == settingNames[PresentableSettings.PasswordProtected])
                {
                    // Hides every other pane when the loaded protection box is checked, without
                    // opening the password dialog.
                    this.ShowOnlyProtectionPane((element as CheckBox).IsChecked.Value);
                }

            }
        }

        private void TextChangedEventHandler(object sender, RoutedEventArgs e)
        {
            // The four forwarding handlers drop events while amLoading is set. The Flat variants
            // fit plain EventHandler events such as color and font changes.
            if (!presFull.amLoading) { this.TextChanged(); }
        }

        private void TextChangedFlatEventHandler(object sender, EventArgs e)
        {
            if (!presFull.amLoading) { this.TextChanged(); }
        }

        private void SQLChangedEventHandler(object sender, RoutedEventArgs e)
        {
            if (!presFull.amLoading) { this.SQLChanged(); }
        }

        private void SQLChangedFlatEventHandler(object sender, EventArgs e)
        {
            if (!presFull.amLoading) { this.SQLChanged(); }
        }

        private void CustomEventHandler(object sender, RoutedEventArgs e)
        {
            // Attached to Checked, SelectionChanged and TextChanged alike. Their argument types
            // derive from RoutedEventArgs, so one method fits all three delegates.
            if (!presFull.amLoading)
            {
                this.CustomChanged(sender, e);
            }
        }

        private void TitleFontChangedEventHandler(object sender, EventArgs e)
        {
            // Only FontPickerReturnArgs carry font properties; other argument types are ignored.
            if (!presFull.amLoading && e is VELLENO.Dashboard.Controls.FontPicker.FontPickerReturnArgs)
            {
                presFull.TitleFontProperties = (e as VELLENO.Dashboard.Controls.FontPicker.FontPickerReturnArgs).FontProps;
            }
        }



        private void UseGlobalConnectChangedEventHandler(object sender, RoutedEventArgs e)
        {
            // No amLoading check, so it reports during loading and refills too.
            if (sender is CheckBox)
            {
                this.CheckBoxChanged((sender as CheckBox));
            }
        }

        private void FontPickerButtonClickedEventHandler(object sender, RoutedEventArgs e)
        {
            // Toggles the control held in the button's Tag between Visible and Collapsed.
            if (!presFull.amLoading && sender is Button && (sender as Button).Tag is Control)
            {
                ((sender as Button).Tag as Control).Visibility = ((sender as Button).Tag as Control).Visibility == System.Windows.Visibility.Visible ?
                                                                System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
        }

        private void FolderdialogButtonClickedEventHandler(object sender, RoutedEventArgs e)
        {
            if (!presFull.amLoading && sender is Button && (sender as Button).Tag is TextBox)
            {
                // Starts at the path in the text box with My Computer as root, and writes the
                // choice back only on OK.
                System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                folderDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                folderDialog.SelectedPath = ((sender as Button).Tag as TextBox).Text;
                if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ((sender as Button).Tag as TextBox).Text = folderDialog.SelectedPath;
                }
            }
        }

        private void FiledialogButtonClickedEventHandler(object sender, RoutedEventArgs e)
        {
            if (!presFull.amLoading && sender is Button && (sender as Button).Tag is TextBox)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.RestoreDirectory = true;
                // Starts in the folder of the current path when the box isn't empty; a cancelled
                // dialog returns false and leaves the text unchanged.
                if (((sender as Button).Tag as TextBox).Text != "")
                {
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(((sender as Button).Tag as TextBox).Text);
                }
                if (openFileDialog.ShowDialog().Value)
                {
                    ((sender as Button).Tag as TextBox).Text = openFileDialog.FileName;
                }
            }
        }

        private void TestConnectionButtonClickedEventHandler(object sender, RoutedEventArgs e)
        {

        }

        private void MapProviderSelectionChangedEventHandler(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox && (sender as ComboBox).Name == "Kartenprovider")
            {
                // Both the BingKey box and its caption are searched for on the pane named
                // Einstellungen.
                UIElement bingKeyTextBox = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Einstellungen"), "BingKey");
                UIElement bingKeyLabel = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Einstellungen"), "lblBingKey");

                // Visible only for provider index 1; index 0 or 2 collapses both.
                bingKeyLabel.Visibility = bingKeyTextBox.Visibility = ((sender as ComboBox).SelectedIndex == 1) ? Visibility.Visible : Visibility.Collapsed;

            }
        }

        private void MapPOIMarkerStyleSelectionChangedEventHandler(object sender, RoutedEventArgs e)
        {
            // On the Aussehen pane, index 0 hides border color, border thickness and font color.
            // Index 1 shows all three, and index 2 shows the two border settings but hides font
            // color; higher indexes show all three.
            if (sender is ComboBox && (sender as ComboBox).Name == "POIMarkerStyle")
            {
                UIElement control = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Aussehen"), "POIMarkerBorderColor");
                UIElement label = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Aussehen"), "lblPOIMarkerBorderColor");

                label.Visibility = control.Visibility = ((sender as ComboBox).SelectedIndex != 0) ? Visibility.Visible : Visibility.Collapsed;

                control = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Aussehen"), "POIMarkerBorderThinkness");
                label = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Aussehen"), "lblPOIMarkerBorderThinkness");

                label.Visibility = control.Visibility = ((sender as ComboBox).SelectedIndex != 0) ? Visibility.Visible : Visibility.Collapsed;

                control = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Aussehen"), "POIMarkerFontColor");
                label = this.RetrieveSpecifiedUIElement(this.Panes.Find(p => p.Name == "Aussehen"), "lblPOIMarkerFontColor");

                label.Visibility = control.Visibility = ((sender as ComboBox).SelectedIndex == 0 || (sender as ComboBox).SelectedIndex == 2) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        private void PasswordProtectionCheckedEventHandler(object sender, RoutedEventArgs e)
        {
            // Asks for a new password, seeded with the stored one. On OK it stores the password,
            // hides all other panes and marks the presentable protected.
            if (!presFull.amLoading && this.updatePaneVisibility && sender is CheckBox)
            {
                string newPwd = "";
                Settings.PasswordBox pwd = new Settings.PasswordBox(true, this.presFull.Settings[settingNames[Structs.Settings.PresentableSettings.ProtectionPassword]].Value, ts, sec);
                // The dialog hands the password through this callback; newPwd stays empty if the
                // callback never fires.
                pwd.PublishNewPassword += new Action<string>(s => { newPwd = s; });
                pwd.Topmost = true;

                pwd.ShowDialog();
                if (pwd.DialogResult == true && pwd.DialogResult.HasValue)
                {
                    this.presFull.Settings[settingNames[Structs.Settings.PresentableSettings.ProtectionPassword]].Value = newPwd;
                    this.ShowOnlyProtectionPane(true);
                    this.presFull.IsProtected = true;
                }
                else
                {
                    // On cancel the box is unchecked again with the guard cleared, so the
                    // unchecked handler doesn't prompt.
                    this.updatePaneVisibility = false;
                    (sender as CheckBox).IsChecked = false;
                    this.updatePaneVisibility = true;
                }
            }
        }

        private void PasswordProtectionUncheckedEventHandler(object sender, RoutedEventArgs e)
        {
            // Mirrors the checked handler. On OK all panes show again and the presentable is
            // marked unprotected, while the stored password value stays in Settings; on cancel the
            // box is rechecked under the guard.
            if (presFull != null && !presFull.amLoading && this.updatePaneVisibility && sender is CheckBox)
            {
                Settings.PasswordBox pwd = new Settings.PasswordBox(false, this.presFull.Settings[settingNames[Structs.Settings.PresentableSettings.ProtectionPassword]].Value, ts, sec);
                pwd.Topmost = true;

                pwd.ShowDialog();
                if (pwd.DialogResult == true && pwd.DialogResult.HasValue)
                {
                    this.ShowOnlyProtectionPane(false);
                    this.presFull.IsProtected = false;
                }
                else
                {
                    this.updatePaneVisibility = false;
                    (sender as CheckBox).IsChecked = true;
                    this.updatePaneVisibility = true;
                }
            }
        }

        private void ShowOnlyProtectionPane(bool onlyProtectionPane)
        {
            // true collapses every list entry except the protection pane and selects it, which
            // also shows it; false makes every entry visible and keeps the current selection.
            if (onlyProtectionPane)
            {
                // make sure the settings of the protection are shown
                if (paneNameToIndexMapper.ContainsKey(ts.Get(sec.SectionName, sec.Keys.Categories.Protection)))
                {
                    // Reached only when a user pane carries the localized Protection caption as
                    // its name. For example, with five entries and protection at index 2, entries
                    // 0, 1, 3 and 4 collapse.
                    int mainPaneIndex = paneNameToIndexMapper[ts.Get(sec.SectionName, sec.Keys.Categories.Protection)];

                    for (int i = 0; i < this.paneList.Items.Count; i++)
                    {
                        if (i != mainPaneIndex)
                        {
                            (this.paneList.Items[i] as ListBoxItem).Visibility = Visibility.Collapsed;
                        }
                    }

                    this.paneList.SelectedIndex = mainPaneIndex;
                }
            }
            else
            {
                foreach (ListBoxItem item in this.paneList.Items)
                {
                    item.Visibility = Visibility.Visible;
                }
            }
        }

        public Dictionary<string, XElement> CreateSettingsDictFromUI()
        {
            // Builds a fresh dictionary from every pane's controls; each value is an XElement
            // named after its control.
            Dictionary<string, XElement> newTempDict = new Dictionary<string, XElement>();

            foreach (Panel pan in this.Panes)
            {
                this.FillTemporarySettingsDictFromUserInterface(pan, newTempDict);
            }

            return newTempDict;
        }

        public void FillTemporarySettingsDictFromUserInterface(Panel pan, Dictionary<string, XElement> tempDict)
        {
            // Keys are control names, so each matching editor adds one entry. A name met twice
            // makes Dictionary.Add throw an ArgumentException, and labels other than Typ add
            // nothing.
            List<UIElement> UiElements = new List<UIElement>();
            WPFRoutines.RetrieveAllChildrenOfPanel(pan, UiElements);

            foreach (var uiEle in UiElements)
            {
                // this is ugly but no other way so far (as we don't know 
                // which controls are in the panels
                if (uiEle is TextBox)
                {
                    // Every TextBox, the SQL box included, is written as its raw text.
                    tempDict.Add((uiEle as TextBox).Name,
                                 new XElement((uiEle as TextBox).Name, (uiEle as TextBox).Text));
                }
                else if (uiEle is Label && (uiEle as Label).Name == settingNames[PresentableSettings.Typ])
                {
                    // Maps the localized caption back to the ViewType key. A caption that matches
                    // no known view type, or an empty label, is left out of the result.
                    if (this.viewTypeNames.Values.Contains(Convert.ToString((uiEle as Label).Content)))
                    {
                        var role = this.viewTypeNames.First(v => v.Value == (uiEle as Label).Content.ToString());
                        tempDict.Add(settingNames[PresentableSettings.Typ],
                                new XElement(settingNames[PresentableSettings.Typ], role.Key));
                    }
                }
                else if (uiEle is CheckBox)
                {
                    // Written as true or false, the same text CreateCheckBox tests for.
                    string boolValue = (uiEle as CheckBox).IsChecked.Value ? "true" : "false";
                    tempDict.Add((uiEle as CheckBox).Name,
                                 new XElement((uiEle as CheckBox).Name, boolValue));
                }
                else if (uiEle is ComboBox)
                {
                    // The index is stored rather than the item text; with no selection this writes
                    // -1. The provider is stored by name, as its combo box is filled.
                    string comboValue = (uiEle as ComboBox).Name == settingNames[PresentableSettings.Provider] && (uiEle as ComboBox).SelectedItem != null
                        ? providerNames[(uiEle as ComboBox).SelectedItem.ToString()].ToString() : (uiEle as ComboBox).SelectedIndex.ToString();
                    // For example, a selection of the third item is saved as "2". CreateComboBox
                    // reads that back as an index unless an item's text is "2".
                    tempDict.Add((uiEle as ComboBox).Name, new XElement((uiEle as ComboBox).Name, comboValue));
                }
                else if (uiEle is RadColorPicker)
                {
                    // Color.ToString yields #AARRGGBB text; opaque red, for example, becomes
                    // #FFFF0000.
                    tempDict.Add((uiEle as RadColorPicker).Name, new XElement((uiEle as RadColorPicker).Name, (uiEle as RadColorPicker).SelectedColor.ToString()));
                }
                else if (uiEle is VELLENO.Dashboard.Controls.FontPicker.FontPicker)
                {
                    // The picker serializes its font properties, and the element is renamed to the
                    // picker's name, which is TitelFont for pickers built here.
                    XElement xe = (uiEle as VELLENO.Dashboard.Controls.FontPicker.FontPicker).FontPropertiesToXElement((uiEle as VELLENO.Dashboard.Controls.FontPicker.FontPicker).FontProperties);
                    xe.Name = (uiEle as VELLENO.Dashboard.Controls.FontPicker.FontPicker).Name;
                    tempDict.Add((uiEle as VELLENO.Dashboard.Controls.FontPicker.FontPicker).Name, xe);
                }
            }
        }

        public object RetrieveValueFromSpecifiedUIElement(Panel pan, string controlName)
        {
            // Returns the value of the first same-named element of an editor type: text for text
            // boxes, labels, combo box indexes and colors, a nullable bool for check boxes and an
            // XElement for font pickers. A same-named wrapper panel matches no branch, so the
            // search goes on; the result is null when nothing matches.
            List<UIElement> UiElements = new List<UIElement>();
            WPFRoutines.RetrieveAllChildrenOfPanel(pan, UiElements);

            foreach (UIElement element in UiElements)
            {
                if (element is FrameworkElement && (element as FrameworkElement).Name == controlName)
                {
                    if (element is TextBox)
                    {
                        return (element as TextBox).Text;
                    }
                    else if (element is Label)
                    {
                        return Convert.ToString((element as Label).Content);
                    }
                    else if (element is CheckBox)
                    {
                        return (element as CheckBox).IsChecked;
                    }
                    else if (element is ComboBox)
                    {
                        return (element as ComboBox).SelectedIndex.ToString();
                    }
                    else if (element is RadColorPicker)
                    {
                        return (element as RadColorPicker).SelectedColor.ToString();
                    }
                    else if (element is VELLENO.Dashboard.Controls.FontPicker.FontPicker)
                    {
                        return (element as VELLENO.Dashboard.Controls.FontPicker.FontPicker).FontPropertiesToXElement((element as VELLENO.Dashboard.Controls.FontPicker.FontPicker).FontProperties);
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Returns the selected item's text, unlike the index-based readers; empty with no
        /// selection.
        /// </summary>
        public string RetrieveValueFromSpecifiedCombobox(Panel pan, string controlName)
        {
            // Returns null when no ComboBox has that name.
            List<UIElement> UiElements = new List<UIElement>();
            WPFRoutines.RetrieveAllChildrenOfPanel(pan, UiElements);

            foreach (UIElement element in UiElements)
            {
                if (element is FrameworkElement && (element as FrameworkElement).Name == controlName)
                {
                    if (element is ComboBox)
                    {
                        return Convert.ToString((element as ComboBox).SelectedItem);
                    }
                }
            }
            return null;
        }

        public UIElement RetrieveSpecifiedUIElement(Panel pan, string controlName)
        {
            // Returns the first FrameworkElement with the name, in the order
            // RetrieveAllChildrenOfPanel lists them, or null.
            List<UIElement> UiElements = new List<UIElement>();
            WPFRoutines.RetrieveAllChildrenOfPanel(pan, UiElements);

            foreach (UIElement element in UiElements)
            {
                if (element is FrameworkElement && (element as FrameworkElement).Name == controlName)
                {
                    return element;
                }
            }
            return null;
        }

        public void SetPaneTitleInUI(string paneTitle)
        {
            // Setting the text raises the box's change handlers, since amLoading isn't set here.
            string controlName = settingNames[PresentableSettings.PaneTitle];
            int paneIndex = SettingsMetaData.GetPaneIndexForSettingKey(controlName, presFull.settingsFields, this.paneNameToIndexMapper);
            if (paneIndex > -1)
            {
                var control = WPFRoutines.FindChildByName(this.Panes[paneIndex], controlName);
                if (control != null && control is TextBox)
                {
                    ((TextBox)control).Text = paneTitle;
                }
            }
        }

        public void SetExistingAddins(List<VELLENO.Dashboard.Structs.AddinSelectUI.AddinRepresentation> addins)
        {
            // Refreshes the filter editor from presFull.FilterProperties when the filter pane
            // exists.
            if (dataFilterAddinsUI != null && presFull.FilterProperties != null)
            {
                this.dataFilterAddinsUI.SetExistingAddins(presFull.FilterProperties);
            }
        }
    }
}
