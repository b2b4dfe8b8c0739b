using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Controls
{
    /// <summary>
    /// List view whose second column can be edited in place through an overlaid text box.
    /// </summary>
    public class EditableListView : ListView
    {
        /// <summary>
        /// Constructor initialize the sub-item edit box
        /// </summary>
        public EditableListView()
        {   
            // Set edit-text-box size to 0 and hide it to start with
            m_editBox.Size = new Size (0,0);
            // The box is a child of the list, so its location is in list client coordinates.
            m_editBox.Location = new Point(0,0);
            this.Controls.Add (m_editBox);
            m_editBox.KeyPress += OnEditboxKeyPressed;
            m_editBox.LostFocus += OnEditboxFocusLost;      
            m_editBox.Font = this.Font;
            m_editBox.BackColor = Color.LightYellow;
            m_editBox.BorderStyle = BorderStyle.Fixed3D;
            m_editBox.Hide ();
            m_editBox.Text = string.Empty;
        }

        /// <summary>
        /// Handles the Enter key to finish editing
        /// </summary>
        private void OnEditboxKeyPressed(Object sender, KeyPressEventArgs e)
        {
            // Enter commits the typed text into the sub-item; Esc discards it.
            if(e.KeyChar == (char)KEYENTER)
            {
                EndEdit();
                return;
            }

            if (e.KeyChar == KEYESC)
            {
                CancelEdit();
            }
        }

        /// <summary>
        /// Handles the focus lost to finish editing
        /// </summary>
        private void OnEditboxFocusLost(Object sender, EventArgs e)
        {
            // Losing focus commits the edit, so clicking elsewhere keeps the typed text.
            EndEdit();
        }

        /// <summary>
        /// hides edit box and resets state
        /// </summary>
        private void CancelEdit()
        {
            m_selectedSubitemIndex = INVALIDSELECTION;
            m_editedItem = null;
            m_editBox.Hide();
        }
        /// <summary>
        /// hides edit box end edit mode
        /// </summary>
        private void EndEdit()
        {
            // Does nothing when no edit is active, so repeated calls from focus loss, scrolling
            // and resizing are harmless.
            if (null != m_editedItem && INVALIDSELECTION != m_selectedSubitemIndex)
            {
                m_editedItem.SubItems[m_selectedSubitemIndex].Text = m_editBox.Text;   
                m_editedItem = null;
                m_editBox.Hide();
                m_selectedSubitemIndex = INVALIDSELECTION;
            }
        }
  
        /// <summary>
        /// Ends editing if column width changes
        /// </summary>
        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            // A resized column would leave the box over the wrong area, so the edit is committed
            // first.
            EndEdit();

            base.OnColumnWidthChanging(e);
        }

        /// <summary>
        /// Shows the edit box when the user clicks the editable column
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (null != e)
            {
                //determine what grid item was clicked
                m_selectedSubitemIndex = INVALIDSELECTION;
                // Hit-tests at x = 10 so a click in any column finds the row, since a row's first
                // column always starts at the left edge.
                m_editedItem = GetItemAt(10, e.Y);

                if (null != m_editedItem)
                {
                    //find out which column was clicked
                    int xClick = e.X;
                    int leftColumnBound = 0;
                    // Walks the columns summing widths; for widths 100 and 80, a click at x = 130
                    // lies between 100 and 180 and selects column 1.
                    int rightColumnBound = Columns[0].Width;
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        // Strict comparisons mean a click exactly on a column border selects no
                        // column and opens no editor.
                        if (xClick > leftColumnBound && xClick < rightColumnBound)
                        {
                            m_selectedSubitemIndex = i;
                            break;
                        }

                        leftColumnBound = rightColumnBound;
                        if (i < Columns.Count - 1)
                        {
                            rightColumnBound += Columns[i + 1].Width;
                        }
                    }

                    // Only column 1 is editable; clicks elsewhere clear the index and the
                    // edited item, so EndEdit writes only after the box was shown.
                    if (EDITABLECOLUMNINDEX == m_selectedSubitemIndex)
                    {
                        //now edit column at the position
                        m_subItemText = m_editedItem.SubItems[m_selectedSubitemIndex].Text;
                        m_editBox.Size = new Size(rightColumnBound - leftColumnBound, m_editedItem.Bounds.Bottom - m_editedItem.Bounds.Top);
                        m_editBox.Location = new Point(leftColumnBound, m_editedItem.Bounds.Y);
                        m_editBox.Show();
                        // Text is set after Show and before SelectAll so the whole existing value
                        // is selected and replaced by typing.
                        m_editBox.Text = m_subItemText;
                        m_editBox.SelectAll();
                        m_editBox.Focus();
                    }
                    else
                    {
                        m_selectedSubitemIndex = INVALIDSELECTION;
                        m_editedItem = null;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Check for messages that should inform the control to hide the edit box.
            if ((WM_HSCROLL == m.Msg) || (WM_VSCROLL == m.Msg))
            {
                // Scrolling moves rows under the fixed box, so the edit is committed before the
                // scroll happens.
                EndEdit();
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The box is also in Controls; clearing the field keeps a later Dispose from
                // touching it again.
                m_editBox?.Dispose();

                m_editBox = null;
            }
            base.Dispose(disposing);
        }

        private const int INVALIDSELECTION = -1;
        private const int WM_HSCROLL = 276;
        private const int WM_VSCROLL = 277;
        private const int KEYENTER = 13;
        private const int KEYESC = 27;
        private const int EDITABLECOLUMNINDEX = 1;

        private ListViewItem m_editedItem;
        private int m_selectedSubitemIndex = INVALIDSELECTION;
        private string m_subItemText;

        //edit controls
        private TextBox m_editBox = new TextBox();
    }
}
