/*
 * Moves the selected cells of the grid one step in any of four directions, sizes and names single
 * cells, and records and replays edits for undo. The grid is a set of parallel two-dimensional
 * arrays indexed [row, column] (Grid_State, Grid_Name, Grid_Symbol, Grid_Height_BF, IsUse,
 * SelectCell), and every method here reads and writes them in place. Each move empties
 * Select_x/Select_y and Fx/Fy, gathers positions, calls Func_Add, then edits the arrays and writes
 * undo entries through Undo. Undo entries sit in parallel arrays used as a ring of 100000 slots
 * with Undo_Index as the next free slot. The undo menu handler walks Undo_Index back through the
 * ring, using UndoLength to know how many entries make up one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region Tool

        /// <summary>
        /// Takes the control that lost focus off the form's Controls collection, so it is gone once
        /// focus leaves it.
        /// </summary>
        void Grid_Name_Text_LostFocus(object sender, EventArgs e)
        {
            this.Controls.Remove((Control)sender);
        }

        /// <summary>
        /// Leaves the sender on the form but hides it and empties its text, so it starts blank the
        /// next time it is shown.
        /// </summary>
        void SFn_LostFocus(object sender, EventArgs e)
        {
            ((Control)sender).Visible = false;
            ((Control)sender).Text = "";
        }

        #region 방향키 이동 방식
        //MainPage의 방향키 이동방식을 설정하는 모든 함수들을 모았습니다.

        public bool CellMoveLeft()
        {
            // Shifts every selected cell one column left and returns true, or returns false with
            // the grid untouched when any selected cell is already in column 0. ex/ey hold the
            // selected source cells and tx/ty the unselected cells that will be overwritten; both
            // lists keep scan order.
            List<int> ex = new List<int>();
            List<int> ey = new List<int>();
            List<int> tx = new List<int>();
            List<int> ty = new List<int>();

            // These lists are shared with other handlers, so they are emptied before this move
            // fills them.
            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();
            // Rows are scanned top to bottom and columns left to right, so within a row ex grows
            // by column. With selected cells at columns 3 and 4, column 3 is copied into 2 and
            // cleared before column 4 is copied into 3; scanning right to left would overwrite
            // column 3 before it was copied.
            for (int y = 0; y <= Grid_End; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {
                    if (SelectCell[y, x])
                    {
                        // This return comes before Func_Add and before any Undo call, so a refused
                        // move writes no undo entry at all.
                        if (x == 0)
                        {
                            return false;
                        }
                        ex.Add(x);
                        ey.Add(y);
                    }
                    else if (x < Grid_x_Count - 1 && SelectCell[y, x + 1])
                    {
                        // This unselected cell sits just left of a selected one and will receive
                        // its contents. If its state holds "]" its position goes to
                        // Select_x/Select_y for Func_Add; otherwise it is only snapshotted and
                        // then overwritten.
                        if (Grid_State[y, x].Contains("]"))
                        {
                            Select_y.Add(y);
                            Select_x.Add(x);

                        }
                        else
                        {
                            tx.Add(x);
                            ty.Add(y);
                        }
                    }
                }
            }
            // Func_Add runs on the positions gathered in Select_x/Select_y, and every cell then
            // listed in Fx/Fy is blanked below.
            Func_Add();
            // undoCnt counts the entries of the pre-move snapshot; each Undo call here records
            // exactly one entry because Length is 1.
            int undoCnt = 0;

            // Each Fx/Fy cell is snapshotted before it is blanked and reset to
            // Grid_Default_Height, so undo can bring it back.
            for (int i = 0; i < Fy.Count; i++)
            {
                Undo(3, Fx[i], Fy[i], 1);
                undoCnt++;
                Grid_State[Fy[i], Fx[i]] = "";
                Grid_Name[Fy[i], Fx[i]] = "";
                Grid_Symbol[Fy[i], Fx[i]] = "";
                Grid_Height_BF[Fy[i], Fx[i]] = Grid_Default_Height;
            }
            // Target cells are only recorded here; their contents are replaced in the next loop
            // when the selected cells land on them.
            for (int i = 0; i < ty.Count; i++)
            {
                Undo(3, tx[i], ty[i], 1);
                undoCnt++;
            }
            // Record the source cell, copy its four arrays one column left, then blank the source
            // and move the selection flag along with it.
            for (int i = 0; i < ey.Count; i++)
            {
                Undo(3, ex[i], ey[i], 1);
                undoCnt++;
                Grid_State[ey[i], ex[i] - 1] = Grid_State[ey[i], ex[i]];
                Grid_Name[ey[i], ex[i] - 1] = Grid_Name[ey[i], ex[i]];
                Grid_Symbol[ey[i], ex[i] - 1] = Grid_Symbol[ey[i], ex[i]];
                Grid_Height_BF[ey[i], ex[i] - 1] = Grid_Height_BF[ey[i], ex[i]];
                Grid_State[ey[i], ex[i]] = "";
                Grid_Name[ey[i], ex[i]] = "";
                Grid_Symbol[ey[i], ex[i]] = "";
                Grid_Height_BF[ey[i], ex[i]] = Grid_Default_Height;
                SelectCell[ey[i], ex[i] - 1] = true;
                SelectCell[ey[i], ex[i]] = false;
            }
            // Undo wrote Length 1 into each of these entries; this rewrites the last undoCnt slots
            // so every entry of the pre-move snapshot reports the size of the whole step.
            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;
            // After Point_Name_Change runs with "CHECK" on each touched position, the same
            // positions are recorded again in the order targets, sources, cleared cells, giving a
            // second snapshot of the same size. The undo handler skips the newest step and
            // restores the one before it, so this post-move snapshot is what undo steps over to
            // reach the pre-move one.
            for (int i = 0; i < ty.Count; i++)
            {
                Point_Name_Change(ty[i], tx[i], "CHECK");
                Undo(3, tx[i], ty[i], 1);
            }

            for (int i = 0; i < ey.Count; i++)
            {
                Point_Name_Change(ey[i], ex[i], "CHECK");
                Undo(3, ex[i], ey[i], 1);
            }
            for (int i = 0; i < Fy.Count; i++)
            {
                Point_Name_Change(Fy[i], Fx[i], "CHECK");
                Undo(3, Fx[i], Fy[i], 1);
            }
            // Both snapshots must report the same length. With two moved cells and one target,
            // entries 10 to 12 form the pre-move snapshot and 13 to 15 the post-move one, leaving
            // Undo_Index at 16. Undo then reads UndoLength[15] = 3, drops back to 13 and restores
            // entries 12, 11 and 10.
            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;
            Fy.Clear();
            Fx.Clear();
            Select_x.Clear();
            Select_y.Clear();
            // IsChanged is set only when a move completes; the early false return leaves it alone.
            IsChanged = 1;
            return true;
        }

        public bool CellMoveRight()
        {
            // Mirrors CellMoveLeft toward higher columns. It returns false when a selected cell is
            // already in the last column; otherwise it shifts each selected cell one column right
            // and writes the same pair of equal-sized undo snapshots.
            List<int> ex = new List<int>();
            List<int> ey = new List<int>();
            List<int> tx = new List<int>();
            List<int> ty = new List<int>();

            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();

            for (int y = 0; y <= Grid_End; y++)
            {
                // Columns are scanned right to left, so of selected cells at columns 4 and 5,
                // column 5 moves into 6 before column 4 moves into 5.
                for (int x = Grid_x_Count - 1; x >= 0; x--)
                {
                    if (SelectCell[y, x])
                    {
                        if (x == Grid_x_Count - 1)
                        {
                            return false;
                        }
                        ex.Add(x);
                        ey.Add(y);
                    }
                    else if (x > 0 && SelectCell[y, x - 1])
                    {
                        // The target lies to the right of a selected cell; here a "[" in its
                        // state, not "]", routes it through Func_Add.
                        if (Grid_State[y, x].Contains("["))
                        {
                            Select_y.Add(y);
                            Select_x.Add(x);

                        }
                        else
                        {
                            tx.Add(x);
                            ty.Add(y);
                        }
                    }
                }
            }
            Func_Add();
            int undoCnt = 0;

            for (int i = 0; i < Fy.Count; i++)
            {
                Undo(3, Fx[i], Fy[i], 1);
                undoCnt++;
                Grid_State[Fy[i], Fx[i]] = "";
                Grid_Name[Fy[i], Fx[i]] = "";
                Grid_Symbol[Fy[i], Fx[i]] = "";
                Grid_Height_BF[Fy[i], Fx[i]] = Grid_Default_Height;
            }
            for (int i = 0; i < ty.Count; i++)
            {
                Undo(3, tx[i], ty[i], 1);
                undoCnt++;
            }
            for (int i = 0; i < ey.Count; i++)
            {
                Undo(3, ex[i], ey[i], 1);
                undoCnt++;

                // The destination is one column to the right; the source is blanked after its
                // values are copied.
                Grid_State[ey[i], ex[i] + 1] = Grid_State[ey[i], ex[i]];
                Grid_Name[ey[i], ex[i] + 1] = Grid_Name[ey[i], ex[i]];
                Grid_Symbol[ey[i], ex[i] + 1] = Grid_Symbol[ey[i], ex[i]];
                Grid_Height_BF[ey[i], ex[i] + 1] = Grid_Height_BF[ey[i], ex[i]];
                Grid_State[ey[i], ex[i]] = "";
                Grid_Name[ey[i], ex[i]] = "";
                Grid_Symbol[ey[i], ex[i]] = "";
                Grid_Height_BF[ey[i], ex[i]] = Grid_Default_Height;
                SelectCell[ey[i], ex[i] + 1] = true;
                SelectCell[ey[i], ex[i]] = false;
            }

            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;
            for (int i = 0; i < ty.Count; i++)
            {
                Point_Name_Change(ty[i], tx[i], "CHECK");
                Undo(3, tx[i], ty[i], 1);
            }

            for (int i = 0; i < ey.Count; i++)
            {
                Point_Name_Change(ey[i], ex[i], "CHECK");
                Undo(3, ex[i], ey[i], 1);
            }
            for (int i = 0; i < Fy.Count; i++)
            {
                Point_Name_Change(Fy[i], Fx[i], "CHECK");
                Undo(3, Fx[i], Fy[i], 1);
            }
            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;

            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();
            IsChanged = 1;
            return true;
        }

        public bool CellMoveUp()
        {
            // Moves each selected cell up one row, returning false if any selected cell is in row
            // 0. Rows are scanned top to bottom, so a selected cell at row 5 lands in row 4 before
            // the one at row 6 lands in row 5.
            List<int> ex = new List<int>();
            List<int> ey = new List<int>();
            List<int> tx = new List<int>();
            List<int> ty = new List<int>();

            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();

            for (int y = 0; y <= Grid_End; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {
                    if (SelectCell[y, x])
                    {
                        if (y == 0)
                        {
                            return false;
                        }
                        ex.Add(x);
                        ey.Add(y);
                    }
                    else if (y < Grid_Last_Number && SelectCell[y + 1, x])
                    {
                        // The target is the unselected cell directly above a selected one; the row
                        // below is looked at only while y is less than Grid_Last_Number.
                        if (Grid_State[y, x].Contains("["))
                        {
                            Select_y.Add(y);
                            Select_x.Add(x);

                        }
                        else
                        {
                            tx.Add(x);
                            ty.Add(y);
                        }
                    }
                }
            }
            Func_Add();
            int undoCnt = 0;

            for (int i = 0; i < Fy.Count; i++)
            {
                Undo(3, Fx[i], Fy[i], 1);
                undoCnt++;
                Grid_State[Fy[i], Fx[i]] = "";
                Grid_Name[Fy[i], Fx[i]] = "";
                Grid_Symbol[Fy[i], Fx[i]] = "";
                Grid_Height_BF[Fy[i], Fx[i]] = Grid_Default_Height;
            }
            for (int i = 0; i < ty.Count; i++)
            {
                Undo(3, tx[i], ty[i], 1);
                undoCnt++;
            }
            for (int i = 0; i < ey.Count; i++)
            {
                Undo(3, ex[i], ey[i], 1);
                undoCnt++;

                // The destination is the row above; the source row's cell is then reset to empty
                // and default height.
                Grid_State[ey[i] - 1, ex[i]] = Grid_State[ey[i], ex[i]];
                Grid_Name[ey[i] - 1, ex[i]] = Grid_Name[ey[i], ex[i]];
                Grid_Symbol[ey[i] - 1, ex[i]] = Grid_Symbol[ey[i], ex[i]];
                Grid_Height_BF[ey[i] - 1, ex[i]] = Grid_Height_BF[ey[i], ex[i]];
                Grid_State[ey[i], ex[i]] = "";
                Grid_Name[ey[i], ex[i]] = "";
                Grid_Symbol[ey[i], ex[i]] = "";
                Grid_Height_BF[ey[i], ex[i]] = Grid_Default_Height;
                SelectCell[ey[i] - 1, ex[i]] = true;
                SelectCell[ey[i], ex[i]] = false;
            }

            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;
            for (int i = 0; i < ty.Count; i++)
            {
                Point_Name_Change(ty[i], tx[i], "CHECK");
                Undo(3, tx[i], ty[i], 1);
            }

            for (int i = 0; i < ey.Count; i++)
            {
                Point_Name_Change(ey[i], ex[i], "CHECK");
                Undo(3, ex[i], ey[i], 1);
            }
            for (int i = 0; i < Fy.Count; i++)
            {
                Point_Name_Change(Fy[i], Fx[i], "CHECK");
                Undo(3, Fx[i], Fy[i], 1);
            }
            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;

            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();
            IsChanged = 1;
            return true;
        }
        public bool CellMoveDown()
        {
            // Moves each selected cell down one row, refusing with false when one sits at row
            // Grid_Last_Number. Rows are scanned from Grid_End upward, so lower cells move first
            // and no cell is overwritten before it has been copied.
            List<int> ex = new List<int>();
            List<int> ey = new List<int>();
            List<int> tx = new List<int>();
            List<int> ty = new List<int>();

            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();

            for (int y = Grid_End; y >= 0; y--)
            {
                for (int x = Grid_x_Count - 1; x >= 0; x--)
                {
                    if (SelectCell[y, x])
                    {
                        if (y == Grid_Last_Number)
                        {
                            return false;
                        }
                        ex.Add(x);
                        ey.Add(y);
                    }
                    else if (y > 0 && SelectCell[y - 1, x])
                    {
                        // The target is directly below a selected cell; a "[" in its state sends
                        // it to Func_Add.
                        if (Grid_State[y, x].Contains("["))
                        {
                            Select_y.Add(y);
                            Select_x.Add(x);

                        }
                        else
                        {
                            tx.Add(x);
                            ty.Add(y);
                        }
                    }
                }
            }
            Func_Add();
            int undoCnt = 0;

            for (int i = 0; i < Fy.Count; i++)
            {
                Undo(3, Fx[i], Fy[i], 1);
                undoCnt++;
                Grid_State[Fy[i], Fx[i]] = "";
                Grid_Name[Fy[i], Fx[i]] = "";
                Grid_Symbol[Fy[i], Fx[i]] = "";
                Grid_Height_BF[Fy[i], Fx[i]] = Grid_Default_Height;
            }
            for (int i = 0; i < ty.Count; i++)
            {
                Undo(3, tx[i], ty[i], 1);
                undoCnt++;
            }
            for (int i = 0; i < ey.Count; i++)
            {
                Undo(3, ex[i], ey[i], 1);
                undoCnt++;
                // The destination is the row below; the source is blanked after the copy, as in
                // the other directions.
                Grid_State[ey[i] + 1, ex[i]] = Grid_State[ey[i], ex[i]];
                Grid_Name[ey[i] + 1, ex[i]] = Grid_Name[ey[i], ex[i]];
                Grid_Symbol[ey[i] + 1, ex[i]] = Grid_Symbol[ey[i], ex[i]];
                Grid_Height_BF[ey[i] + 1, ex[i]] = Grid_Height_BF[ey[i], ex[i]];
                Grid_State[ey[i], ex[i]] = "";
                Grid_Name[ey[i], ex[i]] = "";
                Grid_Symbol[ey[i], ex[i]] = "";
                Grid_Height_BF[ey[i], ex[i]] = Grid_Default_Height;
                SelectCell[ey[i] + 1, ex[i]] = true;
                SelectCell[ey[i], ex[i]] = false;
            }

            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;
            for (int i = 0; i < ty.Count; i++)
            {
                Point_Name_Change(ty[i], tx[i], "CHECK");
                Undo(3, tx[i], ty[i], 1);
            }

            for (int i = 0; i < ey.Count; i++)
            {
                Point_Name_Change(ey[i], ex[i], "CHECK");
                Undo(3, ex[i], ey[i], 1);
            }
            for (int i = 0; i < Fy.Count; i++)
            {
                Point_Name_Change(Fy[i], Fx[i], "CHECK");
                Undo(3, Fx[i], Fy[i], 1);
            }
            for (int i = 0; i < undoCnt; i++) UndoLength[Undo_Index - 1 - i] = undoCnt;

            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();
            IsChanged = 1;
            return true;
        }
        #endregion

        /// <summary>
        /// Recomputes Grid_Height_BF for one cell from the measured heights of its name and its
        /// symbol. It reads Grid_State[y, x + 1], so x must be below the last column index of the
        /// arrays. The name measurement is kept in the shared StringSize field; the symbol one
        /// stays local.
        /// </summary>
        public void CellHeightResize(int y, int x)//셀 크기 자동 조정함수
        {
            Grid_Height_BF[y, x] = Grid_Default_Height;
            SizeF StringSize2 = new SizeF();

            // When the right neighbour's state holds "#" or the left neighbour's holds "$", text
            // is measured 5 units narrower than Grid_Width, so it wraps sooner and can come out
            // taller.
            if (Grid_State[y, x + 1].Contains("#") || (x > 0 && Grid_State[y, x - 1].Contains("$")))
            {
                StringSize = GridBox.MeasureString(Grid_Name[y, x], Grid_Font, new SizeF(Grid_Width - 5, 1200));
                StringSize2 = GridBox.MeasureString(Grid_Symbol[y, x], Grid_Font, new SizeF(Grid_Width - 5, 1200));
            }
            else
            {
                // Names starting with "//" use the int-width overload, a maximum width of 1200
                // instead of Grid_Width, so they wrap far less.
                if(!Grid_Name[y,x].StartsWith("//"))
                    StringSize = GridBox.MeasureString(Grid_Name[y, x], Grid_Font, new SizeF(Grid_Width, 1200));
                else
                    StringSize = GridBox.MeasureString(Grid_Name[y, x], Grid_Font, 1200);
                StringSize2 = GridBox.MeasureString(Grid_Symbol[y, x], Grid_Font, new SizeF(Grid_Width, 1200));
            }
            // Name and symbol are stacked, so the needed height is the sum of both measured
            // heights, truncated to int.
            int height =(int)(StringSize.Height + StringSize2.Height);


            // Cells whose state holds "[" reserve an extra 35 plus one font line; others reserve
            // two font lines. With Grid_Default_Height 60 and a font height of 15, a plain cell
            // measuring 40 (not below 30) becomes 70, and one measuring 20 stays 60, or becomes 90
            // if its Grid_Comp is non-empty. A short "[" cell keeps the default even with
            // Grid_Comp set, because the else-if chain stops at its branch.
            if (Grid_State[y, x].Contains("["))
            {
                if (!(height < Grid_Default_Height - 35 - Grid_Font.Height)) Grid_Height_BF[y, x] = height + 35 + Grid_Font.Height;
            }
            else if (!(height < Grid_Default_Height - Grid_Font.Height * 2)) Grid_Height_BF[y, x] = height + Grid_Font.Height * 2;
            else if (Grid_Comp[y, x] != "") Grid_Height_BF[y, x] = Grid_Default_Height + Grid_Font.Height * 2;
        }

        /// <summary>
        /// Keeps a cell's name and symbol in step using Symbol_Address and Symbol as parallel lists
        /// that share indices. Lookups run in order: the name as an address, the name as a symbol,
        /// then the existing symbol as a symbol; the first hit wins.
        /// </summary>
        public void SymbolCheck(int y, int x)//Symbol명 자동 변화함수
        {
            // An empty name always clears the symbol. The address test compares the uppercased
            // name exactly, so it matches only entries stored in uppercase in Symbol_Address.
            if (Grid_Name[y, x] == "")
                Grid_Symbol[y, x] = "";
            else if (Symbol_Address.Contains(Grid_Name[y, x].ToUpper()))
                Grid_Symbol[y, x] = Symbol[Symbol_Address.IndexOf(Grid_Name[y, x].ToUpper())];
            else
            {
                // A name equal to a symbol, ignoring case, is replaced by that symbol's address.
                // With Symbol[2] = "Pump" and Symbol_Address[2] = "X1", typing "pump" leaves name
                // "X1" and symbol "Pump".
                for (int i = 0; i < Symbol.Count; i++)
                {
                    if (Symbol[i].ToUpper() == Grid_Name[y, x].ToUpper())
                    {
                        Grid_Name[y, x] = Symbol_Address[i];
                        Grid_Symbol[y, x] = Symbol[i];
                        return;
                    }
                }
                // If the name matched nothing, the symbol already in the cell is looked up, and on
                // a hit the name is rewritten to its address while the symbol is kept.
                for (int i = 0; i < Symbol.Count; i++)
                {
                    if (Symbol[i].ToUpper() == Grid_Symbol[y, x].ToUpper())
                    {
                        Grid_Name[y, x] = Symbol_Address[i];
                        return;
                    }
                }
                // With no match at all, the name stays as typed and the symbol is dropped.
                Grid_Symbol[y, x] = "";
            }
        }
        #region Undo방식
        /// <summary>
        /// Appends Length entries to the undo ring, one per cell, walking left from Posx: entry i
        /// snapshots the cell at column Posx - i in row Posy. Commands 3, 4 and 5 store the same
        /// full snapshot and differ only in the code the undo handler dispatches on. Command 1
        /// stores only Grid_State, and command 2 only the name and height. Every entry gets the
        /// same Length, which callers may overwrite afterwards.
        /// </summary>
        public void Undo(int Command, int Posx, int Posy, int Length)//MainPage의 실행방식을 나타내는 함수이다. 
        {
            // Every recorded edit drops the redo steps, so a redo never replays entries it wrote.
            Redo_Cnt = 0;
            for (int i = 0; i < Length; i++)
            {
                // The index wraps to 0 before writing once it reaches 100000, so slots run from 0
                // to 99999 and the oldest entries are overwritten first.
                if (Undo_Index == 100000)
                {
                    Undo_Index = 0;
                }
                if (Command == 1)
                {
                    UndoCMD[Undo_Index] = 1;
                    UndoLength[Undo_Index] = Length;
                    UndoPosX[Undo_Index] = Posx - i;
                    UndoPosY[Undo_Index] = Posy;
                    UndoGridCMD[Undo_Index] = Grid_State[Posy, Posx - i];
                    UndoIsUse[Undo_Index] = IsUse[Posy, Posx];
                    Undo_Index++;
                }
                else if (Command == 2)
                {
                    UndoCMD[Undo_Index] = 2;
                    UndoLength[Undo_Index] = Length;
                    UndoPosX[Undo_Index] = Posx - i;
                    UndoPosY[Undo_Index] = Posy;
                    UndoIsUse[Undo_Index] = IsUse[Posy, Posx];
                    UndoGridText[Undo_Index] = Grid_Name[Posy, Posx - i];
                    UndoGridHeight[Undo_Index] = Grid_Height_BF[Posy, Posx - i];
                    Undo_Index++;
                }
                else if (Command == 3)
                {
                    UndoCMD[Undo_Index] = 3;
                    UndoLength[Undo_Index] = Length;
                    UndoPosX[Undo_Index] = Posx - i;
                    UndoPosY[Undo_Index] = Posy;
                    UndoGridCMD[Undo_Index] = Grid_State[Posy, Posx - i];
                    UndoGridText[Undo_Index] = Grid_Name[Posy, Posx - i];
                    UndoGridSymbol[Undo_Index] = Grid_Symbol[Posy, Posx - i];
                    UndoIsUse[Undo_Index] = IsUse[Posy, Posx - i];
                    UndoGridHeight[Undo_Index] = Grid_Height_BF[Posy, Posx - i];
                    Undo_Index++;
                }
                else if(Command == 4)
                {
                    UndoCMD[Undo_Index] = 4;
                    UndoLength[Undo_Index] = Length;
                    UndoPosX[Undo_Index] = Posx - i;
                    UndoPosY[Undo_Index] = Posy;
                    UndoGridCMD[Undo_Index] = Grid_State[Posy, Posx - i];
                    UndoGridText[Undo_Index] = Grid_Name[Posy, Posx - i];
                    UndoGridSymbol[Undo_Index] = Grid_Symbol[Posy, Posx - i];
                    UndoIsUse[Undo_Index] = IsUse[Posy, Posx - i];
                    UndoGridHeight[Undo_Index] = Grid_Height_BF[Posy, Posx - i];
                    Undo_Index++;
                }
                else if(Command ==5)
                {
                    UndoCMD[Undo_Index] = 5;
                    UndoLength[Undo_Index] = Length;
                    UndoPosX[Undo_Index] = Posx - i;
                    UndoPosY[Undo_Index] = Posy;
                    UndoGridCMD[Undo_Index] = Grid_State[Posy, Posx - i];
                    UndoGridText[Undo_Index] = Grid_Name[Posy, Posx - i];
                    UndoGridSymbol[Undo_Index] = Grid_Symbol[Posy, Posx - i];
                    UndoIsUse[Undo_Index] = IsUse[Posy, Posx - i];
                    UndoGridHeight[Undo_Index] = Grid_Height_BF[Posy, Posx - i];
                    Undo_Index++;
                }
            }
        }

        #endregion


        /// <summary>
        /// Undoes one step. Undo_Index is first moved back past the newest step, using that step's
        /// UndoLength, and the step before it is then restored according to its command code. After
        /// that, the selection is rebuilt around the clicked cell and the form repaints.
        /// </summary>
        private void 실행취소ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Index 0 means no entry lies before the cursor, so nothing is undone.
            if (Undo_Index == 0)
                return;
            int Length = 0;
            Length = UndoLength[Undo_Index == 0 ? 99999 : Undo_Index - 1];

            // The newest step is skipped rather than restored. Moves write a post-move snapshot of
            // the same length after the pre-move one, so this skip lands on the pre-move snapshot.
            // Decrementing wraps 0 to 99999, matching the ring in Undo.
            for (int i = 0; i < Length; i++)
            {
                if (Undo_Index == 0)
                    Undo_Index = 99999;
                else
                    Undo_Index--;
            }

            // The code of the entry just below the cursor decides how the previous step is
            // restored.
            if (UndoCMD[Undo_Index == 0 ? 99999 : Undo_Index - 1] == 1)
            {
                for (int i = 0; i < Length; i++)
                {
                    if (Undo_Index == 0)
                    {
                        return;
                    }

                    // Command 1 puts back only Grid_State, newest entry first, and stops early if
                    // the cursor reaches 0.
                    Grid_State[UndoPosY[Undo_Index - 1], UndoPosX[Undo_Index - 1]] = UndoGridCMD[Undo_Index - 1];
                    Undo_Index--;
                }
            }
            else if (UndoCMD[Undo_Index - 1] == 2)
            {
                // Command 2 restores name and height and empties the symbol. It then recomputes
                // the row's height in Grid_Height_arr as the largest of Grid_Default_Height and
                // every cell height in that row.
                for (int k = 0; k < Length; k++)
                {
                    Grid_Name[UndoPosY[Undo_Index - 1], UndoPosX[Undo_Index - 1]] = UndoGridText[Undo_Index - 1];
                    Grid_Symbol[UndoPosY[Undo_Index - 1], UndoPosX[Undo_Index - 1]] = "";
                    Grid_Height_BF[UndoPosY[Undo_Index - 1], UndoPosX[Undo_Index - 1]] = UndoGridHeight[Undo_Index - 1];

                    Grid_Height_arr[UndoPosY[Undo_Index - 1]] = Grid_Default_Height;
                    for (int i = 0; i < Grid_x_Count; i++)
                    {
                        if (Grid_Height_BF[UndoPosY[Undo_Index - 1], i] > Grid_Height_arr[UndoPosY[Undo_Index - 1]])
                        {
                            Grid_Height_arr[UndoPosY[Undo_Index - 1]] = Grid_Height_BF[UndoPosY[Undo_Index - 1], i];
                        }
                    }
                    Undo_Index--;
                }
            }
            else if (UndoCMD[Undo_Index - 1] == 3)
            {
                // Command 3 restores all five arrays for each entry. The cursor steps back with
                // the same wrap before each read, so entries are visited newest first and the
                // cursor ends at the start of the step.
                for (int i = 0; i < Length; i++)
                {
                    if (Undo_Index == 0)
                        Undo_Index = 99999;
                    else
                        Undo_Index--;
                    Grid_State[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridCMD[Undo_Index];
                    Grid_Name[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridText[Undo_Index];
                    Grid_Symbol[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridSymbol[Undo_Index];
                    IsUse[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoIsUse[Undo_Index];
                    Grid_Height_BF[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridHeight[Undo_Index];
                }
            }
            else if (UndoCMD[Undo_Index - 1] == 4)
            {
                // Command 4 first pushes every row from UndoPosY + 1 to Grid_End down by one,
                // overwriting the row at Grid_End with the one above. Row UndoPosY is then
                // repeated in the row below it, and the loop that follows writes the recorded
                // cells back from the snapshot.
                for (int i = Grid_End; i > UndoPosY[Undo_Index - 1]; i--)
                {
                    for (int j = 0; j < Grid_x_Count; j++)
                    {
                        Grid_State[i, j] = Grid_State[i - 1, j];
                        Grid_Name[i, j] = Grid_Name[i - 1, j];
                        Grid_Symbol[i, j] = Grid_Symbol[i - 1, j];
                        IsUse[i, j] = IsUse[i - 1, j];
                        Grid_Height_BF[i, j] = Grid_Height_BF[i - 1, j];
                    }
                }
                for (int i = 0; i < Length; i++)
                {
                    if (Undo_Index == 0)
                        Undo_Index = 99999;
                    else
                        Undo_Index--;
                    Grid_State[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridCMD[Undo_Index];
                    Grid_Name[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridText[Undo_Index];
                    Grid_Symbol[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridSymbol[Undo_Index];
                    IsUse[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoIsUse[Undo_Index];
                    Grid_Height_BF[UndoPosY[Undo_Index], UndoPosX[Undo_Index]] = UndoGridHeight[Undo_Index];
                }
            }
            else if(UndoCMD[Undo_Index -1] == 5)
            {
                // Command 5 removes row UndoPosY by pulling every row below it up one, then blanks
                // the last row.
                bool IsBreak = false;
                int i = UndoPosY[Undo_Index - 1];
                for (int j = 0; j < Grid_x_Count; j++)
                {
                    // Cells in that row whose state holds "[" but not "]EN" are handed to
                    // Func_Add. Positions it leaves in Fx/Fy within the next 10 rows are kept in
                    // place during the shift instead of being overwritten.
                    if (Grid_State[i, j].Contains("[") && !Grid_State[i, j].Contains("]EN"))
                    {
                        Select_x.Add(j);
                        Select_y.Add(i);
                    }
                }

                Func_Add();

                for (int k = i; k < Grid_End; k++)
                {
                    for (int j = 0; j < Grid_x_Count; j++)
                    {
                        // Only rows i through i + 9 are checked against Fx/Fy. A match removes
                        // that position from the lists, so it is honoured once, and IsBreak skips
                        // the copy for just that cell.
                        if (k < i + 10)
                        {
                            for (int mm = 0; mm < Fy.Count; mm++)
                            {
                                if (Fy[mm] == k && Fx[mm] == j)
                                {
                                    IsBreak = true;
                                    Fx.RemoveAt(mm);
                                    Fy.RemoveAt(mm);
                                    break;
                                }
                            }
                        }

                        if (!IsBreak)
                        {
                            Grid_State[k, j] = Grid_State[k + 1, j];
                            Grid_Name[k, j] = Grid_Name[k + 1, j];
                            Grid_Symbol[k, j] = Grid_Symbol[k + 1, j];
                            IsUse[k, j] = IsUse[k + 1, j];
                            Grid_Height_BF[k, j] = Grid_Height_BF[k + 1, j];
                        }
                        IsBreak = false;

                    }
                }
                // The bottom row has nothing below it to pull up, so it is reset to empty, usable
                // and default height.
                for (int j = 0; j < Grid_x_Count; j++)
                {
                    Grid_State[Grid_End, j] = "";
                    Grid_Name[Grid_End, j] = "";
                    Grid_Symbol[Grid_End, j] = "";
                    IsUse[Grid_End, j] = true;
                    Grid_Height_BF[Grid_End, j] = Grid_Default_Height;

                }
                Select_x.Clear();
                Select_y.Clear();
                Fx.Clear();
                Fy.Clear();
                // Command 5 steps the cursor back by one more entry only, not by Length.
                if (Undo_Index == 0)
                    Undo_Index = 99999;
                else
                    Undo_Index--;
            }
            Select_y.Clear();
            Select_x.Clear();
            Fx.Clear();
            Fy.Clear();
            #region 선택창 시각적 수정
            // A fresh SelectCell array drops every earlier selection; only the clicked cell and
            // the positions Fn_Add leaves in Fx/Fy are marked.
            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Select_y.Add(Click_Cell_y);
            Select_x.Add(Click_Cell_x);
            Fn_Add();

            for (int j = 0; j < Fx.Count; j++)
            {
                SelectCell[Fy[j], Fx[j]] = true;
            }

            Select_y.Clear();
            Select_x.Clear();
            Fx.Clear();
            Fy.Clear();
            #endregion
            #region 다시실행 관련

            // Each undo adds one to Redo_Cnt, and Undo resets it to 0, so the count covers only
            // undos made since the last recorded edit.
            Redo_Cnt++;

            IsInvalidata = true;
            // Invalidate queues a repaint of the form so the restored cells and selection are
            // drawn.
            Invalidate();

            #endregion
        }

        #endregion


    }
}
