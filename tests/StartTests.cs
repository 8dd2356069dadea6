using System.IO;
using System.Windows.Forms;
using TelvaRia;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartOpensTheWindowAndWritesSettingsAndRecentList()
    {
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Assert.True(main.Visible);
            // Even a first start with nothing changed writes both the settings file and the recent
            // list into Ui.Dir, and it raises no message.
            Assert.True(File.Exists(Path.Combine(Ui.Dir, "TELVARIA.INI")));
            Assert.True(File.Exists(Path.Combine(Ui.Dir, "recentopen.dll")));
            Assert.Empty(Ui.Messages);
            Ui.Close(main);
        });
    }

    [Fact]
    public void StartWithAProjectArgumentOpensThatProject()
    {
        string path = Path.Combine(Path.GetTempPath(), "telvaria-tests", "argument.mpl");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Delete(path);
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Ui.Place(main, 0, 0, Keys.F2, "M3");
            Ui.Dialog = Ui.FileDialog(path);
            Ui.Click(main, "다른이름으로저장ToolStripMenuItem");
            Ui.Close(main);

            // Program.Main hands the folder (with its trailing backslash) and the file name on.
            main = Ui.Start(Path.GetDirectoryName(path) + "\\", Path.GetFileName(path));
            Assert.Equal("M3", main.Grid_Name[0, 0]);
            // The contact placed with F2 reloads with state "NO", so the element kind survives the
            // save.
            Assert.Equal("NO", main.Grid_State[0, 0]);
            Ui.Close(main);
        });
    }
}
