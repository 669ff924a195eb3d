/*
 * Panel for chart-wide options, with style, area, legend and title tabs, whose tab headers and
 * labels are translated when it is built. Visual edits reach ChartPropertiesChangedVisual through
 * ChangedHandlerVisual, but only while the public amLoading flag is false. Nothing in this class
 * clears that flag, so notifications stay muted until the host sets it to false after filling the
 * controls, and it can set it back to true around later updates from code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    public partial class ChartPropertiesUI : UserControl
    {
        /// <summary>
        /// Default no-op actions, so the handler can invoke them before the host assigns its own.
        /// </summary>
        public Action ChartPropertiesChangedData = () => { };
        public Action ChartPropertiesChangedVisual = () => { };
        /// <summary>
        /// Public so the host decides when edits count as user changes; starting true mutes every
        /// notification until reset.
        /// </summary>
        public bool amLoading = true;

        public ChartPropertiesUI(TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            // Labels are set after InitializeComponent, since the named elements exist only once
            // it has run.
            SetLabels(ts, sec);
        }

        private void ChangedHandlerVisual(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
            {
                ChartPropertiesChangedVisual();
            }
        }

        /// <summary>
        /// Every header and label text comes from ts.Get with the section name and a key from
        /// sec.Keys.ChartPropertiesUi, grouped by the tab it belongs to.
        /// </summary>
        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            tabTheme.Header = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TabStyle);
            tabArea.Header = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TabNumber);
            tabLegend.Header = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TabLegend);
            tabTitle.Header = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TabTitle);

            lblStyleTheme.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.StyleTheme);
            lblShowAnimations.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.ShowAnimations);
            lblShowDataPointLabels.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.ShowDataPointLabels);
            lblShowCamera.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.ShowCamera);
            lblShowZooming.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.ShowZooming);

            //title
            lblTitleText.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleText);
            lblTitleFont.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleFont);
            lblTitleWidth.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleWidth);
            lblTitleHeight.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleHeight);
            lblTitleMargin.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleMargin);
            lblTitleBorder.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleBorder);
            lblTitleBackground.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleBackground);
            lblTitleVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.TitleVisible);

            //legend properties
            lblLegendText.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendText);
            lblLegendPosition.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendPosition);
            lblLegendUseAutoItems.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendUseAutoItems);
            lblLegendDisplayMode.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendDisplayMode);
            lblLegendMarkerLine.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendMarkerLine);
            lblLegendMarkerShape.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendMarkerShape);
            lblLegendVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.LegendVisible);

            //area properties
            lblAreaLabelFormat.Text = ts.Get(sec.SectionName, sec.Keys.ChartPropertiesUi.AreaLabelFormat);
        }
    }
}
