/*
 * Lists the zoom reset choices X, Y and Both; X, the zero value, is the default.
 */
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Chart
{
  public enum ZoomReset
  {
    X,
    Y,
    Both
  }
}
