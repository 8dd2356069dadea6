/*
 * Checks and translates the operand written in one cell of a grid of contacts, coils, lines and
 * function blocks, held in the shared arrays Grid_State, Grid_Name and Grid_Comp.
 * Point_Name_Change first normalizes the cell name, may pass it through Time2ms, and classifies it
 * with TypeCheck. It then branches on State: "CHECK" sets IsUse for the cell, and sometimes for a
 * neighbour, by matching the type against pin markers in adjacent cells and against limits per
 * device name. "Compile" fills Load_CMD, Byte_Name0 to Byte_Name3, nByte, nBit and Data_Adr with a
 * constant or a memory address. Results live in shared fields, so they must be read before the
 * next call overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;


namespace TelvaRia
{
    partial class Form1
     {
        #region Point_Name_Change(int y, int x, string State)
        /// <summary>
        /// Returns the normalized name, or an empty string on every early exit. A function header
        /// cell always returns an empty string. Any State other than "CHECK" or "Compile" still
        /// runs the preparation and TypeCheck below, matches no case, and returns the name
        /// unchanged by either branch.
        /// </summary>
        public string Point_Name_Change(int y, int x, string State)
        {  
            String CheckName = null;
            // Clears the byte names, the load command and the bit number left by a previous call,
            // so an earlier cell's address cannot leak into this one. nByte, Data_Adr and Num are
            // not reset here. They keep their old values until some branch below assigns them, and
            // for BIT or BYTE operands Byte_Name1 to Byte_Name3 stay null.
            Byte_Name0 = null; Byte_Name1 = null; Byte_Name2 = null; Byte_Name3 = null; Load_CMD = null; nBit = null;
            // IsNum and IsType are reset because TypeCheck below is skipped for an empty name. An
            // empty cell therefore reaches the CHECK branches with IsType "" and IsNum false
            // instead of the values left by the previous cell.
            IsNum = false;
            IsType = "";
            // Function header cells hold the instruction itself, not an operand, so only the
            // instruction is checked here and nothing is translated.
            if(Grid_State[y,x].StartsWith("[Fn]"))
            {
                // MnemonicFn returning an empty string, or throwing, marks the header unused.
                // Outside CHECK mode IsUse is left as it was and the caller only gets the empty
                // return.
                if (State == "CHECK")
                {
                    try { IsUse[y, x] = MnemonicFn(y, x) != ""; }
                    catch { IsUse[y, x] = false; }
                }
                return "";
            }
            else
            {
                // Upper-cases the name and trims spaces at both ends, so the prefix tests and list
                // lookups below are case-insensitive. Grid_Name itself is not changed, so later
                // checks that read Grid_Name directly still see the original text and case.
                CheckName = Grid_Name[y, x].ToUpper().TrimStart(' ').TrimEnd(' ');
                // TRUE and FALSE are excluded because TRUE starts with T and would otherwise
                // receive the '#' prefix below.
                if (CheckName != "TRUE" && CheckName != "FALSE")
                {
                    if ((Grid_State[y, x].StartsWith("NO") || Grid_State[y, x].StartsWith("NC")) && // 일반 접점이면서
                        Grid_Comp[y, x] == "")                                   // 비교 접점이 아니면
                    {
                        // On a plain NO or NC contact, a name starting with T, C, BT, BC, DT or DC
                        // gets a leading '#'. The three tests run in order and each sees the
                        // result of the one before, so a name is prefixed at most once. T5 becomes
                        // #T5. BT3 fails the first test, matches the second and becomes #BT3, and
                        // the third test then no longer matches. The '#' exempts the name from the
                        // Usepin lookup in CHECK, and in Compile it sends a BIT operand to the
                        // UserBitMem table.
                        if (CheckName.StartsWith("T") || CheckName.StartsWith("C")) CheckName = "#" + CheckName;
                        if (CheckName.StartsWith("BT") || CheckName.StartsWith("BC")) CheckName = "#" + CheckName;
                        if (CheckName.StartsWith("DT") || CheckName.StartsWith("DC")) CheckName = "#" + CheckName;
                    }
                }
                #region Function 명령어 중 Constant로 입력하는 값이나 Run 중 출력 값 등 시간 값
                // Two layouts hold a time value, and in both the name is replaced by the result of
                // Time2ms. The first is an FnLine cell two columns right of a TON, TOFF, TPL or
                // TMON function header. The second is a cell whose right neighbour is the PT pin
                // of a TON, TOF, TPL or TPE block. TypeCheck and Compile then work on the
                // converted text. Any exception, for example reading x + 1 in the last column, is
                // swallowed and the name stays unconverted.
                try
                {
                    // The x > 1 test keeps the x - 2 read inside the grid. For x of 0 or 1 this
                    // condition is false and the PT test on the right neighbour runs instead.
                    if (x > 1 && Grid_State[y, x].StartsWith("FnLine") && // 기능 글번호 영역 이면서
                        (Grid_State[y, x - 2].StartsWith("[Fn]TON") ||    // 명령어가 TON, TOFF, TPL, TMON 일 때
                         Grid_State[y, x - 2].StartsWith("[Fn]TOFF") ||
                         Grid_State[y, x - 2].StartsWith("[Fn]TPL") ||
                         Grid_State[y, x - 2].StartsWith("[Fn]TMON")))
                    {
                        CheckName = Time2ms(CheckName);
                    }
                    else if (Grid_State[y, x + 1].StartsWith("[TON]PT") ||    // 명령어가 TON, TOFF, TPL, TPE 일 때
                         Grid_State[y, x + 1].StartsWith("[TOF]PT") ||
                         Grid_State[y, x + 1].StartsWith("[TPL]PT") ||
                         Grid_State[y, x + 1].StartsWith("[TPE]PT"))
                    {
                        CheckName = Time2ms(CheckName);
                    }
                }
                catch { }
                #endregion
                #region 단어 분석
                try
                {
                    // An empty cell skips TypeCheck and is not rejected here. It keeps IsType ""
                    // and IsNum false, and the CHECK branches for empty names decide it later.
                    if (Grid_Name[y, x] != "")
                    {
                        // TypeCheck classifies the name after any '#' prefix or time conversion
                        // and sets IsType. IsNum and Num are read by many branches below, and this
                        // method assigns neither of them anywhere before those reads. Their values
                        // therefore come from this call, or from the reset above for IsNum.
                        TypeCheck(y, x, CheckName);
                        // An empty IsType means the name fits no known form. The cell is marked
                        // unused and the method stops in either mode, so Compile produces no
                        // address for such a name.
                        if (IsType == "")
                        {
                            IsUse[y, x] = false;
                            return "";
                        }   // 문법에 맞지 않는 것 (체크문제아님)
                    }
                }
                catch { MessageBox.Show("접점명 분석중 문제가 발생하였습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error); IsUse[y, x] = false; return ""; }
                #endregion
                // Both modes share the preparation above. CHECK only writes IsUse and returns
                // either "" or, when it leaves through break, CheckName. Compile writes the
                // address fields and always returns CheckName.
                switch (State)
                {
                    #region CHECK
                    case "CHECK":
                        #region 체크
                        try  
                        {

                            #region [ 정상적인 명령어 체크 ]
                            // BitPosFind says column x + 1 exists and BitPosLine says column x - 1
                            // exists. Several branches test these before reading a pin marker in a
                            // neighbouring column. Branches that read a neighbour without them
                            // rely on the catch at the end of CHECK, which turns an out-of-range
                            // index into IsUse false.
                            bool BitPosFind = false, BitPosLine = false;
                            // IsUse starts false. Any branch below that matches nothing, such as a
                            // device name that is not listed, therefore leaves the cell marked
                            // unused without an explicit assignment.
                            IsUse[y, x] = false;
                            #region if (x < Grid_x_Count -1)
                            if (x < Grid_x_Count - 1)
                            {
                                BitPosFind = true;
                            }
                            if (x != 0)
                            {
                                BitPosLine = true;
                            }
                            #endregion
                            // Blank cells and horizontal or vertical line cells normally take no
                            // operand and are marked unused. A name starting with // is accepted,
                            // unless the right neighbour has a '#' pin or the left neighbour a '$'
                            // pin. Only the accepting path returns here; the rejecting outcomes
                            // fall through to the checks below, which may still set IsUse again.
                            if(Grid_State[y,x] == "" ||
                               Grid_State[y,x].Contains("xLine") ||
                               Grid_State[y,x] == "yLine")
                            {
                                if(Grid_Name[y,x].StartsWith("//"))
                                {
                                    if(Grid_State[y,x+1].Contains("#"))
                                        IsUse[y,x] = false;
                                    else if(x > 0 && Grid_State[y,x-1].Contains("$"))
                                        IsUse[y,x] = false;
                                    else
                                    {
                                        // Returning here keeps the accepted // cell from being
                                        // re-evaluated by the type checks further down, which
                                        // would reject text of this form.
                                        IsUse[y,x] = true;
                                        return "";
                                    }
                                }
                                else
                                    IsUse[y,x] = false;
                            }
                            #region 기능 명령어로 시작 하는 게 있다면
                            if (Grid_State[y, x].StartsWith("[Fn]"))
                            {
                                if (MnemonicFn(y,x) != "")    // 기능 명령의 전체 적인 구분
                                {
                                    IsUse[y, x] = true;
                                }
                                else
                                {
                                    IsUse[y, x] = false;
                                }
                                return "";
                           }
                            #endregion
                            else if (Grid_State[y, x].StartsWith("FnLine"))
                            {
                                #region PWM 출력
                                // For an FnLine cell, the function header is looked up one or two
                                // columns to the left, and the branches below pick the block from
                                // it. If x is 0, the x - 1 read throws and the catch marks the
                                // cell unused. For the PWM family of headers, a numeric operand
                                // must be an allowed channel for the device and a named operand
                                // must have IsType BYTE.
                                if (Grid_State[y, x - 1].StartsWith("[Fn]PWM") ||
                                    Grid_State[y, x - 1].StartsWith("[Fn]POFF") ||
                                    Grid_State[y, x - 1].StartsWith("[Fn]FPWM") ||
                                    Grid_State[y, x - 1].StartsWith("[Fn]NPWM"))
                                {
                                    // The allowed channels for this device are 0, 1, 3 and 4, so
                                    // channel 2 is rejected even though it lies inside that range.
                                    if (DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)           // 입력 값이 숫자이면
                                        {
                                            if (Num == 0 || Num == 1 || Num == 3 || Num == 4)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                        {
                                            if (IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else if (DeviceName == "MPS-8A8R")
                                    {
                                        if (IsNum)           // 입력 값이 숫자이면
                                        {
                                            // This device accepts any channel from 0 to 5
                                            // inclusive, for example 5 passes and 6 fails.
                                            if (Num >= 0 && Num <= 5)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                        {
                                            if (IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else if (CPU_Name == "MP100")
                                    {
                                        // For devices matched only by CPU_Name, a channel must be
                                        // in 0 to 5 and also enabled in UsePWM. The range test
                                        // runs first, so UsePWM is only ever indexed with 0 to 5.
                                        if (IsNum)           // 입력 값이 숫자이면
                                        {
                                            if (Num >= 0 && Num <= 5)
                                            {
                                                if (UsePWM[Num])
                                                    IsUse[y, x] = true;
                                                else
                                                    IsUse[y, x] = false;
                                            }
                                            else
                                            {
                                                IsUse[y, x] = false;
                                            }
                                        }
                                        else
                                        {
                                            if (IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }

                                    // Returns whether or not a device matched, so a PWM operand on
                                    // an unlisted device ends unused.
                                    return "";
                                }
                                #endregion
                                #region HCNT
                                else if (Grid_State[y, x - 1].StartsWith("[Fn]HCNT"))
                                {
                                    // HCNT operands are accepted on two device names only. A
                                    // numeric channel there must be below 2. A named operand is
                                    // accepted without any type test.
                                    if (DeviceName == "MPS-8A8R" || DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 2)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region ADC
                                else if (Grid_State[y, x - 1].Contains("[Fn]ADC") || Grid_State[y, x - 1].Contains("[Fn]ADC2"))
                                {
                                    // Both ADC and ADC2 headers reach this branch, and they share
                                    // the same limits. Three device names allow channels below 4,
                                    // one allows channels below 8, and named operands pass on all
                                    // four. Any other device rejects the cell.
                                    if (DeviceName == "MPS-16A8R(T)" || DeviceName == "MPS-16A8R8T" || DeviceName == "MPS-8A8R")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 4)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-8A4R(T)")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 8)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;

                                    }
                                    else
                                    {
                                        IsUse[y, x] = false;
                                    }
                                    return "";
                                }
                                #endregion
                                #region NTEMP
                                else if (Grid_State[y, x - 1].Contains("[Fn]NTEMP"))
                                {
                                    // NTEMP limits depend on the device name: below 2 for one
                                    // device, below 4 for two, and below 8 for one. Named operands
                                    // pass on any listed device, and unlisted devices reject the
                                    // cell.
                                    if (DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 2)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-16A8R(T)" || DeviceName == "MPS-8A8R")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 4)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-8A4R(T)")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 8)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region DAC
                                else if (Grid_State[y, x - 1].Contains("[Fn]DAC"))
                                {
                                    // Only one device name accepts a DAC operand. On that device a
                                    // numeric channel must be 0 or 1.
                                    if (DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 2)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region Ethernet Read
                                else if (x > 1 && Grid_State[y, x - 2].Contains("[Fn]CGET"))
                                {
                                    // The operand two columns right of a CGET header is either a
                                    // number below 8 or any named operand. No device test applies
                                    // here.
                                    if (IsNum)
                                    {
                                        if (Num < 8)
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else
                                        IsUse[y, x] = true;
                                    return "";
                                }
                                #endregion
                                #region Counter Value
                                else if (x > 0 && Grid_State[y, x - 1].Contains("[Fn]FINI"))
                                {
                                    // This FINI branch, with the header one column to the left,
                                    // and the next one, with the header two columns to the left,
                                    // apply the same test. Only numeric operands are accepted. One
                                    // device allows channels 0, 1, 3 and 4. The others get an
                                    // exclusive upper bound of 8, 4 or 6, so on the device with 6
                                    // the value 5 passes and 6 fails. An unlisted device returns
                                    // with the cell unused.
                                    if (IsNum)
                                    {
                                        // HcntLimit keeps its initial 0 only on the path for the
                                        // first device, where it is never compared.
                                        uint HcntLimit = 0;
                                        if (DeviceName == "MPS-16A8R8T")
                                        {
                                            if (Num == 0 || Num == 1 || Num == 3 || Num == 4)
                                                IsUse[y, x] = true;
                                            else
                                            {
                                                IsUse[y, x] = false;
                                                return "";
                                            }
                                        }
                                        else
                                        {
                                            if (DeviceName == "MPS-8A4R(T)") HcntLimit = 8;
                                            else if (DeviceName == "MPS-16A8R(T)") HcntLimit = 4;
                                            else if (DeviceName == "MPS-8A8R") HcntLimit = 6;
                                            else
                                            {
                                                IsUse[y, x] = false;
                                                return "";
                                            }
                                            if (Num < HcntLimit)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                else if (x > 1 && Grid_State[y, x - 2].Contains("[Fn]FINI"))
                                {
                                    // Same rules as the FINI branch just above, for an operand two
                                    // columns right of the header. x > 1 keeps the x - 2 read
                                    // inside the grid.
                                    if (IsNum)
                                    {
                                        uint HcntLimit = 0;
                                        if (DeviceName == "MPS-16A8R8T")
                                        {
                                            if (Num == 0 || Num == 1 || Num == 3 || Num == 4)
                                                IsUse[y, x] = true;
                                            else
                                            {
                                                IsUse[y, x] = false;
                                                return "";
                                            }
                                        }
                                        else
                                        {
                                            if (DeviceName == "MPS-8A4R(T)") HcntLimit = 8;
                                            else if (DeviceName == "MPS-16A8R(T)") HcntLimit = 4;
                                            else if (DeviceName == "MPS-8A8R") HcntLimit = 6;
                                            else
                                            {
                                                IsUse[y, x] = false;
                                                return "";
                                            }
                                            if (Num < HcntLimit)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region TON TOF TPL TMON
                                else if (Grid_State[y, x - 1].StartsWith("[Fn]TON") || Grid_State[y, x - 1].Contains("[Fn]TOFF") ||
                                         Grid_State[y, x - 1].Contains("[Fn]TPL") || Grid_State[y, x - 1].Contains("[Fn]TMON"))
                                {
                                    // For a TON, TOFF, TPL or TMON header, this operand and the
                                    // one in the next column are checked together. This cell's
                                    // type is copied into _TimePulse first, because WhatType
                                    // overwrites IsType with the type of the next cell.
                                    string _TimePulse = IsType;
                                    
                                    WhatType(y,x+1);
                                    // The next cell may be as wide as this one or narrower. A WORD
                                    // here accepts BYTE or WORD there, so a DWORD in the next cell
                                    // fails. On success both cells are marked used. On failure
                                    // only this cell is set false, and the next cell keeps
                                    // whatever IsUse it had.
                                    if (_TimePulse == "BYTE")
                                    {
                                        if (IsType == "BYTE")
                                        {
                                            IsUse[y, x] = true;
                                            IsUse[y, x + 1] = true;
                                            
                                        }
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (_TimePulse == "WORD")
                                    {
                                        if (IsType == "BYTE" || IsType == "WORD")
                                        {
                                            IsUse[y, x] = true;
                                            IsUse[y, x + 1] = true;
                                        }
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (_TimePulse == "DWORD")
                                    {
                                        if (IsType == "BYTE" || IsType == "WORD" || IsType == "DWORD")
                                        {
                                            IsUse[y, x] = true;
                                            IsUse[y, x + 1] = true;
                                        }
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region Output_Customized Output
                                else if (x > 1 && Grid_State[y, x - 2].Contains("[Fn]CPUT"))
                                {
                                    // A numeric operand here must be below 8, and a named operand
                                    // is accepted. This branch does not return, so the checks
                                    // further down still run and may change IsUse.
                                    if (IsNum)
                                    {
                                        if (Num < 8)
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else
                                        IsUse[y, x] = true;
                                }
                                else if (x > 2 && Grid_State[y, x - 3].Contains("[Fn]CPUT"))
                                {
                                    // The operand three columns right of a CPUT header must be a
                                    // comma-separated list with exactly 8 entries. Each entry is a
                                    // hex byte, a decimal byte or a name. A numeric entry above 31
                                    // rejects the whole cell. For example, an entry 0x1F is 31 and
                                    // passes, while 0x20 is 32 and fails.
                                    string[] Temp = Grid_Name[y, x].Split(',');
                                    if (Temp.Length == 8)
                                    {
                                        IsUse[y, x] = true;
                                        for (int i = 0; i < 8; i++)
                                        {
                                            byte get = 0;
                                            if (Temp[i].ToUpper().StartsWith("0X") ||
                                                Temp[i].ToUpper().StartsWith("16#"))
                                            {
                                                // A hex prefix starting with 0 is 0x and two
                                                // characters long. Otherwise it is 16#, which is
                                                // three characters long. The prefix is removed
                                                // before parsing the digits.
                                                if (Temp[i].ToUpper().StartsWith("0"))
                                                    Temp[i] = Temp[i].Remove(0, 2);
                                                else
                                                    Temp[i] = Temp[i].Remove(0, 3);
                                                // A hex entry whose digits do not parse as a byte is
                                                // neither range-checked nor looked up in Usepin, so
                                                // it does not reject the cell.
                                                if (byte.TryParse(Temp[i], NumberStyles.HexNumber, null, out get))
                                                {
                                                    if (get > 31)
                                                    {
                                                        IsUse[y, x] = false;
                                                        return "";
                                                    }
                                                }
                                            }
                                            else if (byte.TryParse(Temp[i], out get))
                                            {
                                                if (get > 31)
                                                {
                                                    IsUse[y, x] = false;
                                                    return "";
                                                }
                                            }
                                            else
                                            {
                                                Temp[i] = Temp[i].ToUpper();
                                                bool isHere = false;
                                                // Usepin is scanned with exact, case-sensitive
                                                // comparison against the upper-cased entry. A name
                                                // matches only if the list holds its upper-case
                                                // form.
                                                for (int q = 0; q < Usepin.Count; q++)
                                                {
                                                    if (Usepin[q] == Temp[i])
                                                    { isHere = true; break; }
                                                }
                                                if (!isHere)
                                                {
                                                    IsUse[y, x] = false;
                                                    return "";
                                                }
                                            }
                                        }
                                    }
                                    else IsUse[y, x] = false;
                                    return "";
                                }
                                else if (Grid_State[y, x].Contains("FnLine%(S)"))
                                {
                                    // An FnLine cell whose state contains %(S) is accepted without
                                    // any look at its content.
                                    IsUse[y, x] = true;
                                    return "";
                                }
                                #endregion
                            }
                            #region Name이 있으면서 ↗ ↘ 이 붙은 명령어
                            else if (Grid_State[y, x] != "" && Grid_State[y, x] != "yLine")
                            {
                                // A cell that has its own element, anything other than blank or a
                                // vertical line, is rejected if its right neighbour carries a '#'
                                // pin or its left neighbour a '$' pin. Checking stops at once in
                                // that case.
                                if(BitPosFind && Grid_State[y,x+1].Contains("#"))
                                {
                                    IsUse[y, x] = false;
                                    return "";
                                }
                                else if (BitPosLine && Grid_State[y, x - 1].Contains("$"))
                                {
                                    IsUse[y, x] = false;
                                    return "";
                                }
                            }
                            #endregion
                            #region PWM 출력 SPWM 출력의 경우
                            // The checks in this block depend on the pin to the right, and
                            // BitPosFind keeps x + 1 inside the grid. Each matching pin applies
                            // its own limits and returns. Exceptions are the KTEMP pin and an SPWM
                            // pin that is neither STAF nor MAXF, which fall through to the #(S)
                            // test at the end of the block.
                            if (BitPosFind)
                            {
                                // Same channel rules as the PWM function-header branch, applied
                                // when the right neighbour is the CH pin of a PWM, POF, FPWM, NPWM
                                // or SPWM block.
                                if (Grid_State[y, x + 1].Contains("[PWM]CH") || Grid_State[y, x + 1].Contains("[POF]CH") ||
                                   Grid_State[y, x + 1].Contains("[FPWM]CH") || Grid_State[y, x + 1].Contains("[NPWM]CH") ||
                                   Grid_State[y, x + 1].Contains("[SPWM]CH"))
                                {
                                    if (DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)           // 입력 값이 숫자이면
                                        {
                                            if (Num == 0 || Num == 1 || Num == 3 || Num == 4)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                        {
                                            if (IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else if (DeviceName == "MPS-8A8R")
                                    {
                                        if (IsNum)           // 입력 값이 숫자이면
                                        {
                                            if (Num >= 0 && Num <= 5)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                        {
                                            if (IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else if (CPU_Name == "MP100")
                                    {
                                        if (IsNum)           // 입력 값이 숫자이면
                                        {
                                            if (Num >= 0 && Num <= 5)
                                            {
                                                if (UsePWM[Num])
                                                    IsUse[y, x] = true;
                                                else
                                                    IsUse[y, x] = false;
                                            }
                                            else
                                            {
                                                IsUse[y, x] = false;
                                            }
                                        }
                                        else
                                        {
                                            if (IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    
                                    return "";
                                }
                                #region SPWM 출력의 경우 20000 이상은 반드시 숫자로 입력
                                else if (Grid_State[y, x + 1].Contains("[SPWM]") && IsNum)
                                {
                                    // For other SPWM pins holding a number, the STAF value and the
                                    // MAXF value in the same column two rows away are checked as a
                                    // pair. The start value must be strictly less than the
                                    // maximum, and this cell's value must not exceed Limit.
                                    int Limit = 20000;
                                    if (Grid_State[y, x + 1].Contains("STAF"))
                                    {
                                        // The recursive Compile call below overwrites IsNum, Num,
                                        // IsType and the address fields with those of the other
                                        // cell. This cell's Num and IsType must therefore be saved
                                        // first.
                                        int _Num = Num;
                                        string _IsType = IsType;
                                        // Runs the shared preparation and TypeCheck on the cell
                                        // two rows down so its Num and IsNum can be read. If that
                                        // row lies outside the arrays, the call throws and the
                                        // catch at the end of CHECK marks this cell unused.
                                        Point_Name_Change(y + 2, x, "Compile");
                                        if (IsNum && (_IsType == "BYTE" || _IsType == "WORD"))
                                        {
                                            int _WordNum = Num;
                                            // With STAF 100 and a MAXF of 500 two rows down, 100 <
                                            // 500 and 100 ≤ 20000, so both cells pass. With STAF
                                            // 600, or STAF equal to MAXF, this cell is rejected.
                                            if (_Num >= _WordNum || (_Num > Limit))
                                            {
                                                IsUse[y, x] = false;
                                            }
                                            else
                                            {
                                                IsUse[y, x] = true;
                                                // The other cell is marked used only when its own
                                                // value is within Limit. Otherwise it keeps whatever
                                                // IsUse it had.
                                                if(Num <= Limit) IsUse[y + 2, x] = true;
                                            }
                                        }
                                        else if (_IsType == "BYTE" || _IsType == "WORD")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                        return "";
                                    }
                                    else if (Grid_State[y, x + 1].Contains("MAXF"))
                                    {
                                        int _Num = Num;
                                        string _IsType = IsType;
                                        // Mirror of the STAF case, reading the STAF cell two rows
                                        // up. This MAXF value must be strictly greater than that
                                        // STAF value and not above Limit. A MAXF of 500 over a
                                        // STAF of 100 passes, and a MAXF of 100 over a STAF of 100
                                        // fails.
                                        Point_Name_Change(y - 2, x, "Compile");
                                        if (IsNum && (_IsType == "BYTE" || _IsType == "WORD"))
                                        {
                                            int _WordNum = Num;
                                            if (_Num <= _WordNum || (_Num > Limit))
                                            {
                                                IsUse[y, x] = false;
                                            }
                                            else
                                            {
                                                IsUse[y, x] = true;
                                                if (Num <= Limit) IsUse[y - 2, x] = true;
                                            }
                                        }
                                        else if (_IsType == "BYTE" || _IsType == "WORD")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;

                                        return "";
                                    }
                                }
                                #endregion
                                #region HCNT
                                else if (Grid_State[y, x + 1].Contains("[HCNT]CH"))
                                {
                                    // HCNT channel pin: same limits as the HCNT function-header
                                    // branch above. Two device names are allowed, with numeric
                                    // channels below 2.
                                    if (DeviceName == "MPS-8A8R" || DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 2)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region ADC
                                else if (Grid_State[y, x + 1].Contains("[ADC]CH") || Grid_State[y, x + 1].Contains("[ADC2]CH"))
                                {
                                    // ADC pin check, which covers more device names than the
                                    // header version. Two names allow channels below 8, one allows
                                    // channels below 3, three allow channels below 4, and one
                                    // allows channels below 8. A device matched by none still
                                    // returns, with IsUse left false from the start of CHECK.
                                    if (DeviceName == "MP100" || DeviceName == "MP-DIDO8")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 8)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPA-8RA")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 3)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-16A8R(T)" || DeviceName == "MPS-16A8R8T" || DeviceName == "MPS-8A8R")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 4)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-8A4R(T)")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 8)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;

                                    }
                                    return "";
                                }
                                #endregion
                                #region NTEMP
                                else if (Grid_State[y, x + 1].Contains("[NTEMP]CH"))
                                {
                                    // NTEMP channel pin, with the same limits per device as the
                                    // NTEMP header branch above.
                                    if (DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 2)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-16A8R(T)" || DeviceName == "MPS-8A8R")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 4)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else if (DeviceName == "MPS-8A4R(T)")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 8)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region DAC
                                else if (Grid_State[y, x + 1].Contains("[DAC]CH"))
                                {
                                    // DAC channel pin: only one device name is allowed, with
                                    // numeric channels 0 and 1.
                                    if (DeviceName == "MPS-16A8R8T")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 2)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                else if (Grid_State[y, x + 1].Contains("[KTEMP]CH"))
                                {
                                    // Only one device name accepts a KTEMP channel, and a numeric
                                    // channel must be 0. No return follows, so the #(S) test below
                                    // still runs for this pin.
                                    if (DeviceName == "MPA-8RA")
                                    {
                                        if (IsNum)
                                        {
                                            if (Num < 1)
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                        else
                                            IsUse[y, x] = true;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                }
                                #region TON TOF TPL TPE
                                else if (Grid_State[y, x + 1].Contains("[TON]PT") ||    // 명령어가 TON, TOFF, TPL, TPE 일 때
                                         Grid_State[y, x + 1].Contains("[TOF]PT") ||
                                         Grid_State[y, x + 1].Contains("[TPL]PT") ||
                                         Grid_State[y, x + 1].Contains("[TPE]PT"))
                                {
                                    // When the right neighbour is the PT pin of a TON, TOF, TPL or
                                    // TPE block, this cell's type is compared with the cell one
                                    // row up in the next column. This cell's type is saved in
                                    // _TimePulse because WhatType replaces IsType. If y is 0, the
                                    // y - 1 read throws and the catch rejects the cell.
                                    string _TimePulse = IsType;
                                    WhatType(y - 1, x + 1);
                                    // A BYTE here always passes. A WORD passes unless the upper
                                    // cell is BYTE. A DWORD passes only when the upper cell is
                                    // DWORD or STR. The upper cell is also marked used when it has
                                    // a name and is not STR.
                                    if (_TimePulse == "BYTE")
                                    {
                                        IsUse[y, x] = true;    // PT 상수인 경우
                                        if (Grid_Name[y - 1, x + 1] != "" && IsType != "STR")
                                            IsUse[y - 1,x+1] = true;    //PT가 숫자가 아니라 BIT, BYTE, WORD, DWORD 등인 경우
                                    }
                                    else if (_TimePulse == "WORD")
                                    {
                                        if (IsType != "BYTE")
                                        {
                                            IsUse[y, x] = true;
                                            if (Grid_Name[y - 1, x + 1] != "" && IsType != "STR")
                                                IsUse[y - 1, x + 1] = true;
                                        }
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (_TimePulse == "DWORD")
                                    {
                                        if (IsType == "DWORD" || IsType == "STR")
                                        {
                                            IsUse[y, x] = true;
                                            if (Grid_Name[y - 1, x + 1] != "" && IsType != "STR")
                                                IsUse[y - 1, x + 1] = true;
                                        }
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else
                                        IsUse[y, x] = false;
                                    return "";
                                }
                                #endregion
                                #region 숫자 형식의 ] #(S) 일 때
                                // A right pin containing #(S) accepts any operand, except the CPUT
                                // DEFINE pin. That pin needs exactly 8 comma-separated entries,
                                // each a decimal byte up to 16 or a name found in Usepin. For
                                // example, entry 16 passes and 17 rejects the whole cell.
                                if (Grid_State[y, x + 1].Contains("#(S)"))
                                {
                                    #region Output_Customized
                                    if (Grid_State[y, x + 1].Contains("[CPUT]DEFINE"))
                                    {
                                        string[] Temp = Grid_Name[y, x].Split(',');
                                        if (Temp.Length == 8)
                                        {
                                            for (int i = 0; i < 8; i++)
                                            {
                                                byte get = 0;
                                                // No hex prefix is recognised here. An entry like
                                                // 0x10 fails byte parsing and is looked up in Usepin
                                                // as the name 0X10.
                                                if (byte.TryParse(Temp[i], out get))
                                                {
                                                    if (get > 16)
                                                    {
                                                        IsUse[y, x] = false;
                                                        return "";
                                                    }
                                                }
                                                else
                                                {
                                                    Temp[i] = Temp[i].ToUpper();
                                                    bool isHere = false;
                                                    for (int q = 0; q < Usepin.Count; q++)
                                                    {
                                                        if (Usepin[q] == Temp[i])
                                                        { isHere = true; break; }
                                                    }
                                                    if (!isHere)
                                                    {
                                                        IsUse[y, x] = false;
                                                        return "";
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            IsUse[y, x] = false;
                                            return "";
                                        }
                                    }
                                    #endregion
                                    // Reached for every #(S) pin other than CPUT DEFINE, and for a
                                    // DEFINE list whose eight entries all pass.
                                    IsUse[y, x] = true;
                                    return "";
                                }
                                #endregion
                            }
                            #endregion
                            #region 비교 명령어
                            // A comparison contact is split by SplitComp, and a one-element result
                            // means the split failed. Otherwise elements 1 and 2 are each run
                            // through TypeCheck, and each must type as something other than empty,
                            // STR or BIT. TypeCheck overwrites IsType and IsNum each time, which
                            // is harmless because every path here returns.
                            if (IsType == "COMP")
                            {
                                string[] CompPand = SplitComp(y, x);     // 비교 명령어 전체를 분사

                                if (CompPand.Length == 1)
                                {
                                    IsUse[y, x] = false;     // 비교 양분 분석 중 오류
                                    return "";
                                }
                                else
                                {
                                    TypeCheck(y, x, CompPand[1]);
                                    if (IsType == "" || IsType == "STR" || IsType == "BIT")
                                    {
                                        IsUse[y, x] = false;
                                        return "";
                                    }
                                    TypeCheck(y, x, CompPand[2]);
                                    if (IsType == "" || IsType == "STR" || IsType == "BIT")
                                    {
                                        IsUse[y, x] = false;
                                        return "";
                                    }

                                    IsUse[y, x] = true;
                                    return "";
                                }
                            }
                            #endregion
                            #region 명령어의 전체 적인 구분
                            else if (Grid_State[y, x].Contains("%(S)"))    // 명령어
                            {
                                #region JMP로 점프 한다면
                                // Cells whose own state contains %(S) are settled in this block. A
                                // JMP name is rejected if it starts with '_' or equals LABEL?.
                                // Otherwise it is valid only if a label with the same name,
                                // compared case-insensitively, appears after this cell. The search
                                // covers the rest of row y from column x + 1, then every column of
                                // each row below through Grid_End. A label earlier in the grid
                                // does not count.
                                if (Grid_State[y, x].StartsWith("[JMP]") || (x > 0 && Grid_State[y, x - 1].StartsWith("[Fn]JMP")))
                                {
                                    if (Grid_Name[y, x].StartsWith("_"))
                                        IsUse[y, x] = false;
                                    else if (Grid_Name[y, x] == "LABEL?")
                                        IsUse[y, x] = false;
                                    else
                                    {
                                        bool isHere = false;
                                        for (int j = y; j <= Grid_End; j++)
                                        {
                                            for (int i = 0; i < Grid_x_Count; i++)
                                            {
                                                // On the starting row, the column counter jumps to x
                                                // + 1 so the jump's own cell and everything left of
                                                // it are skipped. On later rows it starts at 0.
                                                if(j == y && i == 0) i = x + 1;
                                                // A label is recognised in two layouts: either by
                                                // its own [LABEL] state, or as the operand cell
                                                // right after a LABEL function header.
                                                if (Grid_State[j, i].StartsWith("[LABEL]") ||
                                                   (i > 0 && Grid_State[j, i - 1].StartsWith("[Fn]LABEL")))
                                                {
                                                    if (Grid_Name[y, x].ToUpper() == Grid_Name[j, i].ToUpper())
                                                    {
                                                        isHere = true;
                                                        // This break leaves only the column loop. The isHere
                                                        // test after the loop ends the row loop as well.
                                                        break;
                                                    }
                                                }
                                            }
                                            if (isHere)
                                            {
                                                break;
                                            }
                                        }
                                        if (isHere)
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                }
                                #endregion
                                #region LABEL로 점프 받는 구간
                                else if (Grid_State[y, x].StartsWith("[LABEL]") || (x > 0 && Grid_State[y, x - 1].StartsWith("[Fn]LABEL")))
                                {
                                    // A label name must be unique. The whole grid through Grid_End
                                    // is scanned, skipping this cell. In each row, the first other
                                    // label with the same name, compared case-insensitively, is
                                    // marked unused. This label is marked unused if any match was
                                    // found. With labels named A in rows 2 and 7, checking row 2
                                    // marks both unused.
                                    if (Grid_Name[y, x].StartsWith("_"))
                                        IsUse[y, x] = false;
                                    else if (Grid_Name[y, x] == "LABEL?")
                                        IsUse[y, x] = false;
                                    else
                                    {
                                        bool isHere = false;
                                        for (int j = 0; j <= Grid_End; j++)
                                        {
                                            for (int i = 0; i < Grid_x_Count; i++)
                                            {
                                                if (j == y && i == x)
                                                    continue;
                                                else if (Grid_State[j, i].StartsWith("[LABEL]") ||
                                                   (i > 0 && Grid_State[j, i - 1].StartsWith("[Fn]LABEL")))
                                                {
                                                    if (Grid_Name[y, x].ToUpper() == Grid_Name[j, i].ToUpper())
                                                    {
                                                        isHere = true;
                                                        // The duplicate is flagged here directly, so a
                                                        // single check marks both copies without waiting for
                                                        // the duplicate's own check.
                                                        IsUse[j, i] = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (isHere) IsUse[y, x] = false;
                                        else IsUse[y, x] = true;
                                    }
                                }
                                #endregion
                                // Every %(S) cell returns here. One that is neither a jump nor a
                                // label keeps IsUse false.
                                return "";
                            }
                            #endregion
                            #region 아무 것도 적지 않는 곳
                            else if (Grid_Name[y, x] == "")
                            {
                                #region ↗ ↘ 접점을 SET, RESET 하거나 OV 출력하는 경우
                                // For a cell with no name, the neighbouring pins decide first,
                                // then the cell's own state. With a '#' pin to the right, an empty
                                // cell is accepted when the pin text contains ]R, ]S or ]OV. One
                                // of the two CTUD pin texts below also gets special handling. Any
                                // other '#' pin rejects it.
                                if (BitPosFind && Grid_State[y, x + 1].Contains("#"))
                                {
                                    // These exact CTUD pin strings are compared with ==, so any
                                    // other text for those pins falls to the ]R, ]S and ]OV tests
                                    // instead.
                                    if (Grid_State[y, x + 1] == "[CTUD]CU ]EN %(B)%(W)%(D)#(BIT)" ||
                                        Grid_State[y, x + 1] == "[CTUD]CD#(BIT)")
                                    {
                                        if (Grid_State[y, x] != "")
                                        {
                                            // Walks left from this cell, skipping cells that are
                                            // exactly xLine, until something decides. A vertical
                                            // line (when y > 0) or any other element accepts, and
                                            // a blank cell rejects. Reaching past column 0 with
                                            // only horizontal lines also rejects. For states NO,
                                            // xLine, xLine with x = 2, the walk passes two xLine
                                            // cells and accepts at the NO contact.
                                            for (int i = x; i >= 0; i--)
                                            {
                                                // 아래 부분에 NO, NC 접점이 있을 수 있으니 Pass
                                                if (y > 0 && Grid_State[y, i].Contains("yLine"))
                                                {
                                                    IsUse[y, x] = true;
                                                    return "";
                                                }
                                                else if (Grid_State[y, i] == "xLine")
                                                {
                                                }    // 가로줄이면 패스하고 무조건 명령어 나옴
                                                else if (Grid_State[y, i] == "")
                                                {
                                                    IsUse[y, x] = false;
                                                    return "";
                                                }
                                                else
                                                {
                                                    IsUse[y, x] = true;
                                                    return "";
                                                }
                                            }

                                            IsUse[y, x] = false;
                                            return "";
                                        }
                                        else
                                        { IsUse[y, x] = false; }
                                    }
                                    else if (Grid_State[y, x + 1].Contains("]R") || Grid_State[y, x+1].Contains("]S"))
                                        IsUse[y, x] = true;    // SET RESET[명령어
                                    else if (Grid_State[y, x + 1].Contains("]OV"))
                                        IsUse[y, x] = true;
                                    else
                                        IsUse[y, x] = false;
                                }
                                #endregion
                                #region ↗ ↘ 접점을 읽어 들이는 경우
                                else if (BitPosLine && Grid_State[y, x - 1].Contains("$"))
                                {
                                    // With a '$' pin on the left, an empty cell is accepted when
                                    // that pin text contains ]CV, ]RDACK, ]OV or [DIV_I]IN2. Any
                                    // other '$' pin rejects it.
                                    if (Grid_State[y, x - 1].Contains("]CV"))
                                        IsUse[y, x] = true;
                                    else if (Grid_State[y, x-1].Contains("]RDACK"))
                                        IsUse[y, x] = true;
                                    else if (Grid_State[y, x - 1].Contains("]OV"))
                                        IsUse[y, x] = true;
                                    else if (Grid_State[y, x - 1].Contains("[DIV_I]IN2"))
                                        IsUse[y, x] = true;
                                    else
                                        IsUse[y, x] = false;
                                }
                                #endregion
                                #region Word 형식 인지 체크 시켜서 X 표 인지 / 나 = 이지를 구분 시키자
                                else if (Grid_State[y, x].Contains("(X)"))
                                    IsUse[y, x] = true;
                                else if (Grid_State[y,x].Contains("NO") || Grid_State[y,x].Contains("NC") ||
                                         Grid_State[y,x].Contains("Set") || Grid_State[y,x].Contains("Reset") ||
                                         Grid_State[y,x].Contains("%"))
                                    IsUse[y, x] = false;
                                else
                                    IsUse[y, x] = true;
                                #endregion
                                // Every empty-name cell returns here. When neither neighbour has a
                                // pin, the cell's own state decided. (X) is tested first and
                                // accepts, so a state holding both (X) and % passes. Then states
                                // containing NO, NC, Set, Reset or % reject, and anything else
                                // accepts.
                                return "";
                            }
                            #endregion
                            #region 이름이 있는 경우
                            else
                            {
                                // A named, non-numeric operand must already be in Usepin, unless
                                // it is TRUE or FALSE or starts with '@', '#' or '_'. Compile
                                // resolves those prefixes through SYS-style names and the user
                                // memory tables instead. A contact name that got a '#' prefix
                                // above therefore skips this lookup.
                                if (!IsNum)
                                {
                                    if (CheckName != "TRUE" && CheckName != "FALSE" && CheckName[0] != '@' && CheckName[0] != '#' && CheckName[0] != '_')
                                    {
                                        if (!Usepin.Contains(CheckName)) // 이미 설정된 것이 있는지?
                                        {
                                            IsUse[y, x] = false;
                                            return "";
                                        }
                                    }
                                    
                                    // The type must then match the slot exactly. The slot is taken
                                    // from a '#' pin on the right, else a '$' pin on the left,
                                    // else this cell's own % marker. Contacts, coils, set and
                                    // reset cells need BIT. For example, a WORD name beside a #(W)
                                    // pin passes, while a BYTE name beside it fails.
                                    if (Grid_State[y, x + 1].Contains("#"))
                                    {
                                        if (Grid_State[y, x + 1].Contains("#(B)") && IsType == "BYTE")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x + 1].Contains("#(W)") && IsType == "WORD")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x + 1].Contains("#(D)") && IsType == "DWORD")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x + 1].Contains("#(BIT)") && IsType == "BIT")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (BitPosLine && Grid_State[y, x - 1].Contains("$"))
                                    {
                                        // Left-side '$' pins use the same exact matching as the
                                        // right-side '#' pins, with no widening for named
                                        // operands.
                                        if (Grid_State[y, x - 1].Contains("$(B)") && IsType == "BYTE")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x - 1].Contains("$(W)") && IsType == "WORD")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x - 1].Contains("$(D)") && IsType == "DWORD")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x - 1].Contains("$(BIT)") && IsType == "BIT")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (Grid_State[y, x].Contains("%"))
                                    {
                                        if (Grid_State[y, x].Contains("%(B)") && IsType == "BYTE")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x].Contains("%(W)") && IsType == "WORD")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x].Contains("%(D)") && IsType == "DWORD")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x].Contains("%(BIT)") && IsType == "BIT")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                        
                                    else if (Grid_State[y, x].Contains("NO") || Grid_State[y, x].Contains("NC") ||
                                             Grid_State[y, x].Contains("Coil") || Grid_State[y, x].Contains("Set") || 
                                             Grid_State[y, x].Contains("Reset"))
                                    {
                                        // The mixed-case Set/Reset here and the upper-case
                                        // SET/RESET in the next test are separate because Contains
                                        // is case-sensitive. A cell that matches none of these
                                        // state patterns is accepted.
                                        if (IsType == "BIT")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (Grid_State[y, x].Contains("Positive_Edge") || Grid_State[y, x].Contains("Negative_Edge") ||
                                             Grid_State[y, x].Contains("SET") || Grid_State[y, x].Contains("RESET"))
                                    {
                                        if (IsType == "BIT")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else
                                        IsUse[y, x] = true;
                                }
                                else
                                {
                                    // A constant may go into a wider slot. For a '#' pin, a BYTE
                                    // constant fits #(B), #(W) or #(D), a WORD constant fits #(W)
                                    // or #(D), and a DWORD constant fits only #(D). A constant
                                    // whose IsType is WORD is therefore rejected by a #(B) pin.
                                    if (Grid_State[y, x + 1].Contains("#"))
                                    {
                                        if (Grid_State[y, x + 1].Contains("#(B)") && IsType == "BYTE")
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x + 1].Contains("#(W)") && (IsType == "BYTE" || IsType == "WORD"))
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x + 1].Contains("#(D)") && (IsType == "BYTE" || IsType == "WORD" || IsType == "DWORD"))
                                            IsUse[y, x] = true;
                                        else if (Grid_State[y, x + 1].Contains("#(BIT)") && IsType == "BIT")
                                            IsUse[y, x] = true;
                                        else
                                            IsUse[y, x] = false;
                                    }
                                    else if (Grid_State[y, x].StartsWith("FnLine"))
                                    {
                                        // In an FnLine operand, a constant is refused when the
                                        // state contains (O). Otherwise its type must match the %
                                        // marker exactly, with no widening.
                                        if (Grid_State[y, x].Contains("(O)"))
                                            IsUse[y, x] = false;
                                        else
                                        {
                                            if (Grid_State[y, x].Contains("%(B)") && IsType == "BYTE")
                                                IsUse[y, x] = true;
                                            else if (Grid_State[y, x].Contains("%(W)") && IsType == "WORD")
                                                IsUse[y, x] = true;
                                            else if (Grid_State[y, x].Contains("%(D)") && IsType == "DWORD")
                                                IsUse[y, x] = true;
                                            else if (Grid_State[y, x].Contains("%(BIT)") && IsType == "BIT")
                                                IsUse[y, x] = true;
                                            else
                                                IsUse[y, x] = false;
                                        }
                                    }
                                    else if (IsType == "BIT")
                                    {
                                        // A numeric BIT value is accepted only on NO, NC or edge
                                        // contacts, or next to a $(BIT) pin on the left. Otherwise
                                        // IsUse stays false from the start of CHECK.
                                        if (Grid_State[y, x].Contains("NO") || Grid_State[y, x].Contains("NC") ||
                                        Grid_State[y, x].Contains("Positive_Edge") || Grid_State[y, x].Contains("Negative_Edge") ||
                                        Grid_State[y, x - 1].Contains("$(BIT)"))
                                            IsUse[y, x] = true;
                                    }
                                    else if (BitPosFind && Grid_State[y, x+1].Contains("[CPUT]DEFINE"))
                                    {
                                        IsUse[y, x] = false;
                                    }
                                    else  // Constant 값은 에러
                                        IsUse[y, x] = false;
                                }
                            }
                            #endregion
                            #endregion
                        }
                        catch { IsUse[y, x] = false; }
                        // Only CHECK paths that set IsUse without returning get here. They then
                        // return CheckName through the statement after the switch.
                        break;

                        #endregion
                    #endregion
                    #region Compile
                    case "Compile":
                        #region Compile 하는 부분
                        #region isNum이 숫자이면
                        // A constant is loaded with LDI, and its four bytes are written as
                        // expressions, not computed here. Num 1000 gives low(1000), high(1000),
                        // byte3(1000) and byte4(1000). All four are set even for a BYTE constant,
                        // while nByte, nBit and Data_Adr are left untouched.
                        if (IsNum)
                        {
                            Load_CMD = "LDI ";
                            Byte_Name0 = "low(" + Num + ")";
                            Byte_Name1 = "high(" + Num + ")";
                            Byte_Name2 = "byte3(" + Num + ")";
                            Byte_Name3 = "byte4(" + Num + ")";
                        }
                        #endregion
                        #region 숫자가 아니면
                        else
                        {
                            // Named operands use LDS and an address made of an area prefix plus a
                            // byte offset. Data_Adr records the area: 0 system, 1 P, 2 M, 3 D, 4
                            // T, 5 C, 6 UserBitMem, 7 UserWordMem, 8 UserDwordMem. The Compile
                            // case has no catch, so an unparsable number in a name throws from
                            // int.Parse or Convert.ToInt32 to the caller.
                            Load_CMD = "LDS ";
                            // TypeData selects one of two naming schemes. Value 1 uses the first
                            // block, and any other value uses the block after it.
                            if (TypeData == 1)
                            {
                                if (IsType == "BIT")
                                {
                                    // P and M bit names carry a flat bit number after the letter.
                                    // P13 gives byte 13 / 8 = 1 and bit 13 % 8 = 5, so Byte_Name0
                                    // is P+1. If the number does not parse, get stays 0 and the
                                    // name addresses bit 0 of byte 0.
                                    if (CheckName[0] == 'P')    // P이면
                                    {
                                        Data_Adr = 1;
                                        int get;
                                        int.TryParse(CheckName.Remove(0, 1), out get);
                                        nByte = (get / 8).ToString();
                                        nBit = (get % 8).ToString();
                                        Byte_Name0 = "P+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'M')
                                    {
                                        Data_Adr = 2;
                                        int get;
                                        int.TryParse(CheckName.Remove(0, 1), out get);
                                        nByte = (get / 8).ToString();
                                        nBit = (get % 8).ToString();
                                        Byte_Name0 = "M+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'D')
                                    {
                                        // D, T and C bit names take the form word.bit. The word
                                        // number is doubled into a byte offset, and bits 8 to 15
                                        // move to the next byte. D3.10 gives byte 6, then because
                                        // 10 > 7 it becomes byte 7, bit 2, and Byte_Name0 is D+7.
                                        // A name without a dot makes Temp[1] throw.
                                        Data_Adr = 3;
                                        string[] Temp = CheckName.Split('.');
                                        int origin = 0; int.TryParse(Temp[0].Remove(0, 1), out origin);
                                        int byte1 = (origin * 2);
                                        int bit1;
                                        int.TryParse(Temp[1], out bit1);
                                        if (bit1 > 7) { byte1++; bit1 -= 8; }
                                        nByte = byte1.ToString();
                                        nBit = bit1.ToString();
                                        Byte_Name0 = "D+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'T')
                                    {
                                        // Same word.bit layout as the D branch, addressed in the T
                                        // area.
                                        Data_Adr = 4;
                                        string[] Temp = CheckName.Split('.');
                                        int origin = 0; int.TryParse(Temp[0].Remove(0, 1), out origin);
                                        int byte1 = (origin * 2);
                                        int bit1;
                                        int.TryParse(Temp[1], out bit1);
                                        if (bit1 > 7) { byte1++; bit1 -= 8; }
                                        nByte = byte1.ToString();
                                        nBit = bit1.ToString();
                                        Byte_Name0 = "T+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'C')
                                    {
                                        // Same word.bit layout as the D branch, addressed in the C
                                        // area.
                                        Data_Adr = 5;
                                        string[] Temp = CheckName.Split('.');
                                        int origin = 0; int.TryParse(Temp[0].Remove(0, 1), out origin);
                                        int byte1 = (origin * 2);
                                        int bit1;
                                        int.TryParse(Temp[1], out bit1);
                                        if (bit1 > 7) { byte1++; bit1 -= 8; }
                                        nByte = byte1.ToString();
                                        nBit = bit1.ToString();
                                        Byte_Name0 = "C+" + Convert.ToInt32(nByte);
                                    }
                                    else if(CheckName[0] == '@')
                                    {
                                        // System bits. @BEGIN maps to bit 6 of SYS byte 2, and @BZ
                                        // or @SLED map to bit 7. @PWM ending in a digit uses that
                                        // digit as the bit. An '@' name with F and a digit after
                                        // it takes its bit from the position of the text after @F
                                        // in SystemClockFlash. All other names use the position of
                                        // the text after @ in SystemClockPulse. A name not found
                                        // there gives IndexOf -1, so nBit is "-1".
                                        Data_Adr = 0;    // @이면
                                        if (CheckName == "@BEGIN")
                                        { Byte_Name0 = "SYS"; nByte = "2"; nBit = "6"; }
                                        else if (CheckName == "@BZ" || CheckName == "@SLED")
                                        { Byte_Name0 = "SYS"; nByte = "2"; nBit = "7"; }
                                        else if (CheckName.StartsWith("@PWM") && Char.IsDigit(CheckName[CheckName.Length - 1]))
                                        { Byte_Name0 = "SYS"; nByte = "2"; nBit = CheckName[CheckName.Length-1].ToString(); }
                                        else if (CheckName[1] == 'F' && Char.IsDigit(CheckName[2]))
                                        { Byte_Name0 = "SYSF"; nByte = "1"; nBit = SystemClockFlash.IndexOf(CheckName.Remove(0, 2)).ToString(); }
                                        else
                                        { Byte_Name0 = "SYSP"; nByte = "0"; nBit = SystemClockPulse.IndexOf(CheckName.Remove(0, 1)).ToString(); }
                                    }
                                    else if (CheckName[0] == '#' || CheckName[0] == '_')
                                    {
                                        // A leading '_' is dropped before the lookup, and the
                                        // stripped name is what the method returns, while a '#'
                                        // stays part of the key. The index in UserBitMem packs
                                        // eight bits per byte: index 10 gives UserBitMem+1, bit 2.
                                        // A name not in the list gives index -1, so byte 0 and bit
                                        // -1, because C# division truncates toward zero.
                                        if (CheckName[0] == '_') CheckName = CheckName.Remove(0, 1);
                                        Data_Adr = 6;
                                        nByte = (UserBitMem.IndexOf(CheckName) / 8).ToString();
                                        Byte_Name0 = "UserBitMem+" + nByte;
                                        nBit = (UserBitMem.IndexOf(CheckName) % 8).ToString();
                                    }
                                }
                                else if (IsType == "BYTE")
                                {
                               	 	// Byte names use a two-letter prefix whose second letter picks
                               	 	// the area. The number after it is the byte offset itself, not
                               	 	// doubled, and nBit receives the same number. BM5 gives M+5.
                               	 	if(CheckName.StartsWith("BD"))	
                                    	{ Data_Adr = 3; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "D+" + Convert.ToInt32(nByte);}
                                	else if(CheckName.StartsWith("BC"))	
                                    	{ Data_Adr = 5; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "C+" + Convert.ToInt32(nByte);}
                                	else if(CheckName.StartsWith("BT"))	
                                    	{ Data_Adr = 4; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "T+" + Convert.ToInt32(nByte);}
                                	else if(CheckName.StartsWith("BM"))	
                                    	{ Data_Adr = 2; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "M+" + Convert.ToInt32(nByte);}
                                	else if(CheckName.StartsWith("BP"))	
                                    	{ Data_Adr = 1; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "P+" + Convert.ToInt32(nByte);}
                                }
                                else if (IsType == "WORD")
                                {
                                    // Word names take one letter for D, C and T and two letters
                                    // for WM and WP. The number is doubled into a byte offset, and
                                    // the high byte is written as offset +1. D4 gives nByte 8,
                                    // Byte_Name0 D+8 and Byte_Name1 D+8+1. A ## name takes two
                                    // bytes per UserWordMem entry, so index 3 gives UserWordMem+6
                                    // and UserWordMem+7.
                                    if (CheckName.StartsWith("D"))		{ Data_Adr = 3; nBit = CheckName.Remove(0,1); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "D+" + Convert.ToInt32(nByte); Byte_Name1 = "D+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName.StartsWith("C"))	{ Data_Adr = 5; nBit = CheckName.Remove(0,1); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "C+" + Convert.ToInt32(nByte); Byte_Name1 = "C+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName.StartsWith("T"))	{ Data_Adr = 4; nBit = CheckName.Remove(0,1); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "T+" + Convert.ToInt32(nByte); Byte_Name1 = "T+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName.StartsWith("WM"))	{ Data_Adr = 2; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "M+" + Convert.ToInt32(nByte); Byte_Name1 = "M+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName.StartsWith("WP"))	{ Data_Adr = 1; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "P+" + Convert.ToInt32(nByte); Byte_Name1 = "P+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName.StartsWith("##"))	{ Data_Adr = 7; nByte = (UserWordMem.IndexOf(CheckName) * 2).ToString(); Byte_Name0 = "UserWordMem+" + nByte; Byte_Name1 = "UserWordMem+" + (int.Parse(nByte)+1); }
                                }
                                else if (IsType == "DWORD")
                                {
                                		  // Double-word names use the prefixes DP, DM, DD, DT and
                                		  // DC. The number is doubled like a word number, and four
                                		  // consecutive byte names follow. DD5 gives D+10, D+10+1,
                                		  // D+10+2 and D+10+3. A ### name takes four bytes per
                                		  // UserDwordMem entry, so index 2 starts at
                                		  // UserDWordMem+8.
                                		  if (CheckName.StartsWith("DP"))	{ Data_Adr = 1; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "P+" + Convert.ToInt32(nByte); Byte_Name1 = "P+" + Convert.ToInt32(nByte) + "+1"; Byte_Name2 = "P+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "P+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName.StartsWith("DM"))	{ Data_Adr = 2; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "M+" + Convert.ToInt32(nByte); Byte_Name1 = "M+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "M+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "M+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName.StartsWith("DD"))	{ Data_Adr = 3; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "D+" + Convert.ToInt32(nByte); Byte_Name1 = "D+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "D+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "D+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName.StartsWith("DT"))	{ Data_Adr = 4; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "T+" + Convert.ToInt32(nByte); Byte_Name1 = "T+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "T+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "T+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName.StartsWith("DC"))	{ Data_Adr = 5; nBit = CheckName.Remove(0,2); nByte = (int.Parse(nBit) * 2).ToString(); Byte_Name0 = "C+" + Convert.ToInt32(nByte); Byte_Name1 = "C+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "C+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "C+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName.StartsWith("###"))	{ Data_Adr = 8; nByte = (UserDwordMem.IndexOf(CheckName) * 4).ToString(); Byte_Name0 = "UserDWordMem+" + nByte; Byte_Name1 = "UserDWordMem+" + (int.Parse(nByte) + 1); Byte_Name2 = "UserDWordMem+" + (int.Parse(nByte) + 2); Byte_Name3 = "UserDWordMem+" + (int.Parse(nByte) + 3); }
                                }
                            }
                            else
                            {
                                if (IsType == "BIT")
                                {
                                    // In the second scheme, a P, M, D, T or C bit name ends in a
                                    // single bit digit. Everything between the letter and that
                                    // digit is the byte number, used without doubling. P123 gives
                                    // byte 12, bit 3, and Byte_Name0 P+12.
                                    if (CheckName[0] == 'P')    // P이면
                                    {
                                        Data_Adr = 1;
                                        nByte = CheckName.Substring(1, CheckName.Length - 2);    // 몇(00.00) 바이트 까지 숫자로
                                        nBit = CheckName.Substring(CheckName.Length - 1, 1);
                                        Byte_Name0 = "P+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'M')
                                    {
                                        Data_Adr = 2;
                                        nByte = CheckName.Substring(1, CheckName.Length - 2);    // 몇(00.00) 바이트 까지 숫자로
                                        nBit = CheckName.Substring(CheckName.Length - 1, 1);
                                        Byte_Name0 = "M+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'D')
                                    {
                                        Data_Adr = 3;
                                        nByte = CheckName.Substring(1, CheckName.Length - 2);    // 몇(00.00) 바이트 까지 숫자로
                                        nBit = CheckName.Substring(CheckName.Length - 1, 1);
                                        Byte_Name0 = "D+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'T')
                                    {
                                        Data_Adr = 4;
                                        nByte = CheckName.Substring(1, CheckName.Length - 2);    // 몇(00.00) 바이트 까지 숫자로
                                        nBit = CheckName.Substring(CheckName.Length - 1, 1);
                                        Byte_Name0 = "T+" + Convert.ToInt32(nByte);
                                    }
                                    else if (CheckName[0] == 'C')
                                    {
                                        Data_Adr = 5;
                                        nByte = CheckName.Substring(1, CheckName.Length - 2);    // 몇(00.00) 바이트 까지 숫자로
                                        nBit = CheckName.Substring(CheckName.Length - 1, 1);
                                        Byte_Name0 = "C+" + Convert.ToInt32(nByte);
                                    }
                                    else if(CheckName[0] == '@')
                                    {
                                        // System bit names resolve exactly as in the first
                                        // scheme's '@' branch.
                                        Data_Adr = 0;    // @이면
                                        if (CheckName == "@BEGIN")
                                        { Byte_Name0 = "SYS"; nByte = "2"; nBit = "6"; }
                                        else if (CheckName == "@BZ" || CheckName == "@SLED")
                                        { Byte_Name0 = "SYS"; nByte = "2"; nBit = "7"; }
                                        else if (CheckName.StartsWith("@PWM") && Char.IsDigit(CheckName[CheckName.Length - 1]))
                                        { Byte_Name0 = "SYS"; nByte = "2"; nBit = CheckName[CheckName.Length-1].ToString(); }
                                        else if (CheckName[1] == 'F' && Char.IsDigit(CheckName[2]))
                                        { Byte_Name0 = "SYSF"; nByte = "1"; nBit = SystemClockFlash.IndexOf(CheckName.Remove(0, 2)).ToString(); }
                                        else
                                        { Byte_Name0 = "SYSP"; nByte = "0"; nBit = SystemClockPulse.IndexOf(CheckName.Remove(0, 1)).ToString(); }
                                    }
                                    else if (CheckName[0] == '#' || CheckName[0] == '_')
                                    {
                                        // Same UserBitMem lookup as in the first scheme, including
                                        // removal of a leading '_'.
                                        if (CheckName[0] == '_') CheckName = CheckName.Remove(0, 1);
                                        Data_Adr = 6;
                                        nByte = (UserBitMem.IndexOf(CheckName) / 8).ToString();
                                        Byte_Name0 = "UserBitMem+" + nByte;
                                        nBit = (UserBitMem.IndexOf(CheckName) % 8).ToString();
                                    }
                                }
                                else if (IsType == "BYTE")
                                {
                                    // The first character picks the area, and the text after the
                                    // first two characters is the byte offset, used as is. MB5
                                    // gives M+5.
                                    if (CheckName[0] == 'D')
                                    { Data_Adr = 3; nBit = CheckName.Remove(0,2); nByte=nBit; Byte_Name0 = "D+" + Convert.ToInt32(nByte);}
                                    else if (CheckName[0] == 'C')
                                    { Data_Adr = 5; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "C+" + Convert.ToInt32(nByte);}
                                    else if (CheckName[0] == 'T')
                                    { Data_Adr = 4; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "T+" + Convert.ToInt32(nByte);}
                                    else if (CheckName[0] == 'M')
                                    { Data_Adr = 2; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "M+" + Convert.ToInt32(nByte);}
                                    else if (CheckName[0] == 'P')
                                    { Data_Adr = 1; nBit = CheckName.Remove(0,2);nByte=nBit;Byte_Name0 = "P+" + Convert.ToInt32(nByte); }
                                }
                                else if (IsType == "WORD")
                                {
                                    // In this scheme word offsets are not doubled. The text after
                                    // two characters is the byte offset, so DW4 gives D+4 and
                                    // D+4+1. M and P need W as the second character. A name
                                    // containing AD sets only nBit and nByte, to its third
                                    // character, leaving Data_Adr at its old value and Byte_Name0
                                    // null.
                                    if (CheckName[0] == 'D')        { Data_Adr = 3; nBit = CheckName.Remove(0,2); nByte=nBit;Byte_Name0 = "D+" + Convert.ToInt32(nByte); Byte_Name1 = "D+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName[0] == 'C')   { Data_Adr = 5; nBit = CheckName.Remove(0,2);  nByte=nBit;Byte_Name0 = "C+" + Convert.ToInt32(nByte); Byte_Name1 = "C+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName[0] == 'T')   { Data_Adr = 4; nBit = CheckName.Remove(0,2);  nByte=nBit;Byte_Name0 = "T+" + Convert.ToInt32(nByte); Byte_Name1 = "T+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName[0]=='M'&&CheckName[1]=='W')   { Data_Adr = 2; nBit = CheckName.Remove(0,2);  nByte=nBit;Byte_Name0 = "M+" + Convert.ToInt32(nByte); Byte_Name1 = "M+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName[0]=='P'&&CheckName[1]=='W')   { Data_Adr = 1; nBit = CheckName.Remove(0,2);  nByte=nBit;Byte_Name0 = "P+" + Convert.ToInt32(nByte); Byte_Name1 = "P+" + Convert.ToInt32(nByte) + "+1";}
                                    else if (CheckName.ToUpper().Contains("AD"))
                                        {nBit = CheckName[2].ToString();nByte= nBit;}
                                    else if (CheckName.StartsWith("##"))	{ Data_Adr = 7; nByte = (UserWordMem.IndexOf(CheckName) * 2).ToString(); Byte_Name0 = "UserWordMem+" + nByte; Byte_Name1 = "UserWordMem+" + (int.Parse(nByte)+1); }
                                }
                                else if (IsType == "DWORD")
                                {
                                    // Double words in this scheme use the first character for the
                                    // area and the text after two characters as the byte offset,
                                    // without doubling. DD3 gives D+3 through D+3+3, and ### names
                                    // use UserDwordMem as in the first scheme.
                                    if (CheckName[0] == 'P')        { Data_Adr = 1; nBit = CheckName.Remove(0,2); nByte = nBit; Byte_Name0 = "P+" + Convert.ToInt32(nByte); Byte_Name1 = "P+" + Convert.ToInt32(nByte) + "+1"; Byte_Name2 = "P+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "P+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName[0] == 'M')   { Data_Adr = 2; nBit = CheckName.Remove(0,2); nByte = nBit;Byte_Name0 = "M+" + Convert.ToInt32(nByte); Byte_Name1 = "M+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "M+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "M+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName[0] == 'D')   { Data_Adr = 3; nBit = CheckName.Remove(0,2); nByte = nBit; Byte_Name0 = "D+" + Convert.ToInt32(nByte); Byte_Name1 = "D+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "D+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "D+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName[0] == 'T')   { Data_Adr = 4; nBit = CheckName.Remove(0,2); nByte = nBit;Byte_Name0 = "T+" + Convert.ToInt32(nByte); Byte_Name1 = "T+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "T+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "T+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName[0] == 'C')   { Data_Adr = 5; nBit = CheckName.Remove(0,2); nByte = nBit;Byte_Name0 = "C+" + Convert.ToInt32(nByte); Byte_Name1 = "C+" + Convert.ToInt32(nByte) + "+1";  Byte_Name2 = "C+" + Convert.ToInt32(nByte) + "+2"; Byte_Name3 = "C+" + Convert.ToInt32(nByte) + "+3"; }
                                    else if (CheckName.StartsWith("###"))	{ Data_Adr = 8; nByte = (UserDwordMem.IndexOf(CheckName) * 4).ToString(); Byte_Name0 = "UserDWordMem+" + nByte; Byte_Name1 = "UserDWordMem+" + (int.Parse(nByte) + 1); Byte_Name2 = "UserDWordMem+" + (int.Parse(nByte) + 2); Byte_Name3 = "UserDWordMem+" + (int.Parse(nByte) + 3); }
                                }
                            }
                        }
                        #endregion
                        #endregion
                        // Compile ends with Load_CMD and whichever address fields its branch
                        // assigned filled in. Every Compile path reaches the return below.
                        break;
                    #endregion
                }           
                // Reached by Compile and by CHECK paths that did not return early. The value
                // includes any '#' prefix, Time2ms conversion or '_' removal made above.
                return CheckName;
            }
        }
        #endregion
     }
}
