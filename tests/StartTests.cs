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
            Assert.True(File.Exists(Path.Combine(Ui.Dir, "TELVARIA.INI")));
            Assert.True(File.Exists(Path.Combine(Ui.Dir, "recentopen.dll")));
            Assert.Empty(Ui.Messages);
            Ui.Close(main);
        });
    }
}
