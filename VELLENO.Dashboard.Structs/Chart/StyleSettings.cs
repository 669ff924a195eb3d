/*
 * Holds chart style options: a Telerik theme plus four display features (animations, data point
 * labels, camera, zooming). Each feature has a Choice flag and a value flag.
 */
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Chart
{
  /// <summary>
  /// Each Choice flag decides whether the settings UI offers the matching option.
  /// </summary>
  public class StyleSettings
  {
    #region Enums
    /// <summary>
    /// The constructor never sets Theme, so it starts at the zero value, Office_Black.
    /// </summary>
    public enum TelerikTheme
    {
      Office_Black,
      Office_Blue,
      Office_Silver,
      Summer,
      Vista,
      Windows7,
      Transparent,
      Expression_Dark
    }
    #endregion Enums

    #region Properties
    public TelerikTheme Theme { get; set; }
    public bool ShowAnimationsChoice { get; set; }
    public bool ShowAnimations { get; set; }
    public bool ShowDataPointLabelsChoice { get; set; }
    public bool ShowDataPointLabels { get; set; }
    public bool ShowCameraChoice { get; set; }
    public bool ShowCamera { get; set; }
    public bool ShowZoomingChoice { get; set; }
    public bool ShowZooming { get; set; }
    #endregion Properties

    /// <summary>
    /// Every Choice flag starts true, so all four options are offered. Animations and data point
    /// labels start on; camera and zooming start off.
    /// </summary>
    public StyleSettings()
    {
      ShowAnimationsChoice = true;
      ShowAnimations = true;
      ShowDataPointLabelsChoice = true;
      ShowDataPointLabels = true;
      ShowCameraChoice = true;
      ShowCamera = false;
      ShowZoomingChoice = true;
      ShowZooming = false;
    }
  }
}
