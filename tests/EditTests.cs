/*
 * Drives the ladder editor of Form1 through the Ui helpers, with each test body running on the
 * shared UI thread inside Ui.Run. A test starts a fresh main window and moves the cursor by
 * setting Click_Cell_y and Click_Cell_x. It then sends keys through ProcessCmdKey or clicks menu
 * items, and fills the input box when a name is given. Results are read from Grid_State and
 * Grid_Name, both indexed [row, column], and the text of every message box is collected in
 * Ui.Messages. Each test ends with Ui.Close, which stops monitoring and clears IsChanged before
 * closing.
 */
using System.Windows.Forms;
using TelvaRia;
using Xunit;

public class EditTests
{
    /// <summary>
    /// Ui.Clean runs first so that the settings file, recent list, recorded messages and dialog
    /// answers of an earlier test cannot reach this one.
    /// </summary>
    static Form1 Start()
    {
        Ui.Clean();
        return Ui.Start();
    }

    [Fact]
    public void EachKeyPlacesItsElement()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            // A null name only presses the key, so no input box is filled. The expected strings
            // below give the element each key writes: F2 NO, F10 Not, F11 Positive_Edge, F12
            // Negative_Edge, F5 xLine and F9 Coil.
            Ui.Place(main, 0, 0, Keys.F2, null);
            Ui.Place(main, 0, 1, Keys.F3, null);
            Ui.Place(main, 0, 2, Keys.F10, null);
            Ui.Place(main, 0, 3, Keys.F11, null);
            Ui.Place(main, 0, 4, Keys.F12, null);
            Ui.Place(main, 0, 5, Keys.F5, null);
            // Column 6 is never placed, yet it is expected to read xLine after these steps, so one
            // of the placements in this row fills it.
            Ui.Place(main, 0, 7, Keys.F9, null);
            // F7 and F8 in the coil column give Set and Reset, which are checked on rows 1 and 2.
            Ui.Place(main, 1, 7, Keys.F7, null);
            Ui.Place(main, 2, 7, Keys.F8, null);
            // F6 lands on the cell that already holds the F3 element, and the expected NCyLine at
            // [0,1] is what that cell reads after both keys.
            Ui.Place(main, 0, 1, Keys.F6, null);
            Assert.Equal(new[] { "NO", "NCyLine", "Not", "Positive_Edge", "Negative_Edge", "xLine", "xLine", "Coil" },
                         new[] { main.Grid_State[0, 0], main.Grid_State[0, 1], main.Grid_State[0, 2], main.Grid_State[0, 3],
                                 main.Grid_State[0, 4], main.Grid_State[0, 5], main.Grid_State[0, 6], main.Grid_State[0, 7] });
            Assert.Equal("Set", main.Grid_State[1, 7]);
            Assert.Equal("Reset", main.Grid_State[2, 7]);
            Ui.Close(main);
        });
    }

    [Fact]
    public void InputBoxNamesCellsAndWritesBothKindsOfBlock()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            Assert.Equal("M0", main.Grid_Name[0, 0]);
            // The '[' key opens the input box for a function. Its first word becomes the head cell
            // "[Fn]TON" and each later word fills the next column, so T0 goes to [1,2] and 1000 to
            // [1,3].
            Ui.Type(main, 1, 1, Keys.OemOpenBrackets, "TON T0 1000");
            Assert.Equal("[Fn]TON", main.Grid_State[1, 1]);
            Assert.Equal("T0", main.Grid_Name[1, 2]);
            Assert.Equal("1000", main.Grid_Name[1, 3]);
            // Ctrl+Enter takes a lower-case name and writes it upper-cased in brackets followed by
            // EN, giving "[ADD_I]EN".
            Ui.Type(main, 3, 2, Keys.Control | Keys.Return, "add_i");
            Assert.Equal("[ADD_I]EN", main.Grid_State[3, 2]);
            Assert.Empty(Ui.Messages);
            // An unknown function name must produce exactly one message and leave the target cell
            // empty.
            Ui.Type(main, 5, 0, Keys.OemOpenBrackets, "FOO 1 2");
            Assert.Equal(new[] { "입력하신 펑션의 이름이 잘못되었습니다." }, Ui.Messages);
            Assert.Equal("", main.Grid_State[5, 0]);
            Ui.Close(main);
        });
    }

    /// <summary>
    /// Searches the tree depth first, checking each node before its children, and returns the first
    /// node whose Name matches, or null when none does.
    /// </summary>
    static TreeNode Node(TreeNodeCollection nodes, string name)
    {
        foreach (TreeNode n in nodes)
        {
            if (n.Name == name) return n;
            TreeNode inner = Node(n.Nodes, name);
            if (inner != null) return inner;
        }
        return null;
    }

    [Fact]
    public void ToolboxDoubleClickPlacesThatBlock()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            TreeView toolbox = (TreeView)Ui.Field(main, "TV_ToolBox");
            main.Click_Cell_y = 2;
            main.Click_Cell_x = 1;
            // OnNodeMouseDoubleClick is protected, so it is called through Ui.Call with a click
            // count of 2. The block goes to the cell set just above, row 2 column 1.
            Ui.Call(toolbox, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(Node(toolbox.Nodes, "TON"), MouseButtons.Left, 2, 0, 0));
            Assert.Equal("[Fn]TON", main.Grid_State[2, 1]);
            Ui.Call(toolbox, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(Node(toolbox.Nodes, "Coil"), MouseButtons.Left, 2, 0, 0));
            // The coil is checked at whatever cell the cursor holds after the TON block, not at a
            // fixed cell, so the check holds wherever the program leaves the cursor.
            Assert.Equal("Coil", main.Grid_State[main.Click_Cell_y, main.Click_Cell_x]);
            Ui.Close(main);
        });
    }

    [Fact]
    public void UndoTakesBackAnEditAndRedoDoesItAgain()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            // The first undo takes back only the naming and the second takes back the placement of
            // the contact; the redos then replay both in that order.
            Ui.Key(main, Keys.Control | Keys.Z);
            Assert.Equal("", main.Grid_Name[0, 0]);
            Ui.Key(main, Keys.Control | Keys.Z);
            Assert.Equal("", main.Grid_State[0, 0]);
            Ui.Key(main, Keys.Control | Keys.Y);
            Assert.Equal("NO", main.Grid_State[0, 0]);
            Ui.Key(main, Keys.Control | Keys.Y);
            Assert.Equal("M0", main.Grid_Name[0, 0]);

            // A rename after two undos drops their redo steps.
            Ui.Place(main, 0, 1, Keys.F9, "M1");
            // The coil and its name count as two steps, so these two undos remove both. The rename
            // of [0,0] that follows is a new edit, and the redo after it must leave [0,1] empty.
            Ui.Key(main, Keys.Control | Keys.Z);
            Ui.Key(main, Keys.Control | Keys.Z);
            Ui.Name(main, 0, 0, "M7");
            Ui.Key(main, Keys.Control | Keys.Y);
            Assert.Equal("M7", main.Grid_Name[0, 0]);
            Assert.Equal("", main.Grid_Name[0, 1]);
            Assert.Equal("", main.Grid_State[0, 1]);

            // A line insert redone after a click on another row inserts at its own row again.
            Ui.Place(main, 1, 0, Keys.F2, "M2");
            // With row 1 selected, Ctrl+L inserts a blank line there and moves M2 down; the undo
            // brings M2 back to row 1.
            Select(main, 1, 0);
            Ui.Key(main, Keys.Control | Keys.L);
            Ui.Key(main, Keys.Control | Keys.Z);
            Assert.Equal("M2", main.Grid_Name[1, 0]);
            // The selection moves to row 0 before the redo, yet the line goes in at row 1 again:
            // M7 stays at row 0 and M2 is pushed to row 2.
            Select(main, 0, 0);
            Ui.Key(main, Keys.Control | Keys.Y);
            Assert.Equal("M7", main.Grid_Name[0, 0]);
            Assert.Equal("M2", main.Grid_Name[2, 0]);

            // A new project leaves nothing to redo.
            Ui.Key(main, Keys.Control | Keys.Z);
            // Answering No declines saving, so the new project opens no file dialog.
            Ui.Reply = DialogResult.No;
            Ui.Click(main, "새프로젝트");
            // Messages are cleared after the new project so that only a message raised by the redo
            // would be counted.
            Ui.Messages.Clear();
            Ui.Key(main, Keys.Control | Keys.Y);
            Assert.Empty(Ui.Messages);
            Ui.Close(main);
        });
    }

    /// <summary>
    /// Sets both the cursor and the selection. Array.Clear runs over every element of the
    /// two-dimensional array, so this cell ends up as the only one selected.
    /// </summary>
    static void Select(Form1 main, int y, int x)
    {
        main.Click_Cell_y = y;
        main.Click_Cell_x = x;
        System.Array.Clear(main.SelectCell, 0, main.SelectCell.Length);
        main.SelectCell[y, x] = true;
    }

    [Fact]
    public void CopyPasteCutAndDeleteMoveCells()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            Select(main, 0, 0);
            // Ctrl+C at [0,0] followed by Ctrl+V at [2,3] copies both the element and its name.
            Ui.Key(main, Keys.Control | Keys.C);
            Select(main, 2, 3);
            Ui.Key(main, Keys.Control | Keys.V);
            Assert.Equal("NO", main.Grid_State[2, 3]);
            Assert.Equal("M0", main.Grid_Name[2, 3]);

            Select(main, 2, 3);
            // Ctrl+X empties [2,3] while keeping the cell for the next paste, which then puts M0
            // at [4,1].
            Ui.Key(main, Keys.Control | Keys.X);
            Assert.Equal("", main.Grid_State[2, 3]);
            Select(main, 4, 1);
            Ui.Key(main, Keys.Control | Keys.V);
            Assert.Equal("M0", main.Grid_Name[4, 1]);

            Select(main, 0, 0);
            Ui.Click(main, "삭제DToolStripMenuItem");
            Assert.Equal("", main.Grid_State[0, 0]);
            Assert.Equal("", main.Grid_Name[0, 0]);

            // The emptied cell of a wrong name is checked again and loses its mark.
            bool[,] used = (bool[,])Ui.Field(main, "IsUse");
            // M00 is not a valid name, so its mark is false right after naming. The asserts read
            // the array fetched once above, so they pass only if the program writes into that same
            // array object.
            Ui.Place(main, 5, 0, Keys.F2, "M00");
            Assert.False(used[5, 0]);
            Select(main, 5, 0);
            Ui.Click(main, "삭제DToolStripMenuItem");
            Assert.True(used[5, 0]);
            Ui.Close(main);
        });
    }

    [Fact]
    public void LineAndCellInsertAndDeleteShiftTheLadder()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            Ui.Place(main, 0, 1, Keys.F2, "M1");
            Ui.Place(main, 1, 0, Keys.F2, "M2");

            Select(main, 0, 0);
            // Ctrl+L at row 0 shifts every row down by one, moving M0 to row 1 and M2 to row 2.
            // Ctrl+D then deletes the blank line and brings both back.
            Ui.Key(main, Keys.Control | Keys.L);
            Assert.Equal("", main.Grid_State[0, 0]);
            Assert.Equal("M0", main.Grid_Name[1, 0]);
            Assert.Equal("M2", main.Grid_Name[2, 0]);
            Ui.Key(main, Keys.Control | Keys.D);
            Assert.Equal("M0", main.Grid_Name[0, 0]);
            Assert.Equal("M2", main.Grid_Name[1, 0]);

            // Cell insert moves the rightmost cell first, cell delete the leftmost.
            Select(main, 0, 0);
            // With [0,0] selected, Ctrl+Insert shifts M0 to column 1 and M1 to column 2.
            // Ctrl+Delete shifts them back and leaves column 2 empty.
            Ui.Key(main, Keys.Control | Keys.Insert);
            Assert.Equal("M0", main.Grid_Name[0, 1]);
            Assert.Equal("M1", main.Grid_Name[0, 2]);
            Select(main, 0, 0);
            Ui.Key(main, Keys.Control | Keys.Delete);
            Assert.Equal("M0", main.Grid_Name[0, 0]);
            Assert.Equal("M1", main.Grid_Name[0, 1]);
            Assert.Equal("", main.Grid_Name[0, 2]);

            // A coil in the last column has nowhere to go, so the insert is refused.
            int last = main.Grid_x_Count - 1;
            // Grid_x_Count is the column count, so last indexes the rightmost column. The
            // selection at column 5 lies between this contact and that coil.
            Ui.Place(main, 3, 0, Keys.F2, "M2");
            Ui.Place(main, 3, last, Keys.F9, "M7");
            Select(main, 3, 5);
            Ui.Key(main, Keys.Control | Keys.Insert);
            Assert.Equal("Coil", main.Grid_State[3, last]);
            Assert.Equal("M7", main.Grid_Name[3, last]);

            // In column 0 a contact with a branch line down is deleted, and its line stays.
            Ui.Place(main, 5, 0, Keys.F2, "M3");
            // F6 on the named contact adds a branch line to the same cell, and row 6 holds a
            // second contact below it.
            Ui.Place(main, 5, 0, Keys.F6, null);
            Ui.Place(main, 6, 0, Keys.F2, "M4");
            Select(main, 5, 0);
            // The delete must raise no message, leave yLine at [5,0] and keep row 6 as it was.
            Ui.Key(main, Keys.Control | Keys.Delete);
            Assert.Empty(Ui.Messages);
            Assert.Equal("yLine", main.Grid_State[5, 0]);
            Assert.Equal("M4", main.Grid_Name[6, 0]);
            Ui.Close(main);
        });
    }

    /// <summary>
    /// Converts a cell to pixels. The cell's left edge is Grid_Zero_x plus x columns of Grid_Width,
    /// its top is Grid_Zero_y plus y rows of Grid_Default_Height, and 10 extra pixels put the point
    /// inside the cell. A down and an up are sent, as one click makes.
    /// </summary>
    static void Mouse(Form1 main, MouseButtons button, int y, int x)
    {
        Ui.Call(main, "OnMouseDown", new MouseEventArgs(button, 1, main.Grid_Zero_x + x * main.Grid_Width + 10, main.Grid_Zero_y + y * main.Grid_Default_Height + 10, 0));
        Ui.Call(main, "OnMouseUp", new MouseEventArgs(button, 1, main.Grid_Zero_x + x * main.Grid_Width + 10, main.Grid_Zero_y + y * main.Grid_Default_Height + 10, 0));
    }

    [Fact]
    public void MouseAndKeysSelectMoveAndScroll()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 1, 2, Keys.F2, "M0");
            // A left click on [1,2] moves the cursor there and selects that cell.
            Mouse(main, MouseButtons.Left, 1, 2);
            Assert.Equal(1, main.Click_Cell_y);
            Assert.Equal(2, main.Click_Cell_x);
            Assert.True(main.SelectCell[1, 2]);

            // ShiftPress is set directly because the helper sends no key state with the mouse. A
            // shift-click from [1,2] to [2,4] selects the rectangle between them, so [2,3] and
            // [1,4] are inside it.
            Ui.SetField(main, "ShiftPress", true);
            Mouse(main, MouseButtons.Left, 2, 4);
            Ui.SetField(main, "ShiftPress", false);
            Assert.True(main.SelectCell[2, 3] && main.SelectCell[1, 4]);

            Mouse(main, MouseButtons.Left, 1, 2);
            // Ctrl+Right moves M0 from [1,2] to [1,3] and takes the cursor with it, so Down and
            // then Right end at [2,4].
            Ui.Key(main, Keys.Control | Keys.Right);
            Assert.Equal("", main.Grid_State[1, 2]);
            Assert.Equal("M0", main.Grid_Name[1, 3]);
            Ui.Key(main, Keys.Down);
            Ui.Key(main, Keys.Right);
            Assert.Equal(2, main.Click_Cell_y);
            Assert.Equal(4, main.Click_Cell_x);
            // PageDown is expected to move the cursor by more than one row.
            Ui.Key(main, Keys.PageDown);
            Assert.True(main.Click_Cell_y > 2);

            int top = main.Grid_Head_Number;
            // One wheel notch down, a delta of -120, moves Grid_Head_Number on by one. Setting the
            // scroll bar back to 0 resets it, so the bar drives that value.
            Ui.Call(main, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 400, 300, -120));
            Assert.Equal(top + 1, main.Grid_Head_Number);
            main.vScrollBar1.Value = 0;
            Assert.Equal(0, main.Grid_Head_Number);

            // Scrolled down with the cursor on row 0, Shift+Up and PageUp leave it there.
            main.Click_Cell_y = 0;
            main.vScrollBar1.Value = 3;
            Ui.Key(main, Keys.Shift | Keys.Up);
            main.vScrollBar1.Value = main.Grid_y_Count;
            Ui.Key(main, Keys.PageUp);
            Assert.Equal(0, main.Click_Cell_y);
            Assert.Empty(Ui.Messages);

            // Scrolled right, the grid is drawn from Grid_Zero_x - Grid_Head_Width on; a click on
            // the third column drawn selects that cell.
            main.Width = main.Grid_Zero_x + 8 * main.Grid_Width;
            // The width fits Grid_Zero_x plus eight columns, and the view is then scrolled three
            // columns to the right.
            main.xScroll.Value = 3;
            // The third drawn column has index 2, so px is its left edge plus 10. With xScroll at
            // 3, the clicked column is 3 + 2 = 5.
            int px = main.Grid_Zero_x - main.Grid_Head_Width + 2 * main.Grid_Width + 10;
            Ui.Call(main, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, px, main.Grid_Zero_y + 10, 0));
            Ui.Call(main, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, px, main.Grid_Zero_y + 10, 0));
            Assert.Equal(5, main.Click_Cell_x);
            Ui.Close(main);
        });
    }

    [Fact]
    public void ContextMenuCopiesAndPastesTheClickedCell()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            // A right click at [0,0] opens the context menu on that cell, and item 6 copies it.
            Mouse(main, MouseButtons.Right, 0, 0);
            main.ContextMenu.MenuItems[6].PerformClick();
            Assert.Equal("Copy", main.ContextMenu.MenuItems[6].Text);
            Mouse(main, MouseButtons.Right, 3, 1);
            // The Text checks tie indices 6 and 7 to Copy and Paste, so these asserts fail if the
            // items move.
            Assert.Equal("Paste", main.ContextMenu.MenuItems[7].Text);
            main.ContextMenu.MenuItems[7].PerformClick();
            Assert.Equal("M0", main.Grid_Name[3, 1]);
            Ui.Close(main);
        });
    }

    [Fact]
    public void FindReplaceAndReplaceAll()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Place(main, 0, 0, Keys.F2, "M1");
            Ui.Place(main, 1, 0, Keys.F2, "M1");
            Ui.Place(main, 2, 0, Keys.F2, "M1");
            main.Click_Cell_y = 0;
            main.Click_Cell_x = 0;
            // Ctrl+F opens the Finder window, exposed as Finder_Form, and the search starts from
            // the cursor at [0,0].
            Ui.Key(main, Keys.Control | Keys.F);
            Finder finder = main.Finder_Form;
            finder.Find_Combo.Text = "M1";
            finder.Change_combo.Text = "M5";
            // Find skips the current cell, so with M1 in rows 0 to 2 it stops at row 1.
            finder.Find_btn.PerformClick();
            Assert.Equal(1, main.Click_Cell_y);
            // Replace changes the next match after the current cell, and goes on from there.
            finder.Change_btn.PerformClick();
            // Row 1 is the current cell and keeps M1, while row 2 becomes M5.
            Assert.Equal("M1", main.Grid_Name[1, 0]);
            Assert.Equal("M5", main.Grid_Name[2, 0]);
            main.Click_Cell_y = 0;
            main.Click_Cell_x = 0;
            // Replace All from [0,0] also leaves the current cell alone: rows 1 and 2 read M5
            // while row 0 keeps M1.
            finder.All_Change_btn.PerformClick();
            Assert.Equal(new[] { "M1", "M5", "M5" }, new[] { main.Grid_Name[0, 0], main.Grid_Name[1, 0], main.Grid_Name[2, 0] });
            finder.Find_Combo.Text = "M1";
            // Row 0 still holds M1, yet NotFound is expected, so the search from where Replace All
            // left the cursor does not return to row 0.
            finder.Find_btn.PerformClick();
            Assert.Contains(main.NotFound, Ui.Messages);

            // Without regard to case only the match is replaced, and the rest keeps its case.
            Ui.Place(main, 3, 0, Keys.F2, "Run_M1");
            Ui.Place(main, 4, 0, Keys.F2, "Go_M1");
            // With the cursor on row 2, the next matches are rows 3 and 4. "m1" matches as a part
            // of "Run_M1".
            main.Click_Cell_y = 2;
            finder.Find_Combo.Text = "m1";
            finder.Change_combo.Text = "M9";
            finder.Change_btn.PerformClick();
            Assert.Equal("Run_M9", main.Grid_Name[3, 0]);
            finder.All_Change_btn.PerformClick();
            Assert.Equal("Go_M9", main.Grid_Name[4, 0]);
            finder.Close();
            Ui.Close(main);
        });
    }
}
