/*
 * Translates key presses on this form into actions on a row-and-column grid editor: moving a
 * cursor cell, extending a rectangular selection, scrolling to keep the cursor in view, opening
 * edit boxes and running the same handlers as the function-key buttons and menu items. Everything
 * goes through one override that runs before the focused control sees the key. The cursor is
 * Click_Cell_x/Click_Cell_y, the visible row range starts at Grid_Head_Number and spans
 * Grid_y_Count rows, and the selection lives in the SelectCell flag array. Each selection change
 * fills Select_x/Select_y, calls Fn_Add, marks the cell pairs found in Fx/Fy, then empties all
 * four lists.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Returns true when the key is consumed here, which stops Windows Forms from passing it on
        /// to the focused control or its own key events; returning false lets normal processing
        /// continue. Keys handled by the navigation switch all end with a repaint request and true,
        /// while unrecognised keys are handed to the base implementation unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys KeyData)
        {
            // The whole body sits inside one try, so a failure anywhere becomes a message box
            // instead of an unhandled exception inside the message loop. Examples are a
            // ScrollBar.Value outside its Minimum to Maximum range, or an index past the end of
            // Grid_State or SelectCell.
            try
            {
                // While the toolbox tree has focus the grid ignores every key. Only Enter is
                // intercepted, so arrow keys keep moving the tree selection instead of the grid
                // cursor.
                if (this.TV_ToolBox.Focused)
                {
                    if (KeyData == Keys.Return)
                    {
                        // Reuses the double-click handler rather than duplicating its logic; the
                        // synthetic event args report a left double click on the selected node at
                        // point 0,0. If no node is selected, SelectedNode is null and the args
                        // carry a null node.
                        this.TV_ToolBox_NodeMouseDoubleClick(this.TV_ToolBox, new TreeNodeMouseClickEventArgs(this.TV_ToolBox.SelectedNode, MouseButtons.Left, 2, 0, 0));
                        return true;
                    }
                    // Returning false without calling the base implementation lets the tree view
                    // handle the key itself and skips this form's own command-key processing for
                    // it.
                    return false;
                }
                // In monitoring mode only the arrow and page keys reach the navigation code below.
                // Every other key is swallowed after a repaint, so editing keys, Enter and the
                // function keys do nothing.
                if (this.IsMonitor)
                {
                    // Escape and Ctrl+M both run the monitoring menu item's click handler. The
                    // switch below still runs afterwards, and since neither key is a navigation
                    // key it repaints and returns true.
                    if (KeyData == Keys.Escape || KeyData == (Keys.M | Keys.Control))
                    {
                        this.모니터링ToolStripMenuItem_Click(this.모니터링ToolStripMenuItem, new EventArgs());
                    }

                    // Navigation keys break out of this switch and fall through to the shared
                    // cursor-movement code. The six listed keys are the only ones let through.
                    switch (KeyData)
                    {
                        case Keys.Up:
                        case Keys.Down:
                        case Keys.Left:
                        case Keys.Right:
                        case Keys.PageUp:
                        case Keys.PageDown:
                            break;
                        default:
                            // Plain Invalidate without setting IsInvalidata, unlike the common
                            // tail at the end of the method.
                            Invalidate();
                            return true;
                    }
                }
#region 내비게이션    
                int froms = 0;
                for (int i = this.Grid_Head_Number; i < this.Click_Cell_y; i++)
                {
                    froms += this.Grid_Height_arr[i];
                }

                // Dispatches on the full key combination, modifiers included, so Keys.Left and
                // Keys.Shift | Keys.Left are distinct cases. Every handled case ends with break,
                // which leads to the shared repaint-and-return-true tail; only the default case
                // returns early.
                switch (KeyData)
                {
                    case Keys.Control | Keys.Return:
                        {
                            // Each input box gets a fresh instance owned by this form and is shown
                            // modeless. It reads what to edit from this form's inputBoxType,
                            // inputBoxX and inputBoxY fields, so they are set before Show. Type 2
                            // is opened by Ctrl+Enter.
                            this.inputBox = new inputBox();
                            (this.inputBox as Form).Owner = (this as Form);
                            this.inputBoxType = 2;
                            this.inputBoxY = this.Click_Cell_y;
                            this.inputBoxX = this.Click_Cell_x;
                            (this.inputBox as Form).Show();
                            break;
                        }

                    // The [ key opens the same kind of modeless input box on the cursor cell as
                    // Ctrl+Enter, but with inputBoxType 3. Here inputBoxType is set before
                    // inputBoxX and inputBoxY; all three are assigned before Show in every case.
                    case Keys.OemOpenBrackets:
                        {
                            this.inputBox = new inputBox();
                            (this.inputBox as Form).Owner = (this as Form);
                            this.inputBoxType = 3;
                            this.inputBoxY = this.Click_Cell_y;
                            this.inputBoxX = this.Click_Cell_x;
                            (this.inputBox as Form).Show();
                            break;
                        }

                    // Enter opens an input box of type 1 for the cursor cell, except on cells
                    // whose Grid_State text marks them as function cells.
                    case Keys.Return:
                        {
                            if (this.IsMonitor)
                            {
                                break;
                            }
                            // StartsWith("[Fn]") already implies Contains("["), so this skips any
                            // cell that starts with [Fn] and has no % in it. Such a cell gets no
                            // input box at all: "[Fn]ABC" is skipped while "[Fn]50%" is edited.
                            if (this.Grid_State[this.Click_Cell_y, this.Click_Cell_x].Contains("[") && !this.Grid_State[this.Click_Cell_y, this.Click_Cell_x].Contains("%") && this.Grid_State[this.Click_Cell_y, this.Click_Cell_x].StartsWith("[Fn]"))
                            {
                                break;
                            }
                            // A cell holding xLine directly to the right of a [Fn] cell redirects
                            // the edit to that left neighbour, so pressing Enter on the line part
                            // edits the function cell. The Click_Cell_x > 0 check keeps the index
                            // x - 1 from going negative in column 0.
                            if (this.Grid_State[this.Click_Cell_y, this.Click_Cell_x].Contains("xLine") && this.Click_Cell_x > 0 && this.Grid_State[this.Click_Cell_y, this.Click_Cell_x - 1].StartsWith("[Fn]"))
                            {
                                this.inputBox = new inputBox();
                                (this.inputBox as Form).Owner = (this as Form);
                                this.inputBoxY = this.Click_Cell_y;
                                this.inputBoxX = this.Click_Cell_x - 1;
                                this.inputBoxType = 1;
                                (this.inputBox as Form).Show();
                            }
                            else
                            {
                                // Every other cell, including empty strings and [Fn] cells that
                                // contain %, is edited in place at the cursor position.
                                this.inputBox = new inputBox();
                                (this.inputBox as Form).Owner = (this as Form);
                                this.inputBoxY = this.Click_Cell_y;
                                this.inputBoxX = this.Click_Cell_x;
                                this.inputBoxType = 1;
                                (this.inputBox as Form).Show();
                            }
                            break;
                        }

                    // Shift+Left moves the cursor one column left. It then rebuilds the selection
                    // as the rectangle between the cursor and the anchor stored in ShiftX/ShiftY
                    // when Shift was pressed on its own.
                    case Keys.Shift | Keys.Left:
                        {
                            // Column 0 is the left edge, so the cursor stays put there, but the
                            // selection is still rebuilt.
                            if (this.Click_Cell_x > 0)
                            {
                                this.Click_Cell_x--;
                                // xScroll.Value acts as the leftmost visible column here, so
                                // stepping left of it scrolls one column left. Example:
                                // xScroll.Value 4 and a cursor moving from 4 to 3 give
                                // xScroll.Value 3.
                                if (this.Click_Cell_x < this.xScroll.Value)
                                {
                                    this.xScroll.Value--;
                                }
                            }

                            // When the cursor row lies outside the visible range, the horizontal
                            // Shift cases scroll so it sits two rows below the top, clamped at 0.
                            // For example, Click_Cell_y 10 gives a scroll value of 8, and row 1
                            // gives 0. Maximum is raised first because setting Value above Maximum
                            // throws.
                            if (this.Grid_Head_Number > this.Click_Cell_y || this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 2;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }

                            // The previous selection is dropped in place and the helper lists are
                            // emptied before the rectangle is rebuilt, so stale entries cannot
                            // reach Fn_Add.
                            Array.Clear(this.SelectCell, 0, this.SelectCell.Length);
                            this.Select_x.Clear();
                            this.Select_y.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            // Rows are walked from the smaller of ShiftY and Click_Cell_y to the
                            // larger, so the rectangle is the same whichever corner the cursor is
                            // on.
                            if (this.ShiftY <= this.Click_Cell_y)
                            {
                                for (int ty = this.ShiftY; ty <= this.Click_Cell_y; ty++)
                                {
                                    this.Select_y.Add(ty);
                                    // Of the two column loops, only one covers more than one
                                    // column: the first runs when the cursor is left of the
                                    // anchor, the second when it is right. Example: ShiftX 5 and
                                    // Click_Cell_x 3 give columns 3 to 5 from the first loop and
                                    // nothing from the second. When the two are equal, both loops
                                    // run once, so that column is added to Select_x twice per row.
                                    // Select_x also repeats its columns for every row.
                                    for (int tx = this.Click_Cell_x; tx <= this.ShiftX; tx++)
                                    {
                                        this.SelectCell[ty, tx] = true;
                                        this.Select_x.Add(tx);
                                    }
                                    for (int tx2 = this.ShiftX; tx2 <= this.Click_Cell_x; tx2++)
                                    {
                                        this.SelectCell[ty, tx2] = true;
                                        this.Select_x.Add(tx2);
                                    }
                                }
                            }
                            else
                            {
                                for (int ty2 = this.Click_Cell_y; ty2 <= this.ShiftY; ty2++)
                                {
                                    this.Select_y.Add(ty2);
                                    for (int tx3 = this.Click_Cell_x; tx3 <= this.ShiftX; tx3++)
                                    {
                                        this.SelectCell[ty2, tx3] = true;
                                        this.Select_x.Add(tx3);
                                    }
                                    for (int tx4 = this.ShiftX; tx4 <= this.Click_Cell_x; tx4++)
                                    {
                                        this.SelectCell[ty2, tx4] = true;
                                        this.Select_x.Add(tx4);
                                    }
                                }
                            }

                            // Fx and Fy are emptied before this call and read as coordinate pairs
                            // right after it, so any cells placed there become part of the
                            // selection.
                            Fn_Add();

                            // Fy and Fx are read as parallel lists of row and column, one pair per
                            // index, so they must have the same length. Each pair marks one more
                            // selected cell on top of the rectangle.
                            int temp_i4 = 0;
                            while (temp_i4 < this.Fy.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            // The helper lists are emptied after use, so SelectCell alone holds
                            // the selection once the key has been handled.
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            break;
                        }

                    // Shift+Right mirrors Shift+Left: it moves one column right, stopping at
                    // Grid_x_Count - 1, then applies the same row reveal and rectangle rebuild.
                    case Keys.Shift | Keys.Right:
                        {
                            if (this.Click_Cell_x < this.Grid_x_Count - 1)
                            {
                                this.Click_Cell_x++;
                                // Scrolls right once the cursor column plus one more would pass
                                // the client width, measured as Grid_Zero_x + Grid_Head_Width +
                                // Grid_Width × (column + 2). Example: Grid_Zero_x 0,
                                // Grid_Head_Width 50, Grid_Width 80 and cursor column 10 give 50 +
                                // 960 = 1010, which scrolls in a 1000-pixel-wide client. The
                                // Maximum check keeps xScroll.Value inside its range.
                                if (this.Grid_Zero_x + this.Grid_Head_Width + this.Grid_Width * (this.Click_Cell_x + 2) > base.ClientSize.Width && this.xScroll.Value < this.xScroll.Maximum)
                                {
                                    this.xScroll.Value++;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y || this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - 2;
                                if (tn_y_index2 < 0)
                                {
                                    tn_y_index2 = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            Array.Clear(this.SelectCell, 0, this.SelectCell.Length);
                            this.Select_x.Clear();
                            this.Select_y.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            if (this.ShiftY <= this.Click_Cell_y)
                            {
                                for (int ty = this.ShiftY; ty <= this.Click_Cell_y; ty++)
                                {
                                    this.Select_y.Add(ty);
                                    for (int tx = this.Click_Cell_x; tx <= this.ShiftX; tx++)
                                    {
                                        this.SelectCell[ty, tx] = true;
                                        this.Select_x.Add(tx);
                                    }
                                    for (int tx2 = this.ShiftX; tx2 <= this.Click_Cell_x; tx2++)
                                    {
                                        this.SelectCell[ty, tx2] = true;
                                        this.Select_x.Add(tx2);
                                    }
                                }
                            }
                            else
                            {
                                for (int ty2 = this.Click_Cell_y; ty2 <= this.ShiftY; ty2++)
                                {
                                    this.Select_y.Add(ty2);
                                    for (int tx3 = this.Click_Cell_x; tx3 <= this.ShiftX; tx3++)
                                    {
                                        this.SelectCell[ty2, tx3] = true;
                                        this.Select_x.Add(tx3);
                                    }
                                    for (int tx4 = this.ShiftX; tx4 <= this.Click_Cell_x; tx4++)
                                    {
                                        this.SelectCell[ty2, tx4] = true;
                                        this.Select_x.Add(tx4);
                                    }
                                }
                            }

                            Fn_Add();

                            int temp_i4 = 0;
                            while (temp_i4 < this.Fy.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            break;
                        }

                    // Shift+Up moves the cursor one row up and rebuilds the rectangle from the
                    // anchor. When nothing is scrolled off the top, only the cursor moves.
                    case Keys.Shift | Keys.Up:
                        {
                            if (this.Grid_Head_Number == 0)
                            {
                                if (this.Click_Cell_y == 0)
                                {
                                    // At row 0 with the view at the top, this break leaves the
                                    // switch at once, so the selection is left unchanged and only
                                    // the repaint runs.
                                    break;
                                }
                                this.Click_Cell_y--;
                            }
                            else if (this.Click_Cell_y > 0)
                            {
                                this.Click_Cell_y--;
                                // When scrolled down, reaching the top visible row scrolls the
                                // view up by one row.
                                if (this.Click_Cell_y <= this.Grid_Head_Number)
                                {
                                    this.vScrollBar1.Value--;
                                }
                            }

                            // Afterwards, the view is corrected if the cursor still lies outside
                            // it. Above the view, the scroll value becomes the cursor row minus
                            // one: Click_Cell_y 15 gives 14, and row 0 gives 0.
                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                // Below the view, the cursor row is placed second to last.
                                // Example: Grid_y_Count 20 and Click_Cell_y 50 give a scroll value
                                // of 32; with that as the first visible row, rows 32 to 51 show
                                // and row 50 is last but one.
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            Array.Clear(this.SelectCell, 0, this.SelectCell.Length);
                            this.Select_x.Clear();
                            this.Select_y.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            if (this.ShiftY <= this.Click_Cell_y)
                            {
                                for (int ty = this.ShiftY; ty <= this.Click_Cell_y; ty++)
                                {
                                    this.Select_y.Add(ty);
                                    for (int tx = this.Click_Cell_x; tx <= this.ShiftX; tx++)
                                    {
                                        this.SelectCell[ty, tx] = true;
                                        this.Select_x.Add(tx);
                                    }
                                    for (int tx2 = this.ShiftX; tx2 <= this.Click_Cell_x; tx2++)
                                    {
                                        this.SelectCell[ty, tx2] = true;
                                        this.Select_x.Add(tx2);
                                    }
                                }
                            }
                            else
                            {
                                for (int ty2 = this.Click_Cell_y; ty2 <= this.ShiftY; ty2++)
                                {
                                    this.Select_y.Add(ty2);
                                    for (int tx3 = this.Click_Cell_x; tx3 <= this.ShiftX; tx3++)
                                    {
                                        this.SelectCell[ty2, tx3] = true;
                                        this.Select_x.Add(tx3);
                                    }
                                    for (int tx4 = this.ShiftX; tx4 <= this.Click_Cell_x; tx4++)
                                    {
                                        this.SelectCell[ty2, tx4] = true;
                                        this.Select_x.Add(tx4);
                                    }
                                }
                            }

                            Fn_Add();

                            int temp_i4 = 0;
                            while (temp_i4 < this.Fy.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            break;
                        }

                    // Shift+Down moves the cursor one row down, never past Grid_Last_Number, and
                    // rebuilds the rectangle like the other Shift cases.
                    case Keys.Shift | Keys.Down:
                        {
                            if (this.Click_Cell_y != this.Grid_Last_Number)
                            {
                                // Scrolls one row when the cursor is already on the last or
                                // second-to-last visible row and rows exist beyond the view.
                                // Example: Grid_Head_Number 0, Grid_y_Count 20, cursor 18 and
                                // Grid_Last_Number 100 satisfy 18 <= 18 and 19 < 100, so the view
                                // scrolls before the cursor moves to 19. Maximum is bumped by one
                                // first if it is below Grid_Head_Number + 1.
                                if (this.Grid_Head_Number + this.Grid_y_Count - 2 <= this.Click_Cell_y && this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Grid_Last_Number)
                                {
                                    if (this.vScrollBar1.Maximum < this.Grid_Head_Number + 1)
                                    {
                                        this.vScrollBar1.Maximum++;
                                    }
                                    this.vScrollBar1.Value++;
                                }
                                this.Click_Cell_y++;
                                // Grid_End is kept at least ten rows past the end of the visible
                                // range. Example: Grid_Head_Number 0, Grid_y_Count 20 and Grid_End
                                // 25 give 15 < 20, so Grid_End becomes 30.
                                if (this.Grid_End - 10 < this.Grid_Head_Number + this.Grid_y_Count)
                                {
                                    this.Grid_End = this.Grid_Head_Number + this.Grid_y_Count + 10;
                                }
                                // Grid_End never passes Grid_Last_Number; with Grid_Last_Number 28
                                // in the example above, it ends at 28.
                                if (this.Grid_End > this.Grid_Last_Number)
                                {
                                    this.Grid_End = this.Grid_Last_Number;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            Array.Clear(this.SelectCell, 0, this.SelectCell.Length);
                            this.Select_x.Clear();
                            this.Select_y.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            if (this.ShiftY <= this.Click_Cell_y)
                            {
                                for (int ty = this.ShiftY; ty <= this.Click_Cell_y; ty++)
                                {
                                    this.Select_y.Add(ty);
                                    for (int tx = this.Click_Cell_x; tx <= this.ShiftX; tx++)
                                    {
                                        this.SelectCell[ty, tx] = true;
                                        this.Select_x.Add(tx);
                                    }
                                    for (int tx2 = this.ShiftX; tx2 <= this.Click_Cell_x; tx2++)
                                    {
                                        this.SelectCell[ty, tx2] = true;
                                        this.Select_x.Add(tx2);
                                    }
                                }
                            }
                            else
                            {
                                for (int ty2 = this.Click_Cell_y; ty2 <= this.ShiftY; ty2++)
                                {
                                    this.Select_y.Add(ty2);
                                    for (int tx3 = this.Click_Cell_x; tx3 <= this.ShiftX; tx3++)
                                    {
                                        this.SelectCell[ty2, tx3] = true;
                                        this.Select_x.Add(tx3);
                                    }
                                    for (int tx4 = this.ShiftX; tx4 <= this.Click_Cell_x; tx4++)
                                    {
                                        this.SelectCell[ty2, tx4] = true;
                                        this.Select_x.Add(tx4);
                                    }
                                }
                            }

                            Fn_Add();

                            int temp_i4 = 0;
                            while (temp_i4 < this.Fy.Count)
                            {
                                SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            break;
                        }

                    // Shift pressed on its own arrives as ShiftKey with the Shift modifier. It
                    // records the current cell as the anchor corner that the Shift+arrow cases
                    // stretch the selection from, and sets ShiftPress.
                    case Keys.ShiftKey | Keys.Shift:
                        {
                            ShiftY = Click_Cell_y;
                            ShiftX = Click_Cell_x;
                            ShiftPress = true;
                            break;
                        }

                    // Keys.LButton | Keys.ShiftKey has the same bits as Keys.ControlKey, so this
                    // case fires when Ctrl is pressed on its own. It only sets CtrlPress.
                    case Keys.Control | Keys.LButton | Keys.ShiftKey:
                        {
                            CtrlPress = true;
                            break;
                        }

                    // The Ctrl+arrow cases move one step only when the matching CellMove method
                    // returns true; otherwise the cursor stays. The code here leaves SelectCell as
                    // it is.
                    case Keys.Control | Keys.Left:
                        {
                            if (CellMoveLeft())
                            {
                                if (this.Click_Cell_x > 0)
                                {
                                    this.Click_Cell_x--;
                                    if (this.Click_Cell_x < this.xScroll.Value)
                                    {
                                        this.xScroll.Value--;
                                    }
                                }
                            }

                            // Same view correction as the other cases: the cursor goes one row
                            // below the top when it is above the view, and second to last when it
                            // is below.
                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            break;
                        }

                    // Ctrl+Right takes one column step to the right when CellMoveRight returns
                    // true, using the same right-edge scroll test as plain Right.
                    case Keys.Control | Keys.Right:
                        {
                            if (CellMoveRight())
                            {
                                if (this.Click_Cell_x < this.Grid_x_Count - 1)
                                {
                                    this.Click_Cell_x++;
                                    if (this.Grid_Zero_x + this.Grid_Head_Width + this.Grid_Width * (this.Click_Cell_x + 2) > base.ClientSize.Width && this.xScroll.Value < this.xScroll.Maximum)
                                    {
                                        this.xScroll.Value++;
                                    }
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            break;
                        }

                    case Keys.Control | Keys.Up:
                        {
                            // When CellMoveUp returns true, the cursor moves as in Shift+Up. At
                            // row 0 with the view at the top, the break exits the switch before
                            // the view correction.
                            if (CellMoveUp())
                            {
                                if (this.Grid_Head_Number == 0)
                                {
                                    if (this.Click_Cell_y == 0)
                                    {
                                        break;
                                    }
                                    this.Click_Cell_y--;
                                }
                                else if (this.Click_Cell_y > 0)
                                {
                                    this.Click_Cell_y--;
                                    if (this.Click_Cell_y <= this.Grid_Head_Number)
                                    {
                                        this.vScrollBar1.Value--;
                                    }
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            break;
                        }

                    // Keys.Back | Keys.Space has the same bits as Keys.Down, so this case is
                    // Ctrl+Down. Unlike the other Ctrl cases, it takes the step unconditionally,
                    // like plain Down, and only afterwards calls CellMoveDown.
                    case Keys.Control | Keys.Back | Keys.Space:
                        {
                            if (this.Click_Cell_y != this.Grid_Last_Number)
                            {
                                if (this.Grid_Head_Number + this.Grid_y_Count - 2 <= this.Click_Cell_y && this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Grid_Last_Number)
                                {
                                    if (this.vScrollBar1.Maximum < this.Grid_Head_Number + 1)
                                    {
                                        this.vScrollBar1.Maximum++;
                                    }
                                    this.vScrollBar1.Value++;
                                }

                                this.Click_Cell_y++;
                                if (this.Grid_End - 10 < this.Grid_Head_Number + this.Grid_y_Count)
                                {
                                    this.Grid_End = this.Grid_Head_Number + this.Grid_y_Count + 10;
                                }
                                if (this.Grid_End > this.Grid_Last_Number)
                                {
                                    this.Grid_End = this.Grid_Last_Number;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }

                            // CellMoveDown runs after the cursor and view have already moved one
                            // row, so it sees the new position; its return value is not used here.
                            CellMoveDown();
                            break;
                        }

                    // Plain arrow keys collapse the selection to the cursor cell. They move one
                    // step, correct the view, then rebuild SelectCell holding that single cell
                    // plus whatever pairs end up in Fx/Fy.
                    case Keys.Right:
                        {
                            if (this.Click_Cell_x < this.Grid_x_Count - 1)
                            {
                                this.Click_Cell_x++;
                                if (this.Grid_Zero_x + this.Grid_Head_Width + this.Grid_Width * (this.Click_Cell_x + 2) > base.ClientSize.Width && this.xScroll.Value < this.xScroll.Maximum)
                                {
                                    this.xScroll.Value += 1;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            // A fresh array is allocated, sized from the current Grid_Last_Number
                            // and Grid_x_Max. Row indexes up to Grid_Last_Number + 19 and column
                            // indexes up to Grid_x_Max + 1 are therefore valid.
                            this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            this.Select_y.Add(Click_Cell_y);
                            this.Select_x.Add(Click_Cell_x);

                            // With only the cursor cell in Select_x/Select_y, any pairs left in
                            // Fx/Fy after this call extend the selection beyond that single cell.
                            Fn_Add();


                            int temp_i4 = 0;
                            while (temp_i4 < this.Fx.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            break;
                        }

                    // Plain Left moves one column left, stopping at column 0, with the scroll rule
                    // of Shift+Left, then makes a single-cell selection.
                    case Keys.Left:
                        {
                            if (this.Click_Cell_x > 0)
                            {
                                this.Click_Cell_x--;
                                if (this.Click_Cell_x < this.xScroll.Value)
                                {
                                    this.xScroll.Value--;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            this.Select_y.Add(Click_Cell_y);
                            this.Select_x.Add(Click_Cell_x);

                            Fn_Add();


                            int temp_i4 = 0;
                            while (temp_i4 < this.Fx.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            break;
                        }

                    // Plain Up moves one row up, stopping at row 0.
                    case Keys.Up:
                        {
                            if (this.Click_Cell_y > 0)
                            {
                                this.Click_Cell_y--;
                                // Scrolls up one row only when the view is scrolled down and the
                                // cursor has reached the top visible row; with Grid_Head_Number 0,
                                // no scroll happens.
                                if (this.Grid_Head_Number > 0 && this.Click_Cell_y <= this.Grid_Head_Number)
                                {
                                    this.vScrollBar1.Value--;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            // Unlike the other single-cell cases, Up clears the existing
                            // SelectCell in place rather than allocating a new one, so its size
                            // stays as last allocated.
                            Array.Clear(this.SelectCell, 0, this.SelectCell.Length);
                            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            this.Select_y.Add(Click_Cell_y);
                            this.Select_x.Add(Click_Cell_x);

                            Fn_Add();


                            int temp_i4 = 0;
                            while (temp_i4 < this.Fx.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();

                            break;
                        }

                    // Plain Down follows the same step, scroll and Grid_End rules as Shift+Down,
                    // then makes a single-cell selection.
                    case Keys.Down:
                        {
                            if (this.Click_Cell_y != this.Grid_Last_Number)
                            {
                                if (this.Grid_Head_Number + this.Grid_y_Count - 2 <= this.Click_Cell_y && this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Grid_Last_Number)
                                {
                                    if (this.vScrollBar1.Maximum < this.Grid_Head_Number + 1)
                                    {
                                        this.vScrollBar1.Maximum++;
                                    }
                                    this.vScrollBar1.Value++;
                                }

                                this.Click_Cell_y++;
                                if (this.Grid_End - 10 < this.Grid_Head_Number + this.Grid_y_Count)
                                {
                                    this.Grid_End = this.Grid_Head_Number + this.Grid_y_Count + 10;
                                }
                                if (this.Grid_End > this.Grid_Last_Number)
                                {
                                    this.Grid_End = this.Grid_Last_Number;
                                }
                            }

                            if (this.Grid_Head_Number > this.Click_Cell_y)
                            {
                                int tn_y_index = this.Click_Cell_y - 1;
                                if (tn_y_index < 0)
                                {
                                    tn_y_index = 0;
                                }
                                if (this.vScrollBar1.Maximum < tn_y_index)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index;
                                }
                                this.vScrollBar1.Value = tn_y_index;
                            }
                            else if (this.Grid_Head_Number + this.Grid_y_Count - 1 < this.Click_Cell_y)
                            {
                                int tn_y_index2 = this.Click_Cell_y - this.Grid_y_Count + 2;
                                if (this.vScrollBar1.Maximum < tn_y_index2)
                                {
                                    this.vScrollBar1.Maximum = tn_y_index2;
                                }
                                this.vScrollBar1.Value = tn_y_index2;
                            }
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            this.Select_y.Add(Click_Cell_y);
                            this.Select_x.Add(Click_Cell_x);

                            Fn_Add();


                            int temp_i4 = 0;
                            while (temp_i4 < this.Fx.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            break;
                        }

                    // PageUp moves the cursor and the view up by one page of Grid_y_Count rows.
                    case Keys.PageUp:
                        {
                            // This branch runs when a full page fits above the view. Example:
                            // Grid_Head_Number 40, Grid_y_Count 20 and cursor 45 move the cursor
                            // to 25 and lower the scroll value by 20. The clamp keeps the cursor
                            // at 0 if it was within a page of the top.
                            if (this.Grid_Head_Number - this.Grid_y_Count >= 0)
                            {
                                this.Click_Cell_y -= this.Grid_y_Count;
                                if (this.Click_Cell_y < 0)
                                {
                                    this.Click_Cell_y = 0;
                                }
                                this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                                this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                                this.vScrollBar1.Value -= this.Grid_y_Count;
                            }
                            else
                            {
                                // With less than a page above the view, the cursor jumps to row 0
                                // and the view to the top of the scroll range.
                                this.Click_Cell_y = 0;
                                this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                                this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                                this.vScrollBar1.Value = 0;
                            }
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            // Both branches end with the same single-cell selection, rebuilt here,
                            // followed by Fn_Add.
                            this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            this.Select_y.Add(Click_Cell_y);
                            this.Select_x.Add(Click_Cell_x);

                            Fn_Add();


                            int temp_i4 = 0;
                            while (temp_i4 < this.Fx.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            break;
                        }

                    // PageDown moves the view and the cursor down one page, or jumps to the last
                    // row when too few rows remain.
                    case Keys.PageDown:
                        {
                            // Example: Grid_Head_Number 0, Grid_y_Count 20 and Grid_Last_Number
                            // 100 give 20 < 80, so the page step is taken. With Grid_Head_Number
                            // 70 the test is 90 < 80, which is false, so the else branch runs.
                            if (this.Grid_Head_Number + this.Grid_y_Count < this.Grid_Last_Number - this.Grid_y_Count)
                            {
                                // This is the one case that writes Grid_Head_Number directly. It
                                // then sets the scroll value to the same number, raising Maximum
                                // first so the assignment stays in range.
                                this.Grid_Head_Number += this.Grid_y_Count;
                                if (this.Grid_Head_Number > this.vScrollBar1.Maximum)
                                {
                                    this.vScrollBar1.Maximum = this.Grid_Head_Number;
                                }
                                this.vScrollBar1.Value = this.Grid_Head_Number;
                                this.Click_Cell_y += this.Grid_y_Count;
                                if (this.Grid_End - 10 < this.Grid_Head_Number + this.Grid_y_Count)
                                {
                                    this.Grid_End = this.Grid_Head_Number + this.Grid_y_Count + 10;
                                }
                                if (this.Grid_End > this.Grid_Last_Number)
                                {
                                    this.Grid_End = this.Grid_Last_Number;
                                }
                                this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                                this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            }
                            else
                            {
                                // Puts the last row at the bottom of the view: Grid_Last_Number
                                // 100 and Grid_y_Count 20 give a Maximum and Value of 81. The
                                // cursor goes to the last row and Grid_End to Grid_Last_Number.
                                this.vScrollBar1.Maximum = this.Grid_Last_Number - this.Grid_y_Count + 1;
                                this.vScrollBar1.Value = this.vScrollBar1.Maximum;
                                this.Click_Cell_y = this.Grid_Last_Number;
                                this.Grid_End = this.Grid_Last_Number;
                                this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                                this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            }
                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                            this.Select_y.Add(Click_Cell_y);
                            this.Select_x.Add(Click_Cell_x);

                            Fn_Add();


                            int temp_i4 = 0;
                            while (temp_i4 < this.Fx.Count)
                            {
                                this.SelectCell[this.Fy[temp_i4], this.Fx[temp_i4]] = true;
                                temp_i4++;
                            }

                            this.Select_y.Clear();
                            this.Select_x.Clear();
                            this.Fx.Clear();
                            this.Fy.Clear();
                            break;
                        }

                    // Ctrl+Insert runs the same handler as the cell-insert menu item.
                    case Keys.Control | Keys.Insert:
                        {
                            셀삽입IToolStripMenuItem_Click(셀삽입IToolStripMenuItem, new EventArgs());
                            break;
                        }

                    // Each function key from F2 to F12, except F4, runs a button's click handler,
                    // so the key and the button do the same thing. F1 and F4 are not listed and go
                    // to the default case.
                    case Keys.F2:
                        {
                            F2_Btn_Click(F2_Btn, new EventArgs());
                            break;
                        }

                    case Keys.F3:
                        {
                            F3_Btn_Click(F3_Btn, new EventArgs());
                            break;
                        }

                    case Keys.F5:
                        {
                            F5_Btn_Click(F5_Btn, new EventArgs());
                            break;
                        }

                    case Keys.F6:
                        {
                            F6_Btn_Click(F6_Btn, new EventArgs());
                            break;
                        }

                    // F7 and F8 map to SetBtn and ResetBtn rather than to buttons named after the
                    // key.
                    case Keys.F7:
                        {
                            SetBtn_Click(SetBtn, new EventArgs());
                            break;
                        }

                    case Keys.F8:
                        {
                            ResetBtn_Click(ResetBtn, new EventArgs());
                            break;
                        }

                    case Keys.F9:
                        {
                            F9_Btn_Click(F9_Btn, new EventArgs());
                            break;
                        }

                    case Keys.F10:
                        {
                            F10_Btn_Click(F10_Btn, new EventArgs());
                            break;
                        }

                    case Keys.F11:
                        {
                            F11_Btn_Click(F11_Btn, new EventArgs());
                            break;
                        }

                    case Keys.F12:
                        {
                            F12_Btn_Click(F12_Btn, new EventArgs());
                            break;
                        }


                    // Space is consumed so it does not reach the focused control; it only triggers
                    // the repaint below.
                    case Keys.Space:
                        {
                            break;
                        }

                    // Keys.Back, Keys.Space and Keys.RButton set only bits that Keys.Delete
                    // already has, so this combination equals Ctrl+Delete. It runs the cell-delete
                    // menu item's handler.
                    case Keys.Control | Keys.Delete | Keys.Back | Keys.Space | Keys.RButton:
                        {
                            셀삭제ToolStripMenuItem_Click(셀삭제ToolStripMenuItem, new EventArgs());
                            break;
                        }
                    // Unhandled combinations go to the base class, where they may still match a
                    // menu shortcut; no repaint is requested for them.
                    default:
                        return base.ProcessCmdKey(ref msg, KeyData);
                }
#endregion 내비게이션

                // This is the shared tail for every handled case. IsInvalidata is set before
                // Invalidate, so it is already true when the repaint runs, and returning true
                // marks the key as consumed.
                IsInvalidata = true;
                Invalidate();
                return true;
            }
            catch (Exception e)
            {
                // Shows the exception text with ToolName as the caption and still returns true, so
                // the failed key is swallowed. State changed before the failure, such as a moved
                // cursor, stays as it is.
                MessageBox.Show(e.Message, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Invalidate();
                return true;
            }
        }
    }
}
