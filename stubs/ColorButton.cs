// Stand-in for the third-party ColorButton control, which no package registry here serves.
// Only the members this program uses: the button shows its Color as a swatch, a click lets the
// user pick another colour in a ColorDialog, and a new colour raises Changed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorButton
{
    public class ColorButton : Button
    {
        Color color = Color.Transparent;

        public event EventHandler Changed;
        public string Automatic { get; set; }
        public string MoreColors { get; set; }

        public Color Color
        {
            get { return color; }
            set
            {
                if (color == value) return;
                color = value;
                Invalidate();
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = color, FullOpen = true })
                if (dialog.ShowDialog(this) == DialogResult.OK) Color = dialog.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle swatch = new Rectangle(4, 4, Width - 9, Height - 9);
            using (Brush b = new SolidBrush(color)) e.Graphics.FillRectangle(b, swatch);
            e.Graphics.DrawRectangle(Pens.Black, swatch);
        }
    }
}
