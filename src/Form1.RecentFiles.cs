/*
 * Reopens recent files, scrolls the ladder grid vertically, decides whether the form may close,
 * keeps the Ctrl and Shift flags from sticking when focus moves, and inserts instructions chosen
 * in the toolbox tree. A recent-file menu click strips the caption prefix and calls recentopen.
 * recentopen resets the editor, sets the save path, loads, rebuilds the cell selection,
 * reinitialises data, runs CompileCheck and repaints. The toolbox handler and recentopen build the
 * selection the same way: they fill the scratch lists Select_x/Select_y and Fx/Fy, copy the cells
 * Fn_Add yields into SelectCell, then empty the lists again. Every redraw is requested by setting
 * IsInvalidata before calling Invalidate.
 */
using System;
using System.IO;
using System.IO.Ports;
using MetroFramework.Forms;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using MetroFramework;
using System.Collections.Generic;
namespace TelvaRia
{
    #region Publics
    public partial class Form1 : MetroForm
    {
        #endregion

        #region 최근파일
        private void RecentOpen1_Click(object sender, EventArgs e)
        {
            // Menu captions carry a three-character prefix ("1. ") in front of the path, which is
            // stripped before opening.
            recentopen(RecentOpen1.Text.Remove(0, 3));
        }

        /// <summary>
        /// Menu entries two to five strip the same three-character prefix, so every caption must
        /// keep that prefix for the path to come out whole.
        /// </summary>
        private void RecentOpen2_Click(object sender, EventArgs e)
        {
            recentopen(RecentOpen2.Text.Remove(0, 3));
        }

        private void RecentOpen3_Click(object sender, EventArgs e)
        {
            recentopen(RecentOpen3.Text.Remove(0, 3));
        }

        private void RecentOpen4_Click(object sender, EventArgs e)
        {
            recentopen(RecentOpen4.Text.Remove(0, 3));
        }

        private void RecentOpen5_Click(object sender, EventArgs e)
        {
            recentopen(RecentOpen5.Text.Remove(0, 3));
        }

        private void recentopen(string openfile)
        {
            // Resets the editor through the new-project handler first, so the file being opened
            // never merges into the current grid; a cancelled save prompt leaves IsChanged set
            // and opens nothing.
            새프로젝트_Click(새프로젝트, new EventArgs());
            if (IsChanged != 0) return;
            #region 초기화

            // The directory keeps a trailing backslash so SaveFileDir + SaveFileName rebuilds the
            // full path, e.g. "C:\work\a.ld" splits into "C:\work\" and "a.ld".
            SaveFileDir = Path.GetDirectoryName(openfile) + "\\";
            SaveFileName = Path.GetFileName(openfile);

            #endregion 초기화

            // Option_Load runs only after both SaveFileDir and SaveFileName have been assigned
            // from the chosen path.
            Option_Load();
            // Both the scroll bar maximum and Grid_End are clamped to Grid_Last_Number, so after
            // loading neither points past the last grid row.
            if (vScrollBar1.Maximum > Grid_Last_Number) vScrollBar1.Maximum = Grid_Last_Number;
            if (Grid_End > Grid_Last_Number) Grid_End = Grid_Last_Number;
            // The lists are cleared first so Fn_Add starts from only the clicked cell. Every Fx/Fy
            // coordinate it yields is flagged in SelectCell, and the lists are cleared again so
            // later edits find them empty.
            Select_y.Clear(); Select_x.Clear(); Fx.Clear(); Fy.Clear();
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Select_y.Add(Click_Cell_y); Select_x.Add(Click_Cell_x);
            Fn_Add();
            for (int i = 0; i < Fx.Count; i++) SelectCell[Fy[i], Fx[i]] = true;
            Select_y.Clear(); Select_x.Clear(); Fx.Clear(); Fy.Clear();
            Ram_Data_Initial();
            // The caption shows the path only for files other than TELVARIA.INI, and the name
            // comparison is exact and case-sensitive.
            if (SaveFileName != "TELVARIA.INI") { filename.Text = SaveFileDir + SaveFileName; }
            CompileCheck(false);
            // IsInvalidata must be set before Invalidate so the paint pass redraws the grid rather
            // than reusing what it drew before.
            IsInvalidata = true;
            Invalidate();
        }
        #endregion

