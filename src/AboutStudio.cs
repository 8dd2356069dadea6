/*
 * Shows a borderless about window that draws all its content on each paint: a divider, text with
 * the version read from the owning Form1, and a scaled logo. Clicking anywhere on the form
 * disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class AboutStudio : Form
    {
        Form1 Main;
        public AboutStudio()
        {
            InitializeComponent();
        }

        private void AboutStudio_Load(object sender, EventArgs e)
        {
            // Owner must be a Form1 set before the form loads. Another type makes this cast throw,
            // and a null owner makes Paint fail on Main.StudioVer.
            Main = (Form1)this.Owner;
            this.Paint += new PaintEventHandler(AboutStudio_Paint);
            this.MouseClick += new MouseEventHandler(AboutStudio_MouseClick);
        }

        private void AboutStudio_Paint(object sender, PaintEventArgs e)
        {
            int Y = 75;
            e.Graphics.DrawLine(new Pen(Color.Black), 10, Y, this.Width - 10, Y);

            Font F = new Font("맑은 고딕", 10);
            e.Graphics.DrawString("TELVARIA\r\n" +
                "Version : " + Main.StudioVer + "\r\n" +
                "ⓒ 2017 syvaRex Corporation\r\n" +
                "All Rights Reserved\r\n", F, Brushes.Black, 10, 150);

            // The source rectangle covers the whole image, so the logo is stretched to 174x48
            // whatever its size.
            e.Graphics.DrawImage(
                TelvaRia.Properties.Resources.syvaRex_Logo,
                new Rectangle(98, 12, 174, 48),
                new Rectangle(0, 0, TelvaRia.Properties.Resources.syvaRex_Logo.Width,
                    TelvaRia.Properties.Resources.syvaRex_Logo.Height), 
                GraphicsUnit.Pixel);
        }

        private void AboutStudio_MouseClick(object sender, MouseEventArgs e)
        {
            // Disposing the form also closes its window.
            Dispose();
        }
    }
}
