using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

using VELLENO.Dashboard.Contracts.Presentable;
using VELLENO.Dashboard.Contracts.Presentable.Chart;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinType;
using VELLENO.Dashboard.Structs.Chart;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using VELLENO.Dashboard.Structs.Export;

using VELLENO.Dashboard.Addin.Bar.Localization;

using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace VELLENO.Dashboard.Addin.Bar
{
	[StandardAddin(ViewType.Bar)]
	[ExpressAddin(ViewType.Bar)]
	[ViewType(ViewType.Bar, Description = "Balkendiagramm")]
	public class BarPresenter : PresentableFull
	{
		Bar barControl;

		BarSection secBar;

		/// <summary>
		/// Translated info column texts. The series and axis column mappings use these texts as
		/// keys, so they are read once, in the culture the add-in was created with.
		/// </summary>
		string infoValues, infoLabel, infoTooltip, infoAxisLabel;

		/// <summary>Konstruktor des Addins</summary>
		public BarPresenter(TranslationSupport translationSupport)
			: base(translationSupport)
		{
			try
			{
				this.secBar = new BarSection(this.ts.culture);
				// The section is read first (once, however many add-ins are made); the culture defaults
				// then fill only the keys missing from it, so database texts are kept.
				this.ts.ReadSection(this.secBar.SectionName, false);
				this.ts.FillWithDefaults(this.secBar.SectionName, this.secBar.GetDefaults());

				// The bar fields must be added before DeliverDefaultSettings runs, so the default
				// settings include their entries (the SeriesUIExtraTab ones are left out there).
				this.settingsFields.AddRange(new AddInSettingsFields(ts, secBar).Fields);

				(from f in this.settingsFields where f.FieldName == "Typ" select f).First().AllowedStringValues = new List<string>() { "Bar" };
				(from f in this.settingsFields where f.FieldName == "Typ" select f).First().DefaultValue = "Bar";

				this.Settings = this.DeliverDefaultSettings();

				this.infoValues = ts.Get(secBar.SectionName, secBar.Keys.Presenter.InfoColumnValues);
				this.infoLabel = ts.Get(secBar.SectionName, secBar.Keys.Presenter.InfoColumnLabel);
				this.infoTooltip = ts.Get(secBar.SectionName, secBar.Keys.Presenter.InfoColumnTooltip);
				this.infoAxisLabel = ts.Get(secBar.SectionName, secBar.Keys.Presenter.AxisInfoColumnLabel);

				// The info columns are what the series and axis mapping UIs offer to map data
				// columns onto. The Bar has one X axis: its pane edits it and maps the axis labels.
				// All is set before the properties are handed on, so the setter fills the UIs with it.
				ChartProperties chartProperties = new ChartProperties(this.ts);
				chartProperties.Series.ChartInfoColumns = new List<string> { infoValues, infoLabel, infoTooltip };
				chartProperties.Axis.AxisInfoColumns = new List<string> { infoAxisLabel };
				chartProperties.Axis.SettingsAxisX.Add(new AxisXSettings());
				this.ChartProperties = chartProperties;

				this.barControl = new Bar();
				this.settingsUI.drawingClient.Child = this.barControl;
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
				ChartArea area = this.barControl.MyBar.DefaultView.ChartArea;
				area.DataSeries.Clear();

				DataTable table = this.db.viewDataFiltered;
				if (table != null)
				{
					// The X category comes from the first X axis' label mapping, else from the
					// series' own label column.
					string axisLabelColumn = null;
					if (this.ChartProperties.Axis.SettingsAxisX.Count > 0)
						axisLabelColumn = MappedColumn(this.ChartProperties.Axis.SettingsAxisX[0].BothSettings.AxisColumnMappings, table, infoAxisLabel);

					// One chart series per visible series setting, in the same order, so
					// CopyUIsettingsToChart can pair them again by index.
					foreach (SeriesSingleSettings single in VisibleSeries())
					{
						string valueColumn = MappedColumn(single.SeriesColumnMappings, table, infoValues);
						string labelColumn = MappedColumn(single.SeriesColumnMappings, table, infoLabel);
						string tooltipColumn = MappedColumn(single.SeriesColumnMappings, table, infoTooltip);

						DataSeries series = new DataSeries();
						foreach (DataRow row in table.Rows)
						{
							DataPoint point = new DataPoint();
							double val;
							// A cell that is no number (or no value column at all) becomes an empty
							// point, so the categories of all series stay aligned.
							point.YValue = valueColumn != null && double.TryParse(Convert.ToString(row[valueColumn]), out val) ? val : double.NaN;
							if (labelColumn != null)
								point.Label = Convert.ToString(row[labelColumn]);
							if (tooltipColumn != null)
								point.Tooltip = Convert.ToString(row[tooltipColumn]);
							string categoryColumn = axisLabelColumn ?? labelColumn;
							if (categoryColumn != null)
								point.XCategory = Convert.ToString(row[categoryColumn]);
							series.Add(point);
						}
						area.DataSeries.Add(series);
					}
				}

				this.CopyUIsettingsToChart();
			}
			catch (Exception ex)
			{
				this.BuildErrorInfo(ex);
			}
		}

		protected override void AddInRedraw()
		{
			try
			{
				// Only the look is re-applied; the points stay as the last data binding left them.
				this.CopyUIsettingsToChart();
			}
			catch (Exception ex)
			{
				this.BuildErrorInfo(ex);
			}
		}

		/// <summary>
		/// Copies chart type, per-series legend text and bar colour, and the chart properties onto
		/// the chart. Chart series and visible series settings are paired by index.
		/// </summary>
		private void CopyUIsettingsToChart()
		{
			ChartDefaultView view = this.barControl.MyBar.DefaultView;
			string chartType = this.Settings["Diagrammtyp"].Value;
			List<SeriesSingleSettings> visible = VisibleSeries();

			for (int i = 0; i < Math.Min(view.ChartArea.DataSeries.Count, visible.Count); i++)
			{
				DataSeries series = view.ChartArea.DataSeries[i];
				// Each series needs its own definition instance.
				series.Definition = DefinitionFactory(chartType);

				XElement legend, color;
				visible[i].ExtraTabProperties.TryGetValue("Legende", out legend);
				visible[i].ExtraTabProperties.TryGetValue("BarColor", out color);
				// Without a legend text the series is named after its value column.
				series.LegendLabel = legend != null && legend.Value != "" ? legend.Value : MappedColumn(visible[i].SeriesColumnMappings, null, infoValues);
				// An empty colour, or the fully transparent one that a colour picker nobody used gives
				// back, keeps the theme's colour for the series.
				if (color != null && color.Value != "" && StringToColor.GetColorFormArgbString(color.Value).A > 0)
					series.Definition.Appearance.Fill = new SolidColorBrush(StringToColor.GetColorFormArgbString(color.Value));
			}

			// The camera of Bar.xaml is only offered for the 3D column types "3".."5".
			this.barControl.Object3D = chartType == "3" || chartType == "4" || chartType == "5";
			this.barControl.ShowCameraChoice = this.ChartProperties.TelerikStyle.ShowCamera;
			this.barControl.cameraUpdatePending = true;

			if (this.ChartProperties.Axis.SettingsAxisX.Count > 0)
				ObjectGenerator.SetAxisXFromProperties(view.ChartArea.AxisX, this.ChartProperties.Axis.SettingsAxisX[0]);
			if (this.ChartProperties.Axis.SettingsAxisY.Count > 0)
				ObjectGenerator.SetAxisYFromProperties(view.ChartArea.AxisY, this.ChartProperties.Axis.SettingsAxisY[0]);
			ObjectGenerator.SetLegendFromProperties(view.ChartLegend, this.ChartProperties.Legend);
			ObjectGenerator.SetTitleFromProperties(view.ChartTitle, this.ChartProperties.Title);
			ObjectGenerator.SetAreaFromProperties(view.ChartArea, this.ChartProperties.Area);
			StyleManager.SetTheme(this.barControl.MyBar, ThemeConverter.Convert(this.ChartProperties.TelerikStyle.Theme));
		}

		private List<SeriesSingleSettings> VisibleSeries()
		{
			return this.ChartProperties.Series.SeriesList.Where(s => s.IsVisible).ToList();
		}

		/// <summary>
		/// The data column mapped to the info column text, or null when unmapped, empty, or (with a
		/// table given) not a column of that table.
		/// </summary>
		private static string MappedColumn(Dictionary<string, string> mappings, DataTable table, string infoColumn)
		{
			string column;
			if (mappings == null || !mappings.TryGetValue(infoColumn, out column) || String.IsNullOrEmpty(column))
				return null;
			return table == null || table.Columns.Contains(column) ? column : null;
		}

		/// <summary>
		/// Maps the "Diagrammtyp" combo box index to a series definition, in the order of the
		/// DefinitionListEntry1..9 texts. Any other value gives grouped columns.
		/// </summary>
		private static SeriesDefinition DefinitionFactory(string chartType)
		{
			switch (chartType)
			{
				case "1": return new StackedBarSeriesDefinition();
				case "2": return new StackedBar100SeriesDefinition();
				case "3": return new Bar3DSeriesDefinition();
				case "4": return new StackedBar3DSeriesDefinition();
				case "5": return new StackedBar1003DSeriesDefinition();
				case "6": return new HorizontalBarSeriesDefinition();
				case "7": return new HorizontalStackedBarSeriesDefinition();
				case "8": return new HorizontalStackedBar100SeriesDefinition();
				default: return new BarSeriesDefinition();
			}
		}

		/// <summary>Applies the given Telerik theme to the chart and keeps it in the chart properties.</summary>
		public override void SetTheme(TelerikTheme theme)
		{
			StyleManager.SetTheme(this.barControl.MyBar, ThemeConverter.Convert(theme));
			this.ChartProperties.TelerikStyle.Theme = theme;
		}

		public override void OnApplicationClosing()
		{
		}

		public override void ExportAddIn(ExportFormat format)
		{
			new Exporter(this.barControl, format, this.ts, this.sec).Export();
		}
	}
}
