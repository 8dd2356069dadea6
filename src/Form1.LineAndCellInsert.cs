/*
 * Edits the cell grid held in the parallel arrays Grid_State, Grid_Name, Grid_Symbol,
 * Grid_Height_BF and IsUse, which each edit moves or resets together: deleting a row, inserting a
 * row, and shifting a run of cells one column right. Before a cell shift, FnADD gathers whole
 * function blocks while BranchXR, BranchXL, BranchYD and BranchYU call one another to follow
 * horizontal and vertical line connections. The row handlers share the Select_x/Select_y and Fx/Fy
 * lists with Fn_Add and Func_Add, clearing them before use. Delete-row and cell-shift group their
 * Undo records through UndoLength, and every handler calls SelectRefresh after its edit.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using MetroFramework.Forms;
using MetroFramework;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region 멤버

        #region 메소드

        #region 버튼

        #region 핸들러

        /// <summary>
        /// Deletes the clicked row: cells that Fn_Add reports for that row are reset but keep their
        /// wiring, the row itself is wiped, and every row below moves up one place.
        /// </summary>
        private void 라인삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if(IsMonitor)
                return;

            // IsEmpty turns true as soon as some cell from the clicked row down to Grid_End holds
            // a state or a name; the delete only goes ahead in that case, so clicking inside an
            // all-empty tail does nothing.
            bool IsEmpty = false;

            int i;
            for (int y = Click_Cell_y; y <= Grid_End; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {
                    if(Grid_State[y,x] != "" || Grid_Name[y,x] != "")
                    {
                        IsEmpty = true;
                        break;
                    }
                }
                if(IsEmpty)
                    break;
            }
            if(!IsEmpty)
                return;
            // i counts the Undo records written by the next two loops so the same number can be
            // stamped into UndoLength; for a 10-column grid where Fn_Add reports 3 cells, i ends
            // at 13.
            i = 0;


            Select_x.Clear();
            Select_y.Clear();

            Fx.Clear();
            Fy.Clear();

            // The whole clicked row is selected so that Fn_Add can fill Fx and Fy from it; those
            // cells are reset below rather than moved.
            Select_y.Add(Click_Cell_y);
            for (int x = 0; x < Grid_x_Count; x++)
                Select_x.Add(x);
            Fn_Add();

            // First round of Undo(4, ...) records, taken before any cell changes: one per Fx/Fy
            // cell, then one per column of the clicked row.
            for (int j = 0; j < Fy.Count; j++)
            {
                Undo(4, Fx[j], Fy[j], 1);
                i++;
            }

            for (int x = 0; x < Grid_x_Count; x++)
            {
                Undo(4, x, Click_Cell_y, 1);
                i++;
            }


            // Stamps the last i slots below Undo_Index with the count i so those records form one
            // group; Undo_Index is read after the calls above.
            for (int j = 0; j < i; j++)
                UndoLength[Undo_Index - 1 - j] = i;


            // Each Fx/Fy cell loses its content but keeps its wiring: a cell holding a vertical
            // line drops to a bare "yLine", otherwise it becomes "xLine" only when both horizontal
            // neighbours carry "xLine", "NO" or "NC". Example: left "NO" and right "xLine" give
            // "xLine"; an empty left neighbour gives "".
            for (int j = 0; j < Fy.Count; j++)
            {
                if (Grid_State[Fy[j], Fx[j]].Contains("yLine"))
                    Grid_State[Fy[j], Fx[j]] = "yLine";
                else
                {
                    // Fx[j] > 0 keeps the left lookup inside the row, so a cell in column 0
                    // without a vertical line always ends up empty.
                    if (Fx[j] > 0 && (Grid_State[Fy[j], Fx[j] - 1].Contains("xLine") || Grid_State[Fy[j], Fx[j] - 1].Contains("NO") || Grid_State[Fy[j], Fx[j] - 1].Contains("NC"))
                        && (Grid_State[Fy[j], Fx[j]+1].Contains("xLine") || Grid_State[Fy[j], Fx[j] + 1].Contains("NO") || Grid_State[Fy[j], Fx[j] + 1].Contains("NC")))
                        Grid_State[Fy[j], Fx[j]] = "xLine";
                    else
                        Grid_State[Fy[j], Fx[j]] = "";
                }
                Grid_Name[Fy[j], Fx[j]] = "";
                Grid_Symbol[Fy[j], Fx[j]] = "";
                Grid_Height_BF[Fy[j], Fx[j]] = Grid_Default_Height;
                IsUse[Fy[j], Fx[j]] = true;
                // Second round of Undo records, taken after each reset; it has the same count i as
                // the first round, which is why UndoLength is stamped again with i.
                Undo(4, Fx[j], Fy[j], 1);
            }
            // The clicked row is wiped completely, lines included, because the shift below
            // overwrites it with the row beneath.
            for (int j = 0; j < Grid_x_Count; j++)
            {
                Grid_State[Click_Cell_y, j] = "";
                Grid_Name[Click_Cell_y, j] = "";
                Grid_Symbol[Click_Cell_y, j] = "";
                Grid_Height_BF[Click_Cell_y, j] = Grid_Default_Height;
                IsUse[Click_Cell_y, j] = true;
                Undo(4, j, Click_Cell_y, 1);
            }


            for (int j = 0; j < i; j++)
                UndoLength[Undo_Index - 1 - j] = i;

            Redo_Cnt = 0;

            // Reading row y + 1 when y is Grid_End relies on the arrays having a row past
            // Grid_End; going top-down, each row is read before the next step overwrites it.
            for (int y = Click_Cell_y; y <= Grid_End; y++)  //아래 줄을 한 줄씩 당겨 올림
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {
                    Grid_Height_BF[y, x] = Grid_Height_BF[y + 1, x];
                    Grid_State[y, x] = Grid_State[y + 1, x];
                    Grid_Name[y, x] = Grid_Name[y + 1, x];
                    Grid_Symbol[y, x] = Grid_Symbol[y + 1, x];
                    IsUse[y, x] = IsUse[y + 1, x];
                }
            }
            // After the shift row Grid_End duplicates the row after it, so it is reset to the
            // empty default.
            for (int x = 0; x < Grid_x_Count; x++)
            {
                Grid_State[Grid_End, x] = "";
                Grid_Name[Grid_End, x] = "";
                Grid_Symbol[Grid_End, x] = "";
                Grid_Height_BF[Grid_End, x] = Grid_Default_Height;
                IsUse[Grid_End, x] = true;
            }

            // The scroll range shrinks by one row but never below zero.
            if (vScrollBar1.Maximum > 0)
                vScrollBar1.Maximum--;
            SelectRefresh();
            IsChanged = 1;
            IsInvalidata = true;
            Invalidate();
        }
        
        /// <summary>
        /// Inserts an empty row at the clicked row by shifting rows down one place from the bottom,
        /// except cells that Func_Add lists in Fx/Fy, which stay where they are.
        /// </summary>
        private void 라인삽입ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (IsMonitor)
                return;

            // A click on an inner cell of a function block, one starting with "[" that is neither
            // its "]EN" cell nor a "[Fn]" cell, refuses the insert.
            if (Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("[") && !Grid_State[Click_Cell_y, Click_Cell_x].Contains("]EN") && !Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("[Fn]"))
                return;

            bool Is_deleteing = false;

            // Is_Line_Empty is true when anything from the clicked row down holds a state or a
            // name; unlike the delete handler this scan does not stop at the first hit.
            bool Is_Line_Empty = false;
            for (int h = Click_Cell_y; h <= Grid_End; h++)
            {
                for (int g = 0; g < Grid_x_Count; g++)
                {
                    if (Grid_State[h, g] != "" || Grid_Name[h, g] != "")
                        Is_Line_Empty = true;
                }
            }
            if (!Is_Line_Empty)
                return;

            Select_y.Clear();
            Select_x.Clear();

            Fx.Clear();
            Fy.Clear();

            // Inner function-block cells of the clicked row are handed to Func_Add, and its result
            // in Fx/Fy names the cells that are not shifted.
            for (int k = 0; k < Grid_x_Count; k++)
            {
                if (Grid_State[Click_Cell_y,k].Contains("[") && !Grid_State[Click_Cell_y, k].Contains("]EN") && !Grid_State[Click_Cell_y, k].StartsWith("[Fn]"))
                {
                    Select_y.Add(Click_Cell_y);
                    Select_x.Add(k);
                }
            }
            Func_Add();


            // Runs bottom-up so each row j - 1 is copied into row j before row j - 1 is itself
            // overwritten; whatever row Grid_End held is replaced by row Grid_End - 1.
            for (int j = Grid_End; j > Click_Cell_y; j--)
            {
                for (int i = 0; i < Grid_x_Count; i++)
                {
                    // Only source rows Click_Cell_y to Click_Cell_y + 8 are matched against Fx/Fy;
                    // further down every cell is shifted.
                    if(j < Click_Cell_y + 10)
                    {
                        for (int k = 0; k < Fy.Count; k++)
                        {
                            // A matching entry is removed so it matches only once, and that cell
                            // is left in place: neither copied down nor cleared.
                            if (Fy[k] == j - 1 && Fx[k] == i)
                            {
                                Is_deleteing = true;
                                Fx.RemoveAt(k);
                                Fy.RemoveAt(k);
                                break;
                            }
                        }
                    }

                    if(!Is_deleteing)
                    {
                        Grid_State[j, i] = Grid_State[j - 1, i];
                        Grid_Name[j, i] = Grid_Name[j - 1, i];
                        Grid_Symbol[j, i] = Grid_Symbol[j - 1, i];
                        IsUse[j, i] = IsUse[j - 1, i];
                        Grid_Height_BF[j, i] = Grid_Height_BF[j - 1, i];

                        // Clearing the source after copying leaves row Click_Cell_y empty apart
                        // from any cells left in place.
                        Grid_State[j - 1, i] = "";
                        Grid_Name[j - 1, i] = "";
                        Grid_Symbol[j - 1, i] = "";
                        IsUse[j - 1, i] = true;
                        Grid_Height_BF[j - 1, i] = Grid_Default_Height;
                    }
                    // Is_deleteing is reset for each cell so a skip applies to that cell only.
                    Is_deleteing = false;
                }
            }
            // The row insert is recorded as two Undo(5, ...) entries that carry only the clicked
            // row, not the moved cells.
            Undo(5, 0, Click_Cell_y, 1);
            Undo(5, 0, Click_Cell_y, 1);
            vScrollBar1.Maximum++;
            SelectRefresh();
            IsChanged = 1;
            IsInvalidata = true;
            Invalidate();
        }

        /// <summary>
        /// Rebuilds the SelectCell highlight from scratch: the clicked cell plus every cell Fn_Add
        /// puts in Fx/Fy for it. The selection lists are emptied before and after, so they hold
        /// nothing once it returns.
        /// </summary>
        private void SelectRefresh()
        {
            Select_y.Clear();
            Select_x.Clear();
            
            Fx.Clear();
            Fy.Clear();
            
            // A fresh array drops any earlier highlight; it is Grid_Last_Number + 20 rows by
            // Grid_x_Max + 2 columns.
            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
            SelectCell[Click_Cell_y, Click_Cell_x] = true;

            Select_y.Add(Click_Cell_y);
            Select_x.Add(Click_Cell_x);

            Fn_Add();
            
            for (int i = 0; i < Fx.Count; i++)
            {
                SelectCell[Fy[i], Fx[i]] = true;
            }
            Select_y.Clear();
            Select_x.Clear();

            Fx.Clear();
            Fy.Clear();
        }

        /// <summary>
        /// Appends to Target, as one-row {y, x} arrays, the cells of the function block containing
        /// (CkY, CkX) and returns true; a cell that fits none of the block forms, or any exception
        /// during the walk, shows its message in a MessageBox and returns false.
        /// </summary>
        private bool FnADD(List<int[,]> Target, int CkY, int CkX)  //빨간선을 찾아 FUNC의 한 묶음을 인식
        {
            try
            {
                // The checks run in this order because "[Fn]" and "]EN" both contain "]": testing
                // for "]" first would send them into the inner-cell case.
                if (Grid_State[CkY,CkX].StartsWith("[Fn]"))   //셀이 Fn노드
                {
                    // A "[Fn]" cell plus the unbroken run of "FnLine" cells to its right form the
                    // block; the first other cell ends it.
                    Target.Add(new int[,] { { CkY, CkX} });
                    for (int i = CkX + 1; i < Grid_x_Count; i++)
                    {
                        if (!Grid_State[CkY, i].StartsWith("FnLine"))
                            break;
                        Target.Add(new int[,] { { CkY, i} });
                    }
                }
                else if (Grid_State[CkY, CkX].StartsWith("FnLine"))   //셀이 FnLine노드
                {
                    // From an FnLine cell, walks left adding every cell up to and including the
                    // first "[Fn]", then right from CkX over the run of FnLine cells, so CkX
                    // itself is added once, by the second loop.
                    for (int i = CkX - 1; i >= 0; i--)
                    {
                        Target.Add(new int[,] { { CkY, i} });
                        if (Grid_State[CkY, i].StartsWith("[Fn]"))
                            break;
                    }

                    for (int i = CkX; i < Grid_x_Count; i++)
                    {
                        if (!Grid_State[CkY, i].StartsWith("FnLine"))
                            break;
                        Target.Add(new int[,] { { CkY, i } });
                    }
                }
                else if (Grid_State[CkY, CkX].Contains("]EN"))  //Func의 시작(Fn 포함)
                {
                    Target.Add(new int[,] { { CkY, CkX } });
                    // From the "]EN" cell, walks down while cells contain "]" and stops at a cell
                    // without one or at the next "]EN", which begins another block.
                    for (int i = CkY + 1; i <= Grid_End; i++)
                    {
                        if (!Grid_State[i, CkX].Contains("]") || Grid_State[i, CkX].Contains("]EN"))
                            break;
                        Target.Add(new int[,] { { i, CkX } });

                        // A "#" cell also takes its left neighbour and a "$" cell its right
                        // neighbour, but only when that neighbour has a name and an empty state.
                        if (Grid_State[i, CkX].Contains("#") && Grid_Name[i, CkX - 1] != "" && Grid_State[i, CkX - 1] == "")
                            Target.Add(new int[,] { { i, CkX - 1 } });
                        if (Grid_State[i, CkX].Contains("$") && Grid_Name[i, CkX + 1] != "" && Grid_State[i, CkX + 1] == "")
                            Target.Add(new int[,] { { i, CkX + 1 } });
                    }

                }
                else if (Grid_State[CkY, CkX].Contains("]"))
                {
                    // From an inner "]" cell, first walks up to and including the block's "]EN"
                    // cell, which gets no side cells, running to row 0 if none is found; then
                    // walks down as in the "]EN" case.
                    for (int i = CkY - 1; i >= 0; i--)
                    {
                        Target.Add(new int[,] { { i, CkX } });
                        if (Grid_State[i, CkX].Contains("]EN"))
                            break;
                        if (Grid_State[i, CkX].Contains("#") && Grid_Name[i, CkX - 1] != "" && Grid_State[i, CkX - 1] == "")
                            Target.Add(new int[,] { { i, CkX - 1 } });
                        if (Grid_State[i, CkX].Contains("$") && Grid_Name[i, CkX + 1] != "" && Grid_State[i, CkX + 1] == "")
                            Target.Add(new int[,] { { i, CkX + 1 } });
                    }

                    // CkY is added here, not by the upward loop, which starts at CkY - 1.
                    for (int i = CkY; i <= Grid_End; i++)
                    {
                        if (!Grid_State[i, CkX].Contains("]") || Grid_State[i, CkX].Contains("]EN"))
                            break;
                        Target.Add(new int[,] { { i, CkX } });

                        if (Grid_State[i, CkX].Contains("#") && Grid_Name[i, CkX - 1] != "" && Grid_State[i, CkX - 1] == "")
                            Target.Add(new int[,] { { i, CkX - 1 } });
                        if (Grid_State[i, CkX].Contains("$") && Grid_Name[i, CkX + 1] != "" && Grid_State[i, CkX + 1] == "")
                            Target.Add(new int[,] { { i, CkX + 1 } });

                    }
                }
                else
                    throw new InvalidOperationException("Function Check Error");
                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }




        /// <summary>
        /// Follows a horizontal connection right of (BranchY, BranchX), adding the cells passed to
        /// Target; block cells are expanded through FnADD and vertical lines are followed with
        /// BranchYD and BranchYU, which can call back here, so a whole connected branch is
        /// gathered. Returns false if a vertical follow fails or after an exception has been shown.
        /// </summary>
        private bool BranchXR(List<int[,]> Target, int BranchY, int BranchX, bool Insert)  //브랜치(분기)가 일어 났을 때 그 셀이 어디로 연결되었는지를 알려줌
        {
            try
            {
                if (!Insert)
                {
                    // Without Insert the walk ends at the first empty cell or bare "yLine"; other
                    // cells are collected, block cells through FnADD.
                    for (int k = BranchX + 1; k < Grid_x_Count; k++)
                    {
                        if (Grid_State[BranchY, k] == "" || Grid_State[BranchY, k] == "yLine")
                        {
                            break;
                        }
                        else if(Grid_State[BranchY,k].Contains("]"))
                        {
                            FnADD(Target, BranchY, k);  //셀이 function의 범위면
                        }
                        else
                        {
                            Target.Add(new int[,] { { BranchY, k } });

                            // A cell containing "yLine" continues downward, and a "yLine" in the
                            // row above at the same column means a line comes down into this cell,
                            // so that one is followed upward.
                            if (Grid_State[BranchY, k].Contains("yLine"))
                                if (!BranchYD(Target, BranchY, k, Insert))
                                    return false;

                            if (BranchY > 0 && Grid_State[BranchY - 1, k].Contains("yLine"))
                                if(!BranchYU(Target,BranchY,k,Insert))
                                    return false;
                        }
                    }
                    return true;
                }
                else
                {
                    bool Is_free_branch = false;        //초기화
                    int Is_free_Xposition = 0;        //초기화

                    // With Insert, first finds where the run to be moved ends: the first empty
                    // cell, or a bare "yLine" whose left neighbour is not a "[", "yLine" or "Coil"
                    // cell. Example: with BranchX 2 and cells "NO", "xLine", "" at columns 3, 4,
                    // 5, Is_free_Xposition becomes 5.
                    for (int k = BranchX + 1; k < Grid_x_Count; k++)  //한칸 옆에 셀이 있으면 삽입됨
                    {
                        if (Grid_State[BranchY, k] == "")
                        {
                            Is_free_branch = false;
                            Is_free_Xposition = k;
                            break;
                        }
                        if (Grid_State[BranchY, k] == "yLine")
                        {
                            if (!Grid_State[BranchY, k - 1].Contains("[") && !Grid_State[BranchY, k - 1].Contains("yLine") && !Grid_State[BranchY, k-1].Contains("Coil"))
                            {
                                Is_free_branch = false;
                                Is_free_Xposition = k;
                                break;
                            }
                        }
                    }

                    if (Is_free_branch)
                    {
                        for (int k = BranchX + 1; k < Grid_x_Count; k++)
                        {
                            if (Grid_State[BranchY, k].Contains("]"))
                            {
                                FnADD(Target, BranchY, k);  //셀이 function의 범위면
                            }
                            else
                            {
                                if (k > BranchX + 1 &&
                                    Grid_State[BranchY, k + 1] == "" ||     //한칸옆에 셀이 있으면 한칸 삽입됨
                                    Grid_State[BranchY, k + 1] == "xLine")
                                        return true;

                                Target.Add(new int[,] { { BranchY, k } });

                                if (Grid_State[BranchY, k].Contains("yLine"))
                                    if (!BranchYD(Target, BranchY, k, Insert))
                                        return false;

                                if (BranchY > 0 && Grid_State[BranchY - 1, k].Contains("yLine"))
                                    if (!BranchYU(Target, BranchY, k, Insert))
                                        return false;
                            }
                        }
                    }
                    else
                    {
                        // Collects cells from BranchX + 1 up to but not including
                        // Is_free_Xposition; if no end was found the position stays 0 and nothing
                        // is collected.
                        for (int k = BranchX + 1; k < Is_free_Xposition; k++)
                        {
                            if (Grid_State[BranchY, k].Contains("]"))
                            {
                                FnADD(Target, BranchY, k);  //셀이 function의 범위면
                            }
                            else
                            {
                                Target.Add(new int[,] { { BranchY, k } });
                                if (Grid_State[BranchY, k].Contains("yLine"))
                                    if (!BranchYD(Target, BranchY, k, Insert))
                                        return false;

                                if (BranchY > 0 && Grid_State[BranchY - 1, k].Contains("yLine"))
                                    if (!BranchYU(Target, BranchY, k, Insert))
                                        return false;
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Follows a connection leftward starting at BranchX itself and returns true when it
        /// reaches a stop; running past column 0 without one returns false, as does any exception,
        /// which is swallowed without a message.
        /// </summary>
        private bool BranchXL(List<int[,]> Target, int BranchY, int BranchX, bool Insert)  //브랜치(분기)가 일어 났을 때 그 셀이 어디로 연결되었는지를 알려줌
        {
            try
            {
                for (int k = BranchX; k >= 0; k--)
                {
                    if (Grid_State[BranchY, k].Contains("]"))
                    {
                        FnADD(Target, BranchY, k);  //셀이 function의 범위면
                    }
                    else
                    {
                        // Vertical lines are followed before the stop test, so an empty or "xLine"
                        // stop cell is not added but a line coming down into it from the row above
                        // is still gathered.
                        if (Grid_State[BranchY, k].Contains("yLine"))
                            if (!BranchYD(Target, BranchY, k, Insert))
                                return false;

                        if (BranchY > 0 && Grid_State[BranchY - 1, k].Contains("yLine"))
                            if (!BranchYU(Target, BranchY, k, Insert))
                                return false;

                        if (Grid_State[BranchY, k] == "" || Grid_State[BranchY, k] == "xLine")
                            return true;

                        Target.Add(new int[,] { { BranchY, k } });

                        // A bare vertical-line cell is added and then ends the walk, unless the
                        // cell to its left is a block or "Coil" cell, in which case the walk goes
                        // on left.
                        if (
                            (Grid_State[BranchY, k] == "yLine" ||
                            Grid_State[BranchY, k] == "xLineyLine") &&
                            k > 0 && !Grid_State[BranchY, k - 1].Contains("]") && !Grid_State[BranchY, k - 1].Contains("Coil"))
                            return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Follows a vertical line down from (BranchY, BranchX), adding each row's cell and
        /// stopping after the first cell with no "yLine", which is still added. Example: a branch
        /// at row 3 with "yLine" at rows 4 and 5 and "NO" at row 6 adds rows 4, 5 and 6.
        /// </summary>
        private bool BranchYD(List<int[,]> Target, int BranchY, int BranchX, bool Insert)  //브랜치(분기)가 일어 났을 때 그 셀이 어디로 연결되었는지를 알려줌
        {
            try
            {
                if (!Insert)
                {
                    if (BranchX == 0)
                        return false;

                    for (int k = BranchY + 1; k <= Grid_End; k++)
                    {
                        Target.Add(new int[,] { { k, (BranchX) } });
                        // A right neighbour other than empty or "yLine" means a branch leaves to
                        // the right; a cell of its own other than empty or "yLine" also runs left,
                        // which is followed only when Insert is false.
                        if (Grid_State[k, BranchX + 1] != "" && Grid_State[k, BranchX + 1] != "yLine")
                            if (!BranchXR(Target, k, BranchX, Insert))
                                return false;


                        if (!Insert && Grid_State[k, BranchX] != "" && Grid_State[k, BranchX] != "yLine")
                            if (!BranchXL(Target, k, BranchX, Insert))
                                return false;

                        if (!Grid_State[k, BranchX].Contains("yLine"))
                            break;
                    }
                    return true;
                }
                else
                {
                    // In insert mode the last column is rejected, which keeps BranchX + 1 inside
                    // the row; the left-hand follow below never runs in this mode because it
                    // requires Insert to be false.
                    if (BranchX == Grid_x_Count - 1)
                        return false;

                    for (int k = BranchY + 1; k <= Grid_End; k++)
                    {
                        Target.Add(new int[,] { { k, (BranchX) } });
                        if (Grid_State[k, BranchX + 1] != "" && Grid_State[k, BranchX + 1] != "yLine")
                            if (!BranchXR(Target, k, BranchX, Insert))
                                return false;


                        if (!Insert && Grid_State[k, BranchX] != "" && Grid_State[k, BranchX] != "yLine")
                            if (!BranchXL(Target, k, BranchX, Insert))
                                return false;

                        if (!Grid_State[k, BranchX].Contains("yLine"))
                            break;
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Follows a vertical line upward: from the row above it adds each cell containing "yLine",
        /// since that line reaches down into the row below, and stops at the first cell without
        /// one; row 0 is never added. Branches are followed as in BranchYD, leftward only when
        /// Insert is false and the cell is more than a bare "yLine".
        /// </summary>
        private bool BranchYU(List<int[,]> Target, int BranchY, int BranchX, bool Insert)  //브랜치(분기)가 일어 났을 때 그 셀이 어디로 연결되었는지를 알려줌
        {
            try
            {
                if (!Insert)
                {
                    if (BranchX == 0)
                        return false;

                    for (int k = BranchY - 1; k >= 0; k--)
                    {
                        if (k == 0 || !Grid_State[k, BranchX].Contains("yLine"))  //첫줄은 위로 연결을 할 수 없다.
                            break;

                        Target.Add(new int[,] { { k, (BranchX) } });

                        if (Grid_State[k, BranchX + 1] != "" && Grid_State[k, BranchX + 1] != "yLine")
                            if (!BranchXR(Target, k, BranchX, Insert))
                                return false;

                        if (!Insert && Grid_State[k, BranchX] != "yLine")
                            if (!BranchXL(Target, k, BranchX, Insert))
                                return false;
                    }
                    return true;
                }
                else
                {
                    if (BranchX == Grid_x_Count - 1)
                        return false;

                    for (int k = BranchY - 1; k >= 0; k--)
                    {
                        if (k == 0 || !Grid_State[k, BranchX].Contains("yLine"))  //첫줄은 위로 연결을 할 수 없다.
                            break;
                        Target.Add(new int[,] { { k, (BranchX) } });

                        if (Grid_State[k, BranchX + 1] != "" && Grid_State[k, BranchX + 1] != "yLine")
                            if (!BranchXR(Target, k, BranchX, Insert))
                                return false;

                        if (!Insert && Grid_State[k, BranchX] != "yLine")
                            if (!BranchXL(Target, k, BranchX, Insert))
                                return false;
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion
        
        #endregion
        #region 삽입

        /// <summary>
        /// Shifts the clicked cell and everything to its right on that row one column right,
        /// together with every cell connected to that run; the move is all or nothing, so if any
        /// cell in the group has nowhere to go no cell moves.
        /// </summary>
        private void 셀삽입IToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool Is_empty = false;

            List<int> buffer_x = new List<int>();
            List<int> buffer_y = new List<int>();

            List<int[,]> addTarget;
            List<int[,]> deletArray;
            bool Is_blocked = false;  //삽입할 수 없는 위치면 이동하지 않음

            int adds;

            // int[,] compares by reference, so coordinate lookups in the lists go through f1 and
            // the order of moves through com_x2.
            MyEqualComparaer f1 = new MyEqualComparaer();
            MyComparer_x2 com_x2 = new MyComparer_x2();


            // Nothing is shifted unless some cell from the click rightward holds a state or a
            // name, or a line comes down into it from the row above; Is_empty turns true when such
            // a cell is found.
            for (int i = Click_Cell_x; i < Grid_x_Count; i++)
            {
                if ((Grid_State[Click_Cell_y, i] != "" || Grid_Name[Click_Cell_y, i] != "") ||
                    (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, i].Contains("yLine")))
                {
                    Is_empty = true;
                    break;
                }
            }
            if (!Is_empty)
                return;

            // Seeds addTarget with every cell from Click_Cell_x to the row end, empty ones
            // included, widening block cells to their whole block and vertical lines to their
            // connected branches.
            addTarget = new List<int[,]>();

            for (int i = Click_Cell_x; i < Grid_x_Count; i++)
            {
                if (Grid_State[Click_Cell_y, i].StartsWith("[") && !Grid_State[Click_Cell_y, i].StartsWith("[Fn]"))
                {
                    FnADD(addTarget, Click_Cell_y, i);

                    // For a block cell below its "]EN" cell, the nearest "]EN" above in the same
                    // column is found and, if the cell to its right is occupied, the branch
                    // leaving it is followed with BranchXR in insert mode so it moves too.
                    if(!Grid_State[Click_Cell_y,i].Contains("]EN"))
                    {
                        for (int j = Click_Cell_y - 1; j >= 0; j--)
                        {
                            if(Grid_State[j,i].Contains("]EN"))
                            {
                                if (Grid_State[j, i + 1] != "")
                                    BranchXR(addTarget, j, i, true);
   
                                break;
                            }
                        }
                    }
                }
                else if (Grid_State[Click_Cell_y, i].StartsWith("[Fn]") || Grid_State[Click_Cell_y, i].StartsWith("FnLine"))//셀이 Fn노드
                {
                    FnADD(addTarget, Click_Cell_y, i);
                }
                else
                {
                    addTarget.Add(new int[,] { { Click_Cell_y, i } });

                    if (Grid_State[Click_Cell_y, i].Contains("yLine"))  //다음 줄에 라인이 있으면 아래로 이동한다.
                        BranchYD(addTarget, Click_Cell_y, i, true);   //yLine의 줄을 다 순회해본다.



                    if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, i].Contains("yLine"))   //상대방이 아랫쪽으로 분기했을 때는 분기가 된 위쪽에는 yLine이 없다. 그래서 캐치함
                        BranchYU(addTarget, Click_Cell_y, i, true);   //yLine의 줄을 다 순회해본다.
                }
            }


            // Grows the group until it is stable: each pass deduplicates addTarget into
            // deletArray, checks where every member would land and adds named cells that are in
            // the way; Is_empty is reused as the grew flag, so a pass that adds cells runs again
            // and a blocked move ends the loop.
            while (true)
            {
                deletArray = new List<int[,]>();

                for(int i=0; i < addTarget.Count;i++)  //중복 제거
                {
                    if (!deletArray.Contains(addTarget[i], f1))
                        deletArray.Add(addTarget[i]);
                }


                Is_empty = false;
                for(int i=0;i<deletArray.Count;i++)
                {
                    // CheckArray is the destination one column right; a destination already in the
                    // group is vacated by its own move, so only destinations outside the group are
                    // tested.
                    int[,] CheckArray = new int[,] { { deletArray[i][0, 0],deletArray[i][0, 1] + 1} };
                    if(!deletArray.Contains(CheckArray,f1))
                    {
                        // A filled cell in the last column has no column to move into.
                        if (CheckArray[0, 1] >= Grid_x_Count &&
                            (Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]] != "" || Grid_Name[deletArray[i][0, 0], deletArray[i][0, 1]] != ""))
                        {
                            Is_blocked = true;
                            break;
                        }
                        // A destination holding a bare vertical line can take a plain cell, but
                        // not one carrying its own "yLine", a block cell or a "Coil".
                        if(Grid_State[CheckArray[0,0],CheckArray[0,1]] == "yLine" ||
                            Grid_State[CheckArray[0,0],CheckArray[0,1]] == "xLineyLine")
                        {
                            if (Grid_State[deletArray[i][0,0],deletArray[i][0,1]].Contains("yLine")
                                || Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]].Contains("]")||
                                Grid_State[deletArray[i][0,0], deletArray[i][0, 1]].Contains("Coil"))
                            {
                                Is_blocked = true;
                                break;
                            }
                        }
                        else if(Grid_State[CheckArray[0,0],CheckArray[0,1]] != "" &&
                            Grid_State[CheckArray[0, 0], CheckArray[0, 1]] != "xLine")
                        {
                            // Any other occupied destination except a plain "xLine" blocks the
                            // move.
                            Is_blocked = true;
                            break;
                        }


                        // A named destination that did not block is pulled into the group so it
                        // moves as well, and the pass repeats to check its own destination.
                        if (Grid_Name[CheckArray[0, 0], CheckArray[0, 1]] != "")
                        {
                            addTarget.Add(new int[,] { { CheckArray[0,0],CheckArray[0,1] } });
                            Is_empty = true;
                        }
                    }

                    // Second check, one row down and one column right: a moving vertical line will
                    // reach down into that cell, so an occupied cell there that is not a
                    // horizontal line and not moving blocks the insert.
                    CheckArray = new int[,] { { deletArray[i][0, 0] + 1 ,deletArray[i][0, 1] + 1} };
                

                    if (Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]].Contains("yLine") && 
                        Grid_State[CheckArray[0, 0], CheckArray[0, 1]] != "" &&
                        Grid_State[CheckArray[0, 0], CheckArray[0, 1]] != "xLine" &&
                        Grid_State[CheckArray[0, 0], CheckArray[0, 1]] != "xLineyLine" &&
                        !deletArray.Contains(CheckArray, f1))
                    {
                        Is_blocked = true;
                        break;
                    }
                }

                if (Is_blocked)
                    break;

                if (Is_empty)
                    continue;

                break;
            }

            if (!Is_blocked)
            {
                // Each move writes column x + 1 and then clears column x, so the order com_x2
                // gives has to place a cell before its left neighbour in the same row, or that
                // neighbour would overwrite it first.
                deletArray.Sort(com_x2);

                for (int i = 0; i < deletArray.Count; i++)
                {
                    int y = deletArray[i][0,0];
                    int x = deletArray[i][0,1]+1;

                    // buffer_x/buffer_y take the destination and then the source of each move, two
                    // entries per cell, for the after-move Undo records and the checks at the end;
                    // the Undo(3, ...) calls here record both cells before they change.
                    buffer_y.Add(y);
                    buffer_x.Add(x);

                    Undo(3, x, y, 1);

                    buffer_y.Add(deletArray[i][0, 0]);
                    buffer_x.Add(deletArray[i][0, 1]);

                    Undo(3, deletArray[i][0,1], deletArray[i][0,0], 1);  //자리바뀜 되기 전의 위치(기존 칸)

                    // A destination that already carries a vertical line keeps it alongside the
                    // moved state.
                    if (Grid_State[y, x].Contains("yLine"))  //yLine 처리
                    {
                        Grid_State[y, x] = Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]] + "yLine";
                    }
                    else
                        Grid_State[y, x] = Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]];
                    Grid_Name[y, x] = Grid_Name[deletArray[i][0, 0], deletArray[i][0, 1]];
                    Grid_Symbol[y, x] = Grid_Symbol[deletArray[i][0, 0], deletArray[i][0, 1]];
                    Grid_Height_BF[y, x] = Grid_Height_BF[deletArray[i][0, 0], deletArray[i][0, 1]];

                    // The vacated cell becomes empty if it held nothing, a bare "yLine" or an
                    // inner block cell, and otherwise "xLine" so the row stays joined across the
                    // gap; && binds tighter than ||, so the "]EN" exclusion applies only to the
                    // block test. Example: a moved "NO" leaves "xLine", a moved "yLine" leaves "".
                    if(Grid_State[deletArray[i][0,0],deletArray[i][0,1]] == "" ||
                        Grid_State[deletArray[i][0,0],deletArray[i][0,1]] == "yLine" ||
                        Grid_State[deletArray[i][0,0],deletArray[i][0,1]].Contains("]") &&
                        !Grid_State[deletArray[i][0,0],deletArray[i][0,1]].Contains("]EN"))
                        Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]] = "";
                    else
                        Grid_State[deletArray[i][0, 0], deletArray[i][0, 1]] = "xLine";

                    Grid_Name[deletArray[i][0, 0], deletArray[i][0, 1]] = "";  //이전 셀 지움
                    Grid_Symbol[deletArray[i][0, 0], deletArray[i][0, 1]] = "";
                    Grid_Height_BF[deletArray[i][0, 0], deletArray[i][0, 1]] = Grid_Default_Height;
                }
            }
            // adds is two per moved cell, or 0 when the move was blocked, in which case no Undo
            // records are written or stamped.
            adds = buffer_y.Count;

            // The before-move records are stamped as one group of adds entries, then the same
            // cells are recorded again after the move and stamped the same way.
            for (int i = 0; i < adds; i++)
            {
                UndoLength[Undo_Index - 1 - i] = adds;
            }
            for(int i =0; i<adds;i++)
            {
                Undo(3, buffer_x[i], buffer_y[i], 1);
            }

            for (int i = 0; i < adds; i++)
            {
                UndoLength[Undo_Index - 1 - i] = adds;
            }


            // SymbolCheck runs over rows 0 to Grid_End - 1 and columns below Grid_x_Max whether or
            // not the move happened.
            for (int i = 0; i < Grid_End; i++)
            {
                for (int j = 0; j < Grid_x_Max; j++)
                    SymbolCheck(i, j);
            }




            SelectRefresh();

            // Moved and vacated cells that have a name get their height recomputed, and each of
            // them goes through Point_Name_Change with "CHECK".
            for (int i = 0; i < adds; i++)
            {
                if (Grid_Name[buffer_y[i], buffer_x[i]] != "")
                    CellHeightResize(buffer_y[i], buffer_x[i]);

                Point_Name_Change(buffer_y[i], buffer_x[i], "CHECK");
            }

            // IsChanged is set even when the move was blocked.
            IsChanged = 1;
        }
        #endregion
        #endregion
        #endregion
    }
}
