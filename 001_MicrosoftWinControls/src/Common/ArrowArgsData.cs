/*
 * Describes an arrow notch on a border outline. GetArcArrowBorderPath reads it only when
 * PostionMode is Top: X is the left end of the arrow's base on the top edge, Width is the base
 * length, and Height is how far the tip rises above that edge. Both constructors start in Top
 * mode.
 */
namespace Microsoft.WinControls.Common
{
    public  class ArrowArgsData
    {
        private ArrowPosition m_position;
        private int m_x;
        private int m_y;
        private int m_width;
        private int m_height;

        /// <summary>
        /// Defaults to a 20-wide, 13-high top arrow with X and Y at zero, so callers normally set X
        /// before building a path.
        /// </summary>
        public ArrowArgsData()
        {
            PostionMode=ArrowPosition.Top;

            Width = 20;
            Height = 13;

        }

        public ArrowArgsData(int _x,int _y,int _width,int _height)
        {
            PostionMode = ArrowPosition.Top;

            X = _x;
            Y = _y;
            Width = _width;
            Height = _height;
        }

        public ArrowPosition PostionMode
        {
            get
            {
                return m_position;
            }
            set
            {
                m_position = value;
            }
        }

        public int X
        {
            get
            {
                return m_x;
            }
            set
            {
                m_x = value;
            }
        }

        public int Y
        {
            get
            {
                return m_y;
            }
            set
            {
                m_y = value;
            }
        }

        /// <summary>
        /// The tip is centred on the base at X + Width / 2 using integer division, e.g. X 40 and
        /// Width 21 put the tip at 50.
        /// </summary>
        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// The tip is placed at rect.Top - Height, so it lies outside the rectangle and needs room
        /// above it to be visible.
        /// </summary>
        public int Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }
    }
}
