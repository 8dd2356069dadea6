/*
 * Converts an operand name typed by the user into the address fields the rest of the form reads:
 * an area code in Data_Adr, a byte offset in nByte, a bit position in nBit and byte labels in
 * Byte_Name0 to Byte_Name3. TypeData picks one of two naming schemes, and IsType (BIT, BYTE or
 * WORD) picks how a number is scaled to bytes. Nothing is returned, so callers set TypeData and
 * IsType before the call and read the fields after it. Any field a branch does not assign keeps
 * the value from the previous call, and any exception marks the name as invalid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework;

using MetroFramework.Forms;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Area codes written to Data_Adr are 0 for @ system flags, 1 for P, 2 for M, 3 for D, 4
        /// for T and 5 for C. Codes 6, 7 and 8 are for names looked up in UserBitMem, UserWordMem
        /// and UserDwordMem, and 99 is for names that match nothing or fail to parse.
        /// </summary>
        void TypeParse(string Name)
        {

            // Indexing and conversion below can throw on a short or non-numeric name, for example
            // Name[0] on an empty string or Convert.ToInt32 on letters; the catch at the end turns
            // every such exception into Data_Adr 99 and a message.
            try
            {
                // With TypeData 1, the number after a single-letter prefix counts bits or
                // elements, and the code scales it to a byte offset.
                if (TypeData == 1)
                {
                    int dAddress;
                    // Order of tests matters: DP, DM and DD are matched before the plain D test.
                    // DT and DC come after it and reach their own branches only because the D test
                    // requires the rest of the name to parse as an integer.
                    if (Name.StartsWith("P"))
                    {
                        Data_Adr = 1;
                        int temp;
                        // If the tail is not a number, TryParse leaves temp at 0, so the name maps
                        // to byte 0 bit 0.
                        int.TryParse(Name.Remove(0, 1), out temp);
                        // Worked example: P13 gives temp 13, nByte "1", nBit "5" and label P+1.
                        nByte = (temp / 8).ToString();
                        nBit = (temp % 8).ToString();

                        // Only the first label is set for a bit operand; Byte_Name1 to Byte_Name3
                        // keep whatever an earlier call left.
                        Byte_Name0 = "P+" + Convert.ToInt32(nByte);                        
                    }
                    else if (Name.StartsWith("BP") || Name.StartsWith("WP") || Name.StartsWith("DP"))
                    {
                        Data_Adr = 1;
                        // B takes the number as a byte offset directly; W and D treat it as a
                        // two-byte element, so WP5 and DP5 both give nByte "10".
                        if (Name[0] == 'B')
                        {
                            // The text is kept as typed and converted below, so a non-numeric tail
                            // throws there and lands in the catch.
                            nByte = Name.Remove(0, 2);                            
                        }
                        else if (Name[0] == 'W' || Name[0] == 'D')
                        {
                            int temp2;
                            // If the number fails to parse, nByte is left as the previous call set
                            // it.
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }
                        
                        // Four consecutive byte labels are built from the offset, e.g. nByte "10"
                        // gives P+10, P+11, P+12 and P+13.
                        Byte_Name0 = "P+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "P+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "P+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "P+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name.StartsWith("M"))
                    {
                        // Same bit split as the P branch, in the M area: M20 gives byte 2, bit 4
                        // and label M+2.
                        Data_Adr = 2;

                        int temp;
                        int.TryParse(Name.Remove(0, 1), out temp);
                        nByte = (temp / 8).ToString();
                        nBit = (temp % 8).ToString();

                        Byte_Name0 = "M+" + Convert.ToInt32(nByte);                        
                    }
                    else if (Name.StartsWith("BM") || Name.StartsWith("WM") || Name.StartsWith("DM"))
                    {
                        // Mirrors the BP/WP/DP branch for the M area, with W and D both doubling
                        // the number.
                        Data_Adr = 2;
                        if (Name[0] == 'B')
                        {
                            nByte = Name.Remove(0, 2);                            
                        }
                        else if (Name[0] == 'W' || Name[0] == 'D')
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }
                        
                        Byte_Name0 = "M+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "M+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "M+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "M+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name.StartsWith("BD") || Name.StartsWith("DD"))
                    {
                        Data_Adr = 3;
                        // Here the choice is made by IsType, not by the first letter: BYTE keeps
                        // the number as the offset and any other type doubles it, so DD7 with WORD
                        // gives nByte "14" and labels D+14 to D+17.
                        if (IsType == "BYTE")
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = temp2.ToString();
                        }
                        else
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }
                        
                        Byte_Name0 = "D+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "D+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "D+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "D+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == 'D' && int.TryParse(Name.Remove(0, 1), out dAddress))
                    {
                        // Reached only when the text after D parses as an integer, which is then
                        // held in dAddress.
                        Data_Adr = 3;
                        // BIT splits the number as in the P branch and WORD doubles it; any other
                        // IsType leaves nByte from the previous call.
                        if (IsType == "BIT")
                        {
                            nByte = (dAddress / 8).ToString();
                            nBit = (dAddress % 8).ToString();

                            Byte_Name0 = "D+" + Convert.ToInt32(nByte);
                        }
                        else if (IsType == "WORD")
                            nByte = (dAddress * 2).ToString();
                        
                        // Runs for every IsType, so a BIT operand also gets four labels starting
                        // at its byte; D10 as BIT gives nBit "2" and labels D+1 to D+4.
                        Byte_Name0 = "D+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "D+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "D+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "D+" + (Convert.ToInt32(nByte) + 3); 
                    }
                    else if (Name.StartsWith("T"))
                    {
                        Data_Adr = 4;
                        // Same three-way choice as plain D: BIT splits into byte and bit, WORD
                        // doubles, and anything else keeps the old nByte. Under BIT, a non-numeric
                        // tail gives byte 0 bit 0.
                        if (IsType == "BIT")
                        {
                            int temp;
                            int.TryParse(Name.Remove(0, 1), out temp);

                            nByte = (temp / 8).ToString();
                            nBit = (temp % 8).ToString();

                            Byte_Name0 = "T+" + Convert.ToInt32(nByte);
                        }
                        else if (IsType == "WORD")
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 1), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }
                        
                        // Also runs after the BIT case, setting Byte_Name0 again to the same
                        // value.
                        Byte_Name0 = "T+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "T+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "T+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "T+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name.StartsWith("BT") || Name.StartsWith("DT"))
                    {
                        Data_Adr = 4;
                        // DT reaches this branch only because the plain D test failed to parse
                        // "T..." as a number. BYTE keeps the offset and other types double it.
                        if (IsType == "BYTE")
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = temp2.ToString();
                        }
                        else
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }
                        
                        Byte_Name0 = "T+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "T+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "T+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "T+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == 'C')
                    {
                        Data_Adr = 5;
                        // Same rules as T, in the C area: C9 as BIT gives nByte "1", nBit "1" and
                        // labels C+1 to C+4.
                        if (IsType == "BIT")
                        {
                            int temp;
                            int.TryParse(Name.Remove(0, 1), out temp);

                            nByte = (temp / 8).ToString();
                            nBit = (temp % 8).ToString();

                            Byte_Name0 = "C+" + Convert.ToInt32(nByte);
                        }
                        else if (IsType == "WORD")
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 1), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }

                        Byte_Name0 = "C+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "C+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "C+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "C+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name.StartsWith("BC") || Name.StartsWith("DC"))
                    {
                        // Same byte-or-doubled rule as BT and DT, in the C area; DC gets here
                        // because the plain D test rejected it.
                        Data_Adr = 5;
                        if (IsType == "BYTE")
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = temp2.ToString();
                        }
                        else
                        {
                            int temp2;
                            if (int.TryParse(Name.Remove(0, 2), out temp2))
                                nByte = (temp2 * 2).ToString();
                        }
                        
                        Byte_Name0 = "C+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "C+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "C+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "C+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == '@')
                    {
                        // System flags live in fixed places: SYS byte 2 for named outputs, SYSF
                        // byte 1 for flash clocks and SYSP byte 0 for pulse clocks.
                        Data_Adr = 0;
                        // Exact names get fixed bits of byte 2: @BEGIN is bit 6, and @BZ and @SLED
                        // share bit 7.
                        if (Name == "@BEGIN")
                        {
                            Byte_Name0 = "SYS";
                            nByte = "2";
                            nBit = "6";
                        }
                        else if (Name == "@BZ" || Name == "@SLED")
                        {
                            Byte_Name0 = "SYS";
                            nByte = "2";
                            nBit = "7";
                        }
                        else if (Name.StartsWith("@PWM") && char.IsDigit(Name[Name.Length - 1]))
                        {
                            // @PWM ending in a digit uses that digit as the bit, so @PWM3 gives
                            // bit "3"; any digit from 0 to 9 is accepted here.
                            Byte_Name0 = "SYS";
                            nByte = "2";
                            nBit = (Name[Name.Length - 1]).ToString();
                        }
                        else if (Name[1] == 'F' && char.IsDigit(Name[2]))//Flash
                        {
                            // Tested after @PWM, so @PWM names never reach here. The bit is the
                            // position of the text after @F in SystemClockFlash, and a name not in
                            // the list gives nBit "-1". Name[2] throws on a two-character name
                            // such as @F, which the catch handles.
                            Byte_Name0 = "SYSF";
                            nByte = "1";
                            nBit = SystemClockFlash.IndexOf(Name.Remove(0, 2), 0, SystemClockFlash.Count).ToString();
                        }
                        else//Pulse
                        {
                            // Anything else starting with @ is looked up, without the @, in
                            // SystemClockPulse; a miss also gives nBit "-1".
                            Byte_Name0 = "SYSP";
                            nByte = "0";
                            nBit = SystemClockPulse.IndexOf(Name.Remove(0, 1), 0, SystemClockPulse.Count).ToString();
                        }
                    }
                    else if (Name.StartsWith("###"))
                    {
                        // Tested before ## because a ### name also starts with ##. The offset is
                        // the name's index in UserDwordMem times four bytes: index 2 gives nByte
                        // "8" and labels UserDWordMem+8 to +11, while a missing name gives index
                        // -1 and nByte "-4".
                        Data_Adr = 8;
                        nByte =
                            (UserDwordMem.IndexOf(Name) * 4).ToString();

                        Byte_Name0 = "UserDWordMem+" + nByte;
                        Byte_Name1 = "UserDWordMem+" + (int.Parse(nByte) + 1);
                        Byte_Name2 = "UserDWordMem+" + (int.Parse(nByte) + 2);
                        Byte_Name3 = "UserDWordMem+" + (int.Parse(nByte) + 3);
                    }
                    else if (Name.StartsWith("##"))
                    {
                        // Word variables take two bytes each: index 3 gives nByte "6" and labels
                        // UserWordMem+6 and +7. Byte_Name2 and Byte_Name3 are left unchanged.
                        Data_Adr = 7;
                        nByte =
                            (UserWordMem.IndexOf(Name) * 2).ToString();

                        Byte_Name0 = "UserWordMem+" + nByte;
                        Byte_Name1 = "UserWordMem+" + (int.Parse(nByte) + 1);
                    }
                    else if (Name[0] == '#' || Name[0] == '_')
                    {
                        // A leading underscore is dropped before lookup, so _abc is looked up as
                        // abc, while a # name is looked up with its #.
                        if (Name[0] == '_')
                            Name = Name.Remove(0, 1);

                        Data_Adr = 6;
                        // Each user bit variable takes one bit, so index 11 gives nByte "1" and
                        // nBit "3". A missing name gives index -1, and C# integer division and
                        // remainder then yield nByte "0" and nBit "-1".
                        nByte = (UserBitMem.IndexOf(Name)/8).ToString();
                        Byte_Name0 = "UserBitMem+" + nByte;
                        nBit = (UserBitMem.IndexOf(Name)%8).ToString();
                    }
                    else//TEMP MEMORY
                    {
                        // Names matching no prefix land here with only Data_Adr set; all other
                        // fields keep their earlier values.
                        Data_Adr = 99;                        
                    }
                    
                }
                else
                {
                    // With any other TypeData, the digits after the letter name a byte directly,
                    // and for BIT the last digit is the bit: P123 gives nByte "12" and nBit "3".
                    if (Name[0] == 'P')
                    {
                        Data_Adr = 1;

                        // For non-BIT types, the first two characters are dropped and the rest is
                        // read as the byte number.
                        if (IsType == "BIT")
                        {
                            // A one-character name such as P gives Substring a negative length and
                            // throws into the catch. P5 gives an empty nByte, which
                            // Convert.ToInt32 also rejects.
                            nByte = Name.Substring(1, Name.Length - 2);
                            nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            nByte = Name.Remove(0, 2);
                        
                        // Labels are built even for BIT operands, from the byte offset parsed
                        // above; leading zeros vanish in conversion, so nByte "012" gives P+12.
                        Byte_Name0 = "P+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "P+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "P+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "P+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == 'M')
                    {
                        // M area, parsed exactly as P above.
                        Data_Adr = 2;

                        if (IsType == "BIT")
                        {
                            nByte = Name.Substring(1, Name.Length - 2);
                            nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            nByte = Name.Remove(0, 2);
                        
                        
                        Byte_Name0 = "M+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "M+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "M+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "M+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == 'D')
                    {
                        // D area, parsed exactly as P above.
                        Data_Adr = 3;

                        if (IsType == "BIT")
                        {
                            nByte = Name.Substring(1, Name.Length - 2);
                            nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            nByte = Name.Remove(0, 2);
                        
                        Byte_Name0 = "D+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "D+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "D+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "D+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == 'T')
                    {
                        // T area, parsed exactly as P above.
                        Data_Adr = 4;

                        if (IsType == "BIT")
                        {
                            nByte = Name.Substring(1, Name.Length - 2);
                            nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            nByte = Name.Remove(0, 2);
                        
                        Byte_Name0 = "T+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "T+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "T+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "T+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == 'C')
                    {
                        // C area, parsed exactly as P above.
                        Data_Adr = 5;

                        if (IsType == "BIT")
                        {
                            nByte = Name.Substring(1, Name.Length - 2);
                            nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            nByte = Name.Remove(0, 2);
                        
                        Byte_Name0 = "C+" + Convert.ToInt32(nByte);
                        Byte_Name1 = "C+" + (Convert.ToInt32(nByte) + 1);
                        Byte_Name2 = "C+" + (Convert.ToInt32(nByte) + 2);
                        Byte_Name3 = "C+" + (Convert.ToInt32(nByte) + 3);
                    }
                    else if (Name[0] == '@')
                    {
                        // System flag handling is the same as in the first scheme and does not
                        // depend on IsType.
                        Data_Adr = 0;
                        if (Name == "@BEGIN")
                        {
                            Byte_Name0 = "SYS";
                            nByte = "2";
                            nBit = "6";
                        }
                        else if (Name == "@BZ" || Name == "@SLED")
                        {
                            Byte_Name0 = "SYS";
                            nByte = "2";
                            nBit = "7";
                        }
                        else if (Name.StartsWith("@PWM") && char.IsDigit(Name[Name.Length - 1]))
                        {
                            Byte_Name0 = "SYS";
                            nByte = "2";
                            nBit = (Name[Name.Length - 1]).ToString();
                        }
                        else if (Name[1] == 'F' && char.IsDigit(Name[2]))//Flash
                        {
                            Byte_Name0 = "SYSF";
                            nByte = "1";
                            nBit = SystemClockFlash.IndexOf(Name.Remove(0, 2), 0, SystemClockFlash.Count).ToString();
                        }
                        else//Pulse
                        {
                            Byte_Name0 = "SYSP";
                            nByte = "0";
                            nBit = SystemClockPulse.IndexOf(Name.Remove(0, 1), 0, SystemClockPulse.Count).ToString();
                        }
                    }
                    else if (Name.StartsWith("###"))
                    {
                        // User memory lookups are the same as in the first scheme, and ### must
                        // still be tested before ##.
                        Data_Adr = 8;
                        nByte =
                            (UserDwordMem.IndexOf(Name) * 4).ToString();

                        Byte_Name0 = "UserDWordMem+" + nByte;
                        Byte_Name1 = "UserDWordMem+" + (int.Parse(nByte) + 1);
                        Byte_Name2 = "UserDWordMem+" + (int.Parse(nByte) + 2);
                        Byte_Name3 = "UserDWordMem+" + (int.Parse(nByte) + 3);
                    }
                    else if (Name.StartsWith("##"))
                    {
                        Data_Adr = 7;
                        nByte =
                            (UserWordMem.IndexOf(Name) * 2).ToString();

                        Byte_Name0 = "UserWordMem+" + nByte;
                        Byte_Name1 = "UserWordMem+" + (int.Parse(nByte) + 1);
                    }
                    else if (Name[0] == '#' || Name[0] == '_')
                    {
                        // The underscore is stripped before the UserBitMem lookup, as in the first
                        // scheme.
                        if (Name[0] == '_')
                            Name = Name.Remove(0, 1);

                        Data_Adr = 6;
                        nByte = (UserBitMem.IndexOf(Name) / 8).ToString();
                        Byte_Name0 = "UserBitMem+" + nByte;
                        nBit = (UserBitMem.IndexOf(Name) % 8).ToString();
                    }
                    else//TEMP MEMORY
                    {
                        // Unmatched names again get code 99 and leave the other fields unchanged.
                        Data_Adr = 99;
                    }
                    
                }
            }
            catch
            {
                // Code 99 signals failure to callers, and the message tells the user an invalid
                // address was entered. nByte, nBit and the labels may already have been partly
                // updated by the branch that failed.
                Data_Adr = 99;
                MessageBox.Show("잘못된 ADDRESS가 입력되었습니다.");
            }
        }
		
    }
}
