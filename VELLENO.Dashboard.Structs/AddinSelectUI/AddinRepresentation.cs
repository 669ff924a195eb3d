using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Structs.AddinSelectUI;

namespace VELLENO.Dashboard.Structs.AddinSelectUI
{
  /// <summary>
  /// Class for the representation of an addin inside the Dashboard's AddinSelectUi (ListBox).
  /// </summary>
  public class AddinRepresentation
  {
    /// <summary>
    /// Add a ListBox item image
    /// </summary>
    public readonly Image Image;
    /// <summary>
    /// Add a ListBox item Text
    /// </summary>
    public readonly String Description;
    /// <summary>
    /// Add a new ListBox item's GUID
    /// </summary>
    public readonly Guid Guid;
    /// <summary>
    /// Specify if its TypeViewType or ViewType(default).
    /// </summary>
    public readonly ViewType ViewType;
    /// <summary>
    /// Describe title pane for Addin.
    /// </summary>
    public readonly string PaneTitle;

    /// <summary>
    /// Get the addin panel items.
    /// </summary>
    public StackPanel AddinPanel { get; set; }

    /// <summary>
    /// Main method for generating a new ListBox item for the AddinSelectUI and fill its properties.
    /// </summary>
    /// <param name="image">Add a ListBox item image</param>
    /// <param name="description">Add a ListBox item Text</param>
    /// <param name="guid">Add a new ListBox item's GUID</param>
    /// <param name="addinPanel">Get the addin panel items.</param>
    /// <param name="type">Specify if its TypeViewType or ViewType(default).</param>
    public AddinRepresentation(Image image, string description, Guid guid, StackPanel addinPanel, ViewType type)
    {
      // Image, Description, Guid and ViewType are readonly and fixed here; AddinPanel alone can be
      // replaced later.
      this.Image = image;
      this.Description = description;
      this.Guid = guid;
      this.AddinPanel = addinPanel;
      this.ViewType = type;
    }

    /// <summary>
    /// Representation of an addin
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // ListBox shows ToString when no template is given, so the item appears as its Description;
      // a null Description shows as an empty entry.
      return this.Description;
    }
  }
}
