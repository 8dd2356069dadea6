/*
 * Builds a one-line text mnemonic for the instruction cell at row y, column x. The command word
 * comes from Grid_State with its first four characters dropped, and each operand is the Grid_Name
 * text of a cell further right in the same row. Most operands are checked one at a time with
 * VarToAdr; a few instructions use an emptiness test, IsUse or no check at all. The first operand
 * that fails makes the whole method return an empty string. Output is the keyword, a space, then
 * KEY:name pairs joined by commas with no spaces, and an unknown command word also yields an empty
 * string.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using System.IO.Ports;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
		/// <summary>
		/// y selects the row and x the column of the instruction cell. Operand columns run from x+1
		/// up to x+7, which DS3231_WR and DS3231_RD reach. The method does no bounds check of its
		/// own, so an instruction placed too close to the right edge of the arrays raises
		/// IndexOutOfRangeException rather than returning an empty string. Only the cells a given
		/// instruction reads are indexed, so END touches no column past x.
		/// </summary>
		private string MnemonicFn(int y, int x)
        {
            // Remove(0, 4) drops the first four characters, so the cell text must be at least four
            // characters long or Remove throws ArgumentOutOfRangeException; a null cell throws
            // NullReferenceException. The rest must match a case label exactly: a seven-character
            // value ending in ADD gives cmd = "ADD", while extra spaces or lower case fall through
            // to default.
            string cmd = Grid_State[y, x].Remove(0, 4);
            // ret is built up piece by piece and returned only when every required operand has
            // passed; each early return throws away the partial text.
            string ret = "";
            // temp holds the converted time operand and is only read by the TON, TOFF, TPL and
            // TMON cases.
            string temp = "";

            // A switch on string compares ordinally and case-sensitively, so each label must equal
            // cmd character for character.
            switch (cmd)
            {
                //명령어 인식

                case "=":
                    // The six comparison cases share one layout: two required operands in the two
                    // cells right of the instruction. If those cells hold A and B and both pass
                    // VarToAdr, the result is "EQUAL_I IN1:A,IN2:B". If A fails, B is never
                    // checked and "" comes back.
                    ret = "EQUAL_I ";

                    // Only the normal flag of VarToAdr's result is used; the text written into ret
                    // is the cell's name as typed, not anything VarToAdr returns.
                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    // The first operand has no leading comma; every later operand starts with
                    // ",KEY:", which keeps the pairs comma-joined with no spaces.
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];
                    return ret;

                // Same two-operand shape as "="; only the emitted keyword changes.
                case "<>":
                    ret = "NEQUAL_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];
                    return ret;

                case ">":
                    ret = "HIGHER_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];
                    return ret;

                case "<":
                    ret = "LOWER_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];
                    return ret;

                // The grid symbols ">=" and "<=" are emitted as SHIGHER_I and SLOWER_I, so the
                // mnemonic keyword is not derived from the symbol text.
                case ">=":
                    ret = "SHIGHER_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];
                    return ret;

                case "<=":
                    ret = "SLOWER_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];
                    return ret;

                // The arithmetic cases read three required cells: inputs at x+1 and x+2 and the
                // result at x+3. For cells a, b and c this gives "ADD_I IN1:a,IN2:b,OUT:c".
                case "ADD":
                    ret = "ADD_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                case "SUB":
                    ret = "SUB_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                case "MUL":
                    ret = "MUL_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                // DIV differs from ADD, SUB and MUL by a fourth, optional remainder cell at x+4.
                case "DIV":
                    ret = "DIV_I ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];

                    // The remainder is the one operand in this switch that is dropped instead of
                    // voiding the line when it fails VarToAdr. With a, b, c and d all valid the
                    // result is "DIV_I IN1:a,IN2:b,OUT:c,REM:d"; with d invalid it is "DIV_I
                    // IN1:a,IN2:b,OUT:c".
                    if (VarToAdr(Grid_Name[y, x + 4]).normal)
                        ret = ret + ",REM:" + Grid_Name[y, x + 4];
                    return ret;

                // Counters take an input at x+1 and a set value at x+2, both required, plus a
                // reset cell at x+3.
                case "CTU":
                    ret = "CTU ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",SV:" + Grid_Name[y, x + 2];

                    // The reset cell is optional only when it is exactly empty. An empty cell
                    // leaves R: out, but non-empty text that fails VarToAdr turns the whole line
                    // into "", unlike DIV's REM handling.
                    if (Grid_Name[y, x + 3] != "")
                    {
                        if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                            return "";
                        ret = ret + ",R:" + Grid_Name[y, x + 3];
                    }
                    return ret;

                case "CTD":
                    ret = "CTD ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",SV:" + Grid_Name[y, x + 2];

                    if (Grid_Name[y, x + 3] != "")
                    {
                        if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                            return "";
                        ret = ret + ",R:" + Grid_Name[y, x + 3];
                    }
                    return ret;

                // HCNT reads a channel at x+1 and an output at x+2; HRST below reads only the
                // channel.
                case "HCNT":
                    ret = "HCNT ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                case "HRST":
                    ret = "HRST ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];
                    return ret;

                // Each timer case reads an input at x+1 and a time cell at x+2.
                case "TON":
                    ret = "TON ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    // The time cell goes through Time2ms first. The string it returns, not the raw
                    // cell text, is both validated and written after SV:, so SV always carries
                    // Time2ms's result.
                    temp = Time2ms(Grid_Name[y, x + 2]);
                    if (!VarToAdr(temp).normal)
                        return "";
                    ret = ret + ",SV:" + temp;
                    return ret;

                case "TOFF":
                    ret = "TOFF ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    temp = Time2ms(Grid_Name[y, x + 2]);
                    if (!VarToAdr(temp).normal)
                        return "";
                    ret = ret + ",SV:" + temp;
                    return ret;

                case "TPL":
                    ret = "TPL ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    temp = Time2ms(Grid_Name[y, x + 2]);
                    if (!VarToAdr(temp).normal)
                        return "";
                    ret = ret + ",SV:" + temp;
                    return ret;

                // TMON closes the timer group; TON, TOFF, TPL and TMON differ only in the keyword.
                case "TMON":
                    ret = "TMON ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    temp = Time2ms(Grid_Name[y, x + 2]);
                    if (!VarToAdr(temp).normal)
                        return "";
                    ret = ret + ",SV:" + temp;
                    return ret;

                // JMP, JMPN and LABEL copy the x+1 cell with no VarToAdr check and no KEY: prefix.
                // An empty cell yields just "JMP " with its trailing space, and these three cases
                // never return "".
                case "JMP":
                    ret = "JMP ";
                    ret += Grid_Name[y,x+1];
                    return ret;

                case "JMPN":
                    ret = "JMPN ";
                    ret += Grid_Name[y, x + 1];
                    return ret;

				// LABEL emits the bare cell text after a single space, like the jump cases, so a
				// cell holding L1 gives "LABEL L1".
				case "LABEL":
					ret = "LABEL ";
					ret += Grid_Name[y, x + 1];
					return ret;

                // WAND, WOR and WXOR use the same IN1, IN2, OUT columns as the arithmetic cases,
                // but without the _I suffix on the keyword.
                case "WAND":
                    ret = "WAND ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                case "WOR":
                    ret = "WOR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                case "WXOR":
                    ret = "WXOR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN1:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",IN2:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                // ADC and ADC2 read four required cells in column order: channel at x+1, MAX at
                // x+2, MIN at x+3 and OUT at x+4.
                case "ADC":
                    ret = "ADC ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",MAX:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",MIN:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 4];
                    return ret;

                case "ADC2":
                    ret = "ADC2 ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",MAX:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",MIN:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 4];
                    return ret;

                // DAC uses the same four columns as ADC but emits them in a different order: CH,
                // then OUT from x+4, then MAX and MIN. For cells c, h, l and o at x+1 through x+4
                // the line is "DAC CH:c,OUT:o,MAX:h,MIN:l".
                case "DAC":
                    ret = "DAC ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    // Validation follows the emit order, so an invalid OUT cell ends the method
                    // before the MAX and MIN cells are looked at.
                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 4];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",MAX:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",MIN:" + Grid_Name[y, x + 3];
                    return ret;

                // NTEMP takes a channel cell and an output cell, both required.
                case "NTEMP":
                    ret = "NTEMP ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                // PWM needs three cells: channel, DUTY and WIDTH. FPWM below needs channel and
                // FREQ, and NPWM adds N at x+3.
                case "PWM":
                    ret = "PWM ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",DUTY:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",WIDTH:" + Grid_Name[y, x + 3];
                    return ret;

                case "FPWM":
                    ret = "FPWM ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",FREQ:" + Grid_Name[y, x + 2];
                    return ret;

                case "NPWM":
                    ret = "NPWM ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",FREQ:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",N:" + Grid_Name[y, x + 3];
                    return ret;

                // POFF takes only the channel cell.
                case "POFF":
                    ret = "POFF ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];
                    return ret;

                // The grid word MOV is emitted as MOVE, another place where the command word and
                // the keyword differ.
                case "MOV":
                    ret = "MOVE ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                // For MCS and MCSCLR the NO: key is part of the keyword string, so only the
                // operand name is appended; a valid cell n gives "MCS NO:n".
                case "MCS":
                    ret = "MCS NO:";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret += Grid_Name[y, x + 1];
                    return ret;

                case "MCSCLR":
                    ret = "MCSCLR NO:";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret += Grid_Name[y, x + 1];
                    return ret;

                // SHL and SHR read IN at x+1, N at x+2 and OUT at x+3, all required.
                case "SHL":
                    ret = "SHL ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",N:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                case "SHR":
                    ret = "SHR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",N:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                // PUT reads channel, DATA and N, while GET reads channel, N and OUT. N therefore
                // sits at x+3 for PUT but at x+2 for GET.
                case "PUT":
                    ret = "PUT ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",DATA:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",N:" + Grid_Name[y, x + 3];
                    return ret;

                case "GET":
                    ret = "GET ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",N:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 3];
                    return ret;

                // PUTLEN and GETLEN each take a channel cell and an output cell.
                case "PUTLEN":
                    ret = "PUTLEN ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                case "GETLEN":
                    ret = "GETLEN ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CH:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                // D2H, H2D, INV and NEG share a one-input, one-output layout: IN at x+1 and OUT at
                // x+2.
                case "D2H":
                    ret = "D2H ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                case "H2D":
                    ret = "H2D ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                case "INV":
                    ret = "INV ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                case "NEG":
                    ret = "NEG ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",OUT:" + Grid_Name[y, x + 2];
                    return ret;

                // The I2C cases are renamed on output: ISTA, ISTP, IADR, IWR, IRD and ISR become
                // I2C_STA, I2C_STP, I2C_ADR, I2C_WR, I2C_RD and I2C_SR. ISTA and IADR both take
                // ADR and READ cells.
                case "ISTA":
                    ret = "I2C_STA ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",READ:" + Grid_Name[y, x + 2];
                    return ret;

                // I2C_STP is the only keyword here emitted without a trailing space. The other
                // operand-free outputs, CLON, CLOF and END, keep theirs.
                case "ISTP":
                    ret = "I2C_STP";
                    return ret;

                case "IADR":
                    ret = "I2C_ADR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",READ:" + Grid_Name[y, x + 2];
                    return ret;

                case "IWR":
                    ret = "I2C_WR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "DATA:" + Grid_Name[y, x + 1];
                    return ret;

                // IRD writes OUT from x+1 first and ACK from x+2 second.
                case "IRD":
                    ret = "I2C_RD ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "OUT:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",ACK:" + Grid_Name[y, x + 2];
                    return ret;

                case "ISR":
                    ret = "I2C_SR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "OUT:" + Grid_Name[y, x + 1];
                    return ret;

                // DS3231_WR reads seven required cells, x+1 through x+7, as YEAR, MONTH, DATE,
                // DAY, HOUR, MINUTE and SECOND. These are the widest instructions in the switch,
                // so the row needs seven columns after x.
                case "DS3231_WR":
                    ret = "DS3231_WR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "YEAR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",MONTH:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",DATE:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",DAY:" + Grid_Name[y, x + 4];

                    if (!VarToAdr(Grid_Name[y, x + 5]).normal)
                        return "";
                    ret = ret + ",HOUR:" + Grid_Name[y, x + 5];

                    if (!VarToAdr(Grid_Name[y, x + 6]).normal)
                        return "";
                    ret = ret + ",MINUTE:" + Grid_Name[y, x + 6];

                    if (!VarToAdr(Grid_Name[y, x + 7]).normal)
                        return "";
                    ret = ret + ",SECOND:" + Grid_Name[y, x + 7];
                    return ret;

                // DS3231_RD has the identical seven-cell layout; only the keyword differs.
                case "DS3231_RD":
                    ret = "DS3231_RD ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "YEAR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",MONTH:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",DATE:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",DAY:" + Grid_Name[y, x + 4];

                    if (!VarToAdr(Grid_Name[y, x + 5]).normal)
                        return "";
                    ret = ret + ",HOUR:" + Grid_Name[y, x + 5];

                    if (!VarToAdr(Grid_Name[y, x + 6]).normal)
                        return "";
                    ret = ret + ",MINUTE:" + Grid_Name[y, x + 6];

                    if (!VarToAdr(Grid_Name[y, x + 7]).normal)
                        return "";
                    ret = ret + ",SECOND:" + Grid_Name[y, x + 7];
                    return ret;

                // Most C-prefixed cases start with an ADR cell at x+1, and CLON and CLOF take
                // none. CINI adds TYPE at x+2.
                case "CINI":
                    ret = "CINI ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",TYPE:" + Grid_Name[y, x + 2];
                    return ret;

                case "CLOC":
                    ret = "CLOC ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",X:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",Y:" + Grid_Name[y, x + 3];
                    return ret;

                // CPUT needs ADR and ID to pass VarToAdr, but its DEFINE cell at x+3 is gated by
                // IsUse instead. That cell's text is appended without any VarToAdr check.
                case "CPUT":
                    ret = "CPUT ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",ID:" + Grid_Name[y, x + 2];

                    // If IsUse is false for the x+3 cell the whole line becomes "", so DEFINE is
                    // required, not optional.
                    if (!IsUse[y,x+3])
                        return "";
                    ret = ret + ",DEFINE:" + Grid_Name[y, x + 3];
                    return ret;

                case "CGET":
                    ret = "CGET ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",ID:" + Grid_Name[y, x + 2];
                    return ret;

                // CSTR takes free text: the STRING cell is only tested for being empty, and any
                // non-empty text is copied into the line as typed.
                case "CSTR":
                    ret = "CSTR ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (Grid_Name[y, x + 2] == "")
                        return "";
                    ret = ret + ",STRING:" + Grid_Name[y, x + 2];
                    return ret;

                // CINT reads its columns out of order: ADR at x+1, DIGIT at x+3, ZERO at x+4, SIGN
                // at x+5, and finally DEC from x+2. With cells a, d, g, z and s at x+1 through
                // x+5, the result is "CINT ADR:a,DIGIT:g,ZERO:z,SIGN:s,DEC:d".
                case "CINT":
                    ret = "CINT ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",DIGIT:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",ZERO:" + Grid_Name[y, x + 4];

                    if (!VarToAdr(Grid_Name[y, x + 5]).normal)
                        return "";
                    ret = ret + ",SIGN:" + Grid_Name[y, x + 5];

                    // The x+2 cell is checked last, so a bad value there yields "" only after the
                    // three later columns have already passed.
                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",DEC:" + Grid_Name[y, x + 2];
                    return ret;

                // CHEX follows CINT's pattern without SIGN: ADR, DIGIT from x+3, ZERO from x+4,
                // and HEX from x+2 at the end.
                case "CHEX":
                    ret = "CHEX ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",DIGIT:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",ZERO:" + Grid_Name[y, x + 4];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",HEX:" + Grid_Name[y, x + 2];
                    return ret;

                // CCLS, CCON and CCOF each take only the ADR cell.
                case "CCLS":
                    ret = "CCLS ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];
                    return ret;

                case "CCON":
                    ret = "CCON ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];
                    return ret;

                case "CCOF":
                    ret = "CCOF ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "ADR:" + Grid_Name[y, x + 1];
                    return ret;

                // CLON and CLOF emit the keyword and a trailing space with no operands, so they
                // never return "".
                case "CLON":
                    ret = "CLON ";
                    return ret;

                case "CLOF":
                    ret = "CLOF ";
                    return ret;

                // FINI reads CLK at x+1 and DIO at x+2, both required.
                case "FINI":
                    ret = "FINI ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "CLK:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",DIO:" + Grid_Name[y, x + 2];
                    return ret;

                // FINT reads six required cells in column order, x+1 through x+6: IN, POS, LEN,
                // DOT, ZERO and SIGN.
                case "FINT":
                    ret = "FINT ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "IN:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",POS:" + Grid_Name[y, x + 2];

                    if (!VarToAdr(Grid_Name[y, x + 3]).normal)
                        return "";
                    ret = ret + ",LEN:" + Grid_Name[y, x + 3];

                    if (!VarToAdr(Grid_Name[y, x + 4]).normal)
                        return "";
                    ret = ret + ",DOT:" + Grid_Name[y, x + 4];

                    if (!VarToAdr(Grid_Name[y, x + 5]).normal)
                        return "";
                    ret = ret + ",ZERO:" + Grid_Name[y, x + 5];

                    if (!VarToAdr(Grid_Name[y, x + 6]).normal)
                        return "";
                    ret = ret + ",SIGN:" + Grid_Name[y, x + 6];
                    return ret;

                // FDATA takes DATA at x+1 and POS at x+2.
                case "FDATA":
                    ret = "FDATA ";

                    if (!VarToAdr(Grid_Name[y, x + 1]).normal)
                        return "";
                    ret = ret + "DATA:" + Grid_Name[y, x + 1];

                    if (!VarToAdr(Grid_Name[y, x + 2]).normal)
                        return "";
                    ret = ret + ",POS:" + Grid_Name[y, x + 2];
                    return ret;
					
				// END reads no operand cells and always yields "END ".
				case "END":
					ret = "END ";
					return ret;

                // Any command word without a case returns "", including one that differs only in
                // letter case or spacing. That is the same value a failed operand produces, so the
                // result alone cannot tell the two apart.
                default:
                    return "";
            }
        }
    }
}
