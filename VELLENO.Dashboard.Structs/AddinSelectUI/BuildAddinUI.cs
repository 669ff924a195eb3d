/*
 * Builds the visual pieces used to list an addin in a selection UI: a horizontal StackPanel
 * holding a 32-pixel icon and the addin title, wrapped in an AddinRepresentation together with a
 * separate icon, the guid and the view type. GetAddinSelectPanel calls GetImageForViewType twice,
 * and GetImageForViewType maps each ViewType to a packed image resource and decodes it at icon
 * size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace VELLENO.Dashboard.Structs.AddinSelectUI
{
    /// <summary>
    /// Holds no state; every call creates new WPF elements, and since those belong to the thread
    /// that created them, it must be called on the UI thread that will show them.
    /// </summary>
    public static class BuildAddinUI
    {
        /// <summary>
        /// Erstellt die Rahmendaten für die Darstellung im SelectUI
        /// </summary>
        /// <param name="type">Typ des Addins</param>
        /// <param name="title">Name des Addins</param>
        /// <returns>Enspricht rahmendaten</returns>
        public static AddinRepresentation GetAddinSelectPanel(ViewType type, string title, Guid guid)
        {
            // Horizontal orientation puts the icon to the left of the title; the icon comes first
            // because children are laid out in insertion order.
            StackPanel currentPanel = new StackPanel();
            currentPanel.Orientation = Orientation.Horizontal;

            Image img = GetImageForViewType(type);
            currentPanel.Children.Add(img);

            TextBlock tb = new TextBlock();
            tb.Text = title;
            // Centers the title vertically within a row whose height is set by the icon plus its
            // margin.
            tb.VerticalAlignment = VerticalAlignment.Center;
            currentPanel.Children.Add(tb);

            // A second Image is built here rather than passing img, because img is already a child
            // of currentPanel and a WPF element can have only one logical parent.
            return new AddinRepresentation(GetImageForViewType(type), title, guid, currentPanel, type);
        }

        /// <summary>
        /// Erstellt ein Image mit dem Icon anhand des Types
        /// </summary>
        /// <param name="type">ViewType des Addins</param>
        /// <returns>Icon des Addins</returns>
        public static Image GetImageForViewType(ViewType type)
        {
            // The icons are pack URIs into the VELLENO.Dashboard.Structs assembly, so the images
            // must be built as resources there.
            Image img = new Image();
            // Width 32 plus a 4-pixel margin on each side gives each icon a 40-pixel-wide slot;
            // the height follows the image's aspect ratio because only Width is set.
            img.Width = 32;
            img.Margin = new Thickness(4);
            BitmapImage bitmapImg = new BitmapImage();
            // BeginInit opens the batch in which UriSource and DecodePixelWidth must be set; the
            // bitmap is only loaded once EndInit is called.
            bitmapImg.BeginInit();

            // Only the listed ViewType values get a URI; most point into Images/Icon, while
            // several use larger pictures directly under Images, which DecodePixelWidth then
            // shrinks to icon size.
            switch (type)
            {
                case ViewType.Area:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/chart_area.png", UriKind.Relative);
                    break;
                case ViewType.Bar:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/chart_column.png", UriKind.Relative);
                    break;
                case ViewType.Bubble:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/chart_bubble.png", UriKind.Relative);
                    break;
                case ViewType.CandleStick:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Kerzendiagram.png", UriKind.Relative);
                    break;
                case ViewType.DotMatrix:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/chart_dot.png", UriKind.Relative);
                    break;
                case ViewType.Gauge:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component//Images/Icon/gauge.png", UriKind.Relative);
                    break;
                case ViewType.Line:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/chart_line.png", UriKind.Relative);
                    break;
                case ViewType.Picture:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Bilderserie1.png", UriKind.Relative);
                    break;
                case ViewType.Pie:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/chart_pie.png", UriKind.Relative);
                    break;
                case ViewType.Pyramide:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Pyramidendiagram.png", UriKind.Relative);
                    break;
                case ViewType.Tabelle:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/table2.png", UriKind.Relative);
                    break;
                case ViewType.Text:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Textanzeige.png", UriKind.Relative);
                    break;
                case ViewType.Trafficlight:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Ampeldarstellung.png", UriKind.Relative);
                    break;
                case ViewType.Video:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Videoanzeige.png", UriKind.Relative);
                    break;
                case ViewType.Website:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Icon/window_earth.png", UriKind.Relative);
                    break;
                case ViewType.DataFilter:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Datenfilter.png", UriKind.Relative);
                    break;

                case ViewType.Map:
                    bitmapImg.UriSource = new Uri(@"/VELLENO.Dashboard.Structs;component/Images/Kartenanzeige.png", UriKind.Relative);
                    break;
            }

            // Decoding at 32 pixels wide matches img.Width, so a large source, e.g. 256×256, is
            // held in memory as 32×32 instead of full size; the height scales to keep the aspect
            // ratio because DecodePixelHeight is not set.
            bitmapImg.DecodePixelWidth = 32;
            bitmapImg.EndInit();
            img.Source = bitmapImg;
            return img;
        }
    }
}
