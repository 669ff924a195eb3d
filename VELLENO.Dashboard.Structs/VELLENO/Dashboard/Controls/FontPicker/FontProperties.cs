/*
 * Stores a font picker's choices (size, style, weight, family and text decorations) in one mutable
 * object. The constructor sets defaults around the given family, and TextDeco rebuilds the
 * decoration collection from two checkbox states.
 */
using System.Windows;
using System.Windows.Media;

namespace VELLENO.Dashboard.Controls.FontPicker
{
    public class FontProperties
    {
        double _MySize;
        public double MySize { get { return _MySize; } set { _MySize = value; } }
        FontStyle _MyFontStyle;
        public FontStyle MyFontStyle { get { return _MyFontStyle; } set { _MyFontStyle = value; } }
        FontWeight _MyFontWeight;
        public FontWeight MyFontWeight { get { return _MyFontWeight; } set { _MyFontWeight = value; } }
        FontFamily _MyFontFamily;
        public FontFamily MyFontFamily { get { return _MyFontFamily; } set { _MyFontFamily = value; } }
        TextDecorationCollection _MyTextDecoration;
        public TextDecorationCollection MyTextDecoration { get { return _MyTextDecoration; } set { _MyTextDecoration = value; } }

        public FontProperties(FontFamily FFamily)
        {
            MySize = 11;
            MyFontStyle = FontStyles.Normal;
            MyFontWeight = FontWeights.Normal;
            MyFontFamily = FFamily;
            // Each instance gets its own collection because TextDeco edits it in place.
            MyTextDecoration = new TextDecorationCollection();
        }

        public void TextDeco(bool UnderlineChecked, bool StrikethroughChecked)
        {
            // Clearing first makes the collection match the two flags exactly; for example (true,
            // true) gives underline then strikethrough, and (false, false) leaves it empty.
            MyTextDecoration.Clear();
            if (UnderlineChecked)
                MyTextDecoration.Add(TextDecorations.Underline);
            if (StrikethroughChecked)
                MyTextDecoration.Add(TextDecorations.Strikethrough);

        }
    }
}
