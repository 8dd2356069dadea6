/*
 * Gives menus and tool strips a dark colour scheme and a separator that paints itself.
 * CustomProfessionalColors overrides ProfessionalColorTable members, so a professional renderer
 * built with it draws pressed items black and hovered items and buttons dark gray, with black and
 * gray borders. ExtendedToolStripSeparator hooks its own Paint event and draws a white rule on a
 * near-black strip.
 */
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Windows.Forms.VisualStyles;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Each override returns a fixed colour. Begin and End pairs hold the same value, so the
        /// renderer's gradients come out as flat fills.
        /// </summary>
        private class CustomProfessionalColors : ProfessionalColorTable
        {
            public override Color MenuItemPressedGradientBegin
            {
                get { return Color.Black; }
            }

            public override Color MenuItemPressedGradientEnd
            {
                get { return Color.Black; }
            }

            public override Color MenuItemSelectedGradientBegin
            {
                get { return Color.FromArgb(40, 40, 40); }
            }

            public override Color MenuItemSelectedGradientEnd
            {
                get { return Color.FromArgb(40, 40, 40); }
            }

            public override Color MenuBorder
            {
                get { return Color.Black; }
            }

            public override Color MenuItemBorder
            {
                get { return Color.Gray; }
            }

            /// <summary>
            /// Hovered tool strip buttons get a sky-blue outline around the dark fill set by the
            /// next two members.
            /// </summary>
            public override Color ButtonSelectedBorder
            {
                get { return Color.DeepSkyBlue; }
            }

            public override Color ButtonSelectedGradientBegin
            {
                get { return Color.FromArgb(40, 40, 40); }
            }

            public override Color ButtonSelectedGradientEnd
            {
                get { return Color.FromArgb(40, 40, 40); }
            }

            public override Color OverflowButtonGradientBegin
            {
                get { return Color.FromArgb(40, 40, 40); }
            }

            public override Color OverflowButtonGradientEnd
            {
                get { return Color.FromArgb(40, 40, 40); }
            }

            public override Color ToolStripGradientBegin
            {
                get { return Color.Red; }
            }
        }

        public class ExtendedToolStripSeparator : ToolStripSeparator
        {
            public ExtendedToolStripSeparator()
            {
                // The handler is attached in the constructor, so every instance paints itself with
                // no outside wiring.
                this.Paint +=
                    new PaintEventHandler(ExtendedToolStripSeparator_Paint);
            }

            private void ExtendedToolStripSeparator_Paint(object sender,
                PaintEventArgs e)
            {
                ToolStripSeparator tss = (ToolStripSeparator)sender;

                int width = tss.Width;
                int height = tss.Height;
                Color lineColor = Color.White;
                Color backColor = Color.FromArgb(17, 17, 17);
                // Covers the item's full bounds with the dark backdrop before the line is drawn on
                // top.
                e.Graphics.FillRectangle(new SolidBrush(backColor), 0, 0,
                    width, height);
                // Draws a horizontal line at mid-height, inset 4 px from each side. For a 100×6
                // item it runs from (4,3) to (96,3).
                e.Graphics.DrawLine(new Pen(lineColor), 4, height / 2, width - 4,
                    height / 2);
            }
        }
    }
}
