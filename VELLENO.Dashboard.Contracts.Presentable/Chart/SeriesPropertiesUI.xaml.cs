/*
 * A WPF control edits one chart series: its visibility checkbox and the binding of data columns to
 * chart info columns through ColumnMappings. The constructor builds the mappings from the given
 * column lists and the series' existing mappings. It links button enabling to CanBind and
 * CanUnBind and forwards MappingsChanged to ChartPropertiesChangedData. FillSeriesUIFromProperties
 * sets the checkbox from the settings. FillPropertiesFromSeriesUI writes back visibility and the
 * current mapping list. Here Bind and Unbind raise the data callback, while the axis mappings
 * control raises the visual one.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.SelvoTix.MLS;
using System;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    /// <summary>
    /// Interaction logic for SeriesPropertiesUI.xaml
    /// </summary>
    public partial class SeriesPropertiesUI : UserControl
    {
        private SeriesSingleSettings seriesSingleSettings;
        public Action ChartPropertiesChangedData = () => { return; };
        public Action ChartPropertiesChangedVisual = () => { return; };
        /// <summary>
        /// This field is public, unlike the flag in the axis controls, but it serves the same
        /// purpose: it is true while the control changes its own inputs in code.
        /// </summary>
        public bool amLoading = true;
        ColumnMappings mappings;

        public SeriesPropertiesUI(SeriesSingleSettings props, List<string> dataColumns, List<string> chartInfoColumns, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            SetLabels(ts, sec);
            seriesSingleSettings = props;
            // The series' own SeriesColumnMappings are the starting mappings that the two list
            // boxes show.
            mappings = new ColumnMappings(SeriesDataColumns, dataColumns, SeriesChartInfoColumns, chartInfoColumns, seriesSingleSettings.SeriesColumnMappings);
            mappings.CanBind += IsBindEnabled;
            mappings.CanUnBind += IsUnBindEnabled;
            // The field's current no-op delegate is what gets added, so later assignments to
            // ChartPropertiesChangedData do not reach MappingsChanged.
            mappings.MappingsChanged += ChartPropertiesChangedData;
            amLoading = false;
            mappings.CheckCanBindOrUnbind(); // initial check

        }
        public void SetDataColumns(ChartProperties props)
        {
            amLoading = true;
            // true replaces the left (data column) list; the flag stops the selection handlers
            // from running while the items change.
            mappings.UpdateItems(true, props.DataColumns);
            amLoading = false;
        }

        /// <summary>
        /// Updates properties from ui
        /// </summary>
        internal void FillPropertiesFromSeriesUI()
        {
            // The cast throws InvalidOperationException if the checkbox is in the null
            // (indeterminate) state.
            seriesSingleSettings.IsVisible = (bool)SeriesVisible.IsChecked;
            // The settings receive whatever mappings.Mappings returns after any binds and unbinds.
            seriesSingleSettings.SeriesColumnMappings = mappings.Mappings;
        }
        /// <summary>
        /// Updates ui from properties
        /// </summary>
        internal void FillSeriesUIFromProperties()
        {
            // Setting IsChecked can fire the change handlers, so the flag keeps this from counting
            // as a user edit.
            amLoading = true;

            SeriesVisible.IsChecked = seriesSingleSettings.IsVisible;

            amLoading = false;
        }

        #region event handlers
        private void LeftBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (amLoading == false)
            {
                if (((ListBox)sender).SelectedIndex > -1)
                {
                    mappings.VisualizeMappingOfSelectedItem(true); // left - data column
                    mappings.CheckCanBindOrUnbind();
                }
            }
        }
        private void RightBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (amLoading == false)
            {
                if (((ListBox)sender).SelectedIndex > -1)
                {
                    mappings.VisualizeMappingOfSelectedItem(false);
                    mappings.CheckCanBindOrUnbind();
                }
            }
        }
        #region buttons
        private void btnBind_Click(object sender, RoutedEventArgs e)
        {
            mappings.AddMapping();
            // Changes to a series binding are reported as data changes, unlike the axis mappings
            // control, which reports bind and unbind as visual changes.
            ChartPropertiesChangedData();
        }
        private void btnUnbind_Click(object sender, RoutedEventArgs e)
        {
            mappings.RemoveMapping();
            ChartPropertiesChangedData();
        }
        #endregion
        #endregion

        private void IsBindEnabled(bool canBind)
        {
            btnBind.IsEnabled = canBind;
        }
        private void IsUnBindEnabled(bool canUnBind)
        {
            btnUnbind.IsEnabled = canUnBind;
        }
        #region event handlers for visualization changes changes
        /// <summary>
        /// The two handlers differ only in which callback they raise; both are silent while
        /// amLoading is true.
        /// </summary>
        private void ChangedHandlerVisual(object sender, RoutedEventArgs e)
        {
            if (amLoading == false)
            {
                ChartPropertiesChangedVisual();
            }
        }
        private void ChangedHandlerData(object sender, RoutedEventArgs e)
        {
            if (amLoading == false)
            {
                ChartPropertiesChangedData();
            }
        }
        #endregion

        /// <summary>
        /// Setting all labels of ui
        /// </summary>
        /// <param name="ts"></param>
        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            // Labels and button captions come from ts.Get using the SeriesProperiesUi key group of
            // the section.
            this.lblSeriesVisible.Text = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.SeriesVisible);
            this.lblExistingColumns.Text = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.ExistingColumns);
            this.btnBind.Content = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.Bind);
            this.btnUnbind.Content = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.Unbind);
            this.lblBindTo.Text = ts.Get(sec.SectionName, sec.Keys.SeriesProperiesUi.BindTo);
        }
    }
}
