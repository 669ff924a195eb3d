using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using VELLENO.Dashboard.Contracts.Presentable;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinType;
using VELLENO.Dashboard.Structs.Chart;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using VELLENO.Dashboard.Structs.Export;

using VELLENO.Dashboard.Addin.TrafficLight.Localization;

using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Addin.TrafficLight
{
    [StandardAddin(ViewType.Trafficlight)]
    [ExpressAddin(ViewType.Trafficlight)]
    [ViewType(ViewType.Trafficlight, Description = "Ampeldarstellung")]
    public class TrafficLightPresenter : PresentableFull
    {
        /// <summary>Colour of the two lights that do not apply.</summary>
        private static readonly Color Dimmed = Colors.Gray;

        TrafficLight mainTrafficLightCtrl;

        TrafficLightSection secTrafficLight;

        /// <summary>
        /// The first cell of the last query that parsed as a number; null until one has been read,
        /// and then all three lights are dimmed.
        /// </summary>
        double? currentValue;

        /// <summary>Konstruktor des Addins</summary>
        public TrafficLightPresenter(TranslationSupport translationSupport)
            : base(translationSupport)
        {
            try
            {
                this.secTrafficLight = new TrafficLightSection(this.ts.culture);
                // The section is read first (once, however many add-ins are made); the culture defaults
                // then fill only the keys missing from it, so database texts are kept.
                this.ts.ReadSection(this.secTrafficLight.SectionName, false);
                this.ts.FillWithDefaults(this.secTrafficLight.SectionName, this.secTrafficLight.GetDefaults());

                // The traffic light fields must be added before DeliverDefaultSettings runs, so the
                // default settings include their entries.
                this.settingsFields.AddRange(new AddInSettingsFields(ts, secTrafficLight).Fields);

                (from f in this.settingsFields where f.FieldName == "Typ" select f).First().AllowedStringValues = new List<string>() { "Trafficlight" };
                (from f in this.settingsFields where f.FieldName == "Typ" select f).First().DefaultValue = "Trafficlight";

                this.Settings = this.DeliverDefaultSettings();

                this.ChartProperties = new ChartProperties(this.ts);
                // The generic chart property UI stays hidden. Only TelerikStyle.Theme is kept.
                this.ChartProperties.ShowAnyChartPropertiesUI = false;

                this.mainTrafficLightCtrl = new TrafficLight(this.ts, this.secTrafficLight);
                this.settingsUI.drawingClient.Child = this.mainTrafficLightCtrl;
                this.CopyUIsettingsToControl();
            }
            catch (Exception ex)
            {
                // A failure here is reported through error info rather than thrown, so the add-in
                // can still be created without a main view.
                this.BuildErrorInfo(ex);
            }
        }

        protected override void AddInRedraw()
        {
            try
            {
                // Colours and thresholds may have changed; the last value is kept.
                this.CopyUIsettingsToControl();
            }
            catch (Exception ex)
            {
                this.BuildErrorInfo(ex);
            }
        }

        protected override void AddInDataBinding()
        {
            try
            {
                // With no filtered view or no rows, the light keeps its last value, but the
                // settings below are still applied.
                if (this.db.viewDataFiltered != null)
                {
                    System.Data.DataTable tblTrafficLightData = this.db.viewDataFiltered;

                    if (tblTrafficLightData.Rows.Count > 0)
                    {
                        try
                        {
                            double val;
                            // Only the first column of the first filtered row is shown. A cell
                            // whose text is not a number, including an empty one, leaves the value
                            // unchanged.
                            if (double.TryParse(tblTrafficLightData.Rows[0].ItemArray[0].ToString(), out val))
                            {
                                this.currentValue = val;
                            }
                        }
                        catch (InvalidCastException) { /* falscher Spaltenwertetyp - kommentarlos überspringen */ }
                        catch (NullReferenceException) { /* fehlende Datenreihen - kommentarlos überspringen */ }
                    }
                }

                this.CopyUIsettingsToControl();
            }
            catch (Exception ex)
            {
                this.BuildErrorInfo(ex);
            }
        }

        /// <summary>
        /// Shows the current value with the colours and thresholds of the settings: the light
        /// that applies gets its colour, the other two are dimmed.
        /// </summary>
        private void CopyUIsettingsToControl()
        {
            TrafficLightData.States state = this.currentValue.HasValue ? this.DecideState(this.currentValue.Value) : TrafficLightData.States.OFF;

            this.mainTrafficLightCtrl.myPickedColorsAndThresholds = new PickedColorsAndThresholds(
                state == TrafficLightData.States.GREEN ? StringToColor.GetColorFormArgbString(this.settings["GreenColor"].Value) : Dimmed,
                state == TrafficLightData.States.YELLOW ? StringToColor.GetColorFormArgbString(this.settings["YellowColor"].Value) : Dimmed,
                state == TrafficLightData.States.RED ? StringToColor.GetColorFormArgbString(this.settings["RedColor"].Value) : Dimmed,
                this.settings["GreenThreshold"].Value,
                this.settings["YellowThreshold"].Value,
                this.settings["RedThreshold"].Value,
                this.currentValue.HasValue ? this.currentValue.Value.ToString() : "");
        }

        /// <summary>
        /// With the red threshold at or above the green one, high values are bad: a value at or
        /// above the red threshold is red, else at or above the yellow threshold yellow, else
        /// green. With red below green, low values are bad and the comparisons are inverted: at or
        /// below red is red, else at or below yellow yellow, else green. The green threshold only
        /// decides the direction. Thresholds that do not parse throw, which the callers turn into
        /// error info.
        /// </summary>
        private TrafficLightData.States DecideState(double value)
        {
            double green = double.Parse(this.settings["GreenThreshold"].Value);
            double yellow = double.Parse(this.settings["YellowThreshold"].Value);
            double red = double.Parse(this.settings["RedThreshold"].Value);

            // Negating all three numbers turns the inverted order into the normal one.
            int sign = red < green ? -1 : 1;

            if (sign * value >= sign * red)
                return TrafficLightData.States.RED;
            if (sign * value >= sign * yellow)
                return TrafficLightData.States.YELLOW;
            return TrafficLightData.States.GREEN;
        }

        /// <summary>Stores the theme; the traffic light itself has no themed parts.</summary>
        public override void SetTheme(TelerikTheme theme)
        {
            this.ChartProperties.TelerikStyle.Theme = theme;
        }

        public override void OnApplicationClosing()
        {
        }

        public override void ExportAddIn(ExportFormat format)
        {
            new PictureExporter(this.mainTrafficLightCtrl, format, this.ts, this.sec).Export();
        }
    }

    /// <summary>
    /// Builds the traffic light settings fields on the thresholds pane. Colours are stored as
    /// #AARRGGBB strings for StringToColor; the default thresholds 0, 50 and 80 mean that high
    /// values are bad.
    /// </summary>
    internal class AddInSettingsFields
    {
        public List<SettingsField> Fields { get; private set; }

        public AddInSettingsFields(TranslationSupport ts, TrafficLightSection sec)
        {
            string pane = ts.Get(sec.SectionName, sec.Keys.Categories.Thresholds);

            Fields = new List<SettingsField> {
            new SettingsField {PaneName = pane, FieldName = "GreenColor", FieldType = SettingsFieldFieldType.Color,
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.GreenColor), ControlType = SettingsFieldControlTypes.ColorPicker,
                DefaultValue = "#FF008000", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = pane, FieldName = "YellowColor", FieldType = SettingsFieldFieldType.Color,
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.YellowColor), ControlType = SettingsFieldControlTypes.ColorPicker,
                DefaultValue = "#FFFFFF00", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = pane, FieldName = "RedColor", FieldType = SettingsFieldFieldType.Color,
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.RedColor), ControlType = SettingsFieldControlTypes.ColorPicker,
                DefaultValue = "#FFFF0000", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = pane, FieldName = "GreenThreshold", FieldType = SettingsFieldFieldType.Double,
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.GreenThreshold), ControlType = SettingsFieldControlTypes.TextBox,
                DefaultValue = "0", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = pane, FieldName = "YellowThreshold", FieldType = SettingsFieldFieldType.Double,
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.YellowThreshold), ControlType = SettingsFieldControlTypes.TextBox,
                DefaultValue = "50", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual},

            new SettingsField {PaneName = pane, FieldName = "RedThreshold", FieldType = SettingsFieldFieldType.Double,
                FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.RedThreshold), ControlType = SettingsFieldControlTypes.TextBox,
                DefaultValue = "80", RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual}
            };
        }
    }
}
