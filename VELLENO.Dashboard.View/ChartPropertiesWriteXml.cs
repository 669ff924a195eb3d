using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs.Chart;

/** \addtogroup VELLENO_Dashboard_Controller_Chart_ChartProperties
*  @{
*/

namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// Write a ChartProperties Object to a xml element. The exact inverse of
    /// ChartPropertiesReadXml: only what the reader reads is written, in the format it parses.
    /// </summary>
    internal static class ChartPropertiesWriteXml
    {
        /// <summary>
        /// Write a ChartProperties Object to a xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <returns>The "ChartProperties" xml element, which ChartPropertiesReadXml.ReadXmlToChartProperties
        /// reads back to equal values</returns>
        internal static XElement WriteChartPropertiesToXML(ChartProperties props)
        {
            XElement propsXml = new XElement("ChartProperties");

            // Flags are written with Boolean.ToString ("True"/"False"), which the reader's
            // case-insensitive Boolean.TryParse accepts.
            //Write "ShowSeries" value to xml
            propsXml.Add(new XElement("ShowSeries", BoolToString(props.ShowSeries)));
            //Write "ShowAxisX" value to xml
            propsXml.Add(new XElement("ShowAxisX", BoolToString(props.ShowAxisX)));
            //Write "ShowAxisY" value to xml
            propsXml.Add(new XElement("ShowAxisY", BoolToString(props.ShowAxisY)));
            //Write "ShowArea" value to xml
            propsXml.Add(new XElement("ShowArea", BoolToString(props.ShowArea)));

            // A null section is left out, so the reader keeps the constructor's defaults for it.
            //Write "Style" element to xml
            if (props.TelerikStyle != null)
            {
                XElement xEle = new XElement("Style");
                WriteStyleToXml(props, xEle);
                propsXml.Add(xEle);
            }

            //Write "Series" element to xml
            if (props.Series != null)
            {
                XElement xEle = new XElement("Series");
                WriteSeriesToXml(props, xEle);
                propsXml.Add(xEle);
            }

            //Write "Axis" element to xml
            if (props.Axis != null)
            {
                XElement xEle = new XElement("Axis");
                WriteAxisToXml(props, xEle);
                propsXml.Add(xEle);
            }

            //Write "Legend" element to xml
            if (props.Legend != null)
            {
                XElement xEle = new XElement("Legend");
                WriteLegendToXml(props, xEle);
                propsXml.Add(xEle);
            }

            //Write "Title" element to xml
            if (props.Title != null)
            {
                XElement xEle = new XElement("Title");
                WriteTitleToXml(props, xEle);
                propsXml.Add(xEle);
            }

            //Write "Area" element to xml
            if (props.Area != null)
            {
                XElement xEle = new XElement("Area");
                WriteAreaToXml(props, xEle);
                propsXml.Add(xEle);
            }

            //Write "DataColumns" element to xml
            if (props.DataColumns != null)
            {
                XElement xEle = new XElement("DataColumns");
                WriteDataColumnsToXml(props, xEle);
                propsXml.Add(xEle);
            }

            return propsXml;
        }

        /// <summary>
        /// Write the chart style to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "Style" xml element, that receives the information</param>
        static private void WriteStyleToXml(ChartProperties props, XElement xEle)
        {
            StyleSettings style = props.TelerikStyle;
            //Write "TelerikStyle" element to xml (enum by name)
            xEle.Add(new XElement("TelerikStyle", style.Theme.ToString()));
            //Write "ShowAnimationsChoice" element to xml
            xEle.Add(new XElement("ShowAnimationsChoice", BoolToString(style.ShowAnimationsChoice)));
            //Write "ShowAnimations" element to xml
            xEle.Add(new XElement("ShowAnimations", BoolToString(style.ShowAnimations)));
            //Write "ShowDataPointLabelsChoice" element to xml
            xEle.Add(new XElement("ShowDataPointLabelsChoice", BoolToString(style.ShowDataPointLabelsChoice)));
            //Write "ShowDataPointLabels" element to xml
            xEle.Add(new XElement("ShowDataPointLabels", BoolToString(style.ShowDataPointLabels)));
            //Write "ShowCameraChoice" element to xml
            xEle.Add(new XElement("ShowCameraChoice", BoolToString(style.ShowCameraChoice)));
            //Write "ShowCamera" element to xml
            xEle.Add(new XElement("ShowCamera", BoolToString(style.ShowCamera)));
            //Write "ShowZoomingChoice" element to xml
            xEle.Add(new XElement("ShowZoomingChoice", BoolToString(style.ShowZoomingChoice)));
            //Write "ShowZooming" element to xml
            xEle.Add(new XElement("ShowZooming", BoolToString(style.ShowZooming)));
        }

        /// <summary>
        /// Write the chart series to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "Series" xml element, that receives the information</param>
        static private void WriteSeriesToXml(ChartProperties props, XElement xEle)
        {
            SeriesSettings series = props.Series;
            //Write "NumSeriesMax" element to xml
            xEle.Add(new XElement("NumSeriesMax", IntToString(series.NumSeriesMax)));
            //Write "NumExistingSeries" element to xml
            xEle.Add(new XElement("NumExistingSeries", IntToString(series.NumExistingSeries)));

            //Write "SeriesList" element to xml
            if (series.SeriesList != null)
            {
                XElement xEleSeriesList = new XElement("SeriesList");
                foreach (SeriesSingleSettings settings in series.SeriesList)
                {
                    // The reader cannot produce a null entry, so null entries are left out.
                    if (settings == null)
                    {
                        continue;
                    }
                    XElement xEleSeries = new XElement("Series");
                    //Write "IsVisible" element to xml
                    xEleSeries.Add(new XElement("IsVisible", BoolToString(settings.IsVisible)));
                    //Write "SeriesColumnMappings" element to xml
                    if (settings.SeriesColumnMappings != null)
                    {
                        xEleSeries.Add(GenerateXmlFromDictionary("SeriesColumnMappings", settings.SeriesColumnMappings));
                    }
                    //Write "ExtraTabProperties" element to xml
                    if (settings.ExtraTabProperties != null)
                    {
                        xEleSeries.Add(GenerateXmlFromXmlDictionary("ExtraTabProperties", settings.ExtraTabProperties));
                    }
                    xEleSeriesList.Add(xEleSeries);
                }
                xEle.Add(xEleSeriesList);
            }
            //Write "ChartInfoColumns" element to xml
            if (series.ChartInfoColumns != null)
            {
                xEle.Add(GenerateXmlFromList("ChartInfoColumns", series.ChartInfoColumns));
            }
        }

        /// <summary>
        /// Write the chart axis to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "Axis" xml element, that receives the information</param>
        static private void WriteAxisToXml(ChartProperties props, XElement xEle)
        {
            AxisSettings axis = props.Axis;
            //Write "NumAxisXMax" element to xml
            xEle.Add(new XElement("NumAxisXMax", IntToString(axis.NumAxisXMax)));
            //Write "NumAxisYMax" element to xml
            xEle.Add(new XElement("NumAxisYMax", IntToString(axis.NumAxisYMax)));
            //Write "NumExistingAxisX" element to xml
            xEle.Add(new XElement("NumExistingAxisX", IntToString(axis.NumExistingAxisX)));
            //Write "NumExistingAxisY" element to xml
            xEle.Add(new XElement("NumExistingAxisY", IntToString(axis.NumExistingAxisY)));

            //Write "AllowMultipleAxis" element to xml
            xEle.Add(new XElement("AllowMultipleAxis", BoolToString(axis.AllowMultipleAxis)));
            //Write "ShowAxisMappings" element to xml
            xEle.Add(new XElement("ShowAxisMappings", BoolToString(axis.ShowAxisMappings)));
            //Write "AxisInfoColumns" element to xml
            if (axis.AxisInfoColumns != null)
            {
                xEle.Add(GenerateXmlFromList("AxisInfoColumns", axis.AxisInfoColumns));
            }

            //Write "SettingsAxisX" elements to xml
            if (axis.SettingsAxisX != null)
            {
                // X axes are repeated "SettingsAxisX" siblings directly under "Axis", in list
                // order. The reader cannot produce a null entry, so null entries are left out.
                foreach (AxisXSettings axisXSettings in axis.SettingsAxisX)
                {
                    if (axisXSettings == null)
                    {
                        continue;
                    }
                    XElement xAxisXGroup = new XElement("SettingsAxisX");
                    //Write "Axis" element to xml
                    if (axisXSettings.BothSettings != null)
                    {
                        xAxisXGroup.Add(GenerateXmlFromAxisBothSettings(axisXSettings.BothSettings));
                    }
                    //Write "LayoutMode" element to xml (enum by name, case as declared)
                    xAxisXGroup.Add(new XElement("LayoutMode", axisXSettings.layoutMode.ToString()));
                    //Write "IsDateTime" element to xml
                    xAxisXGroup.Add(new XElement("IsDateTime", BoolToString(axisXSettings.IsDateTime)));
                    //Write "LabelRotationAngle" element to xml
                    xAxisXGroup.Add(new XElement("LabelRotationAngle", DoubleToString(axisXSettings.LabelRotationAngle)));
                    //Write "LabelStep" element to xml
                    xAxisXGroup.Add(new XElement("LabelStep", IntToString(axisXSettings.LabelStep)));
                    //Write "TicksDistance" element to xml
                    xAxisXGroup.Add(new XElement("TicksDistance", IntToString(axisXSettings.TicksDistance)));
                    //Write "StepLabelLevelCount" element to xml
                    xAxisXGroup.Add(new XElement("StepLabelLevelCount", IntToString(axisXSettings.StepLabelLevelCount)));
                    //Write "StepLabelLevelHeight" element to xml
                    xAxisXGroup.Add(new XElement("StepLabelLevelHeight", IntToString(axisXSettings.StepLabelLevelHeight)));
                    xEle.Add(xAxisXGroup);
                }
            }
            //Write "SettingsAxisY" element to xml
            if (axis.SettingsAxisY != null)
            {
                // Y axes are "Axis" children of a single "SettingsAxisY" element.
                XElement xAxisY = new XElement("SettingsAxisY");
                foreach (AxisBothSettings axisYSettings in axis.SettingsAxisY)
                {
                    if (axisYSettings == null)
                    {
                        continue;
                    }
                    xAxisY.Add(GenerateXmlFromAxisBothSettings(axisYSettings));
                }
                xEle.Add(xAxisY);
            }
        }

        /// <summary>
        /// Write the chart legend to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "Legend" xml element, that receives the information</param>
        static private void WriteLegendToXml(ChartProperties props, XElement xEle)
        {
            LegendSettings legend = props.Legend;
            //Write "UseAutoGeneratedItems" element to xml
            xEle.Add(new XElement("UseAutoGeneratedItems", BoolToString(legend.UseAutoGeneratedItems)));
            //Write "Header" element to xml
            if (legend.Header != null)
            {
                xEle.Add(new XElement("Header", legend.Header));
            }
            //Write "LegendDisplayMode" element to xml (enum by name)
            xEle.Add(new XElement("LegendDisplayMode", legend.legendDisplayMode.ToString()));
            //Write "ChartLegendPosition" element to xml (enum by name)
            xEle.Add(new XElement("ChartLegendPosition", legend.chartLegendPosition.ToString()));
            //Write "LegendItemMarkerShape" element to xml (enum by name)
            xEle.Add(new XElement("LegendItemMarkerShape", legend.legendItemMarkerShape.ToString()));
            //Write "Visibility" element to xml (enum by name)
            xEle.Add(new XElement("Visibility", legend.Visibility.ToString()));
        }

        /// <summary>
        /// Write the chart title to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "Title" xml element, that receives the information</param>
        static private void WriteTitleToXml(ChartProperties props, XElement xEle)
        {
            TitleSettings title = props.Title;
            //Write "FontFamily" element to xml
            if (title.FontFamily != null && title.FontFamily.Source != null)
            {
                // The reader rebuilds the font family from its name with the FontFamily
                // constructor, so the Source string is written.
                xEle.Add(new XElement("FontFamily", title.FontFamily.Source));
            }
            //Write "FontStyle" element to xml (flags enum by name, e.g. "Bold, Italic")
            xEle.Add(new XElement("FontStyle", title.FontStyle.ToString()));
            //Write "FontWeight" element to xml
            // FontWeightConverter writes a known weight by name and any other weight as its
            // number, and reads both back, so every weight round-trips.
            xEle.Add(new XElement("FontWeight", new System.Windows.FontWeightConverter().ConvertToString(title.FontWeight)));
            //Write "FontSize" element to xml
            xEle.Add(new XElement("FontSize", IntToString(title.FontSize)));
            //Write "Text" element to xml
            if (title.Text != null)
            {
                xEle.Add(new XElement("Text", title.Text));
            }
            //Write "Background" element to xml
            if (title.Background.HasValue)
            {
                xEle.Add(new XElement("Background", ColorToArgbString(title.Background.Value)));
            }
            //Write "Visibility" element to xml (enum by name)
            xEle.Add(new XElement("Visibility", title.Visibility.ToString()));
            //Write "Margin" element to xml
            if (title.Margin.HasValue)
            {
                xEle.Add(new XElement("Margin", IntToString(title.Margin.Value)));
            }
            //Write "Width" element to xml
            if (title.Width.HasValue)
            {
                xEle.Add(new XElement("Width", IntToString(title.Width.Value)));
            }
            //Write "Height" element to xml
            if (title.Height.HasValue)
            {
                xEle.Add(new XElement("Height", IntToString(title.Height.Value)));
            }
        }

        /// <summary>
        /// Write the chart area to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "Area" xml element, that receives the information</param>
        static private void WriteAreaToXml(ChartProperties props, XElement xEle)
        {
            //Write "LabelFormatBehavior" element to xml (enum by name)
            xEle.Add(new XElement("LabelFormatBehavior", props.Area.LabelFormat.ToString()));
        }

        /// <summary>
        /// Write the data columns of the chart properties to the xml element
        /// </summary>
        /// <param name="props">The chart properties object to be written</param>
        /// <param name="xEle">The "DataColumns" xml element, that receives the information</param>
        static private void WriteDataColumnsToXml(ChartProperties props, XElement xEle)
        {
            AddListElements(xEle, props.DataColumns);
        }

        /// <summary>
        /// Write a Dictionary of string and string to a xml element of "KeyValuePair" elements,
        /// as read by GenerateDictionaryFromXml
        /// </summary>
        /// <param name="name">The name of the xml element</param>
        /// <param name="dic">The dictionary to be written</param>
        /// <returns>The xml element</returns>
        static private XElement GenerateXmlFromDictionary(string name, Dictionary<string, string> dic)
        {
            XElement xEle = new XElement(name);
            foreach (KeyValuePair<string, string> kvp in dic)
            {
                // The reader skips a pair without a Value element, so one is always written; a
                // null value therefore comes back as an empty string.
                xEle.Add(new XElement("KeyValuePair",
                    new XElement("Key", kvp.Key),
                    new XElement("Value", kvp.Value ?? string.Empty)));
            }
            return xEle;
        }

        /// <summary>
        /// Write a Dictionary of string and xml element to a xml element of "KeyValuePair"
        /// elements, as read by GenerateXmlDictionaryFromXml
        /// </summary>
        /// <param name="name">The name of the xml element</param>
        /// <param name="dic">The dictionary to be written</param>
        /// <returns>The xml element</returns>
        static private XElement GenerateXmlFromXmlDictionary(string name, Dictionary<string, XElement> dic)
        {
            XElement xEle = new XElement(name);
            foreach (KeyValuePair<string, XElement> kvp in dic)
            {
                // The reader stores the "Value" element itself, so the stored element's
                // attributes and child nodes become those of "Value". Its own name is not kept.
                XElement xEleValue = new XElement("Value");
                if (kvp.Value != null)
                {
                    xEleValue.Add(kvp.Value.Attributes());
                    xEleValue.Add(kvp.Value.Nodes());
                }
                xEle.Add(new XElement("KeyValuePair",
                    new XElement("Key", kvp.Key),
                    xEleValue));
            }
            return xEle;
        }

        /// <summary>
        /// Write a list of string to a xml element of "ListElement" elements, as read by
        /// GenerateListFromXml
        /// </summary>
        /// <param name="name">The name of the xml element</param>
        /// <param name="list">The list to be written</param>
        /// <returns>The xml element</returns>
        static private XElement GenerateXmlFromList(string name, List<string> list)
        {
            XElement xEle = new XElement(name);
            AddListElements(xEle, list);
            return xEle;
        }

        /// <summary>
        /// Add one "ListElement" element per list entry, in list order
        /// </summary>
        /// <param name="xEle">The xml element, that receives the entries</param>
        /// <param name="list">The list to be written</param>
        static private void AddListElements(XElement xEle, List<string> list)
        {
            foreach (string listElement in list)
            {
                // A null entry is written as an empty element and comes back as an empty string.
                xEle.Add(new XElement("ListElement", listElement ?? string.Empty));
            }
        }

        /// <summary>
        /// Write AxisBothSettings to an "Axis" xml element, as read by
        /// GenerateAxisBothSettingsFromXml
        /// </summary>
        /// <param name="axisBothSettings">The axis settings to be written</param>
        /// <returns>The "Axis" xml element</returns>
        static private XElement GenerateXmlFromAxisBothSettings(AxisBothSettings axisBothSettings)
        {
            XElement xEle = new XElement("Axis");
            //Write "AutoScale" element to xml
            xEle.Add(new XElement("AutoScale", BoolToString(axisBothSettings.AutoScale)));
            //Write "MinValue" element to xml
            xEle.Add(new XElement("MinValue", IntToString(axisBothSettings.MinValue)));
            //Write "MaxValue" element to xml
            xEle.Add(new XElement("MaxValue", IntToString(axisBothSettings.MaxValue)));
            //Write "Step" element to xml
            xEle.Add(new XElement("Step", IntToString(axisBothSettings.Step)));
            //Write "Title" element to xml
            if (axisBothSettings.Title != null)
            {
                xEle.Add(new XElement("Title", axisBothSettings.Title));
            }
            //Write "Visibility" element to xml (enum by name)
            xEle.Add(new XElement("Visibility", axisBothSettings.Visibility.ToString()));
            //Write "MinorTicksVisibility" element to xml (enum by name)
            xEle.Add(new XElement("MinorTicksVisibility", axisBothSettings.MinorTicksVisibility.ToString()));
            //Write "TickPoints" element to xml
            xEle.Add(new XElement("TickPoints", BoolToString(axisBothSettings.TickPoints)));
            //Write "StripLinesVisibility" element to xml (enum by name)
            xEle.Add(new XElement("StripLinesVisibility", axisBothSettings.StripLinesVisibility.ToString()));
            //Write "MajorGridLinesVisibility" element to xml (enum by name)
            xEle.Add(new XElement("MajorGridLinesVisibility", axisBothSettings.MajorGridLinesVisibility.ToString()));
            //Write "AxisColumnMappings" element to xml
            if (axisBothSettings.AxisColumnMappings != null)
            {
                xEle.Add(GenerateXmlFromDictionary("AxisColumnMappings", axisBothSettings.AxisColumnMappings));
            }
            return xEle;
        }

        /// <summary>
        /// Format a flag for Boolean.TryParse
        /// </summary>
        /// <param name="value">The flag</param>
        /// <returns>"True" or "False"</returns>
        static private string BoolToString(bool value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Format a whole number for Int32.TryParse, which the reader calls with the current
        /// culture
        /// </summary>
        /// <param name="value">The number</param>
        /// <returns>The number without group separators, in the current culture</returns>
        static private string IntToString(int value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Format a number for Double.TryParse, which the reader calls with the current culture
        /// </summary>
        /// <param name="value">The number</param>
        /// <returns>The shortest text, in the current culture, that parses back to the same
        /// number</returns>
        static private string DoubleToString(double value)
        {
            // "R" can fail to round-trip on .NET Framework for a few values, so its result is
            // checked and "G17", which always round-trips, is used instead when needed.
            string text = value.ToString("R", CultureInfo.CurrentCulture);
            double check;
            if (!Double.TryParse(text, out check) || !check.Equals(value))
            {
                text = value.ToString("G17", CultureInfo.CurrentCulture);
            }
            return text;
        }

        /// <summary>
        /// Format a colour as "#AARRGGBB", the form StringToColor.GetColorFormArgbString reads
        /// </summary>
        /// <param name="color">The colour</param>
        /// <returns>The colour as hex string</returns>
        static private string ColorToArgbString(System.Windows.Media.Color color)
        {
            // Color.ToString is not used because it writes "sc#..." for colours made from scRGB
            // values, which the reader does not accept.
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}",
                color.A, color.R, color.G, color.B);
        }
    }
}
/** @}*/
