/*
 * Edits the symbol table, used-data and data-table windows that Form1 opens from its menus. Each
 * window is found with Ui.Open, and its grid cells are set through Cell as an edit would set them.
 * The symbol test checks that OK copies the rows into Symbol, Symbol_Address and Symbol_Comment
 * only when every address is valid. The data-table test checks the width each address gets, the
 * error text for a wrong address, and that a saved file opens again.
 */
using System.IO;
using System.Windows.Forms;
using TelvaRia;
using Xunit;

public class TableTests
{
    static Form1 Start()
    {
        Ui.Clean();
        return Ui.Start();
    }

    /// <summary>
    /// Adds rows until at least one row follows the edited one, so row 1 needs a RowCount of 3.
    /// Setting Value in code raises no end-of-edit event, so OnCellEndEdit is called through
    /// reflection to run the window's handlers.
    /// </summary>
    static void Cell(DataGridView grid, int row, int column, string value)
    {
        while (grid.RowCount <= row + 1) grid.Rows.Add();
        grid[column, row].Value = value;
        Ui.Call(grid, "OnCellEndEdit", new DataGridViewCellEventArgs(column, row));
    }

    [Fact]
    public void SymbolTableNamesAnAddressAndRefusesAWrongOne()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            // A fresh start runs in word addressing, where M0 is a name and M00 is not.
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            Ui.Place(main, 1, 0, Keys.F2, "M00");
            bool[,] used = (bool[,])Ui.Field(main, "IsUse");
            // M0 is marked as used and M00 is not.
            Assert.True(used[0, 0]);
            Assert.False(used[1, 0]);
            Ui.Click(main, "심볼테이블ToolStripMenuItem");
            Symbol_Table table = Ui.Open<Symbol_Table>();
            DataGridView grid = (DataGridView)Ui.Field(table, "SymbolGrid");
            Cell(grid, 0, 0, "M0");
            Cell(grid, 0, 1, "START");
            Cell(grid, 0, 2, "Start button");
            // Q99 is a wrong address, and one wrong row makes OK refuse the whole table, so even
            // the valid START row is not kept.
            Cell(grid, 1, 0, "Q99");
            Cell(grid, 1, 1, "STOP");
            ((Button)Ui.Field(table, "OK_Btn")).PerformClick();
            Assert.Contains("작성한 심볼에 문제가 있습니다", Ui.Messages);
            Assert.Empty(main.Symbol);

            grid.Rows.RemoveAt(1);
            // The replacement second row uses "@12", which OK accepts.
            Cell(grid, 1, 0, "@12");
            Cell(grid, 1, 1, "BEEP");
            ((Button)Ui.Field(table, "OK_Btn")).PerformClick();
            Assert.Equal(new[] { "START", "BEEP" }, main.Symbol.ToArray());
            Assert.Equal(new[] { "M0", "@12" }, main.Symbol_Address.ToArray());
            // START names M0, the contact at [0,0], so that cell shows it.
            Assert.Equal("START", main.Grid_Symbol[0, 0]);
            table.Close();

