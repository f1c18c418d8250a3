/*
 * Size and spacing settings for one item: Width starts at 125, Height at 143, and Space and Radius
 * at 0. The setters store any value without checks.
 */
namespace Microsoft.WinControls.Default.DataGrid {
    public class GridListViewItemParameters {
        private int m_width = 125;
        private int m_height = 143;

        public int Width {
            get { return m_width; }
            set { m_width = value; }
        }

        public int Height {
            get { return m_height; }
            set { m_height = value; }
        }

        private int m_space;

        public int Space {
            get { return m_space; }
            set { m_space = value; }
        }

        private int m_radius;

        public int Radius {
            get { return m_radius; }
            set { m_radius = value; }
        }
    }
}
