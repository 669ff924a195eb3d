/*
 * Shows one number from the dashboard data as a gauge and keeps that gauge in step with its
 * settings. GaugePresenter appends the gauge fields built by AddInSettingsFields to the inherited
 * field list, builds default settings and creates the control chosen by MainViewType. On each
 * redraw or data binding, CopyUIsettingsToControl validates scale and range values, replaces the
 * control if the chosen type changed, and copies the theme, scale and four coloured ranges onto
 * it. Data binding then sets the value from the first cell of the filtered table. SetTheme works
 * the other way, storing a theme back into the GaugeTheme setting, and errors in these paths go to
 * BuildErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;

using VELLENO.Dashboard.Contracts.Presentable;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinType;
using VELLENO.Dashboard.Structs.Chart;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.Localization;

using VELLENO.Dashboard.Addin.Gauge.Localization;
using VELLENO.Dashboard.Addin.Gauge.Gallery.RadialScale;
using VELLENO.Dashboard.Addin.Gauge.Gallery.LinearScale;
using VELLENO.Dashboard.Addin.Gauge.Gallery.NumericScale;

using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Addin.Gauge
{
    /// <summary>
    /// Gauge add-in presenter. It owns one gauge control at a time, replaces it whenever the
    /// MainViewType setting names another type, and drives it from the settings dictionary and the
    /// first value of the bound data.
    /// </summary>
    [StandardAddin(ViewType.Gauge)]
    [ExpressAddin(ViewType.Gauge)]
    [ViewType(ViewType.Gauge, Description = "Tacho/Thermometer")]
    public class GaugePresenter : PresentableFull
    {  
        /// <summary>
        /// The gauge currently placed in settingsUI.drawingClient. It can be replaced by
        /// CopyUIsettingsToControl, so ExportAddIn and SetThemeToGaugeAndSettings always act on
        /// whichever control is shown at that moment.
        /// </summary>
        GaugeControl mainGaugeCtrl;

        /// <summary>
        /// Localized text section for the gauge. It supplies settings field labels, the combo box
        /// captions and the messages used by ValidateNewGaugeSettings.
        /// </summary>
        GaugeSection secGauge;

        /// <summary>Konstruktor des Addins</summary>
        public GaugePresenter(TranslationSupport translationSupport)
            : base(translationSupport)
        {
            // Any failure during setup, such as a missing "Typ" field making First() throw, is
            // handed to BuildErrorInfo, so the presenter still exists but may be only partly set
            // up.
            try
            {
                this.secGauge = new GaugeSection(this.ts.culture); // instance to calculate actual section key.
                // The section is read first (once, however many add-ins are made); the culture defaults
                // then fill only the keys missing from it, so database texts are kept.
                this.ts.ReadSection(this.secGauge.SectionName, false); // read the culture dependant ui strings
                this.ts.FillWithDefaults(this.secGauge.SectionName, this.secGauge.GetDefaults()); // fill the culuture dependant dictionary

                // This must come after the section is read and filled, because AddInSettingsFields
                // fetches every label and combo caption through ts.Get on that section.
                var moreFields = new AddInSettingsFields(ts, secGauge, sec);

                // The gauge fields are appended to the inherited list rather than replacing it, so
                // the base fields, including "Typ", stay available.
                this.settingsFields.AddRange(moreFields.Fields);

                (from f in this.settingsFields where f.FieldName == "Typ" select f).First().AllowedStringValues = new List<string>() { "Gauge" };
                (from f in this.settingsFields where f.FieldName == "Typ" select f).First().DefaultValue = "Gauge";

                // This runs only after the gauge fields have been appended and "Typ" has been
                // restricted.
                this.Settings = this.DeliverDefaultSettings();

                // The gauge is not a chart, so the generic chart properties UI is hidden.
                // ChartProperties is still kept, because its TelerikStyle.Theme is updated
                // together with the gauge theme.
                this.ChartProperties = new ChartProperties(this.ts);
                this.ChartProperties.ShowAnyChartPropertiesUI = false;

                // This comes last because it reads the MainViewType setting, which only exists
                // once the settings are in place.
                this.CreateMainView();
            }
            catch (Exception ex)
            {
                this.BuildErrorInfo(ex);
            }
        }

        /// <summary>Erzeugt das Standardsichtelement </summary>
        private void CreateMainView()
        {
            // A settings value is first mapped to a control type name, and that name is then
            // mapped to an instance. With the default "0", for example, a SimpleRadialGauge is
            // created.
            this.mainGaugeCtrl = GaugeFactory(DecodeGaugeType(this.settings["MainViewType"].Value));
            this.settingsUI.drawingClient.Child = this.mainGaugeCtrl;
        }

        /// <summary>
        /// Matches on the plain type name produced by DecodeGaugeType. Any name that matches none
        /// of the three gauges, including the name of GaugeControl itself, yields a base
        /// GaugeControl.
        /// </summary>
        private GaugeControl GaugeFactory(string gaugeType)
        {
            if (gaugeType == typeof(SimpleLinearGauge).Name)
                return new SimpleLinearGauge();
            if (gaugeType == typeof(SimpleNumericGauge).Name)
                return new SimpleNumericGauge();
            if (gaugeType == typeof(SimpleRadialGauge).Name)
                return new SimpleRadialGauge();
            return new GaugeControl();
        }

        /// <summary>
        /// Turns a MainViewType code into a control type name. The codes follow the order of the
        /// three ComboBoxValues in AddInSettingsFields (round, digital, linear), so that list and
        /// this switch must be kept in the same order.
        /// </summary>
        private string DecodeGaugeType(string valueForGaugeTypefromUISettings)
        {
            // This is the fallback for any code other than "0", "1" or "2", including null.
            // GaugeFactory then returns a plain GaugeControl.
            string GaugeType = typeof(GaugeControl).Name;
            switch (valueForGaugeTypefromUISettings)
            {
                case "0":
                    GaugeType = typeof(SimpleRadialGauge).Name;
                    break;

                case "1":
                    GaugeType = typeof(SimpleNumericGauge).Name;
                    break;

                case "2":
                    GaugeType = typeof(SimpleLinearGauge).Name;
                    break;

                default:
                    break;
            }
            return GaugeType;
        }

        /// <summary>
        /// A visual refresh reapplies every setting, not just the one that changed. A validation
        /// failure ends up in BuildErrorInfo, and the control is left as it was.
        /// </summary>
        protected override void AddInRedraw()
        {
            try
            {
                this.CopyUIsettingsToControl();
            }
            catch (Exception ex)
            {
                this.BuildErrorInfo(ex);
            }
        }

        /// <summary>
        /// Reapplies the settings first, so that a gauge replaced because of a type change is in
        /// place before the value is set on it.
        /// </summary>
        protected override void AddInDataBinding()
        {
            try
            {
                CopyUIsettingsToControl();

                // If there is no filtered view or it has no rows, the gauge keeps whatever value
                // it had before.
                if (this.db.viewDataFiltered != null)
                {
                    System.Data.DataTable tblGaugeData = this.db.viewDataFiltered;

                    if (tblGaugeData.Rows.Count > 0)
                    {
                        // OK: von der ersten Spalte (es wird nur die erste Spalte ausgeleesen) kann ein double[] erstellt werden
                        try
                        {
                            double val;
                            // Only the first cell of the first row is used. It goes through
                            // ToString and a parse with the current culture; for example "42.5"
                            // sets the value to 42.5. Text that does not parse leaves the value
                            // unchanged.
                            if (double.TryParse(tblGaugeData.Rows[0].ItemArray[0].ToString(), out val))
                            {
                                this.mainGaugeCtrl.Value = val;
                            }
                        }
                        catch (InvalidCastException) { /* falscher Spaltenwertetyp - kommentarlos überspringen */ }
                        catch (NullReferenceException) { /* fehlende Datenreihen - kommentarlos überspringen */ }
                    }  
                }
            }
            catch (Exception ex)
            {
                // Exceptions other than the two skipped by the inner catches, such as a validation
                // failure in CopyUIsettingsToControl, arrive here.
                this.BuildErrorInfo(ex);
            }
        }

        /// <summary>
        /// Applies every gauge setting to the control in a fixed order: validate, replace the
        /// control if needed, then theme, label, scale and ranges. Validation comes first, so an
        /// invalid scale throws before anything is changed.
        /// </summary>
        private void CopyUIsettingsToControl()
        {
            this.ValidateNewGaugeSettings();

            // The type name of the current control is compared with the name decoded from
            // MainViewType. If they differ, a new control of the requested type replaces the old
            // one in the drawing area; if they match, the control is reused.
            if (!this.mainGaugeCtrl.GetType().Name.Equals(DecodeGaugeType(this.settings["MainViewType"].Value)))
            {
                this.mainGaugeCtrl = GaugeFactory(DecodeGaugeType(this.settings["MainViewType"].Value));
                this.settingsUI.drawingClient.Child = this.mainGaugeCtrl;     
            }

            // The codes "0" to "7" match the order of the GaugeTheme ComboBoxValues and the
            // reverse mapping in SetThemeToGaugeAndSettings. Any other code leaves both the
            // control theme and ChartProperties unchanged.
            switch (this.Settings["GaugeTheme"].Value)
            {
                case "0":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Office_Black);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Office_Black;
                    break;

                case "1":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Office_Blue);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Office_Blue;
                    break;

                case "2":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Office_Silver);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Office_Silver;
                    break;

                case "3":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Summer);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Summer;
                    break;

                case "4":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Vista);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Vista;
                    break;

                case "5":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Windows7);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Windows7;
                    break;

                case "6":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Transparent);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Transparent;
                    break;

                case "7":
                    this.mainGaugeCtrl.Theme = ThemeConverter.Convert(TelerikTheme.Expression_Dark);
                    this.ChartProperties.TelerikStyle.Theme = TelerikTheme.Expression_Dark;
                    break;
            }

            this.mainGaugeCtrl.ScaleDimensionLabel = this.settings["SkaleDimensionLabel"].Value;

            double val;
            // Each scale value is set only when its text parses, so unparseable text keeps the
            // control's previous value. ValidateNewGaugeSettings has already parsed these same
            // texts with Double.Parse before this point.
            if (double.TryParse(this.settings["SkaleMin"].Value, out val))
                this.mainGaugeCtrl.ScaleMin = val;

            if (double.TryParse(this.settings["SkaleMax"].Value, out val))
                this.mainGaugeCtrl.ScaleMax = val;

            // The sign is dropped, so a step of -10 is applied as 10.
            if (double.TryParse(this.settings["SkaleStep"].Value, out val))
                this.mainGaugeCtrl.ScaleStep = Math.Abs(val);

            Color color;
            double rangeFrom, rangeTo;

            // Ranges are addressed by index 0 to 3, which pairs each control range with the
            // One/Two/Three/Four group of settings. Each block reads an ARGB colour string, for
            // example the default "#FF0070C0", and a from/to pair.
            int rangeIndex = 0;
            color = StringToColor.GetColorFormArgbString(this.Settings["RangeOneColor"].Value);
            // If TryParse fails, it sets its out value to 0, so a range with unparseable bounds is
            // passed to ChangeRange as 0 to 0.
            double.TryParse(this.settings["RangeOneFrom"].Value, out rangeFrom);
            double.TryParse(this.settings["RangeOneTo"].Value, out rangeTo);
            this.mainGaugeCtrl.ChangeRange(rangeIndex, rangeFrom, rangeTo, color);

            rangeFrom = 0;
            rangeTo = 0;
            rangeIndex = 1;
            color = StringToColor.GetColorFormArgbString(this.Settings["RangeTwoColor"].Value);
            double.TryParse(this.settings["RangeTwoFrom"].Value, out rangeFrom);
            double.TryParse(this.settings["RangeTwoTo"].Value, out rangeTo);
            this.mainGaugeCtrl.ChangeRange(rangeIndex, rangeFrom, rangeTo, color);

            rangeFrom = 0;
            rangeTo = 0;
            rangeIndex = 2;
            color = StringToColor.GetColorFormArgbString(this.Settings["RangeThreeColor"].Value);
            double.TryParse(this.settings["RangeThreeFrom"].Value, out rangeFrom);
            double.TryParse(this.settings["RangeThreeTo"].Value, out rangeTo);
            this.mainGaugeCtrl.ChangeRange(rangeIndex, rangeFrom, rangeTo, color);

            rangeFrom = 0;
            rangeTo = 0;
            rangeIndex = 3;
            color = StringToColor.GetColorFormArgbString(this.Settings["RangeFourColor"].Value);
            double.TryParse(this.settings["RangeFourFrom"].Value, out rangeFrom);
            double.TryParse(this.settings["RangeFourTo"].Value, out rangeTo);
            this.mainGaugeCtrl.ChangeRange(rangeIndex, rangeFrom, rangeTo, color);
        }

        /// <summary>
        /// Throws before any setting is applied when the scale is unusable. Double.Parse throws a
        /// FormatException on text that is not a number, which also stops CopyUIsettingsToControl.
        /// The step is parsed only here and is never range-checked.
        /// </summary>
        private void ValidateNewGaugeSettings()
        {
            double ScaleMin = Double.Parse(this.settings["SkaleMin"].Value);
            double ScaleMax = Double.Parse(this.settings["SkaleMax"].Value);
            double ScaleStep = Double.Parse(this.settings["SkaleStep"].Value);

            // The minimum must be strictly less than the maximum; for example, min 100 with max
            // 100 is rejected.
            if (ScaleMin >= ScaleMax)
                throw new ArgumentOutOfRangeException(ts.Get(secGauge.SectionName, secGauge.Keys.Presenter.ScaleFromTo), ts.Get(secGauge.SectionName, secGauge.Keys.Presenter.ScaleMustGreater0));

            double minSectorValue, maxSectorValue;
            // Selects every setting whose key starts with "Range" and ends with "From" or "To".
            // With the fields defined below these are the eight range bounds, and colour keys are
            // excluded. A new key following that pattern would also be checked.
            var unionOfSectors = from r in this.settings
                                 where r.Key.StartsWith("Range") && (r.Key.EndsWith("From") || r.Key.EndsWith("To"))
                                 select r;

            // Across all four ranges, only the lowest and highest bounds matter. With the defaults
            // (0–25, 25–50, 50–75, 75–100) this gives 0 and 100.
            minSectorValue = unionOfSectors.Min(v => double.Parse(v.Value.Value));
            maxSectorValue = unionOfSectors.Max(v => double.Parse(v.Value.Value));

            // The scale must enclose every range. With the defaults, a scale of 0 to 80 fails
            // because 100 > 80, and the message then includes the bounds found, for example "0,
            // 100 )".
            if (ScaleMin > minSectorValue || ScaleMax < maxSectorValue)
                throw new ArgumentOutOfRangeException(ts.Get(secGauge.SectionName, secGauge.Keys.Presenter.ScaleFromTo), ts.Get(secGauge.SectionName, secGauge.Keys.Presenter.ScaleMustCoverSegments) + "\n" + ts.Get(secGauge.SectionName, secGauge.Keys.Presenter.ScaleBoundaries) + " " + minSectorValue + ", " + maxSectorValue + " )");
        }

        /// <summary>Copies the given Telerik theme to this presenter´s GaugeControl and saves the key of the theme to the UI settings.</summary>
        /// <param name="theme">Telerik theme to be required to the GaugeControl and the the ChartStyle object</param>
        public override void SetTheme(TelerikTheme theme)
        {
            this.SetThemeToGaugeAndSettings(theme);
        }
        /// <summary>
        /// Reverse of the theme switch in CopyUIsettingsToControl: the theme is applied to the
        /// control, and its code is stored in GaugeTheme so the next CopyUIsettingsToControl keeps
        /// it.
        /// </summary>
        private void SetThemeToGaugeAndSettings(TelerikTheme theme)
        {
            this.mainGaugeCtrl.Theme = ThemeConverter.Convert(theme);

            // A theme outside these eight leaves GaugeTheme unchanged, but it is still applied to
            // the control and to ChartProperties. The next CopyUIsettingsToControl would then set
            // the theme stored in GaugeTheme again.
            switch (theme)
            {
                case TelerikTheme.Office_Black:
                    this.Settings["GaugeTheme"].Value = "0";
                    break;

                case TelerikTheme.Office_Blue:
                    this.Settings["GaugeTheme"].Value = "1";
                    break;

                case TelerikTheme.Office_Silver:
                    this.Settings["GaugeTheme"].Value = "2";
                    break;

                case TelerikTheme.Summer:
                    this.Settings["GaugeTheme"].Value = "3";
                    break;

                case TelerikTheme.Vista:
                    this.Settings["GaugeTheme"].Value = "4";
                    break;

                case TelerikTheme.Windows7:
                    this.Settings["GaugeTheme"].Value = "5";
                    break;

                case TelerikTheme.Transparent:
                    this.Settings["GaugeTheme"].Value = "6";
                    break;

                case TelerikTheme.Expression_Dark:
                    this.Settings["GaugeTheme"].Value = "7";
                    break;
            }
            this.ChartProperties.TelerikStyle.Theme = theme;
            // Called last, after GaugeTheme has been updated.
            this.RefillSettingsUI();
        }

        public override void OnApplicationClosing()
        {
        }

        public override void ExportAddIn(ExportFormat format)
        {
            // Exports the control that is shown now, so any type change already applied by
            // CopyUIsettingsToControl is reflected in the picture.
            PictureExporter exporter = new PictureExporter(this.mainGaugeCtrl, format, this.ts, this.sec);
            exporter.Export();
        }
    }

    /// <summary>
    /// Builds the list of gauge settings fields: theme, gauge type, scale label, scale
    /// min/max/step, and colour/from/to for each of four ranges. All of them go in the same
    /// Aussehen pane. The default ranges tile 0 to 100 without gaps, matching the default scale, so
    /// ValidateNewGaugeSettings passes with default settings.
    /// </summary>
    internal class AddInSettingsFields
    {
        public List<SettingsField> Fields { get; private set; }

        public AddInSettingsFields(TranslationSupport ts, GaugeSection sec, PresentableSection presSec)
        {
            // The keys are read by name in GaugePresenter ("SkaleMin", "RangeOneFrom" and so on),
            // and the Range*From/To naming is matched by pattern in ValidateNewGaugeSettings, so
            // renaming a key needs changes there too. Unlike the other fields, MainViewType is
            // marked SettingsChanged.Data. A control replaced in CopyUIsettingsToControl gets its
            // Value only in AddInDataBinding. Range labels reuse the axis min/max texts of the
            // presentable section.
            Fields = new List<SettingsField> { 
            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "GaugeTheme", FieldType = SettingsFieldFieldType.String, 
            FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.GaugeTheme), ControlType = SettingsFieldControlTypes.ComboBox, 
            ComboBoxValues = new List<string>() { "Office Black", "Office Blue", "Office Silver", "Summer", "Vista", "Windows7", "Transparent", "Expession Dark" }, 
            RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, DefaultValue = "0"},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "MainViewType", FieldType = SettingsFieldFieldType.String, 
            FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.MainViewType), ControlType = SettingsFieldControlTypes.ComboBox,
            ComboBoxValues = new List<string>() { ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.MainViewTypeRound), ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.MainViewTypeDigital), ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.MainViewTypeLinear) }, 
            DefaultValue = "0", RefreshAddInAfterValueChange = SettingsChanged.Data},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "SkaleDimensionLabel", FieldType = SettingsFieldFieldType.String, 
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.SkaleDimensionLabel), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "x 10.000 €", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "SkaleMin", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MinValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "0", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

             new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "SkaleMax", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MaxValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "100", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "SkaleStep", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.Step), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "10", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

         //Bereich 1
            new SettingsField {  PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeOneColor", FieldType = SettingsFieldFieldType.Color,
            FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.RangeOneColor), ControlType = SettingsFieldControlTypes.ColorPicker,
            RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, DefaultValue = "#FF0070C0"},
            
            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeOneFrom", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MinValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "0", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeOneTo", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MaxValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "25", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

        //Bereich 2
            new SettingsField {  PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeTwoColor", FieldType = SettingsFieldFieldType.Color,
            FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.RangeTwoColor), ControlType = SettingsFieldControlTypes.ColorPicker,
            RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, DefaultValue = "#FF00B0F0"},
            
            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeTwoFrom", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MinValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "25", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeTwoTo", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MaxValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "50", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

        //Bereich 3
            new SettingsField {  PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeThreeColor", FieldType = SettingsFieldFieldType.Color,
            FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.RangeThreeColor), ControlType = SettingsFieldControlTypes.ColorPicker,
            RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, DefaultValue = "#FF00B050"},
            
            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeThreeFrom", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MinValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "50", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeThreeTo", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MaxValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "75", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

        //Bereich 4
            new SettingsField {  PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeFourColor", FieldType = SettingsFieldFieldType.Color,
            FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.RangeFourColor), ControlType = SettingsFieldControlTypes.ColorPicker,
            RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, DefaultValue = "#FFFFFF00"},
            
            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeFourFrom", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MinValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "75", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = ts.Get(presSec.SectionName, presSec.Keys.Categories.Aussehen ), FieldName = "RangeFourTo", FieldType = SettingsFieldFieldType.Double, 
                FieldUIName = ts.Get(presSec.SectionName, presSec.Keys.ChartAxisBoth.MaxValue), ControlType = SettingsFieldControlTypes.TextBox, 
                DefaultValue = "100", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual}
            };
        }
    }
}
