/*
 * Event handlers for the find dialog, the toolbar and operand typing on Form1. Replace-all walks
 * the Grid_Name cells from the clicked cell, forward or backward. For each match it rewrites the
 * name and moves Click_Cell_x/y, SelectCell and vScrollBar1 to that cell. The Enter-key and
 * LocationChanged handlers feed the same finder state. Toolbar buttons forward to their menu
 * handlers. VarToAdr and WhatType classify an operand and leave the result in shared fields
 * (IsType, IsNum, Load_CMD, Byte_Name0 to Byte_Name3, Data_Adr, IsUse), which callers must read
 * right after the call.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Media;
using System.Text.RegularExpressions;

using Microsoft.Win32;

namespace TelvaRia
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
        #region 파인더 이벤트
        /// <summary>
        /// Replaces every matching cell name in row-major order, starting just past the clicked
        /// cell and running to the grid end, or back to row 0 when Ck_Up is checked. Each match
        /// moves the cursor and selection to that cell, so after the scan the last replaced cell is
        /// the one selected and scrolled to. Ck_Case picks case-sensitive matching. Ck_Word
        /// requires the whole name to equal the find text rather than contain it.
        /// </summary>
        private void All_Change_btn_Click(object sender, EventArgs e)                           //모두바꾸기 버튼
        {
            // Any exception in this block is swallowed by the empty catch at the end. Replacements
            // already made stay in place and no not-found message appears. For example,
            // string.Replace throws ArgumentException on an empty find text in the case-sensitive
            // modes.
            try
            {
                // Stays false only if no cell matched, and decides the beep and message at the
                // end.
                bool Founded = false;
                if (!Finder_Form.Ck_Up.Checked)
                {
                    // Rows run from the clicked row through Grid_End inclusive; columns run across
                    // Grid_x_Count.
                    for (int i = Click_Cell_y; i <= Grid_End; i++)
                    {
                        for (int j = 0; j < this.Grid_x_Count; j++)
                        {
                            // Only on the starting row, columns up to and including the clicked
                            // one are skipped by jumping j past Click_Cell_x. Example: with
                            // Click_Cell_x = 2, scanning of that row begins at column 3.
                            if (i == Click_Cell_y)
                            {
                                if (j <= Click_Cell_x)
                                {
                                    j = Click_Cell_x + 1;
                                    // When the clicked cell is in the last column, j would be one
                                    // past the last scanned column, so the inner loop stops and
                                    // the scan moves to the next row.
                                    if (Click_Cell_x == this.Grid_x_Count - 1) break;
                                }
                            }
                            // Null cells are never compared or changed.
                            if (Grid_Name[i, j] != null)
                            {
                                if (!Finder_Form.Ck_Case.Checked)
                                {
                                    if (!Finder_Form.Ck_Word.Checked)
                                    {
                                        if (Grid_Name[i, j].ToLower().Contains(Finder_Form.Find_Combo.Text.ToLower()))
                                        {
                                            // Updating Click_Cell_y/x on a hit causes no skips
                                            // later. The remaining columns of the same row are
                                            // always greater than the new Click_Cell_x.
                                            Click_Cell_y = i;
                                            Click_Cell_x = j;
                                            // A fresh array clears any earlier selection so only
                                            // this cell is marked. It is sized Grid_Last_Number +
                                            // 20 rows by Grid_x_Max + 2 columns.
                                            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                            SelectCell[i, j] = true;
                                            Grid_Head_Number = i;
                                            // ScrollBar.Value throws ArgumentOutOfRangeException
                                            // above Maximum, so Maximum is raised first when the
                                            // match row lies beyond it.
                                            if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                            vScrollBar1.Value = Grid_Head_Number;
                                            // In case-insensitive mode the match ignores case and
                                            // the rest of the name keeps its own. For example,
                                            // "X1_ON" with find "on" and replace "OFF" gives
                                            // "X1_OFF". The replacement text is inserted exactly
                                            // as typed.
                                            Grid_Name[i, j] = Regex.Replace(Grid_Name[i, j], Regex.Escape(Finder_Form.Find_Combo.Text), Finder_Form.Change_combo.Text.Replace("$", "$$"), RegexOptions.IgnoreCase);
                                            IsInvalidata = true;
                                            Founded = true;
                                            // Invalidate only queues a repaint, so the grid is
                                            // redrawn after the handler returns, not once per
                                            // match.
                                            this.Invalidate();
                                        }
                                    }
                                    else
                                    {
                                        // Whole-name mode ignoring case: the name equals the find
                                        // text apart from case, so the lowered name is replaced
                                        // wholesale. Example: "Start" with find "START" and
                                        // replace "Run" gives "start".Replace("start", "Run"),
                                        // which is "Run".
                                        if (Grid_Name[i, j].ToLower().Equals(Finder_Form.Find_Combo.Text.ToLower()))
                                        {
                                            Click_Cell_y = i;
                                            Click_Cell_x = j;
                                            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                            SelectCell[i, j] = true;
                                            Grid_Head_Number = i;
                                            if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                            vScrollBar1.Value = Grid_Head_Number;
                                            Grid_Name[i, j] = Grid_Name[i, j].ToLower().Replace(Finder_Form.Find_Combo.Text.ToLower(), Finder_Form.Change_combo.Text);
                                            IsInvalidata = true;
                                            Founded = true;
                                            this.Invalidate();
                                        }
                                    }
                                }
                                else
                                {
                                    if (!Finder_Form.Ck_Word.Checked)
                                    {
                                        // Case-sensitive substring mode uses string.Replace, so
                                        // every exact occurrence is replaced. Example: "M1_M1"
                                        // with find "M1" and replace "M2" gives "M2_M2".
                                        if (Grid_Name[i, j].Contains(Finder_Form.Find_Combo.Text))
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
                                            Founded = true;
                                            this.Invalidate();
                                        }
                                    }
                                    else
                                    {
                                        // Case-sensitive whole-name mode: the name equals the find
                                        // text exactly, so the result is just the replacement
                                        // text.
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
                                            Founded = true;
                                            this.Invalidate();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The upward pass mirrors the forward one: rows from the clicked row down to
                    // 0, columns from the last to the first.
                    for (int i = Click_Cell_y; i >= 0; i--)
                    {
                        for (int j = this.Grid_x_Count - 1; j >= 0; j--)
                        {
                            if (i == Click_Cell_y)
                            {
                                // On the starting row, columns at or right of the clicked one are
                                // skipped. With Click_Cell_x = 0, j becomes -1 and the break moves
                                // to the row above instead of reading column -1.
                                if (j >= Click_Cell_x)
                                {
                                    j = Click_Cell_x - 1;
                                    if (Click_Cell_x == 0) break;
                                }
                            }
                            if (Grid_Name[i, j] != null)
                            {
                                if (!Finder_Form.Ck_Case.Checked)
                                {
                                    if (!Finder_Form.Ck_Word.Checked)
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
                                            // Same escaped, case-insensitive Regex replacement as
                                            // in the forward pass, with "$" doubled so the
                                            // replacement stays literal.
                                            Grid_Name[i, j] = Regex.Replace(Grid_Name[i, j], Regex.Escape(Finder_Form.Find_Combo.Text), Finder_Form.Change_combo.Text.Replace("$", "$$"), RegexOptions.IgnoreCase);
                                            IsInvalidata = true;
                                            Founded = true;
                                            this.Invalidate();
                                        }
                                    }
                                    else
                                    {
                                        // As in the forward pass, a name equal to the find text
                                        // apart from case becomes the replacement text.
                                        if (Grid_Name[i, j].ToLower().Equals(Finder_Form.Find_Combo.Text.ToLower()))
                                        {
                                            Click_Cell_y = i;
                                            Click_Cell_x = j;
                                            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                                            SelectCell[i, j] = true;
                                            Grid_Head_Number = i;
                                            if (Grid_Head_Number > vScrollBar1.Maximum) vScrollBar1.Maximum = Grid_Head_Number;
                                            vScrollBar1.Value = Grid_Head_Number;
                                            Grid_Name[i, j] = Grid_Name[i, j].ToLower().Replace(Finder_Form.Find_Combo.Text.ToLower(), Finder_Form.Change_combo.Text);
                                            IsInvalidata = true;
                                            Founded = true;
                                            this.Invalidate();
                                        }
                                    }
                                }
                                else
                                {
                                    if (!Finder_Form.Ck_Word.Checked)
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
                                            Grid_Name[i, j] = Grid_Name[i, j].Replace(Finder_Form.Find_Combo.Text, Finder_Form.Change_combo.Text);
                                            IsInvalidata = true;
                                            Founded = true;
                                            this.Invalidate();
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
                                            Founded = true;
                                            this.Invalidate();

                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // Reached with Founded false only when no cell in the scanned range matched. The
                // user then gets a beep and the NotFound text, titled with ToolName.
                if (!Founded)
                {
                    SystemSounds.Beep.Play();
                    MessageBox.Show(NotFound, ToolName);
                }

            }
            catch { }
        }

        /// <summary>
        /// Enter in the find box runs the Find button handler with Find_btn as sender. Setting
        /// Handled stops the combo from also processing the key.
        /// </summary>
        private void Find_ComboEnter(object sender, KeyEventArgs e)                             //찾을문자열 엔터
        {
            if (e.KeyCode == Keys.Return)
            {
                Find_Btn_Click(Finder_Form.Find_btn, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter in the replace box runs the Change button handler the same way.
        /// </summary>
        private void Change_combo_KeyDown(object sender, KeyEventArgs e)                        //바꿀 문자열 엔터
        {
            if (e.KeyCode == Keys.Return)
            {
                Change_Btn_Click(Finder_Form.Change_btn, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each time the finder window moves, its current Location is copied into Finder_xPoint and
        /// Finder_yPoint.
        /// </summary>
        private void Finder_Form_LocationChanged(object sender, EventArgs e)                    //파인더 폼 위치 이동
        {
            Finder_xPoint = Finder_Form.Location.X;
            Finder_yPoint = Finder_Form.Location.Y;
        }
        #endregion
        #region 툴바 이벤트
        /// <summary>
        /// Each toolbar button below calls the handler of a menu item with a new EventArgs, so
        /// toolbar and menu share one code path. Changes in behaviour belong in the menu handlers.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)                         //새프로젝트                  
        {
            새프로젝트_Click(새프로젝트, new EventArgs());
        }

        private void toolStripButton2_Click(object sender, EventArgs e)                         //프로젝트열기
        {
            프로젝트열기ToolStripMenuItem1_Click(프로젝트저장ToolStripMenuItem, new EventArgs());
        }

        private void toolStripButton3_Click(object sender, EventArgs e)                         //프로젝트저장              
        {
            프로젝트저장ToolStripMenuItem_Click(프로젝트저장ToolStripMenuItem, new EventArgs());
        }

        private void FileSaveAs_Click(object sender, EventArgs e)                               //다른이름으로저장          
        {
            다른이름으로저장ToolStripMenuItem_Click(다른이름으로저장ToolStripMenuItem, new EventArgs());
        }

        private void UndoBtn_Click(object sender, EventArgs e)                                  //실행취소
        {
            실행취소ToolStripMenuItem_Click(실행취소ToolStripMenuItem, new EventArgs());
        }

        private void RedoBtn_Click(object sender, EventArgs e)                                  //재실행
        {
            재실행ToolStripMenuItem_Click(재실행ToolStripMenuItem, new EventArgs());
        }

        private void CutBtn_Click(object sender, EventArgs e)                                   //잘라내기                    
        {
            잘라내기ToolStripMenuItem_Click(잘라내기ToolStripMenuItem, new EventArgs());
        }

        private void CopyBtn_Click(object sender, EventArgs e)                                  //복사                        
        {
            복사CToolStripMenuItem_Click(복사CToolStripMenuItem, new EventArgs());
        }

        private void PasteBtrn_Click(object sender, EventArgs e)                                //붙여넣기                    
        {
            붙여넣기ToolStripMenuItem_Click(붙여넣기ToolStripMenuItem, new EventArgs());
        }

        private void DeleteBtn_Click(object sender, EventArgs e)                                //삭제                        
        {
            삭제DToolStripMenuItem_Click(삭제DToolStripMenuItem, new EventArgs());
        }

        private void LineDeleteBtn_Click(object sender, EventArgs e)                            //라인삭제
        {
            라인삭제ToolStripMenuItem_Click(라인삭제ToolStripMenuItem, new EventArgs());
        }

        private void LineInsertBtn_Click(object sender, EventArgs e)                            //라인삽입
        {
            라인삽입ToolStripMenuItem_Click(라인삽입ToolStripMenuItem, new EventArgs());
        }

        private void TextSearchBtn_Click(object sender, EventArgs e)                            //문자열검색
        {
            문자열검색ToolStripMenuItem_Click(문자열검색ToolStripMenuItem, new EventArgs());
        }

        private void FirmDownBtn_Click(object sender, EventArgs e)                              //펌웨어다운로드
        {
            펌웨어다운로드ToolStripMenuItem_Click(펌웨어다운로드ToolStripMenuItem, new EventArgs());
        }

        private void UseDataBtn_Click(object sender, EventArgs e)                               //Use Data
        {
            Use_Data_Menu_Click(Use_Data_Menu, new EventArgs());
        }

        private void DeviceSelBtn_Click(object sender, EventArgs e)                             //디바이스 선택
        {
            iOToolStripMenuItem_Click(iOToolStripMenuItem, new EventArgs());
        }

        private void SymbolBtn_Click(object sender, EventArgs e)                                //심볼테이블                  
        {
            심볼테이블ToolStripMenuItem_Click(심볼테이블ToolStripMenuItem, new EventArgs());
        }

        private void SetupBtn_Click(object sender, EventArgs e)                                 //환경설정
        {
            Menu_Option_Click(Menu_Option, new EventArgs());
        }

        private void ComPortBtn_Click(object sender, EventArgs e)                               //통신포트 설정
        {
            다운로드포트PToolStripMenuItem_Click(다운로드포트PToolStripMenuItem, new EventArgs());
        }
        #endregion
        #region 함수
        /// <summary>
        /// Classifies an operand string mainly through form fields. The returned data's normal flag
        /// only says whether the operand was accepted. Literals set IsNum, IsType, Load_CMD "LDI "
        /// and the Byte_Name fields. Other text goes through OperandTypeCheck and possibly
        /// TypeParse, with Load_CMD "LDS ".
        /// </summary>
        private data VarToAdr(string Var)
        {
            data value;
            value = new data();
            // An empty operand returns not normal at once and leaves every shared field as it was.
            if (Var == "")
            {
                value.normal = false;
                return value;
            }
            // Upper-casing first lets "true", "@on" and "0x1f" match like their upper-case forms.
            // Only spaces are trimmed, not tabs.
            Var = Var.ToUpper().TrimStart(' ').TrimEnd(' ');
            if (Var == "TRUE" || Var == "@ON")
            {
                IsType = "BIT";
                IsNum = true;
                Load_CMD = "LDI ";
                // The boolean branches set only Byte_Name0. Byte_Name1 to Byte_Name3 keep whatever
                // an earlier call left there.
                Byte_Name0 = "1";
            }
            else if (Var == "FALSE" || Var == "@OFF")
            {
                IsType = "BIT";
                IsNum = true;
                Load_CMD = "LDI ";
                Byte_Name0 = "0";
            }
            else if (Var.StartsWith("16#") || Var.StartsWith("0X"))
            {
                IsNum = true;
                // Only "16#" is removed, because Convert.ToUInt32 with base 16 accepts a leading
                // "0X" itself. A bad digit throws FormatException and a value above 32 bits throws
                // OverflowException. Both reach the caller, since nothing here catches them.
                uint tmp = Convert.ToUInt32(Var.Replace("16#", ""), 16);
                // Hex sizes use unsigned ranges. For example, 16#C8 (200) is BYTE, 16#1F4 (500) is
                // WORD and 16#10000 is DWORD.
                if (tmp <= 255) IsType = "BYTE"; else if (tmp <= 65535) IsType = "WORD"; else IsType = "DWORD";
                Load_CMD = "LDI ";
                // All four Byte_Name strings carry the same decimal value in byte1 to byte4 text.
                // For example, 16#1F4 gives "byte1(500)" through "byte4(500)".
                Byte_Name0 = "byte1(" + tmp + ")";
                Byte_Name1 = "byte2(" + tmp + ")";
                Byte_Name2 = "byte3(" + tmp + ")";
                Byte_Name3 = "byte4(" + tmp + ")";
            }
            else if (Var.StartsWith("2#") || Var.StartsWith("0B"))
            {
                IsNum = true;
                // Base-2 conversion accepts no prefix, so both "2#" and "0B" are stripped.
                // Example: "0B101" becomes "101", value 5, BYTE.
                uint tmp = Convert.ToUInt32(Var.Replace("2#", "").Replace("0B", ""), 2);
                if (tmp <= 255) IsType = "BYTE"; else if (tmp <= 65535) IsType = "WORD"; else IsType = "DWORD";
                Load_CMD = "LDI ";
                Byte_Name0 = "byte1(" + tmp + ")";
                Byte_Name1 = "byte2(" + tmp + ")";
                Byte_Name2 = "byte3(" + tmp + ")";
                Byte_Name3 = "byte4(" + tmp + ")";
            }
            else if (int.TryParse(Var, out int WillDel))
            {
                IsNum = true;
                // Decimal sizes use signed ranges, unlike hex and binary. So 200 is WORD here
                // although 16#C8 is BYTE, and -1 is BYTE.
                if (WillDel >= -128 && WillDel <= 127) IsType = "BYTE"; else if (WillDel >= -32768 && WillDel <= 32767) IsType = "WORD"; else IsType = "DWORD";
                Load_CMD = "LDI ";
                Byte_Name0 = "byte1(" + WillDel + ")";
                Byte_Name1 = "byte2(" + WillDel + ")";
                Byte_Name2 = "byte3(" + WillDel + ")";
                Byte_Name3 = "byte4(" + WillDel + ")";
            }
            else
            {
                // Anything that is not a literal is loaded with LDS. OperandTypeCheck may still mark it
                // numeric; otherwise TypeParse resolves it.
                IsNum = false;
                Load_CMD = "LDS ";
                OperandTypeCheck(Var);
                if (IsNum == false)
                {
                    TypeParse(Var);
                    // TypeParse reports through Data_Adr, and 99 there makes the operand not
                    // normal. When OperandTypeCheck marks the operand numeric, TypeParse is
                    // skipped and the result is normal.
                    if (Data_Adr == 99)
                    {
                        value.normal = false;
                        return value;
                    }
                }
            }
            // Reached by every literal branch and by every operand not rejected above.
            value.normal = true;
            return value;
        }

        /// <summary>
        /// Prepares the name in cell (y, x) and classifies it through TypeCheck and TypeParse,
        /// leaving the outcome in the shared type fields. An empty type or any exception clears
        /// IsUse[y, x]. Nothing is returned.
        /// </summary>
        public void WhatType(int y, int x)
        {
            // An empty name returns at once and leaves IsUse untouched.
            if (Grid_Name[y, x] == "") return;
            String S = Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' ');
            if (S != "TRUE")
            {
                // In NO or NC contact cells with no Grid_Comp text, names starting with T, C, BT,
                // BC, DT or DC get a "#" prefix; for example "t3" becomes "#T3". A prefixed name
                // starts with "#", so the later tests cannot add a second one. "TRUE" is excluded
                // by the test above.
                if ((Grid_State[y, x].StartsWith("NO") || Grid_State[y, x].StartsWith("NC")) && (Grid_Comp[y, x] == ""))
                {
                    if (S.StartsWith("T") || S.StartsWith("C")) S = "#" + S;
                    if (S.StartsWith("BT") || S.StartsWith("BC")) S = "#" + S;
                    if (S.StartsWith("DT") || S.StartsWith("DC")) S = "#" + S;
                }
            }
            try
            {
                // The x > 1 test comes first so column x - 2 is read only when it exists. Text is
                // passed through Time2ms in two cases: a FnLine cell two columns right of a
                // [Fn]TON, TOFF, TPL or TMON cell, or a cell whose right neighbour starts with a
                // [TON], [TOF], [TPL] or [TPE] PT state.
                if ((x > 1) && (Grid_State[y, x].StartsWith("FnLine")) && (Grid_State[y, x - 2].StartsWith("[Fn]TON") || Grid_State[y, x - 2].StartsWith("[Fn]TOFF") || Grid_State[y, x - 2].StartsWith("[Fn]TPL") || Grid_State[y, x - 2].StartsWith("[Fn]TMON")))
                {
                    S = Time2ms(S);
                }
                else if (Grid_State[y, x + 1].StartsWith("[TON]PT") || Grid_State[y, x + 1].StartsWith("[TOF]PT") || Grid_State[y, x + 1].StartsWith("[TPL]PT") || Grid_State[y, x + 1].StartsWith("[TPE]PT"))
                {
                    // If column x + 1 is out of range, the read above throws. The empty catch
                    // below then keeps S as it was, and typing continues.
                    S = Time2ms(S);
                }
            }
            catch { }
            try
            {
                // TypeCheck sets IsType and IsNum. An empty IsType marks the cell unused.
                TypeCheck(y, x, S);
                if (IsType == "")
                {
                    IsUse[y, x] = false;
                    return;
                }
                // "COMP" cells and numeric operands skip TypeParse and keep IsUse as it was.
                if (IsType == "COMP") return;
                if (IsNum == false) TypeParse(S);
            }
            catch
            {
                // Any exception from TypeCheck or TypeParse marks the cell unused instead of
                // reaching the caller.
                IsUse[y, x] = false;
            }
        }
        #endregion
    }
}
