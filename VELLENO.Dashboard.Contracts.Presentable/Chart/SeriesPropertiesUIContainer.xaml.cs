/*
 * Builds a tab control with one settings tab per chart series, plus a paired extra tab per series
 * when useExtraTab is set. UpdateSeriesPropertiesUI rebuilds every tab from the series list of the
 * current ChartProperties. The add and remove handlers change that list and the tabs together,
 * keep NumExistingSeries equal to the list count, and then raise ChartPropertiesChangedData.
 * FillSeriesUIFromProperties and FillPropertiesFromSeriesUI walk the tabs and move values between
 * each tab's control and its series. With extra tabs, each series tab is followed directly by its
 * extra tab, so the tab index divided by two gives the series index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    /// <summary>
    /// Interaction logic for SeriesPropertiesUIContainer.xaml
    /// </summary>
    public partial class SeriesPropertiesUIContainer : UserControl
    {

        /// <summary>
        /// Replaced by UpdateSeriesPropertiesUI and RefreshDataColumns; the add and remove handlers
        /// work on whichever instance was set last.
        /// </summary>
        private ChartProperties props;

        SeriesPropertiesUIContainerControls seriesPropertiesUIContainerControls = new SeriesPropertiesUIContainerControls();

        /// <summary>
        /// When true, series occupy tab pairs: the series tab sits at an even index and its extra
        /// tab at the next odd index. The index arithmetic in btnRemoveSeries_Click depends on this
        /// layout.
        /// </summary>
        bool useExtraTab;

        System.Collections.Generic.IEnumerable<SettingsField> extraFields;

        // needed for recreating extra tabs
        SettingsUI settingsUI;

        TranslationSupport ts;
        PresentableSection sec;

        /// <summary>
        /// These default to no-op delegates so they can be invoked before anything subscribes. Each
        /// series control gets the delegate value current when its tab is built, so reassigning
        /// these fields later does not reach tabs that already exist.
        /// </summary>
        public Action ChartPropertiesChangedVisual = () => { };
        public Action ChartPropertiesChangedData = () => { };

        public SeriesPropertiesUIContainer(ChartProperties props, bool useExtraTab, System.Collections.Generic.IEnumerable<SettingsField> extraFields, SettingsUI settingsUI, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();

            this.props = props;
            this.settingsUI = settingsUI;
            this.useExtraTab = useExtraTab;
            this.extraFields = extraFields;
            
            this.ts = ts;
            this.sec = sec;
            SetLabels(ts, sec);

           
            // With only one series allowed, the add and remove buttons are hidden entirely.
            if (!props.Series.AllowMultipleSeries)
                AddRemoveArea.Visibility = Visibility.Collapsed;

            //This method disables "-"-Button if it has to 
            IsRemoveEnabled();
        }

        /// <summary>
        /// The constructor builds no series tabs, so this must run before any series is shown.
        /// Every call discards all tabs and rebuilds them from the list.
        /// </summary>
        public void UpdateSeriesPropertiesUI(ChartProperties props)
        {
            this.props = props;

            // also update our tabControl...
            chartTabControl.Items.Clear();

            // Counts from 1 for tab headers and names, so the series itself is SeriesList[i - 1].
            // Example: the third series gives i = 3, the header "<Series text> 3", the name
            // "tabSeries3" and SeriesList[2].
            int i = 1;

            this.props.Series.ReloadSnapshot();

            // now make tabs for actual series
            foreach (SeriesSingleSettings s in this.props.Series.SeriesList)
            {
                SeriesPropertiesUI seriesSpecificUI;


                seriesSpecificUI = new SeriesPropertiesUI(this.props.Series.SeriesList[i - 1], this.props.DataColumns, this.props.Series.ChartInfoColumns, this.ts, this.sec);

                seriesSpecificUI.ChartPropertiesChangedData += ChartPropertiesChangedData;
                seriesSpecificUI.ChartPropertiesChangedVisual += ChartPropertiesChangedVisual;


                System.Windows.Controls.TabItem myTab = new TabItem();
                myTab.Header = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.Series) + " " + i.ToString();
                myTab.Name = "tabSeries" + i.ToString();
                myTab.Content = seriesSpecificUI;

                chartTabControl.Items.Add(myTab);

                //extra tab!
                if (useExtraTab)
                {
                    // Added directly after its series tab, which gives the even/odd pairing that
                    // removal relies on.
                    SeriesExtraPropertiesUI seriesExtraPropertiesUI = new SeriesExtraPropertiesUI(this.props.Series.SeriesList[i - 1], this.extraFields, this.settingsUI, this.ts, this.sec);

                    System.Windows.Controls.TabItem myExtraTab = new TabItem();
                    myExtraTab.Header = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.Info) + " " + i.ToString();
                    myExtraTab.Name = "tabSeriesExtra" + i.ToString();
                    myExtraTab.Content = seriesExtraPropertiesUI;

                    chartTabControl.Items.Add(myExtraTab);

                }

                i++;

            }

            // btnAddSeries_Click uses this counter as the index of the series it appends, so it
            // must equal the list count at this point.
            this.props.Series.NumExistingSeries = this.props.Series.SeriesList.Count;

            //This method disables "-"-Button if it has to 
            IsRemoveEnabled();
        }


        /// <summary>
        /// Each tab control refreshes from the series object it was given when its tab was built.
        /// </summary>
        internal void FillSeriesUIFromProperties(ChartProperties props)
        {
            // loop thru tab pages (compliacted with the extra series stuff, so we do it manually)

            foreach (Object o in this.chartTabControl.Items)
            {
                // are the seriesUI elements

                if (o is TabItem && (o as TabItem).Content is SeriesPropertiesUI)
                {
                    ((o as TabItem).Content as SeriesPropertiesUI).FillSeriesUIFromProperties();
                }

                // Extra tabs have a different content type, so they are refreshed through their
                // own control.
                if ((o as TabItem).Content is SeriesExtraPropertiesUI)
                {
                    ((o as TabItem).Content as SeriesExtraPropertiesUI).FillSeriesUIFromProperties();
                }
            }

        }

        /// <summary>
        /// A snapshot of the series is taken first, before any tab writes its UI values back into
        /// the series.
        /// </summary>
        internal void FillPropertiesFromSeriesUI(ChartProperties props)
        {
            // loop thru tab pages (compliacted with the extra series stuff, so we do it manually)
            this.props.Series.TakeSnapshot();

            foreach (Object o in this.chartTabControl.Items)
            {
                // are the seriesUI elements
                if (o is TabItem && (o as TabItem).Content is SeriesPropertiesUI)
                {
                    ((o as TabItem).Content as SeriesPropertiesUI).FillPropertiesFromSeriesUI();
                }

                if ((o as TabItem).Content is SeriesExtraPropertiesUI)
                {

                    ((o as TabItem).Content as SeriesExtraPropertiesUI).FillPropertiesFromSeriesUI();
                }
            }
        }

        /// <summary>
        /// Appends a series and reads it back at index NumExistingSeries, which is the new item
        /// only while the counter equals the count before the append. Example: with 2 series and
        /// the counter at 2, the new series is SeriesList[2] and is labelled 3; the counter then
        /// becomes 3.
        /// </summary>
        private void btnAddSeries_Click(object sender, RoutedEventArgs e)
        {
            props.Series.SeriesList.Add(new SeriesSingleSettings());

            SeriesPropertiesUI SeriesSpecificUI;
            SeriesSpecificUI = new SeriesPropertiesUI(this.props.Series.SeriesList[this.props.Series.NumExistingSeries], this.props.DataColumns, this.props.Series.ChartInfoColumns, this.ts, this.sec);
            SeriesSpecificUI.ChartPropertiesChangedData += ChartPropertiesChangedData;
            SeriesSpecificUI.ChartPropertiesChangedVisual += ChartPropertiesChangedVisual;

            System.Windows.Controls.TabItem myTab = new TabItem();
            myTab.Header = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.Series) + " " + (this.props.Series.NumExistingSeries + 1).ToString();
            myTab.Name = "tabSeries" + (this.props.Series.NumExistingSeries + 1).ToString();
            myTab.Content = SeriesSpecificUI;

            chartTabControl.Items.Add(myTab);

            //extra tab!
            if (useExtraTab)
            {
                SeriesExtraPropertiesUI seriesExtraPropertiesUI = new SeriesExtraPropertiesUI(this.props.Series.SeriesList[this.props.Series.NumExistingSeries], this.extraFields, this.settingsUI, this.ts, this.sec);

                System.Windows.Controls.TabItem myExtraTab = new TabItem();
                myExtraTab.Header = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.Info) + " " + (this.props.Series.NumExistingSeries + 1).ToString();
                myExtraTab.Name = "tabSeriesExtra" + (this.props.Series.NumExistingSeries + 1).ToString();
                myExtraTab.Content = seriesExtraPropertiesUI;

                chartTabControl.Items.Add(myExtraTab);
            }

            // With extra tabs, the last two items are the new pair, so Count - 2 is the new series
            // tab. With two or fewer tabs, the selection is left unchanged.
            if (chartTabControl.Items.Count > 2)
                chartTabControl.SelectedIndex = chartTabControl.Items.Count - 2;
            
            props.Series.NumExistingSeries++;

            ChartPropertiesChangedData();

            //This method disables "-"-Button if it has to 
            IsRemoveEnabled();


        }

        private void btnRemoveSeries_Click(object sender, RoutedEventArgs e)
        {
            // Only Yes continues; No and Cancel leave series and tabs untouched.
            MessageBoxResult res = MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.DeleteSelectedSeries), ts.Get(sec.SectionName, sec.Keys.Global.ApplicationTitle), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);

            if (res == MessageBoxResult.Yes)
            {


                // Maps the selected tab to a series. With extra tabs the index is halved, so tab 5
                // (the extra tab of the third series) gives 5 / 2 = 2.
                props.Series.SeriesList.RemoveAt(useExtraTab ? chartTabControl.SelectedIndex / 2 : chartTabControl.SelectedIndex);

                if (!useExtraTab)
                {
                    chartTabControl.Items.Remove(chartTabControl.SelectedItem);
                }
                else
                {
                    int index = chartTabControl.SelectedIndex;

                    // An even index is a series tab, so its extra tab at index + 1 is removed
                    // first. Removing the higher index first keeps the lower index pointing at the
                    // right tab. For an odd index the order is index, then index - 1.
                    if (index % 2 == 0)
                    {
                        chartTabControl.Items.RemoveAt(index + 1);
                        chartTabControl.Items.RemoveAt(index);
                    }
                    else
                    {
                        chartTabControl.Items.RemoveAt(index);
                        chartTabControl.Items.RemoveAt(index - 1);
                    }
                }

                // Keeps the counter equal to the list count, so the next add appends at the
                // correct index.
                props.Series.NumExistingSeries--;

                //Update chart
                ChartPropertiesChangedData();

                //This method disables "-"-Button if it has to 
                IsRemoveEnabled();
            }

        }

        /// <summary>
        /// Updates the DataColumns ObservableCollection
        /// </summary>
        /// <param name="props"></param>
        public void RefreshDataColumns(ChartProperties props)
        {
            // Only series tabs receive the new data columns; extra tabs are left unchanged.
            this.props = props;

            foreach (Object o in this.chartTabControl.Items)
            {
                //Find seriesPropertiesUI-Controls, give them new DataColumns ObervableCollection

                if (o is TabItem && (o as TabItem).Content is SeriesPropertiesUI)
                {
                    ((o as TabItem).Content as SeriesPropertiesUI).SetDataColumns(this.props);
                }
            }
        }
        /// <summary>
        /// Disables remove series button when = no series is set, else enables it.
        /// </summary>
        
        private void IsRemoveEnabled()
        {
            // The remove button is disabled when the list has no series left.
            btnRemoveSeries.IsEnabled = props.Series.SeriesList.Count > 0;
        }
        
        /// <summary>
        /// Sets labels for buttons
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="sec"></param>
        void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            // Button captions come from the translation section rather than from fixed text.
            btnAddSeries.Content = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.AddSeries);
            btnRemoveSeries.Content = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.RemoveSeries);
        }
    }
}
