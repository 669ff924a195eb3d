/*
 * Data source kinds; ConnectionUi falls back to MSAccess when none is selected.
 */
namespace VELLENO.Dashboard.Structs.Data
{
  public enum DataProvider
  {
    VELLENO,
    Oracle,
    MSSQL,
    MSAccess,
    Excel,
    ODBC,
    MySql,
    Text
  }
}
