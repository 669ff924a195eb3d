using System;
using System.Windows;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Settings
{
  public enum PresentableSettings
  {
    Typ,
    Titel,
    TitelFont,
    Position,
    sichtbar,
    TitelGroesse,
    Margin,
    SQL,
    UseGlobalConnection,
    Connect,
    Provider,
    ErsteZeileHatSpaltennamen,
    Refresh,
    Sekunden,
    ShowRefreshAdorner,
    TitelHorizontaleAusrichtung,
    ShowPaneTitleBar,
    PaneTitle,
    HasTotalRow,
    ReloadOnDemand,
    UseBingTiles,
    UseRegDefaultConnection,
    Theme,
    Database,
    Port,
    EMS,
    AllArticles,

    /// <summary>
    /// Version through ProtectionPassword must keep this order and stay together, since these
    /// entries depend on one another.
    /// </summary>
    Version,  // Attention! Do not alter the sequence of Version to ProtectionPassword, there are depending on each other!
    Guid,
    VellenoUser,
    VellenoPassword,
    VellenoServer,
    PasswordProtected,
    ProtectionPassword  // Attention! Last entry of ProtectionPassword!
  }
}
