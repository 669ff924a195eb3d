/*
 * View kinds; AddinRepresentation stores one per addin, and None, the zero value, is the default.
 */
namespace VELLENO.Dashboard.Structs
{
  public enum ViewType
  {
    None,
    Area,
    Bar,
    Bubble,
    CandleStick,
    DataFilter,
    DotMatrix,
    Gauge,
    Line,
    Picture,
    Pie,
    Pyramide,
    Tabelle,
    Text,
    Trafficlight,
    Video,
    Website,
    Map,
    Theme
  }
}
