/*
 * Draws one named function block onto the Graphics surface the caller passes in, as a row of grid
 * cells each Grid_Width pixels wide, starting at Point_x1. A single switch on the block name sets
 * how many cells the block spans. The same switch draws the block's name and its parameter
 * captions at fixed offsets inside those cells. The second half uses only that cell count to draw
 * the outline: short connector stubs at Point_y on both outer ends, and a two-pixel box at
 * Point_Rect_y whose top and bottom rails run across every cell. The method depends on the form's
 * Grid_Width and, when no font is given, on Grid_Font, and it draws all text and outline with the
 * one brush it receives.
 */
using System.IO.Ports;
using System.Windows.Forms;
using MetroFramework.Forms;
using System.Drawing;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        // Draw functions
        private void fnDraw(string FnName, int Point_x1, int Point_y, int Point_Rect_y, Graphics Map_e, SolidBrush SB, Font _Font)
        {
            // One StringFormat is reused for every caption. Each DrawString call first sets
            // Alignment, so a caption's horizontal alignment never depends on the caption drawn
            // before it. LineAlignment is set once and stays fixed for the whole call.
            StringFormat F = new StringFormat();
            // A null _Font falls back to a bold 8-point font in Grid_Font's family, so callers can
            // pass null to get the default look. A font that is passed in is used as it is, with
            // its own size and style, and the offsets below do not change to suit it.
            Font FN = (_Font != null ? _Font : new Font(Grid_Font.Name, 8, FontStyle.Bold));
            // Bush is only another name for SB. Titles are drawn with Bush, while captions and the
            // outline use SB, so everything comes out in the same brush. Giving titles their own
            // colour would mean changing this assignment or adding a parameter.
            SolidBrush Bush = SB;

            // With vertical centering, the y passed to every DrawString call (always Point_y + 2)
            // marks the middle of the text line, not its top. As a result, every caption in a
            // block shares one horizontal centre line two pixels below the level of the connector
            // stubs.
            F.LineAlignment = StringAlignment.Center;
            // HG is half a cell, found by shifting right one bit. Centred captions are placed at
            // Point_x1 + Grid_Width * k + HG, the midpoint of cell k. With Grid_Width = 80, HG =
            // 40 and a caption in cell 1 is centred at Point_x1 + 120. An odd Grid_Width rounds
            // down, so 81 also gives 40.
            int HG = Grid_Width >> 1;
            // Top is the height in pixels of the two connector stubs drawn at Point_y on the outer
            // ends of the block.
            int Top = 3;
            // Bottom is both the height of the box's vertical sides and the distance from
            // Point_Rect_y down to its lower rail. Changing it changes the box height, and the
            // sides and bottom rail stay joined without any other value changing.
            int Bottom = 16;
            // Width counts the grid cells the block spans and is the only input the outline code
            // below uses. It stays 0 when FnName matches no case, and then nothing is drawn at
            // all: the switch writes no text, the Width == 1 branch is skipped, and the loop runs
            // zero times.
            int Width = 0;

            // Every case follows one layout. The title is left-aligned 25 px into cell 0, and
            // middle captions are centred in cells 1, 2 and so on. The last caption is
            // right-aligned so it ends 25 px before the block's right edge at Point_x1 +
            // Grid_Width * Width. Matching is on the exact, case-sensitive string. Adding a block
            // means adding a case that sets Width and draws its labels; the outline code adapts on
            // its own.
            switch (FnName)
            {
                // The six comparison blocks span three cells, with IN1 centred in cell 1 and IN2
                // in cell 2, the last cell. There is no right-aligned caption. With Grid_Width =
                // 80, the captions are centred at Point_x1 + 120 and Point_x1 + 200, and the
                // outline ends at Point_x1 + 240.
                case "=": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("=", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    break;
                case ">": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString(">", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    break;
                case "<": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("<", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    break;
                case ">=": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString(">=", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    break;
                case "<=": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("<=", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    break;
                case "<>": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("<>", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    break;

                // The arithmetic blocks use four cells: two inputs centred in cells 1 and 2, and
                // OUT right-aligned through Grid_Width * Width - 25. With Grid_Width = 80 and
                // Width = 4, OUT ends at Point_x1 + 295, inside the last cell, which has no
                // centred caption of its own.
                case "ADD": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("ADD", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "SUB": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("SUB", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "MUL": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("MUL", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // DIV spans five cells: IN1, IN2 and OUT are centred in cells 1 to 3, and REM is
                // right-aligned in cell 4. Its right caption uses the literal 5 rather than Width,
                // so both must be changed together if the block is resized.
                case "DIV": Width = 5; F.Alignment = StringAlignment.Near; Map_e.DrawString("DIV", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("REM", FN, SB, Point_x1 + Grid_Width * 5 - 25, Point_y + 2, F);
                    break;
                // The one-input conversion blocks span three cells, with IN centred in cell 1 and
                // OUT right-aligned in cell 2, ending at Point_x1 + Grid_Width * 3 - 25. The
                // literal 3 matches Width here, as it does in the other cases that write out the
                // cell count.
                case "H2D": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("H2D", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "D2H": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("D2H", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "INV": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("INV", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "NEG": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("NEG", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;

                // The counter blocks centre COUNT and SET VALUE in cells 1 and 2 and right-align
                // RESET in cell 3. The right edge is written as Grid_Width * 4, so it has to
                // follow Width = 4 by hand.
                case "CTU": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("CTU", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("COUNT", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("SET VALUE", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("RESET", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;
                case "CTD": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("CTD", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("COUNT", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("SET VALUE", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("RESET", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;
                // HCNT spans three cells, with CHANNEL centred in cell 1 and OUT right-aligned in
                // cell 2.
                case "HCNT": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("HCNT", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                // HRST spans two cells: the title sits left in cell 0 and CH is right-aligned in
                // cell 1, so no caption is centred in this layout.
                case "HRST": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("HRST", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("CH", FN, SB, Point_x1 + Grid_Width * 2 - 25, Point_y + 2, F);
                    break;
                // The four timer blocks share one three-cell layout: TIMER centred in cell 1 and
                // SET VALUE right-aligned in cell 2, ending at Point_x1 + Grid_Width * 3 - 25.
                case "TON": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("TON", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("TIMER", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SET VALUE", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "TOFF": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("TOFF", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("TIMER", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SET VALUE", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "TPL": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("TPL", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("TIMER", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SET VALUE", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "TMON": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("TMON", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("TIMER", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SET VALUE", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;

                // The jump and label blocks span two cells, with LABEL right-aligned in the
                // second. For the LABEL block the same word appears as both title and caption,
                // left and right.
                case "JMP": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("JMP", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("LABEL", FN, SB, Point_x1 + Grid_Width * 2 - 25, Point_y + 2, F);
                    break;
                case "JMPN": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("JMPN", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("LABEL", FN, SB, Point_x1 + Grid_Width * 2 - 25, Point_y + 2, F);
                    break;
                case "LABEL": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("LABEL", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("LABEL", FN, SB, Point_x1 + Grid_Width * 2 - 25, Point_y + 2, F);
                    break;

                // The word logic blocks repeat the four-cell layout of ADD, except that the right
                // edge is written as Grid_Width * 4 instead of through Width.
                case "WAND": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("WAND", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;
                case "WOR": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("WOR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;
                case "WXOR": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("WXOR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN1", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN2", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;

                // The analog blocks span five cells: CHANNEL, MAX VALUE and MIN VALUE are centred
                // in cells 1 to 3, and OUT is right-aligned in cell 4. With Grid_Width = 80, OUT
                // ends at Point_x1 + 375, and the outline spans 400 px.
                case "ADC": Width = 5; F.Alignment = StringAlignment.Near; Map_e.DrawString("ADC", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MAX VALUE", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MIN VALUE", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 5 - 25, Point_y + 2, F);
                    break;
                case "ADC2": Width = 5; F.Alignment = StringAlignment.Near; Map_e.DrawString("ADC2", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MAX VALUE", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MIN VALUE", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 5 - 25, Point_y + 2, F);
                    break;
                case "DAC": Width = 5; F.Alignment = StringAlignment.Near; Map_e.DrawString("DAC", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MAX VALUE", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MIN VALUE", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 5 - 25, Point_y + 2, F);
                    break;
                // NTEMP uses the three-cell channel layout, with CHANNEL centred in cell 1 and OUT
                // right-aligned in cell 2.
                case "NTEMP": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("NTEMP", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;

                // PWM spans four cells, with PORT and DUTY centred in cells 1 and 2 and WIDTH
                // right-aligned in cell 3. FPWM and POFF shrink the same pattern to three and two
                // cells, and NPWM keeps four.
                case "PWM": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("PWM", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("PORT", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DUTY", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("WIDTH", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;
                case "FPWM": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("FPWM", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("PORT", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("FREQ", FN, SB, Point_x1 + Grid_Width * 3 - 25, Point_y + 2, F);
                    break;
                case "NPWM": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("NPWM", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("PORT", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("FREQ", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("N", FN, SB, Point_x1 + Grid_Width * 4 - 25, Point_y + 2, F);
                    break;
                case "POFF": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("POFF", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("PORT", FN, SB, Point_x1 + Grid_Width * 2 - 25, Point_y + 2, F);
                    break;

                // From here on, the right-aligned caption is placed from Width itself, so resizing
                // one of these blocks only needs its Width value changed.
                case "MOV": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("MOV", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // MCS and MCSCLR span two cells, with the title in cell 0 and NUM right-aligned in
                // cell 1.
                case "MCS": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("MCS", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("NUM", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "MCSCLR": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("MCSCLR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("NUM", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;

                // The shift blocks span four cells: IN and N are centred in cells 1 and 2, and OUT
                // is right-aligned in cell 3.
                case "SHL": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("SHL", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("N", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "SHR": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("SHR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("N", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;

                // PUT and GET take four cells, while PUTLEN and GETLEN take three. In every case
                // CHANNEL is centred in cell 1 and the final caption is right-aligned in the last
                // cell.
                case "PUT": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("PUT", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DATA", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("LENGTH", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "GET": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("GET", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("LENGTH", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "PUTLEN": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("PUTLEN", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "GETLEN": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("GETLEN", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CHANNEL", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;

                // ISTA and IADR share a three-cell layout, with ADDRESS centred in cell 1 and READ
                // right-aligned in cell 2.
                case "ISTA": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("ISTA", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADDRESS", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("READ", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // ISTP spans one cell and has no captions. Its title is centred at Point_x1 + HG
                // instead of left-aligned at offset 25, and the single-cell branch below draws its
                // box.
                case "ISTP": Width = 1; F.Alignment = StringAlignment.Center; Map_e.DrawString("ISTP", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    break;
                case "IADR": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("IADR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADDRESS", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("READ", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // IWR and ISR span two cells with one right-aligned caption. IRD spans three, with
                // OUT centred in cell 1 and ACK right-aligned in cell 2.
                case "IWR": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("IWR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("DATA", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "IRD": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("IRD", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("ACK", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "ISR": Width = 2; F.Alignment = StringAlignment.Near; Map_e.DrawString("ISR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("OUT", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;

                // The two clock blocks are the widest at eight cells. Six captions are centred in
                // cells 1 to 6, and SECOND is right-aligned in cell 7. The title starts at offset
                // 15 instead of 25, five pixels right of the left side at offset 10. With
                // Grid_Width = 80, the outline spans 640 px and SECOND ends at Point_x1 + 615.
                case "DS3231_WR": Width = 8; F.Alignment = StringAlignment.Near; Map_e.DrawString("DS3231_WR", FN, Bush, Point_x1 + 15, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("YEAR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MONTH", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DATE", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DAY", FN, SB, Point_x1 + Grid_Width * 4 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("HOUR", FN, SB, Point_x1 + Grid_Width * 5 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MINUTE", FN, SB, Point_x1 + Grid_Width * 6 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SECOND", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "DS3231_RD": Width = 8; F.Alignment = StringAlignment.Near; Map_e.DrawString("DS3231_RD", FN, Bush, Point_x1 + 15, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("YEAR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MONTH", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DATE", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DAY", FN, SB, Point_x1 + Grid_Width * 4 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("HOUR", FN, SB, Point_x1 + Grid_Width * 5 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("MINUTE", FN, SB, Point_x1 + Grid_Width * 6 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SECOND", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;

                // The C-prefixed blocks all put ADR in cell 1, centred, or right-aligned in the
                // two-cell forms. Their widths range from one cell (CLON, CLOF) to six (CINT).
                case "CINI": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("CINI", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("TYPE", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CLOC": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("CLOC", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("X", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("Y", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CPUT": Width = 4; F.Alignment = StringAlignment.Near; Map_e.DrawString("CPUT", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ID", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("DEFINE", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CGET": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("CGET", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("ID", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CSTR": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("CSTR", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("STRING", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // CINT spans six cells: ADR, IN, DIGIT and ZERO are centred in cells 1 to 4, and
                // SIGN is right-aligned in cell 5. With Grid_Width = 80, SIGN ends at Point_x1 +
                // 455.
                case "CINT": Width = 6; F.Alignment = StringAlignment.Near; Map_e.DrawString("CINT", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DIGIT", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ZERO", FN, SB, Point_x1 + Grid_Width * 4 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SIGN", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CHEX": Width = 5; F.Alignment = StringAlignment.Near; Map_e.DrawString("CHEX", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DIGIT", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("ZERO", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // CCLS, CCON and CCOF span two cells but centre their title in cell 0 at Point_x1
                // + HG, instead of left-aligning it at offset 25, with ADR right-aligned in cell
                // 1.
                case "CCLS": Width = 2; F.Alignment = StringAlignment.Center; Map_e.DrawString("CCLS", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CCON": Width = 2; F.Alignment = StringAlignment.Center; Map_e.DrawString("CCON", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "CCOF": Width = 2; F.Alignment = StringAlignment.Center; Map_e.DrawString("CCOF", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("ADR", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // CLON and CLOF are one-cell blocks with only a centred title, drawn inside the
                // box from the single-cell branch below.
                case "CLON": Width = 1; F.Alignment = StringAlignment.Center; Map_e.DrawString("CLON", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    break;
                case "CLOF": Width = 1; F.Alignment = StringAlignment.Center; Map_e.DrawString("CLOF", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    break;

                // FINI spans three cells, with CLK centred in cell 1 and DIO right-aligned in cell
                // 2.
                case "FINI": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("FINI", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("CLK", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("DIO", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // FINT spans seven cells: five captions are centred in cells 1 to 5, and SIGN is
                // right-aligned in cell 6. FDATA below uses the three-cell layout.
                case "FINT": Width = 7; F.Alignment = StringAlignment.Near; Map_e.DrawString("FINT", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("IN", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("POSITION", FN, SB, Point_x1 + Grid_Width * 2 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("LENGTH", FN, SB, Point_x1 + Grid_Width * 3 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DOT", FN, SB, Point_x1 + Grid_Width * 4 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("ZERO", FN, SB, Point_x1 + Grid_Width * 5 + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("SIGN", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                case "FDATA": Width = 3; F.Alignment = StringAlignment.Near; Map_e.DrawString("FDATA", FN, Bush, Point_x1 + 25, Point_y + 2, F);
                    F.Alignment = StringAlignment.Center; Map_e.DrawString("DATA", FN, SB, Point_x1 + Grid_Width + HG, Point_y + 2, F);
                    F.Alignment = StringAlignment.Far; Map_e.DrawString("POSITION", FN, SB, Point_x1 + Grid_Width * Width - 25, Point_y + 2, F);
                    break;
                // END is a one-cell block with only its centred title, like ISTP, CLON and CLOF.
                case "END": Width = 1; F.Alignment = StringAlignment.Center; Map_e.DrawString("END", FN, Bush, Point_x1 + HG, Point_y + 2, F);
                    break;
            }

            // A one-cell block needs both ends in the same cell. The loop below tests i == 0
            // before i == Width - 1, so with Width = 1 it would draw only the left end and leave
            // the box open on the right. This branch instead draws the full box, inset 10 px from
            // both cell edges.
            if (Width == 1)
            {
                // The two stubs are each 10 px wide and Top px tall at Point_y. They run from each
                // outer cell edge to the box, one on the left and one on the right.
                Map_e.FillRectangle(SB, Point_x1, Point_y, 10, Top);
                Map_e.FillRectangle(SB, Point_x1 + Grid_Width - 10, Point_y, 10, Top);
                // The vertical sides are 2 px wide and Bottom px tall. The left side starts at
                // offset 10 and the right side at Grid_Width - 10, so with Grid_Width = 80 the
                // sides sit at Point_x1 + 10 and Point_x1 + 70.
                Map_e.FillRectangle(SB, Point_x1 + 10, Point_Rect_y, 2, Bottom);
                Map_e.FillRectangle(SB, Point_x1 + Grid_Width - 10, Point_Rect_y, 2, Bottom);
                // The top and bottom rails run Grid_Width - 20 px from offset 10, ending where the
                // right side begins. The bottom rail starts Bottom px below the top rail, covering
                // y from Point_Rect_y + 16 to + 18, which closes the box just under the sides.
                Map_e.FillRectangle(SB, Point_x1 + 10, Point_Rect_y, Grid_Width - 20, 2);
                Map_e.FillRectangle(SB, Point_x1 + 10, Point_Rect_y + Bottom, Grid_Width - 20, 2);
            }
            else
            {
                // For Width of 2 or more, each pass draws the pieces that belong to cell i. The
                // first and last cells hold the ends, and any cells in between carry only rails,
                // so the rails join into one unbroken top line and bottom line. Width = 0 skips
                // the loop entirely.
                for (int i = 0; i < Width; i++)
                {
                    if (i == 0)
                    {
                        // The left end is a stub from the block's left edge to offset 10, the left
                        // side at offset 10, and rails from offset 10 to the end of cell 0 at
                        // Point_x1 + Grid_Width, exactly where the next cell's rails begin.
                        Map_e.FillRectangle(SB, Point_x1, Point_y, 10, Top);
                        Map_e.FillRectangle(SB, Point_x1 + 10, Point_Rect_y, 2, Bottom);
                        Map_e.FillRectangle(SB, Point_x1 + 10, Point_Rect_y, Grid_Width - 10, 2);
                        Map_e.FillRectangle(SB, Point_x1 + 10, Point_Rect_y + Bottom, Grid_Width - 10, 2);
                    }
                    else if (i == Width - 1)
                    {
                        // new_x is the left edge of the last cell and new_x2 is the block's right
                        // edge. With Grid_Width = 80 and Width = 3, they are Point_x1 + 160 and
                        // Point_x1 + 240.
                        int new_x = Point_x1 + (Grid_Width * i);
                        int new_x2 = new_x + Grid_Width;

                        // The right end mirrors the left. The stub covers the last 10 px before
                        // new_x2, and the side starts at new_x2 - 10, which is Point_x1 + 230 in
                        // the example above.
                        Map_e.FillRectangle(SB, new_x2 - 10, Point_y, 10, Top);
                        Map_e.FillRectangle(SB, new_x2 - 10, Point_Rect_y, 2, Bottom);
                        // Rails in the last cell start at its left edge, joining the previous
                        // cell's rails, and stop at new_x2 - 10, where the right side begins.
                        Map_e.FillRectangle(SB, new_x, Point_Rect_y, Grid_Width - 10, 2);
                        Map_e.FillRectangle(SB, new_x, Point_Rect_y + Bottom, Grid_Width - 10, 2);
                    }
                    else
                    {
                        // Middle cells draw full-width rails only, with no sides or stubs. With
                        // Width = 4 and Grid_Width = 80, this branch runs for i = 1 and 2 and
                        // covers Point_x1 + 80 to Point_x1 + 240.
                        int new_x = Point_x1 + (Grid_Width * i);
                        Map_e.FillRectangle(SB, new_x, Point_Rect_y, Grid_Width, 2);
                        Map_e.FillRectangle(SB, new_x, Point_Rect_y + Bottom, Grid_Width, 2);
                    }
                }
            }
        }
    }
}
