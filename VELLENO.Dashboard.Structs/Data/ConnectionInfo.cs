using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.Dashboard.Structs.VellenoWareIni;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Data
{
  /// <summary>
  /// The connection of the board or of one add-in: provider, connection string and login, with the
  /// CryptTools that encrypt and mask it and the ConnectionUi that edits it. Setting the provider or
  /// the connection string renews an existing CryptTools, so it always belongs to the current string;
  /// the UI is refilled with FillUiFromConnectionInfo and read back with SaveChanges.
  /// </summary>
  public class ConnectionInfo
  {
    private readonly Edition edition;
    private readonly TranslationSupport ts;
    private DataProvider provider;
    private string connectionString;

    public DataProvider Provider
    {
      get { return provider; }
      set
      {
        provider = value;
        if (CryptTools != null)
          CryptTools = new CryptTools(connectionString, provider, true);
      }
    }

    public string ConnectionString
    {
      get { return connectionString; }
      set
      {
        connectionString = value;
        if (CryptTools != null)
          CryptTools = new CryptTools(connectionString, provider, true);
      }
    }

    public string User { get; set; }
    public string Password { get; set; }
    public string Server { get; set; }
    public string Scheme { get; set; }
    public string SchemePassword { get; set; }
    public int SessionId { get; set; }
    public bool ShowAnyIMSwareData { get; set; }
    public bool UseGlobalConnection { get; set; }
    public bool ApplyGlobalConnectionChangeForParticipatingAddins { get; set; }
    public bool FirstRowAreHeaders { get; set; }
    public IniInfos IniInfos { get; set; }
    public CryptTools CryptTools { get; set; }
    /// <summary>
    /// Kept as object, so that this class loads where no WPF is (the UI type is only resolved when
    /// the UI is used).
    /// </summary>
    private object connectionUi;
    public ConnectionUi ConnectionUi
    {
      get { return (ConnectionUi)connectionUi; }
      set { connectionUi = value; }
    }

    public ConnectionInfo(Edition edition, TranslationSupport ts)
    {
      this.edition = edition;
      this.ts = ts;
      IniInfos = new IniInfos();
    }

    /// <summary>
    /// A copy of info with its own CryptTools (a copy of info's, where it has one) and no UI.
    /// </summary>
    public ConnectionInfo(ConnectionInfo info, bool useGlobalConnection, bool firstRowAreHeaders, Edition edition, TranslationSupport ts)
      : this(info.Provider, info.ConnectionString, useGlobalConnection, firstRowAreHeaders, edition, info.IniInfos, ts)
    {
      User = info.User;
      Password = info.Password;
      Server = info.Server;
      Scheme = info.Scheme;
      SchemePassword = info.SchemePassword;
      SessionId = info.SessionId;
      ShowAnyIMSwareData = info.ShowAnyIMSwareData;
      ApplyGlobalConnectionChangeForParticipatingAddins = info.ApplyGlobalConnectionChangeForParticipatingAddins;
      if (info.CryptTools != null)
        CryptTools = new CryptTools(info.CryptTools);
    }

    public ConnectionInfo(DataProvider provider, string connectionString, bool useGlobalConnection, bool firstRowAreHeaders, Edition edition, IniInfos iniInfos, TranslationSupport ts)
    {
      this.edition = edition;
      this.ts = ts;
      this.provider = provider;
      this.connectionString = connectionString;
      UseGlobalConnection = useGlobalConnection;
      FirstRowAreHeaders = firstRowAreHeaders;
      IniInfos = iniInfos ?? new IniInfos();
      CryptTools = new CryptTools(connectionString, provider, true);
    }

    /// <summary>
    /// Builds the CryptTools for the current connection string and the UI that edits this
    /// connection, for the board (forAddin false) or an add-in.
    /// </summary>
    public void CreateCryptAndUi(bool forAddin)
    {
      CryptTools = new CryptTools(connectionString, provider, true);
      ConnectionUi = new ConnectionUi(this, forAddin, edition, ts, new StructsSection(ts.culture));
    }

    /// <summary>
    /// Takes the user's edits from the UI into this connection.
    /// </summary>
    public void SaveChanges()
    {
      if (connectionUi != null)
        ConnectionUi.ApplyUserChanges();
    }

    public void FillUiFromConnectionInfo()
    {
      if (connectionUi != null)
        ConnectionUi.FillUiFromConnectionInfo(this);
    }

    public void CopyIniInfos(IniInfos iniInfos)
    {
      IniInfos = new IniInfos
      {
        ServerAliases = new System.Collections.Generic.Dictionary<string, string>(iniInfos.ServerAliases),
        CurrentServer = iniInfos.CurrentServer,
        ShowServerTextField = iniInfos.ShowServerTextField,
        DatabaseInfos = new System.Collections.Generic.List<DatabaseInfo>(iniInfos.DatabaseInfos)
      };
    }
  }
}
