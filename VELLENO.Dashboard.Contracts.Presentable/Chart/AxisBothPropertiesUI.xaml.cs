/*
 * A WPF control edits the shared settings of one chart axis: title, auto range, minimum, maximum,
 * step, tick marks, minor ticks, strip lines, major grid lines and visibility. The constructor
 * keeps the settings object and sets translated labels, but does not fill the inputs.
 * FillAxisUIFromProperties copies the settings into the controls and FillPropertiesFromAxisUI
 * copies them back. The amLoading flag keeps ChangedHandlerVisual from raising
 * ChartPropertiesChangedVisual while the controls are set in code.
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
    /// Interaction logic for AxisBothPropertiesUI.xaml
    /// </summary>
    public partial class AxisBothPropertiesUI : UserControl
    {
        private AxisBothSettings axisBothProps;
        /// <summary>
        /// Both callbacks start as no-op lambdas, so invoking them with no subscriber does not
        /// throw a NullReferenceException.
        /// </summary>
        public Action ChartPropertiesChangedVisual = () => { return; };
        public Action ChartPropertiesChangedData = () => { return; };
        /// <summary>
        /// Starts true so that control events raised during InitializeComponent do not reach the
        /// change callbacks.
        /// </summary>
        private bool amLoading = true;

        public AxisBothPropertiesUI(AxisBothSettings axisBothProps, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            this.axisBothProps = axisBothProps;
            // Cleared only after InitializeComponent, so user edits from now on raise
            // ChartPropertiesChangedVisual.
            amLoading = false;
            SetLabels(ts, sec);
        }
        /// <summary>
        /// Updates ui based on params
        /// </summary>
        internal void FillAxisUIFromProperties()
        {
            // Every assignment below can fire ChangedHandlerVisual, and the flag keeps those
            // events from being reported as user changes.
            amLoading = true;
            AxisTitle.Text = axisBothProps.Title;
            AxisIsAutoRange.IsChecked = axisBothProps.AutoScale;
            // The numbers are formatted with the current culture, and FillPropertiesFromAxisUI
            // parses them back with int.TryParse.
            AxisMinValue.Text = axisBothProps.MinValue.ToString();
            AxisMaxValue.Text = axisBothProps.MaxValue.ToString();
            AxisStep.Text = axisBothProps.Step.ToString();
            AxisTicksVisible.IsChecked = axisBothProps.TickPoints;
            AxisMinorTicksVisible.IsChecked = axisBothProps.MinorTicksVisibility == Visibility.Visible;
            AxisStripLinesVisible.IsChecked = axisBothProps.StripLinesVisibility == Visibility.Visible;
            AxisMajorGridLinesVisible.IsChecked = axisBothProps.MajorGridLinesVisibility == Visibility.Visible;
            AxisLineStyle.Text = "{Style}";
            AxisFont.Text = "{Font}";
            AxisVisible.IsChecked = axisBothProps.Visibility == Visibility.Visible;
            amLoading = false;
        }
        /// <summary>
        /// Updates axis BothSettings based on ui
        /// </summary>
        internal void FillPropertiesFromAxisUI()
        {
            axisBothProps.Title = AxisTitle.Text;
            // The cast requires IsChecked to be true or false; a null (indeterminate) state would
            // throw InvalidOperationException.
            axisBothProps.AutoScale = (bool)AxisIsAutoRange.IsChecked;
            int temp = 0;
            // Text that is not an integer, such as "" or "2.5", fails TryParse, so the old
            // MinValue, MaxValue or Step is kept unchanged.
            if (int.TryParse(AxisMinValue.Text, out temp))
                axisBothProps.MinValue = temp;
            if (int.TryParse(AxisMaxValue.Text, out temp))
                axisBothProps.MaxValue = temp;
            if (int.TryParse(AxisStep.Text, out temp))
                axisBothProps.Step = temp;

            axisBothProps.TickPoints = (bool)AxisTicksVisible.IsChecked;
            // A checkbox that is false or null maps to Hidden, not Collapsed.
            axisBothProps.MinorTicksVisibility = AxisMinorTicksVisible.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            axisBothProps.StripLinesVisibility = AxisStripLinesVisible.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            axisBothProps.MajorGridLinesVisibility = AxisMajorGridLinesVisible.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            axisBothProps.Visibility = AxisVisible.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
        }
        #region event handlers for visualization changes changes
        /// <summary>
        /// This handler only raises the callback; the settings object is updated only when
        /// FillPropertiesFromAxisUI runs.
        /// </summary>
        private void ChangedHandlerVisual(object sender, RoutedEventArgs e)
        {
            if (amLoading == false)
            {
                ChartPropertiesChangedVisual();
            }
        }
        #endregion

        /// <summary>
        /// Setting all labels of ui
        /// </summary>
        /// <param name="ts"></param>
        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            // Each label is looked up with ts.Get, using the section name and the matching key
            // from the ChartAxisBoth key group.
            this.lblTitle.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.Title);
            this.lblIsAutoRange.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.IsAutoRange);
            this.lblMinValue.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.MinValue);
            this.lblMaxValue.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.MaxValue);
            this.lblStep.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.Step);
            this.lblTicksVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.TicksVisible);
            this.lblMinorTicksVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.MinorTicksVisible);
            this.lblStripLinesVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.StripLinesVisible);
            this.lblMajorGridLinesVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.MajorGridLinesVisible);
            this.lblLineStyle.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.LineStyle);
            this.lblFont.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.Font);
            this.lblVisible.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisBoth.Visible);
        }
    }
}
