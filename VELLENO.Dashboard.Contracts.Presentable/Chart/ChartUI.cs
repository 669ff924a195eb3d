/*
 * ChartUI copies chart settings between the controls of a ChartPropertiesUI and a ChartProperties
 * object, in both directions. The Fill*UI methods fill each dropdown with every enum value, or
 * with the display strings of the area label formats, and then select the current setting. The
 * FillProps* methods read the controls back. Most of them leave a property unchanged when its
 * dropdown has no selection or its text does not parse. RefreshDataColumnHeaders passes the
 * current properties to the series and axis containers so they can rebuild their column lists.
 */
using System;
using System.Linq;
using VELLENO.Dashboard.Structs.Chart;
using Telerik.Windows.Controls.Charting;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    /// <summary>
    /// copy data between UI and ChartProperties - used for ChartPropertiesUI
    /// </summary>
    public static class ChartUI
    {
        #region fill UI from props - one section after the other
        /// <summary>
        /// Does nothing when either argument is null. The amLoading flag on chartUC is set before
        /// the four section fills and cleared after them, so any ChartPropertiesUI code that reads
        /// it sees true while the controls are being set from code.
        /// </summary>
        internal static void FillChartUIFromProperties(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            if (chartUC != null && chartProps != null)
            {
                chartUC.amLoading = true;
                FillStyleUI(chartUC, chartProps);
                FillTitleUI(chartUC, chartProps);
                FillLegendUI(chartUC, chartProps);
                FillAreaUI(chartUC, chartProps);
                chartUC.amLoading = false;
            }

        }

        /// <summary>
        /// The theme list is cleared before it is rebuilt, so calling this again does not add
        /// duplicate entries. Setting SelectedItem afterwards works because the enum value being
        /// selected is one of the items just added.
        /// </summary>
        internal static void FillStyleUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            //style
            chartUC.StyleTheme.Items.Clear();
            foreach (StyleSettings.TelerikTheme themeItem in Enum.GetValues(typeof(StyleSettings.TelerikTheme)))
            {
                chartUC.StyleTheme.Items.Add(themeItem);
            }
            chartUC.StyleTheme.SelectedItem = chartProps.TelerikStyle.Theme;
            // Each *Choice flag only shows or hides the grid around an option. The checkbox inside
            // is set either way, so a hidden option keeps its stored value when
            // FillPropsFromStyleUI reads it back.
            chartUC.ShowAnimationsGrid.Visibility = chartProps.TelerikStyle.ShowAnimationsChoice ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            chartUC.ShowAnimations.IsChecked = chartProps.TelerikStyle.ShowAnimations;
            chartUC.ShowDataPointLabelsGrid.Visibility = chartProps.TelerikStyle.ShowDataPointLabelsChoice ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            chartUC.ShowDataPointLabels.IsChecked = chartProps.TelerikStyle.ShowDataPointLabels;
            chartUC.ShowCameraGrid.Visibility = chartProps.TelerikStyle.ShowCameraChoice ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            chartUC.ShowCamera.IsChecked = chartProps.TelerikStyle.ShowCamera;
            chartUC.ShowZoomingGrid.Visibility = chartProps.TelerikStyle.ShowZoomingChoice ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            chartUC.ShowZooming.IsChecked = chartProps.TelerikStyle.ShowZooming;
        }

        /// <summary>
        /// The title text is always copied. The other fields are written only when they are
        /// non-null, so a null field leaves its text box holding whatever it showed before.
        /// </summary>
        internal static void FillTitleUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            //titel
            chartUC.TitleText.Text = chartProps.Title.Text;
            if (chartProps.Title.FontFamily != null)
            {
                chartUC.TitleFont.Text = chartProps.Title.FontFamily.ToString();
            }
            if (chartProps.Title.Width != null)
            {
                chartUC.TitleWidth.Text = chartProps.Title.Width.ToString();
            }
            if (chartProps.Title.Height != null)
            {
                chartUC.TitleHeight.Text = chartProps.Title.Height.ToString();
            }
            if (chartProps.Title.Margin != null)
            {
                chartUC.TitleMargin.Text = chartProps.Title.Margin.ToString();
            }
            if (chartProps.Title.Border != null)
            {
                chartUC.TitleBorder.Text = chartProps.Title.Border.ToString();
            }
            if (chartProps.Title.Background != null)
            {
                chartUC.TitleBackground.Text = chartProps.Title.Background.ToString();
            }
            //titel visibility
            chartUC.TitleVisible.IsChecked = chartProps.Title.Visibility == System.Windows.Visibility.Visible ? true : false;
        }

        /// <summary>
        /// Position, display mode and marker shape use the same clear, add every enum value, then
        /// select pattern as the theme list.
        /// </summary>
        internal static void FillLegendUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            //legend
            chartUC.LegendText.Text = chartProps.Legend.Header;
            //legend position
            chartUC.LegendPosition.Items.Clear();
            foreach (LegendSettings.ChartLegendPosition legendPosItem in Enum.GetValues(typeof(LegendSettings.ChartLegendPosition)))
            {
                chartUC.LegendPosition.Items.Add(legendPosItem);
            }
            chartUC.LegendPosition.SelectedItem = chartProps.Legend.chartLegendPosition;
            //use auto generated items
            chartUC.LegendUseAutoItems.IsChecked = chartProps.Legend.UseAutoGeneratedItems;
            //display mode
            chartUC.LegendDisplayMode.Items.Clear();
            foreach (LegendSettings.LegendDisplayMode legendDisplayModeItem in Enum.GetValues(typeof(LegendSettings.LegendDisplayMode)))
            {
                chartUC.LegendDisplayMode.Items.Add(legendDisplayModeItem);
            }
            chartUC.LegendDisplayMode.SelectedItem = chartProps.Legend.legendDisplayMode;
            //marker shape
            chartUC.LegendMarkerShape.Items.Clear();
            foreach (LegendSettings.LegendItemMarkerShape markerShape in Enum.GetValues(typeof(LegendSettings.LegendItemMarkerShape)))
            {
                chartUC.LegendMarkerShape.Items.Add(markerShape);
            }
            chartUC.LegendMarkerShape.SelectedItem = chartProps.Legend.legendItemMarkerShape;
            if (chartProps.Legend.MarkerLine != null)
            {
                chartUC.LegendMarkerLine.Text = chartProps.Legend.MarkerLine.ToString();
            }
            //the checkbox seems not to be bindable, so it's set manually here
            chartUC.LegendVisible.IsChecked = chartProps.Legend.Visibility == System.Windows.Visibility.Visible ? true : false;
       
        }

        /// <summary>
        /// The dropdown shows the values of the LabelFormats dictionary, not its keys. The entry
        /// selected is the value stored under the current LabelFormat key. If that key is missing
        /// from the dictionary, nothing is selected, and FillPropsFromAreaUI then leaves
        /// LabelFormat unchanged.
        /// </summary>
        internal static void FillAreaUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            chartUC.AreaLabelFormat.Items.Clear();
            foreach (string labelFormatItem in chartProps.Area.LabelFormats.Values)
            {
                chartUC.AreaLabelFormat.Items.Add(labelFormatItem);
            }
            if (chartProps.Area.LabelFormats.ContainsKey(chartProps.Area.LabelFormat))
            {
                chartUC.AreaLabelFormat.SelectedItem = chartProps.Area.LabelFormats[chartProps.Area.LabelFormat];
            }

        }

        /// <summary>
        /// refresh dropdown lists with available data columns
        /// </summary>
        /// <param name="chartPropertiesUI">chart UI</param>
        /// <param name="chartProperties">chart data</param>
        /// <param name="seriesPropertiesUIContainer">series UI</param>
        /// <param name="axisXContainer">axis x UI</param>
        /// <param name="axisYContainer">axis y UI</param>
        internal static void RefreshDataColumnHeaders(ChartPropertiesUI chartPropertiesUI, ChartProperties chartProperties, SeriesPropertiesUIContainer seriesPropertiesUIContainer, AxisPropertiesUIContainer axisXContainer, AxisPropertiesUIContainer axisYContainer)
        {
            // Each container is optional. A null one is skipped, and the others are still
            // refreshed.
            if (seriesPropertiesUIContainer != null)
            {
                seriesPropertiesUIContainer.RefreshDataColumns(chartProperties);
            }
            if (axisXContainer != null)
            {
                axisXContainer.RefreshDataColumns(chartProperties);
            }
            if (axisYContainer != null)
            {
                axisYContainer.RefreshDataColumns(chartProperties);
            }
        }
        #endregion

        #region fill props from UI
        /// <summary>
        /// Unlike the UI fill, this has no null check and does not set amLoading. It writes the
        /// sections in the order style, title, legend, area.
        /// </summary>
        internal static void FillChartPropertiesFromUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            FillPropsFromStyleUI(chartUC, chartProps);
            FillPropsFromTitleUI(chartUC, chartProps);
            FillPropsFromLegendUI(chartUC, chartProps);
            FillPropsFromAreaUI(chartUC, chartProps);
        }

        internal static void FillPropsFromTitleUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            chartProps.Title.Text = chartUC.TitleText.Text;
            // Only ArgumentNullException is caught, which keeps the previous font. Any other
            // exception from the FontFamily constructor leaves this method.
            try
            {
                chartProps.Title.FontFamily = new System.Windows.Media.FontFamily(chartUC.TitleFont.Text);
            }
            catch (ArgumentNullException)
            { }
            int val;
            // Width, Height and Margin change only when their text parses as a whole number. For
            // example, "120" sets 120, while "12.5" or an empty box keeps the old value. The one
            // val variable is reused for all three fields.
            if (int.TryParse(chartUC.TitleWidth.Text, out val))
            {
                chartProps.Title.Width = val;
            }
            if (int.TryParse(chartUC.TitleHeight.Text, out val))
            {
                chartProps.Title.Height = val;
            }
            if (int.TryParse(chartUC.TitleMargin.Text, out val))
            {
                chartProps.Title.Margin = val;
            }
            // Unlike the numeric fields, Background is assigned whatever the helper returns, with
            // no parse check.
            chartProps.Title.Background = VELLENO.Dashboard.Contracts.Presentable.Helpers.StringToColor.GetColorFormArgbString(chartUC.TitleBackground.Text);

            chartProps.Title.Visibility = chartUC.TitleVisible.IsChecked.Value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        internal static void FillPropsFromStyleUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            if (chartUC.StyleTheme.SelectedItem != null)
            {
                chartProps.TelerikStyle.Theme = (StyleSettings.TelerikTheme)chartUC.StyleTheme.SelectedItem;
            }
            // A checkbox in the indeterminate state (IsChecked is null) counts as enabled.
            chartProps.TelerikStyle.ShowAnimations = chartUC.ShowAnimations.IsChecked ?? true;
            chartProps.TelerikStyle.ShowDataPointLabels = chartUC.ShowDataPointLabels.IsChecked ?? true;
            chartProps.TelerikStyle.ShowCamera = chartUC.ShowCamera.IsChecked ?? true;
            chartProps.TelerikStyle.ShowZooming = chartUC.ShowZooming.IsChecked ?? true;
        }

        internal static void FillPropsFromLegendUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            chartProps.Legend.Header = chartUC.LegendText.Text;
            if (chartUC.LegendPosition.SelectedItem != null)
            {
                chartProps.Legend.chartLegendPosition = (LegendSettings.ChartLegendPosition)chartUC.LegendPosition.SelectedItem;
            }
            chartProps.Legend.UseAutoGeneratedItems = chartUC.LegendUseAutoItems.IsChecked.Value;
            if (chartUC.LegendDisplayMode.SelectedItem != null)
            {
                chartProps.Legend.legendDisplayMode = (LegendSettings.LegendDisplayMode)chartUC.LegendDisplayMode.SelectedItem;
            }
            if (chartUC.LegendMarkerShape.SelectedItem != null)
            {
                chartProps.Legend.legendItemMarkerShape = (LegendSettings.LegendItemMarkerShape)chartUC.LegendMarkerShape.SelectedItem;
            }
            chartProps.Legend.Visibility = chartUC.LegendVisible.IsChecked.Value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        internal static void FillPropsFromAreaUI(ChartPropertiesUI chartUC, ChartProperties chartProps)
        {
            //labelformat ist dropdown
            if (chartUC.AreaLabelFormat.SelectedItem != null)
            {
                if (chartProps.Area.LabelFormats.ContainsValue(chartUC.AreaLabelFormat.SelectedItem.ToString()))
                {
                    chartProps.Area.LabelFormat = chartProps.Area.LabelFormats.Where(l => l.Value == chartUC.AreaLabelFormat.SelectedItem.ToString()).First().Key;
                }
            }

        }
        #endregion

    }
}
