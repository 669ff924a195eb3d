/*
 * Renders a WPF element to a 96 DPI bitmap and either writes it to a BMP or PNG file picked in a
 * save dialog or puts it on the clipboard. Export chooses the route from the format fixed at
 * construction. Both file formats share ExportToFile, which asks for the path before rendering.
 * Each route renders afresh at the element's current size, and the dialog filters are translated
 * through the given section.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Microsoft.Win32;
using VELLENO.Dashboard.Structs.Export;

namespace VELLENO.Dashboard.Contracts.Presentable.Helpers
{
    /// <summary>
    /// Exports a picture of an add-in's control as it is shown (the Gauge and the Traffic light).
    /// Such a control has no table, so Excel is not offered.
    /// </summary>
    public class PictureExporter
    {
        private readonly ExportFormat exportFormat;
        private readonly FrameworkElement addin;
        private readonly TranslationSupport ts;
        private readonly PresentableSection sec;

        public PictureExporter(FrameworkElement control, ExportFormat format, TranslationSupport ts, PresentableSection sec)
        {
            exportFormat = format;
            addin = control;
            this.ts = ts;
            this.sec = sec;
        }

        public void Export()
        {
            // Any other format value does nothing.
            switch (exportFormat)
            {
                case ExportFormat.Bmp:
                    ExportToFile("bmp", ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterBmp), new BmpBitmapEncoder());
                    break;
                case ExportFormat.Png:
                    ExportToFile("png", ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterPng), new PngBitmapEncoder());
                    break;
                case ExportFormat.Clipboard:
                    System.Windows.Clipboard.SetImage(Render());
                    break;
            }
        }

        private void ExportToFile(string extension, string filter, BitmapEncoder encoder)
        {
            var dialog = new SaveFileDialog()
            {
                AddExtension = true,
                DefaultExt = extension,
                Filter = filter,
            };
            // Cancelling returns before anything is rendered or a file is created.
            if (dialog.ShowDialog() == false)
            {
                return;
            }
            // Each call gets a new encoder, so it holds only this one frame; File.Create below
            // overwrites an existing file.
            encoder.Frames.Add(BitmapFrame.Create(Render()));
            using (FileStream file = File.Create(dialog.FileName))
            {
                encoder.Save(file);
            }
        }

        private BitmapSource Render()
        {
            // Ceiling rounds a fractional layout size up so no edge is cut, and Max keeps each
            // side at least one pixel because RenderTargetBitmap rejects zero: a width of 120.4
            // gives 121, and a collapsed control with 0 gives 1.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(addin.ActualWidth)),
                Math.Max(1, (int)Math.Ceiling(addin.ActualHeight)), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(addin);
            return bitmap;
        }
    }
}