            // Reopened, the table shows the comment and the address of no listed prefix, and its
            // OK keeps both.
            Ui.Click(main, "심볼테이블ToolStripMenuItem");
            table = Ui.Open<Symbol_Table>();
            grid = (DataGridView)Ui.Field(table, "SymbolGrid");
            Assert.Equal("Start button", grid[2, 0].Value);
            ((Button)Ui.Field(table, "OK_Btn")).PerformClick();
            // The second row had no comment and comes back as an empty string, which keeps the
            // three lists paired.
            Assert.Equal(new[] { "Start button", "" }, main.Symbol_Comment.ToArray());
            Assert.Equal(new[] { "M0", "@12" }, main.Symbol_Address.ToArray());
            table.Close();
            Ui.Close(main);
        });
    }

    [Fact]
    public void UsedDataMarksTheBitsTheLadderUses()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M12");
            Ui.Place(main, 0, 5, Keys.F9, "M25");
            Ui.Click(main, "Use_Data_Menu");
            Use_Data used = Ui.Open<Use_Data>();
            // The expected values pin the entry and bit that each of the two addresses sets; entry
            // 0 stays 0 because neither address lands there.
            Assert.Equal(1 << 4, used.Use_M[1]);
            Assert.Equal(1 << 1, used.Use_M[3]);
            Assert.Equal(0, used.Use_M[0]);
            used.Close();
            Ui.Close(main);
        });
    }

    [Fact]
    public void DataTableSavesAndOpensItsRows()
    {
        // The file is deleted first so that an old copy cannot satisfy the read below.
        string path = Path.Combine(Path.GetTempPath(), "telvaria-tests", "table.dt");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Delete(path);
        Ui.Run(() =>
        {
            Form1 main = Start();
            // A symbol given to the main window lets the data table turn LAMP into D3.
            main.Symbol.Add("LAMP");
            main.Symbol_Address.Add("D3");
            Ui.Click(main, "DataTable_Menu");
            Data_Table table = Ui.Open<Data_Table>();
            Cell(table.DGV, 0, 0, "D0");
            Cell(table.DGV, 1, 0, "M12");
            Cell(table.DGV, 2, 0, "nothing");
            // Column 0 holds the address and column 2 its width, and a wrong address shows "Wrong
            // Name" as column 0's error text.
            Assert.Equal("WORD", table.DGV[2, 0].Value);
            Assert.Equal("BIT", table.DGV[2, 1].Value);
            Assert.Equal("Wrong Name", table.DGV[0, 2].ErrorText);
            // A symbol typed on the wrong row gives its address, and that address is checked.
            Cell(table.DGV, 2, 1, "LAMP");
            Assert.Equal("D3", table.DGV[0, 2].Value);
            Assert.Equal("WORD", table.DGV[2, 2].Value);
            Assert.Equal("", table.DGV[0, 2].ErrorText);

            // An address typed into the blank last row, as a user does, is accepted.
            table.DGV.CurrentCell = table.DGV[0, table.DGV.NewRowIndex];
            table.DGV.BeginEdit(true);
            table.DGV.EditingControl.Text = "M12";
            table.DGV.NotifyCurrentCellDirty(true);
            table.DGV.EndEdit();
            // Row 3 is read only after Ui.Wait has pumped the message loop for 300 ms.
            Ui.Wait(300);
            Assert.Equal("M12", table.DGV[0, 3].Value);
            Assert.Equal("BIT", table.DGV[2, 3].Value);
            Assert.Equal("", table.DGV[0, 3].ErrorText);
            // Removing row 3 restores the rows D0, M12 and D3 for the blank-row check below.
            table.DGV.Rows.RemoveAt(3);

            // A blank row inserted with the Insert key is left out, and the rows after it kept.
            table.DGV.CurrentCell = table.DGV[0, 1];
            // The Insert key, sent through ProcessCmdKey at row 1, adds a blank row; the saved
            // file still reads the three addresses comma-separated in row order.
            Ui.Call(table, "ProcessCmdKey", Message.Create(table.Handle, 0x100, System.IntPtr.Zero, System.IntPtr.Zero), Keys.Insert);
            Ui.Dialog = Ui.FileDialog(path);
            Ui.Click(table, "DtSaveBtn");
            Assert.Equal("D0,M12,D3", File.ReadAllText(path));
            // New empties the table. Open reuses the same dialog answer and reloads M12 at row 1
            // with width BIT.
            Ui.Click(table, "DtNewBtn");
            Assert.Null(table.DGV[0, 0].Value);
            Ui.Click(table, "DtOpenBtn");
            Assert.Equal("M12", table.DGV[0, 1].Value);
            Assert.Equal("BIT", table.DGV[2, 1].Value);

            // In byte addressing the name gives the width: bit 3 of byte 12, a word at byte 12.
            main.TypeData = 0;
            Cell(table.DGV, 0, 0, "M123");
            Cell(table.DGV, 1, 0, "MW12");
            Assert.Equal("BIT", table.DGV[2, 0].Value);
            Assert.Equal("WORD", table.DGV[2, 1].Value);
            table.Hide();
            Ui.Close(main);
        });
    }
}
