/*
 * Draws the ladder editor grid and, in monitor mode, works out from live device memory which cells
 * carry power so they can be coloured. OnPaint sizes the visible rows, recounts how many fit, and
 * renders into a fresh offscreen bitmap Map_Out: row numbers, cell outlines, cursor and selection,
 * symbols and block frames, then a text pass of names, symbols and live values. The monitor pass
 * reads MT_Point through WhatType, whose shared outputs IsNum, IsType, Data_Adr, nByte and nBit
 * must be set before each read. It fills local Use, Use2, Use3 and FnType arrays that the drawing
 * consults. The bitmap is finally copied onto the form, shifted by the horizontal scroll position.
 */
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Components;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Linq;
using System.IO.Ports;
using System.Resources;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region OnPaint
        /// <summary>
        /// Paints the whole visible ladder grid into the offscreen bitmap Map_Out, then copies it
        /// onto the form. When IsMonitor is set, it first works out which cells carry power from
        /// the device memory in MT_Point. Every exception in the body is caught below, so a bad
        /// operand string is written to the debug output instead of escaping the paint handler.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole body sits inside this try. A failure before the bitmap is copied leaves
            // e.Graphics with only the base painting, which the catch block runs again.
            try
            {
                // The base MetroForm painting runs before any custom drawing. Later,
                // e.Graphics.Clear(toolBackColor) fills the paint area, so the title and the
                // copied bitmap land on a flat background.
                base.OnPaint(e); // 그리기 유틸리티

                #region 심볼 길이 계산
                // Last_Computer_Line is the index of the last row whose height is refreshed below.
                // The refresh loop includes both ends of the range.
                int Last_Computer_Line = 0;
                // The last visible row is the head row plus the visible row count minus one,
                // clamped to Grid_Last_Number. For example, head 100 with 20 rows gives 119,
                // unless the program ends sooner.
                Last_Computer_Line = Grid_Head_Number + Grid_y_Count - 1;
                if (Last_Computer_Line > Grid_Last_Number) Last_Computer_Line = Grid_Last_Number;
                // Grid_y_Count here still holds the count from the previous paint, because the
                // recount comes after this loop. Rows that the recount adds keep whatever height
                // the array already held until a later paint refreshes them.
                for (int Height_rCnt = Grid_Head_Number; Height_rCnt <= Last_Computer_Line; Height_rCnt++)
                {
                    // A row is as tall as its tallest cell and never shorter than
                    // Grid_Default_Height. For example, default 60 with cells of 60 and 90 gives
                    // 90. Rows outside this visible range keep whatever height the array already
                    // holds.
                    Grid_Height_arr[Height_rCnt] = Grid_Default_Height;
                    // Grid_Height_BF holds one height per cell, indexed [row, column]. This inner
                    // loop takes the maximum across the Grid_x_Count columns of one row.
                    for (int Height_eCnt = 0; Height_eCnt < Grid_x_Count; Height_eCnt++)
                    {
                        if (Grid_Height_BF[Height_rCnt, Height_eCnt] > Grid_Height_arr[Height_rCnt]) Grid_Height_arr[Height_rCnt] = Grid_Height_BF[Height_rCnt, Height_eCnt];
                    } // for (int Height_eCnt = 0; Height_eCnt < Grid_x_Count; Height_eCnt++)
                } // for (int Height_rCnt = Grid_Head_Number; Height_rCnt <= Last_Computer_Line; Height_rCnt++)
                #endregion

                // Temp is a running sum, in pixels, of row heights from the head row downward.
                int Temp = 0;
                // Recounts how many rows fit between Grid_Zero_y and the bottom bar using the real
                // row heights. The row that crosses the limit is still counted, so a partly
                // visible last row is drawn.
                for (int rCnt = Grid_Head_Number; rCnt <= Grid_Last_Number; rCnt++)
                {
                    Temp = Temp + Grid_Height_arr[rCnt];
                    // The free height is the client height minus the grid's top offset Grid_Zero_y
                    // and the bottom bar BottomHeight. Because the test is >=, a row that ends
                    // exactly on the limit is the last one counted.
                    if (Temp >= this.ClientSize.Height - Grid_Zero_y - BottomHeight)
                    {
                        // For example, 400 px free and rows of 100 px gives Temp 400 at the fourth
                        // row, so the count is 4. If the rows run out before the limit,
                        // Grid_y_Count keeps its previous value.
                        Grid_y_Count = (rCnt - Grid_Head_Number + 1);
                        // Leaving at the first crossing keeps Grid_y_Count at the smallest row
                        // count that fills the free space.
                        break;
                    } // if (Temp >= this.ClientSize.Height - Grid_Zero_y - BottomHeight)
                } // for (int rCnt = Grid_Head_Number; rCnt <= Grid_Last_Number; rCnt++)

                // A fresh bitmap is made on every paint. It is wide enough for the header plus all
                // Grid_x_Count columns, so horizontal scrolling later only picks a source
                // rectangle out of it.
                Map_Out = new Bitmap(Grid_Head_Width + (Grid_x_Count * Grid_Width), this.ClientSize.Height - BottomHeight);
                // g draws only into Map_Out. Nothing reaches the screen until the bitmap is copied
                // onto e.Graphics near the end of the method.
                Graphics g = Graphics.FromImage(Map_Out);

                // The whole bitmap, header area included, is filled with Grid_BackColor before
                // anything else is drawn. Space below the last program row therefore shows the
                // grid background.
                g.Clear(Grid_BackColor);

                // The scroll bars are repositioned on each paint so they follow the current client
                // size. The vertical bar starts one pixel above the grid top.
                vScrollBar1.Location = new Point(this.ClientSize.Width - vScrollBar1.Width, Grid_Zero_y - 1);
                // The bar's height is the grid area plus one pixel, which matches the one-pixel
                // upward shift of its position. It therefore spans from just above the grid down
                // to the bottom bar.
                vScrollBar1.Size = new Size(15, this.ClientSize.Height - Grid_Zero_y - BottomHeight + 1);

                // The horizontal bar spans from the grid's left edge (header included) to the
                // vertical bar and sits just above the status strip.
                xScroll.Size = new Size(this.ClientSize.Width - Grid_Zero_x + Grid_Head_Width - vScrollBar1.Width, 15);
                // Its x equals the x at which Map_Out is later drawn (Grid_Zero_x -
                // Grid_Head_Width), so the bar lines up with the header's left edge.
                xScroll.Location = new Point(Grid_Zero_x - Grid_Head_Width, this.ClientSize.Height - statusStrip1.Height - xScroll.Height);

                #region 헤드(줄번호) 그리기 1번
                // The header column holds row numbers. Row heights come from Grid_Height_arr, so
                // taller rows get taller header boxes.
                g.FillRectangle(new SolidBrush(Grid_BackColor), 0, 0, Grid_Head_Width, Map_Out.Height); // 헤드 배경
                // This one StringFormat is reused for text throughout the method. Each text
                // section sets LineAlignment and Alignment before it draws, so values left by an
                // earlier section do not carry into it.
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                // Ty is the y of the current row's top edge inside the bitmap. It starts at 0
                // because the bitmap begins at the first visible row, not at the form's top.
                int Ty = 0;
                // One brush serves every row number, since the header text colour does not depend
                // on the row.
                SolidBrush sb = new SolidBrush(Grid_HeaderTextColor);
                // This loop uses the freshly recounted Grid_y_Count, so it can cover more or fewer
                // rows than the height loop above.
                for (int rCnt = Grid_Head_Number; rCnt < Grid_Head_Number + Grid_y_Count; rCnt++)
                {
                    // Each header box is outlined with a new 1 px DarkGray pen and uses the row's
                    // own height, so the header boxes line up with taller rows.
                    g.DrawRectangle(new Pen(Color.DarkGray, 1), 0, Ty, Grid_Head_Width, Grid_Height_arr[rCnt]);
                    // Row numbers are zero padded to four digits, so row 7 shows as "0007".
                    g.DrawString(string.Format("{0:0000}", rCnt), Header_Font, sb, new Rectangle(0, Ty, Grid_Head_Width, Grid_Height_arr[rCnt]), sf);
                    // Adding the row height moves Ty to the next row's top. Each later pass
                    // repeats the same accumulation from 0, so all passes agree on where each row
                    // lies.
                    Ty = Ty + Grid_Height_arr[rCnt];
                } // for (int rCnt = Grid_Head_Number; rCnt < Grid_Head_Number + Grid_y_Count; rCnt++)
                #endregion

                #region 그리드 그리기 줄(가로, 세로줄, 최하단)
                // Each drawing pass restarts Ty at 0 and adds the same row heights, so its row
                // tops match the header pass.
                Ty = 0;
                Pen pn = new Pen(Grid_LineColor, 1);
                // This dashed pen is set up, but each cell outline below is drawn with its own
                // solid pen.
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                pn.DashPattern = new float[] { 2, 2 };
                // ForLast is one past the last visible row, the same bound as the header loop. The
                // selection pass below reuses it.
                int ForLast = Grid_Head_Number + Grid_y_Count;
                for (int rCnt = Grid_Head_Number; rCnt < ForLast; rCnt++)
                {
                    // Every column gets an outline, including unused cells, so the grid stays
                    // visible on an empty program.
                    for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    {
                        // Cell x position is header width plus column times Grid_Width. For
                        // example, header 50 with width 80 puts column 2 at 210.
                        g.DrawRectangle(new Pen(Grid_LineColor, 1), Grid_Head_Width + (Grid_Width * eCnt), Ty, Grid_Width, Grid_Height_arr[rCnt]);
                    } // for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    Ty = Ty + Grid_Height_arr[rCnt];
                } // for (int rCnt = Grid_Head_Number; rCnt < Grid_Head_Number + Grid_y_Count; rCnt++)
                Ty = 0;
                #endregion

                #region 선택된 부분 강조
                Ty = 0;
                // Selection and cursor are drawn before the symbols and text, so wires, blocks and
                // names later appear on top of the highlight.
                for (int rCnt = Grid_Head_Number; rCnt < ForLast; rCnt++)
                {
                    // Click_Cell_y is compared with the absolute row index rCnt, not the position
                    // on screen. The cursor therefore stays on its program row while the view
                    // scrolls.
                    for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    {
                        // The cursor cell wins over selection: it gets a 3 px outline inset by one
                        // pixel and is never filled. Other selected cells are filled with
                        // GridSelectColor.
                        if (rCnt == Click_Cell_y && eCnt == Click_Cell_x) g.DrawRectangle(new Pen(GridCursorColor, 3), Grid_Head_Width + (Grid_Width * eCnt) + 1, Ty + 1, Grid_Width - 2, Grid_Height_arr[rCnt] - 2);
                        else if (SelectCell[rCnt, eCnt]) g.FillRectangle(new SolidBrush(GridSelectColor), Grid_Head_Width + (Grid_Width * eCnt), Ty, Grid_Width, Grid_Height_arr[rCnt]);
                    } // for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    Ty = Ty + Grid_Height_arr[rCnt];
                } // for (int rCnt = Grid_Head_Number; rCnt < Grid_Head_Number + Grid_y_Count; rCnt++)
                Ty = 0;
                #endregion

                #region 심볼 그리기
                // This bold 10 pt font draws the S, R, P and N letters on symbols. vbTextEmX uses
                // its size to centre them. A new Font is created on every paint.
                Font f = new Font("맑은 고딕", 10, FontStyle.Bold);
                // br1 carries the normal symbol colour. It is used for letters that keep that
                // colour whatever the power state.
                SolidBrush br1 = new SolidBrush(Grid_PointColor);
                SolidBrush br2 = new SolidBrush(MT_Color);

                // These arrays span every program row (Grid_End + 1), not just the visible ones,
                // because evaluation starts above the visible area and reads rows above and below
                // the current one. Use marks a cell that passes power.
                bool[,] Use = new bool[Grid_End + 1, Grid_x_Count]; // 총 사용가능개수 Grid_End + 1 줄 , 11칸 // 이 값이 True 이면 불이 켜져있고 False 이면 불이 꺼져있음. IsTrue 전용
                // Use2 marks a cell whose vertical link (yLine) carries power to the cells on its
                // right.
                bool[,] Use2 = new bool[Grid_End + 1, Grid_x_Count]; // 총 사용가능개수 Grid_End + 1 줄 , 11칸 // 이 값이 True 이면 수직선에 연결되있고 False 이면 수직선에 연결되어 있지 않는게 됨. ILNE 전용
                // Use3 marks a contact or coil whose own condition is met while no power reaches
                // it from the left. The drawing uses it to show the contact state apart from the
                // power flow.
                bool[,] Use3 = new bool[Grid_End + 1, Grid_x_Count]; // NC 전용.
                // FnType holds each operand cell's current value as an int. Bytes, words and
                // double words all end up here, so block comparisons are signed int comparisons
                // unless cast.
                int[,] FnType = new int[Grid_End + 1, Grid_x_Count]; // Fn 타입 - 전부 INT로 해서 계산함.

                // tTy is the offset from the row bottom used to place text on '%' cells, measured
                // from the default row height.
                int ForEnd = Grid_Head_Number + Grid_y_Count, tTy = Grid_Default_Height - 35;


                // Use, Use2, Use3 and FnType are locals that start all false or zero on each
                // paint. Outside monitor mode nothing is marked powered. In monitor mode the whole
                // state is rebuilt from MT_Point every time, and no power state carries over
                // between paints.
                if (IsMonitor)
                {
                    #region Logic & Switch
                    // Ty is reset here, but the evaluation below draws nothing and does not read
                    // it.
                    Ty = 0;
                    // Result holds a masked memory byte for contacts and bit inputs. Only whether
                    // it is zero matters afterwards.
                    int Result = 0;
                    // tLine and tCol hold the row and column of the operand cell that a block is
                    // currently reading.
                    int tLine = 0;
                    int tCol = 0;
                    // Evaluation starts one screenful above the head row so that vertical links
                    // and blocks starting above the visible area still feed power into it. For
                    // example, head 30 with 20 visible rows starts at row 10; head 5 clamps to 0.
                    int tR2 = Grid_Head_Number - Grid_y_Count;
                    #region 2. 중앙에 Contact

                    if (tR2 < 0) tR2 = 0;
                    // Evaluation goes column by column and runs every row of a column before
                    // moving right. Rules below read Use and Use2 of column eCnt - 1 and need them
                    // final; changing the loop order would break that.
                    for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    {
                        // Rows run from tR2 to one before ForEnd, the first row past the screen.
                        // Operand rows of a block that lie below ForEnd are still read, because
                        // each block reads its operands by fixed offsets from its EN row instead
                        // of waiting for the loop to reach them.
                        for (int rCnt = tR2; rCnt < ForEnd; rCnt++) // 이건 전체 라인 구하는 부분인데?
                        {
                            // Unused cells and comment cells ("//") are skipped and stay
                            // unpowered, so they also break the flow to their right.
                            if (!IsUse[rCnt, eCnt] || Grid_Name[rCnt, eCnt].StartsWith("//")) continue;

                            // A cell with a name and no state is a block operand. Its live value
                            // goes into FnType for the block next to it to compare against.
                            if (Grid_State[rCnt, eCnt] == "") // Empty - 전부 INT로 해서 계산함.
                            {
                                // A nameless cell with no state leaves FnType at 0 and is never
                                // marked powered, so it breaks the flow like an empty spot.
                                if (Grid_Name[rCnt, eCnt] != "")
                                {
                                    // Values are built from bytes of MT_Point in row Data_Adr,
                                    // starting at nByte. WORD joins nByte (low) and nByte + 1
                                    // (high) and casts to Int16, so bytes 0xFF, 0xFF give -1.
                                    // DWORD joins four bytes, low byte first. Any other type reads
                                    // one byte as sbyte, so 0x80 gives -128.
                                    WhatType(rCnt, eCnt);
                                    // For BIT the stored value is the masked byte, not 0 or 1. For
                                    // example, bit 3 set stores 8. Only zero versus non-zero is
                                    // meaningful.
                                    if (IsType == "BIT") FnType[rCnt, eCnt] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte)]) & (byte)Math.Pow(2, int.Parse(nBit)));
                                    else if (IsType == "WORD") FnType[rCnt, eCnt] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else if (IsType == "DWORD") FnType[rCnt, eCnt] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else FnType[rCnt, eCnt] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                } // if (Grid_Name[rCnt, eCnt] != "")
                            }
                            else if ((Grid_State[rCnt, eCnt].Contains("NO")) && (Grid_Comp[rCnt, eCnt] == "") || (Grid_State[rCnt, eCnt].Contains("Coil")) || (Grid_State[rCnt, eCnt].Contains("Set")) || (Grid_State[rCnt, eCnt].Contains("Reset")))
                            {
                                // Because && binds tighter than ||, the empty Grid_Comp check
                                // applies only to NO. Coil, Set and Reset cells take this branch
                                // whatever Grid_Comp holds. An NO cell with a compare set falls
                                // through to the compare branch further down.
                                WhatType(rCnt, eCnt);
                                // For a memory operand the contact's own state is its bit in
                                // MT_Point. For a literal, only TRUE or @ON (any case) counts as
                                // closed; every other literal is open.
                                if (!IsNum) Result = MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)];
                                else if (Grid_Name[rCnt, eCnt].ToUpper() == "TRUE" || Grid_Name[rCnt, eCnt].ToUpper() == "@ON") Result = 1;
                                else Result = 0;

                                // The NO, Coil, Set and Reset branch passes only when the bit is
                                // set. Coils use the same test, so a coil lights from its own
                                // output bit as well as from the power reaching it.
                                if (Result > 0)
                                {
                                    // Column 0 connects straight to the left rail. Elsewhere,
                                    // power comes from the powered cell on the left, from that
                                    // cell's vertical link, or from the vertical link one row up
                                    // in that column (a branch merging down).
                                    if (eCnt == 0) Use[rCnt, eCnt] = true;
                                    else if (((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1])) || ((rCnt > 0) && Use2[rCnt - 1, eCnt - 1])) Use[rCnt, eCnt] = true;
                                    else Use3[rCnt, eCnt] = true; // NC 전용.
                                }
                            }
                            else if ((Grid_State[rCnt, eCnt].Contains("NC")) && (Grid_Comp[rCnt, eCnt] == ""))
                            {
                                // WhatType runs on the NC cell itself, and the memory read matches
                                // the NO branch. Only the test on Result is inverted.
                                WhatType(rCnt, eCnt);
                                // Result is 0 when the named bit is clear and equals the bit's
                                // mask value when it is set. The NC branch acts on the clear case.
                                if (!IsNum) Result = (MT_Point[Data_Adr, Convert.ToInt16(nByte)]) & Bit[Convert.ToByte(nBit)];
                                else if (Grid_Name[rCnt, eCnt].ToUpper() == "TRUE" || Grid_Name[rCnt, eCnt].ToUpper() == "@ON") Result = 1;
                                else Result = 0;

                                // An NC contact passes when its bit is clear. A literal TRUE or
                                // @ON makes it open.
                                if (Result == 0)
                                {
                                    // The feed test is the same as for NO. A clear bit with no
                                    // feed sets Use3 instead, so the drawing shows the contact's
                                    // own state while its outgoing wire stays dark.
                                    if (eCnt == 0) Use[rCnt, eCnt] = true;
                                    else if (((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1])) || ((rCnt > 0) && Use2[rCnt - 1, eCnt - 1])) Use[rCnt, eCnt] = true;
                                    else Use3[rCnt, eCnt] = true; // NC 전용.
                                }
                            }
                            else if ((Grid_State[rCnt, eCnt].Contains("Positive_Edge")) || Grid_State[rCnt, eCnt].Contains("Negative_Edge"))
                            {
                                // Edge contacts are never marked powered by this evaluation. Their
                                // drawing below lights the wire from the left neighbour instead.
                                Use[rCnt, eCnt] = false;
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Not"))
                            {
                                // Not inverts the cell on its left. In column 0 there is nothing
                                // to invert, so it stays off.
                                if (eCnt > 0)
                                {
                                    // Only Use on the left is read, not Use2. A Not whose left
                                    // side is fed only through a vertical link in the previous
                                    // column therefore sees an unpowered input and turns on.
                                    if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = false;
                                    else Use[rCnt, eCnt] = true;
                                }
                                else Use[rCnt, eCnt] = false;
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("xLine"))
                            {
                                // A horizontal wire copies power from the left, from a vertical
                                // link in the previous column, or from the link one row above. The
                                // three checks only set the cell and never clear it.
                                if (eCnt == 0) Use[rCnt, eCnt] = true;
                                else
                                {
                                    if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                    if (Use2[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                    if ((rCnt > 0) && Use2[rCnt - 1, eCnt - 1]) Use[rCnt, eCnt] = true;
                                }
                            }
                            else if ((Grid_State[rCnt, eCnt] == "[EQUAL_I]EN") || (Grid_State[rCnt, eCnt] == "[NEQUAL_I]EN") || (Grid_State[rCnt, eCnt] == "[HIGHER_I]EN") || (Grid_State[rCnt, eCnt] == "[LOWER_I]EN") || (Grid_State[rCnt, eCnt] == "[SHIGHER_I]EN") || (Grid_State[rCnt, eCnt] == "[SLOWER_I]EN"))
                            {
                                // 전부 INT로 해서 계산함.
                                tLine = rCnt + 1;
                                // A compare block's IN1 and IN2 operands sit one column left of
                                // the block, in the two rows below its EN row. A block in column 0
                                // has no such column.
                                tCol = eCnt - 1;
                                // WhatType sets IsNum, IsType, Data_Adr, nByte and nBit for the
                                // given cell. Every read of MT_Point that follows depends on this
                                // call coming first.
                                WhatType(tLine, tCol);
                                // A memory operand is read as WORD, DWORD or one signed byte. A
                                // BIT operand has no case of its own and takes the byte path. For
                                // a literal, a 16# prefix marks hex, so 16#1F gives 31. Other text
                                // goes through Convert.ToInt32, which throws on non-numeric text
                                // and lands in the catch block.
                                if (!IsNum)
                                {
                                    // The value is stored in FnType at the operand's own cell. The
                                    // switch below reads it back by the same row and column
                                    // offsets.
                                    if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else if (IsType == "DWORD") FnType[tLine, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else FnType[tLine, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                }
                                else FnType[tLine, tCol] = Grid_Name[tLine, tCol].StartsWith("16#") ? Convert.ToInt32(Grid_Name[tLine, tCol].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[tLine, tCol]);

                                // IN2 is read the same way, from two rows below the EN row in the
                                // same left-hand column.
                                tLine = rCnt + 2;
                                tCol = eCnt - 1;
                                WhatType(tLine, tCol);
                                if (!IsNum)
                                {
                                    if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else if (IsType == "DWORD") FnType[tLine, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else FnType[tLine, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                }
                                else FnType[tLine, tCol] = Grid_Name[tLine, tCol].StartsWith("16#") ? Convert.ToInt32(Grid_Name[tLine, tCol].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[tLine, tCol]);

                                // The block output (Use on the EN cell) turns on only when the
                                // compare holds and the cell left of EN is powered. There is no
                                // column 0 case here.
                                switch (Grid_State[rCnt, eCnt])
                                {
                                    case "[EQUAL_I]EN":
                                        // IN1 is the cell at row + 1 and IN2 the cell at row + 2,
                                        // both one column left. For example, IN1 7 and IN2 7 pass,
                                        // while 7 and 8 do not.
                                        if (FnType[rCnt + 1, eCnt - 1] == FnType[rCnt + 2, eCnt - 1])
                                        {
                                            // Only Use on the left is tested here. A compare block
                                            // fed only through a vertical link (Use2) in the
                                            // previous column stays off, while a contact in the
                                            // same place would be fed.
                                            if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[NEQUAL_I]EN":
                                        // NEQUAL_I passes on any difference, for example IN1 3
                                        // against IN2 -3.
                                        if (FnType[rCnt + 1, eCnt - 1] != FnType[rCnt + 2, eCnt - 1])
                                        {
                                            if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[HIGHER_I]EN":
                                        // HIGHER_I is strict: IN1 5 against IN2 5 fails, and 6
                                        // against 5 passes.
                                        if (FnType[rCnt + 1, eCnt - 1] > FnType[rCnt + 2, eCnt - 1])
                                        {
                                            if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[LOWER_I]EN":
                                        // LOWER_I is strict as well: IN1 4 against IN2 5 passes,
                                        // and 5 against 5 fails.
                                        if (FnType[rCnt + 1, eCnt - 1] < FnType[rCnt + 2, eCnt - 1])
                                        {
                                            if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    // SHIGHER_I is greater-or-equal and SLOWER_I is less-or-equal.
                                    case "[SHIGHER_I]EN":
                                        if (FnType[rCnt + 1, eCnt - 1] >= FnType[rCnt + 2, eCnt - 1])
                                        {
                                            if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[SLOWER_I]EN":
                                        // SLOWER_I includes equality. For example, IN1 -2 against
                                        // IN2 0 passes, and so does 0 against 0.
                                        if (FnType[rCnt + 1, eCnt - 1] <= FnType[rCnt + 2, eCnt - 1])
                                        {
                                            if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                }
                            }
                            else if ((Grid_State[rCnt, eCnt].StartsWith("[Fn]<>")) || (Grid_State[rCnt, eCnt].StartsWith("[Fn]>=")) || (Grid_State[rCnt, eCnt].StartsWith("[Fn]<=")) || (Grid_State[rCnt, eCnt].StartsWith("[Fn]>")) || (Grid_State[rCnt, eCnt].StartsWith("[Fn]<")) || (Grid_State[rCnt, eCnt].StartsWith("[Fn]=")))
                            {
                                // 전부 INT로 해서 계산함.
                                tCol = eCnt;

                                // An inline "[Fn]" compare takes its two operands from the two
                                // cells to its right, on the same row.
                                for (int cnt = 0; cnt < 2; cnt++)
                                {
                                    // tCol starts at the compare's own column and is stepped
                                    // before each read. The two operands therefore come from eCnt
                                    // + 1 and then eCnt + 2.
                                    tCol = tCol + 1;
                                    WhatType(rCnt, tCol);
                                    // The read follows the same WORD, DWORD and signed-byte rules
                                    // as the block operands. Literals accept the same 16# hex
                                    // prefix.
                                    if (!IsNum)
                                    {
                                        if (IsType == "WORD") FnType[rCnt, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                        else if (IsType == "DWORD") FnType[rCnt, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                        else FnType[rCnt, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                    }
                                    else FnType[rCnt, tCol] = Grid_Name[rCnt, tCol].StartsWith("16#") ? Convert.ToInt32(Grid_Name[rCnt, tCol].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[rCnt, tCol]);
                                }

                                // The entry test uses StartsWith, but each case here must match
                                // the whole state text. A state that only begins with one of these
                                // operators enters the branch, matches no case and leaves the cell
                                // off.
                                switch (Grid_State[rCnt, eCnt])
                                {

                                    case "[Fn]=":
                                        // The left operand is the cell right after the compare,
                                        // and the right operand is the one after that. For
                                        // example, 10 and 10 make [Fn]= pass.
                                        if (FnType[rCnt, eCnt + 1] == FnType[rCnt, eCnt + 2])
                                        {
                                            // Unlike the block compares above, an inline compare
                                            // in column 0 is fed by the rail.
                                            if (eCnt == 0) Use[rCnt, eCnt] = true;
                                            else if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[Fn]<>":
                                        // [Fn]<> is the inequality case. Like every inline
                                        // compare, it reads Use on the left and not Use2.
                                        if (FnType[rCnt, eCnt + 1] != FnType[rCnt, eCnt + 2])
                                        {
                                            if (eCnt == 0) Use[rCnt, eCnt] = true;
                                            else if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[Fn]>":
                                        // [Fn]> is strict: 11 against 10 passes and 10 against 10
                                        // fails. [Fn]< mirrors it.
                                        if (FnType[rCnt, eCnt + 1] > FnType[rCnt, eCnt + 2])
                                        {
                                            if (eCnt == 0) Use[rCnt, eCnt] = true;
                                            else if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[Fn]<":
                                        if (FnType[rCnt, eCnt + 1] < FnType[rCnt, eCnt + 2])
                                        {
                                            if (eCnt == 0) Use[rCnt, eCnt] = true;
                                            else if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    // [Fn]>= and [Fn]<= include equality, so 10 against 10 passes
                                    // both.
                                    case "[Fn]>=":
                                        if (FnType[rCnt, eCnt + 1] >= FnType[rCnt, eCnt + 2])
                                        {
                                            if (eCnt == 0) Use[rCnt, eCnt] = true;
                                            else if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                    case "[Fn]<=":
                                        if (FnType[rCnt, eCnt + 1] <= FnType[rCnt, eCnt + 2])
                                        {
                                            if (eCnt == 0) Use[rCnt, eCnt] = true;
                                            else if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                        }
                                        break;
                                }
                            }
                            else if ((Grid_Comp[rCnt, eCnt] == "EQ_I") || (Grid_Comp[rCnt, eCnt] == "NE_I") || (Grid_Comp[rCnt, eCnt] == "HI_I") || (Grid_Comp[rCnt, eCnt] == "HE_I") || (Grid_Comp[rCnt, eCnt] == "LO_I") || (Grid_Comp[rCnt, eCnt] == "LE_I"))
                            {
                                // 전부 INT로 해서 계산함.
                                string BackUp = Grid_Name[rCnt, eCnt];
                                // WhatType reads its operand from Grid_Name, so the first compare
                                // operand (Grid_Comp1) is swapped in temporarily. The cell's own
                                // name must be put back at the end, or the grid would show and
                                // save the operand text instead.
                                Grid_Name[rCnt, eCnt] = Grid_Comp1[rCnt, eCnt];
                                // With the first operand's text in Grid_Name, WhatType sets IsNum
                                // and the memory location for it. X then takes its value by the
                                // same rules as other operands, with 16# marking a hex literal.
                                WhatType(rCnt, eCnt);
                                int X;
                                if (!IsNum)
                                {
                                    if (IsType == "WORD") X = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else if (IsType == "DWORD") X = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else X = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                }
                                else X = Grid_Name[rCnt, eCnt].StartsWith("16#") ? Convert.ToInt32(Grid_Name[rCnt, eCnt].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[rCnt, eCnt]);
                                // The second operand comes from Grid_Comp2 by the same swap.
                                Grid_Name[rCnt, eCnt] = Grid_Comp2[rCnt, eCnt];
                                // This second WhatType call overwrites the shared outputs of the
                                // first. X is therefore fully computed before this swap.
                                WhatType(rCnt, eCnt);
                                int Y;
                                if (!IsNum)
                                {
                                    if (IsType == "WORD") Y = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else if (IsType == "DWORD") Y = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else Y = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                }
                                else Y = Grid_Name[rCnt, eCnt].StartsWith("16#") ? Convert.ToInt32(Grid_Name[rCnt, eCnt].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[rCnt, eCnt]);
                                // The original name is restored before the cell is used again.
                                Grid_Name[rCnt, eCnt] = BackUp;

                                // This result does not depend on the left neighbour, so the
                                // compare contact is powered whenever the compare holds. HI and LO
                                // are strict; HE and LE include equality.
                                switch (Grid_Comp[rCnt, eCnt])
                                {
                                    // This branch only sets Use. Use starts false, so a failing
                                    // compare simply leaves the contact off. For example, EQ_I
                                    // with X 12 and Y 12 turns it on.
                                    case "EQ_I":
                                        if (X == Y) Use[rCnt, eCnt] = true;
                                        break;
                                    case "NE_I":
                                        if (X != Y) Use[rCnt, eCnt] = true;
                                        break;
                                    // HI_I is X > Y, so 3 against 3 fails. HE_I below is its >=
                                    // form.
                                    case "HI_I":
                                        if (X > Y) Use[rCnt, eCnt] = true;
                                        break;
                                    // LO_I is X < Y, so 2 against 3 passes. LE_I is its <= form.
                                    case "LO_I":
                                        if (X < Y) Use[rCnt, eCnt] = true;
                                        break;
                                    case "HE_I":
                                        if (X >= Y) Use[rCnt, eCnt] = true;
                                        break;
                                    case "LE_I":
                                        if (X <= Y) Use[rCnt, eCnt] = true;
                                        break;
                                }
                            }
                            else if ((Grid_State[rCnt, eCnt] == "[CTU]CU ]EN %(B)%(W)%(D)") || (Grid_State[rCnt, eCnt] == "[CTD]CD ]EN %(B)%(W)%(D)") || (Grid_State[rCnt, eCnt] == "[CTUD]CU ]EN %(B)%(W)%(D)#(BIT)") || (Grid_State[rCnt, eCnt] == "[CTUD]CD#(BIT)"))
                            {
                                // CTU and CTD share a layout: the counter's current value lives on
                                // the EN row itself, the reset bit one row down and the preset two
                                // rows down, both in the column to the left.
                                if ((Grid_State[rCnt, eCnt] == "[CTU]CU ]EN %(B)%(W)%(D)") || (Grid_State[rCnt, eCnt] == "[CTD]CD ]EN %(B)%(W)%(D)"))
                                {
                                    // 전부 INT로 해서 계산함.
                                    tLine = rCnt;
                                    // The counter value is read from the EN cell itself. tLine and
                                    // tCol point at that cell so the same read pattern can serve
                                    // every operand.
                                    tCol = eCnt;
                                    // This read has no literal branch: the EN cell's name is
                                    // always resolved as a memory operand. A byte counter is
                                    // masked with 0x7F, so raw 0x85 gives 5.
                                    WhatType(tLine, tCol);
                                    // Only the low 15 bits of a word counter value are kept. For
                                    // example, raw 0x8005 gives 5.
                                    if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]) & 0x7FFF;
                                    else if (IsType == "DWORD") FnType[tLine, tCol] = ((((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) & 0x7f) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]));
                                    else FnType[tLine, tCol] = ((sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)]) & 0x7F;

                                    // The reset input is one row down and one column left of the
                                    // EN cell.
                                    tLine = rCnt + 1;
                                    tCol = eCnt - 1;
                                    // The reset input is read only when it is a bit operand cell
                                    // (named, no state). It is stored as 0 or 1, not as the masked
                                    // bit value.
                                    if (Grid_Name[tLine, tCol] != "" && Grid_State[tLine, tCol] == "")
                                    {
                                        // For a plain operand cell, the pass over the previous
                                        // column has already stored its masked byte in FnType.
                                        // This read replaces that value with 0 or 1.
                                        WhatType(tLine, tCol);
                                        if (!IsNum)
                                        {
                                            Result = (MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]);
                                            if (Result > 0) FnType[tLine, tCol] = 1;
                                            else FnType[tLine, tCol] = 0;
                                        }
                                    }

                                    // The preset sits two rows down, one column left. It may be a
                                    // memory operand or a literal, with 16# marking hex as in the
                                    // compare blocks.
                                    tLine = rCnt + 2;
                                    tCol = eCnt - 1;
                                    WhatType(tLine, tCol);
                                    if (!IsNum)
                                    {
                                        if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                        else if (IsType == "DWORD") FnType[tLine, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                        else FnType[tLine, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                    }
                                    else FnType[tLine, tCol] = Grid_Name[tLine, tCol].StartsWith("16#") ? Convert.ToInt32(Grid_Name[tLine, tCol].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[tLine, tCol]);

                                    // CTU output is on when the count reaches the preset (CV >=
                                    // SV). CTD output is on when the count is exactly 0. Both also
                                    // need power on the left of the block.
                                    if ((Grid_State[rCnt, eCnt] == "[CTU]CU ]EN %(B)%(W)%(D)") && FnType[rCnt, eCnt] >= FnType[rCnt + 2, eCnt - 1])
                                    {
                                        // For example, CV 10 with SV 10 turns CTU on, while CV 9
                                        // does not. Only Use on the left is tested, not Use2.
                                        if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                    }
                                    else if ((Grid_State[rCnt, eCnt] == "[CTD]CD ]EN %(B)%(W)%(D)") && FnType[rCnt, eCnt] == 0)
                                    {
                                        // The CTD output test compares only the count with 0. The
                                        // preset read above does not enter it.
                                        if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                    }
                                }
                                else if (Grid_State[rCnt, eCnt] == "[CTUD]CU ]EN %(B)%(W)%(D)#(BIT)")
                                {
                                    // 전부 INT로 해서 계산함.
                                    tLine = rCnt;
                                    tCol = eCnt;
                                    // As with CTU, the count comes from the EN cell's own operand
                                    // and is always read as memory.
                                    WhatType(tLine, tCol);
                                    // The CTUD counter keeps only the low 14 bits of a word
                                    // (0x3FFF) and 6 bits of a byte. For example, raw 0xC00A gives
                                    // 10.
                                    if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]) & 0x3FFF;
                                    else if (IsType == "DWORD") FnType[tLine, tCol] = ((((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) & 0x3f) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]));
                                    else FnType[tLine, tCol] = ((sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)]) & 0x3F;

                                    // CTUD layout, one column left of the block: row +1 and row +2
                                    // are bit inputs, row +3 is the preset, row +4 is another bit
                                    // input.
                                    tLine = rCnt + 1;
                                    // When row + 1 or row + 2 is not a plain operand cell, nothing
                                    // is read. Its FnType keeps what the pass over the previous
                                    // column left there.
                                    tCol = eCnt - 1;
                                    if (Grid_Name[tLine, tCol] != "" && Grid_State[tLine, tCol] == "")
                                    {
                                        WhatType(tLine, tCol);
                                        if (!IsNum)
                                        {
                                            Result = (MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]);
                                            if (Result > 0) FnType[tLine, tCol] = 1;
                                            else FnType[tLine, tCol] = 0;
                                        }
                                    }

                                    tLine = rCnt + 2;
                                    tCol = eCnt - 1;
                                    if (Grid_Name[tLine, tCol] != "" && Grid_State[tLine, tCol] == "")
                                    {
                                        WhatType(tLine, tCol);
                                        if (!IsNum)
                                        {
                                            Result = (MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]);
                                            if (Result > 0) FnType[tLine, tCol] = 1;
                                            else FnType[tLine, tCol] = 0;
                                        }
                                    }

                                    // The CTUD preset is three rows down, one column left.
                                    // Literals take the 16# hex prefix as elsewhere.
                                    tLine = rCnt + 3;
                                    tCol = eCnt - 1;
                                    WhatType(tLine, tCol);
                                    if (!IsNum)
                                    {
                                        if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                        else if (IsType == "DWORD") FnType[tLine, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                        else FnType[tLine, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                    }
                                    else FnType[tLine, tCol] = Grid_Name[tLine, tCol].StartsWith("16#") ? Convert.ToInt32(Grid_Name[tLine, tCol].Replace("16#", ""), 16) : Convert.ToInt32(Grid_Name[tLine, tCol]);

                                    // Row + 4 is read as 0 or 1, like the other bit inputs of this
                                    // block.
                                    tLine = rCnt + 4;
                                    tCol = eCnt - 1;
                                    if (Grid_Name[tLine, tCol] != "" && Grid_State[tLine, tCol] == "")
                                    {
                                        WhatType(tLine, tCol);
                                        if (!IsNum)
                                        {
                                            Result = (MT_Point[Data_Adr, Convert.ToInt16(nByte)] & Bit[Convert.ToByte(nBit)]);
                                            if (Result > 0) FnType[tLine, tCol] = 1;
                                            else FnType[tLine, tCol] = 0;
                                        }
                                    }

                                    // CTUD output is on when CV >= preset and the block is powered
                                    // from the left.
                                    if (FnType[rCnt, eCnt] >= FnType[rCnt + 3, eCnt - 1])
                                    {
                                        // For example, CV 20 with a preset of 20 turns the CU row
                                        // on. The bit inputs read above do not enter this test.
                                        if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                    }
                                }
                                else
                                {
                                    // The CD row of a CTUD reads the CV stored for the row above
                                    // it in the same column. That row is evaluated earlier in this
                                    // column's pass, because rows run top to bottom. Output is on
                                    // at count 0.
                                    if (FnType[rCnt - 1, eCnt] == 0)
                                    {
                                        // For example, CV 0 with power on the left lights the CD
                                        // row, while CV 1 leaves it dark.
                                        if (Use[rCnt, eCnt - 1]) Use[rCnt, eCnt] = true;
                                    }
                                }
                            }
                            else if ((Grid_State[rCnt, eCnt] == "[TON]EN %(B)%(W)%(D)") || (Grid_State[rCnt, eCnt] == "[TOF]EN %(B)%(W)%(D)") || (Grid_State[rCnt, eCnt] == "[TPL]EN %(B)%(W)%(D)") || (Grid_State[rCnt, eCnt] == "[TPE]EN %(B)%(W)%(D)"))
                            {
                                // 전부 INT로 해서 계산함.
                                tLine = rCnt;
                                // The elapsed value is read from the timer's EN cell.
                                tCol = eCnt;
                                WhatType(tLine, tCol);
                                // The timer's elapsed value is read from the EN row's own operand.
                                // Unlike the other operand reads, there is no literal branch here.
                                if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                else if (IsType == "DWORD") FnType[tLine, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                else FnType[tLine, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];

                                // The preset PT is one row down and one column left of the EN
                                // cell.
                                tLine = rCnt + 1;
                                tCol = eCnt - 1;
                                WhatType(tLine, tCol);
                                // A memory preset is compared as read. A literal preset is
                                // converted by Time2ms and then int.Parse, which throws on
                                // non-integer text and ends the paint in the catch block.
                                if (!IsNum)
                                {
                                    if (IsType == "WORD") FnType[tLine, tCol] = (Int16)(((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else if (IsType == "DWORD") FnType[tLine, tCol] = ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 3]) << 24) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 2]) << 16) | ((MT_Point[Data_Adr, Convert.ToInt16(nByte) + 1]) << 8) | (MT_Point[Data_Adr, Convert.ToInt16(nByte)]);
                                    else FnType[tLine, tCol] = (sbyte)MT_Point[Data_Adr, Convert.ToInt16(nByte)];
                                }
                                else FnType[tLine, tCol] = int.Parse(Time2ms(Grid_Name[tLine, tCol]));

                                // Timer compares are cast to uint, so a value whose top bit is set
                                // counts as very large instead of negative. For example, -1
                                // becomes 4294967295 and is never below a preset.
                                if ((Grid_State[rCnt, eCnt] == "[TON]EN %(B)%(W)%(D)") && (Use[rCnt, eCnt - 1]) && ((uint)FnType[rCnt, eCnt] >= (uint)FnType[rCnt + 1, eCnt - 1]))
                                {
                                    // TON turns on when it is powered from the left and the
                                    // elapsed value has reached PT. For example, ET 500 with PT
                                    // 500 passes, and 499 does not.
                                    Use[rCnt, eCnt] = true;
                                }
                                else if ((Grid_State[rCnt, eCnt] == "[TOF]EN %(B)%(W)%(D)") && ((Use[rCnt, eCnt - 1]) || FnType[rCnt, eCnt] != 0))
                                {
                                    // TOF stays on while the left side is powered, or for as long
                                    // as its stored elapsed value is non-zero, whatever the left
                                    // side holds.
                                    Use[rCnt, eCnt] = true;
                                }
                                else if ((Grid_State[rCnt, eCnt] == "[TPL]EN %(B)%(W)%(D)") && (Use[rCnt, eCnt - 1]) && (uint)FnType[rCnt, eCnt] < (uint)FnType[rCnt + 1, eCnt - 1])
                                {
                                    // TPL is on while powered and ET is below PT. For example, PT
                                    // 1000 with ET 300 passes, and ET 1000 does not.
                                    Use[rCnt, eCnt] = true;
                                }
                                else if ((Grid_State[rCnt, eCnt] == "[TPE]EN %(B)%(W)%(D)") && (uint)FnType[rCnt, eCnt] > 0u && (uint)FnType[rCnt, eCnt] < (uint)FnType[rCnt + 1, eCnt - 1])
                                {
                                    // TPE does not test the left side. It is on whenever ET lies
                                    // strictly between 0 and PT, such as ET 1 to 999 for PT 1000.
                                    Use[rCnt, eCnt] = true;
                                }
                            }
                            else
                            {
                                // Any other cell passes power straight from its left neighbour, or
                                // from the rail in column 0.
                                if (eCnt == 0) Use[rCnt, eCnt] = true;
                                else Use[rCnt, eCnt] = Use[rCnt, eCnt - 1];
                                // Body rows of a block (state has "[" but not "]EN", and is not an
                                // inline compare) copy the row above instead. The whole block
                                // column then shows the same state as its EN row.
                                if (rCnt > 0 && !Grid_State[rCnt, eCnt].StartsWith("[Fn]") && Grid_State[rCnt, eCnt].Contains("[") && !Grid_State[rCnt, eCnt].Contains("]EN"))
                                {
                                    // The rCnt > 0 guard keeps row 0 from reading row -1. The [Fn]
                                    // exclusion keeps inline compares out, since they are single
                                    // cells.
                                    Use[rCnt, eCnt] = Use[rCnt - 1, eCnt];
                                }
                            }
                            // A vertical link that is not yet lit, on a powered cell, lights the
                            // whole unbroken run of yLine cells above and below it in this column.
                            // The Use2 check stops the same run being walked again.
                            if (Grid_State[rCnt, eCnt].Contains("yLine"))
                            {
                                // A run is walked only from a cell that is both powered and not
                                // yet in Use2. Each run is therefore lit once per paint, even
                                // though every yLine cell in it reaches this check.
                                if (Use2[rCnt, eCnt] == false && Use[rCnt, eCnt] == true)
                                {
                                    int yCnt = rCnt;

                                    // The upward walk starts at the current cell itself and stops
                                    // at the first cell above that lacks yLine, or at row 0.
                                    while (yCnt >= 0)
                                    {
                                        if (!Grid_State[yCnt, eCnt].Contains("yLine"))
                                        {
                                            break;
                                        }
                                        Use2[yCnt, eCnt] = true;
                                        yCnt = yCnt - 1;
                                    }

                                    // The downward walk restarts at the current cell. Marking that
                                    // cell a second time has no effect.
                                    yCnt = rCnt;

                                    // The downward walk stops at ForEnd, so a run reaching past
                                    // the visible rows is lit only up to the screen bottom.
                                    while (yCnt < ForEnd)
                                    {
                                        if (!Grid_State[yCnt, eCnt].Contains("yLine"))
                                        {
                                            break;
                                        }
                                        Use2[yCnt, eCnt] = true;
                                        yCnt = yCnt + 1;
                                    }
                                }
                            }
                            else if (rCnt > 0 && Grid_State[rCnt - 1, eCnt].Contains("yLine") && Use[rCnt, eCnt] == true)
                            {
                                // A powered cell directly under a yLine run also lights that run,
                                // so power entering at the bottom of a vertical link reaches the
                                // rows above it through Use2. Only the upward direction is walked
                                // here.
                                int yCnt = rCnt - 1;

                                while (yCnt >= 0)
                                {
                                    if (!Grid_State[yCnt, eCnt].Contains("yLine"))
                                    {
                                        break;
                                    }
                                    Use2[yCnt, eCnt] = true;
                                    yCnt = yCnt - 1;
                                }
                            }
                        }
                    }
                    #endregion
                    #endregion
                }



                // Layout values per cell. For example, with Grid_Width 80: xTx2 = 40 - 10 = 30 and
                // xTx3 = 50, the left and right contact bars, and xTx2_10 = 40 - 8 - 8 = 24 is the
                // left coil arc. Ty1R is the gap from the row bottom to the wire.
                Ty = 0; int Tx = 0; int Tx1 = 0; int Ty1R = 12; int Ty2 = 0; int Ty3 = 0; int Ty4 = 0; int xTx1 = Grid_Width / 2 - Grid_Width / 8; int xyWidth = 3; int xyLen = 0; int xTyLen = 0; int ml = 1; int mLen = 16; int mEm = 0; int mTm = 5; int mTmL = mTm + 1; int mTm2 = 0; int mTm3 = Grid_Width - 5; int mTm4 = 0; int nWidth = Grid_Font.Height; int rTy = 0; int xTx2 = Grid_Width / 2 - Grid_Width / 8; int xTx3 = Grid_Width / 2 + Grid_Width / 8; int xTx2_10 = Grid_Width / 2 - Grid_Width / 10 - 4 * 2; int xTx3_10 = Grid_Width / 2 + Grid_Width / 10; int vbTextEmX = Grid_Width / 2 - (int)(f.Size / 2);   // horizontal alignment adjustment for 'vb' string

                /// 수직선 그리기 (가장 상단에 없으니까 이렇게 Width * (hyCnt + 1)를 해서 그리자.
                if (Grid_Head_Number > 0)
                {
                    // A vertical link in the row just above the screen must still show its lower
                    // half. It is drawn from -Ty1R, so it reaches down into the first visible row
                    // by that row's height.
                    for (int hyCnt = 0; hyCnt < Grid_x_Count; hyCnt++)
                    {
                        // Grid_Head_Number - 1 is the row just above the head row. The monitor
                        // pass starts above the visible area, so its Use2 is already filled.
                        if (Grid_State[Grid_Head_Number - 1, hyCnt].Contains("yLine"))
                        {
                            // SB is not a local. It is reassigned for every cell in the loop
                            // below, and here it follows Use2 as it does for any vertical link.
                            if (Use2[Grid_Head_Number - 1, hyCnt]) SB = new SolidBrush(MT_Color);
                            else SB = new SolidBrush(Grid_PointColor);
                            // The x is the cell's right edge (column + 1). Starting the rectangle
                            // at -Ty1R leaves the part above the bitmap clipped.
                            g.FillRectangle(SB, Grid_Head_Width + (Grid_Width * (hyCnt + 1)), 0 - Ty1R, 1, Grid_Height_arr[Grid_Head_Number]);
                        }

                    }
                }

                sf.LineAlignment = StringAlignment.Near;
                sf.Alignment = StringAlignment.Center;

                for (int rCnt = Grid_Head_Number; rCnt < Grid_Head_Number + Grid_y_Count; rCnt++)
                {
                    // Ty is advanced before drawing, so inside this loop it is the bottom edge of
                    // the current row. Symbols hang from it.
                    IsTrue = true;
                    Ty = Ty + Grid_Height_arr[rCnt];
                    // Ty3 is Ty1R (12 px) above the row bottom, so every symbol's wire runs at the
                    // same height near the bottom of its row, whatever the row's height.
                    Ty3 = Ty - Ty1R;
                    Ty4 = Ty - Ty1R - 7;
                    // rTy centres text of height nWidth on the wire. For example, row bottom 100
                    // with Ty1R 12 and a 14 px font gives 95.
                    rTy = Ty - (Ty1R - nWidth / 2);
                    // Ty3 is the wire's y position, Ty4 the top of the contact bars (7 px above
                    // it), and Ty2 the top of the coil arcs (half of mLen above the wire).
                    Ty2 = Ty3 - mLen / 2;
                    for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    {
                        // Tx is the cell's left edge in the bitmap. For example, a header of 50
                        // with width 80 puts column 3 at 290.
                        Tx = Grid_Head_Width + (Grid_Width * eCnt);
                        // Tx1 is where a contact's right wire starts. With width 80 it is Tx + 50,
                        // and the left wire runs 30 px from Tx, so the contact gap is the 20 px
                        // between them.
                        Tx1 = Tx + Grid_Width / 2 + Grid_Width / 8;
                        // mTm2 and mTm4 are the x positions of the two contact bars: Tx + 30 and
                        // Tx + 50 for width 80.
                        mTm2 = Tx + xTx2;
                        mTm4 = Tx + xTx3;
                        // mEm places the P and N letters near the cell's middle, shifted left by
                        // half the font size.
                        mEm = Tx + vbTextEmX;
                        mTm = Tx - Grid_Width;
                        mTmL = Tx + Grid_Width + 5;
                        // xTyLen and xyLen are the left edges of the two coil arcs: Tx + 24 and Tx
                        // + 48 for width 80. Each arc is 10 px wide, so the coil spans Tx + 24 to
                        // Tx + 58.
                        xTyLen = Tx + xTx2_10;
                        xyLen = Tx + xTx3_10;

                        // Outside monitor mode everything is drawn in the normal colour. In
                        // monitor mode the brush follows Use for this cell.
                        if (IsMonitor)
                        {
                            // A new brush is created for each cell. Later branches may replace SB
                            // again for the same cell, as the edge symbols and vertical links do.
                            if (Use[rCnt, eCnt]) SB = new SolidBrush(MT_Color);
                            else SB = new SolidBrush(Grid_PointColor);
                        }
                        else
                            SB = new SolidBrush(Grid_PointColor);

                        // SB1 always holds the normal colour and SB2 the monitor colour. The Use3
                        // branches mix them, so parts of one symbol can differ in colour.
                        SolidBrush SB1 = new SolidBrush(Grid_PointColor);
                        SolidBrush SB2 = new SolidBrush(MT_Color);

                        // Cells whose state has no "[" are plain ladder symbols. Everything with
                        // "[" is part of a function block and is drawn by the block helpers below.
                        if (!Grid_State[rCnt, eCnt].Contains("[")) /**************************************/
                        {
                            // Contains matches substrings, and the checks run in this order, so a
                            // state holding more than one of these words is drawn by the first
                            // match. A yLine in the same state is handled separately below.
                            if (Grid_State[rCnt, eCnt].Contains("NO"))
                            {
                                // For a contact whose condition is met without power (Use3): the
                                // left wire is lit only if the left side is live, the bars are
                                // lit, and the right wire stays unlit.
                                if (Use3[rCnt, eCnt]) // Use3 <- NC 전용.
                                {
                                    // The left wire lights when the cell on the left is powered or
                                    // carries a lit vertical link. In column 0 this branch leaves
                                    // it in the normal colour.
                                    if (eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1]))) g.FillRectangle(SB2, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    else g.FillRectangle(SB1, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    // The right wire stays in the normal colour because no power
                                    // leaves the contact.
                                    g.FillRectangle(SB1, Tx1, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    // Both 1 px bars are drawn in the monitor colour to show that
                                    // the contact's own condition is met.
                                    g.FillRectangle(SB2, mTm2, Ty4, ml, mLen);
                                    g.FillRectangle(SB2, mTm4, Ty4, ml, mLen);
                                }
                                else
                                {
                                    // Without Use3, the whole contact takes SB's colour, which
                                    // follows Use in monitor mode.
                                    g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    g.FillRectangle(SB, Tx1, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    g.FillRectangle(SB, mTm2, Ty4, ml, mLen);
                                    g.FillRectangle(SB, mTm4, Ty4, ml, mLen);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("NC"))
                            {
                                if (Use3[rCnt, eCnt]) // Use3 <- NC 전용.
                                {
                                    if (eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1]))) g.FillRectangle(SB2, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    else g.FillRectangle(SB1, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    g.FillRectangle(SB1, Tx1, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    g.FillRectangle(SB2, mTm2, Ty4, ml, mLen);
                                    g.FillRectangle(SB2, mTm4, Ty4, ml, mLen);
                                    // The NC slash uses a 3 px pen when lit and a 1 px pen
                                    // otherwise.
                                    g.DrawLine(new Pen(SB2, 3), Grid_Head_Width + (Grid_Width * eCnt) + Grid_Width / 2 + Grid_Width / 6 - 5, Ty - Ty1R - 5, Grid_Head_Width + (Grid_Width * eCnt) + Grid_Width / 2 - Grid_Width / 6 + 5, Ty - Ty1R + 5);
                                }
                                else
                                {
                                    g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    g.FillRectangle(SB, Tx1, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                    g.FillRectangle(SB, mTm2, Ty4, ml, mLen);
                                    g.FillRectangle(SB, mTm4, Ty4, ml, mLen);
                                    // The slash runs from Tx + W/2 + W/6 - 5, 5 px above the wire,
                                    // to Tx + W/2 - W/6 + 5, 5 px below it. With width 80 that is
                                    // from Tx + 48 down to Tx + 32.
                                    g.DrawLine(new Pen(SB, 1), Grid_Head_Width + (Grid_Width * eCnt) + Grid_Width / 2 + Grid_Width / 6 - 5, Ty - Ty1R - 5, Grid_Head_Width + (Grid_Width * eCnt) + Grid_Width / 2 - Grid_Width / 6 + 5, Ty - Ty1R + 5);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("xLine"))
                            { /// X축 라인
                                // A horizontal line fills the full cell width, so adjacent xLine
                                // cells join into one continuous wire.
                                g.FillRectangle(SB, Tx, Ty3, Grid_Width, xyWidth);
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Coil"))
                            {
                                if (Use3[rCnt, eCnt])
                                {
                                    // The coil's left wire is 7 px shorter than a contact's. For
                                    // width 80 it ends at Tx + 23, just before the left arc at Tx
                                    // + 24.
                                    if (eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1]))) g.FillRectangle(SB2, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    else g.FillRectangle(SB1, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    // In the Use3 case the right wire and end bar use SB, which
                                    // follows Use, so they stay unlit while the arcs are lit.
                                    g.FillRectangle(SB, Tx1 + 9, Ty3, Grid_Width / 2 - Grid_Width / 8 - 16, xyWidth);
                                    // DrawArc from 90 degrees sweeping 180 draws the left half of
                                    // an ellipse, the opening bracket, and 270 sweeping 180 draws
                                    // the right half. Each arc is 10 px wide and mLen (16 px)
                                    // tall, centred on the wire through Ty2.
                                    g.DrawArc(new Pen(SB2, 1), xTyLen, Ty2, 10, mLen, 90, 180);
                                    g.DrawArc(new Pen(SB2, 1), xyLen, Ty2, 10, mLen, 270, 180);
                                    g.FillRectangle(SB, Tx + Grid_Width - 7, Ty3 - 10, 1, 22);
                                }
                                else
                                {
                                    g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    // The right wire starts at Tx1 + 9 and is 16 px shorter than a
                                    // contact's. For width 80 it runs from Tx + 59 to Tx + 73,
                                    // where the end bar stands.
                                    g.FillRectangle(SB, Tx1 + 9, Ty3, Grid_Width / 2 - Grid_Width / 8 - 16, xyWidth);
                                    g.DrawArc(new Pen(SB, 1), xTyLen, Ty2, 10, mLen, 90, 180);
                                    g.DrawArc(new Pen(SB, 1), xyLen, Ty2, 10, mLen, 270, 180);
                                    // The end bar is 1 px wide and 22 px tall. It starts 10 px
                                    // above the wire, 7 px before the cell's right edge.
                                    g.FillRectangle(SB, Tx + Grid_Width - 7, Ty3 - 10, 1, 22);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Set"))
                            {
                                // Set reuses the coil drawing and adds an S between the arcs.
                                if (Use3[rCnt, eCnt])
                                {
                                    if (eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1]))) g.FillRectangle(SB2, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    else g.FillRectangle(SB1, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    g.FillRectangle(SB, Tx1 + 9, Ty3, Grid_Width / 2 - Grid_Width / 8 - 16, xyWidth);
                                    g.DrawArc(new Pen(SB2, 1), xTyLen, Ty2, 10, mLen, 90, 180);
                                    g.DrawArc(new Pen(SB2, 1), xyLen, Ty2, 10, mLen, 270, 180);
                                    g.FillRectangle(SB, Tx + Grid_Width - 7, Ty3 - 10, 1, 22);
                                    // S and R letters are drawn in the normal colour, whatever the
                                    // power state.
                                    g.DrawString("S", f, SB1, Tx + Grid_Width / 2 - f.SizeInPoints / 2, Ty2 - 2);
                                }
                                else
                                {
                                    g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    g.FillRectangle(SB, Tx1 + 9, Ty3, Grid_Width / 2 - Grid_Width / 8 - 16, xyWidth);
                                    g.DrawArc(new Pen(SB, 1), xTyLen, Ty2, 10, mLen, 90, 180);
                                    g.DrawArc(new Pen(SB, 1), xyLen, Ty2, 10, mLen, 270, 180);
                                    g.FillRectangle(SB, Tx + Grid_Width - 7, Ty3 - 10, 1, 22);
                                    // The letter's x is the cell centre minus half the font size
                                    // in points, and its top is 2 px above the arcs.
                                    g.DrawString("S", f, br1, Tx + Grid_Width / 2 - f.SizeInPoints / 2, Ty2 - 2);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Reset"))
                            {
                                // Reset is drawn like Set, with R in place of S.
                                if (Use3[rCnt, eCnt])
                                {
                                    if (eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1]))) g.FillRectangle(SB2, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    else g.FillRectangle(SB1, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    g.FillRectangle(SB, Tx1 + 9, Ty3, Grid_Width / 2 - Grid_Width / 8 - 16, xyWidth);
                                    g.DrawArc(new Pen(SB2, 1), xTyLen, Ty2, 10, mLen, 90, 180);
                                    g.DrawArc(new Pen(SB2, 1), xyLen, Ty2, 10, mLen, 270, 180);
                                    g.FillRectangle(SB, Tx + Grid_Width - 7, Ty3 - 10, 1, 22);
                                    g.DrawString("R", f, SB1, Tx + Grid_Width / 2 - f.SizeInPoints / 2, Ty2 - 2);
                                }
                                else
                                {
                                    g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 - 7, xyWidth);
                                    g.FillRectangle(SB, Tx1 + 9, Ty3, Grid_Width / 2 - Grid_Width / 8 - 16, xyWidth);
                                    g.DrawArc(new Pen(SB, 1), xTyLen, Ty2, 10, mLen, 90, 180);
                                    g.DrawArc(new Pen(SB, 1), xyLen, Ty2, 10, mLen, 270, 180);
                                    g.FillRectangle(SB, Tx + Grid_Width - 7, Ty3 - 10, 1, 22);
                                    g.DrawString("R", f, br1, Tx + Grid_Width / 2 - f.SizeInPoints / 2, Ty2 - 2);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Not"))
                            {
                                // The Not wires are 2 px longer than a contact's on each side. For
                                // width 80 this narrows the gap to Tx + 32 through Tx + 48, which
                                // the diagonal crosses.
                                g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8 + 2, xyWidth);
                                g.FillRectangle(SB, Tx1 - 2, Ty3, Grid_Width / 2 - Grid_Width / 8 + 2, xyWidth);
                                // Ty - 12 equals the wire y Ty3 because Ty1R is 12. The stroke
                                // therefore rises from the wire at Tx + 34 to the top of the
                                // contact bars at Tx + 46 for width 80.
                                g.DrawLine(new Pen(SB), mTm2 + 4, Ty - 12, mTm4 - 4, Ty4);
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Positive_Edge"))
                            {
                                // The edge symbols are drawn lit whenever the left side is live,
                                // because evaluation never marks them powered.
                                if ((eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1])))) SB = new SolidBrush(MT_Color);
                                // Apart from the letter, the edge contact draws the same wires and
                                // bars as an NO contact.
                                g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                g.FillRectangle(SB, Tx1, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                g.FillRectangle(SB, mTm2, Ty4, ml, mLen);
                                g.FillRectangle(SB, mTm4, Ty4, ml, mLen);
                                // P is drawn with br1, so the letter keeps the normal colour while
                                // the wire is lit.
                                g.DrawString("P", f, br1, new PointF(mEm - 1, Ty4 - 2));
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("Negative_Edge"))
                            {
                                if ((eCnt > 0 && ((Use[rCnt, eCnt - 1]) || (Use2[rCnt, eCnt - 1])))) SB = new SolidBrush(MT_Color);
                                g.FillRectangle(SB, Tx, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                g.FillRectangle(SB, Tx1, Ty3, Grid_Width / 2 - Grid_Width / 8, xyWidth);
                                g.FillRectangle(SB, mTm2, Ty4, ml, mLen);
                                g.FillRectangle(SB, mTm4, Ty4, ml, mLen);
                                // N is placed one pixel further left than P.
                                g.DrawString("N", f, br1, new PointF(mEm - 2, Ty4 - 2));
                            }

                            // This check is separate from the symbol chain above, so one cell can
                            // draw both a symbol and a vertical link on its right edge.
                            if (Grid_State[rCnt, eCnt].Contains("yLine"))
                            { /// Y축 라인
                                // Vertical links take their colour from Use2, not Use.
                                if (Use2[rCnt, eCnt]) SB = new SolidBrush(MT_Color);    /// 사실 이건 미리 이렇게 결정되니 불필요, 불이 켜지면 불이 들어옴.
                                else SB = new SolidBrush(Grid_PointColor);
                                // The link runs from this row's wire down by the next row's
                                // height, along the cell's right edge, to meet the next row's
                                // wire.
                                g.FillRectangle(SB, Grid_Head_Width + (Grid_Width * (eCnt + 1)), Ty - Ty1R, 1, Grid_Height_arr[rCnt + 1]);
                            }
                        }
                        /**************************************/
                        else
                        {
                            // Inline compares start with [Fn] and fill one cell. Other bracketed
                            // states belong to multi-row blocks and go to the switch below.
                            if (Grid_State[rCnt, eCnt].StartsWith("[Fn]"))
                            {
                                // The first four characters ("[Fn]") are stripped, so fnDraw gets
                                // only the operator, such as "<>" or ">=".
                                fnDraw(Grid_State[rCnt, eCnt].Remove(0, 4), Tx, Ty3, Ty4, g, SB, null);
                            }
                            else
                            {
                                // Each block spans several rows. FnTopDraw draws the header row
                                // with the block name and top pins, FnMIDDraw the middle rows, and
                                // FnBTMDraw the last row. The left and right labels name the input
                                // and output pins of that row.
                                switch (Grid_State[rCnt, eCnt])
                                {
                                    // Each case must match the whole state text, and a bracketed
                                    // state with no case here draws nothing for its cell. Top rows
                                    // pass the block name and the pin names for the left and right
                                    // of the EN row.
                                    case "[EQUAL_I]EN":
                                        FnTopDraw("EQUAL_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[EQUAL_I]IN1 #(B)#(W)#(D)":
                                        // FnMIDDraw and FnBTMDraw also receive rCnt. Passing null
                                        // for either label leaves that side without a pin name.
                                        FnMIDDraw("IN1", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[EQUAL_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    // The other integer compares use the same three-row layout: EN
                                    // on top, IN1 in the middle and IN2 at the bottom. This
                                    // matches the offsets the monitor pass reads.
                                    case "[NEQUAL_I]EN":
                                        FnTopDraw("NEQUAL_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[NEQUAL_I]IN1 #(B)#(W)#(D)":
                                        FnMIDDraw("IN1", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[NEQUAL_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    case "[HIGHER_I]EN":
                                        FnTopDraw("HIGHER_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[HIGHER_I]IN1 #(B)#(W)#(D)":
                                        FnMIDDraw("IN1", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[HIGHER_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    case "[LOWER_I]EN":
                                        FnTopDraw("LOWER_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[LOWER_I]IN1 #(B)#(W)#(D)":
                                        FnMIDDraw("IN1", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[LOWER_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    case "[SHIGHER_I]EN":
                                        FnTopDraw("SHIGHER_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[SHIGHER_I]IN1 #(B)#(W)#(D)":
                                        FnMIDDraw("IN1", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SHIGHER_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    case "[SLOWER_I]EN":
                                        FnTopDraw("SLOWER_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[SLOWER_I]IN1 #(B)#(W)#(D)":
                                        FnMIDDraw("IN1", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SLOWER_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    // The second argument is true for CTU, CTD, TON, TOF, TPL,
                                    // TPE, JMP, JMPN and LABEL, the blocks whose EN state contains
                                    // '%', and false for the rest.
                                    case "[CTU]CU ]EN %(B)%(W)%(D)":
                                        FnTopDraw("CTU", true, "CU", "Q", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CTU]R #(BIT)":
                                        FnMIDDraw("R", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // A CTU middle row shows either R alone or R with CV on the
                                    // right, depending on which state text the cell holds.
                                    case "[CTU]R #(BIT) [CTU]CV $(B)$(W)$(D)":
                                        FnMIDDraw("R", "CV", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // SV is the bottom row. With EN on top and R in the middle,
                                    // this matches the CTU offsets used when monitoring: reset at
                                    // + 1 and preset at + 2.
                                    case "[CTU]SV #(B)#(W)#(D)":
                                        FnBTMDraw("SV", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    case "[CTD]CD ]EN %(B)%(W)%(D)":
                                        FnTopDraw("CTD", true, "CD", "Q", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    // The CTD reset rows are labelled "S" on screen, though the
                                    // state text says R.
                                    case "[CTD]R #(BIT)":
                                        FnMIDDraw("S", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CTD]R #(BIT) [CTD]CV $(B)$(W)$(D)":
                                        FnMIDDraw("S", "CV", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CTD]SV #(B)#(W)#(D)":
                                        FnBTMDraw("SV", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    // HCNT and HRST have no middle row. The EN row is followed
                                    // directly by the bottom CH row.
                                    case "[HCNT]EN":
                                        FnTopDraw("HCNT", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[HCNT]CH #(B) $(B)$(W)$(D)":
                                        FnBTMDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[HRST]EN":
                                        FnTopDraw("HRST", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[HRST]CH #(B)":
                                        FnBTMDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // Each timer has two rows, EN and PT. This matches the one-row
                                    // offset used to read PT when monitoring.
                                    case "[TON]EN %(B)%(W)%(D)":
                                        FnTopDraw("TON", true, "S", "Q", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[TON]PT #(B)#(U)#(U)(US)":
                                        FnBTMDraw("PT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[TOF]EN %(B)%(W)%(D)":
                                        FnTopDraw("TOF", true, "S", "Q", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[TOF]PT #(B)#(W)#(D)(US)":
                                        FnBTMDraw("PT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[TPL]EN %(B)%(W)%(D)":
                                        FnTopDraw("TPL", true, "S", "Q", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[TPL]PT #(B)#(W)#(D)(US)":
                                        FnBTMDraw("PT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[TPE]EN %(B)%(W)%(D)":
                                        FnTopDraw("TPE", true, "S", "Q", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[TPE]PT #(B)#(W)#(D)(US)":
                                        FnBTMDraw("PT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    // The seventh argument is true for JMP, JMPN, LABEL, MCR1,
                                    // MCR2, I2C_STP, CLON, CLOF and END, all of which have only an
                                    // EN row in this switch.
                                    case "[JMP]EN %(S)":
                                        FnTopDraw("JMP", true, "EN", null, Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    case "[JMPN]EN %(S)":
                                        FnTopDraw("JMPN", true, "EN", null, Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    case "[LABEL]EN %(S)":
                                        FnTopDraw("LABEL", true, "EN", null, Tx, Ty, true, g, SB, Grid_Font);
                                        break;

                                    // WAND, WOR and WXOR have three rows, and the middle IN1 row
                                    // also carries the OUT pin on the right.
                                    case "[WAND]EN":
                                        FnTopDraw("WAND", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[WAND]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[WAND]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[WOR]EN":
                                        FnTopDraw("WOR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[WOR]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[WOR]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[WXOR]EN":
                                        FnTopDraw("WXOR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[WXOR]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[WXOR]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // ADC and ADC2 have four rows: EN, CH with OUT on the right,
                                    // MAX, and MIN at the bottom.
                                    case "[ADC]EN":
                                        FnTopDraw("ADC", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[ADC]CH #(B) [ADC]OUT $(B)$(W)":
                                        FnMIDDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[ADC]MAX #(B)#(W)":
                                        FnMIDDraw("MAX", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[ADC]MIN #(B)#(W)":
                                        FnBTMDraw("MIN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[ADC2]EN":
                                        FnTopDraw("ADC2", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[ADC2]CH #(B) [ADC2]OUT $(B)$(W)":
                                        FnMIDDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[ADC2]MAX #(B)#(W)":
                                        FnMIDDraw("MAX", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[ADC2]MIN #(B)#(W)":
                                        FnBTMDraw("MIN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // DAC has five rows, with CH, OUT and MAX as middle rows and
                                    // MIN at the bottom.
                                    case "[DAC]EN":
                                        FnTopDraw("DAC", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[DAC]CH #(B)":
                                        FnMIDDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DAC]OUT #(B)#(W)":
                                        FnMIDDraw("OUT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DAC]MAX #(B)#(W)":
                                        FnMIDDraw("MAX", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DAC]MIN #(B)#(W)":
                                        FnBTMDraw("MIN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // KTEMP and NTEMP have two rows, with CH on the left and OUT
                                    // on the right of the bottom row.
                                    case "[KTEMP]EN":
                                        FnTopDraw("KTEMP", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[KTEMP]CH #(B) [KTEMP]OUT $(B)$(W)":
                                        FnBTMDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;

                                    case "[NTEMP]EN":
                                        FnTopDraw("NTEMP", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[NTEMP]CH #(B) [NTEMP]OUT $(B)$(W)":
                                        FnBTMDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // The AM2315 output rows pass null as the left label, so only
                                    // the T and H pins appear, both on the right.
                                    case "[AM2315]EN":
                                        FnTopDraw("AM2315", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[AM2315]OUT1 $(B)$(W)$(D)":
                                        FnMIDDraw(null, "T", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[AM2315]OUT2 $(B)$(W)$(D)":
                                        FnBTMDraw(null, "H", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // RHT0X likewise has right-side pins only, with HUMI in the
                                    // middle and TEMP at the bottom.
                                    case "[RHT0X]EN":
                                        FnTopDraw("RHT0X", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[RHT0X]HUMI $(W)":
                                        FnMIDDraw(null, "HUMI", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[RHT0X]TEMP $(W)":
                                        FnBTMDraw(null, "TEMP", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // PWM has four rows: EN, CH, DUTY and WIDTH. FPWM and POF
                                    // below are shorter.
                                    case "[PWM]EN":
                                        FnTopDraw("PWM", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[PWM]CH#(B)#(W)#(D)":
                                        FnMIDDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[PWM]DUTY#(B)#(W)(US)":
                                        FnMIDDraw("DUTY", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[PWM]WIDTH#(B)#(W)(US)":
                                        FnBTMDraw("WIDTH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FPWM]EN":
                                        FnTopDraw("FPWM", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[FPWM]CH#(B)#(W)#(D)":
                                        FnMIDDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FPWM]FREQ#(B)#(W)#(D)(US)":
                                        FnBTMDraw("FREQ", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[POF]EN":
                                        FnTopDraw("POF", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[POF]CH#(B)#(W)#(D)":
                                        FnBTMDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // NPWM has four rows: EN, CH, FREQ, and QTY at the bottom.
                                    case "[NPWM]EN":
                                        FnTopDraw("NPWM", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[NPWM]CH#(B)#(W)#(D)":
                                        FnMIDDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[NPWM]FREQ#(B)#(W)(US)":
                                        FnMIDDraw("FREQ", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[NPWM]QTY#(B)#(W)#(D)(US)":
                                        FnBTMDraw("QTY", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // SPWM has six rows, four of them middle rows. The ACCF row is
                                    // labelled INCF on screen.
                                    case "[SPWM]EN":
                                        FnTopDraw("SPWM", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[SPWM]CH#(B)#(W)#(D)":
                                        FnMIDDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SPWM]STAF#(B)#(W)(US)":
                                        FnMIDDraw("STAF", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SPWM]ACCF#(B)#(W)(US)":
                                        FnMIDDraw("INCF", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SPWM]MAXF#(B)#(W)(US)":
                                        FnMIDDraw("MAXF", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SPWM]QTY#(B)#(W)#(D)(US)":
                                        FnBTMDraw("QTY", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // MOVE has a single IN row under EN, with OUT on the right,
                                    // drawn as the bottom row.
                                    case "[MOVE]EN":
                                        FnTopDraw("MOVE", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[MOVE]IN#(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnBTMDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[MCR1]EN":
                                        // The MCR pair is shown as "MCR<" and "MCR>".
                                        FnTopDraw("MCR<", false, "EN", "ENO", Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    case "[MCR2]EN":
                                        FnTopDraw("MCR>", false, "EN", "ENO", Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    // SHL and SHR have three rows: EN, IN with OUT, and the count
                                    // N at the bottom.
                                    case "[SHL]EN":
                                        FnTopDraw("SHL", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[SHL]IN #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SHL]N #(B)#(W)#(D)(US)":
                                        FnBTMDraw("N", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SHR]EN":
                                        FnTopDraw("SHR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[SHR]IN #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SHR]N #(B)#(W)#(D)(US)":
                                        FnBTMDraw("N", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // PUT has four rows (EN, CH, DATA, LEN), and GET has three
                                    // (EN, CH with OUT, LEN).
                                    case "[PUT]EN":
                                        FnTopDraw("PUT", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[PUT]CH #(B)":
                                        FnMIDDraw("CH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[PUT]DATA #(B)(US)":
                                        FnMIDDraw("DATA", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[PUT]LEN #(B)#(W)(US)":
                                        FnBTMDraw("LEN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[GET]EN":
                                        FnTopDraw("GET", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[GET]CH #(B)$(B)(US)":
                                        FnMIDDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[GET]LEN #(B)#(W)(US)":
                                        FnBTMDraw("LEN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // PUT_LEN and GET_LEN have two rows, with CH on the left and
                                    // OUT on the right of the bottom row.
                                    case "[PUT_LEN]EN":
                                        FnTopDraw("PUT_LEN", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[PUT_LEN]CH#(B)(US) $(B)$(W)$(D)":
                                        FnBTMDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[GET_LEN]EN":
                                        FnTopDraw("GET_LEN", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[GET_LEN]CH#(B)(US) $(B)$(W)$(D)":
                                        FnBTMDraw("CH", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // HEX_DEC shows OV as a left-side pin on its bottom row, while
                                    // DEC_HEX shows OV on the right.
                                    case "[HEX_DEC]EN":
                                        FnTopDraw("HEX_DEC", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[HEX_DEC]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                        FnMIDDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[HEX_DEC]OV #(B)":
                                        FnBTMDraw("OV", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DEC_HEX]EN":
                                        FnTopDraw("DEC_HEX", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[DEC_HEX]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                        FnMIDDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DEC_HEX]OV $(B)":
                                        FnBTMDraw(null, "OV", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // INV_I and NEG_I have two rows, with IN and OUT on the bottom
                                    // row.
                                    case "[INV_I]EN":
                                        FnTopDraw("INV_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[INV_I]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                        FnBTMDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[NEG_I]EN":
                                        FnTopDraw("NEG_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[NEG_I]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                        FnBTMDraw("IN", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // ADD_I, SUB_I and MUL_I share one layout: EN, IN1 with OUT,
                                    // and IN2. DIV_I adds a REM pin on the right of its IN2 row.
                                    case "[ADD_I]EN":
                                        FnTopDraw("ADD_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[ADD_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[ADD_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SUB_I]EN":
                                        FnTopDraw("SUB_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[SUB_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[SUB_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[MUL_I]EN":
                                        FnTopDraw("MUL_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[MUL_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[MUL_I]IN2 #(B)#(W)#(D)":
                                        FnBTMDraw("IN2", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DIV_I]EN":
                                        FnTopDraw("DIV_I", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[DIV_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnMIDDraw("IN1", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DIV_I]IN2 #(B)#(W)#(D) $(B)$(W)$(D)":
                                        FnBTMDraw("IN2", "REM", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // I2C_STA has three rows: EN, ADR and READ.
                                    case "[I2C_STA]EN":
                                        FnTopDraw("I2C_STA", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_STA]ADR #(B)#(W)(US)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_STA]READ #(BIT)":
                                        FnBTMDraw("READ", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_STP]EN":
                                        FnTopDraw("I2C_STP", false, "EN", "ENO", Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    // The middle row of I2C_ADR is labelled ADDRESS on screen.
                                    case "[I2C_ADR]EN":
                                        FnTopDraw("I2C_ADR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_ADR]ADR #(B)(US)":
                                        FnMIDDraw("ADDRESS", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_ADR]WR #(BIT)":
                                        FnBTMDraw("READ", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_WR]EN":
                                        FnTopDraw("I2C_WR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_WR]DATA #(B)(US)":
                                        FnBTMDraw("DATA", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_RD]EN":
                                        FnTopDraw("I2C_RD", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    // I2C_RD has ACK on the left and OUT on the right of its
                                    // bottom row.
                                    case "[I2C_RD]OUT #(BIT) $(B)$(W)$(D)":
                                        FnBTMDraw("ACK", "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_SR]EN":
                                        FnTopDraw("I2C_SR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[I2C_SR]OUT $(B)$(W)$(D)":
                                        FnBTMDraw(null, "OUT", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // DS3231_WR spans eight rows: EN, six middle rows from YEAR to
                                    // MINUTE, and SECOND at the bottom.
                                    case "[DS3231_WR]EN":
                                        FnTopDraw("DS3231_WR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]YEAR #(B)#(W)#(D)":
                                        FnMIDDraw("YEAR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]MONTH #(B)#(W)#(D)":
                                        FnMIDDraw("MONTH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]DATE #(B)#(W)#(D)":
                                        FnMIDDraw("DATE", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]DAY #(B)#(W)#(D)":
                                        FnMIDDraw("DAY", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]HOUR #(B)#(W)#(D)":
                                        FnMIDDraw("DAY", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]MINUTE #(B)#(W)#(D)":
                                        FnMIDDraw("DAY", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_WR]SECOND #(B)#(W)#(D)":
                                        FnBTMDraw("SECOND", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // DS3231_RD has the same eight rows but passes null on the
                                    // left, so each pin appears on the right as an output.
                                    case "[DS3231_RD]EN":
                                        FnTopDraw("DS3231_RD", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]YEAR $(B)$(W)$(D)":
                                        FnMIDDraw(null, "YEAR", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]MONTH $(B)$(W)$(D)":
                                        FnMIDDraw(null, "MONTH", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]DATE $(B)$(W)$(D)":
                                        FnMIDDraw(null, "DATE", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]DAY $(B)$(W)$(D)":
                                        FnMIDDraw(null, "DAY", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]HOUR $(B)$(W)$(D)":
                                        FnMIDDraw(null, "HOUR", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]MINUTE $(B)$(W)$(D)":
                                        FnMIDDraw(null, "MINUTE", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[DS3231_RD]SECOND $(B)$(W)$(D)":
                                        FnBTMDraw(null, "SECOND", Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // The blocks from CINI to CCOF all take ADR as the first row
                                    // under EN. For CCLS, CCON and CCOF that row is also the
                                    // bottom row.
                                    case "[CINI]EN":
                                        FnTopDraw("CINI", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CINI]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CINI]TYPE #(B)":
                                        FnBTMDraw("TYPE", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CLOC]EN":
                                        FnTopDraw("CLOC", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CLOC]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CLOC]X #(B)":
                                        FnMIDDraw("X", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CLOC]Y #(B)":
                                        FnBTMDraw("Y", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CPUT]EN":
                                        FnTopDraw("CPUT", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CPUT]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CPUT]ID #(B)":
                                        FnMIDDraw("ID", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CPUT]DEFINE #(S)":
                                        FnBTMDraw("DEFINE", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CGET]EN":
                                        FnTopDraw("CGET", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CGET]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CGET]ID#(B)":
                                        FnBTMDraw("ID", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CSTR]EN":
                                        FnTopDraw("CSTR", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CSTR]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // The CSTR string row is labelled STR.
                                    case "[CSTR]#(S)":
                                        FnBTMDraw("STR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // CINT has six rows: EN, ADR, DIGIT, ZERO, SIGN, and DEC at
                                    // the bottom.
                                    case "[CINT]EN":
                                        FnTopDraw("CINT", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CINT]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CINT]DIGIT#(B)":
                                        FnMIDDraw("DIGIT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CINT]ZERO#(BIT)":
                                        FnMIDDraw("ZERO", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CINT]SIGN#(BIT)":
                                        FnMIDDraw("SIGN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CINT]DEC#(B)#(W)#(D)":
                                        FnBTMDraw("DEC", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // CHEX has five rows, ending with HEX.
                                    case "[CHEX]EN":
                                        FnTopDraw("CHEX", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CHEX]ADR #(B)":
                                        FnMIDDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CHEX]DIGIT#(B)":
                                        FnMIDDraw("DIGIT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CHEX]ZERO #(BIT)":
                                        FnMIDDraw("ZERO", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CHEX]HEX #(B)#(W)#(D)(US)":
                                        FnBTMDraw("HEX", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CCLS]EN":
                                        FnTopDraw("CCLS", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CCLS]ADR #(B)":
                                        FnBTMDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CCON]EN":
                                        FnTopDraw("CCON", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CCON]ADR #(B)":
                                        FnBTMDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CCOF]EN":
                                        FnTopDraw("CCOF", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[CCOF]ADR #(B)":
                                        FnBTMDraw("ADR", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[CLON]EN":
                                        FnTopDraw("CLON", false, "EN", "ENO", Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    case "[CLOF]EN":
                                        FnTopDraw("CLOF", false, "EN", "ENO", Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                    // FINI has three rows: EN, CLK and DIO.
                                    case "[FINI]EN":
                                        FnTopDraw("FINI", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[FINI]CLK #(B)#(W)#(D)":
                                        FnMIDDraw("CLK", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FINI]DIO #(B)#(W)#(D)":
                                        FnBTMDraw("DIO", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // FINT has seven rows: EN, five middle rows from IN to ZERO,
                                    // and SIGN at the bottom. POS and LEN are shown as POSITION
                                    // and LENGTH.
                                    case "[FINT]EN":
                                        FnTopDraw("FINT", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[FINT]IN #(B)#(W)#(D)":
                                        FnMIDDraw("IN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FINT]POS #(B)#(W)#(D)":
                                        FnMIDDraw("POSITION", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FINT]LEN #(B)#(W)#(D)":
                                        FnMIDDraw("LENGTH", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FINT]DOT #(B)#(W)#(D)":
                                        FnMIDDraw("DOT", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FINT]ZERO #(BIT)":
                                        FnMIDDraw("ZERO", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FINT]SIGN #(BIT)":
                                        FnBTMDraw("SIGN", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // The POS row of FDATA is labelled N on screen.
                                    case "[FDATA]EN":
                                        FnTopDraw("FDATA", false, "EN", "ENO", Tx, Ty, false, g, SB, Grid_Font);
                                        break;
                                    case "[FDATA]DATA #(B)#(W)#(D)":
                                        FnMIDDraw("DATA", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    case "[FDATA]POS #(B)#(W)#(D)":
                                        FnBTMDraw("N", null, Tx, Ty, rCnt, g, SB, Grid_Font);
                                        break;
                                    // END is a single EN row, like JMP and LABEL.
                                    case "[END]EN":
                                        FnTopDraw("END", false, "EN", "ENO", Tx, Ty, true, g, SB, Grid_Font);
                                        break;
                                }
                            }
                        }

                    }
                }
                //================================================================================
                //=========================UI마무리 작업=========================
                //================================================================================
                Ty = 0;
                // Vertical centring is set here, but every branch below sets both alignments again
                // before it draws.
                sf.LineAlignment = StringAlignment.Center;
                // TextColor and SymbolColor are reset for each cell in IsUse, because a cell
                // outside IsUse switches them to red.
                Color TextColor = Grid_TextColor;
                Color SymbolColor = Grid_SymbolColor;

                // This second Graphics comes from StringHeight, but the text below is measured
                // with g.
                Graphics G = Graphics.FromImage(StringHeight);
                // HE holds the live value of a plain operand, and LO and EQ hold the two values of
                // a compare contact. They are declared outside the loops, so they keep their last
                // values until reassigned.
                string HE = null;
                string LO = "";
                string EQ = "";
                // CC is the y of the text line being placed. Each branch stacks lines upward by
                // subtracting measured heights from it.
                int CC = 0;
                // DoIt marks a cell whose live value was read during this paint. It gates every
                // value draw below.
                bool DoIt = false;
                // The text pass runs after every symbol is drawn, so names and live values sit on
                // top of the wires.
                for (int rCnt = Grid_Head_Number; rCnt < ForEnd; rCnt++)
                {
                    for (int eCnt = 0; eCnt < Grid_x_Count; eCnt++)
                    {
                        // A cell with an empty name draws no text at all, including its symbol.
                        if (Grid_Name[rCnt, eCnt] != "")
                        {
                            DoIt = false;
                            // Cells not marked in IsUse are drawn in red, with no live value.
                            if (IsUse[rCnt, eCnt])
                            {
                                TextColor = Grid_TextColor;
                                SymbolColor = Grid_SymbolColor;

                                // Outside monitor mode DoIt stays false, so only names and symbols
                                // are drawn.
                                if (IsMonitor)
                                {
                                    // Live values are skipped for string operands, comment cells,
                                    // inline compares, and cells whose right neighbour takes a
                                    // string. This pass reads the neighbour at eCnt + 1.
                                    if (!Grid_State[rCnt, eCnt].Contains("(S)") && !Grid_State[rCnt, eCnt + 1].Contains("#(S)") && !Grid_Name[rCnt, eCnt].StartsWith("//") && !Grid_State[rCnt, eCnt].StartsWith("[Fn]"))
                                    {
                                        DoIt = true;
                                        // WhatType sets IsType and IsNum for this cell. IsNum then
                                        // decides below whether a value is drawn and where the
                                        // name goes.
                                        WhatType(rCnt, eCnt);
                                        // A compare contact gets two live values: LO from
                                        // Grid_Comp1 (shown as "L:") and EQ from Grid_Comp2 (shown
                                        // as "R:"). This uses the same swap and restore of
                                        // Grid_Name as in evaluation.
                                        if (IsType == "COMP")
                                        {
                                            // BackUp keeps the real name while the two operand
                                            // texts are swapped in, so the name drawn below is the
                                            // restored one.
                                            string BackUp = Grid_Name[rCnt, eCnt];
                                            Grid_Name[rCnt, eCnt] = Grid_Comp1[rCnt, eCnt];
                                            WhatType(rCnt, eCnt);
                                            // Each MakeMtValue call comes right after the WhatType
                                            // call for the same operand text, so LO follows
                                            // Grid_Comp1 and EQ follows Grid_Comp2.
                                            LO = MakeMtValue(rCnt, eCnt);
                                            Grid_Name[rCnt, eCnt] = Grid_Comp2[rCnt, eCnt];
                                            WhatType(rCnt, eCnt);
                                            EQ = MakeMtValue(rCnt, eCnt);
                                            Grid_Name[rCnt, eCnt] = BackUp;
                                        }
                                        else HE = MakeMtValue(rCnt, eCnt);
                                    }
                                }
                            }
                            else
                            {
                                // Red marks cells that are not in IsUse. DoIt stays false for
                                // them, so no live value is shown.
                                TextColor = Color.Red;
                                SymbolColor = Color.Red;
                            }
                            // An operand whose right neighbour is a block input ("#") is
                            // right-aligned against that block. The live value goes lowest, then
                            // the name above it, then the symbol above that.
                            if (Grid_State[rCnt, eCnt + 1].Contains("#"))
                            {
                                // Far alignment pushes the text against the block's left border,
                                // and Near puts it at the top of its rectangle.
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Far;
                                if (DoIt && !IsNum)
                                {
                                    // Text wraps within Grid_Width - 5, so a long value takes
                                    // several lines and its measured height grows to match.
                                    StringSize = g.MeasureString(HE, Grid_Font, Grid_Width - 5);
                                    // The value's bottom sits Ty1R plus half a font height above
                                    // the row bottom, plus one font height. For example, row
                                    // bottom 100, Ty1R 12, font 14 and text 14 gives 100 - 12 - 7
                                    // - 14 + 14 = 81.
                                    CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height / 2 - (int)StringSize.Height + Grid_Font.Height;
                                    // Live values are drawn in MT_Color, which sets them apart
                                    // from the name's TextColor.
                                    g.DrawString(HE, Grid_Font, new SolidBrush(MT_Color), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width - 5, (int)StringSize.Height), sf);
                                }
                                StringSize = g.MeasureString(Grid_Name[rCnt, eCnt], Grid_Font, Grid_Width - 5);
                                // A literal has no live value, so its name takes the value's slot.
                                // A live operand's name goes directly above the value.
                                if (IsNum) CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height / 2 - (int)StringSize.Height + Grid_Font.Height;
                                else if (DoIt) CC = CC - (int)StringSize.Height;
                                else CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height / 2 - (int)StringSize.Height + Grid_Font.Height;
                                g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(TextColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width - 5, (int)StringSize.Height), sf);
                                if (Grid_Symbol[rCnt, eCnt] != "")
                                {
                                    StringSize = g.MeasureString(Grid_Symbol[rCnt, eCnt], Grid_Font, Grid_Width - 5);
                                    // The symbol sits directly above the name. Its rectangle is 5
                                    // px taller than the measured text.
                                    g.DrawString(Grid_Symbol[rCnt, eCnt], Grid_Font, new SolidBrush(SymbolColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC - (int)StringSize.Height, Grid_Width - 5, (int)StringSize.Height + 5), sf);
                                }
                            }
                            else if ((eCnt > 1) && Grid_State[rCnt, eCnt - 1].Contains("$"))
                            {
                                // This branch handles an operand to the right of a block output
                                // pin, marked by '$' in the left neighbour's state. The eCnt > 1
                                // test keeps columns 0 and 1 out of it. Text is left-aligned with
                                // a 5 px indent.
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Near;
                                if (DoIt && !IsNum)
                                {
                                    StringSize = g.MeasureString(HE, Grid_Font, Grid_Width - 5);
                                    // The value's y uses the same formula as for block inputs;
                                    // only the horizontal alignment differs.
                                    CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height / 2 - (int)StringSize.Height + Grid_Font.Height;
                                    g.DrawString(HE, Grid_Font, new SolidBrush(MT_Color), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt) + 5, CC, Grid_Width - 5, (int)StringSize.Height), sf);
                                }
                                StringSize = g.MeasureString(Grid_Name[rCnt, eCnt], Grid_Font, Grid_Width - 5);
                                if (IsNum) CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height / 2 - (int)StringSize.Height + Grid_Font.Height;
                                else if (DoIt) CC = CC - (int)StringSize.Height;
                                else CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height / 2 - (int)StringSize.Height + Grid_Font.Height;
                                // The name's rectangle here spans the full Grid_Width, 5 px wider
                                // than the value's.
                                g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(TextColor), new Rectangle((Grid_Head_Width + (Grid_Width * eCnt)) + 5, CC, Grid_Width, (int)StringSize.Height), sf);
                                if (Grid_Symbol[rCnt, eCnt] != "")
                                {
                                    StringSize = g.MeasureString(Grid_Symbol[rCnt, eCnt], Grid_Font, Grid_Width - 5);
                                    g.DrawString(Grid_Symbol[rCnt, eCnt], Grid_Font, new SolidBrush(SymbolColor), new Rectangle((Grid_Head_Width + (Grid_Width * eCnt)) + 5, CC - (int)StringSize.Height, Grid_Width, (int)StringSize.Height + 5), sf);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].StartsWith("[Fn]") || Grid_State[rCnt, eCnt].StartsWith("FnLine"))
                            {
                                // Inline compares and FnLine cells centre their text.
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Center;
                                StringSize = g.MeasureString(Grid_Name[rCnt, eCnt], Grid_Font, Grid_Width - 4);
                                // Inline compare text stacks upward from 20 px above the row
                                // bottom: name, then symbol, then live value.
                                CC = Ty + Grid_Height_arr[rCnt] - 20 - (int)StringSize.Height; // 2023-12-15 수정 34 -> 20 
                                g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(TextColor), new Rectangle((Grid_Head_Width + (Grid_Width * eCnt)) + 2, CC, Grid_Width - 4, (int)StringSize.Height), sf);
                                if (Grid_Symbol[rCnt, eCnt] != "")
                                {
                                    StringSize = g.MeasureString(Grid_Symbol[rCnt, eCnt], Grid_Font, Grid_Width);
                                    // Each extra line moves CC up by its own measured height.
                                    CC -= (int)StringSize.Height;
                                    g.DrawString(Grid_Symbol[rCnt, eCnt], Grid_Font, new SolidBrush(SymbolColor), new Rectangle((Grid_Head_Width + (Grid_Width * eCnt)) + 2, CC, Grid_Width - 4, (int)StringSize.Height), sf);
                                }
                                if (DoIt && !IsNum)
                                {
                                    StringSize = g.MeasureString(HE, Grid_Font, Grid_Width);
                                    CC -= (int)StringSize.Height;
                                    g.DrawString(HE, Grid_Font, new SolidBrush(MT_Color), new Rectangle((Grid_Head_Width + (Grid_Width * eCnt)) + 2, CC, Grid_Width - 4, (int)StringSize.Height), sf);
                                }
                            }
                            else if (Grid_State[rCnt, eCnt].Contains("%"))
                            {
                                // Cells whose state contains '%' include the EN rows of counters,
                                // timers, JMP and LABEL. Their text is centred.
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Center;
                                if (DoIt && !IsNum)
                                {
                                    StringSize = g.MeasureString(HE, Grid_Font, Grid_Width);
                                    // Text on '%' block cells is anchored tTy above the row bottom
                                    // rather than at the wire.
                                    CC = Ty + Grid_Height_arr[rCnt] - tTy - (int)StringSize.Height;
                                    g.DrawString(HE, Grid_Font, new SolidBrush(MT_Color), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width, (int)StringSize.Height), sf);
                                }
                                else CC = Ty + Grid_Height_arr[rCnt] - tTy;
                                // When a value was drawn, the name goes directly above it.
                                // Otherwise the name's top is tTy above the row bottom minus the
                                // name's own height.
                                StringSize = g.MeasureString(Grid_Name[rCnt, eCnt], Grid_Font, Grid_Width);
                                if (DoIt) CC -= (int)StringSize.Height;
                                else CC = Ty + Grid_Height_arr[rCnt] - tTy - (int)StringSize.Height;
                                g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(TextColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width, (int)StringSize.Height), sf);
                                if (Grid_Symbol[rCnt, eCnt] != "")
                                {
                                    StringSize = g.MeasureString(Grid_Symbol[rCnt, eCnt], Grid_Font, Grid_Width);
                                    g.DrawString(Grid_Symbol[rCnt, eCnt], Grid_Font, new SolidBrush(SymbolColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC - (int)StringSize.Height, Grid_Width, (int)StringSize.Height + 5), sf);
                                }
                            }
                            else if (Grid_Comp[rCnt, eCnt] != "")
                            {
                                // A compare contact, which has a Grid_Comp entry, reaches this
                                // branch only if no earlier branch matched it.
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Center;
                                StringSize = g.MeasureString(Grid_Name[rCnt, eCnt], Grid_Font, Grid_Width - 5);
                                // The compare contact's name sits 10 px above the usual wire line.
                                // The R value goes above it and the L value above that, each with
                                // a 5 px gap, and each drawn only when non-empty.
                                CC = Ty + Grid_Height_arr[rCnt] - Ty1R - Grid_Font.Height - 10 - (int)StringSize.Height + Grid_Font.Height;
                                g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(TextColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width - 5, (int)StringSize.Height), sf);
                                if (DoIt)
                                {
                                    if (EQ != "")
                                    {
                                        // The height is measured from the bare value, though the
                                        // text drawn carries an "R: " prefix.
                                        StringSize = g.MeasureString(EQ, Grid_Font, Grid_Width - 10);
                                        CC = CC - (int)StringSize.Height - 5;
                                        g.DrawString("R: " + EQ, Grid_Font, new SolidBrush(MT_Color), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width, (int)StringSize.Height), sf);
                                    }
                                    if (LO != "")
                                    {
                                        StringSize = g.MeasureString(LO, Grid_Font, Grid_Width);
                                        CC = CC - (int)StringSize.Height - 5;
                                        g.DrawString("L: " + LO, Grid_Font, new SolidBrush(MT_Color), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width, (int)StringSize.Height), sf);
                                    }
                                }
                            }
                            else
                            {
                                // Everything else, such as plain operands and comments, is
                                // centred.
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Center;
                                // Only empty-state and pure yLine cells get a live value above
                                // their name.
                                if (DoIt && (Grid_State[rCnt, eCnt] == "" || Grid_State[rCnt, eCnt] == "yLine"))
                                {
                                    StringSize = g.MeasureString(HE, Grid_Font, Grid_Width);
                                    // The value's bottom sits 10 px above the wire line, which is
                                    // Ty1R above the row bottom. For example, row bottom 100, Ty1R
                                    // 12 and a 14 px value put its top at 64.
                                    CC = Ty + Grid_Height_arr[rCnt] - Ty1R - 10 - (int)StringSize.Height;
                                    g.DrawString(HE, Grid_Font, new SolidBrush(MT_Color), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width, (int)StringSize.Height), sf);
                                }

                                // Comment text is not measured. It is drawn unwrapped in Aqua from
                                // the cell's left edge, so it can run across the following cells.
                                if (!Grid_Name[rCnt, eCnt].StartsWith("//")) StringSize = g.MeasureString(Grid_Name[rCnt, eCnt], Grid_Font, Grid_Width);
                                else StringSize.Height = Grid_Font.Height;

                                // A plain operand stacks its name on its live value. A yLine cell
                                // with a value still places its name at the default height.
                                if (DoIt && Grid_State[rCnt, eCnt] == "") CC = CC - (int)StringSize.Height;
                                else CC = Ty + Grid_Height_arr[rCnt] - Ty1R - 10 - (int)StringSize.Height;

                                // A comment is drawn at the cell's left edge plus 2 px, half a
                                // font height below CC.
                                if (!Grid_Name[rCnt, eCnt].StartsWith("//")) g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(TextColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC, Grid_Width, (int)StringSize.Height), sf);
                                else g.DrawString(Grid_Name[rCnt, eCnt], Grid_Font, new SolidBrush(Color.Aqua), Grid_Head_Width + (Grid_Width * eCnt) + 2, CC + ((int)StringSize.Height / 2));

                                // The symbol goes above the name, whose top is CC.
                                if (Grid_Symbol[rCnt, eCnt] != "")
                                {
                                    StringSize = g.MeasureString(Grid_Symbol[rCnt, eCnt], Grid_Font, Grid_Width);
                                    g.DrawString(Grid_Symbol[rCnt, eCnt], Grid_Font, new SolidBrush(SymbolColor), new Rectangle(Grid_Head_Width + (Grid_Width * eCnt), CC - (int)StringSize.Height, Grid_Width, (int)StringSize.Height + 5), sf);
                                }
                            }
                        }
                    }
                    Ty = Ty + Grid_Height_arr[rCnt];  // this needs to be the last thing in the loop to ensure following values are all positioned correctly!
                }
                /// 맨 앞줄, 마지막 줄 검은 선 굵기 2
                if (IsMonitor) g.DrawLine(new Pen(MT_Color, 2), Grid_Head_Width, 0, Grid_Head_Width, Map_Out.Height);
                else g.DrawLine(new Pen(Grid_PointColor, 2), Grid_Head_Width, 0, Grid_Head_Width, Map_Out.Height);

                // This closes the grid on the right after the last column.
                int tmp = (Grid_x_Count * Grid_Width) + Grid_Head_Width;
                // tmp is the right edge of the last column. For example, 10 columns of 80 with a
                // header of 50 give 850.
                g.DrawLine(new Pen(Grid_PointColor, 2), tmp, 0, tmp, Map_Out.Height);
                //================================================================================
                //=========================UI마무리 작업끝=======================
                //================================================================================

                e.Graphics.Clear(toolBackColor);
                // The title is drawn on the form at (13, 15) after the clear, not into the bitmap,
                // so it does not scroll with the grid.
                e.Graphics.DrawString("TELVARIA", HeaderFont, new SolidBrush(Color.White), 13, 15);
                // When scrolled, the source rectangle skips xScroll.Value columns plus the header.
                // For example, value 3 with width 80 and header 50 starts at 291. The header
                // itself is not kept on screen.
                if (xScroll.Visible == true && xScroll.Value > 0) e.Graphics.DrawImage(Map_Out, Grid_Zero_x - Grid_Head_Width, Grid_Zero_y, new Rectangle((xScroll.Value * Grid_Width) + Grid_Head_Width + 1, 0, this.ClientSize.Width, Map_Out.Height), GraphicsUnit.Pixel);
                else e.Graphics.DrawImage(Map_Out, Grid_Zero_x - Grid_Head_Width, Grid_Zero_y, new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height - Grid_Zero_y - BottomHeight), GraphicsUnit.Pixel);

                // A 2 px separator line is drawn just above the status strip.
                e.Graphics.DrawLine(new Pen(Grid_PointColor, 2), 0, this.ClientSize.Height - statusStrip1.Height - 1, this.ClientSize.Width, this.ClientSize.Height - statusStrip1.Height - 1);  /// 맨 아래 줄 H
                #endregion
            }
            catch (System.Exception e2)
            {
                // Any failure in layout, parsing or drawing ends up here. The stack trace is
                // written to the debug output, and the base painting runs so the form still repaints.
                Debug.WriteLine(e2.StackTrace);
                // If the failure came after the first base.OnPaint, the base painting runs a
                // second time within the same paint.
                base.OnPaint(e); // 그리기 유틸리티
            }
        }
        #endregion
    }
}
