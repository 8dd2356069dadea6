/*
 * Draws one page of a printed or previewed ladder diagram from the form's grid arrays each time a
 * PrintPage event arrives. Each call starts at the step held in PrintLineCnt and stacks rows
 * downward in unscaled grid units. Once the next row would pass the margin height, it writes that
 * step back to PrintLineCnt and sets HasMorePages, so the following call continues where this one
 * stopped. For each row it draws the numbered step cell and both rails, then walks the columns.
 * Operand names go beside block pins, plain cells get contact, coil and wire glyphs chosen from
 * their Grid_State text, and bracketed cells are handed to fnDraw, FnTopDraw, FnMIDDraw or
 * FnBTMDraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Handler for one page. Precondition: PrintLineCnt holds the first step to print and
        /// Grid_End the last one, both valid indices into Grid_Height_arr and the first dimension
        /// of Grid_State, Grid_Name and Grid_Symbol, and Grid_x_Count must not exceed their second
        /// dimension. A yLine cell also reads Grid_Height_arr at line + 1. The loop starts at
        /// PrintLineCnt, so a job begins at step 0 only if PrintLineCnt is 0 when the first page is
        /// requested. When the last step fits, HasMorePages keeps its default false and
        /// PrintLineCnt is left unchanged.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Grid_End is inclusive because the loop below uses <=: with PrintLineCnt 0 and
            // Grid_End 9, ten steps are printed across however many pages they need.
            int PrintPage_End = Grid_End;

            // The scale is chosen so that the step column plus every grid column exactly fills the
            // margin width. For example, a margin width of 800, Grid_Head_Width 50, Grid_Width 75
            // and Grid_x_Count 10 give 800 / (50 + 750) = 1.0. All later coordinates are in
            // unscaled grid units, and the Graphics object maps them to the page through a world
            // transform. Mono's libgdiplus ignores PageScale on the print surface and places text
            // there in points, so a print (not a preview) is drawn in points, which it honours for
            // lines and text alike; scale itself stays in page units (1/100 in). Mono hands every
            // page of a print the same Graphics, so the transform starts afresh on each page.
            float scale = (float)e.MarginBounds.Width / (Grid_Head_Width + Grid_Width * Grid_x_Count);
            // unit stays 1 for a preview, so there the world transform is exactly scale on both
            // axes.
            float unit = 1;
            if (!pd.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // A hundredth of an inch is 0.72 points, since 100 of them make one inch and an
                // inch is 72 points. On the point surface every world unit is therefore scaled by
                // scale * 0.72. With scale 1.0, a 75-unit column still comes out 75 * 0.72 = 54
                // points, or 0.75 inch, wide.
                unit = 72f / 100;
            }
            // The preview's bitmap loses lines thinner than a pixel under libgdiplus unless they
            // are smoothed.
            else e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.ResetTransform();
            // The same factor goes on both axes, so cells keep their proportions. Dividing the
            // font size by unit below cancels the 0.72 added for print: at scale 1.0 a print
            // requests 10 / 0.72 ≈ 13.9 and a preview requests 10.
            e.Graphics.ScaleTransform(scale * unit, scale * unit);
            // The font size is multiplied by the same scale that the transform applies again when
            // drawing, so the printed text grows with the square of the scale. Text measurements
            // below use this font, so the layout stays consistent with it.
            Font font = new Font(Grid_Font.Name, 10 * scale / unit);
            // This one black brush serves the wires, contact bars, arcs and the S, R, P and N
            // letters. The label text below creates its own brush for each string.
            SolidBrush brush = new SolidBrush(Color.Black);
            // draw_format is a single object reused for every string on the page. Each label
            // branch below sets both alignments before it draws, because otherwise the alignment
            // left by the previous cell or by the step box would carry over.
            StringFormat draw_format = new StringFormat();
            draw_format.LineAlignment = StringAlignment.Center;
            draw_format.Alignment = StringAlignment.Center;
            Graphics graph = e.Graphics;

            // Grid_Win_size is how far above a row's bottom edge the name of a "%" cell ends. If
            // Grid_Default_Height were 80, it would be 45, which is 30 above the wire, since the
            // wire sits Grid_Word_size above the bottom.
            int Grid_Win_size = Grid_Default_Height - 35;
            // Grid_Word_size fixes the wire. Every glyph in a row is placed relative to
            // Word_Pos_y2 - 15, the row's bottom edge less this value, so a 60-unit row starting
            // at 0 has its wire at 45.
            int Grid_Word_size = 15;

            int score_x = 0;
            int score_y = 0;
            int score_width = 0;
            int score_height = 0;

            // line_start is the length of each wire stub leading into a contact. With Grid_Width
            // 75, integer division gives 37 - 9 = 28, so the left stub covers 0..28 of the cell.
            // The right stub starts at 37 + 9 = 46 and covers 46..74.
            int line_start = Grid_Width / 2 - Grid_Width / 8;
            // line_size is the thickness of every horizontal wire drawn with FillRectangle, in
            // grid units before the transform scales it.
            int line_size = 1;

            int x_line = 0;
            int y_line = 0;
            int Upper_line = 0;
            int Lower_line = 0;
            int line_width = 1;
            // line_width and line_height give each contact bar a 1 by 16 rectangle. The bars start
            // 7 above the wire, so they reach 9 below it. The coil arcs reuse line_height as their
            // height, centred on the wire.
            int line_height = 16;
            int font_line_x = 0;
            int font_line_gap = 5;
            int dash_length_size = 4;
            int dash_length_size2 = font_line_gap + 1;
            int dash_num = 0;

            int not_upper = 20;
            int not_lower = 30;
            int coil_upper = 36;
            int coil_lower = 51;

            int next_font_gap = 5;
            int Next_font_start_Pos = 0;
            int Next_font_end_Pos = Grid_Width - 5;

            int LastDraw_Pos = 0;

            int font_gap = Grid_Font.Height;

            int Word_Pos_y = 0;
            // Word_Pos_y2 is the running y on the page, in unscaled units, and starts at 0 on
            // every call, since rows are laid from the origin of the scaled space with no margin
            // offset. It is the top of the current row until the step cell is drawn, and its
            // bottom afterwards.
            int Word_Pos_y2 = 0;

            // endline is in page units, like MarginBounds, so the fit test scales row heights
            // before comparing them. Only the margin height bounds the rows, not the margin's top
            // offset.
            int endline = e.MarginBounds.Height;

            // Each pass prints one step, which is one row of the grid. The loop ends either after
            // Grid_End or through the page-break return below, and has no other exit.
            for (int line = PrintLineCnt; line <= PrintPage_End; line++)
            {
                // Fit test on the scaled bottom of this row. With scale 1.0, a margin height of
                // 1000 and 60-unit rows, 16 rows reach 960. The 17th would end at 1020 > 1000, so
                // the page breaks before it. A row ending exactly at 1000 is still printed.
                if (((Word_Pos_y2 + Grid_Height_arr[line])) * scale > endline)
                {
                    e.HasMorePages = true;
                    // The post-increment stores line itself, not line + 1, so the step that did
                    // not fit is the first one drawn on the next page. The increment only changes
                    // the local variable, which the return then drops.
                    PrintLineCnt = line++;
                    return;
                }

                //#(step)
                draw_format.Alignment = StringAlignment.Center;
                draw_format.LineAlignment = StringAlignment.Center;
                // The step cell is Grid_Head_Width wide and as tall as this row's own entry in
                // Grid_Height_arr, so rows of different heights are each boxed to their own size.
                graph.DrawRectangle(new Pen(Color.Black, 1), 0, Word_Pos_y2, Grid_Head_Width, Grid_Height_arr[line]);
                // The step number is padded to four digits: step 7 prints as 0007. Step 12345
                // keeps all five digits, because a custom "0000" format pads but never truncates.
                graph.DrawString(string.Format("{0:0000}", line), font, brush, (new Rectangle(0, Word_Pos_y2, Grid_Head_Width, Grid_Height_arr[line])), draw_format);
                // Both rails use width-2 pens for the full row height. The right rail sits at
                // Grid_Head_Width + Grid_Width * Grid_x_Count, the same sum that sets scale. With
                // 50, 75 and 10 it lands at 800, which becomes exactly the margin width once
                // scaled.
                graph.DrawLine(new Pen(Color.Black, 2), Grid_Head_Width, Word_Pos_y2, Grid_Head_Width, Word_Pos_y2 + Grid_Height_arr[line]);
                graph.DrawLine(new Pen(Color.Black, 2), Grid_Head_Width + Grid_Width * Grid_x_Count, Word_Pos_y2, Grid_Head_Width + Grid_Width * Grid_x_Count, Word_Pos_y2 + Grid_Height_arr[line]);
                // From here on Word_Pos_y2 is the row's bottom edge, and every y below is measured
                // upward from it. Moving this line after the cell loop would shift every glyph of
                // the row down by a whole row.
                Word_Pos_y2 += Grid_Height_arr[line];

                // Each column goes through two stages: a label stage that may end the column early
                // with continue, then a glyph stage chosen by the cell's Grid_State text.
                for (int x_count = 0; x_count < Grid_x_Count; x_count++)
                {
                    //(+1)$3 or $3 Word Draw for 3 Length. (+1)#(B) or #(B)
                    if ((x_count < (Grid_x_Count - 1)) && Grid_State[line, x_count + 1].Contains("#") && Grid_State[line, x_count] == "")
                    {
                        draw_format.LineAlignment = StringAlignment.Far;
                        draw_format.Alignment = StringAlignment.Far;

                        // MeasureString wraps at Grid_Width - 5, so a long name yields a taller
                        // StringSize and the rectangle below grows upward. StringSize is a form
                        // member that each measurement overwrites.
                        StringSize = graph.MeasureString(Grid_Name[line, x_count], font, (Grid_Width - 5));
                        // gap centres the label's last text line on the wire: the rectangle's
                        // bottom is gap + StringSize.Height = bottom - 15 + font.Height / 2. With
                        // font.Height 12, a one-line label 12 high and a row bottom of 60, gap =
                        // 60 - 15 - 6 - 12 + 12 = 39. The text then spans 39..51 around the wire
                        // at 45.
                        int gap = Word_Pos_y2 -  Grid_Word_size - font.Height / 2 - (int)StringSize.Height + (int)font.Height;
                        graph.DrawString(Grid_Name[line, x_count],
                            font, new SolidBrush(Color.Black), (new Rectangle((Grid_Head_Width + Grid_Width * x_count), (gap), (Grid_Width - 5), (int)StringSize.Height)), draw_format);
                        // A symbol, when present, is measured on its own and stacked directly
                        // above the name. Its rectangle ends at gap, so the two never overlap.
                        if (Grid_Symbol[line, x_count] != "")
                        {
                            StringSize = graph.MeasureString(Grid_Symbol[line, x_count], font, (Grid_Width - 5));
                            graph.DrawString(Grid_Symbol[line, x_count],
                                font, new SolidBrush(Color.Black), new Rectangle((Grid_Head_Width + Grid_Width * x_count), (gap - (int)StringSize.Height), (Grid_Width - 5), (int)StringSize.Height), draw_format);
                        }
                        // Skips the glyph stage. This branch requires an empty Grid_State, so
                        // there is no glyph to draw for the cell anyway.
                        continue;
                    }
                    else if ((x_count > 1) && Grid_State[line, x_count - 1].Contains("$") && (Grid_State[line, x_count] == "" || Grid_State[line, x_count] == "yLine"))
                    {
                        // Second label case: the left neighbour holds a "$" output operand, and
                        // this cell is empty or only a vertical link. The name is left-aligned,
                        // starting 5 units inside the cell. The x_count > 1 test means columns 0
                        // and 1 never take this branch, so x_count - 1 is always a valid index
                        // here.
                        draw_format.LineAlignment = StringAlignment.Far;
                        draw_format.Alignment = StringAlignment.Near;

                        StringSize = graph.MeasureString(Grid_Name[line, x_count], font, (Grid_Width - 5));
                        // Same vertical placement as the input labels, so the input and output
                        // names of one block row line up on the wire. The rectangle starts 5 units
                        // in and is a full Grid_Width wide, although the text was measured at
                        // Grid_Width - 5, so it reaches 5 units into the next cell.
                        int gap = Word_Pos_y2 - Grid_Word_size - font.Height / 2 - (int)StringSize.Height + (int)font.Height;
                        graph.DrawString(Grid_Name[line, x_count],
                            font, new SolidBrush(Color.Black), (new Rectangle((Grid_Head_Width + Grid_Width * x_count + 5), (gap), Grid_Width, (int)StringSize.Height)), draw_format);

                        if (Grid_Symbol[line, x_count] != "")
                        {
                            StringSize = graph.MeasureString(Grid_Symbol[line, x_count], font, (Grid_Width - 5));
                            graph.DrawString(Grid_Symbol[line, x_count],
                                font, new SolidBrush(Color.Black), new Rectangle((Grid_Head_Width + Grid_Width * x_count + 5), (gap - (int)StringSize.Height), Grid_Width, (int)StringSize.Height), draw_format);
                        }
                        // This continue also skips the glyph stage for a "yLine" cell that reaches
                        // this branch, so the vertical link test near the end of the loop body is
                        // not run for that cell.
                        continue;
                    }
                    //$3 Word Draw Center
                    else if (Grid_Name[line, x_count] != null)
                    {
                        // Third label case: any other cell with a non-null name gets it centred
                        // over the cell, above the glyph drawn next. Unlike the first two cases,
                        // it falls through to the glyph stage.
                        draw_format.LineAlignment = StringAlignment.Near;
                        draw_format.Alignment = StringAlignment.Center;

                        // "%" marks a header operand, the %(…) part of the CTU, TON, JMP and
                        // similar strings. Its name is raised higher, ending Grid_Win_size above
                        // the row bottom.
                        if (Grid_State[line, x_count].Contains("%"))
                        {
                            // Measured at the full Grid_Width, matching the full-width rectangle
                            // the text is centred in.
                            StringSize = graph.MeasureString(Grid_Name[line, x_count], font, (Grid_Width));
                            // The rectangle is exactly StringSize.Height tall, so its bottom, and
                            // with it the last text line, stays at bottom - Grid_Win_size however
                            // many lines the name wraps to.
                            int gap = Word_Pos_y2 - Grid_Win_size - (int)StringSize.Height;
                            graph.DrawString(Grid_Name[line, x_count],
                                font, new SolidBrush(Color.Black), (new Rectangle((Grid_Head_Width + Grid_Width * x_count), (gap), Grid_Width, (int)StringSize.Height)), draw_format);
                            if (Grid_Symbol[line, x_count] != "")
                            {
                                StringSize = graph.MeasureString(Grid_Symbol[line, x_count], font, (Grid_Width));
                                graph.DrawString(Grid_Symbol[line, x_count],
                                    font, new SolidBrush(Color.Black), new Rectangle((Grid_Head_Width + Grid_Width * x_count), (gap - (int)StringSize.Height), Grid_Width, (int)StringSize.Height), draw_format);
                            }
                        }
                        else
                        {
                            StringSize = graph.MeasureString(Grid_Name[line, x_count], font, (Grid_Width));
                            // An ordinary contact or coil name ends 10 units above the wire. With
                            // a row bottom of 60 and a 12-high name, gap = 60 - 15 - 10 - 12 = 23,
                            // so the text occupies 23..35 while the wire is at 45.
                            int gap = Word_Pos_y2 - Grid_Word_size - 10 - (int)StringSize.Height;
                            graph.DrawString(
                                Grid_Name[line, x_count], font, new SolidBrush(Color.Black), new Rectangle((Grid_Head_Width + Grid_Width * x_count), gap, Grid_Width, (int)StringSize.Height), draw_format);
                            // As in the other cases, a symbol is stacked directly on top of the
                            // name, ending where the name's rectangle begins.
                            if (Grid_Symbol[line, x_count] != "")
                            {
                                StringSize = graph.MeasureString(Grid_Symbol[line, x_count], font, (Grid_Width));
                                graph.DrawString(Grid_Symbol[line, x_count],
                                    font, new SolidBrush(Color.Black), new Rectangle((Grid_Head_Width + Grid_Width * x_count), (gap - (int)StringSize.Height), Grid_Width, (int)StringSize.Height), draw_format);
                            }
                        }
                    }

                    draw_format.LineAlignment = StringAlignment.Near;
                    draw_format.Alignment = StringAlignment.Center;

                    score_x = Grid_Head_Width + Grid_Width * x_count;
                    score_width = score_x + Grid_Width / 2 + Grid_Width / 8;
                    // score_y is this row's wire y. Of the values set in this block, it matters
                    // below through zero_y, the top of the coil arcs.
                    score_y = Word_Pos_y2 - Grid_Word_size;

                    // x_line and y_line are the left and right contact bars. With Grid_Width 75
                    // they sit at left + 28 and left + 46, exactly where the two stubs of length
                    // line_start end and begin.
                    x_line = (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 - Grid_Width / 8;
                    y_line = (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8;
                    // Both bars start 7 above the wire; with line_height 16 they span wire - 7 to
                    // wire + 9.
                    Upper_line = Word_Pos_y2 - Grid_Word_size - 7;
                    Lower_line = Word_Pos_y2 - Grid_Word_size - 7;
                    // font_line_x backs off half the font's em size from the cell centre, so the P
                    // and N letters, drawn at a point rather than in a rectangle, land roughly
                    // between the bars.
                    font_line_x = (Grid_Head_Width + Grid_Width * x_count) + (Grid_Width / 2) - (int)(font.Size / 2);

                    LastDraw_Pos = (Grid_Head_Width + Grid_Width * x_count) - Grid_Width;
                    Next_font_start_Pos = (Grid_Head_Width + Grid_Width * x_count) + Grid_Width + 5;
                    font_gap = Word_Pos_y2 - Grid_Word_size - (int)font.Height / 2;

                    // Coil geometry for Grid_Width 75: coil_x = left + 37 - 7 - 8 = left + 22 and
                    // coil_y = left + 37 + 7 = left + 44. Each arc is 10 wide, so the left bracket
                    // spans left + 22..32 and the right one left + 44..54.
                    int coil_x = (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 - Grid_Width / 10 - 8;
                    int coil_y = (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 10;
                    // zero_y = wire - 8 is the top of the 16-high arc box, so the arcs run from
                    // wire - 8 to wire + 8. The S and R letters are placed 2 above this line.
                    int zero_y = score_y - line_height / 2;


                    // Cells whose state contains "[" are block cells and take the else branch; all
                    // others get a plain glyph. The glyph tests form one else-if chain, so the
                    // first match wins. Contains is ordinal and case-sensitive, so "Reset" does
                    // not match the "Set" test and "Not" does not match "NO".
                    if (Grid_State[line, x_count].Contains("[") == false)
                    {
                        // Normally-open contact: two wire stubs and two upright bars with nothing
                        // drawn between them.
                        if (Grid_State[line, x_count].Contains("NO"))
                        {
                            // The left stub runs from the cell edge to the left bar. The right one
                            // starts at the right bar and, for Grid_Width 75, ends one unit short
                            // of the next cell (46 + 28 = 74).
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8, Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            //NO 그래고 NC박스
                            graph.FillRectangle(brush, x_line, Lower_line, line_width, line_height);
                            graph.FillRectangle(brush, y_line, Upper_line, line_width, line_height);

                        }
                        else if (Grid_State[line, x_count].Contains("NC"))
                        {
                            // Normally-closed contact: the same stubs and bars as the NO case,
                            // plus a slash across the gap between the bars.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8, Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            //NC 그래이고 박스
                            graph.FillRectangle(brush, x_line, Lower_line, line_width, line_height);
                            graph.FillRectangle(brush, y_line, Upper_line, line_width, line_height);
                            // The slash uses Grid_Width / 6. For 75 it runs from (left + 44, wire
                            // - 5) to (left + 30, wire + 5), crossing between the bars at left +
                            // 28 and left + 46.
                            graph.DrawLine(new Pen(brush, 1), (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 6 - 5, Word_Pos_y2 - Grid_Word_size - 5,
                                                              (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 - Grid_Width / 6 + 5, Word_Pos_y2 - Grid_Word_size + 5);
                        }
                        else if (Grid_State[line, x_count].Contains("xLine"))
                        {
                            // Horizontal link: a single wire across the full cell width, joining
                            // the stubs of the cells on either side.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, Grid_Width, line_size);
                        }
                        else if (Grid_State[line, x_count].Contains("Coil"))
                        {
                            // Output coil. With Grid_Width 75, the left stub covers left..left +
                            // 21, ending one unit before the left arc at left + 22. The right stub
                            // starts at left + 37 + 9 + 9 = left + 55, just past the right arc,
                            // and is 28 - 16 = 12 long, reaching left + 67.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start - 7, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8 + 9, Word_Pos_y2 - Grid_Word_size, line_start - 16, line_size);
                            //OUT coil 소괄호
                            graph.DrawArc(new Pen(brush, 1), coil_x, (Word_Pos_y2 - Grid_Word_size - line_height / 2), 10, line_height, 90, 180);
                            // GDI+ measures angles clockwise from the x axis. So the previous arc,
                            // from 90 through 180 to 270, is the left half of its ellipse, and
                            // this one, from 270 through 0 to 90, is the right half, giving the
                            // pair of brackets.
                            graph.DrawArc(new Pen(brush, 1), coil_y, (Word_Pos_y2 - Grid_Word_size - line_height / 2), 10, line_height, 270, 180);
                            //OUT Coil 수직 우측 선
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width - 7, Word_Pos_y2 - Grid_Word_size - 10, 1, 22);
                        }
                        else if (Grid_State[line, x_count].Contains("Set"))
                        {
                            // Set coil: geometry identical to the Coil case, plus an "S" set left
                            // of the cell centre by half the font's point size, at zero_y - 2,
                            // which is 10 above the wire.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start - 7, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8 + 9, Word_Pos_y2 - Grid_Word_size, line_start - 16, line_size);
                            //OUT coil 소괄호
                            graph.DrawArc(new Pen(brush, 1), coil_x, (Word_Pos_y2 - Grid_Word_size - line_height / 2), 10, line_height, 90, 180);
                            // Right bracket as in the Coil case. The closing upright after it is
                            // at left + Grid_Width - 7, 22 tall from wire - 10 to wire + 12.
                            graph.DrawArc(new Pen(brush, 1), coil_y, (Word_Pos_y2 - Grid_Word_size - line_height / 2), 10, line_height, 270, 180);
                            //OUT Coil 수직 우측 선
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width - 7, Word_Pos_y2 - Grid_Word_size - 10, 1, 22);
                            //S 표시
                            graph.DrawString("S", font, brush, ((Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2) - (font.SizeInPoints / 2), zero_y - 2);
                        }
                        else if (Grid_State[line, x_count].Contains("Reset"))
                        {
                            // Reset coil: the same drawing as the Set case, with "R" in place of
                            // "S".
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start - 7, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8 + 9, Word_Pos_y2 - Grid_Word_size, line_start - 16, line_size);
                            //OUT coil 소괄호
                            graph.DrawArc(new Pen(brush, 1), coil_x, (Word_Pos_y2 - Grid_Word_size - line_height / 2), 10, line_height, 90, 180);
                            graph.DrawArc(new Pen(brush, 1), coil_y, (Word_Pos_y2 - Grid_Word_size - line_height / 2), 10, line_height, 270, 180);
                            //OUT Coil 수직 우측 선
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width - 7, Word_Pos_y2 - Grid_Word_size - 10, 1, 22);
                            //R 표시
                            graph.DrawString("R", font, brush, ((Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2) - (font.SizeInPoints / 2), zero_y - 2);
                        }
                        else if (Grid_State[line, x_count].Contains("Not"))
                        {
                            // Negated contact: the stubs are two units longer than a normal
                            // contact's (30 each for Grid_Width 75) and reach close to the ends of
                            // the diagonal; no bars are drawn.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start + 2, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8 - 2, Word_Pos_y2 - Grid_Word_size, line_start + 2, line_size);
                            // The diagonal runs from (left + 32, bottom - 12), 3 below the wire,
                            // up to (left + 42, wire - 7), the same height as the top of the
                            // contact bars.
                            graph.DrawLine(new Pen(brush), (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 - Grid_Width / 8 + 4, Word_Pos_y2 - 12,
                                                           (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8 - 4, Word_Pos_y2 - Grid_Word_size - 7);
                        }
                        else if (Grid_State[line, x_count].Contains("Positive_Edge"))
                        {
                            // Rising-edge contact: an NO contact with a "P" between the bars,
                            // drawn from font_line_x - 1, two units above the bars' top.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8, Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            //NO 그래고 NC박스
                            graph.FillRectangle(brush, x_line, Lower_line, line_width, line_height);
                            graph.FillRectangle(brush, y_line, Upper_line, line_width, line_height);
                            //P 표시
                            graph.DrawString("P", font, brush, new PointF(font_line_x - 1, Upper_line - 2));
                        }
                        else if (Grid_State[line, x_count].Contains("Negative_Edge"))
                        {
                            // Falling-edge contact: the same as the rising-edge case, with "N"
                            // shifted one more unit left.
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            graph.FillRectangle(brush, (Grid_Head_Width + Grid_Width * x_count) + Grid_Width / 2 + Grid_Width / 8, Word_Pos_y2 - Grid_Word_size, line_start, line_size);
                            //NO 그래고 NC박스
                            graph.FillRectangle(brush, x_line, Lower_line, line_width, line_height);
                            graph.FillRectangle(brush, y_line, Upper_line, line_width, line_height);
                            //N표시
                            graph.DrawString("N", font, brush, new PointF(font_line_x - 2, Upper_line - 2));
                        }

                        // A separate if, not part of the chain above, so a cell can carry a
                        // contact or coil glyph and a vertical link together.
                        if (Grid_State[line, x_count].Contains("yLine"))
                        {
                            // The vertical link starts on this row's wire at the cell's right edge
                            // and is as long as the next row's height, so it ends on the next
                            // row's wire. With rows of 60 and 80 it runs from 45 to 125, and the
                            // next wire is 140 - 15 = 125. It is drawn even when the next row
                            // lands on the following page.
                            graph.FillRectangle(brush, Grid_Head_Width + Grid_Width * (x_count + 1), Word_Pos_y2 - Grid_Word_size, 1, Grid_Height_arr[line + 1]);
                        }

                    }
                    else
                    {
                        // A "[Fn]" prefix marks cells drawn by fnDraw. Every other block cell must
                        // match one of the exact strings in the switch.
                        if (Grid_State[line, x_count].StartsWith("[Fn]"))
                        {
                            // Remove(0, 4) strips the four-character "[Fn]" prefix, so "[Fn]XYZ"
                            // passes "XYZ". fnDraw gets the cell's left edge, the wire y and the
                            // top of the contact bars, whereas the FnTopDraw family below gets the
                            // row's bottom edge.
                            fnDraw(Grid_State[line, x_count].Remove(0, 4), (Grid_Head_Width + Grid_Width * x_count), (Word_Pos_y2 - Grid_Word_size),
                                                    Upper_line, graph, brush, font);
                        }
                        else
                        {
                            // The switch compares the whole state string exactly, so any string
                            // not listed, including one with an extra or missing space, draws
                            // nothing for its cell. Each case names one cell of a block: the EN
                            // cell goes to FnTopDraw and the others to FnMIDDraw or FnBTMDraw,
                            // with the labels, the cell's left edge and the row bottom.
                            switch (Grid_State[line, x_count])
                            {
                                // EQUAL_I through SLOWER_I share one shape. The EN cell passes the
                                // block name with "EN" and "ENO", and the IN1 and IN2 cells pass
                                // their own label with null as the second one.
                                case "[EQUAL_I]EN":
                                    FnTopDraw("EQUAL_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[EQUAL_I]IN1 #(B)#(W)#(D)":
                                    // Unlike FnTopDraw, FnMIDDraw and FnBTMDraw also receive line,
                                    // the step being printed.
                                    FnMIDDraw("IN1", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[EQUAL_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[NEQUAL_I]EN":
                                    FnTopDraw("NEQUAL_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[NEQUAL_I]IN1 #(B)#(W)#(D)":
                                    FnMIDDraw("IN1", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[NEQUAL_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[HIGHER_I]EN":
                                    FnTopDraw("HIGHER_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[HIGHER_I]IN1 #(B)#(W)#(D)":
                                    FnMIDDraw("IN1", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[HIGHER_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[LOWER_I]EN":
                                    FnTopDraw("LOWER_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[LOWER_I]IN1 #(B)#(W)#(D)":
                                    FnMIDDraw("IN1", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[LOWER_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[SHIGHER_I]EN":
                                    FnTopDraw("SHIGHER_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[SHIGHER_I]IN1 #(B)#(W)#(D)":
                                    FnMIDDraw("IN1", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SHIGHER_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[SLOWER_I]EN":
                                    FnTopDraw("SLOWER_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[SLOWER_I]IN1 #(B)#(W)#(D)":
                                    FnMIDDraw("IN1", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SLOWER_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                // Across the switch, FnTopDraw's second argument is true exactly
                                // for the cases whose state carries a "%" operand: CTU, CTD, the
                                // four timers, JMP, JMPN and LABEL. If such a cell has a name, the
                                // label stage is what raises it to Grid_Win_size.
                                case "[CTU]CU ]EN %(B)%(W)%(D)":
                                    FnTopDraw("CTU", true, "CU", "Q", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CTU]R #(BIT)":
                                    // A middle cell may pass two labels, as in the R and CV pair
                                    // just below, or a single label with null for the other.
                                    FnMIDDraw("R", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CTU]R #(BIT) [CTU]CV $(B)$(W)$(D)":
                                    FnMIDDraw("R", "CV", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CTU]SV #(B)#(W)#(D)":
                                    FnBTMDraw("SV", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CTD]CD ]EN %(B)%(W)%(D)":
                                    FnTopDraw("CTD", true, "CD", "Q", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CTD]R #(BIT)":
                                    FnMIDDraw("S", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CTD]R #(BIT) [CTD]CV $(B)$(W)$(D)":
                                    FnMIDDraw("S", "CV", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CTD]SV #(B)#(W)#(D)":
                                    FnBTMDraw("SV", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[HCNT]EN":
                                    FnTopDraw("HCNT", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // HCNT has no middle cell. Its second cell goes straight to
                                // FnBTMDraw with both an input and an output label.
                                case "[HCNT]CH #(B) $(B)$(W)$(D)":
                                    FnBTMDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[HRST]EN":
                                    FnTopDraw("HRST", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[HRST]CH #(B)":
                                    FnBTMDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TON]EN %(B)%(W)%(D)":
                                    // The timers pass "S" and "Q" as the EN-cell labels rather
                                    // than "EN" and "ENO", just as the counters above pass CU or
                                    // CD with Q.
                                    FnTopDraw("TON", true, "S", "Q", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TON]PT #(B)#(U)#(U)(US)":
                                    FnBTMDraw("PT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TOF]EN %(B)%(W)%(D)":
                                    FnTopDraw("TOF", true, "S", "Q", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TOF]PT #(B)#(W)#(D)(US)":
                                    FnBTMDraw("PT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TPL]EN %(B)%(W)%(D)":
                                    FnTopDraw("TPL", true, "S", "Q", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TPL]PT #(B)#(W)#(D)(US)":
                                    FnBTMDraw("PT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TPE]EN %(B)%(W)%(D)":
                                    FnTopDraw("TPE", true, "S", "Q", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TPE]PT #(B)#(W)#(D)(US)":
                                    FnBTMDraw("PT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;


                                case "[JMP]EN %(S)":
                                    // FnTopDraw's last argument is true exactly for blocks that
                                    // have only an EN case in this switch: JMP, JMPN, LABEL, MCR1,
                                    // MCR2, I2C_STP, CLON, CLOF and END. These three also pass
                                    // null as the output label.
                                    FnTopDraw("JMP", true, "EN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;
                                case "[JMPN]EN %(S)":
                                    FnTopDraw("JMPN", true, "EN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;
                                case "[LABEL]EN %(S)":
                                    FnTopDraw("LABEL", true, "EN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;

                                case "[WAND]EN":
                                    FnTopDraw("WAND", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // The word-logic blocks here and the arithmetic blocks further on
                                // pass OUT on the IN1 cell, so the output label shares a cell with
                                // the first input. Their IN2 cell carries no output label, except
                                // in DIV_I.
                                case "[WAND]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[WAND]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[WOR]EN":
                                    FnTopDraw("WOR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[WOR]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[WOR]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[WXOR]EN":
                                    FnTopDraw("WXOR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[WXOR]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[WXOR]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[ADC]EN":
                                    FnTopDraw("ADC", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // ADC and ADC2 have four cells: CH with OUT, then MAX as a second
                                // middle cell, and MIN at the bottom.
                                case "[ADC]CH #(B) [ADC]OUT $(B)$(W)":
                                    FnMIDDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[ADC]MAX #(B)#(W)":
                                    FnMIDDraw("MAX", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[ADC]MIN #(B)#(W)":
                                    FnBTMDraw("MIN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[ADC2]EN":
                                    FnTopDraw("ADC2", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[ADC2]CH #(B) [ADC2]OUT $(B)$(W)":
                                    FnMIDDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[ADC2]MAX #(B)#(W)":
                                    FnMIDDraw("MAX", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[ADC2]MIN #(B)#(W)":
                                    FnBTMDraw("MIN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                // DAC uses three middle cells, CH, OUT and MAX, before MIN. Here
                                // OUT is passed as an input label, matching the "#" in its state
                                // string.
                                case "[DAC]EN":
                                    FnTopDraw("DAC", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[DAC]CH #(B)":
                                    FnMIDDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DAC]OUT #(B)#(W)":
                                    FnMIDDraw("OUT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DAC]MAX #(B)#(W)":
                                    FnMIDDraw("MAX", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DAC]MIN #(B)#(W)":
                                    FnBTMDraw("MIN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[KTEMP]EN":
                                    FnTopDraw("KTEMP", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // KTEMP and NTEMP, like HCNT, go from the EN cell straight to a
                                // bottom cell that carries both CH and OUT.
                                case "[KTEMP]CH #(B) [KTEMP]OUT $(B)$(W)":
                                    FnBTMDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[NTEMP]EN":
                                    FnTopDraw("NTEMP", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[NTEMP]CH #(B) [NTEMP]OUT $(B)$(W)":
                                    FnBTMDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[AM2315]EN":
                                    FnTopDraw("AM2315", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[AM2315]OUT1 $(B)$(W)$(D)":
                                    // Sensor blocks that only deliver values pass null as the
                                    // input label and put the output name second, matching states
                                    // that hold only "$" operands. The label stage then writes
                                    // their operand names in the cell to the right.
                                    FnMIDDraw(null, "T", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[AM2315]OUT2 $(B)$(W)$(D)":
                                    FnBTMDraw(null, "H", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[RHT0X]EN":
                                    FnTopDraw("RHT0X", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[RHT0X]HUMI $(W)":
                                    FnMIDDraw(null, "HUMI", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[RHT0X]TEMP $(W)":
                                    FnBTMDraw(null, "TEMP", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[PWM]EN":
                                    FnTopDraw("PWM", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // The PWM family's states have no space before the first "#", so
                                // these case strings must keep exactly that form to match.
                                case "[PWM]CH#(B)#(W)#(D)":
                                    FnMIDDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[PWM]DUTY#(B)#(W)(US)":
                                    FnMIDDraw("DUTY", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[PWM]WIDTH#(B)#(W)(US)":
                                    FnBTMDraw("WIDTH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[FPWM]EN":
                                    FnTopDraw("FPWM", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[FPWM]CH#(B)#(W)#(D)":
                                    FnMIDDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[FPWM]FREQ#(B)#(W)#(D)(US)":
                                    FnBTMDraw("FREQ", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[POF]EN":
                                    FnTopDraw("POF", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[POF]CH#(B)#(W)#(D)":
                                    FnBTMDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[NPWM]EN":
                                    FnTopDraw("NPWM", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[NPWM]CH#(B)#(W)#(D)":
                                    FnMIDDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[NPWM]FREQ#(B)#(W)(US)":
                                    FnMIDDraw("FREQ", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[NPWM]QTY#(B)#(W)#(D)(US)":
                                    FnBTMDraw("QTY", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[SPWM]EN":
                                    FnTopDraw("SPWM", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[SPWM]CH#(B)#(W)#(D)":
                                    FnMIDDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SPWM]STAF#(B)#(W)(US)":
                                    FnMIDDraw("STAF", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SPWM]ACCF#(B)#(W)(US)":
                                    FnMIDDraw("INCF", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SPWM]MAXF#(B)#(W)(US)":
                                    FnMIDDraw("MAXF", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SPWM]QTY#(B)#(W)#(D)(US)":
                                    FnBTMDraw("QTY", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[MOVE]EN":
                                    FnTopDraw("MOVE", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[MOVE]IN#(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnBTMDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[MCR1]EN":
                                    // MCR1 and MCR2 pass "MCR<" and "MCR>" as their names. Both
                                    // are single-cell blocks, so the last argument is true.
                                    FnTopDraw("MCR<", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;
                                case "[MCR2]EN":
                                    FnTopDraw("MCR>", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;

                                case "[SHL]EN":
                                    FnTopDraw("SHL", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[SHL]IN #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SHL]N #(B)#(W)#(D)(US)":
                                    FnBTMDraw("N", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[SHR]EN":
                                    FnTopDraw("SHR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[SHR]IN #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SHR]N #(B)#(W)#(D)(US)":
                                    FnBTMDraw("N", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[PUT]EN":
                                    FnTopDraw("PUT", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[PUT]CH #(B)":
                                    FnMIDDraw("CH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[PUT]DATA #(B)(US)":
                                    FnMIDDraw("DATA", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[PUT]LEN #(B)#(W)(US)":
                                    FnBTMDraw("LEN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[GET]EN":
                                    FnTopDraw("GET", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[GET]CH #(B)$(B)(US)":
                                    FnMIDDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[GET]LEN #(B)#(W)(US)":
                                    FnBTMDraw("LEN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[PUT_LEN]EN":
                                    FnTopDraw("PUT_LEN", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[PUT_LEN]CH#(B)(US) $(B)$(W)$(D)":
                                    FnBTMDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[GET_LEN]EN":
                                    FnTopDraw("GET_LEN", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[GET_LEN]CH#(B)(US) $(B)$(W)$(D)":
                                    FnBTMDraw("CH", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[HEX_DEC]EN":
                                    FnTopDraw("HEX_DEC", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[HEX_DEC]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                    FnMIDDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[HEX_DEC]OV #(B)":
                                    FnBTMDraw("OV", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[DEC_HEX]EN":
                                    FnTopDraw("DEC_HEX", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[DEC_HEX]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                    FnMIDDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DEC_HEX]OV $(B)":
                                    FnBTMDraw(null, "OV", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[INV_I]EN":
                                    FnTopDraw("INV_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[INV_I]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                    FnBTMDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[NEG_I]EN":
                                    FnTopDraw("NEG_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[NEG_I]IN #(B)#(W)#(D)(US) $(B)$(W)$(D)":
                                    FnBTMDraw("IN", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[ADD_I]EN":
                                    FnTopDraw("ADD_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[ADD_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[ADD_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[SUB_I]EN":
                                    FnTopDraw("SUB_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[SUB_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[SUB_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[MUL_I]EN":
                                    FnTopDraw("MUL_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[MUL_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[MUL_I]IN2 #(B)#(W)#(D)":
                                    FnBTMDraw("IN2", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[DIV_I]EN":
                                    FnTopDraw("DIV_I", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[DIV_I]IN1 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    FnMIDDraw("IN1", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DIV_I]IN2 #(B)#(W)#(D) $(B)$(W)$(D)":
                                    // DIV_I is the one arithmetic block whose IN2 cell also
                                    // carries an output label, REM.
                                    FnBTMDraw("IN2", "REM", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[I2C_STA]EN":
                                    FnTopDraw("I2C_STA", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[I2C_STA]ADR #(B)#(W)(US)":
                                    FnBTMDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[I2C_STP]EN":
                                    // I2C_STP has only its EN cell, so it takes true as the last
                                    // argument, like the other single-cell blocks.
                                    FnTopDraw("I2C_STP", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;

                                case "[I2C_ADR]EN":
                                    FnTopDraw("I2C_ADR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[I2C_ADR]ADR #(B)(US)":
                                    FnMIDDraw("ADDRESS", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[I2C_ADR]WR #(BIT)":
                                    FnBTMDraw("READ", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[I2C_WR]EN":
                                    FnTopDraw("I2C_WR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[I2C_WR]DATA #(B)(US)":
                                    FnBTMDraw("DATA", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[I2C_RD]EN":
                                    FnTopDraw("I2C_RD", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // This case string ends with a space after $(D). A state string
                                // without that space falls through and draws nothing.
                                case "[I2C_RD]OUT #(BIT) $(B)$(W)$(D) ":
                                    FnBTMDraw("ACK", "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[I2C_SR]EN":
                                    FnTopDraw("I2C_SR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[I2C_SR]OUT $(B)$(W)$(D)":
                                    FnBTMDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CINI]EN":
                                    FnTopDraw("CINI", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CINI]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CINI]TYPE #(B)":
                                    FnBTMDraw("TYPE", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CLOC]EN":
                                    FnTopDraw("CLOC", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CLOC]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CLOC]X #(B)":
                                    FnMIDDraw("X", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CLOC]Y #(B)":
                                    FnBTMDraw("Y", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CPUT]EN":
                                    FnTopDraw("CPUT", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CPUT]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CPUT]ID #(B)":
                                    FnMIDDraw("ID", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CPUT]DEFINE #(S)":
                                    FnBTMDraw("DEFINE", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CGET]EN":
                                    FnTopDraw("CGET", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CGET]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CGET]ID#(B)":
                                    FnBTMDraw("ID", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CSTR]EN":
                                    FnTopDraw("CSTR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CSTR]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                // CSTR's last cell has no label in its state string; the label
                                // "STR" comes from this call alone.
                                case "[CSTR]#(S)":
                                    FnBTMDraw("STR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CINT]EN":
                                    FnTopDraw("CINT", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CINT]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CINT]DIGIT#(B)":
                                    FnMIDDraw("DIGIT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CINT]ZERO#(BIT)":
                                    FnMIDDraw("ZERO", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CINT]SIGN#(BIT)":
                                    FnMIDDraw("SIGN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CINT]DEC#(B)#(W)#(D)":
                                    FnBTMDraw("DEC", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CHEX]EN":
                                    FnTopDraw("CHEX", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CHEX]ADR #(B)":
                                    FnMIDDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CHEX]DIGIT#(B)":
                                    FnMIDDraw("DIGIT", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CHEX]ZERO #(BIT)":
                                    FnMIDDraw("ZERO", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[CHEX]HEX #(B)#(W)#(D)(US)":
                                    FnBTMDraw("HEX", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CCLS]EN":
                                    FnTopDraw("CCLS", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CCLS]ADR #(B)":
                                    FnBTMDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CCON]EN":
                                    FnTopDraw("CCON", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CCON]ADR #(B)":
                                    FnBTMDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CCOF]EN":
                                    FnTopDraw("CCOF", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[CCOF]ADR #(B)":
                                    FnBTMDraw("ADR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[CLON]EN":
                                    // CLON, CLOF and END below are single-cell blocks, drawn by
                                    // FnTopDraw alone with the last argument true.
                                    FnTopDraw("CLON", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;

                                case "[CLOF]EN":
                                    FnTopDraw("CLOF", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;

                                case "[END]EN":
                                    FnTopDraw("END", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, true, graph, brush, font); break;

                                case "[DS3231_WR]EN":
                                    FnTopDraw("DS3231_WR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[DS3231_WR]YEAR #(B)#(W)#(D)":
                                    // DS3231_WR stacks six middle cells, YEAR through MINUTE,
                                    // before SECOND at the bottom. The order of the cells on the
                                    // grid, not the order of these cases, decides the drawing
                                    // order.
                                    FnMIDDraw("YEAR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_WR]MONTH #(B)#(W)#(D)":
                                    FnMIDDraw("MONTH", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_WR]DATE #(B)#(W)#(D)":
                                    FnMIDDraw("DATE", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_WR]DAY #(B)#(W)#(D)":
                                    FnMIDDraw("DAY", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_WR]HOUR #(B)#(W)#(D)":
                                    FnMIDDraw("HOUR", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_WR]MINUTE #(B)#(W)#(D)":
                                    FnMIDDraw("MINUTE", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_WR]SECOND #(B)#(W)#(D)":
                                    FnBTMDraw("SECOND", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[DS3231_RD]EN":
                                    FnTopDraw("DS3231_RD", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[DS3231_RD]YEAR $(B)$(W)$(D)":
                                    // DS3231_RD mirrors the write block with null inputs, so each
                                    // of its cells gets only an output label.
                                    FnMIDDraw(null, "YEAR", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_RD]MONTH $(B)$(W)$(D)":
                                    FnMIDDraw(null, "MONTH", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_RD]DATE $(B)$(W)$(D)":
                                    FnMIDDraw(null, "DATE", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_RD]DAY $(B)$(W)$(D)":
                                    FnMIDDraw(null, "DAY", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_RD]HOUR $(B)$(W)$(D)":
                                    FnMIDDraw(null, "HOUR", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_RD]MINUTE $(B)$(W)$(D)":
                                    FnMIDDraw(null, "MINUTE", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[DS3231_RD]SECOND $(B)$(W)$(D)":
                                    FnBTMDraw(null, "SECOND", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[KREAD]EN":
                                    FnTopDraw("KREAD", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[KREAD]OUT $(B)":
                                    FnBTMDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWSEC]EN":
                                    FnTopDraw("TWSEC", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                // The TW blocks, TWSEC through TWYEAR, each have an EN cell and a
                                // single IN bottom cell.
                                case "[TWSEC]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWMIN]EN":
                                    FnTopDraw("TWMIN", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TWMIN]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWHOUR]EN":
                                    FnTopDraw("TWHOUR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TWHOUR]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWDAY]EN":
                                    FnTopDraw("TWDAY", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TWDAY]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWDATE]EN":
                                    FnTopDraw("TWDATE", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TWDATE]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWMON]EN":
                                    FnTopDraw("TWMON", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TWMON]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TWYEAR]EN":
                                    FnTopDraw("TWYEAR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TWYEAR]IN #(B)":
                                    FnBTMDraw("IN", null, (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRSEC]EN":
                                    FnTopDraw("TRSEC", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRSEC]OUT $(B)":
                                    // The TR blocks each pass OUT on a middle cell and RDACK on
                                    // the bottom cell, both as output labels with null inputs.
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRSEC]RDACK $(BIT)":
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRMIN]EN":
                                    FnTopDraw("TRMIN", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRMIN]OUT $(B)":
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRMIN]RDACK $(BIT)":
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRHOUR]EN":
                                    FnTopDraw("TRHOUR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRHOUR]OUT $(B)":
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRHOUR]RDACK $(BIT)":
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRDAY]EN":
                                    FnTopDraw("TRDAY", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRDAY]OUT $(B)":
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRDAY]RDACK $(BIT)":
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRDATE]EN":
                                    FnTopDraw("TRDATE", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRDATE]OUT $(B)":
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRDATE]RDACK $(BIT)":
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRMON]EN":
                                    FnTopDraw("TRMON", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRMON]OUT $(B)":
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRMON]RDACK $(BIT)":
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                                case "[TRYEAR]EN":
                                    FnTopDraw("TRYEAR", false, "EN", "ENO", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, false, graph, brush, font); break;
                                case "[TRYEAR]OUT $(B)":
                                    FnMIDDraw(null, "OUT", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;
                                case "[TRYEAR]RDACK $(BIT)":
                                    // Last case. The switch has no default, so an unmatched block
                                    // cell shows only what the label stage drew for it.
                                    FnBTMDraw(null, "RDACK", (Grid_Head_Width + Grid_Width * x_count), Word_Pos_y2, line, graph, brush, font); break;

                            }

                        }
                    }

                }

            }
        }

    }
}
