/*
 * Holds a width and height pair for a column's cells. Both are plain integers with no checks and
 * stay 0 when the parameterless constructor is used.
 */
namespace Connectivity.WebClient.Framework
{
    public class GridDataColumnCellStyle
    {
        private int m_width;
        private int m_height;

        public GridDataColumnCellStyle()
        {
        }

        public GridDataColumnCellStyle(int width, int height)
        {
            m_width = width;
            m_height = height;
        }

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
