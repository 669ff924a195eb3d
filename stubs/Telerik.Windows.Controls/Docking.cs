// Stand-in for Telerik UI for WPF's docking: RadDocking, RadSplitContainer, RadPaneGroup and RadPane, with a layout that saves and loads as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    /// <summary>Holds split containers, which hold nested containers or pane groups, which hold panes.</summary>
    public class RadDocking : ItemsControl
    {
        public static readonly DependencyProperty SerializationTagProperty =
            DependencyProperty.RegisterAttached("SerializationTag", typeof(string), typeof(RadDocking), new PropertyMetadata(null));

        public static string GetSerializationTag(DependencyObject element) { return (string)element.GetValue(SerializationTagProperty); }
        public static void SetSerializationTag(DependencyObject element, string value) { element.SetValue(SerializationTagProperty, value); }

        public event EventHandler<StateChangeEventArgs> PreviewClose;
        public event EventHandler<StateChangeEventArgs> Close;

        /// <summary>Every pane anywhere in the Items tree, in tree order; a snapshot, so callers may change the tree while walking it.</summary>
        public IEnumerable<RadPane> Panes
        {
            get
            {
                List<RadPane> panes = new List<RadPane>();
                CollectPanes(this, panes);
                return panes;
            }
        }

        public void AttachDefaultSaveLoadLayoutHelper()
        {
        }

        /// <summary>Writes a RadDocking element holding the container, group and pane tree; the stream is left open where the writing ended.</summary>
        public void SaveLayout(Stream destination)
        {
            XElement layout = new XElement("RadDocking", Items.Cast<object>().Select(SaveItem));
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(destination, settings))
                layout.Save(writer);
        }

        /// <summary>
        /// Rebuilds the tree from the first RadDocking element found anywhere in the XML (a saved layout
        /// or a whole board file). A pane whose SerializationTag matches an existing pane reuses that pane,
        /// content included; existing panes left unused lose their content. Without a RadDocking element
        /// the tree stays as it is.
        /// </summary>
        public void LoadLayout(Stream source)
        {
            XElement layout;
            using (XmlReader reader = XmlReader.Create(source, new XmlReaderSettings { CloseInput = false, DtdProcessing = DtdProcessing.Ignore }))
                layout = XDocument.Load(reader).Descendants("RadDocking").FirstOrDefault();
            if (layout == null)
                return;

            List<RadPane> oldPanes = Panes.ToList();
            Dictionary<string, RadPane> existing = new Dictionary<string, RadPane>();
            foreach (RadPane pane in oldPanes)
            {
                string tag = GetSerializationTag(pane);
                if (tag != null && !existing.ContainsKey(tag))
                    existing.Add(tag, pane);
                pane.RemoveFromParent();
            }
            Items.Clear();
            foreach (XElement element in layout.Elements())
            {
                object item = LoadItem(element, existing);
                if (item != null)
                    Items.Add(item);
            }
            // Panes not taken over give up their content (an add-in panel can then go into another pane).
            foreach (RadPane old in oldPanes)
                if (old.Parent == null)
                    old.Content = null;
        }

        private static void CollectPanes(ItemsControl control, List<RadPane> panes)
        {
            foreach (object item in control.Items)
            {
                if (item is RadPane)
                    panes.Add((RadPane)item);
                else if (item is ItemsControl)
                    CollectPanes((ItemsControl)item, panes);
            }
        }

        private static XElement SaveItem(object item)
        {
            if (item is RadSplitContainer)
                return new XElement("RadSplitContainer", ((ItemsControl)item).Items.Cast<object>().Select(SaveItem));
            RadPaneGroup group = item as RadPaneGroup;
            if (group != null)
                return new XElement("RadPaneGroup", new XAttribute("IsInToolWindow", group.IsInToolWindow), group.Items.Cast<object>().Select(SaveItem));
            RadPane pane = item as RadPane;
            if (pane == null)
                return null;
            XElement element = new XElement("RadPane");
            if (GetSerializationTag(pane) != null) element.Add(new XAttribute("SerializationTag", GetSerializationTag(pane)));
            if (pane.Header != null) element.Add(new XAttribute("Header", pane.Header.ToString()));
            if (pane.Title != null) element.Add(new XAttribute("Title", pane.Title.ToString()));
            element.Add(new XAttribute("IsFloating", pane.IsFloating));
            return element;
        }

        private static object LoadItem(XElement element, Dictionary<string, RadPane> existing)
        {
            switch (element.Name.LocalName)
            {
                case "RadSplitContainer":
                    RadSplitContainer container = new RadSplitContainer();
                    AddLoaded(container, element, existing);
                    return container;
                case "RadPaneGroup":
                    RadPaneGroup group = new RadPaneGroup { IsInToolWindow = (bool?)element.Attribute("IsInToolWindow") ?? false };
                    AddLoaded(group, element, existing);
                    return group;
                case "RadPane":
                    string tag = (string)element.Attribute("SerializationTag");
                    RadPane pane;
                    if (tag != null && existing.TryGetValue(tag, out pane))
                        existing.Remove(tag);
                    else
                    {
                        pane = new RadPane();
                        SetSerializationTag(pane, tag);
                    }
                    pane.Header = (string)element.Attribute("Header");
                    pane.Title = (string)element.Attribute("Title");
                    pane.IsFloating = (bool?)element.Attribute("IsFloating") ?? false;
                    return pane;
                default:
                    return null;
            }
        }

        private static void AddLoaded(ItemsControl parent, XElement element, Dictionary<string, RadPane> existing)
        {
            foreach (XElement child in element.Elements())
            {
                object item = LoadItem(child, existing);
                if (item == null)
                    continue;
                parent.Items.Add(item);
            }
        }
    }

    public class RadSplitContainer : ItemsControl
    {
    }

    public class RadPaneGroup : ItemsControl
    {
        public RadPane SelectedPane { get; }

        /// <summary>True once a pane of the group was made floating.</summary>
        public bool IsInToolWindow { get; internal set; }

        public event RadSelectionChangedEventHandler SelectionChanged;
    }

    public class RadPane : HeaderedContentControl
    {
        public RadPane()
        {
            CanFloat = true;
            CanUserClose = true;
            CanUserPin = true;
            PaneHeaderVisibility = Visibility.Visible;
        }

        public object Title { get; set; }
        public bool IsFloating { get; internal set; }
        public bool CanFloat { get; set; }
        public bool CanUserClose { get; set; }
        public bool CanUserPin { get; set; }
        public DataTemplate ContextMenuTemplate { get; set; }
        public Visibility PaneHeaderVisibility { get; set; }

        /// <summary>The group holding the pane; null while the pane is not in one.</summary>
        public RadPaneGroup PaneGroup { get { return Parent as RadPaneGroup; } }

        /// <summary>Docks the pane where it is: it stops floating.</summary>
        public void MoveToDocumentHost()
        {
            IsFloating = false;
            if (PaneGroup != null)
                PaneGroup.IsInToolWindow = false;
        }

        /// <summary>Floats the pane in a tool window of its own group; it stays in the tree (and in Panes).</summary>
        public void MakeFloatingDockable()
        {
            IsFloating = true;
            if (PaneGroup != null)
                PaneGroup.IsInToolWindow = true;
        }

        /// <summary>Takes the pane out of its group, so RadDocking.Panes no longer lists it; its content stays.</summary>
        public void RemoveFromParent()
        {
            ItemsControl parent = Parent as ItemsControl;
            if (parent != null)
                parent.Items.Remove(this);
        }
    }
}

namespace Telerik.Windows.Controls.Docking
{
    public class StateChangeEventArgs : RadRoutedEventArgs
    {
        public IEnumerable<RadPane> Panes { get; }
    }
}
