/*
 * Draws an image-filled rectangle over one corner of the adorned element as a WPF adorner. The
 * constructor stores the brush, the button size (expansion) and a vertical offset. On each render,
 * CalculateActualRect picks the corner from ConfigButtonPosition and stores the result in the
 * public ActualCoordinates, which DrawRectangle then fills with the brush. SetButtonOpacity can
 * change the brush opacity later, within the same 0 to 1 range the constructor accepts.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using VELLENO.Dashboard.Structs.Settings;

namespace VELLENO.Dashboard.Adorner
{
    public class ButtonAdorner
        : System.Windows.Documents.Adorner
    {
        /// <summary>
        /// Width (X) and height (Y) of the drawn button. X is also subtracted from the element's
        /// right edge to place the button in the right-hand corners.
        /// </summary>
        private Point expansion;
        private int yOffset;

        private ImageBrush _brush;

        private ImageBrush brush
        {
            get { return _brush; }
            set { _brush = value; }
        }

        private ConfigButtonPosition _configButtonPosition;

        public ConfigButtonPosition ConfigButtonPosition
        {
            get { return _configButtonPosition; }
            set { _configButtonPosition = value;}
        }


        private bool ButtonClicked = false;
        /// <summary>
        /// Holds the rectangle from the last CalculateActualRect call and stays empty until the
        /// first render.
        /// </summary>
        public Rect ActualCoordinates = new Rect();

        public ButtonAdorner(UIElement adornedElement, ImageBrush src,
            double opacity, Point expansion, double yOffset)
            : base(adornedElement)
        {
            brush = src;
            this.expansion = expansion;

            // An opacity outside 0 to 1 is ignored and the brush keeps its own value. A null brush
            // skips this step.
            if (brush != null && opacity >= 0.0d && opacity <= 1.0d)
                brush.Opacity = opacity;

            IsHitTestVisible = true;

            // The cast truncates fractional offsets, so 50.7 becomes 50.
            this.yOffset = (int)yOffset;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            CalculateActualRect();
            // Draw the rectangle.
            drawingContext.DrawRectangle(brush, null, ActualCoordinates);
        }

        /// <summary>
        /// Example: with a desired size of 400x300, expansion (32,32), yOffset 50 and Rechts_Unten,
        /// right is 368 and bottom is 300-120+50=230. The rectangle then runs from (368,230) to
        /// (400,262).
        /// </summary>
        void CalculateActualRect()
        {
            // Use a rect so that we can calculate with objects
            // the distance from right, left, top, bottom 
            Rect r = new Rect(AdornedElement.DesiredSize);
            // Stays at (0,0) if ConfigButtonPosition matches none of the four cases.
            Point  topLeft = new Point();

            double left = r.TopLeft.X;
            double right = r.TopRight.X - expansion.X;
            double top = r.TopLeft.Y + yOffset;
            // Bottom placements sit 120 units above the lower edge and are shifted down by the
            // same yOffset as top placements.
            double bottom = r.BottomLeft.Y - 120 + yOffset;

            switch (ConfigButtonPosition)
            {
                        case ConfigButtonPosition.Links_Oben:
                        topLeft.X = left;
                        topLeft.Y = top;
                        break;	
                case ConfigButtonPosition.Links_Unten:
                        topLeft.X = left;
                        topLeft.Y = bottom;
                        break;	
                        case ConfigButtonPosition.Rechts_Oben:
                        topLeft.X = right;
                        topLeft.Y = top;
                        break;	
                        case ConfigButtonPosition.Rechts_Unten:
                        topLeft.X = right;
                        topLeft.Y = bottom;
                        break;	       
            }

            Point bottomRight = new Point(topLeft.X + expansion.X, topLeft.Y + expansion.Y);
            ActualCoordinates = new Rect(topLeft, bottomRight);
        }

        /// <summary>
        /// Change the opacity of the mouseover button
        /// </summary>
        /// <param name="opacity">value between 0.0 and 1.0. 0 makes the button
        /// almost invisible</param>
        public void SetButtonOpacity(double opacity)
        {
            // Out-of-range values are ignored, so the previous opacity stays.
            if (opacity >= 0.0d && opacity <= 1.0d)
                brush.Opacity = opacity;
        }
        /// <summary>
        /// Used to disable the control when it was clicked by the user or
        /// when an automatic OnLoaded method calls the setter.
        /// </summary>
        /// <param name="clicked"></param>
        public void SetButtonClicked(bool clicked)
        {
            ButtonClicked = clicked;
        }
    }
}
