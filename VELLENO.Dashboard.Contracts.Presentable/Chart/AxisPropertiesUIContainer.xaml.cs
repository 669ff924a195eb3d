using System;
using System.Collections.Generic;
using System.Linq;
using VELLENO.Dashboard.Structs.Chart;
using System.Windows.Controls;
using VELLENO.Dashboard.Contracts.Presentable.Chart;
using System.Windows;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    /// <summary>
    /// container control to display axis properties, including horizontal axis or multiple vertical y axes
    /// </summary>
    public partial class AxisPropertiesUIContainer : UserControl
    {
        /// <summary>
        /// Chart settings being edited; each call to UpdateAxisPropertiesUI or RefreshDataColumns
        /// replaces it with the instance passed in.
        /// </summary>
        ChartProperties props;
        bool isX; //axisX or axisY/axisX2
        AxisXUIContainerControls axisXControls = new AxisXUIContainerControls();
        /// <summary>
        /// One entry per vertical axis, kept in the same order as props.Axis.SettingsAxisY so index
        /// n in both lists refers to the same axis.
        /// </summary>
        List<AxisYUIContainerControls> axisYControls = new List<AxisYUIContainerControls>(); 

        /// <summary>
        /// action/event to signal that chart settings have changed to update the visual
        /// </summary>
        public Action ChartPropertiesChangedVisual = () => { };
        /// <summary>
        /// action/event to signal that chart settings have changed which makes the displayed data invalid
        /// </summary>
        public Action ChartPropertiesChangedData = () => { };
        /// <summary>
        /// Kept so that tabs created later, when an axis is added, are labelled with the same
        /// translation source.
        /// </summary>
        VELLENO.SelvoTix.MLS.TranslationSupport ts;
        PresentableSection sec;

        /// <summary>
        /// Initializes a new instance of the AxisPropertiesUIContainer class.
        /// chart properties and translation
        /// </summary>
        /// <param name="props"></param>
        /// <param name="isX">Is this a horizontal axis?</param>
        /// <param name="ts"></param>
        public AxisPropertiesUIContainer(ChartProperties props, bool isX, VELLENO.SelvoTix.MLS.TranslationSupport ts, VELLENO.Dashboard.Structs.Localization.PresentableSection sec)
        {
            // Required to initialize variables
            InitializeComponent();
            this.isX = isX;
            this.props = props;
            this.ts = ts;
            this.sec = sec;
            SetLabels(ts, sec);

            //hide add/remove for horizontal axis and charts without this setting
            if (this.isX || !this.props.Axis.AllowMultipleAxis)
            {
                this.AddRemoveArea.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Sets the initial state of the remove button even when the add/remove area is
            // collapsed.
            IsRemoveEnabled();
        }

        /// <summary>
        /// re-initialize UI after a property change
        /// </summary>
        /// <param name="props">current chart properties</param>
        public void UpdateAxisPropertiesUI(ChartProperties props)
        {
            int i = 0;
            this.props = props;
            // Every tab is rebuilt from scratch, so controls from a previous call are dropped and
            // their edits are lost unless they were copied back first.
            this.axisTabControl.Items.Clear();
            // The horizontal axis editor is only built when there is exactly one X axis setting,
            // because the tabs always read SettingsAxisX[0].
            if (this.isX && props.ShowAxisX && this.props.Axis.SettingsAxisX.Count == 1)
            {
                AddBothTab(0, isX);
                AddXTab();
                if (this.props.Axis.ShowAxisMappings)
                {
                    AddMappingUI(0, isX);
                }
                // Here NumExistingAxisX holds the tab count (two or three), not an axis count.
                this.props.Axis.NumExistingAxisX = this.axisTabControl.Items.Count;
            }
            else if (!this.isX && props.ShowAxisY)
            {
                // Reset before the loop so that axisYControls[i] exists when AddBothTab and
                // AddMappingUI index into it.
                this.axisYControls.Clear();
                foreach (var axset in this.props.Axis.SettingsAxisY)
                {
                    this.axisYControls.Add(new AxisYUIContainerControls());
                    AddBothTab(i, isX);
                    if (this.props.Axis.ShowAxisMappings)
                    {
                        AddMappingUI(i, isX);
                    }
                    i++;
                }
                // NumExistingAxisY is used by the add button as the index of the next axis, so it
                // must match SettingsAxisY.Count after a rebuild.
                this.props.Axis.NumExistingAxisY = this.props.Axis.SettingsAxisY.Count;
            }
            IsRemoveEnabled();
        }

        /// <summary>
        /// copy values between axis UI and data, keeping track of what values actually belong to which axis
        /// </summary>
        /// <param name="props">current chart properties</param>
        /// <param name="toUI">direction of the copy operation - UI->data or data->UI</param>
        internal void FillAxisUIFromPropertiesOrBackwards(ChartProperties props, bool toUI)
        {
            if (this.isX)
            {
                if(toUI)
                {
                    if(this.axisXControls.BothUI != null)
                    {
                        this.axisXControls.BothUI.FillAxisUIFromProperties();
                    }
                    if (this.axisXControls.XUI != null)
                    {
                        this.axisXControls.XUI.FillAxisUIFromProperties();
                    }
                    if (this.axisXControls.MappingsUI != null)
                    {
                        this.axisXControls.MappingsUI.FillUIFromProperties(this.props);
                    }
                }
                else //fill properties from ui
                {
                    if (this.axisXControls.BothUI != null)
                    {
                        this.axisXControls.BothUI.FillPropertiesFromAxisUI();
                    }
                    if (this.axisXControls.XUI != null)
                    {
                        this.axisXControls.XUI.FillPropertiesFromAxisUI();
                    }
                    if (this.axisXControls.MappingsUI != null)
                    {
                        // Only the first X axis is written back, which matches the single X axis
                        // the tabs are built for.
                        this.props.Axis.SettingsAxisX.ElementAt(0).BothSettings.AxisColumnMappings = this.axisXControls.MappingsUI.mappings.Mappings;
                    }

                }
            }
            else //is Y Axis, multiple axis
            {
                // n walks SettingsAxisY in step with axisYControls; this relies on both lists
                // keeping the same length and order.
                int n = 0;
                if (toUI) //copy from data to ui
                {
                    foreach (var contr in this.axisYControls)
                    {
                        if (contr.BothUI != null)
                        {
                            contr.BothUI.FillAxisUIFromProperties();
                        }
                        if (contr.MappingsUI != null)
                        {
                            contr.MappingsUI.FillUIFromProperties(this.props);
                        }
                        n++;
                    }
                }
                else //copy from UI to data
                {
                    foreach (var contr in this.axisYControls)
                    {
                        if (contr.BothUI != null)
                        {
                            contr.BothUI.FillPropertiesFromAxisUI();
                        }
                        if (contr.MappingsUI != null)
                        {
                            // The mapping list is assigned by reference, so later edits in the
                            // mapping UI show up in the settings without another copy.
                            this.props.Axis.SettingsAxisY[n].AxisColumnMappings = contr.MappingsUI.mappings.Mappings;
                        }
                        n++;
                    }
                }
            }
        }

        private void AddMappingUI(int index, bool isX)
        {
            AxisMappingsUI mappingui = new AxisMappingsUI(this.props, isX, index, ts, sec);
            TabItem tab = new TabItem();
            // The first branch is for Y axes; the X branch ignores index.
            if (index > -1 && !isX)
            {
                tab.Header = "Achse " + (index + 1) + " Mapping";
                this.axisYControls[index].MappingsUI = mappingui;
            }
            else if (isX)
            {
                tab.Header = "Mapping";
                this.axisXControls.MappingsUI = mappingui;
            }
            mappingui.ChartPropertiesChangedVisual += ChartPropertiesChangedVisual;
            // The tab name ends in the axis index, so a removed axis can leave a gap in the names
            // of later tabs.
            tab.Name = "tabAxisMapping" + index;
            tab.Content = mappingui;
            this.axisTabControl.Items.Add(tab);
        }

        private void AddBothTab(int index, bool isX)
        {
            TabItem bothTab = new TabItem();
            AxisBothPropertiesUI bothPropertiesUI;
            // Y axes are edited directly on SettingsAxisY[index]. The X axis edits only the
            // BothSettings part of its first setting, and the rest is handled by the "Erweitert"
            // tab.
            if (index > -1 && !isX)
            {
                bothPropertiesUI = new AxisBothPropertiesUI(this.props.Axis.SettingsAxisY[index], this.ts, sec);
                bothTab.Header = "Achse " + (index + 1) + " Design";
                this.axisYControls[index].BothUI = bothPropertiesUI;
            }
            else
            {
                bothPropertiesUI = new AxisBothPropertiesUI(this.props.Axis.SettingsAxisX[0].BothSettings, this.ts, sec);
                bothTab.Header = "Design";
                this.axisXControls.BothUI = bothPropertiesUI;
            }
            bothPropertiesUI.ChartPropertiesChangedVisual += ChartPropertiesChangedVisual;
            bothPropertiesUI.ChartPropertiesChangedData += ChartPropertiesChangedData;
            bothTab.Name = "tabAxisDesign" + index;
            bothTab.Content = bothPropertiesUI;
            this.axisTabControl.Items.Add(bothTab);
        }


        private void AddXTab()
        {
            TabItem xTab = new TabItem();
            AxisXPropertiesUI axisXPropertiesUI = new AxisXPropertiesUI(this.props.Axis.SettingsAxisX[0], this.ts, sec);
            axisXPropertiesUI.ChartPropertiesChangedVisual += ChartPropertiesChangedVisual;
            axisXPropertiesUI.ChartPropertiesChangedData += ChartPropertiesChangedData; 
            xTab.Header = "Erweitert";
            this.axisXControls.XUI = axisXPropertiesUI;
            xTab.Name = "tabAxisErweitert";
            xTab.Content = axisXPropertiesUI;
            this.axisTabControl.Items.Add(xTab);
        }

        private void btnAddAxis_Click(object sender, RoutedEventArgs e)
        {
            if (!this.isX)
            {
                // The new axis goes at index NumExistingAxisY, which is assumed to equal
                // SettingsAxisY.Count before the Add. Both values are increased together further
                // down.
                int tabindex = this.props.Axis.NumExistingAxisY;
                this.props.Axis.SettingsAxisY.Add(new AxisBothSettings());
                this.axisYControls.Add(new AxisYUIContainerControls());
                AddBothTab(tabindex, isX);
                if (this.props.Axis.ShowAxisMappings)
                {
                    AddMappingUI(tabindex, isX);
                }
                // Selects the last tab added, which is the design tab of the new axis or its
                // mapping tab if mappings are shown.
                this.axisTabControl.SelectedIndex = this.axisTabControl.Items.Count - 1;
                // Increased after the tabs are built, because AddBothTab and AddMappingUI use
                // tabindex, the old value.
                this.props.Axis.NumExistingAxisY += 1;
                //refresh chart
                ChartPropertiesChangedVisual();
                IsRemoveEnabled();
            }
        }

        private void btnRemoveAxis_Click(object sender, RoutedEventArgs e)
        {
            //this can only happen if isX==false due to click enabled property
            if (!this.isX)
            {
                // Only Yes deletes; No and Cancel both leave everything as it is.
                var result = MessageBox.Show("Ausgewählte Achse löschen?", "VELLENO Dashboard", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
                if (result == MessageBoxResult.Yes)
                {
                    // SelectedIndex / tabsPerAxis turns a tab position into an axis index. With
                    // mappings shown there are two tabs per axis: tab 3 is the mapping tab of
                    // axis 1, and 3 / 2 = 1. Without them each axis has its design tab only.
                    int tabsPerAxis = props.Axis.ShowAxisMappings ? 2 : 1;
                    props.Axis.SettingsAxisY.RemoveAt(axisTabControl.SelectedIndex / tabsPerAxis);
                    axisYControls.RemoveAt(axisTabControl.SelectedIndex / tabsPerAxis);
                    // Read after the two RemoveAt calls. SelectedIndex is still unchanged because
                    // the tab items have not been removed yet.
                    int selTabIx = axisTabControl.SelectedIndex;
                    if (tabsPerAxis == 1)
                    {
                        axisTabControl.Items.RemoveAt(selTabIx);
                    }
                    //tabs alternate between design/mapping/design/mapping/...
                    else if (selTabIx % 2 == 0)
                    {
                        //if its a design tab, remove it and its associated mapping tab
                        axisTabControl.Items.RemoveAt(selTabIx + 1);
                        // The higher index is removed first so that selTabIx still points to the
                        // design tab afterwards.
                        axisTabControl.Items.RemoveAt(selTabIx);
                    }
                    else
                    {
                        //if its a mapping tab, remove it and its associated design tab
                        axisTabControl.Items.RemoveAt(selTabIx);
                        // The mapping tab at selTabIx is removed first, so its design tab at
                        // selTabIx - 1 keeps its position.
                        axisTabControl.Items.RemoveAt(selTabIx - 1);
                    }
                    // Kept equal to SettingsAxisY.Count so that the next added axis gets the right
                    // index and tab header.
                    props.Axis.NumExistingAxisY -= 1;
                    ChartPropertiesChangedVisual();
                    IsRemoveEnabled();
                }
            }
        }

        /// <summary>
        /// refresh data column lists after chart properties have changed
        /// </summary>
        /// <param name="props">current chart properties</param>
        public void RefreshDataColumns(ChartProperties props)
        {
            this.props = props;
            foreach (var item in this.axisTabControl.Items)
            {
                // Only mapping tabs list data columns; design and "Erweitert" tabs are skipped.
                if (item is TabItem && (item as TabItem).Content is AxisMappingsUI)
                {
                    ((item as TabItem).Content as AxisMappingsUI).SetDataColumns(this.props);
                }
            }
        }

        /// <summary>
        /// toggle between enabled or disabled state of the remove axis button
        /// </summary>
        private void IsRemoveEnabled()
        {
            if (this.isX)
            {
                // At least one axis must always remain, so removing is only allowed when two or
                // more exist.
                btnRemoveAxis.IsEnabled = this.props.Axis.SettingsAxisX.Count > 1;
            }
            else
            {
                btnRemoveAxis.IsEnabled = this.props.Axis.SettingsAxisY.Count > 1;
            }
        }

        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            btnAddAxis.Content = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.AddAxis);
            btnRemoveAxis.Content = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.RemoveAxis);
            
        }

        }
}
