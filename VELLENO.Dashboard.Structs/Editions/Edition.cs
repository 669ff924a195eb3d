/*
 * Editions are power-of-two flags that combine, e.g. Standard | Professional gives 6.
 */
using System;

namespace VELLENO.Dashboard.Structs.Editions
{
  [Flags]
  public enum Edition
  {
    Express = 1,
    Standard = 2,
    Professional = 4,
    Rep = 8,
    ADMIN_EDITION = 16,
    Viewer = 32,
    DashboardBase = 64,
    JobOrder = 128
  }
}
