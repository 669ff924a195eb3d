using System;

namespace VELLENO.Dashboard.Structs.AddinType
{
  /// <summary>
  /// Marks an add-in type that the Express edition may load.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class ExpressAddinAttribute : System.Attribute
  {
    public ViewType ViewType;

    public ExpressAddinAttribute(ViewType viewType)
    {
      ViewType = viewType;
    }
  }
}
