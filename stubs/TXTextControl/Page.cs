// Stand-in for TX Text Control in this project: page size, margins, save/load settings and the
// caret position type. Lengths are in 1/100 inch, as the editor's page dialog uses them.
using System.Drawing;

namespace TXTextControl
{
    public class PageSize
    {
        /// <summary>A4.</summary>
        public PageSize() : this(826.8, 1169.3) { }

        public PageSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; private set; }
        public double Height { get; private set; }
    }

    public class PageMargins
    {
        /// <summary>2.5 cm on every side.</summary>
        public PageMargins() : this(98.43, 98.43, 98.43, 98.43) { }

        public PageMargins(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; private set; }
        public double Top { get; private set; }
        public double Right { get; private set; }
        public double Bottom { get; private set; }
    }

    public class SaveSettings
    {
        public PageMargins PageMargins { get; set; }
        public PageSize PageSize { get; set; }
    }

    /// <summary>Load fills both with what the document says.</summary>
    public class LoadSettings
    {
        public PageMargins PageMargins { get; internal set; }
        public PageSize PageSize { get; internal set; }
    }

    /// <summary>A caret position: built from a point in client coordinates, or read from the
    /// control with its character index.</summary>
    public class InputPosition
    {
        public InputPosition(Point location)
        {
            Location = location;
            TextPosition = -1;
        }

        internal InputPosition(Point location, int textPosition)
        {
            Location = location;
            TextPosition = textPosition;
        }

        public Point Location { get; private set; }
        public int TextPosition { get; private set; }
    }
}
