/*
 * Extra per-series settings tab that builds an input control for each extra field through the
 * shared SettingsUI. Values are kept in the series' ExtraTabProperties, a dictionary of XElements
 * keyed by field name. The constructor generates the controls, seeds an empty dictionary with
 * defaults and fills the controls, and FillPropertiesFromSeriesUI reads them back. Control names
 * match dictionary keys, which is how values are matched in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using VELLENO.Dashboard.Controls.FontPicker;
using VELLENO.Dashboard.Contracts.Presentable.AddinException;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls.ColorPicker;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    public partial class SeriesExtraPropertiesUI : UserControl
    {
        private readonly SeriesSingleSettings seriesSingleSettings;

        public bool amLoading = true;
        private SettingsUI settingsUI;

        public SeriesExtraPropertiesUI(SeriesSingleSettings props, IEnumerable<SettingsField> extraFields,
                                       SettingsUI settingsUI, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            seriesSingleSettings = props;
            this.settingsUI = settingsUI;
            SetLabels(ts, sec);
            // Runs after SetLabels, and amLoading stays true until the controls exist and are
            // filled.
            GenerateExtraSettings(extraFields);
            amLoading = false;
        }

        private void GenerateExtraSettings(IEnumerable<SettingsField> extraFields)
        {
            // Collects each field's default, used only when the series holds an empty dictionary.
            Dictionary<string, XElement> propsDict = new Dictionary<string, XElement>();
            foreach (SettingsField sf in extraFields)
            {
                // Controls are built from an empty element and filled afterwards; field Width with
                // default 3 gives <Width>3</Width> in propsDict, and a repeated FieldName makes
                // Dictionary.Add throw.
                KeyValuePair<string, XElement> kvp = new KeyValuePair<string, XElement>(sf.FieldName, new XElement(sf.FieldName));
                propsDict.Add(sf.FieldName, new XElement(sf.FieldName, sf.DefaultValue));
                List<Grid> grids = settingsUI.GenerateControlsFromSettingsKvp(kvp);
                foreach (Grid g in grids)
                {
                    Container.Children.Add(g);
                }
            }
            // A null dictionary skips both seeding and filling, leaving the controls as generated.
            if (seriesSingleSettings.ExtraTabProperties != null)
            {
                if (seriesSingleSettings.ExtraTabProperties.Count() == 0)
                {
                    seriesSingleSettings.ExtraTabProperties = propsDict;
                }
                FillSeriesUIFromProperties();
            }
        }

        internal void FillPropertiesFromSeriesUI()
        {
            if (seriesSingleSettings.ExtraTabProperties != null)
            {
                // Cleared first so the dictionary holds only what the controls in Container now
                // report.
                seriesSingleSettings.ExtraTabProperties.Clear();
                settingsUI.FillTemporarySettingsDictFromUserInterface(Container, seriesSingleSettings.ExtraTabProperties);
            }
        }

        internal void FillSeriesUIFromProperties()
        {
            amLoading = true;
            // The shared panel's flag is raised too while controls are refilled, and cleared at
            // the end.
            settingsUI.presFull.amLoading = true;
            if (seriesSingleSettings.ExtraTabProperties != null)
            {
                object control;
                foreach (KeyValuePair<string, XElement> item in seriesSingleSettings.ExtraTabProperties)
                {
                    // Finds the control named after the key inside Container and passes it as
                    // found to RefillSettingsControls.
                    control = WPFRoutines.FindChildByName(Container, item.Key);
                    settingsUI.RefillSettingsControls(control, item);
                }
            }

            amLoading = false;
            settingsUI.presFull.amLoading = false;
        }

        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
        }
    }
}
