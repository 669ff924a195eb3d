/*
 * Sets the checked or enabled state of one named context menu item, either in the menu belonging
 * to a single add-in view or in every menu held by an AddInPaneCombinations. Each public method
 * finds the item through GetContextMenuItem, which matches on the item's Name. When a menu or an
 * item is missing, nothing happens and no error is raised.
 */
using System;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Docking;

namespace VELLENO.Dashboard.AddinMenu
{
    public static class Update
    {
        /// <summary>
        /// Returns the first top-level MenuItem whose Name equals menuItemName, or null if the menu
        /// is null or no item matches. Only direct children are scanned, so items in submenus are
        /// never found.
        /// </summary>
        private static MenuItem GetContextMenuItem(ContextMenu menu, String menuItemName)
        {
            MenuItem checkableMenuitem = null;
            if (menu != null)
                foreach (Object o in menu.Items)
                    if (o is MenuItem)
                        if ((o as MenuItem).Name == menuItemName)
                        {
                            checkableMenuitem = o as MenuItem;
                            break;
                        }
            return checkableMenuitem;

        }

        public static void SetContextMenuChecked(IViewable view, bool shallCheck, string menuItemName,AddInPaneCombinations combinations)
        {
            ContextMenu menu = combinations.GetMenuForAddIn(view);
            MenuItem item = GetContextMenuItem(menu, menuItemName);
            // A matching item that is not checkable keeps its current state.
            if (item!=null)
                if (item.IsCheckable)
                    item.IsChecked = shallCheck;

        }
        public static void SetContextMenusChecked(bool shallCheck, string menuItemName, AddInPaneCombinations combinations)
        {
            // A menu in the collection that lacks the named item is skipped, and the loop goes on
            // to the next menu.
            foreach (ContextMenu menu in combinations.Menus)
            {
                MenuItem item = GetContextMenuItem(menu, menuItemName);
                if (item != null)
                    if (item.IsCheckable)
                        item.IsChecked = shallCheck;
            }

        }

        public static void SetContextMenuEnabled(IViewable view, bool shallEnable, string menuItemName, AddInPaneCombinations combinations)
        {
            ContextMenu menu = combinations.GetMenuForAddIn(view);
            MenuItem item = GetContextMenuItem(menu, menuItemName);
            // Unlike the checked variants, this applies whether or not the item is checkable.
            if (item != null)
                item.IsEnabled = shallEnable;

        }

        public static void SetContextMenusEnabled(bool shallEnable, string menuItemName, AddInPaneCombinations combinations)
        {
            foreach (ContextMenu menu in combinations.Menus)
            {
                MenuItem item = GetContextMenuItem(menu, menuItemName);
                if (item != null)
                    item.IsEnabled = shallEnable;
            }

        }

    }
}
