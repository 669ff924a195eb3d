/*
 * Declares two enums: the four values ConfigButtonPosition allows, and the keys of dashboard
 * settings.
 */
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Settings
{
  public enum ConfigButtonPosition
  {
    Links_Oben, 
    Links_Unten, 
    Rechts_Oben, 
    Rechts_Unten
  }

  /// <summary>
  /// Keys include ScreenPosX and ScreenPosY, the autosave path and interval, the config button's
  /// state and position, and the Velleno user, password and server.
  /// </summary>
  public enum DashboardSettings
  {
    User,
    Enabled, 
    Password,
    Connection,
    Provider,
    Breite,
    Hoehe,
    ScreenPosX,
    ScreenPosY,
    ShowTitle,
    LayoutFrozen,
    ShowPaneTitleBars,
    Theme,
    Title,
    AutosaveActive, 
    AutosaveFilePath, 
    AutosaveMinuteInterval,
    ConfigButtonActive,
    ConfigButtonPosition,
    VellenoUser,
    VellenoPassword,
    VellenoServer
  }
}
