/*
 * Validates a ladder program held in the form's grid arrays and classifies single operands by
 * type. CompileCheck scans every cell of Grid_State and Grid_Name several times, in a fixed order.
 * It balances MCR start and end blocks, then rebuilds the user bit, word and double-word memory
 * lists and sizes them against UserMemLen. It then splits comparison contacts into Grid_Comp,
 * Grid_Comp1 and Grid_Comp2 through SplitComp and SymbolToName, and last checks each cell for use
 * and for undeclared timer or counter names, a check that reads the memory lists built earlier.
 * TypeCheck and OperandTypeCheck leave their answer in the shared IsType, IsNum and Num fields,
 * and OperandTypeCheck can rescan the grid through systemClock_Reflash. ScreenMove scrolls to and
 * selects the cell where a check stopped.
 */
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Windows.Forms;
using System.Collections.Generic;
using System;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Works out the data type of one operand at grid cell (y, x) and leaves it in IsType. For
        /// numeric literals it also sets IsNum to true and stores the value in Num. The checks run
        /// in order and the first match wins: string-memory markers in the neighbouring cells, then
        /// boolean literals, hex, binary, decimal, and finally register and symbol names. Any
        /// exception in the chain makes the operand STR.
        /// </summary>
        private void TypeCheck(int y, int x, string Name)
        {
            #region try{}
            try 
            {
                Name = Name.ToUpper().TrimStart(' ').TrimEnd(' ');//대소문자 통일 후 공백 제거
                // Clearing IsType here matters, because OperandTypeCheck only applies its STR
                // fallback while IsType is still empty and otherwise keeps whatever an earlier
                // call left behind.
                IsType = "";
                // The marker tests look at the cell to the left and right as well as the cell
                // itself. When x is the last column, reading x + 1 throws
                // IndexOutOfRangeException, and the catch turns the operand into STR.
                if (Grid_State[y, x].Contains("%(S)")) IsType = "STR";//전역변수 안에서 사용하는 문자열 메모리
                else if (Grid_State[y, x + 1].Contains("#(S)")) IsType = "STR";//타이머, 카운터를 사용할 때 할당하는 문자열 메모리
                else if (x > 0 && Grid_State[y, x - 1].Contains("$(S)")) IsType = "STR";
                else if (Name == "TRUE" || Name == "@ON")
                {
                    // TRUE and @ON become the value 1, FALSE and @OFF become 0, and all four are
                    // typed BIT.
                    IsNum = true;
                    Num = 1;
                    Name = "1";
                    IsType = "BIT";
                }
                else if (Name == "FALSE" || Name == "@OFF")
                {
                    IsNum = true;
                    Num = 0;
                    Name = "0";
                    IsType = "BIT";
                }
                else if (Name.StartsWith("16#") || Name.StartsWith("0X"))
                {
                    IsNum = true;
                    // Convert.ToUInt32 with base 16 accepts an optional 0x or 0X prefix, so only
                    // the 16# form has to be stripped. Example: 16#1F4 gives 500, which is above
                    // 0xff and within 0xffff, so WORD. More than eight hex digits throws
                    // OverflowException and ends as STR.
                    uint u = Convert.ToUInt32(Name.Replace("16#", ""), 16);//문자열을 16진수로 인식하여 10진수로 변환
                    if (u <= 0xff) IsType = "BYTE";
                    else if (u <= 0xffff) IsType = "WORD";
                    else IsType = "DWORD";
                    // Values above 0x7FFFFFFF wrap to a negative Num in the default unchecked
                    // context, while IsType still reports DWORD.
                    Num = (int)u;
                }
                else if (Name.StartsWith("2#") || Name.StartsWith("0B"))
                {
                    IsNum = true;
                    // Example: 2#1010 gives 10, so BYTE. A digit other than 0 or 1 makes Convert
                    // throw FormatException, and the catch turns the operand into STR.
                    uint u = Convert.ToUInt32(Name.Replace("2#", "").Replace("0B", ""), 2);//문자열을 2진수로 인식하여 10진수로 변환
                    if (u <= 0xff) IsType = "BYTE";
                    else if (u <= 0xffff) IsType = "WORD";
                    else IsType = "DWORD";
                    Num = (int)u;
                }
                else if (int.TryParse(Name, out Num)) //숫자로 형변환이 성공하면
                {
                    IsNum = true;
                    // A (US) marker in the next cell sizes the value by unsigned ranges, so 200 is
                    // BYTE here but WORD on the signed path. A negative number makes
                    // Convert.ToUInt32 throw, which ends as STR.
                    if (Grid_State[y, x + 1].Contains("(US)"))//비교문 블럭에서 부호없는 정수가 들어가면
                    {
                        uint u = Convert.ToUInt32(Name);
                        if (u <= 0xff) IsType = "BYTE";
                        else if (u <= 0xffff) IsType = "WORD";
                        else if (u <= 0xffffffff) IsType = "DWORD";
                    }
                    else
                    {
                        // Signed sizing, for example: -100 is BYTE, 1000 is WORD and 70000 is
                        // DWORD.
                        if (Num >= -128 && Num <= 127) IsType = "BYTE";
                        else if (Num >= -32768 && Num <= 32767) IsType = "WORD";
                        else if (Num >= -2147483646 && Num <= 2147483647) IsType = "DWORD";
                    }
                }
                else
                {
                    IsNum = false;
                    // Anything that is not a literal is classified by its name. A comparison
                    // expression stays COMP only in an NO or NC contact cell; in any other cell
                    // the text is treated as a string.
                    OperandTypeCheck(Name);
                    if (IsType == "COMP" && Grid_State[y, x] != "NO" && Grid_State[y, x] != "NOyLine" 
                        && Grid_State[y, x] != "NC" && Grid_State[y, x] != "NCyLine") IsType = "STR";
                }
            }
            catch { IsType = "STR"; }
            #endregion
        }
        /// <summary>
        /// Sets IsType from the shape of a register or symbol name, and depends on the caller
        /// having cleared IsType first. Reading Name[0] on an empty name, or Name[1] on a
        /// one-character name, throws; the catch then leaves IsType empty rather than STR.
        /// </summary>
        private void OperandTypeCheck(string Name) //비교연산자를 사용할 때 피연산자의 데이터 유형 체크
        {
            #region try{}
            try
            {
                Name = Name.TrimStart(' ').TrimEnd(' ');
                int i;
                // TypeData 1 scheme, traced: D100 is WORD by the second rule, WP3 is WORD, BM3 is
                // BYTE and DM3 is DWORD. P5 and M5 are BIT.
                if (TypeData == 1)//Type 1인경우
                {
                    if ((Name[0] == 'P' || Name[0] == 'M') && int.TryParse(Name.Remove(0, 1), out i)) IsType = "BIT";
                    else if ((Name[0] == 'D' || Name[0] == 'T' || Name[0] == 'C') && int.TryParse(Name.Remove(0, 1), out i)) IsType = "WORD";
                    else if (Name[0] == 'W' && (Name[1] == 'P' || Name[1] == 'M')) IsType = "WORD";
                    else if (Name[0] == 'B' && (Name[1] == 'P' || Name[1] == 'M' || Name[1] == 'D' || Name[1] == 'T' || Name[1] == 'C')) IsType = "BYTE";
                    else if (Name[0] == 'D' && (Name[1] == 'P' || Name[1] == 'M' || Name[1] == 'D' || Name[1] == 'T' || Name[1] == 'C')) IsType = "DWORD";
                }
                else//Type 3, 4
                {
                    // Other TypeData values: a P, M, D, C or T name is BIT when the rest is digits
                    // and the name is longer than two characters. Example: M10 is BIT. M1 fails
                    // the length test, has no W, D or B second letter and drops to the STR
                    // fallback. MW5 is WORD.
                    if (Name[0] == 'P' || Name[0] == 'M' || Name[0] == 'D' || Name[0] == 'C' || Name[0] == 'T')//피연산자가 비트, 워드, 트리플워드 일때만 검사
                    {
                        if (int.TryParse(Name.Remove(0, 1), out i) && Name.Length > 2) IsType = "BIT";
                        else if (Name[1] == 'W' && int.TryParse(Name.Remove(0, 2), out i)) IsType = "WORD";
                        else if (Name[1] == 'D' && int.TryParse(Name.Remove(0, 2), out i)) IsType = "DWORD";
                        else if (Name[1] == 'B' && int.TryParse(Name.Remove(0, 2), out i)) IsType = "BYTE";
                    }
                }
               
                // The tests from here run after the prefix tests above. Only the last one depends
                // on IsType still being empty, so a type found above is kept. An @ name that
                // matches none of the inner tests skips the STR fallback and keeps IsType
                // unchanged. ### is tested before ## and # because each shorter prefix also
                // matches the longer ones.
                if (Name[0] == '@')//시스템 예약명령어 일 때
                {
                    uint Sint = 0;
                    // && binds tighter than ||, so digits are required only after @PWM, while
                    // @BEGIN and @SLED must match exactly.
                    if (Name == "@BEGIN" || Name == "@SLED" || Name.StartsWith("@PWM") && uint.TryParse(Name.Remove(0, 4), out Sint))
                    {
                        IsType = "BIT";
                    }
                    else if (uint.TryParse(Name.Remove(0, 1), out Sint) || (Name[1].ToString() == "F" && uint.TryParse(Name.Remove(0, 2), out Sint)))
                    {//시스템 펄스, 플래쉬 클럭
                        // Pulse names (@ and digits) and flash names (@F and digits) trigger a
                        // full grid rescan. When either set holds more than eight distinct
                        // entries, the method returns with IsType as the caller set it, which is
                        // empty when reached from TypeCheck.
                        if (!systemClock_Reflash())//시스템 플래쉬, 펄스 커맨드 체크 에러(8개 넘어감)
                        {
                            return;
                        }
                        else
                        {
                            IsType = "BIT";
                        }
                    }
                }
                else if (Name.Contains("=") || Name.Contains(">") || Name.Contains("<")) IsType = "COMP";//비교연산자 일  때
                else if (Name.StartsWith("###")) IsType = "DWORD";//트리플워드 일때.
                else if (Name.StartsWith("##")) IsType = "WORD";//워드 일때
                else if (Name[0] == '#') IsType = "BIT";//비트 일때
                else if (Name[0] == '_') IsType = "BIT";
                else if (IsType == "") IsType = "STR";//위의 조건에 해당하지 않으면 문자열로 판단
            }
            catch { IsType = ""; }
            #endregion
        }
        /// <summary>
        /// Rebuilds SystemClockFlash and SystemClockPulse from every cell of Grid_Name. It returns
        /// false when either list holds more than eight distinct entries and true otherwise.
        /// </summary>
        private bool systemClock_Reflash()
        {
            // The flash list keeps the digits exactly as written after @F or @f, so @F5 and @F05
            // count as two entries.
            SystemClockFlash.RemoveRange(0, SystemClockFlash.Count);//플래쉬 커멘드 영역 제거
            for (int y = 0; y <= Grid_End; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {//@F플래쉬클럭 검색 후 리스트 정의
                    if (Grid_Name[y, x] != "" && Grid_Name[y, x][0] == '@' && (Grid_Name[y, x][1] == 'F' || Grid_Name[y, x][1] == 'f'))
                    {
                        uint u = 0;
                        if (uint.TryParse(Grid_Name[y, x].Remove(0, 2), out u))
                        {
                            string c = Grid_Name[y, x].Remove(0, 2);
                            if (!SystemClockFlash.Contains(c))
                                SystemClockFlash.Add(c);
                        }//같은값이 반복되지 않도록 처리
                    }
                }
            }

            SystemClockPulse.RemoveRange(0, SystemClockPulse.Count);//펄스 커맨드 영역 제거
            for (int y = 0; y <= Grid_End; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {//@펄스클럭 검색 후 리스트 정의
                    uint u = 0;
                    if (Grid_Name[y, x].StartsWith("@") && uint.TryParse(Grid_Name[y, x].Remove(0, 1), out u))
                    {
                        // Pulse entries are stored as the parsed number, so @05 and @5 count once.
                        // A flash name such as @F3 is not counted here, because F3 does not parse
                        // as a number.
                        string s = u.ToString();
                        if (!SystemClockPulse.Contains(s))
                            SystemClockPulse.Add(s);
                    }//같은값이 반복되지 않도록 처리
                }
            }
            // Both lists are always fully rebuilt before this test, so the counts reflect the grid
            // as it is now.
            if (SystemClockPulse.Count > 8) return false;
            else if (SystemClockFlash.Count > 8) return false;
            else return true;
        }

        // 스크롤 일치 시킴
        private void ScreenMove(int y, int x)
        {
            // The target row is kept one below the top of the view. For example, y = 10 sets Value
            // to 9, and rows 0 and 1 scroll to the top.
            if (y < 2) // 최상단 이거나, 최상단에서 두번째 셀일때
            {
                vScrollBar1.Value = 0;
            }
            else
            {
                // Maximum is raised first because setting ScrollBar.Value above Maximum throws
                // ArgumentOutOfRangeException.
                if (vScrollBar1.Maximum < y - 1) vScrollBar1.Maximum = y - 1;
                vScrollBar1.Value = y - 1;
            }
            System.Array.Clear(SelectCell, 0, SelectCell.Length); // 전체 선택 지움
            SelectCell[y, x] = true; // 현재 셀만 선택
            // These record the clicked cell, in addition to the single true entry in SelectCell.
            Click_Cell_y = y;
            Click_Cell_x = x;
            this.Select(); // 컨트롤에 포커스를 강제로 집중
            this.Focus(); // 폼에 포커스를 강제로 집중
        }

        // 실행코드생성 체크 사전검사
        public bool CompileCheck(bool DisplayMsg)
        {
            // i is the running count of MCR start blocks minus end blocks, in row-major scan
            // order. The method returns false at the first problem it finds. DisplayMsg controls
            // most messages, but the two MCR messages and the comparison-parse message are always
            // shown.
            int i = 0;
            for (int y = 0; y <= Grid_End; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)//MCR은 8개까지 사용할 수 있으며 MCR의 시작과 끝의 수가 맞지 않는 경우 
                {
                    if (Grid_State[y, x] == "[MCR1]EN") //에러메시지를 표시해서 사용자에게 알림
                    {
                        i++;
                        // The limit applies to the running count, not the total. Five starts, five
                        // ends and then five more starts pass, while nine starts before any end
                        // fail.
                        if (i > 8)
                        {
                            MessageBox.Show("MCR은 최대 8개까지 사용할 수 있습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else if (Grid_State[y, x] == "[MCR2]EN") i--;
                }
            }
            // Only totals are compared here, so the test passes whenever starts and ends are equal
            // in number.
            if (i != 0)
            {
                MessageBox.Show("MCR의 시작과 끝의 수가 맞지 않습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            #region 망할코드            
            // The lists are rebuilt on every call. Scan order decides which of two clashing cells
            // gets reported as the duplicate.
            UserBitMem.Clear(); UserWordMem.Clear(); UserDwordMem.Clear(); // 메모리 정렬 초기화
            for (int y = 0; y <= Grid_End; y++)
            {                
                for (int x = 0; x < Grid_x_Count; x++) 
                {
                    #region Memory 처리
                    // An edge contact with no name gets a generated bit name so it still takes a
                    // memory slot. The name joins the row and column with a separator, so each
                    // cell gets its own slot.
                    if ((Grid_State[y, x].StartsWith("Positive_Edge") || Grid_State[y, x].StartsWith("Negative_Edge")) && Grid_Name[y, x] == "")//양,음미분 변수가 없으면
                        Grid_Name[y, x] = "#_Edge" + y + "_" + x; // 임의의 변수 지정
                    // Names are stored in upper case and trimmed, so ###a and ###A share one slot.
                    if (Grid_Name[y, x].StartsWith("###"))//트리플워드 변수가 
                    {
                        // 중복되지 않으면 더블워드 메모리 리스트에 추가
                        if (!UserDwordMem.Contains(Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '))) UserDwordMem.Add(Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '));
                    }
                    else if (Grid_Name[y, x].StartsWith("##"))//워드변수가 
                    {
                        // ## followed by T or C and digits, such as ##T3, is refused and stops the
                        // check at that cell. ##TEMP does not parse as a number after three
                        // characters and is accepted as a user word.
                        int n;
                        // TC 워드 시스템 영역 제고, 아래에이를 차단함, 레지스터 영역 침범 컴파일안됨
                        if ((Grid_Name[y, x].ToUpper().StartsWith("##T") || Grid_Name[y, x].ToUpper().StartsWith("##C")) && int.TryParse(Grid_Name[y, x].Remove(0, 3), out n))
                        {
                            if (DisplayMsg)
                            {
                                MetroMessageBox.Show(this, "\r\n시스템 메모리는 중복해서 사용할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ScreenMove(y, x);
                            }
                            return false;
                        }
                        if (!UserWordMem.Contains(Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '))) 
                            UserWordMem.Add(Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '));
                    }
                    else if(Grid_Name[y, x].StartsWith("#"))//비트변수가 
                    {
                        // #T and #C names with digits, and #BT, #BC, #DT and #DC names with
                        // digits, take no user bit slot. A timer named T1 adds #T1 itself further
                        // on. Had a contact named #T1 been added first, that timer would hit the
                        // duplicate error.
                        int n;
                        // T C 시스템 변수가 아닌 경우
                        if ((Grid_Name[y, x].ToUpper().StartsWith("#T") ||
                            Grid_Name[y, x].ToUpper().StartsWith("#C")) && int.TryParse(Grid_Name[y, x].Remove(0, 2), out n))
                        { } // Pass
                        // BT BC DT DC 시스템 레지스터 영역이 아닌 경우
                        else if ((Grid_Name[y, x].ToUpper().StartsWith("#BT") || Grid_Name[y, x].ToUpper().StartsWith("#BC") ||
                            Grid_Name[y, x].ToUpper().StartsWith("#DT") || Grid_Name[y, x].ToUpper().StartsWith("#DC")) && int.TryParse(Grid_Name[y, x].Remove(0, 3), out n))
                        { } // Pass
                        else
                        {
                            // Other # names take one bit slot each, deduplicated
                            // case-insensitively.
                            if (!UserBitMem.Contains(Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' ')))
                                UserBitMem.Add(Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '));
                        }                        
                    }
                    #endregion                    
                    #region Timer & Counter 선언
                    // Each timer block owns one bit, # plus its name, and a second block with the
                    // same name fails. The [Fn] forms further down take the name from the cell to
                    // the right, x + 1, instead.
                    if (Grid_State[y, x].StartsWith("[TON]EN") || Grid_State[y, x].StartsWith("[TOF]EN")
                        || Grid_State[y, x].StartsWith("[TPL]EN") || Grid_State[y, x].StartsWith("[TPE]EN"))
                    {
                        // 타이머 메모리가 중복된 것 들어 있지 않으면 비트 메모리에 넣음
                        if (!UserBitMem.Contains("#" + Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' ')))
                            UserBitMem.Add("#" + Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '));
                        else
                        {
                            if (DisplayMsg)
                            {
                                MetroMessageBox.Show(this, "\r\n타이머 메모리는 중복해서 사용할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ScreenMove(y, x);
                            }
                            return false;
                        }
                    }
                    else if (Grid_State[y, x].StartsWith("[Fn]TON") || Grid_State[y, x].StartsWith("[Fn]TOF")
                        || Grid_State[y, x].StartsWith("[Fn]TPL") || Grid_State[y, x].StartsWith("[Fn]TPE"))
                    {
                        // 타이머 메모리가 중복된 것 들어 있지 않으면 비트 메모리에 넣음
                        if (!UserBitMem.Contains("#" + Grid_Name[y, x + 1].ToUpper().TrimStart(' ').TrimEnd(' ')))
                            UserBitMem.Add("#" + Grid_Name[y, x + 1].ToUpper().TrimStart(' ').TrimEnd(' '));
                        else
                        {
                            if (DisplayMsg)
                            {
                                MetroMessageBox.Show(this, "\r\n타이머 메모리는 중복해서 사용할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ScreenMove(y, x);
                            }
                            return false;
                        }
                    }
                    else if (Grid_State[y, x].StartsWith("[CTU]CU ") || Grid_State[y, x].StartsWith("[CTD]CD "))
                    {
                        // 내부에서 UserBitMem 사용을 위해 '___' 가 붙음
                        if (!UserBitMem.Contains("#" + Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' ')))
                        {
                            // Counters take two bit slots. For a counter named C2 these are #___C2
                            // and #C2. The duplicate test looks only at the #C2 form.
                            UserBitMem.Add("#___" + Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '));
                            UserBitMem.Add("#" + Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' '));
                        }
                        else
                        {
                            if (DisplayMsg)
                            {
                                MetroMessageBox.Show(this, "\r\n타이머 메모리는 중복해서 사용할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ScreenMove(y, x);
                            }
                            return false;
                        }
                    }
                    else if (Grid_State[y, x].StartsWith("[Fn]CTU") || Grid_State[y, x].StartsWith("[Fn]CTD"))
                    {
                        // The function-style counters do the same, with the name read from the
                        // right-hand cell.
                        if (!UserBitMem.Contains("#" + Grid_Name[y, x + 1].ToUpper().TrimStart(' ').TrimEnd(' ')))
                        {
                            UserBitMem.Add("#___" + Grid_Name[y, x + 1].ToUpper().TrimStart(' ').TrimEnd(' '));
                            UserBitMem.Add("#" + Grid_Name[y, x + 1].ToUpper().TrimStart(' ').TrimEnd(' '));
                        }
                        else
                        {
                            if (DisplayMsg)
                            {
                                MetroMessageBox.Show(this, "\r\n타이머 메모리는 중복해서 사용할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ScreenMove(y, x);
                            }
                            return false;
                        }
                    }
                    #endregion
                }
            }
            #region 변수할당 관련 처리
            // 비트 바이트 워드 트리플워드 메모리 변수 합산을 구해서, 사용자 메모리 용량 초과시 에러처리 하는 것임.
            UserBitMemLen = UserBitMem.Count / 8;   // 1프레임 8비트 = 1바이트
            // Bits are packed eight to a byte and rounded up. For example, 17 bits give 17 / 8 = 2
            // with remainder 1, so 3 bytes.
            if (UserBitMem.Count % 8 > 0) UserBitMemLen++; // 나머지가 있으면 +1
            UserWordMemLen = UserWordMem.Count * 2; // 워드는 2바이트
            UserDwordMemLen = UserDwordMem.Count * 4; // 더블워드는 4바이트
            #endregion
            // For example, 17 bits, 3 words and 1 double word need 3 + 6 + 4 = 13 bytes, which
            // must not exceed UserMemLen.
            if (UserBitMemLen + UserWordMemLen + UserDwordMemLen > UserMemLen)//변수 선언 메모리 측정후 에러처리
            {
                if (DisplayMsg)
                {
                    MessageBox.Show("사용자 메모리 용량을 초과하였습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            else
            {
                try
                {
                    // 비교문 요소값 추출
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        // Each cell gets its own try, so a parse failure can report and scroll to
                        // the exact cell.
                        int x = 0;
                        while (x < Grid_x_Count)
                        {
                            try
                            {
                                if (Grid_State[y, x] == "NO" || Grid_State[y, x] == "NOyLine"
                                    || Grid_State[y, x] == "NC" || Grid_State[y, x] == "NCyLine")
                                {
                                    // A result longer than one element means an operator was
                                    // found. SplitComp then returns three elements: the comparison
                                    // code, the left operand and the right operand.
                                    string[] s = SplitComp(y, x);
                                    if (s.Length > 1)
                                    {
                                        Grid_Comp[y, x] = s[0]; // 비교식
                                        Grid_Comp1[y, x] = s[1]; // 비교되는 첫번째 요소
                                        Grid_Comp2[y, x] = s[2]; // 비교되는 두번째 요소
                                    }
                                    else if (Grid_Comp[y, x] != "")
                                    {
                                        // Stale comparison data is cleared, so the later checks
                                        // see an empty Grid_Comp for cells that are no longer
                                        // comparisons.
                                        Grid_Comp[y, x] = "";
                                        Grid_Comp1[y, x] = "";
                                        Grid_Comp2[y, x] = "";
                                    }
                                }
                                else if (Grid_Comp[y, x] != "")
                                {
                                    Grid_Comp[y, x] = "";
                                    Grid_Comp1[y, x] = "";
                                    Grid_Comp2[y, x] = "";
                                }
                            }
                            catch
                            {
                                // 수식문 에러 처리
                                System.Windows.Forms.MessageBox.Show(this.MsgLadderFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // The failing cell is scrolled into view and selected before the
                                // check stops.
                                ScreenMove(y, x);
                                return false;
                            }
                            x++;
                        }
                    }
                }
                catch { return false; }
                // 사용하는지 체크
                for (int y = 0; y <= Grid_End; y++)
                {
                    for (int x = 0; x < Grid_x_Count; x++)
                    {
                        // IsUse[y, x] is read right after Point_Name_Change runs in CHECK mode. A
                        // false entry fails the whole check.
                        Point_Name_Change(y, x, "CHECK");
                        if (IsUse[y, x] == false)// 사용할 수 없는 요소이면 오류
                        {
                            if (DisplayMsg)
                            {
                                MetroMessageBox.Show(this, "\r\n" + this.MsgLadderFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ScreenMove(y, x);
                            }                                    
                                return false;
                        }
                        // The StartsWith tests cover the yLine variants too. Only plain contacts
                        // without a comparison reach the name check below.
                        if ((Grid_State[y, x].StartsWith("NO") || Grid_State[y, x].StartsWith("NC"))
                            && Grid_Comp[y, x] == "")
                        { // 비교식이 없으면서 T C 로 시작할 때 선언되지 않으면 오류
                            if (!(Grid_Name[y, x].ToUpper() == "TRUE" || Grid_Name[y, x].ToUpper() == "FALES"))
                            {
                                // Every such contact name must have been declared by a timer or
                                // counter block in the memory scan, which adds # plus the name.
                                // This includes any name beginning with T or C, such as TEMP, not
                                // only numbered ones. For example, a contact T5 passes only if a
                                // timer named T5 exists.
                                if (Grid_Name[y, x].ToUpper().StartsWith("T") || Grid_Name[y, x].ToUpper().StartsWith("C")
                                    || Grid_Name[y, x].ToUpper().StartsWith("BT") || Grid_Name[y, x].ToUpper().StartsWith("BC") || Grid_Name[y, x].ToUpper().StartsWith("DT") || Grid_Name[y, x].ToUpper().StartsWith("DC"))
                                {
                                    // The name is upper-cased but not trimmed here, while the
                                    // memory list entries were trimmed.
                                    if (!UserBitMem.Contains("#" + Grid_Name[y, x].ToUpper()))
                                    {
                                        if (DisplayMsg)
                                        {
                                            MetroMessageBox.Show(this, "\r\n" + MsgLadderFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            ScreenMove(y, x);
                                        }
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                return true; // 에러없이 검사가 끝남.
            }
            #endregion
        }
        /// <summary>
        /// Finds the first operator in Grid_Name[y, x], trying them in a fixed order. For an NO
        /// contact it returns that operator's comparison code; for any other state it returns the
        /// negated code. Two-character operators are tried before their one-character parts: if
        /// &gt; were tried first, A&gt;=B would split into A and =B.
        /// </summary>
        private string[] SplitComp(int y, int x)
        {
            string[] s;
            #region if <문자열 파싱>
            string I = "";
            s = Grid_Name[y, x].Split(new string[] { ">=" }, StringSplitOptions.None);
            if (s.Length > 1)
            {
                // Codes for NO and NC contacts come in negated pairs: >= and <, <= and >, equal
                // and not equal. Example: an NC contact D1 >= 10 returns LO_I, D1, 10.
                if (Grid_State[y, x].StartsWith("NO")) I = "HE_I";
                else I = "LO_I";
            }
            else
            {
                s = Grid_Name[y, x].Split(new string[] { "=>" }, StringSplitOptions.None);
                if (s.Length > 1)
                {
                    if (Grid_State[y, x].StartsWith("NO")) I = "HE_I";
                    else I = "LO_I";
                }
                else
                {
                    s = Grid_Name[y, x].Split(new string[] { "<=" }, StringSplitOptions.None);
                    if (s.Length > 1)
                    {
                        if (Grid_State[y, x].StartsWith("NO")) I = "LE_I";
                        else I = "HI_I";
                    }
                    else
                    {
                        s = Grid_Name[y, x].Split(new string[] { "=<" }, StringSplitOptions.None);
                        if (s.Length > 1)
                        {
                            if (Grid_State[y, x].StartsWith("NO")) I = "LE_I";
                            else I = "HI_I";
                        }
                        else
                        {
                            s = Grid_Name[y, x].Split(new string[] { "!=" }, StringSplitOptions.None);
                            if (s.Length > 1)
                            {
                                if (Grid_State[y, x].StartsWith("NO")) I = "NE_I";
                                else I = "EQ_I";
                            }
                            else
                            {
                                s = Grid_Name[y, x].Split(new string[] { "<>" }, StringSplitOptions.None);
                                if (s.Length > 1)
                                {
                                    if (Grid_State[y, x].StartsWith("NO")) I = "NE_I";
                                    else I = "EQ_I";
                                }
                                else
                                {
                                    s = Grid_Name[y, x].Split(new string[] { "==" }, StringSplitOptions.None);
                                    if (s.Length > 1)
                                    {
                                        if (Grid_State[y, x].StartsWith("NO")) I = "EQ_I";
                                        else I = "NE_I";
                                    }
                                    else
                                    {
                                        s = Grid_Name[y, x].Split(new string[] { "=" }, StringSplitOptions.None);
                                        if (s.Length > 1)
                                        {
                                            if (Grid_State[y, x].StartsWith("NO")) I = "EQ_I";
                                            else I = "NE_I";
                                        }
                                        else
                                        {
                                            s = Grid_Name[y, x].Split(new string[] { ">" }, StringSplitOptions.None);
                                            if (s.Length > 1)
                                            {
                                                if (Grid_State[y, x].StartsWith("NO")) I = "HI_I";
                                                else I = "LE_I";
                                            }
                                            else
                                            {
                                                s = Grid_Name[y, x].Split(new string[] { "<" }, StringSplitOptions.None);
                                                if (s.Length > 1)
                                                {
                                                    if (Grid_State[y, x].StartsWith("NO")) I = "LO_I";
                                                    else I = "HE_I";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion if <문자열 파싱>
            // Only the first two split parts are used, so text after a second copy of the operator
            // is dropped. With no operator found, a one-element array is returned, which callers
            // test through its length.
            if (I != "")
            {
                s[0] = SymbolToName(s[0]);
                s[1] = SymbolToName(s[1]);
                return new string[] { I, s[0].TrimStart(' ').TrimEnd(' '), s[1].TrimStart(' ').TrimEnd(' ') };
            }
            else return new string[] { "" };
        }
        /// <summary>
        /// Replaces a symbol with its address. Symbol and Symbol_Address are read as parallel lists
        /// with the same index. The match ignores case and surrounding spaces.
        /// </summary>
        private string SymbolToName(string _symbol)
        { 
            string c = _symbol;
            _symbol = _symbol.ToUpper().TrimStart(' ').TrimEnd(' ');
            for (int i = 0; i < Symbol.Count; i++)
            {
                // The first match wins if a symbol occurs more than once.
                if (Symbol[i].ToUpper() == _symbol) return Symbol_Address[i];
            }
            // When nothing matches, the original input comes back untrimmed, and SplitComp trims
            // it.
            return c;
        }
    }
}
