/*
 * Extension helpers that walk a WPF Panel tree recursively. They descend only into children that
 * are themselves Panels, so elements nested inside other containers, such as a Border, are not
 * reached.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs;

namespace VELLENO.Dashboard.Contracts.Presentable
{
    public static class WPFRoutines
    {
        public static void RetrieveAllChildrenOfPanel(Panel pa, List<UIElement> li)
        {
            foreach (UIElement x in pa.Children)
            {
                // Each parent is added before its children, which builds a depth-first, pre-order
                // list appended to the caller's li.
                li.Add(x);
                if (x is Panel)
                {
                    RetrieveAllChildrenOfPanel((Panel)x, li);
                }
            }
        }
        
        public static Control FindChildByName(this Panel pan, string controlName)
        {
            Control uiToReturn = null;
            foreach (FrameworkElement c in pan.Children)
            {
                if (uiToReturn != null)
                {
                    break;
                }
                
                if (c.Name == controlName && c is Control)
                {
                    return (Control) c;
                }

                if (c is Panel)
                {
                    // The first Control with a matching name wins; once a nested search returns
                    // one, the null check at the top of the loop stops the scan.
                    uiToReturn = FindChildByName((Panel) c, controlName);
                }
            }

            return uiToReturn;
        }
    }
}
