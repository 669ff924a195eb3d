/*
 * Holds a read-only description of a dashboard add-in: its view type, display text, assembly file
 * path and type name. The constructor fixes these four values.
 */
using System.Windows.Controls;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.AddinType
{
  public class AddinAssemblyDescription
  {
    public ViewType ViewType { get; private set; }
    public string Description { get; private set; }
    public string AssemblyPath { get; private set; }
    public string TypeName { get; private set; }
    public Image AddinImage { get; private set; }

    /// <summary>
    /// Stores the four arguments as given, without any null or empty checks; the private setters
    /// keep them from being changed from outside the class afterwards.
    /// </summary>
    public AddinAssemblyDescription(ViewType viewType, string description, string assemblyPath, string typeName)
    {
      ViewType = viewType;
			Description = description;
      AssemblyPath = assemblyPath;
      TypeName = typeName;
    }
  }
}
