/*
 * A virtual-mode, owner-drawn details list that hosts a WinForms control, such as a progress bar,
 * over one sub-item cell of each row. Rows live in m_controls as EmbeddedControl entries.
 * OnRetrieveVirtualItem serves them by index, and AddItem and RemoveItem keep VirtualListSize
 * equal to the list length. Column clicks only change the sorter's column and order; EXSort then
 * reorders m_controls, updates the header arrows and raises RefreshRequired. On each paint,
 * WndProc moves every hosted control onto its cell, or hides and detaches it when its row is out
 * of view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Controls
{
    public class EXListView : ListView
    {
        /// <summary>
        /// Inset in pixels on every side between a cell's bounds and the control hosted in it.
        /// </summary>
        private const int CONTROL_PADDING = 4;
        private const int INDEX_NOT_SELECTED = -1;
        /// <summary>
        /// Native list-view scroll message; the horizontal pixel delta goes in wParam.
        /// </summary>
        private const uint LVM_SCROLL = 4116u;
        private const int WM_HSCROLL = 276;
        private const int WM_VSCROLL = 277;
        private const int WM_MOUSEWHEEL = 522;
        private const int WM_PAINT = 15;

        /// <summary>
        /// Column whose header currently shows a sort arrow, or -1. After construction only
        /// UpdateImageKey changes it, so it can lag behind SortColumn until EXSort runs.
        /// </summary>
        private int m_sortcol;
        private readonly Brush m_highlightbrush;
        /// <summary>
        /// Backing rows for the virtual list in display order; an index into this list is the item
        /// index the list view asks for.
        /// </summary>
        private readonly List<EmbeddedControl> m_controls;
        private readonly DeviceColumnSorter m_sorter;
        /// <summary>
        /// Set when rows were reordered or a hosted control was attached or detached; read and
        /// cleared through RefreshRequired.
        /// </summary>
        private bool m_bRefreshRequired;
      
        public EXListView()
        {
            m_sorter = new DeviceColumnSorter();

            DoubleBuffered = true;

            // In virtual mode the list view gets its items from OnRetrieveVirtualItem, which takes
            // them from m_controls.
            VirtualMode = true;

            m_controls = new List<EmbeddedControl>();

            m_sortcol = INDEX_NOT_SELECTED;

            m_highlightbrush = SystemBrushes.Highlight;

            // Owner drawing routes cell painting through OnDrawSubItem and header painting through
            // OnDrawColumnHeader.
            OwnerDraw = true;

            FullRowSelect = true;

            View = View.Details;

            m_bRefreshRequired = false;
         }

        /// <summary>
        /// Orders rows by the text in the sort column, or by progress bar value when the sort
        /// column is the progress column. Ties are broken by column 0 and then by the component
        /// column. For example, two rows that are equal in the sort column, with first-column texts
        /// "a" and "B", compare case-insensitively as a before B; Descending flips that.
        /// </summary>
        private sealed class DeviceColumnSorter : IComparer<EmbeddedControl>
        {
            private readonly CaseInsensitiveComparer m_objectCompare = new CaseInsensitiveComparer(CultureInfo.CurrentCulture);

            public int Compare(EmbeddedControl x, EmbeddedControl y)
            {
                int compareResult = 0;

                // Null entries and SortOrder.None compare as equal, so None gives the sort no
                // ordering preference.
                if (x != null && y != null && SortOrder.None != m_order)
                {
                    ListViewItem itemx = x.MyListviewItem;
                    ListViewItem itemy = y.MyListviewItem;

                    if (itemx != null && itemy != null)
                    {
                        if (HostStatus.COMPONENTVALUESINDEX_PROGRESSBAR != this.m_column)
                        {
                            compareResult = m_objectCompare.Compare(itemx.SubItems[m_column].Text, itemy.SubItems[m_column].Text);
                        }
                        else
                        {
                            // If either hosted control is not a ProgressBar, the result stays 0
                            // and falls through to the tie-breaks.
                            ProgressBar xx = x.MyControl as ProgressBar;
                            ProgressBar yy = y.MyControl as ProgressBar;
                            if (xx != null && yy != null)
                            {
                                compareResult = xx.Value.CompareTo(yy.Value);
                            }
                        }
                        // The column-0 tie-break is skipped when column 0 was already the sort
                        // key.
                        if (0 == compareResult && 0 != m_column)
                        {
                            compareResult = m_objectCompare.Compare(itemx.SubItems[0].Text, itemy.SubItems[0].Text);
                        }

                        // The last tie-break uses the component column and is skipped when that
                        // column was the sort key; rows equal on all three keys stay equal.
                        if (0 == compareResult && HostStatus.COMPONENTVALUESINDEX_COMPONENT != m_column)
                        {
                            compareResult = m_objectCompare.Compare(itemx.SubItems[HostStatus.COMPONENTVALUESINDEX_COMPONENT].Text, itemy.SubItems[HostStatus.COMPONENTVALUESINDEX_COMPONENT].Text);
                        }

                        // The result is negated for Descending, so Descending puts larger values
                        // first with this comparer.
                        if (SortOrder.Descending == m_order)
                        {
                            compareResult = -compareResult;
                        }
                    }
                }

                return compareResult;
            }

            public int SortColumn
            {
                get
                {
                    return m_column;
                }
                set
                {
                    m_column = value;
                }
            }

            public SortOrder Order
            {
                get
                {
                    return m_order;
                }
                set
                {
                    m_order = value;
                }
            }

            private int m_column;

            /// <summary>
            /// Defaults to Ascending, and m_column defaults to 0, so a new sorter orders by column
            /// 0 before any click.
            /// </summary>
            private SortOrder m_order = SortOrder.Ascending;
        }

        /// <summary>
        /// Reading returns the flag and clears it, so each change is reported once: after EXSort
        /// the first read gives true, and later reads give false until another sort, attach or
        /// detach.
        /// </summary>
        public bool RefreshRequired
        {
            get
            {
                bool result = m_bRefreshRequired;                
                m_bRefreshRequired = false;

                return result;
            }
        }

        public int SortColumn
        {
            get
            {
                return m_sorter.SortColumn;
            }
            set
            {
                m_sorter.SortColumn = value;
            }
        }

        public SortOrder Order
        {
            get
            {
                return m_sorter.Order;
            }
            set
            {
                m_sorter.Order = value;
                // Also sets the base Sorting property to the same order.
                Sorting = value;
            }
        }


        /// <summary>
        /// Selects every row with one native message on Windows NT, or row by row on other
        /// platforms.
        /// </summary>
        public void SelectAll()
        {
            NativeMethods.SelectAllItems(this);
        }

        public void DeselectAll()
        {
            NativeMethods.DeselectAllItems(this);
        }

        /// <summary>
        /// Reorders m_controls with the sorter's current column and order, then updates the header
        /// images. It sets the flag that RefreshRequired reports because each index now maps to a
        /// different row.
        /// </summary>
        public void EXSort()
        {
            m_controls.Sort(m_sorter);
            UpdateImageKey();

            m_bRefreshRequired = true;            
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            if (e != null)
            {
                // An index past the end of m_controls gets a blank item, so the list view always
                // receives one.
                if (e.ItemIndex < m_controls.Count)
                {
                    e.Item = m_controls[e.ItemIndex].MyListviewItem;
                }
                else
                {
                    e.Item = new ListViewItem();
                }
            }

            base.OnRetrieveVirtualItem(e);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // The paint pass runs before the base paints, so hosted controls are already moved
                // when the list redraws.
                case WM_PAINT:
                    bool editorNeedsAttach = false;
                    foreach (var ec in m_controls)
                    {
                        try
                        {
                            // Reading the sub-item bounds can throw ArgumentOutOfRangeException;
                            // such an entry is skipped for this paint and its control keeps its
                            // last state.
                            Rectangle r = ec.MySubItem.Bounds;
                            // A row counts as visible when its cell's top edge lies at or below
                            // the top row's top and above the bottom of the client area.
                            if (r.Y >= TopItem.Bounds.Top && r.Y < this.ClientRectangle.Height)
                            {
                                if (ec.IsAttached == false)
                                {
                                    // A control sits in this list view's child collection only
                                    // while visible. IsAttached tracks this, so each control is
                                    // added or removed once per change.
                                    this.Controls.Add(ec.MyControl);
                                    ec.IsAttached = true;
                                    editorNeedsAttach = true;
                                }                                

                                ec.MyControl.Visible = true;
                                // Insets the control by CONTROL_PADDING on each side: a cell at
                                // (100, 20) sized 80x24 gives a control at (104, 24) sized 72x16.
                                ec.MyControl.Bounds = new Rectangle(r.X + CONTROL_PADDING, r.Y + CONTROL_PADDING,
                                                                r.Width - (CONTROL_PADDING * 2), r.Height - (CONTROL_PADDING * 2));
                            }
                            else
                            {
                                if (ec.IsAttached == true)
                                {
                                    editorNeedsAttach = true;
                                    this.Controls.Remove(ec.MyControl);
                                    ec.IsAttached = false;
                                }
                                ec.MyControl.Visible = false;
                            }
                        }
                        catch (ArgumentOutOfRangeException )
                        {

                        }
                    }

                    if (editorNeedsAttach == true)
                    {
                        m_bRefreshRequired = true;
                    }

                    break;
                case WM_HSCROLL:
                case WM_VSCROLL:
                // Scroll and mouse-wheel messages move focus to the list view before the base
                // handles them.
                case WM_MOUSEWHEEL:
                    this.Focus();
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (null != e)
            {
                if (0 != e.ColumnIndex)
                {
                    e.DrawBackground();
                }
                else
                {
                    // Column 0 is filled with the window colour, inset by one pixel, instead of
                    // the item background.
                    Rectangle r = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);
                    e.Graphics.FillRectangle(SystemBrushes.Window, r);
                }

                // Selected rows get the highlight brush over the whole cell, drawn before the text
                // so the text stays on top.
                if (SelectedIndices.Contains(e.ItemIndex))
                {
                    e.Graphics.FillRectangle(m_highlightbrush, e.Bounds);
                }

                // Centres the text vertically: bounds Y 20, height 24 and font height 14 give 20 +
                // 12 - 7 = 25.
                int locY = (e.Bounds.Y + e.Bounds.Height / 2) - (e.SubItem.Font.Height / 2);
                int locX = e.Bounds.X + 2;

                if (0 == e.ColumnIndex)
                {
                    using (SolidBrush textbrush = new SolidBrush(e.SubItem.ForeColor))
                    using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                    {
                        // Column 0 text is drawn without wrapping, inside a rectangle that starts
                        // at the text origin.
                        e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, textbrush, new Rectangle(locX, locY, e.Bounds.Width, e.Bounds.Height), format);
                    }
                }
                else
                {
                    // Other columns are drawn by hand only for EXListViewSubItem cells; any other
                    // sub-item type falls back to the default drawing.
                    if (e.SubItem is EXListViewSubItem sub)
                    {
                        using (SolidBrush textbrush = new SolidBrush(sub.ForeColor))
                        {
                            e.Graphics.DrawString(sub.Text, sub.Font, textbrush, locX, locY);
                        }
                    }
                    else
                    {
                        e.DrawDefault = true;
                    }
                }
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);
            if (null != e)
            {
                // Headers keep the default look, including the arrow images that UpdateImageKey
                // sets through ImageKey.
                e.DrawDefault = true;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (null != e)
            {
                ListViewItem.ListViewSubItem subItem = this.HitTest(e.X, e.Y).SubItem;

                if (null != subItem)
                {
                    // A click on a cell whose left edge lies left of the visible area sends that
                    // negative edge as the scroll delta, which brings the cell's left edge back
                    // into view.
                    if(0 > subItem.Bounds.Left)
                    {
                        NativeMethods.SendMessage(this.Handle, LVM_SCROLL, new IntPtr(subItem.Bounds.Left), IntPtr.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Cycles the sort state per column. A click on a column other than m_sortcol selects it as
        /// Ascending; a repeated click on an Ascending column makes it Descending; the next click
        /// turns sorting off with column -1. Nothing is reordered here, because EXSort applies the
        /// state. Since m_sortcol changes only there, clicks between EXSort calls are judged
        /// against the last sorted column. Clicks are ignored while the list is empty.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (0 != Items.Count && e != null)
            {
                if (e.Column != m_sortcol)
                {
                    SortColumn = e.Column;
                    Order = SortOrder.Ascending;
                    this.Invalidate();
                }
                else if (SortOrder.Ascending == Order)
                {
                    Order = SortOrder.Descending;
                }
                else
                {
                    Order = SortOrder.None;
                    SortColumn = INDEX_NOT_SELECTED;
                }
            }
            base.OnColumnClick(e);
        }
        
        /// <summary>
        /// Moves the arrow image from the previous sort column to the current one. The old column
        /// loses its image and is left-aligned. A newly chosen column shows "up", and a column
        /// chosen again shows "up" or "down" according to Order. When SortColumn is -1, only
        /// m_sortcol is reset.
        /// </summary>
        private void UpdateImageKey()
        {
            if (m_sortcol >= 0 && this.Columns.Count > m_sortcol && SortColumn != m_sortcol)
            {
                Columns[m_sortcol].ImageKey = null;
                Columns[m_sortcol].ImageIndex = -1;
                Columns[m_sortcol].TextAlign = HorizontalAlignment.Left;
            }
            if (SortColumn >= 0)
            {
                if (SortColumn != m_sortcol)
                {
                    m_sortcol = SortColumn;
                    Columns[SortColumn].ImageKey = "up";
                    this.Invalidate();
                }
                else if (SortOrder.Ascending == Order)
                {
                    Columns[SortColumn].ImageKey = "up";
                }
                else
                {
                    Columns[SortColumn].ImageKey = "down";
                }
            }
            else if(m_sortcol != SortColumn)
            {
                m_sortcol = SortColumn;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Appends the row at the end and grows VirtualListSize to match; the row is not placed by
        /// the current sort until EXSort runs.
        /// </summary>
        public void AddItem(ListViewItem item, Control control, EXControlListViewSubItem subitem)
        {
            m_controls.Add(new EmbeddedControl(item, control, subitem));
            VirtualListSize = m_controls.Count;
        }

        public void RemoveItem(ListViewItem item)
        {
            RemoveListViewItem(item);
            VirtualListSize = m_controls.Count;
        }

        /// <summary>
        /// Removes only the first entry whose item is this ListViewItem. It then takes the control
        /// held by that entry's sub-item out of Controls, disposes it and clears the reference.
        /// Unlike RemoveItem, it leaves VirtualListSize unchanged.
        /// </summary>
        public void RemoveListViewItem(ListViewItem item)
        {
            for (int i = 0; i < m_controls.Count; i++)
            {
                if (m_controls[i].MyListviewItem == item)
                {
                    EXControlListViewSubItem subItem = m_controls[i].MySubItem;
                    m_controls.RemoveAt(i);
                    Control ctrl = subItem.MyControl;
                    if (null != ctrl)
                    {
                        subItem.MyControl = null;
                        this.Controls.Remove(ctrl);
                        ctrl.Dispose();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Ties one row's ListViewItem to its hosted control and to the sub-item whose cell the
        /// control covers. IsAttached records whether the control is currently in the list view's
        /// Controls collection.
        /// </summary>
        private sealed class EmbeddedControl
        {
            private readonly Control m_control;
            private readonly ListViewItem m_listviewItem;
            private readonly EXControlListViewSubItem m_subItem;
            private bool m_isAttached;

            public Control MyControl
            {
                get
                {
                    return m_control;
                }
            }
            public ListViewItem MyListviewItem
            {
                get
                {
                    return m_listviewItem;
                }
            }
            public EXControlListViewSubItem MySubItem
            {
                get
                {
                    return m_subItem;
                }
            }

            public bool IsAttached
            {
                get
                {
                    return m_isAttached;
                }

                set
                {
                    m_isAttached = value;
                }
            }

            public EmbeddedControl(ListViewItem item, Control control, EXControlListViewSubItem subItem)
            {
                m_control = control;
                m_listviewItem = item;
                m_subItem = subItem;
                m_isAttached = false;
            }
        }

        /// <summary>
        /// Wraps SendMessage for scrolling and for setting the selection state of all rows at once.
        /// </summary>
        private static class NativeMethods
        {
            const int LVM_FIRST = 0x1000; // List messages
            const int LVM_SETITEMSTATE = LVM_FIRST + 43; // 0x102B
            /// <summary>
            /// Item index -1 makes LVM_SETITEMSTATE apply to every item.
            /// </summary>
            const int INDEXSELECTALL = -1;

            private enum ItemStateMask
            {
                Selected = 2
            }

            private enum ItemStates
            {
                UnSelected = 0
            }

            [DllImport("user32.dll", EntryPoint = "SendMessage"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
            public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
            public static extern IntPtr SendMessageLVItem(IntPtr hWnd, int msg, IntPtr wParam, ref LVITEM lvi);

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            public struct LVITEM
            {
                public int mask;
                public int iItem;
                public int iSubItem;
                public int state;
                public int stateMask;
                [MarshalAs(UnmanagedType.LPTStr)]
                public string pszText;
                public int cchTextMax;
                public int iImage;
                public IntPtr lParam;
                public int iIndent;
                public int iGroupId;
                public int cColumns;
                public IntPtr puColumns;
            };
            public static void SelectAllItems(ListView list)
            {                
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    // No list-view messages off Windows: select each row through the list itself.
                    for (int i = 0; i < (list.VirtualMode ? list.VirtualListSize : list.Items.Count); i++)
                    {
                        list.SelectedIndices.Add(i);
                    }
                    return;
                }
                // With both mask and value set to Selected, the selected bit is set on every row;
                // DeselectAllItems passes 0 as the value to clear it.
                SetItemState(list, new IntPtr(INDEXSELECTALL), (int)ItemStateMask.Selected, (int)ItemStateMask.Selected);
            }

            public static void DeselectAllItems(ListView list)
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    list.SelectedIndices.Clear();
                    return;
                }
                SetItemState(list, new IntPtr(INDEXSELECTALL), (int)ItemStateMask.Selected, (int)ItemStates.UnSelected);
            }

            /// <summary>
            /// Only stateMask and state are filled in. LVM_SETITEMSTATE changes just the state bits
            /// named in the mask, setting them to the matching bits of the value.
            /// </summary>
            public static void SetItemState(ListView list, IntPtr itemIndex, int mask, int value)
            {
                LVITEM lvItem = new LVITEM();
                lvItem.stateMask = mask;
                lvItem.state = value;
                SendMessageLVItem(list.Handle, LVM_SETITEMSTATE, itemIndex, ref lvItem);
            }
        }
    }
}
