/*
 * Turns one placed block of a ladder grid into one line of text mnemonic and writes it to a
 * caller-supplied StreamWriter. Grid_State at (y, x) picks the block kind by exact string match,
 * and Grid_Name supplies the operand names. Inputs are read from the column to the left (x - 1)
 * and outputs from the column to the right (x + 1), counting rows downward from y + 1. Counter,
 * timer and jump blocks instead use the block cell's own name. The caller owns the writer and the
 * MCR count, so it decides line order and MCR numbering.
 */
using System.IO;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework.Components;


namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {

        /// <summary>
        /// Emits at most one line per call, and a state that matches no branch writes nothing. Each
        /// operand is pulled from a fixed offset around the block, so every offset the matched
        /// branch touches must be inside both arrays. DS3231_WR and DS3231_RD reach y + 7, and
        /// SPWM, CINT and FINT reach y + 5 or y + 6. A block drawn too close to the bottom or
        /// either edge would throw IndexOutOfRangeException. MCR&lt; and MCR&gt; both print MCRCnt
        /// unchanged, and END, CLON and CLOF write fixed text with a trailing space.
        /// </summary>
        private void MnemonicFunc(int y, int x, StreamWriter mnemonic, int MCRCnt)
        {
            // Matching is ordinal and case-sensitive on the whole state string, and the first
            // equal branch wins. For comparison blocks, IN1 is the first left-column row and IN2
            // the second, and no OUT is written. Example: EQUAL_I at (3, 5) with Grid_Name[4, 4] =
            // "D0" and Grid_Name[5, 4] = "D1" writes "EQUAL_I IN1:D0,IN2:D1". ADD_I through DIV_I
            // add OUT from Grid_Name[y + 1, x + 1].
            if (Grid_State[y, x] == "[EQUAL_I]EN")
                mnemonic.WriteLine("EQUAL_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[NEQUAL_I]EN")
                mnemonic.WriteLine("NEQUAL_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[HIGHER_I]EN")
                mnemonic.WriteLine("HIGHER_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[LOWER_I]EN")
                mnemonic.WriteLine("LOWER_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[SHIGHER_I]EN")
                mnemonic.WriteLine("SHIGHER_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[SLOWER_I]EN")
                mnemonic.WriteLine("SLOWER_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[ADD_I]EN")
                mnemonic.WriteLine("ADD_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[SUB_I]EN")
                mnemonic.WriteLine("SUB_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[MUL_I]EN")
                mnemonic.WriteLine("MUL_I IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[DIV_I]EN")
            {
                // The second right-column row is the optional remainder output, and it is tested
                // against the empty string. When that row is empty, REM is left off entirely
                // rather than written with a blank value. Example: DIV_I at (2, 4) with
                // Grid_Name[4, 5] = "D9" appends ",REM:D9" after OUT, while an empty Grid_Name[4,
                // 5] ends the line at OUT.
                if (Grid_Name[y + 2, x + 1] == "")
                    mnemonic.WriteLine("DIV_I IN1:" + Grid_Name[y + 1, x - 1]
                        + ",IN2:" + Grid_Name[y + 2, x - 1]
                        + ",OUT:" + Grid_Name[y + 1, x + 1]);
                else
                    mnemonic.WriteLine("DIV_I IN1:" + Grid_Name[y + 1, x - 1]
                        + ",IN2:" + Grid_Name[y + 2, x - 1]
                        + ",OUT:" + Grid_Name[y + 1, x + 1]
                        + ",REM:" + Grid_Name[y + 2, x + 1]);
            }
            else if (Grid_State[y, x] == "[CTU]CU ]EN %(B)%(W)%(D)")
            {
                // For CTU the counter's own name comes from the block cell Grid_Name[y, x], and SV
                // is taken from the second left row. The reset operand sits in the first left row
                // and is optional. When that row is empty, R is omitted. When it is present, R is
                // appended after SV even though it sits above SV in the grid. Example: "C0" with
                // SV "10" and reset "M3" writes "CTU IN:C0,SV:10,R:M3".
                if (Grid_Name[y + 1, x - 1] == "")
                    mnemonic.WriteLine("CTU IN:" + Grid_Name[y, x] +
                    ",SV:" + Grid_Name[y + 2, x - 1]);
                else
                    mnemonic.WriteLine("CTU IN:" + Grid_Name[y, x] +
                    ",SV:" + Grid_Name[y + 2, x - 1] +
                    ",R:" + Grid_Name[y + 1, x - 1]);
            }
            else if (Grid_State[y, x] == "[CTD]CD ]EN %(B)%(W)%(D)")
            {
                // CTD follows the same layout as CTU, with the block cell as IN, the second left
                // row as SV, and the optional first left row. Here that optional row is written as
                // S instead of R, and it is likewise dropped when empty and otherwise placed last.
                if (Grid_Name[y + 1, x - 1] == "")
                    mnemonic.WriteLine("CTD IN:" + Grid_Name[y, x] + ",SV:"
                        + Grid_Name[y + 2, x - 1]);
                else
                    mnemonic.WriteLine("CTD IN:" + Grid_Name[y, x] + ",SV:"
                        + Grid_Name[y + 2, x - 1] + ",S:" + Grid_Name[y + 1, x - 1]);
            }
            else if (Grid_State[y, x] == "[HCNT]EN")
                mnemonic.WriteLine("HCNT CH:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[HRST]EN")
                mnemonic.WriteLine("HRST CH:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[TON]EN %(B)%(W)%(D)") {
                // The TON preset text is passed through Time2ms before being written, so PT holds
                // whatever that method returns. The TOF, TPL and TPE branches below write the
                // preset cell's text as it stands. Any change to preset handling in one timer
                // branch is not picked up by the others.
                mnemonic.WriteLine("TON IN:" + Grid_Name[y, x] + ",PT:" 
                    + Time2ms(Grid_Name[y + 1, x - 1]));
            }
            else if (Grid_State[y, x] == "[TOF]EN %(B)%(W)%(D)")
                mnemonic.WriteLine("TOF IN:" + Grid_Name[y, x] + ",PT:" 
                    + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[TPL]EN %(B)%(W)%(D)")
                mnemonic.WriteLine("TPL IN:" + Grid_Name[y, x] + ",PT:"
                    + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[TPE]EN %(B)%(W)%(D)")
                mnemonic.WriteLine("TPE IN:" + Grid_Name[y, x] + ",PT:"
                    + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[JMP]EN %(S)")
                mnemonic.WriteLine("JMP " + Grid_Name[y, x]);
            else if (Grid_State[y, x] == "[JMPN]EN %(S)")
                mnemonic.WriteLine("JMPN " + Grid_Name[y, x]);
            else if (Grid_State[y, x] == "[LABEL]EN %(S)")
                mnemonic.WriteLine("LABEL " + Grid_Name[y, x] + ":");
            else if (Grid_State[y, x] == "[WAND]EN")
                mnemonic.WriteLine("WAND IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[WOR]EN")
                mnemonic.WriteLine("WOR IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[WXOR]EN")
                mnemonic.WriteLine("WXOR IN1:" + Grid_Name[y + 1, x - 1]
                    + ",IN2:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[ADC]EN")
                mnemonic.WriteLine("ADC CH:" + Grid_Name[y + 1, x - 1]
                    + ",MAX:" + Grid_Name[y + 2, x - 1]
                    + ",MIN:" + Grid_Name[y + 3, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[ADC2]EN")
                mnemonic.WriteLine("ADC2 CH:" + Grid_Name[y + 1, x - 1]
                    + ",MAX:" + Grid_Name[y + 2, x - 1]
                    + ",MIN:" + Grid_Name[y + 3, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[DAC]EN")
                mnemonic.WriteLine("DAC CH:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 2, x - 1]
                    + ",MAX:" + Grid_Name[y + 3, x - 1]
                    + ",MIN:" + Grid_Name[y + 4, x - 1]);
            else if (Grid_State[y, x] == "[KTEMP]EN")
                mnemonic.WriteLine("KTEMP CH:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[NTEMP]EN")
                mnemonic.WriteLine("NTEMP CH:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[AM2315]EN")
                mnemonic.WriteLine("AM2315 T:" + Grid_Name[y + 1, x + 1]
                    + ",H:" + Grid_Name[y + 2, x + 1]);
            else if (Grid_State[y, x] == "[RHT0X]EN")
                mnemonic.WriteLine("RHT0X HUMI:" + Grid_Name[y + 1, x + 1]
                    + ",TEMP:" + Grid_Name[y + 2, x + 1]);
            else if (Grid_State[y, x] == "[PWM]EN")
                mnemonic.WriteLine("PWM CH:" + Grid_Name[y + 1, x - 1]
                    + ",DUTY:" + Grid_Name[y + 2, x - 1]
                    + ",WIDTH:" + Grid_Name[y + 3, x - 1]);
            else if (Grid_State[y, x] == "[FPWM]EN")
                mnemonic.WriteLine("FPWM CH:" + Grid_Name[y + 1, x - 1]
                    + ",FREQ:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[POF]EN")
                mnemonic.WriteLine("POF CH:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[NPWM]EN")
                mnemonic.WriteLine("NPWM CH:" + Grid_Name[y + 1, x - 1]
                    + ",FREQ:" + Grid_Name[y + 2, x - 1]
                    + ",QTY:" + Grid_Name[y + 3, x - 1]);
            else if (Grid_State[y, x] == "[SPWM]EN")
                mnemonic.WriteLine("SPWM CH:" + Grid_Name[y + 1, x - 1] 
                    + ",STAF:" + Grid_Name[y + 2, x - 1]
                    + ",INCF:" + Grid_Name[y + 3, x - 1]
                    + ",MAXF:" + Grid_Name[y + 4, x - 1]
                    + ",QTY:" + Grid_Name[y + 5, x - 1]);
            else if (Grid_State[y, x] == "[MOVE]EN")
                mnemonic.WriteLine("MOVE IN:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[MCR1]EN")
                mnemonic.WriteLine("MCR< NO:" + MCRCnt);
            else if (Grid_State[y, x] == "[MCR2]EN")
                mnemonic.WriteLine("MCR> NO:" + MCRCnt);
            else if (Grid_State[y, x] == "[SHL]EN")
                mnemonic.WriteLine("SHL IN:" + Grid_Name[y + 1, x - 1]
                    + ",N:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[SHR]EN")
                mnemonic.WriteLine("SHR IN:" + Grid_Name[y + 1, x - 1]
                    + ",N:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[PUT]EN")
                mnemonic.WriteLine("PUT CH:" + Grid_Name[y + 1, x - 1]
                    + ",DATA:" + Grid_Name[y + 2, x - 1]
                    + ",LEN:" + Grid_Name[y + 3, x - 1]);
            else if (Grid_State[y, x] == "[GET]EN")
                mnemonic.WriteLine("GET CH:" + Grid_Name[y + 1, x - 1]
                    + ",LEN:" + Grid_Name[y + 2, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[PUT_LEN]EN")
                mnemonic.WriteLine("PUTLEN CH:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[GET_LEN]EN")
                mnemonic.WriteLine("GETLEN CH:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[DEC_HEX]EN") {
                // This branch choice depends on the OV cell at (y + 2, x + 1); the outputs are
                // read from the right column.
                if (Grid_Name[y + 2, x + 1] == "")
                {
                    // OUT is taken from the first output row of the right column.
                    mnemonic.WriteLine("DEC_HEX IN:" + Grid_Name[y + 1, x - 1]
                        + ",OUT:" + Grid_Name[y + 1, x + 1]);
                }
                else
                    mnemonic.WriteLine("DEC_HEX IN:" + Grid_Name[y + 1, x - 1]
                        + ",OUT:" + Grid_Name[y + 1, x + 1]
                        + ",OV:" + Grid_Name[y + 2, x + 1]);
            }
            else if (Grid_State[y, x] == "[HEX_DEC]EN")
            {
                // Unlike DEC_HEX, the optional OV operand here is looked for in the left column,
                // in the second row, rather than the right. An empty cell there selects the short
                // form. Otherwise OV is written between IN and OUT. Example: IN "D1", OV "M2" and
                // OUT "D3" give "HEX_DEC IN:D1,OV:M2,OUT:D3".
                if (Grid_Name[y + 2, x - 1] == "")
                {
                    // Short form with no OV field, holding only the first left row as IN and the
                    // first right row as OUT.
                    mnemonic.WriteLine("HEX_DEC IN:" + Grid_Name[y + 1, x - 1]
                        + ",OUT:" + Grid_Name[y + 1, x + 1]);
                }
                else
                    mnemonic.WriteLine("HEX_DEC IN:" + Grid_Name[y + 1, x - 1]
                        + ",OV:" + Grid_Name[y + 2, x - 1]
                        + ",OUT:" + Grid_Name[y + 1, x + 1]);
            }
            else if (Grid_State[y, x] == "[INV_I]EN")
                mnemonic.WriteLine("INV IN:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[NEG_I]EN")
                mnemonic.WriteLine("NEG IN:" + Grid_Name[y + 1, x - 1]
                    + ",OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[I2C_STA]EN")
                mnemonic.WriteLine("I2C_STA ADR:" + Grid_Name[y + 1, x - 1]
                    + ",READ:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[I2C_STP]EN")
                mnemonic.WriteLine("I2C_STP");
            else if (Grid_State[y, x] == "[I2C_ADR]EN")
                mnemonic.WriteLine("I2C_ADR DATA:" + Grid_Name[y + 1, x - 1]
                    + ",READ:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[I2C_WR]EN")
                mnemonic.WriteLine("I2C_WR DATA:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[I2C_RD]EN")
                mnemonic.WriteLine("I2C_RD OUT:" + Grid_Name[y + 1, x + 1]
                    + ",ACK:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[I2C_SR]EN")
                mnemonic.WriteLine("I2C_SR OUT:" + Grid_Name[y + 1, x + 1]);
            else if (Grid_State[y, x] == "[DS3231_WR]EN")
                mnemonic.WriteLine("DS3231_WR YEAR:" + Grid_Name[y + 1, x - 1]
                    + ",MONTH:" + Grid_Name[y + 2, x - 1]
                    + ",DATE:" + Grid_Name[y + 3, x - 1]
                    + ",DAY:" + Grid_Name[y + 4, x - 1]
                    + ",HOUR:" + Grid_Name[y + 5, x - 1]
                    + ",MINUTE:" + Grid_Name[y + 6, x - 1]
                    + ",SECOND:" + Grid_Name[y + 7, x - 1]);
            else if (Grid_State[y, x] == "[DS3231_RD]EN")
                mnemonic.WriteLine("DS3231_RD YEAR:" + Grid_Name[y + 1, x + 1]
                    + ",MONTH:" + Grid_Name[y + 2, x + 1]
                    + ",DATE:" + Grid_Name[y + 3, x + 1]
                    + ",DAY:" + Grid_Name[y + 4, x + 1]
                    + ",HOUR:" + Grid_Name[y + 5, x + 1]
                    + ",MINUTE:" + Grid_Name[y + 6, x + 1]
                    + ",SECOND:" + Grid_Name[y + 7, x + 1]);
            else if (Grid_State[y, x] == "[CINI]EN")
                mnemonic.WriteLine("CINI ADR:" + Grid_Name[y + 1, x - 1]
                    + ",TYPE:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[CLOC]EN")
                mnemonic.WriteLine("CLOC ADR:" + Grid_Name[y + 1, x - 1]
                    + ",X:" + Grid_Name[y + 2, x - 1]
                    + ",Y:" + Grid_Name[y + 3, x - 1]);
            else if (Grid_State[y, x] == "[CPUT]EN")
                mnemonic.WriteLine("CPUT ADR:" + Grid_Name[y + 1, x - 1]
                    + ",ID:" + Grid_Name[y + 2, x - 1]
                    + ",DEFINE:" + Grid_Name[y + 3, x - 1]);
            else if (Grid_State[y, x] == "[CGET]EN")
                mnemonic.WriteLine("CGET ADR:" + Grid_Name[y + 1, x - 1]
                    + ",ID:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[CSTR]EN")
                mnemonic.WriteLine("CSTR ADR:" + Grid_Name[y + 1, x - 1]
                    + ",STRING:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[CINT]EN")
                mnemonic.WriteLine("CINT ADR:" + Grid_Name[y + 1, x - 1]
                    + ",DIGIT:" + Grid_Name[y + 2, x - 1]
                    + ",ZERO:" + Grid_Name[y + 3, x - 1]
                    + ",SIGN:" + Grid_Name[y + 4, x - 1]
                    + ",DEC:" + Grid_Name[y + 5, x - 1]);
            else if (Grid_State[y, x] == "[CHEX]EN")
                mnemonic.WriteLine("CHEX ADR:" + Grid_Name[y + 1, x - 1]
                    + ",DIGIT:" + Grid_Name[y + 2, x - 1]
                    + ",ZERO:" + Grid_Name[y + 3, x - 1]
                    + ",HEX:" + Grid_Name[y + 4, x - 1]);
            else if (Grid_State[y, x] == "[CCLS]EN")
                mnemonic.WriteLine("CCLS ADR:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[CCON]EN")
                mnemonic.WriteLine("CCON ADR:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[CCOF]EN")
                mnemonic.WriteLine("CCOF ADR:" + Grid_Name[y + 1, x - 1]);
            else if (Grid_State[y, x] == "[CLON]EN")
                mnemonic.WriteLine("CLON ");
            else if (Grid_State[y, x] == "[CLOF]EN")
                mnemonic.WriteLine("CLOF ");
            else if (Grid_State[y, x] == "[FINI]EN")
                mnemonic.WriteLine("FINI CLK:" + Grid_Name[y + 1, x - 1]
                    + ",DIO:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[FINT]EN")
                mnemonic.WriteLine("FINT IN:" + Grid_Name[y + 1, x - 1]
                    + ",POS:" + Grid_Name[y + 2, x - 1]
                    + ",LEN:" + Grid_Name[y + 3, x - 1]
                    + ",DOT:" + Grid_Name[y + 4, x - 1]
                    + ",ZERO:" + Grid_Name[y + 5, x - 1]
                    + ",SIGN:" + Grid_Name[y + 6, x - 1]);
            else if (Grid_State[y, x] == "[FDATA]EN")
                mnemonic.WriteLine("FDATA DATA:" + Grid_Name[y + 1, x - 1]
                    + ",POS:" + Grid_Name[y + 2, x - 1]);
            else if (Grid_State[y, x] == "[END]EN")
                mnemonic.WriteLine("END ");
        }

    }
}
