/*
 * Shows the owner form's symbol lists as an editable three-column grid and, on OK, writes the
 * checked rows back. Load reads Main's parallel lists Symbol_Address, Symbol and Symbol_Comment
 * into rows of address, symbol and comment, grouped by address prefix when Main.TypeData is 1. The
 * user edits cells, inserts or removes rows through the row headers, and clears selected cells
 * with Delete. OK checks addresses against Main.Usepin and for duplicates, then checks symbols.
 * Only when no address or symbol cell carries an error does it replace Main's three lists and pass
 * Main's grid cells back to Main. OK and Cancel both hide the form rather than close it.
 */
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class Symbol_Table : MetroForm
    {
        /// <summary>
        /// Owner form, set in Load; its lists are what this form reads on Load and replaces on OK.
        /// </summary>
        Form1 Main;
        Button OK_Btn = new Button();
        Button Cancle_Btn = new Button();
        /// <summary>
        /// hFont becomes the form's font; iFont, an equal but separate instance, is used for the
        /// grid cells and both buttons.
        /// </summary>
        Font hFont = new Font("나눔고딕", 12, FontStyle.Bold);
        Font iFont = new Font("나눔고딕", 12, FontStyle.Bold);
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in Load, so it is null until the form is first shown; until then ProcessCmdKey
        /// falls back to default key handling through its catch.
        /// </summary>
        public DataGridView SymbolGrid;
        /// <summary>
        /// Only the designer settings are applied here; the grid, columns and buttons are built in
        /// Load, once the owner is known.
        /// </summary>
        public Symbol_Table()
        {
            InitializeComponent();
            Font = hFont;
        }
        /// <summary>
        /// Held as fields so the Resize handler can recompute the Comment width after Load.
        /// </summary>
        DataGridViewTextBoxColumn Address; DataGridViewTextBoxColumn Symbol; DataGridViewTextBoxColumn DataType; DataGridViewTextBoxColumn Comment;
        private void Symbol_Table_Load(object sender, EventArgs e)
        {
            // One try covers the whole setup, so any exception silently stops the remaining steps
            // and leaves the form partly built, for example without its buttons.
            try
            {
                // Precondition: the form is shown with a Form1 owner. A null owner makes Main
                // null, the next line throws, and the setup ends there.
                Main = (Form1)Owner;
                // The form takes half the owner's width and height, e.g. an owner of 1200 by 800
                // gives 600 by 400.
                Width = Main.Width / 2;
                Height = Main.Height / 2;

                SymbolGrid = new DataGridView();
                Address = new DataGridViewTextBoxColumn();
                Symbol = new DataGridViewTextBoxColumn();
                Comment = new DataGridViewTextBoxColumn();
                Address.HeaderText = "Address";
                Symbol.HeaderText = "Symbol";
                Comment.HeaderText = "Comment";

                // The order here fixes the cell indexes used everywhere below: 0 is the address, 1
                // the symbol, 2 the comment.
                SymbolGrid.Columns.AddRange(Address, Symbol, Comment);
                SymbolGrid.ColumnHeadersHeight = 30;
                SymbolGrid.RowsDefaultCellStyle.Font = iFont;
                SymbolGrid.RowsDefaultCellStyle.Padding = new Padding(3, 3, 3, 3);
                SymbolGrid.RowTemplate.Height = 30;
                SymbolGrid.RowHeadersWidth = 25;
                SymbolGrid.AllowUserToResizeRows = false;
                SymbolGrid.EnableHeadersVisualStyles = false;
                SymbolGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
                SymbolGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                SymbolGrid.RowHeadersDefaultCellStyle.BackColor = Color.Black;
                SymbolGrid.RowHeadersDefaultCellStyle.ForeColor = Color.White;
                SymbolGrid.DefaultCellStyle.SelectionBackColor = Color.DarkSlateGray;
                SymbolGrid.DefaultCellStyle.SelectionForeColor = Color.White;
                SymbolGrid.DefaultCellStyle.BackColor = Color.Black;
                SymbolGrid.DefaultCellStyle.ForeColor = Color.White;
                // The grid's empty area takes Main.Grid_BackColor, so it follows the owner's
                // setting.
                SymbolGrid.BackgroundColor = Main.Grid_BackColor;
                SymbolGrid.DefaultCellStyle.Font = iFont;
                SymbolGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                SymbolGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                // Wrapping plus AllCells sizing lets a row grow taller than the 30-pixel template
                // to fit a long comment.
                SymbolGrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                SymbolGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                // Handlers are attached only after the grid exists, so the Width and Height
                // changes above do not reach Symbol_Table_Resize.
                Resize += Symbol_Table_Resize;
                SymbolGrid.CellValueChanged += ST_CellValueChanged;
                OK_Btn.Click += OK_Btn_Click;
                Cancle_Btn.Click += Cancle_Btn_Click;
                SymbolGrid.RowHeaderMouseClick += ST_RowHeaderMouseClick;

                // The grid leaves 70 pixels above it and 70 below it for the buttons. With a
                // client height of 400 it spans 70 to 330, and the buttons sit at 350 to 380.
                SymbolGrid.Location = new Point(0, 70);
                SymbolGrid.Size = new Size(ClientSize.Width, ClientSize.Height - 140);

                // Address and Symbol take a sixth of the grid each, and Comment gets the rest less
                // the row header and 2 pixels. A grid width of 600 gives 100, 100 and 600 - 100 -
                // 100 - 25 - 2 = 373.
                Address.Width = SymbolGrid.Width / 6;
                Symbol.Width = SymbolGrid.Width / 6;
                Comment.Width = SymbolGrid.Width - Address.Width - Symbol.Width - SymbolGrid.RowHeadersWidth - 2;
                Controls.Add(SymbolGrid);
                // temp only receives the parse result. is_Valid counts the rows added so far
                // across all passes and doubles as the index of the next row.
                uint temp; int is_Valid = 0;
                // With TypeData 1 the rows are grouped by device prefix in the order P, BP, WP, M,
                // BM, WM, BD, D, DD, BT, T, DT, BC, C, DC, with one pass over the lists per
                // prefix. An address is listed only if the text after its prefix parses as a plain
                // number. That parse also keeps the one-letter passes from listing two-letter
                // addresses: "DD5" starts with "D", but "D5" does not parse. Addresses with any
                // other prefix are listed after them. A comment is set last, so a shorter
                // Symbol_Comment list leaves it empty and keeps the row.
                if (Main.TypeData == 1)
                {
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            // Remove(0, 1) drops the prefix letter: "P12" leaves "12" and is
                            // listed, while "PX" leaves "X" and is not listed in this pass.
                            if (Addr.StartsWith("P"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 1), out temp))
                                {
                                    // Rows.Add puts the new row before the grid's empty new-row
                                    // line, so the added row's index equals is_Valid.
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            // Two-letter prefixes strip two characters, so "BP3" is tested as "3".
                            if (Addr.StartsWith("BP"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("WP"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("M"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 1), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("BM"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("WM"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("BD"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("D"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 1), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("DD"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("BT"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            // Only addresses whose first letter is T reach this test; "BT3" and
                            // "DT3" fall to their own passes.
                            if (Addr.StartsWith("T"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 1), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("DT"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("BC"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("C"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 1), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            string Addr = Main.Symbol_Address[i];
                            if (Addr.StartsWith("DC"))
                            {
                                if (uint.TryParse(Addr.Remove(0, 2), out temp))
                                {
                                    SymbolGrid.Rows.Add();
                                    SymbolGrid.Rows[is_Valid].Cells[0].Value = Addr;
                                    SymbolGrid.Rows[is_Valid].Cells[1].Value = Main.Symbol[i];
                                    is_Valid++;
                                    SymbolGrid.Rows[is_Valid - 1].Cells[2].Value = Main.Symbol_Comment[i];
                                }
                            }
                        }
                        catch { }
                    }
                    // Addresses that no pass above lists, such as DP0 or @12, follow in list
                    // order, so that OK keeps them.
                    for (int i = 0; i < Main.Symbol.Count && i < Main.Symbol_Address.Count; i++)
                    {
                        // Each address is looked up among every row added so far, including those
                        // added by this loop, using an exact, case-sensitive string comparison.
                        bool listed = false;
                        for (int j = 0; j < is_Valid; j++)
                            if (Main.Symbol_Address[i].Equals(SymbolGrid[0, j].Value)) listed = true;
                        if (listed) continue;
                        // This loop has no try, so both list counts bound i, and a missing comment
                        // becomes an empty string.
                        SymbolGrid.Rows.Add(Main.Symbol_Address[i], Main.Symbol[i], i < Main.Symbol_Comment.Count ? Main.Symbol_Comment[i] : "");
                        is_Valid++;
                    }
                }
                else
                {
                    // Any other TypeData lists every entry in list order, one row per index i.
                    for (int i = 0; i < Main.Symbol.Count; i++)
                    {
                        try
                        {
                            // The row is added before the lookups that can throw, so row i stays
                            // paired with index i even when Symbol_Address[i] throws and the row
                            // stays empty.
                            SymbolGrid.Rows.Add();
                            SymbolGrid.Rows[i].Cells[0].Value = Main.Symbol_Address[i];
                            SymbolGrid.Rows[i].Cells[1].Value = Main.Symbol[i];
                        }
                        catch { }
                        try
                        {
                            // When Symbol_Comment is shorter than Symbol, this throws, and the
                            // catch leaves the comment empty.
                            SymbolGrid.Rows[i].Cells[2].Value = Main.Symbol_Comment[i];
                        }
                        catch { SymbolGrid.Rows[i].Cells[2].Value = ""; }
                    }
                }
                // The buttons sit 50 pixels above the client bottom: OK 100 pixels from the left
                // edge, Cancel offset from the right edge.
                OK_Btn.Location = new Point(100, ClientSize.Height - 50);
                OK_Btn.Size = new Size(100, 30);
                OK_Btn.Text = "OK";
                // Both buttons reuse the image stored under Find_Btn in the Finder form's
                // resources.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(Finder));
                OK_Btn.BackgroundImage = (Image)resources.GetObject("Find_Btn.BackgroundImage");
                OK_Btn.FlatStyle = FlatStyle.Popup;
                OK_Btn.Font = iFont;
                OK_Btn.UseVisualStyleBackColor = true;
                Controls.Add(OK_Btn);
                Cancle_Btn.Location = new Point(ClientSize.Width - 100 - Cancle_Btn.Width, ClientSize.Height - 50);
                Cancle_Btn.Size = new Size(100, 30);
                Cancle_Btn.Text = "Cancle";
                Cancle_Btn.BackgroundImage = (Image)resources.GetObject("Find_Btn.BackgroundImage");
                Cancle_Btn.FlatStyle = FlatStyle.Popup;
                Cancle_Btn.Font = iFont;
                Controls.Add(Cancle_Btn);
            }
            catch { }
        }
        /// <summary>
        /// A click on a row header removes the row if all three of its cells are null or empty; any
        /// other row gets a blank row inserted above it.
        /// </summary>
        private void ST_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                Boolean AddressValue = false, SymbolValue = false, CommentValue = false; ;
                if (SymbolGrid.Rows[e.RowIndex].Cells[0].Value == null || SymbolGrid.Rows[e.RowIndex].Cells[0].Value.ToString() == "") AddressValue = true;
                if (SymbolGrid.Rows[e.RowIndex].Cells[1].Value == null || SymbolGrid.Rows[e.RowIndex].Cells[1].Value.ToString() == "") SymbolValue = true;
                if (SymbolGrid.Rows[e.RowIndex].Cells[2].Value == null || SymbolGrid.Rows[e.RowIndex].Cells[2].Value.ToString() == "") CommentValue = true;
                // Removing the grid's uncommitted new-row line throws, and the catch turns that
                // click into no change.
                if (AddressValue && SymbolValue && CommentValue) SymbolGrid.Rows.RemoveAt(e.RowIndex);
                else SymbolGrid.Rows.Insert(e.RowIndex, new object[] { });

            }
            catch { }
        }
        /// <summary>
        /// Handles Delete and Escape for the whole form before the grid sees them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Before Load builds the grid, SymbolGrid is null; the exception lands in the catch
            // and the key gets default handling.
            try
            {
                // While a cell is being edited, Delete goes to the editor through the final branch
                // and deletes text as usual.
                if (!SymbolGrid.IsCurrentCellInEditMode && keyData == Keys.Delete)
                {
                    bool allCut = false;
                    // Every cell is scanned, and each selected one is set to null. For example,
                    // selecting the symbol cells of two rows and pressing Delete clears both, and
                    // OK then reports those rows with an empty symbol.
                    for (int index = 0; index < SymbolGrid.Rows.Count; index++)
                        for (int indexcell = 0; indexcell < SymbolGrid.Columns.Count; indexcell++)
                            if (SymbolGrid[indexcell, index].Selected)
                            {
                                SymbolGrid[indexcell, index].Value = null;
                                allCut = true;
                            }
                    // With nothing selected, the key is passed on unhandled.
                    if (!allCut) return base.ProcessCmdKey(ref msg, keyData);
                    return true;
                }
                else if (keyData == Keys.Escape)
                {
                    // Escape first cancels an open edit, discarding the typed value; a second
                    // Escape acts like the Cancel button.
                    if (SymbolGrid.IsCurrentCellInEditMode)
                    {
                        SymbolGrid.CancelEdit();
                        return true;
                    }
                    else
                    {
                        Cancle_Btn_Click(Cancle_Btn, new EventArgs());
                        return true;
                    }
                }
                else
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            catch { return base.ProcessCmdKey(ref msg, keyData); }
        }
        /// <summary>
        /// Errors are collected in each cell's ErrorText, and Main's lists are replaced only if no
        /// address or symbol cell carries one.
        /// </summary>
        private void OK_Btn_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from an earlier OK are cleared first, so a corrected grid can pass.
                for (int i = 0; i < SymbolGrid.Rows.Count; i++)
                {
                    SymbolGrid.Rows[i].Cells[0].ErrorText = "";
                    SymbolGrid.Rows[i].Cells[1].ErrorText = "";
                }
                for (int i = 0; i < SymbolGrid.Rows.Count; i++)//유효성 체크
                {
                    // A row without an address is not checked here and is also left out when the
                    // lists are rebuilt, whatever its symbol holds. This covers the empty new-row
                    // line.
                    if (SymbolGrid[0, i].Value == null) { continue; }
                    // The trimmed address is written back into the cell, so the saved value
                    // carries no surrounding spaces.
                    SymbolGrid[0, i].Value = SymbolGrid[0, i].Value.ToString().Trim();
                    // The address passes if its upper-case form equals some Usepin entry, or if it
                    // is "@" followed by an integer. Each mismatch sets the error until a match
                    // clears it and stops the loop. With Usepin ["P0", "P1"] and "p1", P0 sets "
                    // Name Is Wrong" and P1 clears it. An empty Usepin sets no error.
                    for (int j = 0; j < Main.Usepin.Count; j++)
                    {
                        if (SymbolGrid.Rows[i].Cells[0].Value.ToString().ToUpper() != Main.Usepin[j])
                        {
                            string is_hasPin = SymbolGrid[0, i].Value.ToString();
                            int pin_Num = 0;
                            // This test does not depend on j, so an address such as "@12" passes
                            // at the first mismatch.
                            if (is_hasPin.StartsWith("@") && int.TryParse(is_hasPin.Remove(0, 1), out pin_Num))
                            {
                                SymbolGrid.Rows[i].Cells[0].ErrorText = "";
                                break;
                            }
                            SymbolGrid.Rows[i].Cells[0].ErrorText = " Name Is Wrong";
                        }
                        else
                        {
                            SymbolGrid.Rows[i].Cells[0].ErrorText = "";
                            break;
                        }
                    }
                    // Duplicates are matched ignoring case, and both rows are marked. A later
                    // row's own pin check can reset its text, but its duplicate scan then marks
                    // the pair again, so the mark holds.
                    for (int j = 0; j < SymbolGrid.Rows.Count; j++)
                    {
                        if (j == i) { continue; }
                        if (SymbolGrid.Rows[j].Cells[0].Value == null) continue;
                        if (SymbolGrid.Rows[i].Cells[0].Value.ToString().ToUpper() == SymbolGrid.Rows[j].Cells[0].Value.ToString().ToUpper())
                        {
                            SymbolGrid.Rows[i].Cells[0].ErrorText = " Same Name";
                            SymbolGrid.Rows[j].Cells[0].ErrorText = " Same Name";
                        }
                    }
                    // An empty symbol is reported as " Space", and the symbol checks below are
                    // skipped.
                    if (SymbolGrid.Rows[i].Cells[1].Value == null || SymbolGrid.Rows[i].Cells[1].Value.ToString() == "")
                    {
                        SymbolGrid.Rows[i].Cells[1].ErrorText = " Space";
                    }
                    else
                    {
                        // The symbol is trimmed in place before comparing. Later rows are not
                        // trimmed yet, so " Run " against "run" is found when that later row's
                        // turn trims it and scans back.
                        SymbolGrid.Rows[i].Cells[1].Value = SymbolGrid.Rows[i].Cells[1].Value.ToString().Trim();
                        if (SymbolGrid.Rows[i].Cells[0].Value == null) SymbolGrid.Rows[i].Cells[0].ErrorText = " Space";
                        for (int j = 0; j < SymbolGrid.Rows.Count; j++)
                        {
                            if (j == i) { continue; }
                            if (SymbolGrid.Rows[j].Cells[1].Value == null) continue;
                            if (SymbolGrid.Rows[i].Cells[1].Value.ToString().ToUpper() == SymbolGrid.Rows[j].Cells[1].Value.ToString().ToUpper())
                            {
                                SymbolGrid.Rows[i].Cells[1].ErrorText = " Same Name";
                                SymbolGrid.Rows[j].Cells[1].ErrorText = " Same Name";
                            }
                        }
                        // A symbol whose upper-case form equals a Usepin entry is also rejected.
                        for (int j = 0; j < Main.Usepin.Count; j++)
                        {
                            if (SymbolGrid.Rows[i].Cells[1].Value.ToString().ToUpper() == Main.Usepin[j]) SymbolGrid.Rows[i].Cells[1].ErrorText = " System Symbol";
                        }
                    }
                }

                // The first row with an address or symbol error stops the save with a beep and a
                // message. The form stays open showing the marked cells, and Main's lists are left
                // as they were.
                for (int i = 0; i < SymbolGrid.Rows.Count; i++) //에러 검출
                {
                    if (SymbolGrid.Rows[i].Cells[0].ErrorText != "" || SymbolGrid.Rows[i].Cells[1].ErrorText != "")
                    {
                        System.Media.SystemSounds.Beep.Play();
                        MessageBox.Show("작성한 심볼에 문제가 있습니다");
                        return;
                    }
                }

                // From here on, Main's lists are rebuilt from the grid alone. Anything not shown
                // in the grid is not kept.
                Main.Symbol.Clear();
                Main.Symbol_Address.Clear();
                Main.Symbol_Comment.Clear();
                // RowCount - 1 skips the grid's new-row line. Rows holding both an address and a
                // symbol are appended at the same index in all three lists, with the address in
                // upper case and a null comment stored as an empty string. This keeps the lists
                // parallel for the next Load.
                for (int i = 0; i < SymbolGrid.RowCount - 1; i++)
                {
                    if (SymbolGrid.Rows[i].Cells[0].Value != null && SymbolGrid.Rows[i].Cells[1].Value != null)
                    {
                        Main.Symbol.Add(SymbolGrid.Rows[i].Cells[1].Value.ToString()); Main.Symbol_Address.Add(SymbolGrid.Rows[i].Cells[0].Value.ToString().ToUpper());
                        Main.Symbol_Comment.Add(SymbolGrid.Rows[i].Cells[2].Value == null ? "" : SymbolGrid.Rows[i].Cells[2].Value.ToString());
                    }
                }
                // After the lists change, every cell of Main's grid is passed to SymbolCheck: rows
                // 0 through Grid_End inclusive, by Grid_x_Count columns. Cells with a non-empty
                // Grid_Name also get Point_Name_Change with "CHECK" and CellHeightResize.
                for (int j = 0; j <= Main.Grid_End; j++)
                {
                    for (int i = 0; i < Main.Grid_x_Count; i++)
                    {
                        Main.SymbolCheck(j, i);
                        if (Main.Grid_Name[j, i] != "") { Main.Point_Name_Change(j, i, "CHECK"); Main.CellHeightResize(j, i); }
                    }
                }

                // IsChanged is counted up, and Main is marked for repaint.
                Main.IsChanged++;
                Main.Invalidate();
                // Hide keeps this instance and its grid. Load runs only before the first showing,
                // so showing the form again does not refill the grid from Main.
                Hide();
                Main.Focus();
            }
            catch { }
        }

        /// <summary>
        /// Cancel hides the form without touching Main's lists; cell edits stay in this instance's
        /// grid.
        /// </summary>
        private void Cancle_Btn_Click(object sender, EventArgs e)
        {
            Hide();
            Main.Focus();
        }

        private void ST_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Only the button positions, the grid size and the Comment width are recomputed; Address
        /// and Symbol keep the widths set in Load. A grid width growing from 600 to 800 widens
        /// Comment from 373 to 573.
        /// </summary>
        private void Symbol_Table_Resize(object sender, EventArgs e)
        {
            try
            {
                OK_Btn.Location = new Point(100, ClientSize.Height - 50);
                Cancle_Btn.Location = new Point(ClientSize.Width - 100 - Cancle_Btn.Width, ClientSize.Height - 50);
                SymbolGrid.Size = new Size(ClientSize.Width, ClientSize.Height - 140);
                Comment.Width = SymbolGrid.Width - Address.Width - Symbol.Width - SymbolGrid.RowHeadersWidth - 2;
            }
            catch { }
        }
        /// <summary>
        /// base.Dispose also disposes the grid and buttons, which Load added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer settings: a 580 by 518 client area that Load then resizes, no control box, the
        /// dark Metro theme, and the hook that runs Symbol_Table_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Symbol_Table));
            this.SuspendLayout();
            // 
            // Symbol_Table
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 518);
            this.ControlBox = false;
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Symbol_Table";
            this.Text = "심볼 테이블";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.Symbol_Table_Load);
            this.ResumeLayout(false);

        }
    }
}
