/*
 * Implements three grid editing commands on the form's shared cell arrays (Grid_State, Grid_Name,
 * Grid_Symbol, Grid_Height_BF). The three commands are: deleting the clicked cell and pulling the
 * cells to its right one column left; pasting a copied block at the clicked cell; and a modeless
 * find/replace window that searches Grid_Name from the clicked cell. Delete and paste record undo
 * the same way: Undo(3, x, y, 1) is called for each touched cell before the edit and again after
 * it, and after each pass the newest UndoLength slots are stamped with the pass size. Click_Cell_x
 * and Click_Cell_y are the cursor for every command, and find/replace move it onto each match so
 * repeated clicks walk through the grid. Paste and find/replace end by rebuilding SelectCell and
 * calling Invalidate, while delete re-runs SymbolCheck over the grid and calls SelectRefresh.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Drawing;
using MetroFramework.Forms;
using MetroFramework.Components;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Deletes the clicked cell, then tries to shift the rest of the row one column left,
        /// together with the cells FnADD and the Branch helpers gather for it. It works in four
        /// phases: check there is anything to delete, clear the clicked cell or its whole block,
        /// grow a set of cells to move until it is closed or blocked, then move the set and record
        /// undo. A blocked shift moves nothing, but the clicked cell stays deleted.
        /// </summary>
        private void 셀삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 변수
            //변수
            bool IsSpace = false;//빈칸인지 체크
            // UndoXList and UndoYList are parallel, so entry i is the cell (UndoXList[i],
            // UndoYList[i]) that got an Undo call. The same cell can appear more than once, for
            // example once as a move target and once as a source.
            List<int> UndoXList = new List<int>();//Undo를 위한 x정보
            List<int> UndoYList = new List<int>();//Undo를 위한 y정보
            #endregion
            // Scans from the clicked column to the right end of the row. A vertical line coming
            // down from the row above also counts as content, so a delete beside a yLine still
            // proceeds.
            for (int j = Click_Cell_x; j < Grid_x_Count; j++)//셀 삭제 빈칸 유무 체크
            {
                // The Click_Cell_y > 0 test keeps row 0 from reading row -1.
                if ((Grid_State[Click_Cell_y, j] != "" || Grid_Name[Click_Cell_y, j] != "") || (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, j].Contains("yLine")))
                {
                    IsSpace = true;
                    break;
                }
            }

            // An empty stretch returns before any Undo call, so no undo entry is made.
            if (IsSpace == false) return;//셀이 없으면 그냥 끝냄

            #region ㄴ자셀 삭제 과정
            // Each entry is a 1x2 array {{row, column}}: [0,0] is the row and [0,1] the column.
            // The comparers used below match entries by this shape.
            List<int[,]> FMemoryList = new List<int[,]>();//FN 블럭을 포함하여 오른쪽 블럭을 체크하기 위한 리스트

            // A state starting with "[" or "FnLine" marks a block cell. FnADD gathers the cells
            // into FMemoryList, and every gathered cell is cleared, not only the clicked one.
            if (Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("[") || Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("FnLine"))
            {
                FnADD(FMemoryList, Click_Cell_y, Click_Cell_x);
                // Each gathered cell is logged and passed to Undo before its arrays are reset. Its
                // height goes back to Grid_Default_Height rather than zero.
                for (int i = 0; i < FMemoryList.Count; i++)
                {
                    UndoXList.Add(FMemoryList[i][0, 1]);
                    UndoYList.Add(FMemoryList[i][0, 0]);
                    Undo(3, FMemoryList[i][0, 1], FMemoryList[i][0, 0], 1);
                    Grid_State[FMemoryList[i][0, 0], FMemoryList[i][0, 1]] = "";
                    Grid_Name[FMemoryList[i][0, 0], FMemoryList[i][0, 1]] = "";
                    Grid_Symbol[FMemoryList[i][0, 0], FMemoryList[i][0, 1]] = "";
                    Grid_Height_BF[FMemoryList[i][0, 0], FMemoryList[i][0, 1]] = Grid_Default_Height;
                }
            }
            else//단일 셀 삭제시
            {
                // Single-cell path: the clicked cell is logged and passed to Undo before it is
                // changed, in the same order as the block path.
                UndoXList.Add(Click_Cell_x);
                UndoYList.Add(Click_Cell_y);
                Undo(3, Click_Cell_x, Click_Cell_y, 1);
                // A state that holds yLine plus something else, e.g. "xLineyLine", is cut back to
                // plain "yLine" so the vertical line through the cell survives. A bare "yLine", or
                // any state without yLine, becomes empty.
                if (Grid_State[Click_Cell_y, Click_Cell_x] != "yLine" && Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine"))
                    Grid_State[Click_Cell_y, Click_Cell_x] = "yLine";
                else
                    Grid_State[Click_Cell_y, Click_Cell_x] = "";
                Grid_Name[Click_Cell_y, Click_Cell_x] = "";
                Grid_Symbol[Click_Cell_y, Click_Cell_x] = "";
                Grid_Height_BF[Click_Cell_y, Click_Cell_x] = Grid_Default_Height;
            }

            // The list now changes role, from the cells to delete to the cells to shift. Clearing
            // it keeps the deleted cells out of the move.
            FMemoryList.Clear();

            // After the clear, the clicked cell joins the shift set only when a vertical line
            // remains in it or comes down into it from above. BranchYD and BranchYU receive the
            // same list for that cell.
            if (Grid_State[Click_Cell_y, Click_Cell_x] == "yLine" || (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Click_Cell_x].Contains("yLine")))
            {
                FMemoryList.Add(new int[,] { { Click_Cell_y, Click_Cell_x } });
                if (Grid_State[Click_Cell_y, Click_Cell_x] == "yLine")
                    BranchYD(FMemoryList, Click_Cell_y, Click_Cell_x, false);
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Click_Cell_x].Contains("yLine")) BranchYU(FMemoryList, Click_Cell_y, Click_Cell_x, false);
            }
            // Every cell right of the clicked one in the same row enters the shift set, empty or
            // not. Block cells go through FnADD instead of being added directly.
            for (int j = Click_Cell_x + 1; j < Grid_x_Count; j++)
            {
                // "[Fn]" and "FnLine" cells are handled by FnADD alone. Any other "[" cell also
                // gets the "]EN" search below.
                if (Grid_State[Click_Cell_y, j].StartsWith("[Fn]") || Grid_State[Click_Cell_y, j].StartsWith("FnLine")) FnADD(FMemoryList, Click_Cell_y, j);
                else if (Grid_State[Click_Cell_y, j].StartsWith("["))
                {
                    FnADD(FMemoryList, Click_Cell_y, j);
                    // For a block cell that is not itself the "]EN" row, the loop walks up the
                    // column to the nearest "]EN" row. That row is passed to BranchXR when its
                    // right neighbour is occupied and to BranchXL when its left neighbour is
                    // occupied, then the walk stops.
                    if (Grid_State[Click_Cell_y, j].Contains("]EN") == false)
                    {
                        for (int k = Click_Cell_y - 1; k >= 0; k--)
                        {
                            if (Grid_State[k, j].Contains("]EN"))
                            {
                                if (Grid_State[k, j + 1] != "") BranchXR(FMemoryList, k, j, false);
                                if (j > 0 && Grid_State[k, j - 1] != "") BranchXL(FMemoryList, k, j, false);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A plain cell is added as it is. The vertical-line checks match those for the
                    // clicked cell, but use Contains, so mixed states such as "xLineyLine" also
                    // count.
                    FMemoryList.Add(new int[,] { { Click_Cell_y, j } });
                    if (Grid_State[Click_Cell_y, j].Contains("yLine")) BranchYD(FMemoryList, Click_Cell_y, j, false);
                    if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, j].Contains("yLine")) BranchYU(FMemoryList, Click_Cell_y, j, false);
                }
            }
            // IsBlocked is never reset, so one blocking cell anywhere in the set cancels the whole
            // shift.
            bool IsBlocked = false;//왼쪽으로 이동할 수 없는 셀이 있는지 체크
            List<int[,]> DMemoryList;
            // Each pass rebuilds DMemoryList as FMemoryList without duplicates, with equality
            // decided by MyEqualComparaer, then checks the cell left of every member. The loop
            // repeats while a pass added cells and nothing blocked. Because adding a cell sets
            // IsSpace and forces another pass, every added cell reaches DMemoryList before the
            // shift.
            do
            {
                DMemoryList = new List<int[,]>();
                for (int j = 0; j < FMemoryList.Count; j++) if (!DMemoryList.Contains(FMemoryList[j], new MyEqualComparaer())) DMemoryList.Add(FMemoryList[j]);

                // Reset so that a pass which adds nothing ends the loop.
                IsSpace = false;
                for (int i = 0; i < DMemoryList.Count; i++)
                {

                    // GoLeft uses the same {{row, column}} shape so it can be looked up in
                    // DMemoryList. The check of its column must come before any Grid_State read at
                    // that column.
                    int[,] GoLeft = { { DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1 } };
                    // Nothing lies left of column 0, so a cell there cannot move.
                    if (GoLeft[0, 1] < 0)
                    {
                        IsBlocked = true;
                        break;
                    }

                    // A left neighbour that is itself in the set moves too, so it cannot block and
                    // needs no check.
                    if (DMemoryList.Contains(GoLeft, new MyEqualComparaer()) == false)
                    {
                        // 현재 값이 yLine이면서 새로비교하는 값이 yLine이 포함되거나 fn 또는 en이 포함될경우 빠져나감
                        // 현재 값이 yLine 이외의 값일경우 새로 비교되는 값이 null이거나 "xLine"일 경우가 아닐경우 빠져나감
                        if (Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1]] == "yLine")
                        {
                            // A pure yLine may move into any cell that is neither another vertical
                            // line nor a block cell, and is merged into it later. For example, a
                            // yLine beside "xLine" moves and the target becomes "xLineyLine".
                            if (Grid_State[GoLeft[0, 0], GoLeft[0, 1]].Contains("yLine"))
                            {
                                IsBlocked = true;
                                break;
                            }
                            else if (Grid_State[GoLeft[0, 0], GoLeft[0, 1]].Contains("]"))
                            {
                                IsBlocked = true;
                                break;
                            }
                        }
                        else
                        {
                            // Any other cell needs its left neighbour to be empty or a plain
                            // "xLine", because the move overwrites that neighbour's state.
                            if (Grid_State[GoLeft[0, 0], GoLeft[0, 1]] != "" && Grid_State[GoLeft[0, 0], GoLeft[0, 1]] != "xLine")
                            {
                                IsBlocked = true;
                                break;
                            }
                            else
                            {
                                // A free left neighbour that still carries a name would be
                                // overwritten, so it joins the set. The next pass then checks the
                                // cell left of it in turn.
                                if (Grid_Name[GoLeft[0, 0], GoLeft[0, 1]] != "")
                                {
                                    FMemoryList.Add(new int[,] { { GoLeft[0, 0], GoLeft[0, 1] } });
                                    IsSpace = true;
                                }
                            }
                        }
                    }
                }
            } while (IsSpace && IsBlocked == false);

            // The shift runs only when no member is blocked. Otherwise the clicked cell stays
            // deleted and nothing else moves.
            if (IsBlocked == false)
            {
                // Each cell is copied into its left neighbour and then cleared, so within a row
                // lower columns must be handled first. If column 6 moved before column 5, column
                // 5's content would be overwritten and then copied again into column 4.
                // MyComparer_x1 is relied on for this order.
                DMemoryList.Sort(new MyComparer_x1());

                for (int i = 0; i < DMemoryList.Count; i++)
                {
                    // Both the target (column - 1) and the source are logged and passed to Undo
                    // before either is written, giving two entries per moved cell. With one cell
                    // deleted and three shifted, the lists hold 1 + 3×2 = 7 entries.
                    UndoYList.Add(DMemoryList[i][0, 0]);
                    UndoXList.Add(DMemoryList[i][0, 1] - 1);
                    Undo(3, DMemoryList[i][0, 1] - 1, DMemoryList[i][0, 0], 1);
                    UndoYList.Add(DMemoryList[i][0, 0]);
                    UndoXList.Add(DMemoryList[i][0, 1]);
                    Undo(3, DMemoryList[i][0, 1], DMemoryList[i][0, 0], 1);
                    // A moving bare yLine is appended to the target's state instead of replacing
                    // it, which is how "xLine" becomes "xLineyLine".
                    if (Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1]] == "yLine")
                        Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1] = Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1] + "yLine";
                    else
                        Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1] = Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1]];
                    // Name, symbol and height travel with the state.
                    Grid_Name[DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1] = Grid_Name[DMemoryList[i][0, 0], DMemoryList[i][0, 1]];
                    Grid_Symbol[DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1] = Grid_Symbol[DMemoryList[i][0, 0], DMemoryList[i][0, 1]];
                    Grid_Height_BF[DMemoryList[i][0, 0], DMemoryList[i][0, 1] - 1] = Grid_Height_BF[DMemoryList[i][0, 0], DMemoryList[i][0, 1]];
                    // The source is emptied and its height reset. A cell moved in later from the
                    // right overwrites it again.
                    Grid_State[DMemoryList[i][0, 0], DMemoryList[i][0, 1]] = "";
                    Grid_Name[DMemoryList[i][0, 0], DMemoryList[i][0, 1]] = "";
                    Grid_Symbol[DMemoryList[i][0, 0], DMemoryList[i][0, 1]] = "";
                    Grid_Height_BF[DMemoryList[i][0, 0], DMemoryList[i][0, 1]] = Grid_Default_Height;
                }
            }
            #endregion
            // Undo2length counts every Undo call made above, one per list entry. It stamps
            // UndoLength[Undo_Index - 1 - i] for each i below the count, then calls Undo again for
            // every entry in the same order and stamps again. With 7 entries, slots Undo_Index-1
            // down to Undo_Index-7 get 7 after each stamping.
            int Undo2length = UndoXList.Count;
            for (int i = 0; i < Undo2length; i++) UndoLength[Undo_Index - 1 - i] = Undo2length;
            for (int i = 0; i < Undo2length; i++) Undo(3, UndoXList[i], UndoYList[i], 1);
            for (int i = 0; i < Undo2length; i++) UndoLength[Undo_Index - 1 - i] = Undo2length;
            // SymbolCheck runs over rows 0 to Grid_End-1 and columns 0 to Grid_x_Max-1, the whole
            // grid, not only the touched cells.
            for (int i = 0; i < Grid_End; i++)
            {
                for (int j = 0; j < Grid_x_Max; j++)
                {
                    SymbolCheck(i, j);
                }
            }
            SelectRefresh();
            IsChanged = 1;
            // Every logged cell, duplicates included, gets Point_Name_Change with "CHECK". Cells
            // that still hold a name are resized with CellHeightResize, while cleared ones keep
            // Grid_Default_Height.
            for (int i = 0; i < Undo2length; i++)
            {
                if (Grid_Name[UndoYList[i], UndoXList[i]] != "") CellHeightResize(UndoYList[i], UndoXList[i]);
                Point_Name_Change(UndoYList[i], UndoXList[i], "CHECK");
            }

            IsChanged = 1;
        }
        /// <summary>
        /// Pastes the copy held in parallel lists: CopyX/CopyY are offsets from the clicked cell
        /// and may be negative, and CopyState, CopyName, CopySymbol, CopyIsUse and CopyHeight hold
        /// the content at the same index. Two checks come first: every target must lie on the grid,
        /// and no function block may be covered only in part. A failed check shows a message and
        /// returns before any cell or undo slot changes.
        /// </summary>
        private void 붙여넣기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing copied the command returns silently.
            if (CopyY.Count == 0) return;
            List<int> Px = new List<int>();
            List<int> Py = new List<int>();

            // Targets are computed and range-checked in one loop. For example, clicked (row 10,
            // column 8) with offset (2, 3) targets row 12, column 11, which fails when
            // Grid_x_Count is 11 or less. Rows may go up to Grid_Last_Number inclusive.
            for (int i = 0; i < CopyY.Count; i++)
            {
                Px.Add(Click_Cell_x + CopyX[i]);
                Py.Add(Click_Cell_y + CopyY[i]);
                if (!(Px[i] >= 0 && Px[i] <= Grid_x_Count - 1) || (Py[i] < 0 || Py[i] > Grid_Last_Number))
                {
                    System.Media.SystemSounds.Beep.Play();
                    MessageBox.Show("공간이 부족합니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            // Block check: any target now holding a "[" state lies inside a function block. The
            // paste is allowed only if that block's top and bottom rows in the same column are
            // also targets.
            for (int i = 0; i < Py.Count; i++)
            {
                if (Grid_State[Py[i], Px[i]].Contains("["))
                {
                    bool IsSelected = false;
                    // The walk starts at the target row itself, so a target on the "EN" row is its
                    // own top. Only the nearest "EN" row is checked, and if none exists IsSelected
                    // stays false and the paste is refused.
                    for (int k = Py[i]; k >= 0; k--)
                    {
                        if (Grid_State[k, Px[i]].Contains("EN"))
                        {
                            for (int j = 0; j < Py.Count; j++)
                            {
                                if (Py[j] == k && Px[j] == Px[i])
                                {
                                    IsSelected = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    if (IsSelected)
                    {
                        IsSelected = false;
                        // Walks down to the first row with no "[" or with "EN"; the row just above
                        // it is the block's last row and must be a target. For example, a block on
                        // rows 4–6 with row 7 empty, hit at row 5, needs rows 4 and 6 in the
                        // paste. If no stop row appears up to Grid_End, the paste is refused.
                        for (int j = Py[i] + 1; j <= Grid_End; j++)
                        {
                            if (!Grid_State[j, Px[i]].Contains("[") || Grid_State[j, Px[i]].Contains("EN"))
                            {
                                for (int k = 0; k < Py.Count; k++)
                                {
                                    if (Py[k] == j - 1 && Px[k] == Px[i])
                                    {
                                        IsSelected = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    if (IsSelected == false)
                    {
                        MessageBox.Show("펑션블럭의 일부분만을 변경할 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            // Each target is passed to Undo before it is overwritten. Unlike delete, paste also
            // copies IsUse.
            for (int i = 0; i < Py.Count; i++)
            {
                Undo(3, Px[i], Py[i], 1);
                Grid_State[Py[i], Px[i]] = CopyState[i];
                Grid_Name[Py[i], Px[i]] = CopyName[i];
                Grid_Symbol[Py[i], Px[i]] = CopySymbol[i];
                IsUse[Py[i], Px[i]] = CopyIsUse[i];
                Grid_Height_BF[Py[i], Px[i]] = CopyHeight[i];
            }
            // Same undo stamping as delete, with the count equal to the number of pasted cells.
            for (int i = 0; i < Py.Count; i++) UndoLength[Undo_Index - 1 - i] = Py.Count;
            for (int i = 0; i < Py.Count; i++) Undo(3, Px[i], Py[i], 1);
            for (int i = 0; i < Py.Count; i++) UndoLength[Undo_Index - 1 - i] = Py.Count;

            // Rebuilds the selection around the clicked cell only. Select_x/Select_y must hold
            // that cell before Fn_Add runs; each Fx/Fy cell Fn_Add leaves is then marked in a
            // fresh SelectCell sized Grid_Last_Number + 20 rows by Grid_x_Max + 2 columns.
            Select_y.Clear();
            Select_x.Clear();
            Fx.Clear();
            Fy.Clear();
            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Select_y.Add(Click_Cell_y);
            Select_x.Add(Click_Cell_x);
            Fn_Add();
            for (int i = 0; i < Fx.Count; i++) SelectCell[Fy[i], Fx[i]] = true;

            // The helper lists are emptied again, so only SelectCell keeps the result.
            Select_y.Clear();
            Select_x.Clear();
            Fx.Clear();
            Fy.Clear();
            IsChanged = 1;
            IsInvalidata = true;
            Invalidate();
        }
        #region Finder
        /// <summary>
        /// Builds a new Finder each time and wires its buttons, its two combo boxes and its move
        /// event to this form's handlers. It opens at the stored Finder_xPoint/Finder_yPoint. Show
        /// rather than ShowDialog keeps the grid usable while the window is open.
        /// </summary>
        private void 문자열검색ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Finder_Form = new Finder(this);
            Finder_Form.Owner = this;//Finder가 Form1위에 뜨도록 소유자 설정
            Finder_Form.Find_btn.Click += Find_Btn_Click; // 찾기 버튼의 Click 함수
            Finder_Form.Change_btn.Click += Change_Btn_Click; // 변경 버튼의 Click 함수
            Finder_Form.All_Change_btn.Click += All_Change_btn_Click; // 모두변경의 버튼의 Click 함수
            Finder_Form.Find_Combo.KeyDown += Find_ComboEnter; // 찾기 콤보 박스의 엔터두들리면 찾기버튼 클릭 함수
            Finder_Form.Change_combo.KeyDown += Change_combo_KeyDown; // 변경 콤보 박스의 엔터두들리면 변경버튼 클릭 함수
            Finder_Form.LocationChanged += Finder_Form_LocationChanged;//Finder XY좌표가 바뀌면 int형으로 변환하는 함수
            Finder_Form.Location = new Point(Finder_xPoint, Finder_yPoint);
            Finder_Form.Show();
        }
        /// <summary>
        /// Searches Grid_Name for Find_Combo's text, starting just after the clicked cell. It goes
        /// forward row by row, left to right, or with Ck_Up checked backward, right to left, and
        /// stops at the grid's end or row 0 without wrapping. Ck_Case on compares with exact case,
        /// and Ck_Word on needs the whole name to equal the text. The first match becomes the
        /// clicked cell, so the next click resumes after it.
        /// </summary>
        public void Find_Btn_Click(object sender, EventArgs e)//찾기 버튼의 Click 함수
        {
            if (Finder_Form.Ck_Up.Checked == false)
            {
                // Forward rows run from the clicked row to Grid_End inclusive.
                for (int i = Click_Cell_y; i <= Grid_End; i++)
                {
                    for (int j = 0; j < Grid_x_Count; j++)
                    {
                        // In the starting row, j jumps to Click_Cell_x + 1, so with column 3
                        // clicked the check starts at column 4. When the clicked cell is the last
                        // column, the row is left at once so Grid_Name is never read at column
                        // Grid_x_Count.
                        if (i == Click_Cell_y && j <= Click_Cell_x) { j = Click_Cell_x + 1; if (Click_Cell_x == Grid_x_Count - 1) { break; } }
                        // Null names are skipped, but an empty name is still tested. With an empty
                        // search text, Contains is true for any non-null name.
                        if (Grid_Name[i, j] != null)
                        {
                            // Case-insensitive modes compare ToLower copies of both strings.
                            if (Finder_Form.Ck_Case.Checked == false)
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].ToLower().Contains(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        // The match becomes the clicked cell and the only cell
                                        // marked in a fresh SelectCell. Its row becomes
                                        // Grid_Head_Number and the scroll position.
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        // Maximum is raised first because a ScrollBar throws
                                        // ArgumentOutOfRangeException when Value is set above
                                        // Maximum.
                                        if (Grid_Head_Number > vScrollBar1.Maximum)  vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value=Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate();
                                        return;
                                    }
                                }
                                else
                                {
                                    // Whole-name mode, ignoring case: "motor" matches a search for
                                    // "MOTOR" but not "MOTORS".
                                    if (Grid_Name[i, j].ToLower().Equals(Finder_Form.Find_Combo.Text.ToLower()))
                                    { 
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate();
                                        return; 
                                    }
                                }
                            }
                            else
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    // Exact-case substring: "Motor1" matches "Motor" but not
                                    // "motor".
                                    if (Grid_Name[i, j].Contains(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true; Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate();
                                        return;
                                    }
                                }
                                else
                                {
                                    // Exact-case whole name: only an identical string matches.
                                    if (Grid_Name[i, j].Equals(Finder_Form.Find_Combo.Text)) 
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate();
                                        return; 
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Backward rows run from the clicked row down to 0, each scanned from the last
                // column to the first.
                for (int i = Click_Cell_y; i >= 0; i--)
                {
                    for (int j = Grid_x_Count - 1; j >= 0; j--)
                    {
                        // In the starting row the scan jumps to Click_Cell_x - 1. With column 0
                        // clicked, the row is left at once so column -1 is never read.
                        if (i == Click_Cell_y && j >= Click_Cell_x) { j = Click_Cell_x - 1; if (Click_Cell_x == 0) { break; } }
                        if (Grid_Name[i, j] != null)
                        {
                            if (Finder_Form.Ck_Case.Checked == false)
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].ToLower().Contains(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate();
                                        return;
                                    }
                                }
                                else
                                {
                                    if (Grid_Name[i, j].ToLower().Equals(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate();
                                        return; 
                                    }
                                }
                            }
                            else
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].Contains(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return;
                                    }
                                }
                                else
                                {
                                    if (Grid_Name[i, j].Equals(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return; 
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when no branch returned, so the clicked cell, selection and scroll
            // position are unchanged.
            System.Media.SystemSounds.Beep.Play();
            MessageBox.Show(NotFound, ToolName);
        }
        /// <summary>
        /// Finds the next match exactly as Find_Btn_Click does, with the same start point,
        /// direction and mode flags, then rewrites that one cell's name with Change_combo's text
        /// and stops. Only the first matching cell changes per click, but every occurrence inside
        /// its name is replaced. Because the cursor moves onto the changed cell, the next click
        /// continues after it.
        /// </summary>
        void Change_Btn_Click(object sender, EventArgs e)//변경 버튼의 Click 함수
        {
            if (Finder_Form.Ck_Up.Checked == false)
            {
                for (int i = Click_Cell_y; i <= Grid_End; i++)
                {
                    for (int j = 0; j < Grid_x_Count; j++)
                    {
                        // Same start-of-row skip as the find scan, including the early exit when
                        // the last column is clicked.
                        if (i == Click_Cell_y && j <= Click_Cell_x) { j = Click_Cell_x + 1; if (Click_Cell_x == Grid_x_Count - 1) { break; } }
                        if (Grid_Name[i, j] != null)
                        {
                            if (Finder_Form.Ck_Case.Checked == false)
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].ToLower().Contains(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // In case-insensitive mode the search text matches
                                        // regardless of case, and the rest of the name keeps its
                                        // own.
                                        Grid_Name[i, j] = Regex.Replace(Grid_Name[i, j], Regex.Escape(Finder_Form.Find_Combo.Text), Finder_Form.Change_combo.Text.Replace("$", "$$"), RegexOptions.IgnoreCase);
                                        IsInvalidata = true;
                                        Invalidate();
                                        return;
                                    }
                                }
                                else
                                {
                                    if (Grid_Name[i, j].ToLower().Equals(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // The whole name is lower-cased so the lowered search text
                                        // can match. Since the name already equals the search text
                                        // ignoring case, the result is just Change_combo's text.
                                        // For example, name "Motor", search "MOTOR" and change
                                        // "Pump" give "Pump".
                                        Grid_Name[i, j] = Grid_Name[i, j].ToLower().Replace(Finder_Form.Find_Combo.Text.ToLower(), Finder_Form.Change_combo.Text);
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return; 
                                    }
                                }
                            }
                            else
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].Contains(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // string.Replace here is case-sensitive and replaces every
                                        // occurrence, so "AAB" with "A" changed to "x" becomes
                                        // "xxB".
                                        Grid_Name[i, j] = Grid_Name[i, j].Replace(Finder_Form.Find_Combo.Text, Finder_Form.Change_combo.Text);
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return;
                                    }
                                }
                                else
                                {
                                    if (Grid_Name[i, j].Equals(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // The name equals the search text, so the result is
                                        // Change_combo's text.
                                        Grid_Name[i, j] = Grid_Name[i, j].Replace(Finder_Form.Find_Combo.Text, Finder_Form.Change_combo.Text);
                                        IsInvalidata = true;
                                        Invalidate();
                                        return; 
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Backward scan, with the same row order and start point as in Find_Btn_Click.
                for (int i = Click_Cell_y; i >= 0; i--)
                {
                    for (int j = Grid_x_Count - 1; j >= 0; j--)
                    {
                        if (i == Click_Cell_y && j >= Click_Cell_x) { j = Click_Cell_x - 1; if (Click_Cell_x == 0) { break; } }
                        if (Grid_Name[i, j] != null)
                        {
                            if (Finder_Form.Ck_Case.Checked == false)
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].ToLower().Contains(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // Regex.Escape makes the search text literal, so "A.B"
                                        // matches only "A.B". Doubling each "$" keeps the
                                        // replacement literal, since a bare "$" starts a
                                        // substitution such as $1 in Regex.Replace.
                                        Grid_Name[i, j] = Regex.Replace(Grid_Name[i, j], Regex.Escape(Finder_Form.Find_Combo.Text), Finder_Form.Change_combo.Text.Replace("$", "$$"), RegexOptions.IgnoreCase);
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return;
                                    }
                                }
                                else
                                {
                                    if (Grid_Name[i, j].ToLower().Equals(Finder_Form.Find_Combo.Text.ToLower()))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // As in the forward whole-name case, the lowered name
                                        // equals the lowered search text, so the cell ends up
                                        // holding Change_combo's text.
                                        Grid_Name[i, j] = Grid_Name[i, j].ToLower().Replace(Finder_Form.Find_Combo.Text.ToLower(), Finder_Form.Change_combo.Text);
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return; 
                                    }
                                }
                            }
                            else
                            {
                                if (Finder_Form.Ck_Word.Checked == false)
                                {
                                    if (Grid_Name[i, j].Contains(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        // Case-sensitive substring replace across the whole name,
                                        // as in the forward branch.
                                        Grid_Name[i, j] = Grid_Name[i, j].Replace(Finder_Form.Find_Combo.Text, Finder_Form.Change_combo.Text);
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return; 
                                    }
                                }
                                else
                                {
                                    if (Grid_Name[i, j].Equals(Finder_Form.Find_Combo.Text))
                                    {
                                        Click_Cell_y = i;
                                        Click_Cell_x = j;
                                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                        SelectCell[i, j] = true;
                                        Grid_Head_Number = i;
                                        if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                        vScrollBar1.Value = Grid_Head_Number;
                                        Grid_Name[i, j] = Grid_Name[i, j].Replace(Finder_Form.Find_Combo.Text, Finder_Form.Change_combo.Text);
                                        IsInvalidata = true;
                                        Invalidate(); 
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // No match in the chosen direction: nothing is renamed and the cursor stays where it
            // was.
            System.Media.SystemSounds.Beep.Play();
            MessageBox.Show(NotFound, ToolName);
        }
        #endregion
    }
}
