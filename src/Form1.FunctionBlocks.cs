/*
 * Places a function block into the ladder grid from a name typed on the keyboard. FnWrite1 rejects
 * the edge columns and measures how far a horizontal wire can run left of the selected cell. It
 * then maps the upper-cased name to a layout: row texts, input and output counts, type labels and
 * an optional top name. It hands that layout to FnWrite. FnWrite checks that the column below is
 * free, records undo entries, and writes the block rows into Grid_State, the type labels into
 * Grid_Name on the columns either side, and the wire cells. It then records undo entries again.
 * Back in FnWrite1, the shared selection lists and SelectCell are reset around the Fn_Add call,
 * the change flags are set and the form is repainted.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Components;
using MetroFramework.Forms;
using MetroFramework.Drawing;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        // 키보드로 펑션블럭 쓰기
        public void FnWrite1(string FnStr , int y, int x)        // Fn str , 선택셀 좌표   
        {
            // An empty name means nothing was chosen, so returning here leaves the grid, the
            // selection and the change flags untouched.
            if (FnStr == "") return;                        // 선택된 펑션블럭이 없을 경우

            // Blocks write input type labels into column x - 1 and output labels into column x +
            // 1, so the leftmost and the last column are refused before any grid cell is read or
            // written.
            if (x == 0 || x == Grid_x_Count -1 )
            {
                MetroMessageBox.Show(this, "\r\n첫번째 줄에는 펑션블럭을 추가할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
                
            // Len counts the block's own cell plus each empty cell directly to its left; FnWrite
            // turns every counted cell except the block's own into "xLine" wire.
            int Len = 1;                                    // x line 을 그리기 위한 길이

            // Walks left from x - 1 toward column 0. Example: with x = 5, cells 4 and 3 empty and
            // cell 2 occupied, Len ends at 3, so columns 4 and 3 later become wire.
            for (int i = x-1; i > -1 ; i--)                  // 가로라인을 그리고, 빈 객체도 설정
            {
                if(y>0)
                {
                    // Row 0 has no row above, so the check is skipped there. Otherwise a vertical
                    // line in the cell just above stops the walk, so the wire ends at the column
                    // where that vertical line sits.
                    if (Grid_State[y-1, i].Contains("yLine"))           // 펑션블럭의 위 객체에 y라인이 있으면 중단, 1열때문에 중단없이 자꾸 간다
                        break;
                }
                // The first non-empty cell on the row also ends the run, so the wire never
                // overwrites existing content.
                if (Grid_State[y, i] == "")
                    Len++;
                else
                    break;
            }

            // These locals are the type label texts that FnWrite writes into Grid_Name beside the
            // block's input and output rows. Several hold the same text; sANY and FANY are both
            // "ANY".
            string sEQUAL_I = "BYTE";
            string suEQUAL_I = "Unsigned BYTE";

            string sHEX_DEC = "WORD";        // 1 단위 데이터
            string suHEX_DEC = "Unsigned WORD";

            string sMOVM = "DWORD";          // 4 단위 데이터
            string suMOVM = "Unsigned DWORD";

            string sANY = "ANY";            // any(비교, 연산Signed형) 
            string suANY = "Unsigned ANY";  // any - unsigned
            string bBOOL = "BOOL";
            string FANY = "ANY";
            string suINT = "Unsigned INT";
            string sINT = "INT";

            // The match ignores case because the name is upper-cased. Each case supplies the row
            // texts (the first is the EN row), the input count, the output count, the input and
            // output type labels and a top name. A name with no matching case writes nothing, but
            // the selection reset and repaint after the switch still run.
            switch (FnStr.ToUpper())
            {
                // Comparison blocks have three rows and two INT input labels, and no output label.
                case "EQUAL_I":
                    FnWrite(new string[] {
                    "[EQUAL_I]EN", "[EQUAL_I]IN1 #(B)#(W)#(D)", "[EQUAL_I]IN2 #(B)#(W)#(D)"
                }, 2, 0, new string[] { sINT, sINT }, null, y, x, Len, "");
                    break;

                case "NEQUAL_I":
                    FnWrite(new string[] {
                    "[NEQUAL_I]EN", "[NEQUAL_I]IN1 #(B)#(W)#(D)", "[NEQUAL_I]IN2 #(B)#(W)#(D)"
                }, 2, 0, new string[] { sINT, sINT }, null, y, x, Len,"");
                    break;

                case "HIGHER_I":
                    FnWrite(new string[] {
                    "[HIGHER_I]EN", "[HIGHER_I]IN1 #(B)#(W)#(D)", "[HIGHER_I]IN2 #(B)#(W)#(D)"
                }, 2, 0, new string[] { sINT, sINT }, null, y, x, Len,"");
                    break;

                case "LOWER_I":
                    FnWrite(new string[] {
                    "[LOWER_I]EN", "[LOWER_I]IN1 #(B)#(W)#(D)", "[LOWER_I]IN2 #(B)#(W)#(D)"
                }, 2, 0, new string[] { sINT, sINT }, null, y, x, Len,"");
                    break;

                case "SHIGHER_I":
                    FnWrite(new string[] {
                    "[SHIGHER_I]EN", "[SHIGHER_I]IN1 #(B)#(W)#(D)", "[SHIGHER_I]IN2 #(B)#(W)#(D)"
                }, 2, 0, new string[] { sINT, sINT }, null, y, x, Len, "");
                    break;

                case "SLOWER_I":
                    FnWrite(new string[] {
                    "[SLOWER_I]EN", "[SLOWER_I]IN1 #(B)#(W)#(D)", "[SLOWER_I]IN2 #(B)#(W)#(D)"
                }, 2, 0, new string[] { sINT, sINT }, null, y, x, Len, "");
                    break;

                // One labelled input and one labelled output, both "ANY"; the output label sits on
                // the same row as IN because labels start at row y + 1 on both sides.
                case "HEX_DEC":
                    FnWrite(new string[] {
                    "[HEX_DEC]EN", "[HEX_DEC]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)", "[HEX_DEC]OV #(B)"
                }, 1, 1, new string[] { FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "DEC_HEX":
                    FnWrite(new string[] {
                    "[DEC_HEX]EN", "[DEC_HEX]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)", "[DEC_HEX]OV $(B)"
                }, 1, 1, new string[] { FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "INV_I":
                    FnWrite(new string[] {
                    "[INV_I]EN", "[INV_I]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)"
                }, 1, 1, new string[] { FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "NEG_I":
                    FnWrite(new string[] {
                    "[NEG_I]EN", "[NEG_I]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)"
                }, 1, 1, new string[] { FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "ADD_I":
                    FnWrite(new string[] {
                    "[ADD_I]EN", "[ADD_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[ADD_I]IN2 #(B)#(W)#(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "SUB_I":
                    FnWrite(new string[] {
                    "[SUB_I]EN", "[SUB_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[SUB_I]IN2 #(B)#(W)#(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "MUL_I":
                    FnWrite(new string[] {
                    "[MUL_I]EN", "[MUL_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[MUL_I]IN2 #(B)#(W)#(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                case "DIV_I":
                    FnWrite(new string[] {
                    "[DIV_I]EN", "[DIV_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[DIV_I]IN2 #(B)#(W)#(D) $(B)$(W)$(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len, "");
                    break;

                // Counters pass null as the first input label, so FnWrite leaves the left column
                // of the R row alone and labels only the SV row. "C?" becomes the block's top
                // name.
                case "CTU":
                    FnWrite(new string[] {
                    "[CTU]CU ]EN %(B)%(W)%(D)", "[CTU]R #(BIT)", "[CTU]SV #(B)#(W)#(D)"
                }, 2, 0, new string[] { null, sINT }, null, y, x, Len,"C?");
                    break;

                case "CTD":
                    FnWrite(new string[] {
                    "[CTD]CD ]EN %(B)%(W)%(D)", "[CTD]R #(BIT)", "[CTD]SV #(B)#(W)#(D)"
                }, 2, 0, new string[] { null, sINT }, null, y, x, Len,"C?");
                    break;

                // CTUD has no layout of its own and falls through to HCNT, so it writes the HCNT
                // rows and labels.
                case "CTUD":
                case "HCNT":
                    FnWrite(new string[] {
                    "[HCNT]EN", "[HCNT]CH #(B) $(B)$(W)$(D)"
                }, 1, 1, new string[] { suEQUAL_I }, new string[] { suINT }, y, x, Len, "");
                    break;

                // HRST is a two-row block with one unsigned BYTE channel label.
                case "HRST":
                    FnWrite(new string[] {
                    "[HRST]EN", "[HRST]CH #(B)"
                }, 1, 0, new string[] { suEQUAL_I }, null, y, x, Len, "");
                    break;

                // Timers take one unsigned INT label on the PT row and get "T?" as the top name.
                case "TON":
                    FnWrite(new string[] {
                    "[TON]EN %(B)%(W)%(D)", "[TON]PT #(B)#(U)#(U)(US)"
                }, 1, 0, new string[] { suINT }, null, y, x, Len,"T?");
                    break;

                case "TOF":
                    FnWrite(new string[] {
                    "[TOF]EN %(B)%(W)%(D)", "[TOF]PT #(B)#(W)#(D)(US)"
                }, 1, 0, new string[] { suINT }, null, y, x, Len,"T?");
                    break;

                case "TPL":
                    FnWrite(new string[] {
                    "[TPL]EN %(B)%(W)%(D)", "[TPL]PT #(B)#(W)#(D)(US)"
                }, 1, 0, new string[] { suINT }, null, y, x, Len,"T?");
                    break;

                case "TPE":
                    FnWrite(new string[] {
                    "[TPE]EN %(B)%(W)%(D)", "[TPE]PT #(B)#(W)#(D)(US)"
                }, 1, 0, new string[] { suINT }, null, y, x, Len,"T?");
                    break;

                // Jump and label blocks are a single EN row with no type labels; only the "LABEL?"
                // top name is added.
                case "JMP":
                    FnWrite(new string[] {
                    "[JMP]EN %(S)"
                }, 0, 0, null, null, y, x, Len,"LABEL?");
                    break;

                case "JMPN":
                    FnWrite(new string[] {
                    "[JMPN]EN %(S)"
                }, 0, 0, null, null, y, x, Len,"LABEL?");
                    break;

                case "LABEL":
                    FnWrite(new string[] {
                    "[LABEL]EN %(S)"
                }, 0, 0, null, null, y, x, Len,"LABEL?");
                    break;

                case "WAND":
                    FnWrite(new string[] {
                    "[WAND]EN", "[WAND]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[WAND]IN2 #(B)#(W)#(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len,"");
                    break;

                case "WOR":
                    FnWrite(new string[] {
                    "[WOR]EN", "[WOR]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[WOR]IN2 #(B)#(W)#(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len,"");
                    break;

                case "WXOR":
                    FnWrite(new string[] {
                    "[WXOR]EN", "[WXOR]IN1 #(B)#(W)#(D) $(B)$(W)$(D)", "[WXOR]IN2 #(B)#(W)#(D)"
                }, 2, 1, new string[] { FANY, FANY }, new string[] { FANY }, y, x, Len,"");
                    break;

                // ADC has four rows, with labels for the channel, MAX and MIN inputs. Its one WORD
                // output label lands on the channel row, since output labels also start at row y +
                // 1.
                case "ADC":
                    FnWrite(new string[] {
                    "[ADC]EN", "[ADC]CH #(B) [ADC]OUT $(B)$(W)", "[ADC]MAX #(B)#(W)", "[ADC]MIN #(B)#(W)"
                }, 3, 1, new string[] { suEQUAL_I, sHEX_DEC, sHEX_DEC }, new string[] { sHEX_DEC }, y, x, Len,"");
                    break;

                case "ADC2":
                    FnWrite(new string[] {
                    "[ADC2]EN", "[ADC2]CH #(B) [ADC2]OUT $(B)$(W)", "[ADC2]MAX #(B)#(W)", "[ADC2]MIN #(B)#(W)"
                }, 3, 1, new string[] { suEQUAL_I, sHEX_DEC, sHEX_DEC }, new string[] { sHEX_DEC }, y, x, Len,"");
                    break;

                // DAC has five rows and four labelled inputs and no output label.
                case "DAC":
                    FnWrite(new string[] {
                    "[DAC]EN", "[DAC]CH #(B)", "[DAC]OUT #(B)#(W)", "[DAC]MAX #(B)#(W)", "[DAC]MIN #(B)#(W)"
                }, 4, 0, new string[] { suEQUAL_I, suHEX_DEC, sHEX_DEC, sHEX_DEC }, null, y, x, Len, "");
                    break;

                case "NTEMP":
                    FnWrite(new string[] {
                    "[NTEMP]EN", "[NTEMP]CH #(B) [NTEMP]OUT $(B)$(W)"
                }, 1, 1, new string[] { suEQUAL_I }, new string[] { sHEX_DEC }, y, x, Len,"");
                    break;

                // PWM has four rows and three unsigned input labels for channel, duty and width.
                case "PWM":
                    FnWrite(new string[] {
                    "[PWM]EN", "[PWM]CH#(B)#(W)#(D)", "[PWM]DUTY#(B)#(W)(US)", "[PWM]WIDTH#(B)#(W)(US)"
                }, 3, 0, new string[] { suEQUAL_I, suHEX_DEC, suHEX_DEC }, null, y, x, Len, "");
                    break;

                case "FPWM":
                    FnWrite(new string[] {
                    "[FPWM]EN", "[FPWM]CH#(B)#(W)#(D)", "[FPWM]FREQ#(B)#(W)#(D)(US)"
                }, 2, 0, new string[] { suEQUAL_I, suINT }, null, y, x, Len, "");
                    break;

                case "POF":
                    FnWrite(new string[] {
                    "[POF]EN", "[POF]CH#(B)#(W)#(D)"
                }, 1, 0, new string[] { suEQUAL_I }, null, y, x, Len, "");
                    break;

                case "NPWM":
                    FnWrite(new string[] {
                    "[NPWM]EN", "[NPWM]CH#(B)#(W)#(D)", "[NPWM]FREQ#(B)#(W)(US)", "[NPWM]QTY#(B)#(W)#(D)(US)"
                }, 3, 0, new string[] { suEQUAL_I, suMOVM, suINT }, null, y, x, Len, "");
                    break;

                case "MOVE":
                    FnWrite(new string[] {
                    "[MOVE]EN", "[MOVE]IN#(B)#(W)#(D) $(B)$(W)$(D)"
                }, 1, 1, new string[] { sANY }, new string[] { sANY }, y, x, Len, "");
                    break;

                // MCR< and MCR> are stored under the row texts [MCR1] and [MCR2].
                case "MCR<":
                    FnWrite(new string[] {
                    "[MCR1]EN"
                }, 0, 0, null, null, y, x, Len, "");
                    break;

                case "MCR>":
                    FnWrite(new string[] {
                    "[MCR2]EN"
                }, 0, 0, null, null, y, x, Len, "");
                    break;

                case "SHL":
                    FnWrite(new string[] {
                    "[SHL]EN", "[SHL]IN #(B)#(W)#(D) $(B)$(W)$(D)", "[SHL]N #(B)#(W)#(D)(US)"
                }, 2, 1, new string[] { FANY, sINT }, new string[] { FANY }, y, x, Len,"");
                    break;

                case "SHR":
                    FnWrite(new string[] {
                    "[SHR]EN", "[SHR]IN #(B)#(W)#(D) $(B)$(W)$(D)", "[SHR]N #(B)#(W)#(D)(US)"
                }, 2, 1, new string[] { FANY, sINT }, new string[] { FANY }, y, x, Len,"");
                    break;

                case "PUT":
                    FnWrite(new string[] {
                    "[PUT]EN", "[PUT]CH #(B)", "[PUT]DATA #(B)(US)", "[PUT]LEN #(B)#(W)(US)"
                }, 3, 0, new string[] { sEQUAL_I, sEQUAL_I, suHEX_DEC }, null, y, x, Len, "");
                    break;

                case "GET":
                    FnWrite(new string[] {
                    "[GET]EN", "[GET]CH #(B)$(B)(US)", "[GET]LEN #(B)#(W)(US)"
                }, 2, 1, new string[] { sEQUAL_I, suHEX_DEC }, new string[] { sEQUAL_I }, y, x, Len,"");
                    break;

                case "PUT_LEN":
                    FnWrite(new string[] {
                    "[PUT_LEN]EN", "[PUT_LEN]CH#(B)(US) $(B)$(W)$(D)"
                }, 1, 1, new string[] { suEQUAL_I }, new string[] { suINT }, y, x, Len,"");
                    break;

                case "GET_LEN":
                    FnWrite(new string[] {
                    "[GET_LEN]EN", "[GET_LEN]CH#(B)(US) $(B)$(W)$(D)"
                }, 1, 1, new string[] { suEQUAL_I }, new string[] { suINT }, y, x, Len,"");
                    break;

                case "I2C_STA":
                    FnWrite(new string[] {
                    "[I2C_STA]EN", "[I2C_STA]ADR #(B)#(W)(US)", "[I2C_STA]READ #(BIT)"
                }, 2, 0, new string[] { suHEX_DEC, bBOOL }, null, y, x, Len, "");
                    break;

                case "I2C_STP":
                    FnWrite(new string[] {
                    "[I2C_STP]EN"
                }, 0, 0, null, null, y, x, Len, "");
                    break;

                case "I2C_ADR":
                    FnWrite(new string[] {
                    "[I2C_ADR]EN", "[I2C_ADR]ADR #(B)(US)", "[I2C_ADR]WR #(BIT)"
                }, 2, 0, new string[] { suEQUAL_I, bBOOL }, null, y, x, Len, "");
                    break;

                case "I2C_WR":
                    FnWrite(new string[] {
                    "[I2C_WR]EN", "[I2C_WR]DATA #(B)(US)"
                }, 1, 0, new string[] { sEQUAL_I }, null, y, x, Len, "");
                    break;

                case "I2C_RD":
                    FnWrite(new string[] {
                    "[I2C_RD]EN", "[I2C_RD]OUT #(BIT) $(B)$(W)$(D)"
                }, 1, 1, new string[] { bBOOL }, new string[] { sEQUAL_I }, y, x, Len, "");
                    break;

                // I2C_SR has no inputs, so its single "ANY" label goes only in the right column at
                // row y + 1.
                case "I2C_SR":
                    FnWrite(new string[] {
                    "[I2C_SR]EN", "[I2C_SR]OUT $(B)$(W)$(D)"
                }, 0, 1, null, new string[] { sANY }, y, x, Len, "");
                    break;

                // The clock write block is eight rows tall, so FnWrite requires seven free rows
                // below the anchor before writing its seven input labels.
                case "DS3231_WR":
                    FnWrite(new string[] {
                    "[DS3231_WR]EN", "[DS3231_WR]YEAR  #(B)#(W)#(D)", "[DS3231_WR]MONTH  #(B)#(W)#(D)", "[DS3231_WR]DATE  #(B)#(W)#(D)",
                    "[DS3231_WR]DAY  #(B)#(W)#(D)", "[DS3231_WR]HOUR  #(B)#(W)#(D)", "[DS3231_WR]MINUTE  #(B)#(W)#(D)",
                    "[DS3231_WR]SECOND  #(B)#(W)#(D)"
                }, 7, 0, new string[] { sANY, sANY, sANY, sANY, sANY, sANY, sANY }, null, y, x, Len, "");
                    break;

                // The read counterpart has the same height but puts its seven labels in the output
                // column instead.
                case "DS3231_RD":
                    FnWrite(new string[] {
                    "[DS3231_RD]EN", "[DS3231_RD]YEAR  $(B)$(W)$(D)", "[DS3231_RD]MONTH  $(B)$(W)$(D)", "[DS3231_RD]DATE  $(B)$(W)$(D)",
                    "[DS3231_RD]DAY  $(B)$(W)$(D)", "[DS3231_RD]HOUR  $(B)$(W)$(D)", "[DS3231_RD]MINUTE  $(B)$(W)$(D)",
                    "[DS3231_RD]SECOND  $(B)$(W)$(D)"
                }, 0, 7, null, new string[] { sANY, sANY, sANY, sANY, sANY, sANY, sANY }, y, x, Len, "");
                    break;

                // CINI passes nIn = 1 with two input labels. FnWrite labels rows by the length of
                // the label array, so both the ADR and TYPE rows get a label.
                case "CINI":
                    FnWrite(new string[] {
                    "[CINI]EN", "[CINI]ADR #(B)", "[CINI]TYPE #(B)"
                }, 1, 0, new string[] { suEQUAL_I, suEQUAL_I }, null, y, x, Len, "");
                    break;

                case "CLOC":
                    FnWrite(new string[] {
                    "[CLOC]EN", "[CLOC]ADR #(B)", "[CLOC]X #(B)", "[CLOC]Y #(B)"
                }, 3, 0, new string[] { suEQUAL_I, suEQUAL_I, suEQUAL_I }, null, y, x, Len, "");
                    break;

                // CPUT's third input label is the literal text "#,#,#,#,#,#,#,#", stored as-is in
                // Grid_Name.
                case "CPUT":
                    FnWrite(new string[] {
                    "[CPUT]EN", "[CPUT]ADR #(B)", "[CPUT]ID #(B)", "[CPUT]DEFINE #(S)"
                }, 3, 0, new string[] { suEQUAL_I, suEQUAL_I, "#,#,#,#,#,#,#,#" }, null, y, x, Len, "");
                    break;

                case "CGET":
                    FnWrite(new string[] {
                    "[CGET]EN", "[CGET]ADR #(B)", "[CGET]ID#(B)"
                }, 2, 0, new string[] { suEQUAL_I, suEQUAL_I }, null, y, x, Len, "");
                    break;

                // CSTR labels its second input row "STRING".
                case "CSTR":
                    FnWrite(new string[] {
                    "[CSTR]EN", "[CSTR]ADR #(B)", "[CSTR]#(S)"
                }, 2, 0, new string[] { suEQUAL_I, "STRING" }, null, y, x, Len, "");
                    break;

                case "CINT":
                    FnWrite(new string[] {
                    "[CINT]EN", "[CINT]ADR #(B)", "[CINT]DIGIT#(B)", "[CINT]ZERO#(BIT)", "[CINT]SIGN#(BIT)", "[CINT]DEC#(B)#(W)#(D)"
                }, 5, 0, new string[] { suEQUAL_I, suEQUAL_I, bBOOL, bBOOL, sANY }, null, y, x, Len, "");
                    break;

                case "CHEX":
                    FnWrite(new string[] {
                    "[CHEX]EN", "[CHEX]ADR #(B)", "[CHEX]DIGIT#(B)", "[CHEX]ZERO #(BIT)", "[CHEX]HEX #(B)#(W)#(D)(US)"
                }, 4, 0, new string[] { suEQUAL_I, suEQUAL_I, bBOOL, FANY }, null, y, x, Len, "");
                    break;

                case "CCLS":
                    FnWrite(new string[] {
                    "[CCLS]EN", "[CCLS]ADR #(B)"
                }, 1, 0, new string[] { suEQUAL_I}, null, y, x, Len, "");
                    break;

                case "CCON":
                    FnWrite(new string[] {
                    "[CCON]EN", "[CCON]ADR #(B)"
                }, 1, 0, new string[] { suEQUAL_I }, null, y, x, Len, "");
                    break;

                case "CCOF":
                    FnWrite(new string[] {
                    "[CCOF]EN", "[CCOF]ADR #(B)"
                }, 1, 0, new string[] { suEQUAL_I }, null, y, x, Len, "");
                    break;

                case "CLON":
                    FnWrite(new string[] {
                    "[CLON]EN"
                }, 0, 0, null, null, y, x, Len, "");
                    break;

                case "CLOF":
                    FnWrite(new string[] {
                    "[CLOF]EN"
                }, 0, 0, null, null, y, x, Len, "");
                    break;

                case "FINI":
                    FnWrite(new string[] {
                    "[FINI]EN", "[FINI]CLK #(B)#(W)#(D)", "[FINI]DIO #(B)#(W)#(D)"
                }, 2, 0, new string[] { suMOVM, suMOVM }, null, y, x, Len, "");
                    break;

                // FINT is seven rows tall, with six input labels mixing DWORD, unsigned DWORD and
                // BOOL.
                case "FINT":
                    FnWrite(new string[] {
                    "[FINT]EN", "[FINT]IN #(B)#(W)#(D)", "[FINT]POS  #(B)#(W)#(D)", "[FINT]LEN  #(B)#(W)#(D)",
                    "[FINT]DOT  #(B)#(W)#(D)", "[FINT]ZERO #(BIT)", "[FINT]SIGN #(BIT)"
                }, 6, 0, new string[] { sMOVM, suMOVM, suMOVM, suMOVM, bBOOL, bBOOL }, null, y, x, Len, "");
                    break;

                case "FDATA":
                    FnWrite(new string[] {
                    "[FDATA]EN", "[FDATA]DATA #(B)#(W)#(D)", "[FDATA]POS #(B)#(W)#(D)"
                }, 2, 0, new string[] { suMOVM, suMOVM }, null, y, x, Len,"");
                    break;

                // END is a single EN row with no labels or top name.
                case "END":
                    FnWrite(new string[] {
                    "[END]EN"
                }, 0, 0, null, null, y, x, Len,"");
                    break;
            }

            // Marks the diagram as modified, even when the name matched no case.
            IsChanged = 1;
            // The selection lists and Fx/Fy are emptied before Fn_Add, so it starts from only the
            // new block's anchor cell.
            Select_x.Clear();  Select_y.Clear();
            Fx.Clear(); Fy.Clear();

            // SelectCell is cleared in full; then only the anchor (y, x) is set and pushed into
            // Select_y and Select_x.
            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[y, x] = true;
            Select_y.Add(y); Select_x.Add(x);

            // Once Fn_Add returns, each coordinate pair left in Fx and Fy is marked selected. The
            // two lists are read in parallel by index, so they must have equal counts.
            Fn_Add();
            for (int i = 0; i < Fx.Count; i++)
                SelectCell[Fy[i], Fx[i]] = true;

            // The lists are emptied again after use so no later edit picks up these coordinates.
            Select_x.Clear(); Select_y.Clear();//클리어 거쳐서 넘겨주기
            Fx.Clear(); Fy.Clear();

            // A new edit zeroes the redo counter.
            Redo_Cnt = 0;
            // Sets the repaint flag, then asks the form to repaint.
            IsInvalidata = true;
            this.Invalidate();
            // Keyboard focus goes back to the tool strip after placement.
            toolStrip1.Focus();
        }

        /// <summary>
        /// Writes FnStr top-down starting at (nY, nX). nIn and nOut set how many rows in the left
        /// and right neighbour columns are included in undo. InType and OutType hold the labels for
        /// those columns, and TopName names the anchor cell. Len - 1 cells to the left of the
        /// anchor become wire. If the space check fails it returns having changed nothing.
        /// </summary>
        private void FnWrite(string[]FnStr, int nIn, int nOut, string[] InType,string [] OutType , int nY,int nX , int Len, string TopName)
        {
            // 체크
            int Height = FnStr.Length;

            // The anchor cell may already hold a wire ("xLine") but nothing else, and it must
            // carry no name.
            if ((Grid_State[nY, nX] != "" && Grid_State[nY, nX] != "xLine") || Grid_Name[nY, nX] != "")
            {
                MessageBox.Show( NotSpace , ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Each of the Height - 1 rows below the anchor must have neither text nor a name;
            // otherwise the NotSpace message is shown and nothing is written. For example, ADD_I
            // has Height 3, so rows nY + 1 and nY + 2 are checked.
            for (int i = 1; i < Height; i++)
            {
                if (Grid_State[nY + i, nX] != "" || Grid_Name[nY + i, nX] != "")
                {
                    MessageBox.Show( NotSpace , ToolName, MessageBoxButtons.OK , MessageBoxIcon.Error);
                    return;
                }
            }
            
            // Total_Line counts the block rows plus the input and output rows. For ADD_I: 3 + 2 +
            // 1 = 6.
            int Total_Line = Height + nIn + nOut;

            // 펑션블록 설정 앞부분 Undo 입력
            Undo(3 , nX, nY,Len);
            // All undo records are taken before any write. The anchor row is recorded first, with
            // length Len, then one entry per row below, then the input column nX - 1, then the
            // output column nX + 1.
            for (int i = 1; i <= Height; i++)
                Undo(3 , nX, (nY + i),1);

            for (int i = 1; i <= nIn; i++)
                Undo(3, nX - 1, (nY + i), 1);

            for (int i = 1; i <= nOut; i++)
                Undo(3, nX + 1, (nY + i), 1);

            // The UndoLength entries just below Undo_Index are stamped with the group size
            // Total_Line + Len. For ADD_I with Len 3, nine entries each get the value 9.
            for (int i = 0; i < Total_Line + Len; i++)
                UndoLength[Undo_Index - 1 - i] = Total_Line + Len;


            // 펑션블럭 쓰기
            for (int i = 0; i < Height; i++)
                Grid_State[(nY + i), nX] = FnStr[i];

            // 첫줄 이름등록
            if (TopName != "")
            {
                // The top name ("C?", "T?" or "LABEL?") goes on the anchor cell, and that cell's
                // IsUse is set to false.
                Grid_Name[nY, nX] = TopName;
                IsUse[nY, nX] = false;
            }

            // in type 입력 (in type에 null이 들어 오면 들어가지 않습니다)
            if (InType != null)
            {
                // 입력줄 갯수
                for (int i = 1; i <= InType.Length; i++)
                {
                    // A null entry skips that row and leaves its left-hand cell unchanged.
                    if (InType[i - 1] == null) continue;

                    // Input label i lands one column left, at row nY + i, so labels begin on the
                    // row below EN.
                    Grid_Name[(nY + i), (nX - 1)] = InType[i - 1];
                    IsUse[(nY + i), (nX - 1)] = false;
                }
            }

            // out type 입력 (out type에 null이 들어 오면 들어가지 않습니다)
            if (OutType != null)
            {
                // 출력줄 갯수
                for (int i = 1; i <= OutType.Length ; i++)
                {
                    if (OutType[i - 1] == null) continue;

                    // Output labels go in column nX + 1 in the same way, with IsUse set to false
                    // on each labelled cell.
                    Grid_Name[(nY + i), (nX + 1)] = OutType[i - 1];
                    IsUse[(nY + i), (nX + 1)] = false;
                }
            }

            // 가로line 그리기 ( 펑션 박스의 1행 으로 부터 왼쪽으로 선 )
            for (int i = 1; i < Len; i++)
                Grid_State[nY, (nX - i)] = "xLine";

            // The same Undo sequence is repeated after the writes, recording the cells in their
            // new state. These entries are then stamped with the same group size Total_Line + Len.
            Undo(3, nX, nY, Len);
            for (int i = 1; i <= Height; i++)
                Undo(3, nX, (nY + i), 1);

            for (int i = 1; i <= nIn; i++)
                Undo(3, nX - 1, (nY + i), 1);

            for (int i = 1; i <= nOut; i++)
                Undo(3, nX + 1, (nY + i), 1);

            for (int i = 0; i < Total_Line + Len; i++)
                UndoLength[Undo_Index - 1 - i] = Total_Line + Len;
        }
    }
}
