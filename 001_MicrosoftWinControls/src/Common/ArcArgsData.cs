/*
 * Holds four per-corner sizes for a rounded rectangle. BorderTool.GetArcBorderPath uses each value
 * as the width and height of that corner's arc bounding square, and as the offset where the
 * straight edges begin. The default constructor leaves all four at zero, which gives square
 * corners; the one-argument constructor gives every corner the same value.
 */
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Common
{
    public class ArcArgsData : PropertyBase
    {
        private int m_rightBottom;
        private int m_rightTop;
        private int m_leftBottom;
        private int m_leftTop;


        /// <summary>
        /// With every corner at zero, GetArcBorderPath adds no arcs and the outline is a plain
        /// rectangle.
        /// </summary>
        public ArcArgsData()
        {

        }


        public ArcArgsData(int _raduis)
        {
            // The chained assignment runs right to left, so all four setters receive the same
            // value, e.g. 16 for DrawArcBorder's default.
            RightBottom = RightTop = LeftBottom = LeftTop = _raduis;
        }

        public int RightBottom
        {
            get
            {
                return m_rightBottom;
            }
            set
            {
                m_rightBottom = value;
            }
        }

        public int RightTop
        {
            get
            {
                return m_rightTop;
            }
            set
            {
                m_rightTop = value;
            }
        }

        public int LeftBottom
        {
            get
            {
                return m_leftBottom;
            }
            set
            {
                m_leftBottom = value;
            }
        }

        public int LeftTop
        {
            get
            {
                return m_leftTop;
            }
            set
            {
                m_leftTop = value;
            }
        }



    }
}
