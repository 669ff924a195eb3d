/*
 * Export targets for views and for data; both enums include Excel and Clipboard.
 */
namespace VELLENO.Dashboard.Structs.Export
{
  public enum ExportFormat
  {
    Excel,
    Bmp,
    Png,
    Clipboard
  }

  public enum ExportFormatData
  {
    Csv,
    Xml,
    Word,
    Excel,
    Clipboard
  }
}
