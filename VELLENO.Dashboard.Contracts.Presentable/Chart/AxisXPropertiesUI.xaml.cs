/*
 * Editor for a chart's X-axis settings that copies one AxisXSettings object into its controls and
 * back. FillAxisUIFromProperties pushes the stored values into the controls, and
 * FillPropertiesFromAxisUI writes edited values into the same object, so callers decide when each
 * direction runs. The amLoading flag is shared between the fill method and the change handler, so
 * updates made from code do not raise ChartPropertiesChangedVisual.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    public partial class AxisXPropertiesUI : UserControl
    {
        /// <summary>
        /// Held by reference, so FillPropertiesFromAxisUI changes the caller's settings object in
        /// place.
        /// </summary>
        private readonly AxisXSettings axisXProps;

        /// <summary>
        /// Empty lambdas let these callbacks be invoked before the host assigns its own.
        /// </summary>
        public Action ChartPropertiesChangedVisual = () => { };
        public Action ChartPropertiesChangedData = () => { };
        /// <summary>
        /// True while controls are set from code, which keeps ChangedHandlerVisual silent.
        /// </summary>
        private bool amLoading = true;

        public AxisXPropertiesUI(AxisXSettings axisXProps, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            this.axisXProps = axisXProps;
            // The constructor does not fill the controls itself, which is left to
            // FillAxisUIFromProperties.
            amLoading = false;
            SetLabels(ts, sec);
        }

        internal void FillAxisUIFromProperties()
        {
            // Set first so the control changes below count as loading; it is cleared again at the
            // end.
            amLoading = true;
            IsDateTime.IsChecked = axisXProps.IsDateTime;
            // Cleared before adding, so repeated calls do not list each layout mode twice.
            LayoutMode.Items.Clear();
            foreach (AxisXSettings.LayoutMode res in Enum.GetValues(typeof(AxisXSettings.LayoutMode)))
            {
                LayoutMode.Items.Add(res);
            }
            LayoutMode.SelectedItem = axisXProps.layoutMode;
            LabelRotationAngle.Text = axisXProps.LabelRotationAngle.ToString();
            LabelStep.Text = axisXProps.LabelStep.ToString();
            TicksDistance.Text = axisXProps.TicksDistance.ToString();
            StepLabelLevelCount.Text = axisXProps.StepLabelLevelCount.ToString();
            StepLabelLevelHeight.Text = axisXProps.StepLabelLevelHeight.ToString();
            amLoading = false;
        }

        internal void FillPropertiesFromAxisUI()
        {
            axisXProps.IsDateTime = IsDateTime.IsChecked.Value;
            // The list holds the enum values themselves, so the selected item casts straight back
            // to LayoutMode.
            axisXProps.layoutMode = (AxisXSettings.LayoutMode)LayoutMode.SelectedItem;
            Int32 i;
            Double d;
            // Each box is parsed on its own with the current culture, which matches ToString in
            // the fill method; a failed parse keeps the stored value, e.g. LabelStep "3" sets 3
            // but "2.5" fails Int32 parsing and the old step stays.
            if (Double.TryParse(LabelRotationAngle.Text, out d))
            {
                axisXProps.LabelRotationAngle = d;
            }
            if (Int32.TryParse(LabelStep.Text, out i))
            {
                axisXProps.LabelStep = i;
            }
            if (Int32.TryParse(TicksDistance.Text, out i))
            {
                axisXProps.TicksDistance = i;
            }
            if (Int32.TryParse(StepLabelLevelCount.Text, out i))
            {
                axisXProps.StepLabelLevelCount = i;
            }
            if (Int32.TryParse(StepLabelLevelHeight.Text, out i))
            {
                axisXProps.StepLabelLevelHeight = i;
            }
        }

        private void ChangedHandlerVisual(object sender, RoutedEventArgs e)
        {
            // Muted during FillAxisUIFromProperties, so only user edits notify the host.
            if (!amLoading)
            {
                ChartPropertiesChangedVisual();
            }
        }

        /// <summary>
        /// Each label is looked up by the section name and its key from
        /// sec.Keys.ChartAxisPropertiesUi.
        /// </summary>
        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            lblIsDateTime.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.IsDateTime);
            lblLayoutMode.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.LayoutMode);
            lblLabelRotationAngle.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.LabelRotationAngle);
            lblLabelRotationAngle2.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.LabelRotationAngle2);
            lblLabelStep.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.LabelStep);
            lblLabelStep2.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.LabelStep2);
            lblTicksDistance.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.TicksDistance);
            lblTicksDistance2.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.TicksDistance2);
            lblStepLabelLevelCount.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.StepLabelLevelCount);
            lblStepLabelLevelCount2.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.StepLabelLevelCount2);
            lblStepLabelLevelHeight.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.StepLabelLevelHeight);
            lblStepLabelLevelHeight2.Text = ts.Get(sec.SectionName, sec.Keys.ChartAxisPropertiesUi.StepLabelLevelHeight2);
        }
    }
}
