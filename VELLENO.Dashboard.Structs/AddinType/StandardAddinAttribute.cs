using System;

namespace VELLENO.Dashboard.Structs.AddinType
{
  /// <summary>
  /// Marks an add-in type that the Standard edition may load.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class StandardAddinAttribute : System.Attribute
  {
    public ViewType ViewType;

    public StandardAddinAttribute(ViewType viewType)
    {
      ViewType = viewType;
    }
  }
}
