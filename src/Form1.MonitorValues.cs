/*
 * Turns raw monitored bytes into the display text for one grid cell. MakeMtValue reads shared form
 * state: IsType picks the width (WORD, DWORD, BYTE, otherwise a single bit), and MtType picks the
 * format (signed, unsigned, hex, otherwise binary). Data_Adr, nByte and nBit locate the data in
 * MT_Point. Literal TRUE/FALSE or @ON/@OFF cell text skips the byte lookup, and Fn entries, or any
 * entry while IsNum is set, yield empty text.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region a
        
        private void Paint_a(object sender, PaintEventArgs e)
        {
            
        }

        #endregion

        #region Method Define

        /// <summary>
        /// Only the Grid_Name lookup uses y and x; the byte position comes from Data_Adr, nByte and
        /// nBit, so those fields must already describe this cell before the call.
        /// </summary>
        private string MakeMtValue(int y, int x)
        {
            if (IsType != "Fn")
            {
                // IsNum is checked before the literal cell text, so it wins and yields empty text.
                if (IsNum == true)
                {
                    return "";
                }
                else if ((Grid_Name[y, x]).ToUpper() == "TRUE" || (Grid_Name[y, x]).ToUpper() == "@ON")
                {
                    return "TRUE";
                }
                else if ((Grid_Name[y, x]).ToUpper() == "FALSE" || (Grid_Name[y, x]).ToUpper() == "@OFF")
                {
                    return "FALSE";
                }
                else if (MtType == "Signd")
                {
                    // Multi-byte values are little-endian, with the byte at nByte lowest. Example:
                    // bytes FF FF at nByte and nByte+1 cast to Int16 give -1, while the Unsignd
                    // branch shows 65535.
                    if (IsType == "WORD")
                        return ((Int16)(MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)])).ToString();
                    else if (IsType == "DWORD")
                        return ((Int32)(MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3] << 24 | MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2] << 16 | MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)])).ToString();
                    else if (IsType == "BYTE")
                        return ((sbyte)(MT_Point[Data_Adr, Convert.ToInt16(nByte)])).ToString();
                    else
                    {
                        // Any other IsType is a single bit: Bit[nBit] is ANDed with the byte at
                        // nByte, and any nonzero result reads TRUE.
                        if ((MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]) > 0)
                            return "TRUE";
                        else
                            return "FALSE";
                    }
                }
                else if (MtType == "Unsignd")
                {
                    if (IsType == "WORD")
                        return ((UInt16)(MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)])).ToString();
                    else if (IsType == "DWORD")
                        return ((UInt32)MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3] << 24 | (UInt32)MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2] << 16 | (UInt32)MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | (UInt32)MT_Point[Data_Adr, Convert.ToInt16(nByte)]).ToString();
                    else if (IsType == "BYTE")
                        return ((byte)MT_Point[Data_Adr, Convert.ToInt16(nByte)]).ToString();
                    else
                    {
                        if ((MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]) > 0)
                            return "TRUE";
                        else
                            return "FALSE";
                    }
                }
                else if (MtType == "Hex")
                {
                    // Hex output has a 16# prefix and pads to two digits per byte, so bytes 34 12
                    // read as a WORD give 16#1234.
                    if (IsType == "WORD")
                        return "16#" + (MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)]).ToString("X4");
                    else if (IsType == "DWORD")
                        return "16#" + (MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3] << 24 | MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2] << 16 | MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)]).ToString("X8");
                    else if (IsType == "BYTE")
                        return "16#" + (MT_Point[Data_Adr, Convert.ToInt16(nByte)].ToString("X2"));
                    else
                    {
                        if ((MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]) > 0)
                            return "TRUE";
                        else
                            return "FALSE";
                    }
                }
                else
                {
                    // Any MtType other than the three above falls back to binary with a 2# prefix,
                    // zero-padded to 8, 16 or 32 digits; bytes 34 12 read as a WORD give
                    // 2#0001001000110100.
                    if (IsType == "WORD")
                        return "2#" + Convert.ToString((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)]), 2).PadLeft(16, '0');
                    else if (IsType == "DWORD")
                        return "2#" + Convert.ToString((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3] << 24 | MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2] << 16 | MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1] << 8 | MT_Point[Data_Adr, Convert.ToInt16(nByte)]), 2).PadLeft(32, '0');
                    else if (IsType == "BYTE")
                        return "2#" + Convert.ToString((MT_Point[Data_Adr, Convert.ToInt16(nByte)]), 2).PadLeft(8, '0');
                    else
                    {
                        if ((MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]) > 0)
                            return "TRUE";
                        else
                            return "FALSE";
                    }
                }
            }
            else
            {
                // Fn entries never read MT_Point and always display as empty text.
                return "";
            }
        }
        #endregion
    }
}
