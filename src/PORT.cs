/*
 * Edits the download link and three serial channels, copying values in from the owner and the
 * caller and writing them back into the owner on OK. Before showing the dialog with a Form1 owner,
 * the caller fills DnPort and the S1..S3 fields. PORT_Load reads the method, IP address and IP
 * port from the owner and builds one tab of controls per channel through AddChannel. OkBtn_Click
 * validates the IP address, IP port and baud rates, copies every value into the owner and calls
 * Option_Save(2). Cancel and Escape close without writing anything.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace TelvaRia
{
    /// <summary>
    /// Communication port dialog: the download link (method, IP address and port, serial port)
    /// read from the owner, and the three serial channels handed in by the caller. OK writes them
    /// all back into the owner and saves the options.
    /// </summary>
    public partial class PORT : MetroForm
    {
        /// <summary>
        /// Set from Owner in PORT_Load; the language, the tool name and every result go through it,
        /// and OnClosed hands focus back to it.
        /// </summary>
        private Form1 Main;

        /// <summary>
        /// Input only: these are read once in PORT_Load, and OK writes its results into Main rather
        /// than back into these fields.
        /// </summary>
        public string DnPort;
        public int S1Port_Baudrate, S2Port_Baudrate, S3Port_Baudrate;
        public int S1Port_DataBit, S2Port_DataBit, S3Port_DataBit;
        public StopBits S1Port_StopBit, S2Port_StopBit, S3Port_StopBit;
        public Parity S1Port_Parity, S2Port_Parity, S3Port_Parity;
        public string S1PortMode, S2PortMode, S3PortMode;
        public int S1SlaveAdr, S2SlaveAdr, S3SlaveAdr;

        /// <summary>
        /// Index 0..2 is the channel and matches the tab page order Serial #1..#3; AddChannel fills
        /// them and OkBtn_Click reads them.
        /// </summary>
        private ComboBox[] BaudCb = new ComboBox[3], DataBitCb = new ComboBox[3], StopBitCb = new ComboBox[3], ParityCb = new ComboBox[3], ModeCb = new ComboBox[3];
        private NumericUpDown[] SlaveUd = new NumericUpDown[3];

        public PORT()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Owner must be a Form1, as for the other dialogs.
        /// </summary>
        private void PORT_Load(object sender, EventArgs e)
        {
            Main = (Form1)this.Owner;
            bool korean = Main.Language == "Korean";
            Text = korean ? "통신 포트" : "Communication Port";
            MethodLb.Text = korean ? "다운로드 방식" : "Download Method";
            IpLb.Text = korean ? "IP 주소" : "IP Address";
            IpPortLb.Text = korean ? "IP 포트" : "IP Port";
            DnPortLb.Text = korean ? "다운로드 포트" : "Download Port";
            CancleBtn.Text = korean ? "취소" : "CANCEL";

            MethodCb.Items.AddRange(new object[] { "Ethernet", "Serial" });
            MethodCb.SelectedItem = Main.DnMethod;
            IpTb.Text = Main.IpAdr.ToString();
            IpPortTb.Text = Main.IpPort;
            DnPortCb.Items.AddRange(SerialPort.GetPortNames());
            // A port that is not present now (say COM7 while unplugged) is still added, so the
            // saved choice stays selectable.
            if (!DnPortCb.Items.Contains(DnPort)) DnPortCb.Items.Add(DnPort);
            DnPortCb.SelectedItem = DnPort;

            // The order must match the inputs array in AddChannel, since row n of a tab takes
            // labels[n].
            string[] labels = korean ? new[] { "통신 속도", "데이터 비트", "정지 비트", "패리티", "모드", "슬레이브 주소" }
                                     : new[] { "Baudrate", "Data Bit", "Stop Bit", "Parity", "Mode", "Slave Address" };
            AddChannel(0, S1Port_Baudrate, S1Port_DataBit, S1Port_StopBit, S1Port_Parity, S1PortMode, S1SlaveAdr, labels);
            AddChannel(1, S2Port_Baudrate, S2Port_DataBit, S2Port_StopBit, S2Port_Parity, S2PortMode, S2SlaveAdr, labels);
            AddChannel(2, S3Port_Baudrate, S3Port_DataBit, S3Port_StopBit, S3Port_Parity, S3PortMode, S3SlaveAdr, labels);
        }

        /// <summary>
        /// Fills the tab page of serial channel i with a labelled control for each of its values.
        /// </summary>
        private void AddChannel(int i, int baud, int dataBit, StopBits stopBit, Parity parity, string mode, int slave, string[] labels)
        {
            TabPage page = SerialTab.TabPages[i];
            BaudCb[i] = new MetroComboBox { Theme = MetroThemeStyle.Dark };
            BaudCb[i].Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            // Not a drop-down list, so any typed rate is kept as text, e.g. 14400; OK checks only
            // that it is a whole number.
            BaudCb[i].Text = baud.ToString();
            DataBitCb[i] = new MetroComboBox { Theme = MetroThemeStyle.Dark, DropDownStyle = ComboBoxStyle.DropDownList };
            DataBitCb[i].Items.AddRange(new object[] { "5", "6", "7", "8" });
            // A data bit count outside 5..8 is added to the list so that selecting it still works.
            if (!DataBitCb[i].Items.Contains(dataBit.ToString())) DataBitCb[i].Items.Add(dataBit.ToString());
            DataBitCb[i].SelectedItem = dataBit.ToString();
            StopBitCb[i] = new MetroComboBox { Theme = MetroThemeStyle.Dark, DropDownStyle = ComboBoxStyle.DropDownList };
            StopBitCb[i].Items.AddRange(Enum.GetNames(typeof(StopBits)));
            // Item names come from Enum.GetNames, so selecting by the value's ToString matches,
            // and OK can Enum.Parse the text back.
            StopBitCb[i].SelectedItem = stopBit.ToString();
            ParityCb[i] = new MetroComboBox { Theme = MetroThemeStyle.Dark, DropDownStyle = ComboBoxStyle.DropDownList };
            ParityCb[i].Items.AddRange(Enum.GetNames(typeof(Parity)));
            ParityCb[i].SelectedItem = parity.ToString();
            ModeCb[i] = new MetroComboBox { Theme = MetroThemeStyle.Dark };
            ModeCb[i].Items.Add("Normal");
            // Editable, with "Normal" the only listed choice; any other mode text passes through
            // unchanged.
            ModeCb[i].Text = mode;
            // NumericUpDown throws when Value is outside Minimum..Maximum, so the address is
            // clamped first: 300 becomes 255 and -1 becomes 0.
            SlaveUd[i] = new NumericUpDown { Minimum = 0, Maximum = 255, Value = Math.Max(0, Math.Min(255, slave)), ForeColor = Color.Black };

            Control[] inputs = { BaudCb[i], DataBitCb[i], StopBitCb[i], ParityCb[i], ModeCb[i], SlaveUd[i] };
            for (int row = 0; row < inputs.Length; row++)
            {
                // Labels sit 2 pixels below their inputs on 30-pixel rows; row 2 puts the label at
                // y 72 and the input at y 70.
                page.Controls.Add(new Label { Text = labels[row], Location = new Point(10, 12 + row * 30), Size = new Size(130, 20) });
                inputs[row].Location = new Point(150, 10 + row * 30);
                inputs[row].Size = new Size(180, 20);
                page.Controls.Add(inputs[row]);
            }
        }

        /// <summary>
        /// Escape closes the form the same way Cancel does.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CancleBtn_Click(CancleBtn, new EventArgs());
                // Returning true marks Escape as handled, so it goes no further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Hands back only values the program reads again: an IP address, a port number and a
        /// whole number for each baud rate; otherwise the dialog stays open with a message.
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            bool korean = Main.Language == "Korean";
            IPAddress ip;
            ushort ipPort;
            int[] baud = new int[3];
            // TryParse also takes short forms such as "1" (0.0.0.1); only the written-out address counts.
            if (!IPAddress.TryParse(IpTb.Text.Trim(), out ip) || ip.ToString() != IpTb.Text.Trim())
            {
                MetroMessageBox.Show(this, korean ? "\r\nIP 주소가 올바르지 않습니다." : "\r\nInvalid IP address.", Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IpTb.Focus();
                return;
            }
            // ushort bounds the port to 0..65535, so "70000" and "-1" are rejected, while 0 is
            // accepted.
            if (!ushort.TryParse(IpPortTb.Text.Trim(), out ipPort))
            {
                MetroMessageBox.Show(this, korean ? "\r\nIP 포트가 올바르지 않습니다." : "\r\nInvalid IP port.", Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IpPortTb.Focus();
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                if (!int.TryParse(BaudCb[i].Text.Trim(), out baud[i]))
                {
                    // Switching to the faulty channel's tab first makes the focused box visible
                    // under the message.
                    SerialTab.SelectedIndex = i;
                    MetroMessageBox.Show(this, korean ? "\r\n통신 속도가 올바르지 않습니다." : "\r\nInvalid baudrate.", Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    BaudCb[i].Focus();
                    return;
                }
            }

            // Nothing is written until every check has passed, so a rejected OK leaves the owner
            // unchanged.
            Main.DnMethod = MethodCb.SelectedItem.ToString();
            Main.IpAdr = ip;
            Main.IpPort = ipPort.ToString();
            // The download port box is editable, so typed text is taken as it stands, trimmed.
            Main.DNPort = DnPortCb.Text.Trim();
            Main.S1Port_Baudrate = baud[0];
            Main.S2Port_Baudrate = baud[1];
            Main.S3Port_Baudrate = baud[2];
            // These boxes are drop-down lists filled in AddChannel, so their text is always one of
            // the listed strings and parses back.
            Main.S1Port_DataBit = int.Parse(DataBitCb[0].Text);
            Main.S2Port_DataBit = int.Parse(DataBitCb[1].Text);
            Main.S3Port_DataBit = int.Parse(DataBitCb[2].Text);
            Main.S1Port_StopBit = (StopBits)Enum.Parse(typeof(StopBits), StopBitCb[0].Text);
            Main.S2Port_StopBit = (StopBits)Enum.Parse(typeof(StopBits), StopBitCb[1].Text);
            Main.S3Port_StopBit = (StopBits)Enum.Parse(typeof(StopBits), StopBitCb[2].Text);
            Main.S1Port_Parity = (Parity)Enum.Parse(typeof(Parity), ParityCb[0].Text);
            Main.S2Port_Parity = (Parity)Enum.Parse(typeof(Parity), ParityCb[1].Text);
            Main.S3Port_Parity = (Parity)Enum.Parse(typeof(Parity), ParityCb[2].Text);
            Main.S1PortMode = ModeCb[0].Text;
            Main.S2PortMode = ModeCb[1].Text;
            Main.S3PortMode = ModeCb[2].Text;
            Main.S1SlaveAdr = (int)SlaveUd[0].Value;
            Main.S2SlaveAdr = (int)SlaveUd[1].Value;
            Main.S3SlaveAdr = (int)SlaveUd[2].Value;
            // Saving comes after every field of Main has been updated.
            Main.Option_Save(2);
            this.Close();
        }

        private void CancleBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Runs on each way out (OK, Cancel, Escape or the title bar), returning focus to the
            // owner window.
            Main.Select();
            Main.Focus();
        }
    }
}
