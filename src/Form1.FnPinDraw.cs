/*
 * Draws a function block as a column of grid cells on a Graphics surface: a top cell with the
 * block name, middle cells, and a bottom cell that closes the outline. Every method works upward
 * from HeightLoc, the bottom edge of its cell, and takes the left edge from PointX1. Each cell can
 * show a left input pin and a right output pin with labels. A one-cell block is a single top cell
 * with IsEnd set; taller blocks stack middle cells and then a bottom cell.
 */
using System.IO.Ports;

using System.Drawing;
using System.Windows.Forms;

using MetroFramework.Forms;


namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region DRAW_LAYER

        /// <summary>
        /// Draws the top cell: the centered name, a 3-pixel title bar, side borders reaching down
        /// to HeightLoc, optional pins, and a closing bar when IsEnd is set.
        /// </summary>
        private void FnTopDraw(string FnName, bool IsData, string InName, string OutName, int PointX1, int HeightLoc, bool IsEnd,
            Graphics Map_e, SolidBrush SB, Font _Font)
        {
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Near;


            // The side borders sit BD_W pixels in from each cell edge, and each pin stub runs from
            // the cell edge to its border.
            int BD_W = 5;

            int BD_W_c = BD_W + 1;
            int LN_W = 3;

            int I_Y = 12;
            // Pins and their labels are centered 12 pixels above the cell's bottom edge.
            int I_Y_Loc = HeightLoc - I_Y;

            int DRW_X_Loc3 = PointX1 + Grid_Width / 2;

            // A data block's outline starts lower: if Grid_Default_Height were 60, it would be 25
            // pixels tall rather than 40.
            int DR_Grid_Height = 0;
            if (IsData)
                DR_Grid_Height = Grid_Default_Height - 35;
            else
                DR_Grid_Height = Grid_Default_Height - 20;

            Map_e.DrawString(FnName, _Font, SB, DRW_X_Loc3, HeightLoc - DR_Grid_Height + 1, sFormat);

            // The bar spans only between the borders; with PointX1 0 and Grid_Width 100 it covers
            // x 5 to 95.
            Map_e.FillRectangle(SB, PointX1 + BD_W, HeightLoc - DR_Grid_Height, Grid_Width - BD_W * 2, LN_W);

            Map_e.FillRectangle(SB, PointX1 + BD_W, HeightLoc - DR_Grid_Height, 1, DR_Grid_Height);
            Map_e.FillRectangle(SB, PointX1 + Grid_Width - BD_W, HeightLoc - DR_Grid_Height, 1, DR_Grid_Height);
            // Cnt is increased only here, so it grows once per top cell drawn.
            Cnt++;

            // Labels are centered vertically on the pin, and each label then sets its own
            // horizontal alignment.
            sFormat.LineAlignment = StringAlignment.Center;

            if (InName != null)
            {
                sFormat.Alignment = StringAlignment.Near;
                Map_e.FillRectangle(SB, PointX1, I_Y_Loc, BD_W, LN_W);
                Map_e.DrawString(InName, _Font, SB, new PointF(PointX1 + BD_W_c, I_Y_Loc), sFormat);
            }
            if (OutName != null)
            {
                // Far alignment makes the output label end at the right border, mirroring the
                // input label, which starts one pixel past the left border.
                sFormat.Alignment = StringAlignment.Far;
                Map_e.FillRectangle(SB, PointX1 + Grid_Width - BD_W, I_Y_Loc, BD_W, LN_W);
                Map_e.DrawString(OutName, _Font, SB, new PointF(PointX1 + Grid_Width - BD_W, I_Y_Loc), sFormat);
            }
            if (IsEnd) // 끝줄
            {
                Map_e.FillRectangle(SB, PointX1 + BD_W, (HeightLoc), Grid_Width - BD_W * 2, LN_W);
            }
        }
        /// <summary>
        /// Draws a middle cell, which has only side borders and pins, so stacked cells continue the
        /// block's sides.
        /// </summary>
        private void FnMIDDraw(string InName, string OutName, int PointX1, int HeightLoc, int nY,
        Graphics Map_e, SolidBrush SB, Font _Font)
        {
            StringFormat sFormat = new StringFormat();
            sFormat.LineAlignment = StringAlignment.Center;


            int BD_W = 5;
            int I_Y = 12;

            int I_Y_Loc = HeightLoc - I_Y;

            int LN_W = 3;

            int BD_W_c = BD_W + 1;

            // Unlike the top cell, the borders fill the whole row height chosen by nY.
            Map_e.FillRectangle(SB, PointX1 + BD_W, (HeightLoc - Grid_Height_arr[nY]), 1, Grid_Height_arr[nY]);
            Map_e.FillRectangle(SB, PointX1 + Grid_Width - BD_W, HeightLoc - Grid_Height_arr[nY], 1, Grid_Height_arr[nY]);
            if (InName != null)
            {
                sFormat.Alignment = StringAlignment.Near;
                Map_e.FillRectangle(SB, PointX1, I_Y_Loc, BD_W, LN_W);
                Map_e.DrawString(InName, _Font, SB, new PointF(PointX1 + BD_W_c, I_Y_Loc), sFormat);
            }
            if (OutName != null)
            {
                sFormat.Alignment = StringAlignment.Far;
                Map_e.FillRectangle(SB, PointX1 + Grid_Width - BD_W, I_Y_Loc, BD_W, LN_W);
                Map_e.DrawString(OutName, _Font, SB, new PointF(PointX1 + Grid_Width - BD_W, I_Y_Loc), sFormat);
            }
        }
        /// <summary>
        /// Draws the bottom cell: the same as a middle cell plus the closing bar that IsEnd adds
        /// for a one-cell block.
        /// </summary>
        private void FnBTMDraw(string InName, string OutName, int PointX1, int HeightLoc, int nY,
        Graphics Map_e, SolidBrush SB, Font _Font)
        {
            StringFormat sFormat = new StringFormat();
            sFormat.LineAlignment = StringAlignment.Center;


            int BD_W = 5;
            int I_Y = 12;

            int I_Y_Loc = HeightLoc - I_Y;

            int LN_W = 3;

            int BD_W_c = BD_W + 1;

            Map_e.FillRectangle(SB, PointX1 + BD_W, (HeightLoc - Grid_Height_arr[nY]), 1, Grid_Height_arr[nY]);
            Map_e.FillRectangle(SB, PointX1 + Grid_Width - BD_W, (HeightLoc - Grid_Height_arr[nY]), 1, Grid_Height_arr[nY]);
            if (InName != null)
            {
                sFormat.Alignment = StringAlignment.Near;
                Map_e.FillRectangle(SB, PointX1, I_Y_Loc, BD_W, LN_W);
                Map_e.DrawString(InName, _Font, SB, new PointF(PointX1 + BD_W_c, I_Y_Loc), sFormat);
            }
            if (OutName != null)
            {
                sFormat.Alignment = StringAlignment.Far;
                Map_e.FillRectangle(SB, PointX1 + Grid_Width - BD_W, I_Y_Loc, BD_W, LN_W);
                Map_e.DrawString(OutName, _Font, SB, new PointF(PointX1 + Grid_Width - BD_W, I_Y_Loc), sFormat);
            }
            Map_e.FillRectangle(SB, PointX1 + BD_W, (HeightLoc), Grid_Width - BD_W * 2, LN_W);
        }

        #endregion
    }
}
