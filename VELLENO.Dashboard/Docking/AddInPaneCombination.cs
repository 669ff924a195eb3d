using System;
using VELLENO.Dashboard.Contracts.Viewable;
using Telerik.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using System.ComponentModel;
using System.Timers;

namespace VELLENO.Dashboard.Docking
{
    /// <summary>
    /// Structure to hold all necessary info and objects about a specific AddIn view and the respective Pane.
    /// </summary>
    public class AddInPaneCombination
    {
        public IViewable AddIn
        {
            get;
            set;
        }
        public RadPane Pane
        {
            get;
            set;
        }
        private string position;//l, r, t, b

        public string Position
        {
            get { return position; }
            set { position = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private ContextMenu menu;

        public ContextMenu Menu
        {
            get { return menu; }
            set { menu = value; }
        }
        private string paneTitle;

        public string PaneTitle
        {
            get { return paneTitle; }
            set { paneTitle = value; }
        }
        private AddinRepresentation _AddinRep;

        public AddinRepresentation AddinRepresentation
        {
            get { return _AddinRep; }
            set { _AddinRep = value; }
        }

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="view">The AddIn view object</param>
        /// <param name="pane">The AddIn Pane object</param>
        public AddInPaneCombination(IViewable view, RadPane pane)
        {
            // view must not be null, since its members are read below without a check.
            this.AddIn = view;
            this.Pane = pane;

            // Menu stays null when the view has no panel or the panel has no context menu.
            if (view.AddInPanel != null && view.AddInPanel.ContextMenu != null)
                this.Menu = view.AddInPanel.ContextMenu;

            // A null pane is accepted; only a given pane gets its header forced visible.
            if (this.Pane != null)
                this.Pane.PaneHeaderVisibility = Visibility.Visible;

            // The selection entry uses the view's own title. PaneTitle on this object is not set
            // here and stays null until assigned.
            this.AddinRepresentation = BuildAddinUI.GetAddinSelectPanel(view.ViewType,
                view.PaneTitle,
                view.Guid);
        }

        /// <summary>
        /// Trys to find an element of the specified type in the visual tree of an UI-Element.
        /// </summary>
        /// <typeparam name="childItem">Type of element to find</typeparam>
        /// <param name="obj">UI element object</param>
        /// <returns>Returns the element or null</returns>
        private childItem FindVisualChild<childItem>(DependencyObject obj)
            where childItem : DependencyObject
        {
            // Depth-first, pre-order search: each child is tested before its own subtree, so the
            // first match along the tree order is returned, not necessarily the shallowest one.
            // Returns null when nothing matches or obj has no children.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is childItem)
                {
                    return (childItem)child;
                }
                // Recursion
                childItem childOfChild = FindVisualChild<childItem>(child);
                if (childOfChild != null)
                    return childOfChild;
            }

            return null;
        }

        /// <summary>
        /// Handles the click event of the maximize button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Maxim_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