        /// <summary>
        /// The top visible row follows the scroll value, and Grid_End is only pushed forward to
        /// keep ten rows beyond the visible window. Example: value 50, Grid_y_Count 20, Grid_End 70
        /// gives 80 &gt; 70, so Grid_End becomes 80; if Grid_Last_Number is 75, Grid_End becomes 75
        /// and the value is pulled back to 55.
        /// </summary>
        private void VScrollBar1_ValueChanged(Object sender, int newValue)
        {
            try
            {
                Grid_Head_Number = vScrollBar1.Value;
                if (vScrollBar1.Value + Grid_y_Count + 10 > Grid_End)
                {
                    Grid_End = vScrollBar1.Value + Grid_y_Count + 10;
                    if (Grid_End > Grid_Last_Number) { Grid_End = Grid_Last_Number; vScrollBar1.Value = Grid_End - Grid_y_Count; }
                }
                IsInvalidata = true;
                Invalidate();
            }
            catch { }
        }

        #region 편성 종료

        /// <summary>
        /// Closing is cancelled by default and allowed only when no download is running and
        /// IsChangedProgram(true) returns true. A running download therefore always keeps the form
        /// open, and the monitor serial port is closed even when the close is then refused.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = true;
            if (IsMonitor) _serialPort.Close();
            if (!IsDownloading)
            {
                if (IsChangedProgram(true)) e.Cancel = false;
            }
        }
        #endregion
        #region 포커스 variable 변수

        /// <summary>
        /// Gaining and losing focus both clear the modifier flags, so a Ctrl or Shift released
        /// while another control had focus is not left marked as held.
        /// </summary>
        private void LostFocus_GotFocus(object sender, EventArgs e)
        {
            CtrlPress = false;
            ShiftPress = false;
        }

        private void LostFocus_LostFocus(object sender, EventArgs e)
        {
            CtrlPress = false;
            ShiftPress = false;
        }

