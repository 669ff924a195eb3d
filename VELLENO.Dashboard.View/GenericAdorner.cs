/*
 * Shows one extra element over a target element in the adorner layer, at one of nine grid spots
 * taken from the position value and optionally pushed outside the target's edge. The constructor
 * adds the child with AddVisualChild, and VisualChildrenCount and GetVisualChild report that same
 * child so WPF draws it. ArrangeOverride works out its offset on each arrange pass.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

/** \addtogroup VELLENO_Dashboard_Controller_Chart
*  @{
*/

namespace VELLENO.Dashboard.View
{
    public class GenericAdorner : Adorner
    {
        private readonly UIElement adorningElement;
        private readonly AdornerPlacement placement;
        private readonly AdornerPosition position;

        public GenericAdorner(UIElement targetElement, UIElement adorningElement, AdornerPosition position, AdornerPlacement placement)
            : base(targetElement)
        {
            this.adorningElement = adorningElement;
            if (adorningElement != null) AddVisualChild(adorningElement);
            this.position = position;
            this.placement = placement;
        }

        protected override int VisualChildrenCount { get { return adorningElement != null ? 1 : 0; } }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (adorningElement != null)
            {
                Point childLocation = new Point();
                // Position minus one is read as a 3x3 grid cell: index % 3 is the column and index
                // / 3 the row.
                int index = (int)position - 1;

                // always use content sizes, not element sizes as element size may be larger than content size
                Rect contentBounds = VisualTreeHelper.GetContentBounds(AdornedElement);
                // Uses the desired size when the element draws no content.
                if (contentBounds.IsEmpty) contentBounds = new Rect(AdornedElement.DesiredSize);

                Rect adornerBounds = VisualTreeHelper.GetContentBounds(adorningElement);
                if (adornerBounds.IsEmpty) adornerBounds = new Rect(adorningElement.DesiredSize);

                // Cells 0, 1 and 2 place the child at none, half or all of the free space. For
                // example, position 6 gives index 5, column 2 and row 1, so X = content width −
                // adorner width and Y is half the free height.
                childLocation.X = (index % 3) / 2.0 * contentBounds.Width - (index % 3) / 2.0 * adornerBounds.Width;
                childLocation.Y = (index / 3) / 2.0 * contentBounds.Height - (index / 3) / 2.0 * adornerBounds.Height;

                if (placement == AdornerPlacement.OutHorizontally)
                {
                    switch (index % 3)
                    {
                        // Edge columns move one more adorner width outward, so the child sits
                        // beside the target; the middle column stays put.
                        case 0: childLocation.X -= adornerBounds.Width; break;
                        case 2: childLocation.X += adornerBounds.Width; break;
                    }
                }
                else if (placement == AdornerPlacement.OutVertically)
                {
                    switch (index / 3)
                    {
                        case 0: childLocation.Y -= adornerBounds.Height; break;
                        case 2: childLocation.Y += adornerBounds.Height; break;
                    }
                }

                adorningElement.Arrange(new Rect(childLocation, adorningElement.DesiredSize));
            }
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index == 0 && adorningElement != null) return adorningElement;
            return base.GetVisualChild(index);
        }
    }
}
/** @}*/
