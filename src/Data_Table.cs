/*
 * Shows a grid where the user lists device memory addresses or their symbols, checks each one
 * against one of two address syntaxes, and, while monitoring, shows the live value of each.
 * Editing a cell runs DGV_CellEndEdit, which fills in the symbol or address from the paired Symbol
 * and Symbol_Address lists and calls tableParse to set the Format column or mark the cell red.
 * Starting monitoring opens an Ethernet or serial link through the owner form when that form is
 * not monitoring itself, then turns each grid row into one entry in the parallel MT_Type, MT_Byte
 * and MT_Len lists. MtValueUpdate reads those lists by row index against the owner's MT_Point
 * table and writes decoded values into the Value column. Address lists are saved to and loaded
 * from one comma-separated line in a .dt file.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace TelvaRia
{
    public partial class Data_Table : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// The owning Form1, taken from Owner in MT_Table_Load. It supplies the link settings,
        /// socket, serial port, timer and the MT_Point table this form reads. Until Load runs it is
        /// null, and OnFormClosing then lets the form close instead of hiding it.
        /// </summary>
        private Form1 Main = null;

        /// <summary>
        /// Columns are addressed by index everywhere in this class: 0 Address, 1 Symbol, 2 Format,
        /// 3 Value, 4 Modify.
        /// </summary>
        public DataGridView DGV = new DataGridView();

        private DataGridViewTextBoxColumn cAddress = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn cSymbol = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn cFormat = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn cStatus = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn cModify = new DataGridViewTextBoxColumn();

        private List<string> Address = new List<string>();
        /// <summary>
        /// Symbol and Symbol_Address are paired by index, so Symbol[i] names the address
        /// Symbol_Address[i] and both lists must keep the same order and length. DGV_CellEndEdit
        /// searches them case-insensitively in either direction, and the first match wins.
        /// </summary>
        private List<string> Symbol = new List<string>();
        private List<string> Symbol_Address = new List<string>();

        /// <summary>
        /// One entry per grid row, in row order, built by Menu_Monitor_Click when monitoring
        /// starts: the area index, the starting byte offset and the width in bytes (1, 2 or 4).
        /// MtValueUpdate indexes all three with the grid row number.
        /// </summary>
        public List<byte> MT_Type = new List<byte>();
        public List<int> MT_Byte = new List<int>();
        public List<byte> MT_Len = new List<byte>();

        /// <summary>
        /// The getters return the lists themselves, so a caller sees every later Clear and Add made
        /// by Menu_Monitor_Click.
        /// </summary>
        public List<byte> Get_MT_Type
        {
            get { return MT_Type; }
        }

        public List<int> Get_MT_Adr
        {
            get { return MT_Byte; }
        }

        public List<byte> Get_MT_Len
        {
            get { return MT_Len; }
        }

        public List<string> Set_Address
        {
            set { Address = value; }
        }

        /// <summary>
        /// Each setter stores the caller's list itself, so changes the caller makes to it later are
        /// seen by the lookups in DGV_CellEndEdit.
        /// </summary>
        public List<string> Set_Symbol
        {
            set { Symbol = value; }
        }

        public List<string> Set_Symbol_Address
        {
            set { Symbol_Address = value; }
        }

        /// <summary>
        /// IsMonitor is this table's own monitoring state; Main.IsMonitor is kept separately, and
        /// the link is opened or closed here only when Main is not monitoring. TableBusy is raised
        /// while the three MT lists are being rebuilt.
        /// </summary>
        public bool IsMonitor = false;
        public bool TableBusy = false;

        /// <summary>
        /// Colour given back to address and symbol cells that pass their checks; failing cells are
        /// turned red.
        /// </summary>
        public Color TextColor = Color.White;

        /// <summary>
        /// Starting folder for both file dialogs; a save moves it to the folder of the saved file,
        /// a load does not.
        /// </summary>
        public string SaveFileDir = Application.StartupPath + "\\";

        /// <summary>
        /// Margin used by the layout arithmetic in the constructor and Data_Table_Resize; at 0 the
        /// grid starts at the left edge.
        /// </summary>
        private int marginX = 0;

        /// <summary>
        /// Applied to the cells in MT_Table_Load.
        /// </summary>
        private Font iFont = new Font("나눔고딕", 12, FontStyle.Bold);

        private ToolStrip toolStrip1;
        private ToolStripButton DtNewBtn;
        private ToolStripButton DtOpenBtn;
        private ToolStripButton DtSaveBtn;
        public ToolStripButton Menu_Monitor;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Returns the same button instance as the public Menu_Monitor field.
        /// </summary>
        public ToolStripButton Get_ToolStripButton
        {
            get { return Menu_Monitor; }
        }

        /// <summary>
        /// Builds the grid in code and places it under the tool strip, adding the five columns
        /// whose indexes the rest of the class relies on.
        /// </summary>
        public Data_Table()
        {
            InitializeComponent();
            this.Text = "Data Table";

            DGV.Font = new Font("휴먼모음T", 10, FontStyle.Regular);
            // InitializeComponent must already have run, since toolStrip1 is read here; with the
            // designer values the grid starts at y 30 + 25 = 55.
            DGV.Location = new Point(marginX, toolStrip1.Location.Y + toolStrip1.Size.Height);
            DGV.Size = new Size(ClientSize.Width - marginX * 2 - 10, ClientSize.Height);

            DGV.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            
            DGV.RowHeadersWidth = 25;

            cAddress.HeaderText = "Address";
            cSymbol.HeaderText = "Symbol";
            cFormat.HeaderText = "Format";
            cStatus.HeaderText = "Value";
            cModify.HeaderText = "Modify";

            DGV.Columns.AddRange(new DataGridViewColumn[] { cAddress, cSymbol, cFormat, cStatus, cModify });
            // Gives the Modify column whatever width is left, so that the five columns together
            // span the client width. With a client width of 724 and all five columns at 100, it
            // becomes 724 - 500 + 100 = 324.
            DGV.Columns[4].Width = ClientSize.Width - (DGV.Columns[0].Width + DGV.Columns[1].Width + DGV.Columns[2].Width + DGV.Columns[3].Width + DGV.Columns[4].Width) + DGV.Columns[4].Width;

            // Format is filled only from tableParse results, so it cannot be typed into.
            DGV.Columns[2].ReadOnly = true;

            DGV.RowHeadersVisible = false;

            DGV.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            DGV.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            DGV.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // Rows are made tall enough for the cell font, which Mono neither sizes them for nor
            // draws text in a shorter row; the first row is added after the sizing mode, which
            // Mono applies to the rows already there.
            DGV.RowTemplate.Height = 30;
            DGV.Rows.Add();

            this.Controls.Add(DGV);

            // Besides finished edits, DGV_CellEndEdit is also called directly by the Delete key,
            // by a symbol match and by file loading.
            DGV.CellEndEdit += new DataGridViewCellEventHandler(DGV_CellEndEdit);

            this.Resize += new EventHandler(Data_Table_Resize);


        }

        /// <summary>
        /// While an owner is known, closing is turned into hiding, so the grid and its lists
        /// survive until the form is shown again. Before hiding, a table that is monitoring while
        /// Main is not is toggled off through Menu_Monitor_Click, which closes the link. Without an
        /// owner the close goes ahead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Main != null)
            {
                e.Cancel = true;
                if (!Main.IsMonitor && IsMonitor)
                    Menu_Monitor_Click(Menu_Monitor, new EventArgs());
                Hide();
                Main.Select();
                Main.Focus();
            }
        }

        private void Data_Table_Resize(object sender, EventArgs e)
        {
            // Keeps the grid filling the client area and, with the same formula as the
            // constructor, gives the Modify column the remaining width, less 5 pixels.
            DGV.Width = ClientSize.Width - 2;
            DGV.Height = ClientSize.Height - (marginX * 2);
            DGV.Columns[4].Width = ClientSize.Width - (DGV.Columns[0].Width + DGV.Columns[1].Width + DGV.Columns[2].Width + DGV.Columns[3].Width + DGV.Columns[4].Width) + DGV.Columns[4].Width - marginX*2 - 5;
        }

        /// <summary>
        /// Keys are caught here before the grid sees them. Ctrl+M toggles monitoring in any state.
        /// While monitoring, only arrow keys reach the base handler, and every other key is
        /// reported as handled and goes no further; Delete and Insert are acted on only when not
        /// monitoring.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.M | Keys.Control))
            {
                Menu_Monitor_Click(Menu_Monitor, new EventArgs());
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                // Escape works in steps: first it cancels an edit in progress, then it stops
                // monitoring, and only when neither applies does it close the form, which
                // OnFormClosing turns into hiding.
                if (DGV.IsCurrentCellInEditMode)
                {
                    DGV.CancelEdit();
                    return true;
                }
                else
                {
                    if (IsMonitor)
                        Menu_Monitor_Click(Menu_Monitor, new EventArgs());
                    else
                        this.Close();
                    return true;
                }
            }
            else if (!IsMonitor)
            {
                if (keyData == Keys.Delete)
                {
                    // During an edit, Delete re-runs the end-of-edit check on the current cell
                    // instead of removing anything. Otherwise the current row is removed unless it
                    // is the last row, which is the grid's empty new row.
                    if (DGV.IsCurrentCellInEditMode)
                        DGV_CellEndEdit(this, new DataGridViewCellEventArgs(DGV.CurrentCell.ColumnIndex, DGV.CurrentCell.RowIndex));
                    else 
                        if (DGV.Rows.Count - 1 > DGV.CurrentCell.RowIndex)
                            DGV.Rows.RemoveAt(DGV.CurrentCell.RowIndex);
                    return true;
                }
                else if (keyData == Keys.Insert)
                {
                    // Inserts an empty row at the current row's index, pushing the current row
                    // down by one.
                    DGV.Rows.Insert(DGV.CurrentCell.RowIndex);
                    return true;
                }
                else
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            else
            {
                switch (keyData)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                        return base.ProcessCmdKey(ref msg, keyData);
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Checks one edited cell. An address in column 0 takes its symbol from the first matching
        /// Symbol_Address entry and is then parsed: a valid address writes its width into Format,
        /// while an invalid one turns red with an error text that Menu_Monitor_Click checks before
        /// monitoring. A symbol in column 1 writes its paired address and checks that address
        /// through a recursive call.
        /// </summary>
        private void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Under Mono a value typed into the new row reaches its cell only after this
                // event, when the row is added, so the row is checked then.
                if (DGV.Rows[e.RowIndex].IsNewRow)
                {
                    // If the row is still the new row when the delayed call runs, nothing more
                    // happens; otherwise the whole check runs again with the same arguments.
                    BeginInvoke(new Action(() => { if (!DGV.Rows[e.RowIndex].IsNewRow) DGV_CellEndEdit(sender, e); }));
                    return;
                }
                if (e.ColumnIndex == 0)
                {
                    // An emptied address deletes its whole row, and the return keeps the code
                    // below from reading the removed row.
                    if (DGV[0, e.RowIndex].Value == null)
                    {
                        DGV.Rows.RemoveAt(e.RowIndex);
                        return;
                    }
                    // A matching address overwrites the Symbol cell, and with no match the old
                    // symbol stays. For example, if "M10" is paired with "START", typing m10 shows
                    // START.
                    for (int i = 0; i < Symbol_Address.Count; i++)
                    {
                        if (DGV[0, e.RowIndex].Value.ToString().ToUpper() == Symbol_Address[i].ToUpper())
                        {
                            DGV[1, e.RowIndex].Value = Symbol[i];
                            break;
                        }
                    }
                    data d = new data();

                    d = tableParse(DGV[0, e.RowIndex].Value.ToString());

                    // d.type is "BIT", "BYTE", "WORD" or "DWORD", the Format text that
                    // Menu_Monitor_Click and MtValueUpdate test.
                    if (d.normal)
                    {
                        DGV[2, e.RowIndex].Value = d.type;
                        DGV[0, e.RowIndex].Style.ForeColor = TextColor;
                        DGV[0, e.RowIndex].ErrorText = "";
                    }
                    else
                    {
                        DGV[0, e.RowIndex].Style.ForeColor = Color.Red;
                        DGV[0, e.RowIndex].ErrorText = "Wrong Name";
                    }
                }
                if (e.ColumnIndex == 1 && DGV[1, e.RowIndex].Value != null)
                {
                    // When the row has no address, the symbol is left unchecked and the address
                    // cell's error text is cleared.
                    if (DGV[0, e.RowIndex].Value == null)
                    {
                        DGV[0, e.RowIndex].ErrorText = "";
                        return;
                    }
                    bool find = false;
                    for (int i = 0; i < Symbol.Count; i++)
                    {
                        if (DGV[1, e.RowIndex].Value.ToString().ToUpper() == Symbol[i].ToUpper())
                        {
                            // Writing the address this way does not raise CellEndEdit, so the
                            // address is checked here, which sets its format and error anew.
                            DGV[0, e.RowIndex].Value = Symbol_Address[i];
                            DGV_CellEndEdit(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
                            DGV[1, e.RowIndex].Style.ForeColor = TextColor;
                            DGV[1, e.RowIndex].ErrorText = "";
                            find = true;
                            break;
                        }
                    }
                    // An unknown symbol marks only the Symbol cell. When the MT lists are built,
                    // Menu_Monitor_Click stops at the first row with such an error and leaves the
                    // lists empty.
                    if (!find)
                    {
                        DGV[1, e.RowIndex].Style.ForeColor = Color.Red;
                        DGV[1, e.RowIndex].ErrorText = "Wrong Name";
                    }
                }
            }
            catch
            {
                // An exception in either branch is shown on the address cell, even when it was the
                // symbol that was edited.
                DGV[0, e.RowIndex].Style.ForeColor = Color.Red;
                DGV[0, e.RowIndex].ErrorText = "Wrong Name";
            }
        }

        /// <summary>
        /// Toggles monitoring. Starting returns early if any address carries an error, opens the
        /// link only when Main is not monitoring, and then rebuilds the MT lists from the rows.
        /// Stopping closes the link and the timer, again only when Main is not monitoring, and then
        /// blanks the Value column.
        /// </summary>
        private void Menu_Monitor_Click(object sender, EventArgs e)
        {
            if(!IsMonitor)
            {
                // Rows before the first one with an error have already been recoloured when the
                // method returns there; nothing else has changed, so monitoring stays off.
                for (int i = 0; i < DGV.RowCount; i++)
                {
                    if (DGV[0, i].ErrorText != "")
                        return;
                    DGV[3, i].Style.ForeColor = Main.MT_Color;
                }
                if (!Main.IsMonitor)
                {
                    // MT_Tx and MT_Rx are emptied before a new link opens, so each session starts
                    // from empty lists.
                    Main.MT_Tx.Clear();
                    Main.MT_Rx.Clear();
                    if (Main.DnMethod == "Ethernet")
                    {
                        try
                        {
                            Main.Client = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.IP);
                            // Waits at most 1000 ms for the connection. On a timeout the connect
                            // error is shown and the method returns with IsMonitor still false; a
                            // port text that int.Parse rejects ends in the catch below instead.
                            IAsyncResult result = Main.Client.BeginConnect(new System.Net.IPEndPoint(Main.IpAdr, int.Parse(Main.IpPort)), null, null);
                            if (result.AsyncWaitHandle.WaitOne(1000))
                                Main.Client.EndConnect(result);
                            else
                            {
                                MessageBox.Show(Main.MsgConnectFail, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // The timer is started only once the connection has succeeded.
                            Main.MT_Tick.Start();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Main.MsgConnectFail + "\r\n" + ex.StackTrace, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else if (Main.DnMethod == "Serial")
                    {
                        try
                        {
                            // The port settings come from Main and must all be set before Open.
                            Main._serialPort.PortName = Main.DNPort;
                            Main._serialPort.BaudRate = Main.DnPort_BaudRate;
                            Main._serialPort.Parity = Main.DnPort_Parity;
                            Main._serialPort.DataBits = Main.DnPort_DataBit;
                            Main._serialPort.StopBits = Main.DnPort_StopBit;
                            Main._serialPort.DtrEnable = false;
                            // The handler is attached on each start and detached on stop or
                            // failure. Removing it with a new delegate works because delegates
                            // compare equal when their target and method are the same.
                            Main._serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(Main._serialPort_DataReceived);
                            Main._serialPort.Open();
                            // When Main.Version is null, a 5-byte request is written as soon as
                            // the port is open.
                            if (Main.Version == null)	//Old Version
                            {
                                byte[] ver = { 0x05, (byte)'V', (byte)'E', (byte)'R', 0x04 };
                                Main._serialPort.Write(ver, 0, ver.Length);
                            }
                            Main.MT_Tick.Start();
                        }
                        catch
                        {
                            // If Open or the write fails, the handler is detached again, so a
                            // later attempt does not attach it a second time; IsMonitor stays
                            // false.
                            Main._serialPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(Main._serialPort_DataReceived);
                            MessageBox.Show(Main.DNPort + " " + Main.MsgAccessFail, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                // IsMonitor is set before the lists are built, so the recursive call made when a
                // row fails to parse runs the stop branch.
                IsMonitor = true;
                Menu_Monitor.Image = Properties.Resources.MT_On;
                TableBusy = true;
                // The lists are rebuilt from empty, so that grid row i becomes entry i.
                MT_Type.Clear();
                MT_Byte.Clear();
                MT_Len.Clear();
                for (int i = 0; i < DGV.RowCount; i++)
                {
                    // A row with no address keeps its place in the lists with a type 0 entry,
                    // which is not polled, so the lists stay in grid row order.
                    if (DGV[0, i].Value == null)
                    {
                        MT_Type.Add(0); MT_Byte.Add(0); MT_Len.Add(0);
                        continue;
                    }
                    if (DGV[0, i].ErrorText == "" && DGV[1, i].ErrorText == "") 
                    {
                        // With TypeData 1, tableParse supplies the values: inDex becomes the type
                        // (0 system, 1 P, 2 M, 3 D, 4 T, 5 C, 6 to 8 for UserBitMem, UserWordMem
                        // and UserDwordMem) and nByte becomes the offset. For example, DM3 gives
                        // type 2, byte 6 and length 4.
                        if (Main.TypeData == 1)
                        {
                            data d = new data();
                            d = tableParse(DGV[0, i].Value.ToString());
                            // If a row fails to parse at this stage, monitoring is stopped again
                            // as the button stops it, and the method returns.
                            if (!d.normal)
                            {
                                TableBusy = false;
                                Menu_Monitor_Click(sender, e);
                                return;
                            }
                            MT_Type.Add((byte)d.inDex);
                            MT_Byte.Add(int.Parse(d.nByte));
                            // Width in bytes is 1 for BIT and BYTE, 2 for WORD, and 4 otherwise,
                            // which here means DWORD.
                            if (d.type == "BIT" || d.type == "BYTE")
                                MT_Len.Add(1);
                            else if (d.type == "WORD")
                                MT_Len.Add(2);
                            else
                                MT_Len.Add(4);
                        }
                        else
                        {
                            // In the other syntax the area comes from the first letter, with P, M,
                            // D, T and C mapped to 1 to 5. The offset is read from the address
                            // text directly, in the same way tableParse derives nByte.
                            switch (DGV[0, i].Value.ToString().ToUpper()[0])
                            {
                                case 'P': MT_Type.Add((byte)1); break;
                                case 'M': MT_Type.Add((byte)2); break;
                                case 'D': MT_Type.Add((byte)3); break;
                                case 'T': MT_Type.Add((byte)4); break;
                                case 'C': MT_Type.Add((byte)5); break;
                            }
                            if (DGV[2, i].Value.ToString() == "BIT")
                            {
                                string temp = DGV[0, i].Value.ToString();
                                // A bit address such as "M123" drops the area letter and the bit
                                // digit, leaving byte 12.
                                MT_Byte.Add(int.Parse(temp.Remove(temp.Length - 1, 1).Remove(0, 1)));
                                MT_Len.Add(1);
                            }
                            else
                            {
                                // For MW12, MD12 or MB12, the first two characters are dropped,
                                // leaving byte 12.
                                MT_Byte.Add(int.Parse(DGV[0, i].Value.ToString().Remove(0, 2)));
                                if (DGV[2, i].Value.ToString() == "BYTE")
                                    MT_Len.Add(1);
                                else if (DGV[2, i].Value.ToString() == "WORD")
                                    MT_Len.Add(2);
                                else
                                    MT_Len.Add(4);
                            }
                        }
                    }
                    else
                    {
                        // A row with an address or symbol error empties all three lists and ends
                        // the loop, while IsMonitor stays true.
                        MT_Type.Clear();
                        MT_Byte.Clear();
                        MT_Len.Clear();
                        break;
                    }
                }
                // TableBusy is lowered only after the loop; the early return on a parse failure
                // lowers it before making the recursive stop call.
                TableBusy = false;
            }
            else
            {
                // In the stop branch, the link and timer are touched only when Main is not
                // monitoring as well.
                IsMonitor = false;
                Menu_Monitor.Image = Properties.Resources.MT_Off;
                if (!Main.IsMonitor)
                {

                    if (Main.DnMethod == "Ethernet")
                    {
                        try
                        {
                            Main.Client.Close();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Main.MsgFail + "\r\n" + ex.Message, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (Main.DnMethod == "Serial")
                    {
                        try
                        {
                            // The handler is detached before the port is closed, matching the
                            // attach made when monitoring started.
                            Main._serialPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(Main._serialPort_DataReceived);
                            Main._serialPort.Close();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Main.MsgFail + "\r\n" + ex.Message, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // A failed close returns before the timer is stopped and before the
                            // Value column is cleared; IsMonitor is already false at that point.
                            return;
                        }
                    }
                    try
                    {
                        Main.MT_Tick.Stop();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Main.MsgFail + "\r\n" + ex.Message, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Blanks the Value column of every row, the new row included.
                for (int i = 0; i < DGV.RowCount; i++)
                {
                    DGV[3, i].Value = "";
                }

            }
        }

        /// <summary>
        /// Writes the current value of each row that has an address into the Value column.
        /// Main.MT_Point is read with the row's MT_Type entry as the first index and its MT_Byte
        /// offset as the second, so the MT lists must have one entry per grid row, in the order
        /// Menu_Monitor_Click built them, and each row with an address must have a Format. Rows
        /// without an address are skipped, so their placeholder entries are never read.
        /// </summary>
        public void MtValueUpdate()
        {
            for (int i = 0; i < DGV.RowCount; i++)
            {
                if (DGV[0, i].Value == null)
                    continue;
                // The bit number comes from parsing the address again; only the offset and area
                // come from the lists.
                if (DGV[2, i].Value.ToString() == "BIT")
                {
                    string temp = DGV[0, i].Value.ToString();
                    // The bit number is the one tableParse gives for the address in either form,
                    // and the mask is 2 to that power. For example, bit 5 tests the mask 32
                    // against the byte.
                    DGV[3, i].Value = (Main.MT_Point[MT_Type[i], MT_Byte[i]] & (byte)Math.Pow(2, int.Parse(tableParse(temp).nBit))) > 0 ? "TRUE" : "FALSE";
                }
                else if (DGV[2, i].Value.ToString() == "BYTE")
                {
                    // BYTE shows the entry at the offset unchanged.
                    DGV[3, i].Value = Main.MT_Point[MT_Type[i], MT_Byte[i]];
                }
                else if (DGV[2, i].Value.ToString() == "WORD")
                {
                    // WORD joins two entries little-endian, with the one at MT_Byte + 1 as the
                    // high byte, and casts the result to short, so it is signed. For example, 0x34
                    // at the offset with 0x12 above it gives 0x1234 = 4660, and 0xFF with 0xFF
                    // gives -1.
                    DGV[3, i].Value = (short)(Main.MT_Point[MT_Type[i], MT_Byte[i]+1] << 8 | Main.MT_Point[MT_Type[i], MT_Byte[i]]);
                }
                else if (DGV[2, i].Value.ToString() == "DWORD")
                {
                    // DWORD joins four entries little-endian into an int, with the lowest at
                    // MT_Byte. For example, 0x01, 0x00, 0x00, 0x80 reads as 0x80000001, which as
                    // an int is -2147483647.
                    DGV[3, i].Value = Main.MT_Point[MT_Type[i], MT_Byte[i] + 3] << 24 | Main.MT_Point[MT_Type[i], MT_Byte[i] + 2] << 16 | Main.MT_Point[MT_Type[i], MT_Byte[i] + 1] << 8 | Main.MT_Point[MT_Type[i], MT_Byte[i]];
                }
            }
        }

        /// <summary>
        /// Main is taken from Owner here, so the form must be shown with a Form1 as its owner: the
        /// cast throws for any other owner type and leaves Main null when there is no owner. The
        /// rest sets the grid's colours, with the background taken from Main.
        /// </summary>
        private void MT_Table_Load(object sender, EventArgs e)
        {
            this.Activated += new EventHandler(Data_Table_Activated);

            Main = (Form1)Owner;

            DGV.EnableHeadersVisualStyles = false;

            DGV.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
            DGV.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            DGV.RowHeadersDefaultCellStyle.BackColor = Color.Black;
            DGV.RowHeadersDefaultCellStyle.ForeColor = Color.White;
            DGV.DefaultCellStyle.SelectionBackColor = Color.DarkSlateGray;
            DGV.DefaultCellStyle.SelectionForeColor = Color.White;
            DGV.DefaultCellStyle.BackColor = Color.Black;
            DGV.DefaultCellStyle.ForeColor = Color.White;
            DGV.BackgroundColor = Main.Grid_BackColor;
            // A font set on DefaultCellStyle is used for the cells in place of the grid Font set
            // in the constructor.
            DGV.DefaultCellStyle.Font = iFont;
        }

        /// <summary>
        /// Brings the button image back in line with IsMonitor each time the form is activated.
        /// </summary>
        private void Data_Table_Activated(object sender, EventArgs e)
        {
            Menu_Monitor.Image = IsMonitor ? Properties.Resources.MT_On : Properties.Resources.MT_Off;
        }

        /// <summary>
        /// Removes every row; the grid keeps only its empty new row.
        /// </summary>
        private void DtNewBtn_Click(object sender, EventArgs e)
        {
            DGV.Rows.Clear();
        }

        /// <summary>
        /// Saves only the addresses, not symbols or formats, as one comma-separated line; symbols
        /// and formats are rebuilt when the file is loaded.
        /// </summary>
        private void DtSaveBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = SaveFileDir;
            dlg.Filter = "CustomFile (*.dt)|*.dt";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // SaveFileDir is updated before the file is written, so it moves even if the
                    // write then fails.
                    SaveFileDir = Path.GetDirectoryName(dlg.FileName) + "\\";
                    StreamWriter sw = new StreamWriter(new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
                    string txt = "";
                    for (int i = 0; i < DGV.RowCount; i++)
                    {
                        // A row with no address is left out, and the rows after it are still
                        // written.
                        if (DGV[0, i].Value == null)
                        {
                            continue;
                        }
                        txt += DGV[0, i].Value + ",";
                    }
                    // Drops the trailing comma; with no addresses an empty file is written.
                    if (txt.Length > 0) txt = txt.Remove(txt.Length - 1);
                    sw.Write(txt);
                    sw.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads only the first line and makes one row per comma-separated value, running each
        /// through DGV_CellEndEdit as if it had been typed into the Address column, so symbols,
        /// formats and errors are set again. For example, "M10,D5" gives two rows. An empty value,
        /// as in "M10,,D5", still makes a row, which tableParse rejects and marks red.
        /// </summary>
        private void DtOpenBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = SaveFileDir;
            dlg.Filter = "CustomFile (*.dt)|*.dt";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    StreamReader sr = new StreamReader(new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                    string line = sr.ReadLine();
                    
                    // A file with no line at all only clears the grid.
                    if (line != null)
                    {
                        string[] Values = line.Split(',');
                        DGV.Rows.Clear();
                        // The rows are added before their values are set, so indexes 0 to
                        // Values.Length - 1 are ordinary rows and the IsNewRow deferral in
                        // DGV_CellEndEdit does not apply to them.
                        DGV.Rows.Add(Values.Length);
                        for (int i = 0; i < Values.Length; i++)
                        {
                            DGV[0, i].Value = Values[i];
                            DGV_CellEndEdit(this, new DataGridViewCellEventArgs(0, i));
                        }            
                    }
                    else
                        DGV.Rows.Clear();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes the serial port if it is open and Main is not monitoring. Any exception is
        /// ignored, including the one raised when Main is null.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (Main._serialPort.IsOpen && !Main.IsMonitor)
                    Main._serialPort.Close();
            }
            catch
            { }
            base.OnClosed(e);
        }
        /// <summary>
        /// Turns an address or user name into a data record: normal marks success, type gives the
        /// width, inDex the area, nByte the byte offset, nBit the bit, and byte0 to byte3 the
        /// area-plus-offset labels of the bytes. Main.TypeData chooses between the two syntaxes.
        /// Any exception, such as indexing past the end of a one-character name, returns normal
        /// false.
        /// </summary>
        private data tableParse(string Name)
        {
            data D = new data();
            try
            {
                // Upper-casing and trimming make " m10 " and "M10" parse alike; only spaces are
                // trimmed.
                Name = Name.ToUpper().TrimStart(' ').TrimEnd(' ');
                if (Main.TypeData == 1)
                {
                    // System names beginning with '@' all use area 0 and a bit in system byte 0, 1
                    // or 2: @BEGIN is bit 6 of byte 2, @BZ and @SLED are bit 7 of byte 2, and @PWM
                    // followed by a digit uses that digit as the bit of byte 2.
                    if (Name[0] == '@')
                    {
                        D.inDex = 0;
                        D.type = "BIT";
                        if (Name == "@BEGIN")
                        {
                            D.byte0 = "SYS";
                            D.nByte = "2";
                            D.nBit = "6";
                        }
                        else if (Name == "@BZ" || Name == "@SLED")
                        {
                            D.byte0 = "SYS";
                            D.nByte = "2";
                            D.nBit = "7";
                        }
                        else if (Name.StartsWith("@PWM") && char.IsDigit(Name[Name.Length - 1]))
                        {
                            D.byte0 = "SYS";
                            D.nByte = "2";
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                        {
                            int any;
                            // @F followed by a digit is looked up in Main.SystemClockFlash by the
                            // text after "@F" and uses byte 1. @ followed by a whole number is
                            // looked up in Main.SystemClockPulse and uses byte 0. In both cases
                            // the bit is the position of that text in its list.
                            if ((Name[1] == 'F') && char.IsDigit(Name[2]))
                            {
                                D.byte0 = "SYSF";
                                D.nByte = "1";
                                D.nBit = Main.SystemClockFlash.IndexOf(Name.Remove(0, 2), 0, Main.SystemClockFlash.Count).ToString();
                            }
                            else if (int.TryParse(Name.Remove(0, 1), out any))
                            {
                                D.byte0 = "SYSP";
                                D.nByte = "0";
                                D.nBit = Main.SystemClockPulse.IndexOf(Name.Remove(0, 1), 0, Main.SystemClockPulse.Count).ToString();
                            }
                            else
                            {
                                D.normal = false;
                                return D;
                            }
                        }
                    }
                    else if (Name[0] == 'P')
                    {
                        // P and M followed by a number count single bits, so the byte is n / 8 and
                        // the bit is n % 8. For example, P19 is bit 3 of byte 2, labelled "P+2".
                        int n;
                        if(!int.TryParse(Name.Remove(0, 1), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 1;
                        D.type = "BIT";
                        D.nByte = (n / 8).ToString();
                        D.nBit = (n % 8).ToString();
                        D.byte0 = ("P+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'M')
                    {
                        int n;
                        if(!int.TryParse((Name.Remove(0, 1)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 2;
                        D.type = "BIT";
                        D.nByte = (n / 8).ToString();
                        D.nBit = (n % 8).ToString();
                        D.byte0 = ("M+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'B' && Name[1] == 'P')
                    {
                        // B followed by an area letter is a byte at offset n itself, with P, M, D,
                        // T and C mapped to areas 1 to 5. For example, BD7 is byte 7 of area 3.
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 1;
                        D.type = "BYTE";
                        D.nByte = (n).ToString();
                        D.byte0 = ("P+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'B' && Name[1] == 'M')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 2;
                        D.type = "BYTE";
                        D.nByte = (n).ToString();
                        D.byte0 = ("M+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'B' && Name[1] == 'D')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 3;
                        D.type = "BYTE";
                        D.nByte = (n).ToString();
                        D.byte0 = ("D+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'B' && Name[1] == 'T')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 4;
                        D.type = "BYTE";
                        D.nByte = (n).ToString();
                        D.byte0 = ("T+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'B' && Name[1] == 'C')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 5;
                        D.type = "BYTE";
                        D.nByte = (n).ToString();
                        D.byte0 = ("C+" + System.Convert.ToInt32(D.nByte));
                    }
                    else if (Name[0] == 'D' && Name[1] == 'P')
                    {
                        // D followed by an area letter is a DWORD at byte n * 2, so the numbers
                        // count 2-byte steps. For example, DM3 covers bytes 6 to 9, labelled M+6
                        // to M+9.
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 1;
                        D.type = "DWORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("P+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("P+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("P+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("P+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'D' && Name[1] == 'M')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 2;
                        D.type = "DWORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("M+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("M+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("M+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("M+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'D' && Name[1] == 'D')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 3;
                        D.type = "DWORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("D+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("D+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("D+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("D+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'D' && Name[1] == 'T')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 4;
                        D.type = "DWORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("T+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("T+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("T+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("T+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'D' && Name[1] == 'C')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 5;
                        D.type = "DWORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("C+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("C+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("C+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("C+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'W' && Name[1] == 'P')
                    {
                        // W followed by P or M is a WORD at byte n * 2; for example, WM4 covers
                        // bytes 8 and 9.
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 1;
                        D.type = "WORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("P+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("P+" + (System.Convert.ToInt32(D.nByte) + 1));
                    }
                    else if (Name[0] == 'W' && Name[1] == 'M')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 2)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 2;
                        D.type = "WORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("M+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("M+" + (System.Convert.ToInt32(D.nByte) + 1));
                    }
                    else if (Name[0] == 'D')
                    {
                        // This single-letter D test must come after DP, DM, DD, DT and DC, because
                        // here "P3" would fail to parse and DP3 would be rejected. D5 is the WORD
                        // at bytes 10 and 11 of area 3.
                        int n;
                        if (!int.TryParse((Name.Remove(0, 1)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 3;
                        D.type = "WORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("D+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("D+" + (System.Convert.ToInt32(D.nByte) + 1));
                    }
                    else if (Name[0] == 'T')
                    {
                        // T and C follow the same WORD rule in areas 4 and 5; for example, T5
                        // covers bytes 10 and 11.
                        int n;
                        if (!int.TryParse((Name.Remove(0, 1)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 4;
                        D.type = "WORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("T+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("T+" + (System.Convert.ToInt32(D.nByte) + 1));
                    }
                    else if (Name[0] == 'C')
                    {
                        int n;
                        if (!int.TryParse((Name.Remove(0, 1)), out n))
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 5;
                        D.type = "WORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("C+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("C+" + (System.Convert.ToInt32(D.nByte) + 1));
                    }
                    else if (Name.StartsWith("###"))
                    {
                        // User names are matched by their whole text, and the longest prefix is
                        // tested first so that a ### name is not taken by the ## or # test. A ###
                        // name at list position n is a DWORD at byte n * 4, a ## name is a WORD at
                        // n * 2, and a # name is bit n % 8 of byte n / 8. A name missing from its
                        // list is invalid; for example, the ## entry at position 2 covers bytes 4
                        // and 5.
                        int n = Main.UserDwordMem.IndexOf(Name);
                        if (n < 0)
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 8;
                        D.type = "DWORD";
                        D.nByte = (n * 4).ToString();
                        D.byte0 = ("UserDWordMem+" + D.nByte);
                        D.byte1 = ("UserDWordMem+" + (int.Parse(D.nByte) + 1));
                        D.byte2 = ("UserDWordMem+" + (int.Parse(D.nByte) + 2));
                        D.byte3 = ("UserDWordMem+" + (int.Parse(D.nByte) + 3));
                    }
                    else if (Name.StartsWith("##"))
                    {
                        int n = Main.UserWordMem.IndexOf(Name);
                        if (n < 0)
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 7;
                        D.type = "WORD";
                        D.nByte = (n * 2).ToString();
                        D.byte0 = ("UserWordMem+" + D.nByte);
                        D.byte1 = ("UserWordMem+" + (int.Parse(D.nByte) + 1));
                    }
                    else if (Name[0] == '#')
                    {
                        int n = Main.UserBitMem.IndexOf(Name);
                        if (n < 0)
                        {
                            D.normal = false;
                            return D;
                        }
                        D.inDex = 6;
                        D.type = "BIT";
                        D.nByte = (n / 8).ToString();
                        D.byte0 = ("UserBitMem+" + D.nByte);
                        D.nBit = (n % 8).ToString();
                    }
                    else
                    {
                        // Any other first character is not an address.
                        D.normal = false;
                        return D;
                    }
                }
                else
                {
                    // The width comes from the name as OperandTypeCheck reads it: M123 is bit 3
                    // of byte 12, and MW12, MD12 and MB12 are a word, dword and byte at byte 12.
                    // A name of none of these forms is not an address.
                    int n;
                    // Length > 2 keeps a two-character name such as M5 out of the BIT case; M5
                    // then fails every width test and is rejected. MW12 reaches the WORD test
                    // because "W12" is not a number.
                    if (Name[0] == '@' || Name[0] == '#' && !Name.StartsWith("##")) D.type = "BIT";
                    else if (Name.StartsWith("###")) D.type = "DWORD";
                    else if (Name.StartsWith("##")) D.type = "WORD";
                    else if (int.TryParse(Name.Remove(0, 1), out n) && Name.Length > 2) D.type = "BIT";
                    else if (Name[1] == 'W') D.type = "WORD";
                    else if (Name[1] == 'D') D.type = "DWORD";
                    else if (Name[1] == 'B') D.type = "BYTE";
                    else
                    {
                        D.normal = false;
                        return D;
                    }
                    // The area letter sets inDex as in the first syntax. For BIT, the digits
                    // between the letter and the last character give the byte and the last
                    // character gives the bit; for other widths, everything after the second
                    // character is the byte. Convert.ToInt32 throws on a non-number such as the X
                    // in "MWX", which the catch turns into normal false.
                    if (Name[0] == 'P')
                    {
                        D.inDex = 1;
                        if (D.type == "BIT")
                        {
                            D.nByte = Name.Substring(1, Name.Length - 2);
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            D.nByte = Name.Remove(0, 2);
                        D.byte0 = ("P+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("P+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("P+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("P+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'M')
                    {
                        D.inDex = 2;
                        if (D.type == "BIT")
                        {
                            D.nByte = Name.Substring(1, Name.Length - 2);
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            D.nByte = Name.Remove(0, 2);
                        D.byte0 = ("M+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("M+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("M+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("M+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if(Name[0] == 'D')
                    {
                        D.inDex = 3;
                        if (D.type == "BIT")
                        {
                            D.nByte = Name.Substring(1, Name.Length - 2);
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            D.nByte = Name.Remove(0, 2);
                        D.byte0 = ("D+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("D+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("D+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("D+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'T')
                    {
                        D.inDex = 4;
                        if (D.type == "BIT")
                        {
                            D.nByte = Name.Substring(1, Name.Length - 2);
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            D.nByte = Name.Remove(0, 2);
                        D.byte0 = ("T+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("T+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("T+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("T+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if (Name[0] == 'C')
                    {
                        D.inDex = 5;
                        if (D.type == "BIT")
                        {
                            D.nByte = Name.Substring(1, Name.Length - 2);
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                            D.nByte = Name.Remove(0, 2);
                        D.byte0 = ("C+" + System.Convert.ToInt32(D.nByte));
                        D.byte1 = ("C+" + (System.Convert.ToInt32(D.nByte) + 1));
                        D.byte2 = ("C+" + (System.Convert.ToInt32(D.nByte) + 2));
                        D.byte3 = ("C+" + (System.Convert.ToInt32(D.nByte) + 3));
                    }
                    else if(Name[0] == '@')
                    {
                        // The fixed @ names take the same bytes and bits as in the first syntax;
                        // any other @ name that is not @F followed by a digit is looked up in
                        // SystemClockPulse without being checked as a number.
                        D.inDex = 0;
                        if (Name == "@BEGIN")
                        {
                            D.byte0 = "SYS";
                            D.nByte = "2";
                            D.nBit = "6";
                        }
                        else if (Name == "@BZ" || Name == "@SLED")
                        {
                            D.byte0 = "SYS";
                            D.nByte = "2";
                            D.nBit = "7";
                        }
                        else if(Name.StartsWith("@PWM") && char.IsDigit(Name[Name.Length - 1]))
                        {
                            D.byte0 = "SYS";
                            D.nByte = 2 + "";
                            D.nBit = Name[Name.Length - 1].ToString();
                        }
                        else
                        {
                            if ((Name[1] == 'F') && char.IsDigit(Name[2]))
                            {
                                D.byte0 = "SYSF";
                                D.nByte = "1";
                                D.nBit = Main.SystemClockFlash.IndexOf(Name.Remove(0, 2), 0, Main.SystemClockFlash.Count).ToString();
                            }
                            else
                            {
                                D.byte0 = "SYSP";
                                D.nByte = "0";
                                D.nBit = Main.SystemClockPulse.IndexOf(Name.Remove(0, 1), 0, Main.SystemClockPulse.Count).ToString();
                            }
                        }
                    }
                    else if (Name.StartsWith("###"))
                    {
                        // User names get the same offsets as in the first syntax: n * 4 for ###, n
                        // * 2 for ##, and byte n / 8 with bit n % 8 for #.
                        D.inDex = 8;
                        D.nByte = (Main.UserDwordMem.IndexOf(Name) * 4).ToString();
                        D.byte0 = ("UserDWordMem+" + D.nByte);
                        D.byte1 = ("UserDWordMem+" + (int.Parse(D.nByte) + 1));
                        D.byte2 = ("UserDWordMem+" + (int.Parse(D.nByte) + 2));
                        D.byte3 = ("UserDWordMem+" + (int.Parse(D.nByte) + 3));
                    }
                    else if (Name.StartsWith("##"))
                    {
                        D.inDex = 7;
                        D.nByte = (Main.UserWordMem.IndexOf(Name) * 2).ToString();
                        D.byte0 = ("UserWordMem+" + D.nByte);
                        D.byte1 = ("UserWordMem+" + (int.Parse(D.nByte) + 1));
                    }
                    else if (Name[0] == '#')
                    {
                        D.inDex = 6;
                        D.nByte = (Main.UserBitMem.IndexOf(Name) / 8).ToString();
                        D.byte0 = "UserBitMem+" + D.nByte;
                        D.nBit = (Main.UserBitMem.IndexOf(Name) % 8).ToString();
                    }
                    else
                    {
                        D.normal = false;
                        return D;
                    }
                }
                // normal becomes true only here, after a branch has filled in its fields; every
                // failure path returns before reaching it.
                D.normal = true;
                return D;
            }
            catch
            {
                D.normal = false;
                return D;
            }
        }
    }
}
