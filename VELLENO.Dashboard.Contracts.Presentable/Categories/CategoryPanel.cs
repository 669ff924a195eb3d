/*
 * Builds the visual row for a category: a 24-pixel icon followed by the category's display text.
 * GetPanel asks GetImageForCategoryType for the icon. That method maps the category type to a
 * relative pack URI of a PNG compiled into this assembly and decodes the image at 24 pixels wide.
 * Several types share one image, and any type without its own case falls back to the Allgemein
 * image.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Contracts.Presentable.Categories
{
    public static class CategoryPanel
    {
        /// <summary>
        /// Makes the visual panel for a specific category. e.g. Image plus title
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static StackPanel GetPanel(CategoryName categoryName)
        {
            // Horizontal orientation puts the icon to the left of the text.
            var panel = new StackPanel(){Orientation = System.Windows.Controls.Orientation.Horizontal};

            // A new Image is created on every call. A WPF element can have only one parent panel,
            // so one shared Image could not appear in two panels.
            Image image = GetImageForCategoryType(categoryName.CategoryType);
            panel.Children.Add(image);

            // Vertical centering lines the text up with the middle of the 24-pixel icon.
            TextBlock textBlock = new TextBlock() { Text = categoryName.UiName, VerticalAlignment = System.Windows.VerticalAlignment.Center };
            panel.Children.Add(textBlock);
            return panel;
        }

        /// <summary>
        /// gets the image for exactly one category type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static Image GetImageForCategoryType(CategoryType type)
        {
            // The width of 24 plus a margin of 4 on each side makes the icon take 32 pixels of
            // horizontal space in the panel.
            Image image = new Image() { Width = 24, Margin = new System.Windows.Thickness(4) };
            BitmapImage bitmapImage = new BitmapImage();

            // UriSource and DecodePixelWidth have to be set between BeginInit and EndInit;
            // property changes made after initialization are ignored.
            bitmapImage.BeginInit();

            switch (type)
            {
                case CategoryType.Allgemein:
                    // The "/Assembly;component/path" form resolves to a resource that is built
                    // into the named assembly, not to a file on disk.
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Allgemein.png", UriKind.Relative);
                    break;
                case CategoryType.Inhalt_Refresh:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Inhalt_Refresh.png", UriKind.Relative);
                    break;
                case CategoryType.SQL:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/SQL.png", UriKind.Relative);
                    break;
                case CategoryType.Aussehen:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Aussehen.png", UriKind.Relative);
                    break;
                case CategoryType.Teilnehmer:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Teilnehmer.png", UriKind.Relative);
                    break;
                case CategoryType.Reihen:
                    // The Reihen case loads the image file named Reihe.png.
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Reihe.png", UriKind.Relative);
                    break;
                case CategoryType.x_Achse:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/x_Achse.png", UriKind.Relative);
                    break;
                case CategoryType.y_Achse:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/y_Achse.png", UriKind.Relative);
                    break;
                case CategoryType.Chart:
                    // Chart and Other reuse the Allgemein image, and Protection below reuses the
                    // Teilnehmer image.
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Allgemein.png", UriKind.Relative);
                    break;
                case CategoryType.Other:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Allgemein.png", UriKind.Relative);
                    break;
                case CategoryType.Protection:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Teilnehmer.png", UriKind.Relative);
                    break;
                // Covers any other value, including integers cast to CategoryType that match no
                // named case.
                default:
                    bitmapImage.UriSource = new Uri("/VELLENO.Dashboard.Contracts.Presentable;component/Categories/Images/Allgemein.png", UriKind.Relative);
                    break;
            }

            // Decoding at 24 pixels wide matches the Image width. Because DecodePixelHeight is
            // left unset, the height scales to keep the aspect ratio.
            bitmapImage.DecodePixelWidth = 24;
            bitmapImage.EndInit();
            image.Source = bitmapImage;
            return image;
        }
    }
}
