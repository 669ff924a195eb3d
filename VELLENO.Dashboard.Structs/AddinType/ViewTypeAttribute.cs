/*
 * Attribute for any code element that tags its target with a ViewType value, plus an optional
 * description and image.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace VELLENO.Dashboard.Structs.AddinType
{
    [AttributeUsage(AttributeTargets.All)]
    public class ViewTypeAttribute : System.Attribute
    {
        public ViewType ViewType;
        public string Description;
        public Image AddinImage;

        public ViewTypeAttribute(ViewType viewType)
        {
            ViewType = viewType;
        }
    }
}
