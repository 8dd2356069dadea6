/*
 * Places a named function and its operand texts into one row of the shared Grid_State array,
 * refusing if the space is already taken. FnWrite2 upper-cases the name in FnStr[0], picks that
 * name's fixed cell width and one descriptor string per operand, and checks each needed cell from
 * column nX rightwards on row nY. A cell counts as free only when it is blank or holds "xLine". If
 * every cell is free, it hands the name, the descriptors and the operands to FnWrite3 and returns
 * "". If a cell is taken it warns and returns NotSpace; an unknown name gets a different warning
 * and message text. When the operand count is wrong, the operands are replaced with blanks so the
 * function still claims its full width.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Win32;

using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// FnStr[0] is the function name in any letter case, and FnStr[1] onward are the operand
        /// texts in order; nY and nX give the row and the first column. The result is "" on
        /// success, NotSpace when a needed cell is taken, or an error text for an unknown name.
        /// FnStr must be non-null with at least one element, because FnStr[0] is read first. The
        /// method checks no array bounds itself, so nX plus the function's width must fit inside
        /// Grid_State's second dimension. Cells are tested left to right, and the first taken cell
        /// ends the call with nothing written.
        /// </summary>
        public string FnWrite2(string[] FnStr, int nY, int nX) //Y:세로 X:가로
        {
            // Only the name is upper-cased, so "add", "Add" and "ADD" all reach the same case.
            // Operand texts go on to FnWrite3 exactly as given.
            switch (FnStr[0].ToUpper())
            {
                // "=" takes two operands and so spans three cells: one for the name and one per
                // operand.
                case "=":
                    // Any other entry count swaps in an all-blank array of the right size, and
                    // operands already present are dropped. For example, {"=", "a"} becomes {"=",
                    // "", ""}. From here on only this array's length and its operand entries are
                    // used; the name that gets written comes from the literal in the FnWrite3
                    // call.
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "=", "", "" };

                    // After the reset FnStr.Length is 3 here, so the loop checks exactly the cells
                    // the function will occupy: columns nX, nX+1 and nX+2 of row nY.
                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        // A cell is free if it is blank or holds the literal "xLine"; any other
                        // text, such as part of another function, blocks the placement. The whole
                        // check finishes before FnWrite3 is called, so a refusal leaves Grid_State
                        // untouched.
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            // The text tells the user that an overlapping contact or function
                            // exists and asks them to make room. It is shown modally with this
                            // form as owner before the method returns.
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returning NotSpace rather than "" lets the caller tell a space
                            // failure from success and from the unknown-name text.
                            return NotSpace;
                        }
                    }
                    // The first array is the name followed by one descriptor per operand, and the
                    // second holds the operand texts in the same order, so descriptor i+1 goes
                    // with operand i. Both operands of "=" get the same plain descriptor.
                    // FnWrite3's return value, if any, is discarded.
                    FnWrite3(new string[] { "=", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // ">" uses the same three-cell layout and descriptors as "=", and differs only in
                // the name passed to FnWrite3.
                case ">":
                    // A call with only the name, {">"}, still becomes three entries here, so the
                    // empty box claims its full width.
                    if (FnStr.Length != 3)
                        FnStr = new string[] { ">", "", "" };

                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The two operands go through unchanged in their original order; FnWrite3
                    // receives them as {FnStr[1], FnStr[2]}.
                    FnWrite3(new string[] { ">", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "<" shares the comparison layout: three cells, two operands, identical
                // descriptors.
                case "<":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "<", "", "" };

                    // For example, with nY = 4 and nX = 7 this checks Grid_State[4,7], [4,8] and
                    // [4,9].
                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal separates this call from the other comparison cases.
                    FnWrite3(new string[] { "<", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // ">=" is a two-character name. It matches only as typed, because ToUpper leaves
                // the symbols unchanged.
                case ">=":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { ">=", "", "" };

                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The width is still three cells whatever the name's length; the name takes
                    // one cell.
                    FnWrite3(new string[] { ">=", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "<=" follows the same three-cell comparison pattern.
                case "<=":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "<=", "", "" };

                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // A change to the operand descriptors here has to be repeated in the other
                    // comparison cases to keep them consistent.
                    FnWrite3(new string[] { "<=", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "<>" is the last of the six comparison names and has the same layout as "=".
                case "<>":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "<>", "", "" };

                    // As in the other comparisons, at least one free cell past nX+1 must exist in
                    // the row, or the index runs past the grid.
                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Operands are passed exactly as given, including empty strings left by the
                    // reset.
                    FnWrite3(new string[] { "<>", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "ADD" takes three operands and spans four cells. The third operand's descriptor
                // carries an extra "%(O)" that the first two lack.
                case "ADD":
                    // For example, {"ADD", "a", "b"} has three entries, not four, so it becomes
                    // four blanks and "a" and "b" are not written.
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "ADD", "", "", "" };

                    // With nY = 3 and nX = 2 this checks Grid_State[3,2] through [3,5].
                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The three operands line up with the three descriptors after the name; the
                    // "%(O)" one pairs with FnStr[3].
                    FnWrite3(new string[] { "ADD", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "SUB" has the same four-cell, three-operand layout and descriptors as "ADD".
                case "SUB":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "SUB", "", "", "" };

                    // The loop bound is the reset length, so exactly four cells are tested.
                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the ADD call.
                    FnWrite3(new string[] { "SUB", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "MUL" shares the four-cell arithmetic layout with ADD and SUB.
                case "MUL":
                    // Only the length and blank entries of this replacement matter afterwards; the
                    // name passed to FnWrite3 below is the literal "MUL".
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "SUB", "", "", "" };

                    // Four cells are tested, from nX to nX+3.
                    for (int r = 0; r < FnStr.Length; r++)
                    {
                        if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The last operand again has the "%(O)" descriptor, like the other arithmetic
                    // cases.
                    FnWrite3(new string[] { "MUL", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "DIV" reserves five cells whatever FnStr holds, and accepts either three or four
                // operands. Its fourth descriptor adds "(X)" to the "%(O)" form used by the third.
                case "DIV":
                    // With exactly three operands the fourth slot is treated as omitted but still
                    // reserved.
                    if (FnStr.Length == 4)
                    {
                        // The bound is the literal 5, not FnStr.Length (4), so the cell for the
                        // missing fourth operand must also be free. For example, {"DIV", "a", "b",
                        // "c"} at nX = 0 checks columns 0 to 4.
                        for (int r = 0; r < 5; r++)
                        {
                            if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // A blank is sent for the fourth operand so that FnWrite3 still gets one
                        // operand per descriptor.
                        FnWrite3(new string[] { "DIV", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)%(O)", "%(B)%(W)%(D)%(O)(X)" },
                                 new string[] { FnStr[1], FnStr[2], FnStr[3], "" }, nY, nX);
                    }
                    else if (FnStr.Length == 5)
                    {
                        // Here FnStr.Length is 5, so the loop covers the same five cells as the
                        // other DIV branches.
                        for (int r = 0; r < FnStr.Length; r++)
                        {
                            if (Grid_State[nY, nX + r] != "" && Grid_State[nY, nX + r] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // All four supplied operands pass through unchanged.
                        FnWrite3(new string[] { "DIV", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)%(O)", "%(B)%(W)%(D)%(O)(X)" },
                                 new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4] }, nY, nX);
                    }
                    else
                    {
                        // Any other count, such as the bare name or six entries, still reserves
                        // five cells, and all supplied operands are discarded.
                        for (int i = 0; i < 5; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // Four blanks keep the operand count equal to the four descriptors after
                        // the name.
                        FnWrite3(new string[] { "DIV", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)%(O)", "%(B)%(W)%(D)%(O)(X)" },
                                 new string[] { "", "", "", "" }, nY, nX);
                    }
                    // Every DIV branch ends up here, having written five cells or returned
                    // NotSpace earlier.
                    break;

                // "H2D" takes two operands over three cells. The first descriptor ends in "(US)"
                // and the second in "(O)".
                case "H2D":
                    // A wrong count becomes three entries: the name slot and two blank operands.
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "H2D", "", "" };

                    // The loop checks columns nX to nX+2.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The descriptor order is "(US)" first and "(O)" second; the TON family below
                    // uses the reverse order.
                    FnWrite3(new string[] { "H2D", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "D2H" has the same layout and descriptors as "H2D".
                case "D2H":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "D2H", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the H2D call.
                    FnWrite3(new string[] { "D2H", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "INV" shares the H2D two-operand layout.
                case "INV":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "INV", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The first operand takes the "(US)" descriptor and the second the "(O)" one.
                    FnWrite3(new string[] { "INV", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "NEG" shares the H2D two-operand layout as well.
                case "NEG":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "NEG", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Operands are handed over in the order given.
                    FnWrite3(new string[] { "NEG", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // Like "DIV", "CTU" has a fixed width (four cells) but accepts either two or three
                // operands. Its last descriptor, "%(BIT)(X)", differs from the word-style
                // descriptors before it.
                case "CTU":
                    // With two operands the third is treated as omitted, but its cell is still
                    // reserved.
                    if (FnStr.Length == 3)
                    {
                        // The literal 4 reaches one cell past FnStr.Length (3). For example, at nX
                        // = 5 it checks columns 5 to 8.
                        for (int i = 0; i < 4; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // A blank third operand keeps three operands paired with the three
                        // descriptors.
                        FnWrite3(new string[] { "CTU", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)", "%(BIT)(X)" },
                                 new string[] { FnStr[1], FnStr[2], "" }, nY, nX);
                    }
                    else if (FnStr.Length == 4)
                    {
                        // With all three operands supplied, FnStr.Length is 4 and equals the fixed
                        // width.
                        for (int i = 0; i < FnStr.Length; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // Every operand is passed through.
                        FnWrite3(new string[] { "CTU", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)", "%(BIT)(X)" },
                                 new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    }
                    else
                    {
                        // Any other count, including the bare name, reserves four cells and writes
                        // all-blank operands.
                        for (int i = 0; i < 4; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // Three blanks keep the operand count equal to the descriptor count.
                        FnWrite3(new string[] { "CTU", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)", "%(BIT)(X)" },
                                 new string[] { "", "", "" }, nY, nX);
                    }
                    break;

                // "CTD" mirrors "CTU" exactly: four cells, two or three operands, and the same
                // descriptors.
                case "CTD":
                    if (FnStr.Length == 3)
                    {
                        // The literal 4 reserves the optional third operand's cell.
                        for (int i = 0; i < 4; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // The omitted third operand is sent as "".
                        FnWrite3(new string[] { "CTD", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)", "%(BIT)(X)" },
                                 new string[] { FnStr[1], FnStr[2], "" }, nY, nX);
                    }
                    else if (FnStr.Length == 4)
                    {
                        // FnStr.Length is 4 in this branch.
                        for (int i = 0; i < FnStr.Length; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // All three operands are used as given.
                        FnWrite3(new string[] { "CTD", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)", "%(BIT)(X)" },
                                 new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    }
                    else
                    {
                        // The fallback reserves four cells whatever the entry count.
                        for (int i = 0; i < 4; i++)
                        {
                            if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                            {
                                MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return NotSpace;
                            }
                        }
                        // All operands are blank in the fallback.
                        FnWrite3(new string[] { "CTD", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)", "%(BIT)(X)" },
                                 new string[] { "", "", "" }, nY, nX);
                    }
                    break;

                // "HCNT" takes two operands over three cells, with the same descriptors as "H2D".
                case "HCNT":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "HCNT", "", "" };

                    // Columns nX to nX+2 must be free.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The first operand pairs with "(US)" and the second with "(O)".
                    FnWrite3(new string[] { "HCNT", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "HRST" takes a single operand, so it spans just two cells.
                case "HRST":
                    // Anything but exactly one operand is replaced by {"HRST", ""}.
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "HRST", "" };

                    // Only columns nX and nX+1 are tested.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // One descriptor and one operand are passed.
                    FnWrite3(new string[] { "HRST", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "TON" takes two operands over three cells. The first descriptor ends in "(O)"
                // and the second in "(US)", the reverse of H2D.
                case "TON":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "TON", "", "" };

                    // The loop checks the three cells the function will occupy.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The operands keep their order, so FnStr[1] pairs with the "(O)" descriptor.
                    FnWrite3(new string[] { "TON", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "TOFF" has the TON layout: three cells and two operands.
                case "TOFF":
                    // Only the length and the blanks of this replacement are used later; the name
                    // written below is the literal "TOFF".
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "TOF", "", "" };

                    // Three cells are tested, as for TON.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Apart from the name, the descriptors match TON.
                    FnWrite3(new string[] { "TOFF", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "TPL" also follows the TON layout.
                case "TPL":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "TPL", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // "(O)" comes first and "(US)" second, as in TON.
                    FnWrite3(new string[] { "TPL", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "TMON" is the last of the four names that share the TON layout.
                case "TMON":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "TMON", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Operands pass through in order.
                    FnWrite3(new string[] { "TMON", "%(B)%(W)%(D)(O)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "JMP" takes one operand over two cells, and its descriptor is "%(S)", a form
                // that none of the numeric-style operands use.
                case "JMP":
                    // A wrong count becomes {"JMP", ""}.
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "JMP", "" };

                    // Columns nX and nX+1 are tested.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The single operand pairs with the "%(S)" descriptor.
                    FnWrite3(new string[] { "JMP", "%(S)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "JMPN" has the same one-operand "%(S)" layout as "JMP".
                case "JMPN":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "JMPN", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the JMP call.
                    FnWrite3(new string[] { "JMPN", "%(S)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "LABEL" also uses the one-operand "%(S)" layout.
                case "LABEL":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "LABEL", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The operand is passed unchanged, including an empty string left by the
                    // reset.
                    FnWrite3(new string[] { "LABEL", "%(S)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "WAND" takes three operands over four cells: two "(US)" inputs and a third with
                // the "%(O)" suffix.
                case "WAND":
                    // A wrong count becomes four entries, the name slot plus three blanks.
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "WAND", "", "", "" };

                    // For example, at nY = 0 and nX = 1 this checks Grid_State[0,1] through [0,4].
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Descriptor order is "(US)", "(US)", then "%(O)".
                    FnWrite3(new string[] { "WAND", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "WOR" has the WAND layout.
                case "WOR":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "WOR", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the WAND call.
                    FnWrite3(new string[] { "WOR", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "WXOR" has the WAND layout as well.
                case "WXOR":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "WXOR", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The three operands go through in order.
                    FnWrite3(new string[] { "WXOR", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "ADC" takes four operands over five cells: first "(US)", two plain middle ones,
                // and a last one ending in "(O)".
                case "ADC":
                    // Any count other than name plus four operands is replaced by five blank
                    // entries.
                    if (FnStr.Length != 5)
                        FnStr = new string[] { "ADC", "", "", "", "" };

                    // Columns nX through nX+4 must all be free.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The four operands line up one to one with the four descriptors after the
                    // name.
                    FnWrite3(new string[] { "ADC", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4] }, nY, nX);
                    break;

                // "ADC2" has the same five-cell layout and descriptors as "ADC".
                case "ADC2":
                    if (FnStr.Length != 5)
                        FnStr = new string[] { "ADC2", "", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the ADC call.
                    FnWrite3(new string[] { "ADC2", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4] }, nY, nX);
                    break;

                // "DAC" is five cells wide like "ADC", but its last operand uses the plain
                // descriptor instead of the "(O)" one.
                case "DAC":
                    if (FnStr.Length != 5)
                        FnStr = new string[] { "DAC", "", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The first descriptor is "(US)" and the other three are plain.
                    FnWrite3(new string[] { "DAC", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4] }, nY, nX);
                    break;

                // "NTEMP" takes two operands over three cells: a plain first one and a second
                // ending in "(O)".
                case "NTEMP":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "NTEMP", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // FnStr[1] gets the plain descriptor and FnStr[2] the "(O)" one.
                    FnWrite3(new string[] { "NTEMP", "%(B)%(W)%(D)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "PWM" takes three operands over four cells, all with the "(US)" descriptor.
                case "PWM":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "PWM", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // All three descriptors are identical, so only the operand order tells the
                    // values apart.
                    FnWrite3(new string[] { "PWM", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "FPWM" takes two "(US)" operands over three cells.
                case "FPWM":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "FPWM", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Two identical descriptors follow the name.
                    FnWrite3(new string[] { "FPWM", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "NPWM" has the same four-cell, three "(US)" layout as "PWM".
                case "NPWM":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "NPWM", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the PWM call.
                    FnWrite3(new string[] { "NPWM", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "POFF" takes one "(US)" operand over two cells.
                case "POFF":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "POFF", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // One descriptor and one operand are passed.
                    FnWrite3(new string[] { "POFF", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "MOV" takes two operands over three cells: a plain source and a second ending in
                // "(O)".
                case "MOV":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "MOV", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // FnStr[1] pairs with the plain descriptor and FnStr[2] with the "(O)" one.
                    FnWrite3(new string[] { "MOV", "%(B)%(W)%(D)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "MCS" takes one plain operand over two cells.
                case "MCS":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "MCS", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The operand gets the plain descriptor, not the "(US)" one used by the other
                    // one-operand cases.
                    FnWrite3(new string[] { "MCS", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "MCSCLR" has the same layout as "MCS".
                case "MCSCLR":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "MCSCLR", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the MCS call.
                    FnWrite3(new string[] { "MCSCLR", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "SHL" takes three operands over four cells: two "(US)" inputs and a third with
                // "%(O)", the same descriptor pattern as WAND.
                case "SHL":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "SHL", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The operands keep their order through to FnWrite3.
                    FnWrite3(new string[] { "SHL", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "SHR" has the SHL layout.
                case "SHR":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "SHR", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the SHL call.
                    FnWrite3(new string[] { "SHR", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)%(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "PUT" takes three "(US)" operands over four cells.
                case "PUT":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "PUT", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // All three descriptors are identical.
                    FnWrite3(new string[] { "PUT", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "GET" is four cells wide like "PUT", but its third operand ends in "(O)" instead
                // of "(US)".
                case "GET":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "GET", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The first two operands take "(US)" and the third takes "(O)".
                    FnWrite3(new string[] { "GET", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "PUTLEN" takes two operands over three cells: one "(US)", then one "(O)".
                case "PUTLEN":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "PUTLEN", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // FnStr[1] pairs with "(US)" and FnStr[2] with "(O)".
                    FnWrite3(new string[] { "PUTLEN", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "GETLEN" has the PUTLEN layout.
                case "GETLEN":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "GETLEN", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the PUTLEN call.
                    FnWrite3(new string[] { "GETLEN", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "ISTA" takes two operands over three cells: a "(US)" one and a second with the
                // "%(BIT)" descriptor.
                case "ISTA":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "ISTA", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The second operand goes with "%(BIT)", not a word-style descriptor.
                    FnWrite3(new string[] { "ISTA", "%(B)%(W)%(D)(US)", "%(BIT)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "ISTP" takes no operands. FnStr is neither checked nor reset, so any extra
                // entries are ignored and only the name's cell is reserved.
                case "ISTP":
                    // This single pass tests only Grid_State[nY, nX].
                    for (int i = 0; i < 1; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // null stands in for the operand array, so FnWrite3 gets just the name with no
                    // descriptors.
                    FnWrite3(new string[] { "ISTP" },
                             null, nY, nX);
                    break;

                // "IADR" has the ISTA layout: a "(US)" operand, then a "%(BIT)" one, over three
                // cells.
                case "IADR":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "IADR", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The operands go through in order.
                    FnWrite3(new string[] { "IADR", "%(B)%(W)%(D)(US)", "%(BIT)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "IWR" takes one "(US)" operand over two cells.
                case "IWR":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "IWR", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // One descriptor and one operand are passed.
                    FnWrite3(new string[] { "IWR", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "IRD" takes two operands over three cells: one ending in "(O)" and then a
                // "%(BIT)" one.
                case "IRD":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "IRD", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Compared with ISTA, the first descriptor ends in "(O)" instead of "(US)".
                    FnWrite3(new string[] { "IRD", "%(B)%(W)%(D)(O)", "%(BIT)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "ISR" takes one operand ending in "(O)" over two cells.
                case "ISR":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "ISR", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // A single operand is passed.
                    FnWrite3(new string[] { "ISR", "%(B)%(W)%(D)(O)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "DS3231_WR" is one of the two widest functions here: seven operands over eight
                // cells, all with the same plain descriptor.
                case "DS3231_WR":
                    // Anything but exactly seven operands is replaced by eight blank entries.
                    if (FnStr.Length != 8)
                        FnStr = new string[] { "DS3231_WR", "", "", "", "", "", "", "" };

                    // For example, at nX = 10 this checks columns 10 to 17, so at least eight
                    // cells must remain in the row from nX.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Seven identical descriptors follow the name, so only position tells the
                    // operands apart.
                    FnWrite3(new string[] { "DS3231_WR", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4], FnStr[5], FnStr[6], FnStr[7] }, nY, nX);
                    break;

                // "DS3231_RD" has the same eight-cell layout as "DS3231_WR".
                case "DS3231_RD":
                    if (FnStr.Length != 8)
                        FnStr = new string[] { "DS3231_RD", "", "", "", "", "", "", "" };

                    // Columns nX through nX+7 are tested.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the write variant.
                    FnWrite3(new string[] { "DS3231_RD", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4], FnStr[5], FnStr[6], FnStr[7] }, nY, nX);
                    break;

                // "CINI" takes two "(US)" operands over three cells.
                case "CINI":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "CINI", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Both descriptors are identical.
                    FnWrite3(new string[] { "CINI", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "CLOC" takes three "(US)" operands over four cells.
                case "CLOC":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "CLOC", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The three operands pass in the order given.
                    FnWrite3(new string[] { "CLOC", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "CPUT" takes three operands over four cells; the last has the "%(S)" descriptor.
                case "CPUT":
                    if (FnStr.Length != 4)
                        FnStr = new string[] { "CPUT", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Two "(US)" descriptors come before the "%(S)" one.
                    FnWrite3(new string[] { "CPUT", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)(US)", "%(S)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3] }, nY, nX);
                    break;

                // "CGET" takes two operands over three cells: a "(US)" one and a plain one.
                case "CGET":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "CGET", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // FnStr[1] gets "(US)" and FnStr[2] the plain descriptor.
                    FnWrite3(new string[] { "CGET", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "CSTR" takes two operands over three cells: a "(US)" one and a "%(S)" one.
                case "CSTR":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "CSTR", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The second operand pairs with "%(S)".
                    FnWrite3(new string[] { "CSTR", "%(B)%(W)%(D)(US)", "%(S)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "CINT" takes five operands over six cells: one "(US)", two plain, and two
                // "%(BIT)".
                case "CINT":
                    // Any count other than name plus five operands is replaced by six blanks.
                    if (FnStr.Length != 6)
                        FnStr = new string[] { "CINT", "", "", "", "", "" };

                    // Columns nX through nX+5 must be free.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The five operands line up one to one with the five descriptors after the
                    // name.
                    FnWrite3(new string[] { "CINT", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(BIT)", "%(BIT)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4], FnStr[5] }, nY, nX);
                    break;

                // "CHEX" takes four operands over five cells: one "(US)", two plain, then one
                // "%(BIT)".
                case "CHEX":
                    if (FnStr.Length != 5)
                        FnStr = new string[] { "CHEX", "", "", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The pattern is that of CINT with only one "%(BIT)" operand.
                    FnWrite3(new string[] { "CHEX", "%(B)%(W)%(D)(US)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(BIT)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4] }, nY, nX);
                    break;

                // "CCLS" takes one "(US)" operand over two cells.
                case "CCLS":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "CCLS", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // One operand is passed.
                    FnWrite3(new string[] { "CCLS", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "CCON" has the CCLS layout.
                case "CCON":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "CCON", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the CCLS call.
                    FnWrite3(new string[] { "CCON", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "CCOF" has the CCLS layout too.
                case "CCOF":
                    if (FnStr.Length != 2)
                        FnStr = new string[] { "CCOF", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The single operand goes through unchanged.
                    FnWrite3(new string[] { "CCOF", "%(B)%(W)%(D)(US)" },
                             new string[] { FnStr[1] }, nY, nX);
                    break;

                // "CLON", like "ISTP", ignores any entries after the name and reserves just one
                // cell.
                case "CLON":
                    // Only Grid_State[nY, nX] is tested.
                    for (int i = 0; i < 1; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // A null operand array is passed, as for the other operand-less names.
                    FnWrite3(new string[] { "CLON" },
                             null, nY, nX);
                    break;

                // "CLOF" has the CLON layout: one cell and no operands.
                case "CLOF":
                    for (int i = 0; i < 1; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // null again replaces the operand array.
                    FnWrite3(new string[] { "CLOF" },
                             null, nY, nX);
                    break;

                // "FINI" takes two plain operands over three cells.
                case "FINI":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "FINI", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Both operands share the plain descriptor.
                    FnWrite3(new string[] { "FINI", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "FINT" takes six operands over seven cells: four plain, then two "%(BIT)".
                case "FINT":
                    // A wrong count becomes seven entries, the name slot plus six blanks.
                    if (FnStr.Length != 7)
                        FnStr = new string[] { "FINT", "", "", "", "", "", "" };

                    // Columns nX through nX+6 must be free.
                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // The six operands line up one to one with the six descriptors after the name.
                    FnWrite3(new string[] { "FINT", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(B)%(W)%(D)", "%(BIT)", "%(BIT)" },
                             new string[] { FnStr[1], FnStr[2], FnStr[3], FnStr[4], FnStr[5], FnStr[6] }, nY, nX);
                    break;

                // "FDATA" takes two plain operands over three cells, the same as "FINI".
                case "FDATA":
                    if (FnStr.Length != 3)
                        FnStr = new string[] { "FDATA", "", "" };

                    for (int i = 0; i < FnStr.Length; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // Only the name literal differs from the FINI call.
                    FnWrite3(new string[] { "FDATA", "%(B)%(W)%(D)", "%(B)%(W)%(D)" },
                             new string[] { FnStr[1], FnStr[2] }, nY, nX);
                    break;

                // "END" takes no operands and reserves a single cell; extra entries in FnStr are
                // ignored.
                case "END":
                    // The single pass tests only Grid_State[nY, nX].
                    for (int i = 0; i < 1; i++)
                    {
                        if (Grid_State[nY, nX + i] != "" && Grid_State[nY, nX + i] != "xLine")
                        {
                            MetroMessageBox.Show(this, "\r\n   중첩되는 접점 또는 펑션이 있습니다.\r\n\r\n   공간을 확보해 주시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return NotSpace;
                        }
                    }
                    // A null operand array is passed, as for ISTP, CLON and CLOF.
                    FnWrite3(new string[] { "END" },
                             null, nY, nX);
                    break;

                // An unknown name writes nothing. The user is told that the entered function
                // name is wrong, and the caller gets that text, which differs from both "" and
                // NotSpace.
                default:
                    // The occupancy check is skipped here, because no width is known for an
                    // unrecognised name.
                    MetroMessageBox.Show(this, "\r\n   입력하신 펑션의 이름이 잘못되었습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The returned text is the dialog message without its leading line breaks and
                    // indentation, so a caller matching on it must use this exact string.
                    return "입력하신 펑션의 이름이 잘못되었습니다.";
            }
            // Every recognised name that passes its check reaches this point after one FnWrite3
            // call, and "" marks success.
            return "";
        }
    }
}
