/*
 * Draws a grid of cells for four memory areas (M, D, C and T) on the form's own surface, filling a
 * cell lime when its bit is set in the matching Use_ array and white when it is clear. A caller
 * fills the public arrays, the counts nM, nD, nC and nT, and DataType before the form loads.
 * Use_Data_Load then turns the counts into the scroll range and picks window size and cell size
 * from Main.TypeData. With DataType 1, the tab strip selects one area and each row shows two
 * consecutive array entries as a 16-bit word; otherwise all four areas are drawn side by side, one
 * byte per row. Scroll-bar moves, wheel turns and tab changes only invalidate the form, so OnPaint
 * redraws everything from Scroll.Value each time.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Use_Data : MetroForm
    { 
        /// <summary>
        /// Owning form; it is read for TypeData and Grid_Font and gets focus back on close.
        /// </summary>
        private Form1 Main;
        /// <summary>
        /// x1 and y1 are the top-left of the grid being drawn, Sta_x is the row-label edge and
        /// Sta_y the first cell row; OnPaint resets them on every pass. Max is the largest of the
        /// four counts.
        /// </summary>
        private int x1, y1, Sta_y, Sta_x,Max;
        private int Grid_Height = 30, Grid_Width = 60;
        /// <summary>
        /// The counts and DataType must be set before Load, since only Load turns them into
        /// Scroll.Maximum.
        /// </summary>
        public int nM, nD,nC, nT, DataType;
        /// <summary>
        /// Each entry holds one byte's bits; counts above 999 would index past these arrays.
        /// </summary>
        public int[] Use_M = new int[999];
        public int[] Use_D = new int[999];
        public int[] Use_C = new int[999];
        public int[] Use_T = new int[999];
        /// <summary>
        /// Created here, but only placed and added to Controls in Use_Data_Load.
        /// </summary>
        private MetroScrollBar Scroll = new MetroScrollBar();
        private Font Ft = new Font("나눔고딕", 10, FontStyle.Regular);
        public Use_Data(Form1 frm1)
        {
            // InitializeComponent must run first so that Tab exists before its event is hooked
            // below.
            InitializeComponent();
            Main = frm1;
            this.Resize += new EventHandler(Use_Data_Resize);
            Scroll.Theme = MetroThemeStyle.Dark;
            Scroll.UseBarColor = true;
            Scroll.BackColor = Color.Black;
            Tab.SelectedIndexChanged += new EventHandler(Tab_SelectedIndexChanged);
        }

        /// <summary>
        /// The grids are painted on the form rather than inside the tab pages, whose designer
        /// height is 0, so a tab switch only needs a repaint.
        /// </summary>
        private void Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Escape closes the window; returning true marks the key as handled so base processing
        /// skips it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Use_Data_Load(object sender, EventArgs e)
        {
            // Max is the longest of the four areas, so one scroll bar covers them all.
            Max = nM;
            if (Max < nD) Max = nD;
            if (Max < nC) Max = nC;
            if (Max < nT) Max = nT;
           
            // In the tabbed view each row shows two entries, so with Max 40 the maximum is 20,
            // while rows run 0 to 19.
            if (DataType == 1) Scroll.Maximum = Max / 2;
            else Scroll.Maximum = Max;
            Scroll.Value = 0;
            // Placed against the right edge from y 100 down; setting this.Size below raises
            // Resize, and Use_Data_Resize then re-places the bar for the new size.
            Scroll.Location = new Point(this.ClientSize.Width - Scroll.Width, 100);
            Scroll.Size = new Size(20, this.ClientSize.Height - 100);
            this.Controls.Add(Scroll);
            Scroll.ValueChanged += new MetroScrollBar.ScrollValueChangedDelegate(Scroll_ValueChanged1);
            Scroll.Select();
            // Layout follows Main.TypeData, while OnPaint branches on this form's own DataType
            // field. Type 1 gets a larger window, visible tabs and 60-by-30 cells; any other value
            // hides the tabs and uses 20-by-20 cells.
            if (Main.TypeData == 1)
            {
                this.Size = new Size(1100, 900);
                Tab.Visible = true;
                Grid_Height = 30;
                Grid_Width = 60;
            }
            else
            {
                this.Size = new Size(918, 629);
                Tab.Visible = false;
                Grid_Height = 20;
                Grid_Width = 20;
            }
        }
        /// <summary>
        /// Repaints so that rows start at the new Scroll.Value.
        /// </summary>
        private void Scroll_ValueChanged1(object sender, int newValue)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Moves one row per wheel notch: a positive Delta scrolls up and anything else scrolls
        /// down, clamped to 0 and Scroll.Maximum. The ValueChanged handler then repaints.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (e.Delta > 0)
            {
                if (Scroll.Value > 0) Scroll.Value--;
            }
            else
            {
                if (Scroll.Value < Scroll.Maximum)
                {
                    Scroll.Value++;
                }
            }
        }
        /// <summary>
        /// Keeps the 20-pixel bar on the right edge, spanning from y 100 to the bottom, as the
        /// window is resized.
        /// </summary>
        private void Use_Data_Resize(object sender, EventArgs e)
        {
            Scroll.Location = new Point(this.ClientSize.Width - Scroll.Width, 100);
            Scroll.Size = new Size(20, this.ClientSize.Height - 100);
        }

        /// <summary>
        /// Redraws the whole view on every paint; sf right-aligns row labels against Sta_x and sf1
        /// centres text in a cell.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Stretches the tab strip to the current client width on every paint.
            Tab.Width=this.ClientSize.Width;

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Far;
            StringFormat sf1 = new StringFormat();
            sf1.LineAlignment = StringAlignment.Center;
            sf1.Alignment = StringAlignment.Center;
            // Reset on every paint because the side-by-side branch advances x1 and Sta_x; without
            // this, each repaint would push the grids further right.
            x1 = 70;
            y1 = 130;
            Sta_y = y1;
            Sta_x = x1 - 5;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            SolidBrush sb = new SolidBrush(Color.White);
            SolidBrush sb1 = new SolidBrush(Color.Black);
            
            // Cell labels use the family of Main.Grid_Font at size 10.
            Font drawFont = new Font(Main.Grid_Font.FontFamily.Name, 10);
            if (DataType == 1)
            {
                if (Tab.SelectedTab == mTab)
                {
                    // The header runs from 15 at the left to 0 at the right, one label per column,
                    // matching the bit each column shows.
                    for (int i = 15; i >= 0; i--)
                        g.DrawString(i.ToString(), Ft, sb,
                               new Rectangle(x1 + (15 - i) * Grid_Width, y1, Grid_Width, Grid_Height), sf1);
                    Sta_y = y1 + Grid_Height;
                    // Row u covers entry u*2 (low byte, columns 8 to 15) and entry u*2+1 (high
                    // byte, columns 0 to 7). Rows stop at nM >> 1, so 5 entries give rows 0 and 1
                    // over entries 0 to 3. Rows below the window are still drawn.
                    for (int u = Scroll.Value; u < nM >> 1; u++)
                    {
                        // Row offset from the scroll position: with Scroll.Value 4, row 4 lands on
                        // Sta_y and row 5 one cell lower.
                        int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                        for (int i = 7; i >= 0; i--)
                        {
                            g.DrawRectangle(new Pen(Color.Gray), x1 + (i + 8) * Grid_Width, y, Grid_Width, Grid_Height);
                            // Column i+8 tests bit 7-i, so i = 7 puts bit 0 (mask 1) in the
                            // rightmost column 15, and i = 0 puts bit 7 (mask 128) in column 8.
                            if ((Use_M[u * 2] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i + 8) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + (i + 8) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                          
                            // Labels count bits through the word in decimal: for u = 3, column 15
                            // reads M48 and column 8 reads M55.
                            g.DrawString(("M" + ((u * 16) + (7 - i))), drawFont, sb1, new Rectangle(x1 + (i + 8) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                            g.DrawRectangle(new Pen(Color.Gray), x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height);
                            // Column i on the left tests the same mask 2^(7-i) on the high byte,
                            // so it stands for bit 15-i of the word; for u = 3, column 0 is mask
                            // 128 of Use_M[7] and is labelled M63.
                            if ((Use_M[u * 2 + 1] & (int)Math.Pow(2, 15 - (i + 8))) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            g.DrawString(("M" + ((u * 16) + (15 - i))), drawFont, sb1, new Rectangle(x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                        }
                        // The row label is right-aligned in a cell-wide box ending at Sta_x, just
                        // left of the grid.
                        g.DrawString(("WM" + u.ToString()), Ft, sb, new Rectangle(Sta_x - Grid_Width, y, Grid_Width, Grid_Height), sf);
                    }
                }
                else if (Tab.SelectedTab == dTab)
                {
                    for (int i = 15; i >= 0; i--)
                        g.DrawString(i.ToString(), Ft, sb,
                               new Rectangle(x1 + (15 - i) * Grid_Width, y1, Grid_Width, Grid_Height), sf1);
                    Sta_y = y1 + Grid_Height;
                    // The D, C and T tabs repeat the M layout with their own arrays and counts;
                    // only the labels differ.
                    for (int u = Scroll.Value; u < nD >> 1; u++)
                    {
                        int y = ((u - (Scroll.Value)) * Grid_Height) + Sta_y;
                        for (int i = 7; i >= 0; i--)
                        {
                            g.DrawRectangle(new Pen(Color.Gray), x1 + (i + 8) * Grid_Width, y, Grid_Width, Grid_Height);
                            if ((Use_D[u * 2] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i + 8) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + (i + 8) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            // Labels here give word and bit, such as D3.0 for the rightmost column
                            // of row 3, rather than a running number.
                            g.DrawString(("D" + u.ToString()+ "." + ((7-i).ToString())), drawFont, sb1, new Rectangle(x1 + (i + 8) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                            g.DrawRectangle(new Pen(Color.Gray), x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height);
                            if ((Use_D[u * 2 + 1] & (int)Math.Pow(2, 15 - (i + 8))) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            g.DrawString(("D" + u.ToString()+ "." + ((15-i).ToString())), drawFont, sb1, new Rectangle(x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                        }
                        g.DrawString(("D" + u.ToString()), Ft, sb, new Rectangle(Sta_x - Grid_Width, y, Grid_Width, Grid_Height), sf);
                    }
                }
                else if (Tab.SelectedTab == cTab)
                {
                    for (int i = 15; i >= 0; i--) 
                        g.DrawString(i.ToString(), Ft, sb,
                               new Rectangle(x1 + ((15 - i) * Grid_Width), y1, Grid_Width, Grid_Height), sf1);
                    Sta_y = y1 + Grid_Height;
                    for (int u = Scroll.Value; u < nC >> 1; u++)
                    {
                        int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                        for (int i = 7; i >= 0; i--)
                        {
                            g.DrawRectangle(new Pen(Color.Gray), x1 + ((i + 8) * Grid_Width), y, Grid_Width, Grid_Height);
                            if ((Use_C[u * 2] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + ((i + 8) * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + ((i + 8) * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            g.DrawString(("C" + u.ToString()+ "." + ((7-i).ToString())), drawFont, sb1, new Rectangle((x1 + ((i + 8) * Grid_Width)), y, Grid_Width, Grid_Height), sf1);
                            g.DrawRectangle(new Pen(Color.Gray), x1 + (i * Grid_Width), y, Grid_Width, Grid_Height);
                            if ((Use_C[u * 2 + 1] & (int)Math.Pow(2, 15 - (i + 8))) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + (i * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                           g.DrawString(("C" + u.ToString()+ "." + ((15-i).ToString())), drawFont, sb1, new Rectangle(x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                        }
                        g.DrawString(("C" + u.ToString()), Ft, sb, new Rectangle(Sta_x - Grid_Width, y, Grid_Width, Grid_Height), sf);
                    }
                }
                else if (Tab.SelectedTab == tTab)
                {
                    for (int i = 15; i >= 0; i--)
                        g.DrawString(i.ToString(), Ft, sb,
                               new Rectangle(x1 + ((15 - i) * Grid_Width), y1, Grid_Width, Grid_Height), sf1);
                    Sta_y = y1 + Grid_Height;
                    for (int u = Scroll.Value; u < nT >> 1; u++)
                    {
                        int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                        for (int i = 7; i >= 0; i--)
                        {
                            g.DrawRectangle(new Pen(Color.Gray), x1 + ((i + 8) * Grid_Width), y, Grid_Width, Grid_Height);
                            if ((Use_T[u * 2] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + ((i + 8) * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + ((i + 8) * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            g.DrawString(("T" + u.ToString()+ "." + ((7-i).ToString())), drawFont, sb1, new Rectangle(x1 + (i + 8) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                            g.DrawRectangle(new Pen(Color.Gray), x1 + (i * Grid_Width), y, Grid_Width, Grid_Height);
                            if ((Use_T[u * 2 + 1] & (int)Math.Pow(2, 15 - (i + 8))) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            else g.FillRectangle(new SolidBrush(Color.White), x1 + (i * Grid_Width) + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                            g.DrawString(("T" + u.ToString()+ "." + ((15-i).ToString())), drawFont, sb1, new Rectangle(x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height), sf1);
                        }
                        g.DrawString(("T" + u.ToString()), Ft, sb, new Rectangle(Sta_x - Grid_Width, y, Grid_Width, Grid_Height), sf);
                    }
                }
            }
            else
            {
                // Side-by-side view: four 8-column grids with one array entry per row. The header
                // runs from 7 at the left to 0 at the right and is drawn from a top-left point
                // without a format.
                for (int i = 7; i >= 0; i--)
                    g.DrawString(i.ToString(), Ft, sb,
                               x1 + (7 - i) * Grid_Width, y1);
                Sta_y = y1 + Grid_Height;
                // Row u shows Use_M[u] itself; column i tests mask 2^(7-i), so column 7 is bit 0.
                for (int u = Scroll.Value; u < nM; u++)
                {
                    int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                    for (int i = 7; i >= 0; i--)
                    {
                        g.DrawRectangle(new Pen(Color.Gray), x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height);
                        if ((Use_M[u] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                        else g.FillRectangle(new SolidBrush(Color.White), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                    }
                    // Moves the label point half a cell down, which centres it on the row when
                    // Grid_Width equals Grid_Height, as with the 20-by-20 cells.
                    y += Grid_Width >> 1;
                    g.DrawString(("MB" + u.ToString()), Ft, sb, Sta_x,y, sf);
                }


                // Sets the next grid's left edge: with x1 at 70 and 20-pixel cells, 70*2 + 160 =
                // 300, so D starts at 300 and its labels end at 295.
                x1 = x1 * 2 + 8 * Grid_Width;
                Sta_x = x1 - 5;

                for (int i = 7; i >= 0; i--) 
                    g.DrawString(i.ToString(), Ft, sb,
                               x1 + (7 - i) * Grid_Width, y1);
                for (int u = Scroll.Value; u < nD; u++)
                {
                    int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                    for (int i = 7; i >= 0; i--)
                    {
                        g.DrawRectangle(new Pen(Color.Gray), x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height);
                        if ((Use_D[u] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                        else g.FillRectangle(new SolidBrush(Color.White), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                    }
                    y += Grid_Width >> 1;
                    g.DrawString(("DB" + u.ToString()), Ft, sb, Sta_x,y, sf);
                }

                // Each later grid sits 60 pixels past the previous grid's right edge: 300 + 60 +
                // 160 = 520 for C, then 740 for T.
                x1 = x1 + 60 + 8 * Grid_Width;
                Sta_x = x1 - 5;

                for (int i = 7; i >= 0; i--)
                    g.DrawString(i.ToString(), Ft, sb,
                               x1 + (7 - i) * Grid_Width, y1);
                for (int u = Scroll.Value; u < nC; u++)
                {
                    int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                    for (int i = 7; i >= 0; i--)
                    {
                        g.DrawRectangle(new Pen(Color.Gray), x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height);
                        if ((Use_C[u] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                        else g.FillRectangle(new SolidBrush(Color.White), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                    }
                    y += Grid_Width >> 1;
                    g.DrawString(("CB" + u.ToString()), Ft, sb,Sta_x, y, sf);
                }
                x1 = x1 + 60 + 8 * Grid_Width;
                Sta_x = x1 - 5;

                for (int i = 7; i >= 0; i--)
                    g.DrawString(i.ToString(), Ft, sb,
                               x1 + (7 - i) * Grid_Width, y1);
                for (int u = Scroll.Value; u < nT; u++)
                {
                    int y = ((u - Scroll.Value) * Grid_Height) + Sta_y;
                    for (int i = 7; i >= 0; i--)
                    {
                        g.DrawRectangle(new Pen(Color.Gray), x1 + (i) * Grid_Width, y, Grid_Width, Grid_Height);
                        if ((Use_T[u] & (int)Math.Pow(2, 7 - i)) > 0) g.FillRectangle(new SolidBrush(Color.Lime), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                        else g.FillRectangle(new SolidBrush(Color.White), x1 + (i) * Grid_Width + 1, y + 1, Grid_Width - 2, Grid_Height - 2);
                    }
                    y += Grid_Width >> 1;
                    g.DrawString(("TB" + u.ToString()), Ft, sb, Sta_x,y, sf);
                }
            }
        }

        /// <summary>
        /// Hands focus back to the owning form once this window has closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            
            base.OnClosed(e);
            Main.Focus();
            Main.Focus();
        }
    }
}
