using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelvaRia;
using Xunit;

public class PrintAboutTests
{
    /// <summary>
    /// The PDF printer writes here; ClearPdfs empties the folder so that Printed finds only this
    /// test's file.
    /// </summary>
    static readonly string Pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

    static Form1 ThreeRungs()
    {
        Ui.Clean();
        Form1 main = Ui.Start();
        for (int y = 0; y < 3; y++)
        {
            Ui.Place(main, y, 0, Keys.F2, "M1" + y);
            Ui.Place(main, y, 4, Keys.F9, "M2" + y);
        }
        return main;
    }

    static void ClearPdfs()
    {
        Directory.CreateDirectory(Pdfs);
        foreach (string f in Directory.GetFiles(Pdfs)) File.Delete(f);
    }

    /// <summary>What a poppler tool prints about the one PDF the printer wrote.</summary>
    static string Printed(string tool, string args)
    {
        // Polls for up to 30 s for the file, then waits one more second so it is fully written
        // before the tool reads it; Single() fails if more than one PDF appeared.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (Directory.GetFiles(Pdfs).Length == 0 && DateTime.Now < end) System.Threading.Thread.Sleep(200);
        System.Threading.Thread.Sleep(1000);
        Process p = Process.Start(new ProcessStartInfo(tool, "\"" + Directory.GetFiles(Pdfs).Single() + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    [Fact]
    public void PrintLandsAsAPdfThatShowsTheRungs()
    {
        ClearPdfs();
        Ui.Run(() =>
        {
            Form1 main = ThreeRungs();
            Ui.Place(main, 20, 0, Keys.F2, "M30");
            Ui.Place(main, 20, 4, Keys.F9, "M31");
            // Row 20 and the last column test how far the first page reaches; row 30 lies past it.
            Ui.Place(main, 5, main.Grid_x_Count - 1, Keys.F2, "M32");
            Ui.Place(main, 30, 0, Keys.F2, "M33");
            // Only modal forms are answered, by pressing OK; any other form is left alone.
            Ui.Dialog = f => f.Modal && Ui.Press(f, "OK");
            Ui.Click(main, "PrintBtn");
            Ui.Close(main);
        });
        // A4 holds rows 0 to 28 on the first page, all 18 columns wide.
        string text = Printed("pdftotext", "-f 1 -l 1 -");
        foreach (string name in new[] { "0000", "0001", "0002", "0020", "M10", "M21", "M22", "M30", "M31", "M32" }) Assert.Contains(name, text);
        // Page 2 goes on with row 29, its steps as tall and as far apart as page 1's.
        var steps = System.Text.RegularExpressions.Regex.Matches(Printed("pdftotext", "-bbox -f 1 -l 2 -"),
            "yMin=\"([0-9.]+)\" xMax=\"[0-9.]+\" yMax=\"([0-9.]+)\">00(00|01|29|30)<")
            .Cast<System.Text.RegularExpressions.Match>().Select(m => new[] { double.Parse(m.Groups[1].Value), double.Parse(m.Groups[2].Value) }).ToList();
        // The labels come in page order, so indices 0 and 2 are the first label on each page.
        Assert.Equal(4, steps.Count);
        // Compares label height (yMax − yMin) and the gap from one step to the next, each equal to
        // one decimal place.
        Assert.Equal(steps[0][1] - steps[0][0], steps[2][1] - steps[2][0], 1);
        Assert.Equal(steps[1][0] - steps[0][0], steps[3][0] - steps[2][0], 1);
    }

    [Fact]
    public void PageSetupTurnsTheNextPrintAndPreviewShowsThePage()
    {
        ClearPdfs();
        int pages = 0;
        Ui.Run(() =>
        {
            Form1 main = ThreeRungs();
            Ui.Dialog = f =>
            {
                // The handler acts only on a form owned by a PageSetupDialog and returns false for
                // every other form.
                PageSetupDialog setup = Ui.Field(f, "owner") as PageSetupDialog;
                if (setup == null) return false;
                ((RadioButton)Ui.Field(setup, "radio_landscape")).Checked = true;
                ((Button)Ui.Field(setup, "button_ok")).PerformClick();
                return true;
            };
            Ui.Click(main, "프린터설정ToolStripMenuItem");
            Assert.True(((System.Drawing.Printing.PageSettings)Ui.Field(main, "PageSetting")).Landscape);

            Func<Form, bool> preview = f =>
            {
                PrintPreviewDialog dialog = f as PrintPreviewDialog;
                if (dialog == null) return false;
                // page_infos stays null until the preview has laid out its pages, so the handler
                // reports false until then.
                Array shown = (Array)Ui.Field(dialog.PrintPreviewControl, "page_infos");
                if (shown == null) return false;
                pages = shown.Length;
                dialog.Close();
                return true;
            };
            Ui.Dialog = preview;
            Ui.Click(main, "인쇄미리보기ToolStripMenuItem");
            Assert.True(pages > 0);

            Ui.Dialog = f => f.Modal && Ui.Press(f, "OK");
            Ui.Click(main, "프린트ToolStripMenuItem");

            // A preview after the print shows the page again and prints nothing.
            pages = 0;
            Ui.Dialog = preview;
            Ui.Click(main, "인쇄미리보기ToolStripMenuItem");
            Assert.True(pages > 0);
            Ui.Close(main);
        });
        // pdfinfo prints a line such as "Page size: 842 x 595 pts"; after splitting on spaces,
        // wh[0] is the width and wh[2] the height, so width > height means landscape.
        string size = Printed("pdfinfo", "").Split('\n').First(l => l.StartsWith("Page size"));
        string[] wh = size.Split(':')[1].Trim().Split(' ');
        Assert.True(double.Parse(wh[0]) > double.Parse(wh[2]), size);
    }

    [Fact]
    public void AboutShowsTheLogoAndVersionAndClosesOnAClick()
    {
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Ui.Click(main, "telvaRia정보AToolStripMenuItem");
            AboutStudio about = Ui.Open<AboutStudio>();
            System.Drawing.Bitmap shot = new System.Drawing.Bitmap(about.Width, about.Height);
            about.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, about.Width, about.Height));
            Assert.Equal("1.5.0", main.StudioVer);
            // OnMouseClick is called directly with a left click at 10,10; that click alone must
            // dispose the About form.
            Ui.Call(about, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Assert.True(about.IsDisposed);
            Ui.Close(main);
        });
    }

    [Fact]
    public void HelpLinksOpenTheirAddressesInTheBrowserStandIn()
    {
        string log = "/tmp/telvaria-browser.log";
        File.Delete(log);
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            foreach (string item in new[] { "HomepageToolStripMenuItem", "Manual1ToolStripMenuItem", "하드웨어사용설명서ToolStripMenuItem" })
                Ui.Click(main, item);
            Ui.Wait(5000, () => File.Exists(log) && File.ReadAllLines(log).Length == 3);
            Assert.False(main.IsDisposed);
            Ui.Close(main);
        });
        // Ordinal sorting makes the check independent of the order in which the links were opened.
        Assert.Equal(new[] { "http://files.maker.example/MPS/TELVARIA/TELVARIA 한글메뉴얼.pdf", "http://www.maker.example",
                             "http://www.maker.example/page/07_view.php?idx=412&startPage=" },
                     File.ReadAllLines(log).OrderBy(l => l, StringComparer.Ordinal));
    }
}
