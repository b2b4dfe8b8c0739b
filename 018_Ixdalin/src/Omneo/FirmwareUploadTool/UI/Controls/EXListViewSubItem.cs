/*
 * Sub-item types for EXListView. EXListViewSubItem marks cells that EXListView draws itself, and
 * EXControlListViewSubItem is an empty-text cell that carries the control covering it.
 */
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Controls
{
    public class EXListViewSubItem : ListViewItem.ListViewSubItem
    {
        public EXListViewSubItem(string text)
        {
            this.Text = text;
        }
    }

    public class EXControlListViewSubItem : EXListViewSubItem
    {
        private Control m_control;

        public Control MyControl
        {
            get { return m_control; }
            set { m_control = value; }
        }

        public EXControlListViewSubItem() : base(string.Empty) { }
    }
}
