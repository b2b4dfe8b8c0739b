/*
 * Event data for two column events that also carries values the base classes do not: a column
 * click together with a sort order, and a column width change together with the new size, each
 * stored once in the constructor.
 */
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Controls
{
    public class FirmwareColumnClickEventArgs : ColumnClickEventArgs
    {
        public SortOrder Order
        {
            get
            {
                return m_order;
            }
        }

        public FirmwareColumnClickEventArgs(int columnIndex, SortOrder order) : base(columnIndex)
        {
            m_order = order;
        }

        private readonly SortOrder m_order;
    }

    public class FirmwareColumnSizeChangedEventArgs : ColumnWidthChangedEventArgs
    {
        public int Size
        {
            get
            {
                return m_size;
            }
        }

        public FirmwareColumnSizeChangedEventArgs(int index, int size) : base(index)
        {
            m_size = size;
        }

        private readonly int m_size;
    }
}
