/*
 * Holds server and database choices: a map of server aliases, the current server as an int, a flag
 * for showing a server text field, and a list of database infos.
 */
using System.Collections.Generic;

namespace VELLENO.Dashboard.Structs.VellenoWareIni
{
  public class IniInfos
  {
    #region public properties

    public Dictionary<string, string> ServerAliases { get; set; }

    public int CurrentServer { get; set; }
  
    public bool ShowServerTextField { get; set; }

    public List<DatabaseInfo> DatabaseInfos { get; set; }

    #endregion

    /// <summary>
    /// Starts with empty collections, CurrentServer at 0 and ShowServerTextField set to true.
    /// </summary>
    public IniInfos()
    {
      ServerAliases = new Dictionary<string, string>();
      DatabaseInfos = new List<DatabaseInfo>();
      ShowServerTextField = true;
    }
  }
}
