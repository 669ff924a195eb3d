// Stand-in for Telerik UI for WPF's RadChart: it draws no chart, so its picture exports are blank; the Excel export writes the chart's data points.
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        private readonly ChartDefaultView defaultView = new ChartDefaultView();

        public ChartDefaultView DefaultView { get { return defaultView; } }

        /// <summary>Writes a PNG picture of the control to the file.</summary>
        public void ExportToImage(string fileName)
        {
            ExportToImage(fileName, new PngBitmapEncoder());
        }

        /// <summary>Writes a picture of the control to the file in the encoder's format.</summary>
        public void ExportToImage(string fileName, BitmapEncoder encoder)
        {
            using (FileStream file = File.Create(fileName))
                Encode(encoder, file);
        }

        /// <summary>A PNG picture of the control, positioned at its start.</summary>
        public Stream Save()
        {
            MemoryStream stream = new MemoryStream();
            Encode(new PngBitmapEncoder(), stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Writes an XML Spreadsheet 2003 (SpreadsheetML) workbook of what the chart holds: one row
        /// per data point of each series (legend label, category, value).
        /// </summary>
        public void ExportToExcelML(string fileName)
        {
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            Func<object, XElement> cell = value => new XElement(ss + "Cell",
                new XElement(ss + "Data", new XAttribute(ss + "Type", value is string ? "String" : "Number"), value));
            new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
                new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName),
                    new XElement(ss + "Worksheet", new XAttribute(ss + "Name", "Chart"),
                        new XElement(ss + "Table",
                            defaultView.ChartArea.DataSeries.SelectMany(series => series.Select(point => new XElement(ss + "Row",
                                cell(series.LegendLabel ?? ""), cell(point.XCategory ?? ""),
                                double.IsNaN(point.YValue) ? cell("") : cell(point.YValue))))))))
                .Save(fileName);
        }

        private void Encode(BitmapEncoder encoder, Stream stream)
        {
            // A control that was never laid out has no size; it is then drawn as a single pixel.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(ActualWidth)),
                Math.Max(1, (int)Math.Ceiling(ActualHeight)), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
