using System;
using System.Collections.Generic;
using System.Linq;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.SelvoTix.MLS;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Drawing;
using Telerik.Windows.Controls.Charting;

/** \addtogroup VELLENO_Dashboard_Controller_Chart_ChartProperties
*  @{
*/

namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// Read a xml element to a ChartProperties Object
    /// </summary>
    internal static class ChartPropertiesReadXml
    {
        /// <summary>
        /// Read a xml element to a ChartProperties Object
        /// </summary>
        /// <param name="propsXml">The xml element, that contains information to be read</param>
        /// <param name="ts">The translation support passed to the chart properties object</param>
        /// <returns>The ChartPorperties Object containing information read from the xml element. 
        /// The values that were not in the xml element are  set by default</returns>
        internal static ChartProperties ReadXmlToChartProperties(XElement propsXml, TranslationSupport ts)
        {
            ///create a default chart properties object
            ChartProperties props = new ChartProperties(ts);

            // Each flag is assigned only when its element exists and parses as "true" or "false",
            // case-insensitive. Otherwise the value from the ChartProperties constructor stays.
            Boolean boolResult;
            //Read "ShowSeries" value from xml
            if (propsXml.Element("ShowSeries") != null && Boolean.TryParse(propsXml.Element("ShowSeries").Value, out boolResult))
            {
                props.ShowSeries = boolResult;
            }
            //Read "ShowAxisX" value from xml
            if (propsXml.Element("ShowAxisX") != null && Boolean.TryParse(propsXml.Element("ShowAxisX").Value, out boolResult))
            {
                props.ShowAxisX = boolResult;
            }
            //Read "ShowAxisY" value from xml
            if (propsXml.Element("ShowAxisY") != null && Boolean.TryParse(propsXml.Element("ShowAxisY").Value, out boolResult))
            {
                props.ShowAxisY = boolResult;
            }
            //Read "ShowArea" value from xml
            if (propsXml.Element("ShowArea") != null && Boolean.TryParse(propsXml.Element("ShowArea").Value, out boolResult))
            {
                props.ShowArea = boolResult;
            }

            //Read "Style" element from xml
            if (propsXml.Element("Style") != null)
            {
                // Sub-sections are read only when present, so a missing section keeps every
                // default in it. Each reader writes into the same props object, so none of them
                // depends on another's output.
                ReadXmlToStyle(props, propsXml.Element("Style"));
            }

            //Read "Series" element from xml
            if (propsXml.Element("Series") != null)
            {
                ReadXmlToSeries(props, propsXml.Element("Series"));
            }

            //Read "Axis" element from xml
            if (propsXml.Element("Axis") != null)
            {
                ReadXmlToAxis(props, propsXml.Element("Axis"));
            }

            //Read "Legend" element from xml
            if (propsXml.Element("Legend") != null)
            {
                ReadXmlToLegend(props, propsXml.Element("Legend"));
            }

            //Read "Title" element from xml
            if (propsXml.Element("Title") != null)
            {
                ReadXmlToTitle(props, propsXml.Element("Title"));
            }

            //Read "Area" element from xml
            if (propsXml.Element("Area") != null)
            {
                ReadXmlToArea(props, propsXml.Element("Area"));
            }

            //Read "DataColumns" element from xml
            if (propsXml.Element("DataColumns") != null)
            {
                ReadXmlToDataColumns(props, propsXml.Element("DataColumns"));
            }

            // An unknown enum name in any sub-section throws from Enum.Parse and stops the whole
            // read, because only the flag and number fields fall back silently.
            return props;
        }

        /// <summary>
        /// Read the xml element to chart style
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToStyle(ChartProperties props, XElement xEle)
        {
            // Each "Choice" flag and its matching value flag are read independently, so a file may
            // set one without the other.
            Boolean boolResult;
            //Read "TelerikStyle" element from xml
            if (xEle.Element("TelerikStyle") != null)
            {
                //get the enum from xml element's value, ignore case
                props.TelerikStyle.Theme = (StyleSettings.TelerikTheme)Enum.Parse(typeof(StyleSettings.TelerikTheme),
                    xEle.Element("TelerikStyle").Value, true);
            }
            //Read "ShowAnimationsChoice" element from xml
            if (xEle.Element("ShowAnimationsChoice") != null &&
                Boolean.TryParse(xEle.Element("ShowAnimationsChoice").Value, out boolResult))
            {
                props.TelerikStyle.ShowAnimationsChoice = boolResult;
            }
            //Read "ShowAnimations" element from xml
            if (xEle.Element("ShowAnimations") != null &&
                Boolean.TryParse(xEle.Element("ShowAnimations").Value, out boolResult))
            {
                props.TelerikStyle.ShowAnimations = boolResult;
            }
            //Read "ShowDataPointLabelsChoice" element from xml
            if (xEle.Element("ShowDataPointLabelsChoice") != null &&
                Boolean.TryParse(xEle.Element("ShowDataPointLabelsChoice").Value, out boolResult))
            {
                props.TelerikStyle.ShowDataPointLabelsChoice = boolResult;
            }
            //Read "ShowDataPointLabels" element from xml
            if (xEle.Element("ShowDataPointLabels") != null &&
                Boolean.TryParse(xEle.Element("ShowDataPointLabels").Value, out boolResult))
            {
                props.TelerikStyle.ShowDataPointLabels = boolResult;
            }
            //Read "ShowCameraChoice" element from xml
            if (xEle.Element("ShowCameraChoice") != null &&
                Boolean.TryParse(xEle.Element("ShowCameraChoice").Value, out boolResult))
            {
                props.TelerikStyle.ShowCameraChoice = boolResult;
            }
            //Read "ShowCamera" element from xml
            if (xEle.Element("ShowCamera") != null &&
                Boolean.TryParse(xEle.Element("ShowCamera").Value, out boolResult))
            {
                props.TelerikStyle.ShowCamera = boolResult;
            }
            //Read "ShowZoomingChoice" element from xml
            if (xEle.Element("ShowZoomingChoice") != null &&
                Boolean.TryParse(xEle.Element("ShowZoomingChoice").Value, out boolResult))
            {
                props.TelerikStyle.ShowZoomingChoice = boolResult;
            }
            //Read "ShowZooming" element from xml
            if (xEle.Element("ShowZooming") != null &&
                Boolean.TryParse(xEle.Element("ShowZooming").Value, out boolResult))
            {
                props.TelerikStyle.ShowZooming = boolResult;
            }
        }

        /// <summary>
        /// Read the xml element to chart Series
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToSeries(ChartProperties props, XElement xEle)
        {
            // Counts are parsed separately from SeriesList, so NumExistingSeries is not checked
            // against the number of series actually read.
            int intResult;
            //Read "NumSeriesMax" element from xml
            if (xEle.Element("NumSeriesMax") != null &&
                Int32.TryParse(xEle.Element("NumSeriesMax").Value, out intResult))
            {
                props.Series.NumSeriesMax = intResult;
            }
            //Read "NumExistingSeries" element from xml
            if (xEle.Element("NumExistingSeries") != null &&
                Int32.TryParse(xEle.Element("NumExistingSeries").Value, out intResult))
            {
                props.Series.NumExistingSeries = intResult;
            }

            Boolean boolResult;
            //Read "SeriesList" element from xml
            if (xEle.Element("SeriesList") != null)
            {
                // Only direct "Series" children of "SeriesList" are read, in document order, and
                // each one is appended. The list keeps whatever entries the ChartProperties
                // constructor put there.
                foreach (XElement xEleSeries in xEle.Element("SeriesList").Elements("Series"))
                {
                    // Each series starts from fresh SeriesSingleSettings defaults, so fields
                    // absent in the xml don't carry over from the previous series.
                    SeriesSingleSettings settings = new SeriesSingleSettings();
                    //Read "IsVisible" element from xml
                    if (xEleSeries.Element("IsVisible") != null &&
                        Boolean.TryParse(xEleSeries.Element("IsVisible").Value, out boolResult))
                    {
                        settings.IsVisible = boolResult;
                    }
                    //Read "SeriesColumnMappings" element from xml
                    if (xEleSeries.Element("SeriesColumnMappings") != null)
                    {
                        // A repeated Key inside the mappings throws from Dictionary.Add and aborts
                        // the whole read.
                        settings.SeriesColumnMappings =
                            GenerateDictionaryFromXml(xEleSeries.Element("SeriesColumnMappings"));
                    }
                    //Read "ExtraTabProperties" element from xml
                    if (xEleSeries.Element("ExtraTabProperties") != null)
                    {
                        settings.ExtraTabProperties =
                            GenerateXmlDictionaryFromXml(xEleSeries.Element("ExtraTabProperties"));
                    }
                    props.Series.SeriesList.Add(settings);
                }
            }
            //Read "ChartInfoColumns" element from xml
            if (xEle.Element("ChartInfoColumns") != null)
            {
                // The snapshot must come after SeriesList and ChartInfoColumns are filled, so that
                // it reflects the loaded state rather than the defaults.
                props.Series.ChartInfoColumns = GenerateListFromXml(xEle.Element("ChartInfoColumns"));
            }
            //take a snapshot of current series settings
            props.Series.TakeSnapshot();
        }

        /// <summary>
        /// Read the xml element to chart Axis
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToAxis(ChartProperties props, XElement xEle)
        {
            // As with series, the "Existing" counts are taken from the file and are not derived
            // from the number of axis settings read below.
            int intResult;
            //Read "NumAxisXMax" element from xml
            if (xEle.Element("NumAxisXMax") != null &&
                Int32.TryParse(xEle.Element("NumAxisXMax").Value, out intResult))
            {
                props.Axis.NumAxisXMax = intResult;
            }
            //Read "NumAxisYMax" element from xml
            if (xEle.Element("NumAxisYMax") != null &&
                Int32.TryParse(xEle.Element("NumAxisYMax").Value, out intResult))
            {
                props.Axis.NumAxisYMax = intResult;
            }
            //Read "NumExistingAxisX" element from xml
            if (xEle.Element("NumExistingAxisX") != null &&
                Int32.TryParse(xEle.Element("NumExistingAxisX").Value, out intResult))
            {
                props.Axis.NumExistingAxisX = intResult;
            }
            //Read "NumExistingAxisY" element from xml
            if (xEle.Element("NumExistingAxisY") != null &&
                Int32.TryParse(xEle.Element("NumExistingAxisY").Value, out intResult))
            {
                props.Axis.NumExistingAxisY = intResult;
            }

            Boolean boolResult;
            //Read "AllowMultipleAxis" element from xml
            if (xEle.Element("AllowMultipleAxis") != null &&
                Boolean.TryParse(xEle.Element("AllowMultipleAxis").Value, out boolResult))
            {
                props.Axis.AllowMultipleAxis = boolResult;
            }
            //Read "ShowAxisMappings" element from xml
            if (xEle.Element("ShowAxisMappings") != null &&
                Boolean.TryParse(xEle.Element("ShowAxisMappings").Value, out boolResult))
            {
                props.Axis.ShowAxisMappings = boolResult;
            }
            //Read "AxisInfoColumns" element from xml
            if (xEle.Element("AxisInfoColumns") != null)
            {
                props.Axis.AxisInfoColumns = GenerateListFromXml(xEle.Element("AxisInfoColumns"));
            }

            //Read "SettingsAxisX" element from xml
            if (xEle.Element("SettingsAxisX") != null)
            {
                // X axes are repeated "SettingsAxisX" siblings directly under "Axis". Y axes are
                // "Axis" children of a single "SettingsAxisY" element, so the two lists are stored
                // in different shapes.
                foreach (XElement xAxisXGroup in xEle.Elements("SettingsAxisX"))
                {
                    AxisXSettings axisXSettings = new AxisXSettings();
                    //Read "Axis" element from xml
                    if (xAxisXGroup.Element("Axis") != null)
                    {
                        // The axis helper is given props but only reads from the xml element.
                        axisXSettings.BothSettings = GenerateAxisBothSettingsFromXml(props, xAxisXGroup.Element("Axis"));
                    }
                    //Read "LayoutMode" element from xml
                    if (xAxisXGroup.Element("LayoutMode") != null)
                    {
                        //ignore unknown enum to use default value
                        if (!Enum.IsDefined(typeof(AxisXSettings.LayoutMode), xAxisXGroup.Element("LayoutMode").Value))
                        {
                            axisXSettings.layoutMode = AxisXSettings.LayoutMode.Default;
                        }
                        else
                        {
                            axisXSettings.layoutMode = (AxisXSettings.LayoutMode)Enum.Parse(typeof(AxisXSettings.LayoutMode),
                              xAxisXGroup.Element("LayoutMode").Value, true);
                        }
                    }
                    //Read "IsDateTime" element from xml
                    if (xAxisXGroup.Element("IsDateTime") != null &&
                        Boolean.TryParse(xAxisXGroup.Element("IsDateTime").Value, out boolResult))
                    {
                        axisXSettings.IsDateTime = boolResult;
                    }
                    // Double.TryParse uses the current culture. A file written under a culture
                    // with a different decimal separator may not parse and then keeps the default
                    // angle.
                    Double doubleResult;
                    //Read "LabelRotationAngle" element from xml
                    if (xAxisXGroup.Element("LabelRotationAngle") != null &&
                        Double.TryParse(xAxisXGroup.Element("LabelRotationAngle").Value, out doubleResult))
                    {
                        axisXSettings.LabelRotationAngle = doubleResult;
                    }
                    //Read "LabelStep" element from xml
                    if (xAxisXGroup.Element("LabelStep") != null &&
                        Int32.TryParse(xAxisXGroup.Element("LabelStep").Value, out intResult))
                    {
                        axisXSettings.LabelStep = intResult;
                    }
                    //Read "TicksDistance" element from xml
                    if (xAxisXGroup.Element("TicksDistance") != null &&
                        Int32.TryParse(xAxisXGroup.Element("TicksDistance").Value, out intResult))
                    {
                        axisXSettings.TicksDistance = intResult;
                    }
                    //Read "StepLabelLevelCount" element from xml
                    if (xAxisXGroup.Element("StepLabelLevelCount") != null &&
                        Int32.TryParse(xAxisXGroup.Element("StepLabelLevelCount").Value, out intResult))
                    {
                        axisXSettings.StepLabelLevelCount = intResult;
                    }
                    //Read "StepLabelLevelHeight" element from xml
                    if (xAxisXGroup.Element("StepLabelLevelHeight") != null &&
                        Int32.TryParse(xAxisXGroup.Element("StepLabelLevelHeight").Value, out intResult))
                    {
                        axisXSettings.StepLabelLevelHeight = intResult;
                    }

                    // Settings for each X axis are appended in document order, so the order in the
                    // file decides the order of the axes.
                    props.Axis.SettingsAxisX.Add(axisXSettings);
                }
            }
            //Read "SettingsAxisY" element from xml
            if (xEle.Element("SettingsAxisY") != null)
            {
                foreach (XElement xAxisY in xEle.Element("SettingsAxisY").Elements("Axis"))
                {
                    // Y axes come only from "Axis" children, in document order, and are appended
                    // to any existing entries.
                    props.Axis.SettingsAxisY.Add(GenerateAxisBothSettingsFromXml(props, xAxisY));
                }
            }
        }

        /// <summary>
        /// Read the xml element to chart Legend
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToLegend(ChartProperties props, XElement xEle)
        {
            Boolean boolResult;
            //Read "UseAutoGeneratedItems" element from xml
            if (xEle.Element("UseAutoGeneratedItems") != null &&
                Boolean.TryParse(xEle.Element("UseAutoGeneratedItems").Value, out boolResult))
            {
                props.Legend.UseAutoGeneratedItems = boolResult;
            }
            //Read "Header" element from xml
            if (xEle.Element("Header") != null)
            {
                // Header is set even when its text is empty, which overrides the default header
                // with an empty string.
                props.Legend.Header = xEle.Element("Header").Value;
            }

            //Read "LegendDisplayMode" element from xml
            if (xEle.Element("LegendDisplayMode") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Legend.legendDisplayMode = (LegendSettings.LegendDisplayMode)Enum.Parse(typeof(LegendSettings.LegendDisplayMode),
                    xEle.Element("LegendDisplayMode").Value, true);
            }
            //Read "ChartLegendPosition" element from xml
            if (xEle.Element("ChartLegendPosition") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Legend.chartLegendPosition = (LegendSettings.ChartLegendPosition)Enum.Parse(typeof(LegendSettings.ChartLegendPosition),
                    xEle.Element("ChartLegendPosition").Value, true);
            }
            //Read "LegendItemMarkerShape" element from xml
            if (xEle.Element("LegendItemMarkerShape") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Legend.legendItemMarkerShape = (LegendSettings.LegendItemMarkerShape)Enum.Parse(typeof(LegendSettings.LegendItemMarkerShape),
                    xEle.Element("LegendItemMarkerShape").Value, true);
            }
            //Read "Visibility" element from xml
            if (xEle.Element("Visibility") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Legend.Visibility = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility),
                    xEle.Element("Visibility").Value, true);
            }
        }

        /// <summary>
        /// Read the xml element to chart title
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToTitle(ChartProperties props, XElement xEle)
        {
            //Read "FontFamily" element from xml
            if (xEle.Element("FontFamily") != null)
            {
                // Only ArgumentNullException is caught here. Other exceptions from the FontFamily
                // constructor propagate to the caller.
                try
                {
                    //get FontFamily object from its name string by FontFamily constructor
                    props.Title.FontFamily = new System.Windows.Media.FontFamily(xEle.Element("FontFamily").Value);
                }
                catch (ArgumentNullException)
                {
                    // Leaving the property untouched keeps the default font family set by the
                    // constructor.
                    ;  ///value has been set to default, so let it run
                }
            }
            //Read "FontStyle" element from xml
            if (xEle.Element("FontStyle") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Title.FontStyle = (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle),
                    xEle.Element("FontStyle").Value, true);
            }
            //Read "FontWeight" element from xml
            if (xEle.Element("FontWeight") != null)
            {
                // FontWeightConverter accepts named weights such as "Bold". An unrecognised name
                // raises FormatException, which is swallowed below so the default weight stays.
                try
                {
                    //get FontWeight object from its name string by FontWeightConverter.ConvertFromString
                    props.Title.FontWeight = (System.Windows.FontWeight)new System.Windows.FontWeightConverter().
                        ConvertFromString(xEle.Element("FontWeight").Value);
                }
                catch (NotSupportedException)
                {
                    ;  ///value has been set to default, so let it run
                }
                catch (FormatException)
                {
                    ;  ///value has been set to default, so let it run
                }
            }
            // FontSize, Margin, Width and Height accept only whole numbers. A value such as "12.5"
            // fails TryParse and keeps its default.
            int intResult;
            //Read "FontSize" element from xml
            if (xEle.Element("FontSize") != null &&
                Int32.TryParse(xEle.Element("FontSize").Value, out intResult))
            {
                props.Title.FontSize = intResult;
            }
            //Read "Text" element from xml
            if (xEle.Element("Text") != null)
            {
                // Text is taken verbatim, including an empty string, when the element is present.
                props.Title.Text = xEle.Element("Text").Value;
            }
            //Read "Background" element from xml
            if (xEle.Element("Background") != null)
            {
                // The colour string goes straight to the helper. How it handles a malformed value
                // is decided there and not here.
                props.Title.Background = VELLENO.Dashboard.Contracts.Presentable.Helpers.StringToColor.GetColorFormArgbString(xEle.Element("Background").Value);
            }
            //Read "Visibility" element from xml
            if (xEle.Element("Visibility") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Title.Visibility = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility),
                    xEle.Element("Visibility").Value, true);
            }
            //Read "Margin" element from xml
            if (xEle.Element("Margin") != null &&
                Int32.TryParse(xEle.Element("Margin").Value, out intResult))
            {
                props.Title.Margin = intResult;
            }
            //Read "Width" element from xml
            if (xEle.Element("Width") != null &&
                Int32.TryParse(xEle.Element("Width").Value, out intResult))
            {
                props.Title.Width = intResult;
            }
            //Read "Height" element from xml
            if (xEle.Element("Height") != null &&
                Int32.TryParse(xEle.Element("Height").Value, out intResult))
            {
                props.Title.Height = intResult;
            }
        }

        /// <summary>
        /// Read the xml element to chart area
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToArea(ChartProperties props, XElement xEle)
        {
            //Read "LabelFormatBehavior" element from xml
            if (xEle.Element("LabelFormatBehavior") != null)
            {
                //get the enum from xml element's value, ignore case
                props.Area.LabelFormat = (LabelFormatBehavior)Enum.Parse(typeof(LabelFormatBehavior),
                    xEle.Element("LabelFormatBehavior").Value, true);
            }
        }

        /// <summary>
        /// Read the xml element of data columns to chart properties' variable
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        static private void ReadXmlToDataColumns(ChartProperties props, XElement xEle)
        {
            // The whole DataColumns list is replaced, not merged, so an empty element results in
            // an empty list.
            props.DataColumns = GenerateListFromXml(xEle);
        }

        /// <summary>
        /// Read the xml element to a Dictionary of string( the first sub element) and string( the second sub element)
        /// </summary>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        /// <returns>A Dictionary of string and string</returns>
        static private Dictionary<string, string> GenerateDictionaryFromXml(XElement xEle)
        {
            // A new dictionary is returned on every call, so callers own it, and an element
            // without pairs yields an empty dictionary rather than null.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (xEle.Element("KeyValuePair") != null)
            {
                foreach (XElement xEleKeyValuePair in xEle.Elements("KeyValuePair"))
                {
                    // Pairs that lack a Key or a Value child are skipped silently.
                    if (xEleKeyValuePair.Element("Key") != null && xEleKeyValuePair.Element("Value") != null)
                    {
                        // A duplicate Key throws ArgumentException from Dictionary.Add. Later
                        // duplicates do not overwrite earlier ones.
                        dic.Add(xEleKeyValuePair.Element("Key").Value, xEleKeyValuePair.Element("Value").Value);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Read the xml element to a Dictionary of string( the first sub element) and xml elemnt ( the second sub element)
        /// </summary>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        /// <returns>A Dictionary of string and xml elemnt</returns>
        static private Dictionary<string, XElement> GenerateXmlDictionaryFromXml(XElement xEle)
        {
            Dictionary<string, XElement> dic = new Dictionary<string, XElement>();
            if (xEle.Element("KeyValuePair") != null)
            {
                foreach (XElement xEleKeyValuePair in xEle.Elements("KeyValuePair"))
                {
                    if (xEleKeyValuePair.Element("Key") != null && xEleKeyValuePair.Element("Value") != null)
                    {
                        // The Value element itself is stored, not its text, so callers receive the
                        // nested xml tree as it stands in the source document.
                        dic.Add(xEleKeyValuePair.Element("Key").Value, xEleKeyValuePair.Element("Value"));
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Read the xml element to a list of string( the sub elements)
        /// </summary>
        /// <param name="xEle">The xml element, that contains information to be read</param>
        /// <returns>A list of string</returns>
        static internal List<string> GenerateListFromXml(XElement xEle)
        {
            // Only direct "ListElement" children are read, in document order. Duplicates and empty
            // strings are kept.
            List<string> list = new List<string>();
            if (xEle.Element("ListElement") != null)
            {
                foreach (XElement xEleListElement in xEle.Elements("ListElement"))
                {
                    // Value concatenates all descendant text, so nested markup inside a
                    // ListElement is flattened into one string.
                    list.Add(xEleListElement.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Read "Axit" to AxisBothSettings
        /// </summary>
        /// <param name="props">The chart properties object for reading</param>
        /// <param name="xEle">Read "Axit" to AxisBothSettings</param>
        /// <returns>the AxisBothSettings generated from xml element</returns>
        static private AxisBothSettings GenerateAxisBothSettingsFromXml(ChartProperties props, XElement xEle)
        {
            // Each axis starts from fresh AxisBothSettings defaults. This helper serves both the X
            // group's "Axis" element and each Y "Axis" element.
            AxisBothSettings axisBothSettings = new AxisBothSettings();
            int intResult;
            //Read "AutoScale" element from xml
            Boolean autoScaleBoolResult;
            // AutoScale is read alongside Min, Max and Step, but this reader does not make any of
            // them depend on the others.
            if (xEle.Element("AutoScale") != null &&
                Boolean.TryParse(xEle.Element("AutoScale").Value, out autoScaleBoolResult))
            {
                axisBothSettings.AutoScale = autoScaleBoolResult;
            }
            //Read "MinValue" element from xml
            if (xEle.Element("MinValue") != null &&
                Int32.TryParse(xEle.Element("MinValue").Value, out intResult))
            {
                // Min, Max and Step are integers only, and no ordering between MinValue and
                // MaxValue is checked.
                axisBothSettings.MinValue = intResult;
            }
            //Read "MaxValue" element from xml
            if (xEle.Element("MaxValue") != null &&
                Int32.TryParse(xEle.Element("MaxValue").Value, out intResult))
            {
                axisBothSettings.MaxValue = intResult;
            }
            //Read "Step" element from xml
            if (xEle.Element("Step") != null &&
                Int32.TryParse(xEle.Element("Step").Value, out intResult))
            {
                axisBothSettings.Step = intResult;
            }
            //Read "Title" element from xml
            if (xEle.Element("Title") != null)
            {
                // The axis title is stored as plain text, and an empty element sets an empty
                // title.
                axisBothSettings.Title = xEle.Element("Title").Value;
            }
            //Read "Visibility" element from xml
            if (xEle.Element("Visibility") != null)
            {
                //get the enum from xml element's value, ignore case
                axisBothSettings.Visibility = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility),
                    xEle.Element("Visibility").Value, true);
            }
            //Read "MinorTicksVisibility" element from xml
            if (xEle.Element("MinorTicksVisibility") != null)
            {
                //get the enum from xml element's value, ignore case
                axisBothSettings.MinorTicksVisibility = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility),
                    xEle.Element("MinorTicksVisibility").Value, true);
            }
            Boolean tickPointBoolResult;
            //Read "TickPoints" element from xml
            if (xEle.Element("TickPoints") != null &&
                Boolean.TryParse(xEle.Element("TickPoints").Value, out tickPointBoolResult))
            {
                axisBothSettings.TickPoints = tickPointBoolResult;
            }
            //Read "StripLinesVisibility" element from xml
            if (xEle.Element("StripLinesVisibility") != null)
            {
                //get the enum from xml element's value, ignore case
                axisBothSettings.StripLinesVisibility = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility),
                    xEle.Element("StripLinesVisibility").Value, true);
            }
            //Read "MajorGridLinesVisibility" element from xml
            if (xEle.Element("MajorGridLinesVisibility") != null)
            {
                //get the enum from xml element's value, ignore case
                axisBothSettings.MajorGridLinesVisibility = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility),
                    xEle.Element("MajorGridLinesVisibility").Value, true);
            }
            //Read "AxisColumnMappings" element from xml
            if (xEle.Element("AxisColumnMappings") != null)
            {
                // Duplicate keys in the mappings throw, as in the series mappings.
                axisBothSettings.AxisColumnMappings = GenerateDictionaryFromXml(xEle.Element("AxisColumnMappings"));
            }
            return axisBothSettings;
        }
    }
}
/** @}*/