        /// <summary>
        /// Releasing Shift or Control clears only the matching flag, and focus then returns to the
        /// form so later key handling happens there.
        /// </summary>
        private void LostFocus_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey) ShiftPress = false;
            if (e.KeyCode == Keys.ControlKey) CtrlPress = false;
            Focus();
        }

        /// <summary>
        /// The mouse position is compared with the scroll bar bounds on each axis. If the pointer
        /// lies outside either range, focus is sent to the LostFocus control instead of staying on
        /// the bar.
        /// </summary>
        private void vScrollBar1_GotFocus(object sender, EventArgs e)
        {
            if (Control.MousePosition.X < vScrollBar1.Location.X || Control.MousePosition.X > vScrollBar1.Location.X + vScrollBar1.Size.Width) LostFocus.Select();
            else if (Control.MousePosition.Y < vScrollBar1.Location.Y || Control.MousePosition.Y > vScrollBar1.Location.Y + vScrollBar1.Size.Height) LostFocus.Select();
        }

        /// <summary>
        /// The same bounds test is applied to the horizontal scroll control.
        /// </summary>
        private void xScroll_GotFocus(object sender, EventArgs e)
        {
            if (Control.MousePosition.X < xScroll.Location.X || Control.MousePosition.X > xScroll.Location.X + xScroll.Size.Width) LostFocus.Select();
            else if (Control.MousePosition.Y < xScroll.Location.Y || Control.MousePosition.Y > xScroll.Location.Y + xScroll.Size.Height) LostFocus.Select();
        }
        #endregion

        /// <summary>
        /// A node with an empty name does nothing. The locals copy the clicked cell so the
        /// selection built below targets the original cell even after this.Click_Cell_x is
        /// advanced.
        /// </summary>
        public void TV_ToolBox_NodeMouseDoubleClick(Object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Name == "") return;
            int Click_Cell_y = this.Click_Cell_y, Click_Cell_x = this.Click_Cell_x, Group = 1;
            #region 그룹 개수 계산
            // Group starts at 1 and counts empty cells to the left, stopping at the first occupied
            // cell or at a column whose cell above holds a "yLine". Example: click at x=3, empty
            // cells at x=2 and x=1, "NO" at x=0 gives Group 3.
            for (int i = Click_Cell_x - 1; i > -1; i--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, i].Contains("yLine")) { break; }
                if (Grid_State[Click_Cell_y, i] == "") Group++; else { break; }
            }
            #endregion

            #region 명령어 입력
            // Names are upper-cased so matching ignores case. The first ten cases reuse the
            // toolbar button handlers, and the rest write a mnemonic through FnWrite2, some of
            // them renamed (TOF becomes TOFF, TPE becomes TMON, MOVE becomes MOV, MCR< becomes
            // MCS).
            switch (e.Node.Name.ToUpper())
            {
                case "NO": F2_Btn_Click(F2_Btn, new EventArgs()); break;
                case "NC": F3_Btn_Click(F3_Btn, new EventArgs()); break;
                case "XLINE": F5_Btn_Click(F5_Btn, new EventArgs()); break;
                case "YLINE": F6_Btn_Click(F6_Btn, new EventArgs()); break;
                case "SCOIL": SetBtn_Click(SetBtn, new EventArgs()); break;
                case "RCOIL": ResetBtn_Click(ResetBtn, new EventArgs()); break;
                case "COIL": F9_Btn_Click(F9_Btn, new EventArgs()); break;
                case "NOT": F10_Btn_Click(F10_Btn, new EventArgs()); break;
                case "POSITIVEP": F11_Btn_Click(F11_Btn, new EventArgs()); break;
                case "NEGATIVEP": F12_Btn_Click(F12_Btn, new EventArgs()); break;
                // Cases from EQUAL_I through WOR advance the cursor field one column after
                // writing. From WXOR on, the cursor stays on the written cell.
                case "EQUAL_I": FnWrite2(new[] { "=" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "NEQUAL_I": FnWrite2(new[] { "<>" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "HIGHER_I": FnWrite2(new[] { ">" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "LOWER_I": FnWrite2(new[] { "<" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "SHIGHER_I": FnWrite2(new[] { ">=" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "SLOWER_I": FnWrite2(new[] { "<=" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "HEX_DEC": FnWrite2(new[] { "H2D" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "DEC_HEX": FnWrite2(new[] { "D2H" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "INV_I": FnWrite2(new[] { "INV" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "NEG_I": FnWrite2(new[] { "NEG" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "ADD_I": FnWrite2(new[] { "ADD" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "SUB_I": FnWrite2(new[] { "SUB" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "MUL_I": FnWrite2(new[] { "MUL" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "DIV_I": FnWrite2(new[] { "DIV" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "CTU": FnWrite2(new[] { "CTU" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "CTD": FnWrite2(new[] { "CTD" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "HCNT": FnWrite2(new[] { "HCNT" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "HRST": FnWrite2(new[] { "HRST" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;

                case "TON": FnWrite2(new[] { "TON" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "TOF": FnWrite2(new[] { "TOFF" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "TPL": FnWrite2(new[] { "TPL" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "TPE": FnWrite2(new[] { "TMON" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "JMP": FnWrite2(new[] { "JMP" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "JMPN": FnWrite2(new[] { "JMPN" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "LABEL": FnWrite2(new[] { "LABEL" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "WAND": FnWrite2(new[] { "WAND" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "WOR": FnWrite2(new[] { "WOR" }, Click_Cell_y, Click_Cell_x); this.Click_Cell_x++; break;
                case "WXOR": FnWrite2(new[] { "WXOR" }, Click_Cell_y, Click_Cell_x); break;
                case "ADC": FnWrite2(new[] { "ADC" }, Click_Cell_y, Click_Cell_x); break;
                case "ADC2": FnWrite2(new[] { "ADC2" }, Click_Cell_y, Click_Cell_x); break;
                case "DAC": FnWrite2(new[] { "DAC" }, Click_Cell_y, Click_Cell_x); break;
                case "NTEMP": FnWrite2(new[] { "NTEMP" }, Click_Cell_y, Click_Cell_x); break;
                case "PWM": FnWrite2(new[] { "PWM" }, Click_Cell_y, Click_Cell_x); break;
                case "FPWM": FnWrite2(new[] { "FPWM" }, Click_Cell_y, Click_Cell_x); break;
                case "POF": FnWrite2(new[] { "POFF" }, Click_Cell_y, Click_Cell_x); break;
                case "NPWM": FnWrite2(new[] { "NPWM" }, Click_Cell_y, Click_Cell_x); break;
                case "MOVE": FnWrite2(new[] { "MOV" }, Click_Cell_y, Click_Cell_x); break;
                case "MCR<": FnWrite2(new[] { "MCS" }, Click_Cell_y, Click_Cell_x); break;
                case "MCR>": FnWrite2(new[] { "MCSCLR" }, Click_Cell_y, Click_Cell_x); break;
                case "SHL": FnWrite2(new[] { "SHL" }, Click_Cell_y, Click_Cell_x); break;
                case "SHR": FnWrite2(new[] { "SHR" }, Click_Cell_y, Click_Cell_x); break;
                case "PUT": FnWrite2(new[] { "PUT" }, Click_Cell_y, Click_Cell_x); break;
                case "GET": FnWrite2(new[] { "GET" }, Click_Cell_y, Click_Cell_x); break;
                case "PUT_LEN": FnWrite2(new[] { "PUTLEN" }, Click_Cell_y, Click_Cell_x); break;
                case "GET_LEN": FnWrite2(new[] { "GETLEN" }, Click_Cell_y, Click_Cell_x); break;
                case "I2C_STA": FnWrite2(new[] { "ISTA" }, Click_Cell_y, Click_Cell_x); break;
                case "I2C_STP": FnWrite2(new[] { "ISTP" }, Click_Cell_y, Click_Cell_x); break;
                case "I2C_ADR": FnWrite2(new[] { "IADR" }, Click_Cell_y, Click_Cell_x); break;
                case "I2C_WR": FnWrite2(new[] { "IWR" }, Click_Cell_y, Click_Cell_x); break;
                case "I2C_RD": FnWrite2(new[] { "IRD" }, Click_Cell_y, Click_Cell_x); break;
                case "I2C_SR": FnWrite2(new[] { "ISR" }, Click_Cell_y, Click_Cell_x); break;
                case "DS3231_WR": FnWrite2(new[] { "DS3231_WR" }, Click_Cell_y, Click_Cell_x); break;
                case "DS3231_RD": FnWrite2(new[] { "DS3231_RD" }, Click_Cell_y, Click_Cell_x); break;
                case "CINI": FnWrite2(new[] { "CINI" }, Click_Cell_y, Click_Cell_x); break;
                case "CLOC": FnWrite2(new[] { "CLOC" }, Click_Cell_y, Click_Cell_x); break;
                case "CPUT": FnWrite2(new[] { "CPUT" }, Click_Cell_y, Click_Cell_x); break;
                case "CGET": FnWrite2(new[] { "CGET" }, Click_Cell_y, Click_Cell_x); break;
                case "CSTR": FnWrite2(new[] { "CSTR" }, Click_Cell_y, Click_Cell_x); break;
                case "CINT": FnWrite2(new[] { "CINT" }, Click_Cell_y, Click_Cell_x); break;
                case "CHEX": FnWrite2(new[] { "CHEX" }, Click_Cell_y, Click_Cell_x); break;
                case "CCLS": FnWrite2(new[] { "CCLS" }, Click_Cell_y, Click_Cell_x); break;
                case "CCON": FnWrite2(new[] { "CCON" }, Click_Cell_y, Click_Cell_x); break;
                case "CCOF": FnWrite2(new[] { "CCOF" }, Click_Cell_y, Click_Cell_x); break;
                case "CLON": FnWrite2(new[] { "CLON" }, Click_Cell_y, Click_Cell_x); break;
                case "CLOF": FnWrite2(new[] { "CLOF" }, Click_Cell_y, Click_Cell_x); break;
                case "FINI": FnWrite2(new[] { "FINI" }, Click_Cell_y, Click_Cell_x); break;
                case "FINT": FnWrite2(new[] { "FINT" }, Click_Cell_y, Click_Cell_x); break;
                case "FDATA": FnWrite2(new[] { "FDATA" }, Click_Cell_y, Click_Cell_x); break;
                case "END": FnWrite2(new[] { "END" }, Click_Cell_y, Click_Cell_x); break;
                #endregion *명령어 입력
            }
            // This runs for every non-empty name, matched or not, so even an unmatched node marks
            // the program changed and rebuilds the selection.
            IsChanged = 1;
            Select_x.Clear(); Select_y.Clear(); Fx.Clear(); Fy.Clear();
            Array.Clear(SelectCell, 0, SelectCell.Length);
            // This test uses the name before upper-casing and is case-sensitive, so only a node
            // named exactly "Not" leaves the selection cleared.
            if (e.Node.Name != "Not")
            {
                SelectCell[Click_Cell_y, Click_Cell_x] = true;
                Select_y.Add(Click_Cell_y); Select_x.Add(Click_Cell_x);
                Fn_Add();
                for (int i = 0; i < Fx.Count; i++) SelectCell[Fy[i], Fx[i]] = true;
                Select_x.Clear(); Select_y.Clear(); Fx.Clear(); Fy.Clear();
            }
            // A new edit sets Redo_Cnt to zero, the grid is repainted, and keyboard focus moves to
            // toolStrip1.
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
            toolStrip1.Focus();
        }
    }
}
