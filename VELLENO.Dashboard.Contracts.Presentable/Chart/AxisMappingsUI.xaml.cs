/*
 * A WPF control lets the user bind data columns to axis info columns for one X or Y axis of a
 * chart. It does this through a ColumnMappings helper that works on two list boxes. The
 * constructor picks the axis mapping collection by isX and index. It wires the helper's CanBind
 * and CanUnBind to the enabled state of the buttons and forwards MappingsChanged to
 * ChartPropertiesChangedData. Selecting an item shows its current mapping and rechecks which
 * button may be used. Bind and Unbind change the mappings and raise ChartPropertiesChangedVisual.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    /// <summary>
    /// Interaction logic for AxisMappingsUI.xaml
    /// </summary>
    public partial class AxisMappingsUI : UserControl
    {
        /// <summary>
        /// index must lie within SettingsAxisX or SettingsAxisY, whichever isX selects, or the
        /// constructor fails.
        /// </summary>
        private int index; // series index
        internal ColumnMappings mappings;
        private bool isX;
        public Action ChartPropertiesChangedVisual = () => { return; };
        public Action ChartPropertiesChangedData = () => { return; };
        private bool amLoading = true;

        public AxisMappingsUI(ChartProperties props, bool isX, int index, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            this.isX = isX;
            this.index = index;
            SetLabels(ts, sec);
            if (this.isX)
            {
                // For X axes the mapping list sits under the BothSettings of the entry, while for
                // Y axes it is read directly from the entry.
                mappings = new ColumnMappings(SeriesDataColumns, props.DataColumns, SeriesChartInfoColumns, props.Axis.AxisInfoColumns, props.Axis.SettingsAxisX[this.index].BothSettings.AxisColumnMappings);
                
            }
            else
            {
                mappings = new ColumnMappings(SeriesDataColumns, props.DataColumns, SeriesChartInfoColumns, props.Axis.AxisInfoColumns, props.Axis.SettingsAxisY[this.index].AxisColumnMappings);
            }
            mappings.CanBind += IsBindEnabled;
            mappings.CanUnBind += IsUnBindEnabled;
            // This adds the delegate the field holds right now, the no-op lambda, so a handler
            // assigned to ChartPropertiesChangedData after construction is not reached through
            // MappingsChanged.
            mappings.MappingsChanged += ChartPropertiesChangedData;
            amLoading = false;
            // This runs after amLoading is cleared, so the buttons get their first enabled state
            // from the current selection.
            mappings.CheckCanBindOrUnbind(); // initial check
        }

        public void SetDataColumns(ChartProperties props)
        {
            // Replacing the items can fire SelectionChanged, so the flag is set so the handlers
            // ignore those events.
            amLoading = true;
            mappings.UpdateItems(true, props.DataColumns);
            amLoading = false;
        }

        public void FillUIFromProperties(ChartProperties props)
        {

        }

        private void LeftBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (amLoading == false)
            {
                // SelectedIndex is -1 when the selection is cleared, and then there is no item
                // whose mapping can be shown.
                if (((ListBox)sender).SelectedIndex > -1)
                {
                    // true means the left list (data columns) and false means the right list
                    // (chart info columns).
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
            ChartPropertiesChangedVisual();
        }
        private void btnUnbind_Click(object sender, RoutedEventArgs e)
        {
            mappings.RemoveMapping();
            ChartPropertiesChangedVisual();
        }
        #endregion  
        /// <summary>
        /// The CanBind and CanUnBind events from ColumnMappings call these two methods.
        /// </summary>
        private void IsBindEnabled(bool canBind)
        {
            btnBind.IsEnabled = canBind;
        }
        private void IsUnBindEnabled(bool canUnBind)
        {
            btnUnbind.IsEnabled = canUnBind;
        }

        /// <summary>
        /// Setting all labels of ui
        /// </summary>
        /// <param name="ts"></param>
        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            this.lblSeriesDataColumns.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisMappingsUi.SeriesDataColumns);
            this.lblSeriesChartInfoColumns.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisMappingsUi.SeriesChartInfoColumns);
            this.btnUnbind.Content = ts.Get(sec.SectionName, sec.Keys.ChartAxisMappingsUi.Unbind);
        }
    }
}
