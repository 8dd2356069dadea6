/*
 * Edits a grid program held in parallel cell arrays (Grid_State, Grid_Name, Grid_Symbol, IsUse,
 * Grid_Height_BF). It covers replaying entries from an undo ring, asking whether to save,
 * resetting to a blank project, opening and saving project files, and copying, cutting and
 * deleting selected cells. The undo ring is a set of parallel arrays indexed by Undo_Index,
 * wrapping between 0 and 0x1869f. UndoCMD holds each entry's kind and UndoLength the size of the
 * group the entry belongs to. SelectCell is the selection mask; Fn_Add and Func_Add read seed
 * cells from Select_y/Select_x and write linked cells to Fy/Fx, so callers fill the seed lists,
 * call, copy Fy/Fx into SelectCell and clear all four lists. Most handlers end by setting
 * IsInvalidata and calling Invalidate.
 */
namespace TelvaRia
{
    using MetroFramework;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Media;
    using System.Windows.Forms;

    public partial class Form1 : MetroForm
    {

        /// <summary>
        /// Replays one group of ring entries starting at Undo_Index, picks the restore rule from
        /// UndoCMD, and rebuilds the selection around the clicked cell. It then lowers Redo_Cnt and
        /// moves Undo_Index forward by the group size.
        /// </summary>
        private void 재실행ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no redo count left, nothing changes and nothing repaints.
            if (this.Redo_Cnt == 0) return;
            int num = 0;
            // The group size is stored in every entry of a group. For example, a delete of 3 cells
            // writes 3 into each of its entries, so any of them tells how many slots to replay.
            num = this.UndoLength[this.Undo_Index];
            int num3 = 0;
            // Steps Undo_Index forward num slots, wrapping from 0x1869f back to 0 so the index
            // stays inside the ring arrays.
            while (num3 < num)
            {
                if (this.Undo_Index == 0x1869f)
                {
                    this.Undo_Index = 0;
                }
                else
                {
                    this.Undo_Index++;
                }
                num3++;
            }
            // A second forward pass of num slots. With index 10 and num 3, the two loops leave the
            // index at 16 before the replay loops below step it back.
            for (int i = 0; i < num; i++)
            {
                if (this.Undo_Index == 0x1869f)
                {
                    this.Undo_Index = 0;
                }
                else
                {
                    this.Undo_Index++;
                }
            }
            int index;
            int num5;
            int num6;
            int num8;
            int num11;
            int num12;
            int num13;
            bool flag;
            int num14;
            int num15;
            int num18;
            int num19;
            // Kind 1 restores only Grid_State from UndoGridCMD. Each pass reads the slot just
            // below Undo_Index and then steps back one slot.
            if (this.UndoCMD[this.Undo_Index - 1] == 1)
            {
                for (index = 0; index < num; index++)
                {
                    if (this.Undo_Index == 0x1869f)
                    {
                        // Returning here skips the selection rebuild, the Redo_Cnt decrement and
                        // the repaint at the end, although the index has already moved.
                        return;
                    }
                    this.Grid_State[this.UndoPosY[this.Undo_Index - 1], this.UndoPosX[this.Undo_Index - 1]] = this.UndoGridCMD[this.Undo_Index - 1];
                    if (this.Undo_Index == 0)
                    {
                        this.Undo_Index = 0x1869f;
                    }
                    else
                    {
                        this.Undo_Index--;
                    }
                }
            }
            else if (this.UndoCMD[this.Undo_Index - 1] == 2)
            {
                // Kind 2 restores a cell's name and height from the slot below Undo_Index and
                // empties its symbol, then recomputes the height of that cell's row.
                for (num5 = 0; num5 < num; num5++)
                {
                    this.Grid_Name[this.UndoPosY[this.Undo_Index - 1], this.UndoPosX[this.Undo_Index - 1]] = this.UndoGridText[this.Undo_Index - 1];
                    this.Grid_Symbol[this.UndoPosY[this.Undo_Index - 1], this.UndoPosX[this.Undo_Index - 1]] = "";
                    this.Grid_Height_BF[this.UndoPosY[this.Undo_Index - 1], this.UndoPosX[this.Undo_Index - 1]] = this.UndoGridHeight[this.Undo_Index - 1];
                    // The row height starts at the default and is raised to the tallest
                    // Grid_Height_BF in the row. With default 20 and cells of 20, 35 and 20, the
                    // row becomes 35.
                    this.Grid_Height_arr[this.UndoPosY[this.Undo_Index - 1]] = this.Grid_Default_Height;
                    for (num6 = 0; num6 < this.Grid_x_Count; num6++)
                    {
                        if (this.Grid_Height_BF[this.UndoPosY[this.Undo_Index - 1], num6] > this.Grid_Height_arr[this.UndoPosY[this.Undo_Index - 1]])
                        {
                            this.Grid_Height_arr[this.UndoPosY[this.Undo_Index - 1]] = this.Grid_Height_BF[this.UndoPosY[this.Undo_Index - 1], num6];
                        }
                    }
                    if (this.Undo_Index == 0)
                    {
                        this.Undo_Index = 0x1869f;
                    }
                    else
                    {
                        this.Undo_Index--;
                    }
                }
            }
            else if (this.UndoCMD[this.Undo_Index - 1] == 3)
            {
                // Kind 3 steps back first and then reads the slot at Undo_Index itself, unlike
                // kinds 1 and 2, which read the slot below. It restores all five per-cell arrays
                // from the ring.
                int num7 = 0;
                while (num7 < num)
                {
                    if (this.Undo_Index == 0)
                    {
                        this.Undo_Index = 0x1869f;
                    }
                    else
                    {
                        this.Undo_Index--;
                    }
                    this.Grid_State[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridCMD[this.Undo_Index];
                    this.Grid_Name[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridText[this.Undo_Index];
                    this.Grid_Symbol[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridSymbol[this.Undo_Index];
                    this.IsUse[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoIsUse[this.Undo_Index];
                    this.Grid_Height_BF[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridHeight[this.Undo_Index];
                    num7++;
                }
            }
            else if (this.UndoCMD[this.Undo_Index - 1] == 4)
            {
                // Kind 4 runs the same five-array restore as kind 3, then pulls rows up by one
                // below.
                num8 = 0;
                while (num8 < num)
                {
                    if (this.Undo_Index == 0)
                    {
                        this.Undo_Index = 0x1869f;
                    }
                    else
                    {
                        this.Undo_Index--;
                    }
                    this.Grid_State[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridCMD[this.Undo_Index];
                    this.Grid_Name[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridText[this.Undo_Index];
                    this.Grid_Symbol[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridSymbol[this.Undo_Index];
                    this.IsUse[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoIsUse[this.Undo_Index];
                    this.Grid_Height_BF[this.UndoPosY[this.Undo_Index], this.UndoPosX[this.Undo_Index]] = this.UndoGridHeight[this.Undo_Index];
                    num8++;
                }
                // From the row recorded in the slot below the index down to Grid_End, each row
                // takes the contents of the row beneath it. The last pass reads row Grid_End + 1.
                for (num11 = this.UndoPosY[this.Undo_Index - 1]; num11 <= this.Grid_End; num11++)
                {
                    for (num12 = 0; num12 < this.Grid_x_Count; num12++)
                    {
                        this.Grid_State[num11, num12] = this.Grid_State[num11 + 1, num12];
                        this.Grid_Name[num11, num12] = this.Grid_Name[num11 + 1, num12];
                        this.Grid_Symbol[num11, num12] = this.Grid_Symbol[num11 + 1, num12];
                        this.IsUse[num11, num12] = this.IsUse[num11 + 1, num12];
                        this.Grid_Height_BF[num11, num12] = this.Grid_Height_BF[num11 + 1, num12];
                    }
                }
            }
            else if (this.UndoCMD[this.Undo_Index - 1] == 5)
            {
                // Kind 5 acts only outside monitor mode. In monitor mode the method returns with
                // Undo_Index already moved forward and without the rebuild or repaint.
                if (!this.IsMonitor)
                {
                    flag = false;
                    int[] undoPosY = this.UndoPosY;
                    // At index 0 this both sets Undo_Index to 0x1869f and uses that slot;
                    // otherwise it uses the slot below. The slot's recorded row becomes num13.
                    int num17 = (this.Undo_Index != 0) ? (this.Undo_Index - 1) : (this.Undo_Index = 0x1869f);
                    num13 = undoPosY[num17];
                    num14 = 0;
                    // Seeds the selection with every cell in row num13 whose state contains "["
                    // but not "]EN". Func_Add then puts the cells linked to them into Fy/Fx and
                    // empties the seed lists.
                    while (num14 < this.Grid_x_Count)
                    {
                        if (this.Grid_State[num13, num14].Contains("[") && !this.Grid_State[num13, num14].Contains("]EN"))
                        {
                            this.Select_y.Add(num13);
                            this.Select_x.Add(num14);
                        }
                        num14++;
                    }
                    this.Func_Add();
                    // Moves rows num13 through Grid_End - 1 down one row, working from the bottom
                    // so no row is overwritten before it is copied. With num13 = 5 and Grid_End =
                    // 8, rows 7, 6 and 5 move to 8, 7 and 6, and row 5 is left blank.
                    for (num15 = this.Grid_End; num15 > num13; num15--)
                    {
                        num18 = 0;
                        while (num18 < this.Grid_x_Count)
                        {
                            // Only source rows less than 10 below num13 are checked against the
                            // Fy/Fx list. A matching cell stays in place, and its entry is removed
                            // so it blocks exactly one move.
                            if (num15 < (num13 + 10))
                            {
                                for (num19 = 0; num19 < this.Fy.Count; num19++)
                                {
                                    if ((this.Fy[num19] == (num15 - 1)) && (this.Fx[num19] == num18))
                                    {
                                        flag = true;
                                        this.Fx.RemoveAt(num19);
                                        this.Fy.RemoveAt(num19);
                                        break;
                                    }
                                }
                            }
                            // Each moved cell leaves behind an empty, usable cell of default
                            // height.
                            if (!flag)
                            {
                                this.Grid_State[num15, num18] = this.Grid_State[num15 - 1, num18];
                                this.Grid_Name[num15, num18] = this.Grid_Name[num15 - 1, num18];
                                this.Grid_Symbol[num15, num18] = this.Grid_Symbol[num15 - 1, num18];
                                this.IsUse[num15, num18] = this.IsUse[num15 - 1, num18];
                                this.Grid_Height_BF[num15, num18] = this.Grid_Height_BF[num15 - 1, num18];
                                this.Grid_State[num15 - 1, num18] = "";
                                this.Grid_Name[num15 - 1, num18] = "";
                                this.Grid_Symbol[num15 - 1, num18] = "";
                                this.IsUse[num15 - 1, num18] = true;
                                this.Grid_Height_BF[num15 - 1, num18] = this.Grid_Default_Height;
                            }
                            // The block flag is reset for every cell, so one listed cell never
                            // stops its neighbours from moving.
                            flag = false;
                            num18++;
                        }
                    }
                    // Steps back one slot after the row shift, using the same wrap from 0 to
                    // 0x1869f.
                    if (this.Undo_Index == 0)
                    {
                        this.Undo_Index = 0x1869f;
                    }
                    else
                    {
                        this.Undo_Index--;
                    }
                }
                else
                {
                    return;
                }
            }
            // Rebuilds the selection. A fresh mask marks only the clicked cell, Fn_Add extends it
            // to the cells linked to that one, those are marked, and the helper lists are emptied
            // for the next caller.
            this.Select_y.Clear();
            this.Select_x.Clear();
            this.Fx.Clear();
            this.Fy.Clear();
            this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
            this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
            this.Select_y.Add(this.Click_Cell_y);
            this.Select_x.Add(this.Click_Cell_x);
            this.Fn_Add();
            for (int j = 0; j < this.Fx.Count; j++)
            {
                this.SelectCell[this.Fy[j], this.Fx[j]] = true;
            }
            this.Select_y.Clear();
            this.Select_x.Clear();
            this.Fx.Clear();
            this.Fy.Clear();
            // One fewer redo remains, and the index moves forward past the replayed group.
            this.Redo_Cnt--;
            this.Undo_Index += num;
            this.IsInvalidata = true;
            base.Invalidate();
        }

        /// <summary>
        /// Returns false only when changes are pending and Cancel is chosen. With no changes it
        /// returns true without a prompt, and No returns true without saving. Both values of
        /// IsClosing lead to the same prompt and handling.
        /// </summary>
        private bool IsChangedProgram(bool IsClosing)
        {
            if (this.IsChanged != 0)
            {
                // A beep comes before the Yes/No/Cancel prompt.
                SystemSounds.Beep.Play();
                if (!IsClosing)
                {
                    DialogResult result = MetroMessageBox.Show(this, "\r\n   변경된 프로그램을 저장하시겠습니까?", this.ToolName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // "TELVARIA.INI" marks a project that has not been saved under its own
                        // name yet, so Save As is used to ask for one.
                        if (this.SaveFileName == "TELVARIA.INI")
                        {
                            this.다른이름으로저장ToolStripMenuItem_Click(this.다른이름으로저장ToolStripMenuItem, new EventArgs());
                        }
                        else
                        {
                            // A project that already has a file name is saved in place, with no
                            // dialog.
                            this.프로젝트저장ToolStripMenuItem_Click(this.프로젝트저장ToolStripMenuItem, new EventArgs());
                        }
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                else
                {
                    DialogResult result2 = MetroMessageBox.Show(this, "\r\n   변경된 프로그램을 저장하시겠습니까?", this.ToolName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result2 == DialogResult.Yes)
                    {
                        if (this.SaveFileName == "TELVARIA.INI")
                        {
                            this.다른이름으로저장ToolStripMenuItem_Click(this.다른이름으로저장ToolStripMenuItem, new EventArgs());
                        }
                        else
                        {
                            this.프로젝트저장ToolStripMenuItem_Click(this.프로젝트저장ToolStripMenuItem, new EventArgs());
                        }
                    }
                    else if (result2 == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clears every part of the open project, but only after IsChangedProgram allows it. If
        /// Cancel is chosen at the prompt, IsChanged stays set and the grid is left as it was,
        /// which the open handler relies on.
        /// </summary>
        private void 새프로젝트_Click(object sender, EventArgs e)
        {
            if (this.IsChangedProgram(false))
            {
                // The view returns to the top and the clicked cell to the top-left corner.
                this.Grid_Head_Number = 0;
                this.IsChanged = 0;
                this.Click_Cell_x = 0;
                this.Click_Cell_y = 0;
                // The loop runs through Grid_Last_Number inclusive, so every row is reset: empty
                // state, name and symbol, marked usable, default height.
                for (int i = 0; i <= this.Grid_Last_Number; i++)
                {
                    this.Grid_Height_arr[i] = this.Grid_Default_Height;
                    for (int j = 0; j < this.Grid_x_Count; j++)
                    {
                        this.Grid_State[i, j] = "";
                        this.Grid_Name[i, j] = "";
                        this.Grid_Symbol[i, j] = "";
                        this.Grid_Height_BF[i, j] = this.Grid_Default_Height;
                        this.IsUse[i, j] = true;
                    }
                }
                // The device name goes back to its default, and the symbol table lists are
                // emptied.
                this.DeviceName = "MPS-8A4R(T)";
                this.Symbol.Clear();
                this.Symbol_Address.Clear();
                this.Symbol_Comment.Clear();
                // Zeroing the whole ring and Redo_Cnt keeps history from the old project from
                // being replayed into the new one.
                this.Undo_Index = 0;
                this.Redo_Cnt = 0;
                Array.Clear(this.UndoLength, 0, this.UndoLength.Length);
                Array.Clear(this.UndoCMD, 0, this.UndoCMD.Length);
                Array.Clear(this.UndoPosX, 0, this.UndoPosX.Length);
                Array.Clear(this.UndoPosY, 0, this.UndoPosY.Length);
                Array.Clear(this.UndoGridCMD, 0, this.UndoGridCMD.Length);
                Array.Clear(this.UndoGridText, 0, this.UndoGridText.Length);
                Array.Clear(this.UndoGridSymbol, 0, this.UndoGridSymbol.Length);
                Array.Clear(this.UndoIsUse, 0, this.UndoIsUse.Length);
                Array.Clear(this.UndoGridHeight, 0, this.UndoGridHeight.Length);
                // A new, all-false selection mask drops any old selection.
                this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                this.vScrollBar1.Value = 0;
                this.vScrollBar1.Maximum = 0;
                // Puts back the startup folder and the "TELVARIA.INI" marker name, so the next
                // save goes through a file dialog.
                this.SaveFileDir = Application.StartupPath + @"\";
                this.SaveFileName = "TELVARIA.INI";
                this.IsInvalidata = true;
                // A new Data_Table is created for the blank project, and this form is set as its
                // owner.
                this.DT = new Data_Table();
                if (this.DT.Owner == null)
                {
                    this.DT.Owner = this;
                }
                // The file-name label is emptied because the new project has no file yet.
                this.filename.Text = "";
                base.Invalidate();
            }
        }

        /// <summary>
        /// Any exception raised while opening the file or loading it is caught and reported with an
        /// error message box.
        /// </summary>
        private void 프로젝트열기ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = this.SaveFileDir;
                // The filter offers .mpl, .txt and all files.
                dialog.Filter = "CustomFile (*.mpl)|*.mpl|txt (*.txt)|*.txt | All files (*.*)|(*.*)";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Starting a fresh project first may show the save prompt. If the user cancels
                    // it, IsChanged stays set and nothing is opened over the old grid.
                    this.새프로젝트_Click(this.새프로젝트, new EventArgs());
                    if (this.IsChanged != 0)
                    {
                        return;
                    }
                    // The chosen path is split into a directory with a trailing backslash and a
                    // bare file name, and both are stored before Option_Load runs.
                    this.SaveFileDir = Path.GetDirectoryName(dialog.FileName) + @"\";
                    this.SaveFileName = Path.GetFileName(dialog.FileName);
                    this.Option_Load();
                    // After loading, the scroll bar maximum and Grid_End are clamped to
                    // Grid_Last_Number, so later loops bounded by Grid_End stay within the rows
                    // that the reset covers.
                    if (this.vScrollBar1.Maximum > this.Grid_Last_Number)
                    {
                        this.vScrollBar1.Maximum = this.Grid_Last_Number;
                    }
                    if (this.Grid_End > this.Grid_Last_Number)
                    {
                        this.Grid_End = this.Grid_Last_Number;
                    }
                    // Rebuilds the selection around the clicked cell with the same sequence the
                    // redo and delete handlers use.
                    this.Select_y.Clear();
                    this.Select_x.Clear();
                    this.Fx.Clear();
                    this.Fy.Clear();
                    this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                    this.Select_y.Add(this.Click_Cell_y);
                    this.Select_x.Add(this.Click_Cell_x);
                    this.Fn_Add();
                    for (int i = 0; i < this.Fx.Count; i++)
                    {
                        this.SelectCell[this.Fy[i], this.Fx[i]] = true;
                    }
                    this.Select_y.Clear();
                    this.Select_x.Clear();
                    this.Fx.Clear();
                    this.Fy.Clear();
                    this.Ram_Data_Initial();
                    // The label shows the full path unless the file name is the marker name.
                    if (this.SaveFileName != "TELVARIA.INI")
                    {
                        this.filename.Text = this.SaveFileDir + this.SaveFileName;
                    }
                    this.CompileCheck(false);
                    this.IsInvalidata = true;
                    base.Invalidate();
                }
            }
            catch
            {
                MetroMessageBox.Show(this, "\r\n프로젝트 열기 실행중 문제가 발생하였습니다.", this.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// For a named project the || skips the dialog and saves in place. For a project still
        /// using the marker name, the dialog is shown, and Cancel skips saving.
        /// </summary>
        private void 프로젝트저장ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = this.SaveFileDir;
            dialog.Filter = "CustomFile (*.mpl)|*.mpl|txt (*.txt)|*.txt | All files (*.*)|(*.*)";
            if ((this.SaveFileName != "TELVARIA.INI") || (dialog.ShowDialog() == DialogResult.OK))
            {
                // Only the marker-named case takes the new path from the dialog. The label is
                // updated unless the user picked the marker name itself.
                if (this.SaveFileName == "TELVARIA.INI")
                {
                    this.SaveFileDir = Path.GetDirectoryName(dialog.FileName) + @"\";
                    this.SaveFileName = Path.GetFileName(dialog.FileName);
                    if (this.SaveFileName != "TELVARIA.INI")
                    {
                        this.filename.Text = this.SaveFileDir + this.SaveFileName;
                    }
                }
                // IsChanged is cleared before Option_Save(1) writes the project.
                this.IsChanged = 0;
                this.Option_Save(1);
            }
        }

        /// <summary>
        /// Always asks for a path. Cancel leaves the stored path, IsChanged and the file untouched.
        /// </summary>
        private void 다른이름으로저장ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = this.SaveFileDir;
            dialog.Filter = "CustomFile (*.mpl)|*.mpl|txt (*.txt)|*.txt | All files (*.*)|(*.*)";
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Splits at the last backslash: "C:\a\b.mpl" gives "C:\a\" and "b.mpl". Without a
                // backslash, LastIndexOf gives -1, so the directory is empty and the name is the
                // whole string.
                this.SaveFileDir = dialog.FileName.Remove(dialog.FileName.LastIndexOf(@"\") + 1);
                this.SaveFileName = dialog.FileName.Remove(0, dialog.FileName.LastIndexOf(@"\") + 1);
                if (this.SaveFileName != "TELVARIA.INI")
                {
                    this.filename.Text = this.SaveFileDir + this.SaveFileName;
                }
                this.IsChanged = 0;
                this.Option_Save(1);
            }
        }

        /// <summary>
        /// Cut is copy followed by delete, and it is blocked in monitor mode as a whole, although
        /// copy alone is not.
        /// </summary>
        private void 잘라내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.IsMonitor)
            {
                this.복사CToolStripMenuItem_Click(this.복사CToolStripMenuItem, new EventArgs());
                this.삭제DToolStripMenuItem_Click(this.삭제DToolStripMenuItem, new EventArgs());
                this.IsInvalidata = true;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Fills the Copy lists with every selected cell, each stored as an offset from an anchor
        /// cell. Any exception is swallowed, so the lists may hold only the cells gathered before
        /// it.
        /// </summary>
        private void 복사CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int num;
                // All seven lists are cleared together, so their entries stay paired by index.
                this.CopyX.Clear();
                this.CopyY.Clear();
                this.CopyState.Clear();
                this.CopyName.Clear();
                this.CopySymbol.Clear();
                this.CopyIsUse.Clear();
                this.CopyHeight.Clear();
                int click_Cell_x = this.Click_Cell_x;
                int click_Cell_y = this.Click_Cell_y;
                // Scans the clicked column from the clicked row up to row 0 and keeps the smallest
                // selected row, even if the selection has gaps.
                for (num = this.Click_Cell_y; num >= 0; num--)
                {
                    if (this.SelectCell[num, this.Click_Cell_x])
                    {
                        click_Cell_y = num;
                    }
                }
                // Scans the anchor row left from the clicked column and keeps the smallest
                // selected column. Click (5,3) with rows 2 to 5 of column 3 selected, and columns
                // 1 to 3 of row 2 selected, gives the anchor (2,1).
                for (num = this.Click_Cell_x; num >= 0; num--)
                {
                    if (this.SelectCell[click_Cell_y, num])
                    {
                        click_Cell_x = num;
                    }
                }
                // Cells are gathered in row-major order up to Grid_End. With the anchor at (2,1),
                // a cell at (4,3) is stored as offset (2,2).
                num = 0;
                while (num <= this.Grid_End)
                {
                    for (int i = 0; i < this.Grid_x_Count; i++)
                    {
                        if (this.SelectCell[num, i])
                        {
                            // A state containing "yLine" is stored unchanged only when the cell to
                            // its right is also selected. Otherwise every "yLine" substring is
                            // removed, so a bare "yLine" is stored as "".
                            if (this.Grid_State[num, i].Contains("yLine"))
                            {
                                if (this.SelectCell[num, i + 1])
                                {
                                    this.CopyState.Add(this.Grid_State[num, i]);
                                }
                                else
                                {
                                    this.CopyState.Add(this.Grid_State[num, i].Replace("yLine", ""));
                                }
                            }
                            else
                            {
                                this.CopyState.Add(this.Grid_State[num, i]);
                            }
                            this.CopyY.Add(num - click_Cell_y);
                            this.CopyX.Add(i - click_Cell_x);
                            this.CopyName.Add(this.Grid_Name[num, i]);
                            this.CopySymbol.Add(this.Grid_Symbol[num, i]);
                            this.CopyIsUse.Add(this.IsUse[num, i]);
                            this.CopyHeight.Add(this.Grid_Height_BF[num, i]);
                        }
                    }
                    num++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets linked cells for the seed cells in Select_y/Select_x and writes them to Fy/Fx. If
        /// Select_y is empty, the first read throws and the catch returns before Fy/Fx are cleared,
        /// so they keep their old contents.
        /// </summary>
        public void Fn_Add()
        {
            try
            {
                // num and num2 are the smaller and larger of the first and last seed rows. num3
                // and num4 are the first and last seed columns, taken as they are. FnCkADD uses
                // these four as the seed rectangle.
                int num = this.Select_y[0];
                int num2 = this.Select_y[this.Select_y.Count - 1];
                if (this.Select_y[0] > this.Select_y[this.Select_y.Count - 1])
                {
                    num = this.Select_y[this.Select_y.Count - 1];
                    num2 = this.Select_y[0];
                }
                int num3 = this.Select_x[0];
                int num4 = this.Select_x[this.Select_x.Count - 1];
                this.Fx.Clear();
                this.Fy.Clear();
                // Seeds are treated as a block: each Select_y row is paired with the first
                // Select_x.Count / Select_y.Count columns. A single clicked cell gives one row and
                // one column.
                int num5 = this.Select_x.Count / this.Select_y.Count;
                for (int i = 0; i < this.Select_y.Count; i++)
                {
                    for (int j = 0; j < num5; j++)
                    {
                        int num6;
                        // The "[Fn]" prefix test comes first because such a state also contains
                        // "]". Likewise "]EN" is tested before the plain "]" case. A "[Fn]" cell
                        // adds itself and the run of "FnLine" cells to its right.
                        if (this.Grid_State[this.Select_y[i], this.Select_x[j]].StartsWith("[Fn]"))
                        {
                            this.Fy.Add(this.Select_y[i]);
                            this.Fx.Add(this.Select_x[j]);
                            num6 = this.Select_x[j] + 1;
                            while (num6 < this.Grid_x_Count)
                            {
                                if (!this.Grid_State[this.Select_y[i], num6].StartsWith("FnLine"))
                                {
                                    break;
                                }
                                this.Fy.Add(this.Select_y[i]);
                                this.Fx.Add(num6);
                                num6++;
                            }
                        }
                        else if (this.Grid_State[this.Select_y[i], this.Select_x[j]].StartsWith("FnLine"))
                        {
                            // An "FnLine" cell adds the "FnLine" run from itself rightward. It
                            // then walks left, adding every cell until it has added a "[Fn]" cell
                            // or reached column 0.
                            num6 = this.Select_x[j];
                            while (num6 < this.Grid_x_Count)
                            {
                                if (!this.Grid_State[this.Select_y[i], num6].StartsWith("FnLine"))
                                {
                                    break;
                                }
                                this.Fy.Add(this.Select_y[i]);
                                this.Fx.Add(num6);
                                num6++;
                            }
                            int k = this.Select_x[j] - 1;
                            while (k >= 0)
                            {
                                this.Fy.Add(this.Select_y[i]);
                                this.Fx.Add(k);
                                if (this.Grid_State[this.Select_y[i], k].StartsWith("[Fn]"))
                                {
                                    break;
                                }
                                k--;
                            }
                        }
                        else if (this.Grid_State[this.Select_y[i], this.Select_x[j]].Contains("]EN"))
                        {
                            // An "]EN" cell walks down its column while cells contain "]" but not
                            // "]EN". Only cells outside the seed rectangle are added.
                            int m = this.Select_y[i] + 1;
                            while (m <= this.Grid_End)
                            {
                                if (!this.Grid_State[m, this.Select_x[j]].Contains("]") || this.Grid_State[m, this.Select_x[j]].Contains("]EN"))
                                {
                                    break;
                                }
                                this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, m, this.Select_x[j]);
                                // A "#" cell also adds its left neighbour when that neighbour has
                                // a name and an empty state. "$" does the same for the right
                                // neighbour.
                                if (this.Grid_State[m, this.Select_x[j]].Contains("#") && ((this.Grid_Name[m, this.Select_x[j] - 1] != "") && (this.Grid_State[m, this.Select_x[j] - 1] == "")))
                                {
                                    this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, m, this.Select_x[j] - 1);
                                }
                                if (this.Grid_State[m, this.Select_x[j]].Contains("$") && ((this.Grid_Name[m, this.Select_x[j] + 1] != "") && (this.Grid_State[m, this.Select_x[j] + 1] == "")))
                                {
                                    this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, m, this.Select_x[j] + 1);
                                }
                                m++;
                            }
                        }
                        else if (this.Grid_State[this.Select_y[i], this.Select_x[j]].Contains("]"))
                        {
                            if (this.Grid_State[this.Select_y[i], this.Select_x[j]].Contains("#") && ((this.Grid_Name[this.Select_y[i], this.Select_x[j] - 1] != "") && (this.Grid_State[this.Select_y[i], this.Select_x[j] - 1] == "")))
                            {
                                this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, this.Select_y[i], this.Select_x[j] - 1);
                            }
                            if (this.Grid_State[this.Select_y[i], this.Select_x[j]].Contains("$") && ((this.Grid_Name[this.Select_y[i], this.Select_x[j] + 1] != "") && (this.Grid_State[this.Select_y[i], this.Select_x[j] + 1] == "")))
                            {
                                this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, this.Select_y[i], this.Select_x[j] + 1);
                            }
                            // The other "]" cells walk up, adding cells until one containing "]EN"
                            // has been added. They then walk down while cells contain "]" but not
                            // "]EN", with the same "#" and "$" neighbour checks.
                            int num10 = this.Select_y[i] - 1;
                            while (num10 >= 0)
                            {
                                this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, num10, this.Select_x[j]);
                                if (this.Grid_State[num10, this.Select_x[j]].Contains("]EN"))
                                {
                                    break;
                                }
                                if (this.Grid_State[num10, this.Select_x[j]].Contains("#") && ((this.Grid_Name[num10, this.Select_x[j] - 1] != "") && (this.Grid_State[num10, this.Select_x[j] - 1] == "")))
                                {
                                    this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, num10, this.Select_x[j] - 1);
                                }
                                if (this.Grid_State[num10, this.Select_x[j]].Contains("$") && ((this.Grid_Name[num10, this.Select_x[j] + 1] != "") && (this.Grid_State[num10, this.Select_x[j] + 1] == "")))
                                {
                                    this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, num10, this.Select_x[j] + 1);
                                }
                                num10--;
                            }
                            num10 = this.Select_y[i] + 1;
                            while (num10 <= this.Grid_End)
                            {
                                if (!this.Grid_State[num10, this.Select_x[j]].Contains("]") || this.Grid_State[num10, this.Select_x[j]].Contains("]EN"))
                                {
                                    break;
                                }
                                this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, num10, this.Select_x[j]);
                                if (this.Grid_State[num10, this.Select_x[j]].Contains("#") && ((this.Grid_Name[num10, this.Select_x[j] - 1] != "") && (this.Grid_State[num10, this.Select_x[j] - 1] == "")))
                                {
                                    this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, num10, this.Select_x[j] - 1);
                                }
                                if (this.Grid_State[num10, this.Select_x[j]].Contains("$") && ((this.Grid_Name[num10, this.Select_x[j] + 1] != "") && (this.Grid_State[num10, this.Select_x[j] + 1] == "")))
                                {
                                    this.FnCkADD(this.Fy, this.Fx, num, num2, num3, num4, num10, this.Select_x[j] + 1);
                                }
                                num10++;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds (nY, nX) to Fy/Fx only when it lies outside the inclusive rectangle Y1..Y2, X1..X2.
        /// With rows 3 to 5 and columns 2 to 4, (4,3) is skipped and (6,3) is added. Duplicates are
        /// not filtered.
        /// </summary>
        private void FnCkADD(List<int> _Fy, List<int> _Fx, int Y1, int Y2, int X1, int X2, int nY, int nX)
        {
            if (((nY < Y1) || (nY > Y2)) || ((nX < X1) || (nX > X2)))
            {
                this.Fy.Add(nY);
                this.Fx.Add(nX);
            }
        }

        /// <summary>
        /// Unlike Fn_Add, this pairs Select_y[i] with Select_x[i] one to one, and it filters
        /// against the SelectCell mask instead of a rectangle. It empties both seed lists when
        /// done, so callers only read Fy/Fx afterwards.
        /// </summary>
        private void Func_Add()
        {
            List<int> _Fy = new List<int>();
            List<int> _Fx = new List<int>();
            for (int i = 0; i < this.Select_y.Count; i++)
            {
                _Fy.Clear();
                _Fx.Clear();
                // An "]EN" seed adds itself and then walks down its column while cells contain "]"
                // but not "]EN", including qualifying "#" and "$" neighbours.
                if (this.Grid_State[this.Select_y[i], this.Select_x[i]].Contains("]EN"))
                {
                    this.FuncCkADD(_Fy, _Fx, this.Select_y[i], this.Select_x[i]);
                    for (int j = this.Select_y[i] + 1; j <= this.Grid_End; j++)
                    {
                        if (!this.Grid_State[j, this.Select_x[i]].Contains("]") || this.Grid_State[j, this.Select_x[i]].Contains("]EN"))
                        {
                            break;
                        }
                        this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i]);
                        if (this.Grid_State[j, this.Select_x[i]].Contains("#") && ((this.Grid_Name[j, this.Select_x[i] - 1] != "") && (this.Grid_State[j, this.Select_x[i] - 1] == "")))
                        {
                            this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i] - 1);
                        }
                        if (this.Grid_State[j, this.Select_x[i]].Contains("$") && ((this.Grid_Name[j, this.Select_x[i] + 1] != "") && (this.Grid_State[j, this.Select_x[i] + 1] == "")))
                        {
                            this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i] + 1);
                        }
                    }
                }
                else if (this.Grid_State[this.Select_y[i], this.Select_x[i]].Contains("]"))
                {
                    // Other "]" seeds add themselves and their qualifying "#" and "$" neighbours
                    // before walking the column.
                    this.FuncCkADD(_Fy, _Fx, this.Select_y[i], this.Select_x[i]);
                    if (this.Grid_State[this.Select_y[i], this.Select_x[i]].Contains("#") && ((this.Grid_Name[this.Select_y[i], this.Select_x[i] - 1] != "") && (this.Grid_State[this.Select_y[i], this.Select_x[i] - 1] == "")))
                    {
                        this.FuncCkADD(_Fy, _Fx, this.Select_y[i], this.Select_x[i] - 1);
                    }
                    if (this.Grid_State[this.Select_y[i], this.Select_x[i]].Contains("$") && ((this.Grid_Name[this.Select_y[i], this.Select_x[i] + 1] != "") && (this.Grid_State[this.Select_y[i], this.Select_x[i] + 1] == "")))
                    {
                        this.FuncCkADD(_Fy, _Fx, this.Select_y[i], this.Select_x[i] + 1);
                    }
                    bool flag = false;
                    // The upward walk stops without adding when it meets a selected cell. A cell
                    // containing "]EN" is added and then ends the walk.
                    for (int j = this.Select_y[i] - 1; j >= 0; j--)
                    {
                        if (this.SelectCell[j, this.Select_x[i]])
                        {
                            flag = true;
                            break;
                        }
                        this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i]);
                        if (this.Grid_State[j, this.Select_x[i]].Contains("]EN"))
                        {
                            break;
                        }
                        if (this.Grid_State[j, this.Select_x[i]].Contains("#") && ((this.Grid_Name[j, this.Select_x[i] - 1] != "") && (this.Grid_State[j, this.Select_x[i] - 1] == "")))
                        {
                            this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i] - 1);
                        }
                        if (this.Grid_State[j, this.Select_x[i]].Contains("$") && ((this.Grid_Name[j, this.Select_x[i] + 1] != "") && (this.Grid_State[j, this.Select_x[i] + 1] == "")))
                        {
                            this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i] + 1);
                        }
                    }
                    // Meeting a selected cell above also skips the downward walk, so a column
                    // already reached from a selected cell is walked only once.
                    if (!flag)
                    {
                        for (int j = this.Select_y[i] + 1; j <= this.Grid_End; j++)
                        {
                            if (!this.Grid_State[j, this.Select_x[i]].Contains("]") || this.Grid_State[j, this.Select_x[i]].Contains("]EN"))
                            {
                                break;
                            }
                            this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i]);
                            if (this.Grid_State[j, this.Select_x[i]].Contains("#") && ((this.Grid_Name[j, this.Select_x[i] - 1] != "") && (this.Grid_State[j, this.Select_x[i] - 1] == "")))
                            {
                                this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i] - 1);
                            }
                            if (this.Grid_State[j, this.Select_x[i]].Contains("$") && ((this.Grid_Name[j, this.Select_x[i] + 1] != "") && (this.Grid_State[j, this.Select_x[i] + 1] == "")))
                            {
                                this.FuncCkADD(_Fy, _Fx, j, this.Select_x[i] + 1);
                            }
                        }
                    }
                }
                this.Fy.AddRange(_Fy);
                this.Fx.AddRange(_Fx);
            }
            this.Select_x.Clear();
            this.Select_y.Clear();
        }

        /// <summary>
        /// Adds the cell to Fy/Fx only when SelectCell does not already mark it, so selected cells
        /// are never listed twice through this path.
        /// </summary>
        private void FuncCkADD(List<int> _Fy, List<int> _Fx, int nY, int nX)
        {
            if (!this.SelectCell[nY, nX])
            {
                this.Fy.Add(nY);
                this.Fx.Add(nX);
            }
        }

        /// <summary>
        /// Deletes the selected cells and records undo entries for them, but only outside monitor
        /// mode.
        /// </summary>
        private void 삭제DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.IsMonitor)
            {
                bool flag = false;
                // list holds columns and list2 holds rows of the selected cells, in row-major
                // order up to Grid_End.
                List<int> list = new List<int>();
                List<int> list2 = new List<int>();
                int num = 0;
                while (num <= this.Grid_End)
                {
                    for (int i = 0; i < this.Grid_x_Count; i++)
                    {
                        if (this.SelectCell[num, i])
                        {
                            list.Add(i);
                            list2.Add(num);
                            // If no selected cell has a state or a name, the flag stays false, and
                            // the grid, undo ring and selection are all left unchanged.
                            if ((!flag && (this.Grid_State[num, i] != "")) || (this.Grid_Name[num, i] != ""))
                            {
                                flag = true;
                            }
                        }
                    }
                    num++;
                }
                if (flag)
                {
                    for (int k = 0; k < list2.Count; k++)
                    {
                        // Each cell is recorded as a kind 3 ring entry of length 1 before it is
                        // cleared.
                        this.Undo(3, list[k], list2[k], 1);
                        // A bare "yLine" is cleared. A state containing "yLine" plus more becomes
                        // a bare "yLine" unless the cell to its right in the same row is also
                        // being deleted, in which case it is cleared.
                        if (this.Grid_State[list2[k], list[k]].Contains("yLine"))
                        {
                            if (this.Grid_State[list2[k], list[k]] == "yLine")
                            {
                                this.Grid_State[list2[k], list[k]] = "";
                            }
                            else
                            {
                                bool flag2 = false;
                                for (int m = 0; m < list2.Count; m++)
                                {
                                    if ((list2[k] == list2[m]) && ((list[k] + 1) == list[m]))
                                    {
                                        flag2 = true;
                                        break;
                                    }
                                }
                                if (!flag2)
                                {
                                    this.Grid_State[list2[k], list[k]] = "yLine";
                                }
                                else
                                {
                                    this.Grid_State[list2[k], list[k]] = "";
                                }
                            }
                        }
                        else
                        {
                            this.Grid_State[list2[k], list[k]] = "";
                        }
                        // A cell that held a name is checked again once it is emptied.
                        bool named = this.Grid_Name[list2[k], list[k]] != "";
                        this.Grid_Name[list2[k], list[k]] = "";
                        this.Grid_Symbol[list2[k], list[k]] = "";
                        this.Grid_Height_BF[list2[k], list[k]] = this.Grid_Default_Height;
                        if (named)
                        {
                            this.Point_Name_Change(list2[k], list[k], "CHECK");
                        }
                    }
                    // Rewrites the length of the entries just recorded, in the slots just below
                    // Undo_Index, to the cell count. With 3 cells, the three slots below the index
                    // each get 3, which the redo handler reads as the group size.
                    for (int k = 0; k < list2.Count; k++)
                    {
                        this.UndoLength[this.Undo_Index - 1 - k] = list2.Count;
                    }
                    // A second set of kind 3 entries is recorded after clearing, holding the
                    // emptied cells, and is grouped the same way.
                    for (int k = 0; k < list2.Count; k++)
                    {
                        this.Undo(3, list[k], list2[k], 1);
                    }
                    for (int k = 0; k < list2.Count; k++)
                    {
                        this.UndoLength[this.Undo_Index - 1 - k] = list2.Count;
                    }
                    this.Select_y.Clear();
                    this.Select_x.Clear();
                    this.Fx.Clear();
                    this.Fy.Clear();
                    // Resets the selection to the clicked cell plus the cells Fn_Add links to it.
                    this.SelectCell = new bool[this.Grid_Last_Number + 20, this.Grid_x_Max + 2];
                    this.SelectCell[this.Click_Cell_y, this.Click_Cell_x] = true;
                    this.Select_y.Add(this.Click_Cell_y);
                    this.Select_x.Add(this.Click_Cell_x);
                    this.Fn_Add();
                    for (int k = 0; k < this.Fx.Count; k++)
                    {
                        this.SelectCell[this.Fy[k], this.Fx[k]] = true;
                    }
                    this.Select_y.Clear();
                    this.Select_x.Clear();
                    this.Fx.Clear();
                    this.Fy.Clear();
                    // The edit marks the project as changed. Setting Redo_Cnt to 0 makes the redo
                    // handler return at its first check.
                    this.IsChanged = 1;
                    this.Redo_Cnt = 0;
                    this.IsInvalidata = true;
                    base.Invalidate();
                }
            }
        }
    }
}
