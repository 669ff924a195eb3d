using System.Windows;
using System.Windows.Media;

namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// Options of the chart title. Width, height, margin, border and background are null while
    /// not set, and the chart then keeps its own value.
    /// </summary>
    public class TitleSettings
    {
        private string text;
        /// <summary>
        /// Titeltext
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        private FontFamily fontFamily;
        /// <summary>
        /// Schriftart
        /// </summary>
        public FontFamily FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
            }
        }

        private System.Drawing.FontStyle fontStyle;
        /// <summary>
        /// Schriftstil (saved by its System.Drawing name, e.g. Regular, Italic)
        /// </summary>
        public System.Drawing.FontStyle FontStyle
        {
            get
            {
                return fontStyle;
            }
            set
            {
                fontStyle = value;
            }
        }

        private FontWeight fontWeight;
        /// <summary>
        /// Schriftgewicht
        /// </summary>
        public FontWeight FontWeight
        {
            get
            {
                return fontWeight;
            }
            set
            {
                fontWeight = value;
            }
        }

        private int fontSize;
        /// <summary>
        /// Schriftgröße
        /// </summary>
        public int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        private Color? background;
        /// <summary>
        /// Hintergrundfarbe; null = nicht gesetzt
        /// </summary>
        public Color? Background
        {
            get
            {
                return background;
            }
            set
            {
                background = value;
            }
        }

        private Visibility visibility;
        /// <summary>
        /// Sichtbarkeit des Titels
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        private int? margin;
        /// <summary>
        /// Abstand auf allen vier Seiten; null = nicht gesetzt
        /// </summary>
        public int? Margin
        {
            get
            {
                return margin;
            }
            set
            {
                margin = value;
            }
        }

        private int? width;
        /// <summary>
        /// Breite; null = nicht gesetzt
        /// </summary>
        public int? Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        private int? height;
        /// <summary>
        /// Höhe; null = nicht gesetzt
        /// </summary>
        public int? Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        private int? border;
        /// <summary>
        /// Rahmenstärke; null = nicht gesetzt (shown in the settings UI only, nothing sets it yet)
        /// </summary>
        public int? Border
        {
            get
            {
                return border;
            }
            set
            {
                border = value;
            }
        }

        /// <summary>
        /// An empty, visible title in Segoe UI, regular, normal weight, size 12. Width, height,
        /// margin, border and background stay null.
        /// </summary>
        public TitleSettings()
        {
            Text = string.Empty;
            FontFamily = new FontFamily("Segoe UI");
            FontStyle = System.Drawing.FontStyle.Regular;
            FontWeight = FontWeights.Normal;
            FontSize = 12;
            Visibility = Visibility.Visible;
        }
    }
}
