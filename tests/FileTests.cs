/*
 * Saves, opens and closes Form1 projects as a user does, through menu items and keys. Ui.Dialog
 * types a path into each file dialog and Ui.Reply answers the save prompt. Project files sit in a
 * telvaria-tests folder under the temp path and are deleted before each test that writes them. The
 * checks read the grid, the symbol lists, IsChanged, SaveFileName and the recent list file in the
 * program folder.
 */
using System.IO;
using System.Windows.Forms;
using TelvaRia;
using Xunit;

public class FileTests
{
    /// <summary>
    /// The folder is created so the delete has a folder to work in. Deleting the file keeps a copy
    /// left by an earlier run from passing File.Exists, and File.Delete raises nothing when no file
    /// exists.
    /// </summary>
    static string Project(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "telvaria-tests");
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, name);
        File.Delete(path);
        return path;
    }

    /// <summary>
    /// Builds one rung: a named contact at column 0 and a named coil at column 5.
    /// </summary>
    static void Rung(Form1 main, int y, string contact, string coil)
    {
        Ui.Place(main, y, 0, Keys.F2, contact);
        Ui.Place(main, y, 5, Keys.F9, coil);
    }

    [Fact]
    public void NewProjectClearsTheLadderAfterTheSavePrompt()
    {
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Rung(main, 0, "M0", "M1");
            // No declines the save, so the clear goes on without a file dialog.
            Ui.Reply = DialogResult.No;
            Ui.Click(main, "NewFileBtn");
            Assert.Contains("변경된 프로그램을 저장하시겠습니까?", Ui.Messages);
            Assert.Equal("", main.Grid_State[0, 0]);
            Assert.Equal("", main.Grid_Name[0, 5]);
            // The project name returns to its default, the same name as the settings file that
            // Ui.Clean deletes.
            Assert.Equal("TELVARIA.INI", main.SaveFileName);
            Ui.Close(main);
        });
    }

    [Fact]
    public void SaveAsThenOpenBringsBackTheRungs()
    {
        string path = Project("saved.mpl");
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            // Symbols whose name and comment hold a comma come back whole and paired.
            main.Symbol.AddRange(new[] { "Run, A", "STOP" });
            main.Symbol_Address.AddRange(new[] { "M0", "M2" });
            main.Symbol_Comment.AddRange(new[] { "Start, green", "Stop" });
            Rung(main, 0, "M0", "M1");
            Rung(main, 1, "M2", "M3");
            // This answer stays in force, so the Ctrl+O below opens the same file.
            Ui.Dialog = Ui.FileDialog(path);
            Ui.Click(main, "다른이름으로저장ToolStripMenuItem");
            Assert.True(File.Exists(path));
            // A completed Save As leaves no pending change.
            Assert.Equal(0, main.IsChanged);

            Ui.Click(main, "새프로젝트");
            Assert.Equal("", main.Grid_Name[1, 0]);
            Ui.Key(main, Keys.Control | Keys.O);
            Assert.Equal("M2", main.Grid_Name[1, 0]);
            Assert.Equal("Coil", main.Grid_State[1, 5]);
            Assert.Equal(new[] { "Run, A", "STOP" }, main.Symbol.ToArray());
            Assert.Equal(new[] { "Start, green", "Stop" }, main.Symbol_Comment.ToArray());
            // The first symbol's address M0 matches the contact at [0,0], so that cell shows the
            // symbol.
            Assert.Equal("Run, A", main.Grid_Symbol[0, 0]);

            // Save writes the open project again without asking for a name.
            Ui.Name(main, 1, 0, "M4");
            // With no answer for file dialogs, a dialog opened here would stay open, so Ctrl+S
            // must write without one for the test to go on.
            Ui.Dialog = f => false;
            Ui.Key(main, Keys.Control | Keys.S);
            Ui.Click(main, "새프로젝트");
            Ui.Dialog = Ui.FileDialog(path);
            // Reopening from the file shows that the rename to M4 was written.
            Ui.Click(main, "프로젝트열기ToolStripMenuItem1");
            Assert.Equal("M4", main.Grid_Name[1, 0]);
            Ui.Close(main);
        });
    }

    [Fact]
    public void CancelOnTheSavePromptOpensNothing()
    {
        string path = Project("alpha.mpl");
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Rung(main, 0, "P0", "M2");
            Ui.Dialog = Ui.FileDialog(path);
            Ui.Click(main, "다른이름으로저장ToolStripMenuItem");
            Ui.Reply = DialogResult.No;
            Ui.Click(main, "새프로젝트");
            Rung(main, 3, "P7", "M7");
            Ui.Reply = DialogResult.Cancel;
            // Cancel stops the open. Had alpha.mpl been loaded, [0,0] would read P0; instead the
            // unsaved P7 rung and the default name remain.
            Ui.Key(main, Keys.Control | Keys.O);
            Assert.Contains("변경된 프로그램을 저장하시겠습니까?", Ui.Messages);
            Assert.Equal("", main.Grid_Name[0, 0]);
            Assert.Equal("P7", main.Grid_Name[3, 0]);
            Assert.Equal("TELVARIA.INI", main.SaveFileName);
            Ui.Close(main);
        });
    }

    [Fact]
    public void RecentFileOpensThatProjectAndListsEachPathOnce()
    {
        string first = Project("first.mpl"), second = Project("second.mpl");
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Rung(main, 0, "M0", "M1");
            Ui.Dialog = Ui.FileDialog(first);
            Ui.Click(main, "다른이름으로저장ToolStripMenuItem");
            Ui.Click(main, "새프로젝트");
            Rung(main, 0, "M6", "M7");
            Rung(main, 1, "M8", "M9");
            Ui.Dialog = Ui.FileDialog(second);
            Ui.Click(main, "다른이름으로저장ToolStripMenuItem");
            // A project enters the recent list when it is opened.
            Ui.Click(main, "프로젝트열기ToolStripMenuItem1");
            // The open just above used the second path still set as the answer, so second.mpl
            // entered the list before first.mpl is opened here.
            Ui.Dialog = Ui.FileDialog(first);
            Ui.Click(main, "프로젝트열기ToolStripMenuItem1");
            Assert.Equal("M0", main.Grid_Name[0, 0]);

            ToolStripMenuItem recent = (ToolStripMenuItem)Ui.Field(main, "RecentOpen2");
            Assert.EndsWith("second.mpl", recent.Text);
            // The second recent item holds second.mpl, and clicking it loads both of its rungs
            // without a message.
            recent.PerformClick();
            Assert.Equal("M6", main.Grid_Name[0, 0]);
            Assert.Equal("M8", main.Grid_Name[1, 0]);
            Assert.Empty(Ui.Messages);
            string[] list = File.ReadAllLines(Path.Combine(Ui.Dir, "recentopen.dll"));
            // second.mpl was opened twice, once by dialog and once from the list, yet each path
            // appears only once.
            Assert.Equal(2, list.Length);
            Assert.Contains(list, l => l.EndsWith("first.mpl"));
            Assert.Contains(list, l => l.EndsWith("second.mpl"));
            Ui.Close(main);
        });
    }

    [Fact]
    public void ClosingAsksToSaveAndCancelKeepsTheWindow()
    {
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Rung(main, 0, "M0", "M1");
            // Cancel on the closing prompt keeps the form undisposed with exactly one message; No
            // then lets it close and be disposed.
            Ui.Reply = DialogResult.Cancel;
            main.Close();
            Assert.False(main.IsDisposed);
            Assert.Single(Ui.Messages);
            Ui.Reply = DialogResult.No;
            main.Close();
            Assert.True(main.IsDisposed);
        });
    }
}
