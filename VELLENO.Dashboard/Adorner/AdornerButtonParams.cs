/*
 * Holds the state kept for one ButtonAdorner: the adorner itself, its image size as a Point,
 * whether the last left-button press landed inside the button, a vertical offset and an active
 * flag. Only the offset and the press flag get starting values. The other members keep their
 * defaults until set.
 */
using System.Windows;

namespace VELLENO.Dashboard.Adorner
{
    public class AdornerButtonParams
    {
        private ButtonAdorner _buttonAdorner;

        public ButtonAdorner ButtonAdorner
        {
            get { return _buttonAdorner; }
            set { _buttonAdorner = value; }
        }

        private Point _adornerImageSize;

        public Point AdornerImageSize
        {
            get { return _adornerImageSize; }
            set { _adornerImageSize = value; }
        }

        private bool _lastMouseLeftButtonDownInsideAdornerButton;

        public bool LastMouseLeftButtonDownInsideAdornerButton
        {
            get { return _lastMouseLeftButtonDownInsideAdornerButton; }
            set { _lastMouseLeftButtonDownInsideAdornerButton = value; }
        }

        private double _adornerButtonYOffset;

        public double AdornerButtonYOffset
        {
            get { return _adornerButtonYOffset; }
            set { _adornerButtonYOffset = value; }
        }

        private bool _isButtonActive;

        public bool IsButtonActive
        {
            get { return _isButtonActive; }
            set { _isButtonActive = value; }
        }

        public AdornerButtonParams()
        {
            LastMouseLeftButtonDownInsideAdornerButton = false;
            // Starts at 50. The ButtonAdorner constructor takes a double like this as its yOffset
            // and truncates it to int.
            AdornerButtonYOffset = 50; //Title + Menu
        }


    }
}
