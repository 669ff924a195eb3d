namespace VELLENO.Dashboard.Structs.VellenoWareIni
{
  /// <summary>
  /// Login data of one database section of the connection configuration file.
  /// </summary>
  public class DatabaseInfo
  {
    public string ServerName { get; set; }
    public string LogId { get; set; }
    public string LogPassword { get; set; }
  }
}
