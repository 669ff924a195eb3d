/*
 * Saves the chart behind a Bar add-in to a file or to the clipboard, in the format chosen at
 * construction. Export dispatches on that format. Each file format shows a save dialog with a
 * localized filter and writes through the chart's own export methods. The clipboard path instead
 * decodes the PNG stream that the chart saves.
 */
using System.Windows.Media.Imaging;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Microsoft.Win32;
using VELLENO.Dashboard.Structs.Export;

namespace VELLENO.Dashboard.Addin.Bar
{
	internal class Exporter
	{
		private readonly ExportFormat exportFormat;
		private readonly Bar addin;
		private readonly TranslationSupport ts;
		private readonly PresentableSection sec;

		public Exporter(Bar barControl, ExportFormat format, TranslationSupport ts, PresentableSection sec)
		{
			exportFormat = format;
			addin = barControl;
			this.ts = ts;
			this.sec = sec;
		}

		public void Export()
		{
			// A format with no case here falls through, and nothing is exported.
			switch (exportFormat)
			{
				case ExportFormat.Bmp:
					ExportToBmp();
					break;
				case ExportFormat.Excel:
					ExportToXls();
					break;
                case ExportFormat.Png:
			        ExportToPng();
			        break;
				case ExportFormat.Clipboard:
					ExportToClipboard();
					break;
			}
		}

		#region Export methods

		private void ExportToXls()
		{
			var dialog = new SaveFileDialog()
			{
				AddExtension = true,
				DefaultExt = "xlsx",
				Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterXls2007),
			};
			var value = dialog.ShowDialog();
			// ShowDialog returns a nullable bool, so only an explicit false (cancel) stops here; a
			// null result still goes on to export.
			if (value == false)
			{
				return;
			}

			this.addin.MyBar.ExportToExcelML(dialog.FileName);
		}

        /// <summary>
        /// Export to Bitmap
        /// </summary>
		private void ExportToBmp()
		{
			var dialog = new SaveFileDialog()
			{
				AddExtension = true,
				DefaultExt = "bmp",
				Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterBmp),
			};
			var value = dialog.ShowDialog();
			if (value == false)
			{
				return;
			}			
			this.addin.MyBar.ExportToImage(dialog.FileName, new BmpBitmapEncoder());
		}

        /// <summary>
        /// Export to Portable Network Graphics
        /// </summary>
        private void ExportToPng()
        {
            var dialog = new SaveFileDialog()
            {
                AddExtension = true,
                DefaultExt = "png",
                Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterPng),
            };
            var value = dialog.ShowDialog();
            if (value == false)
            {
                return;
            }
            // Unlike the bitmap export, no encoder is passed here.
            this.addin.MyBar.ExportToImage(dialog.FileName);
        }

		private void ExportToClipboard()
		{
			BitmapSource source = null;
		    var decoder = new PngBitmapDecoder(addin.MyBar.Save(), BitmapCreateOptions.PreservePixelFormat,
		        BitmapCacheOption.None);
		    // The stream from Save() is read as PNG. Only its first frame is put on the clipboard,
		    // and a stream with no frames leaves the clipboard untouched.
		    if (decoder.Frames != null && decoder.Frames.Count > 0)
			{
				source = decoder.Frames[0];
				System.Windows.Clipboard.SetImage(source);
			}
		}
		#endregion
	}
}
