/*
 * Sets up the main window of a ladder-diagram editor. The fields hold defaults for the download
 * link, the target's memory layout, grid geometry, undo buffers, the clipboard, monitoring and
 * printing. The constructor stores the save location, sets the cipher key and IV, and runs
 * InitializeComponent. It then sizes every per-cell grid array from Grid_Last_Number and
 * Grid_x_Max, and fills the string arrays with empty text. Next it builds the instruction tree and
 * gathers its leaf names for autocomplete, and adds the recent-file menu items. It finishes by
 * loading options, applying language and colors, and calling Ram_Data_Initial.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using MetroFramework;
using System.Diagnostics.Contracts;
using System.Media;

namespace TelvaRia
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
//main.c //start
#region ver info
        public string StudioVer = "1.5.0";
        public string FirmwareVer = "0.0.8"; //fw//ver//info
#endregion

        /// <summary>
        /// Added to the form's controls in the constructor, and its KeyUp, GotFocus and LostFocus
        /// events drive keyboard editing. Inside this class the name LostFocus means this field,
        /// not the form's own LostFocus event.
        /// </summary>
        private Focus LostFocus = new Focus();

        private ListView RightDropBox = new ListView();

        /// <summary>
        /// Download serial port. The DNPort and DnPort_* fields below hold its settings, but the
        /// constructor does not apply them to this object.
        /// </summary>
        public System.IO.Ports.SerialPort _serialPort = new System.IO.Ports.SerialPort();
        public string AsmFileDir = "";
        public string AsmFileName = "";
        
        List<String> SaveFileReadData = new List<String>();

        public List<String> Symbol = new List<String>();
        public List<String> Symbol_Address = new List<String>();
        public List<String> Symbol_Comment = new List<String>();
        //Port
        public string DnMethod = "Ethernet";
        /// <summary>
        /// Default endpoint for the Ethernet download method. IpPort is kept as text, so it must be
        /// parsed before it can be used as a number.
        /// </summary>
        public IPAddress IpAdr = IPAddress.Parse("192.168.0.123");
        public string IpPort = "8080";
        public string DNPort = "COM1";
        /// <summary>
        /// Serial defaults are 115200 baud, 8 data bits, one stop bit and no parity, the common 8N1
        /// framing.
        /// </summary>
        public int DnPort_BaudRate = 115200;
        public int DnPort_DataBit = 8;
        public StopBits DnPort_StopBit = StopBits.One;
        public Parity DnPort_Parity = Parity.None;
        /// <summary>
        /// Each of the three ports S1 to S3 has its own mode string and its own slave address, and
        /// every one starts at "Normal" and 1.
        /// </summary>
        public string S1PortMode = "Normal";
        public string S2PortMode = "Normal";
        public string S3PortMode = "Normal";

        public int S1SlaveAdr = 1;
        public int S2SlaveAdr = 1;
        public int S3SlaveAdr = 1;

        Button Port_Ok_Btn = new Button();
        /// <summary>
        /// Created once along with the form. A Socket that has been closed cannot connect again, so
        /// a new connection needs a new instance assigned here.
        /// </summary>
        public Socket Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

        //Option
        public Button Setting_Ok_Btn = new Button();
        
        
        //Special
        public string sCounter0 = "High Count";
        public string sCounter1 = "High Count";
        public string sCounter2 = "High Count";

        /// <summary>
        /// These lists start empty. Nothing in the constructor fills them.
        /// </summary>
        public List<bool> UsePWM = new List<bool>();
        public List<bool> UseHCNT = new List<bool>();
        public List<bool> UseADC = new List<bool>();
        
        public int nP_MP100 = 53;
        public string MP100Name = "MP100";

        public List<String> Usepin = new List<String>();


        //int
        public int TypeData = 1;
        public int NewIO = 1;

        public string ToolName = "TELVARIA";
        /// <summary>
        /// Default UI language. Option_Load runs before Lanuage_Changed at the end of the
        /// constructor, so whatever language the options supply is the one applied.
        /// </summary>
        public string Language = "Korean";
        public string NotSpace = "공간이 부족합니다";
        public string OverMemory = "Out Of Memory";
//main// 스텍계산용 256바이트 고정.
        //stack
        int sDSEG = 256;//
        public int MaxRam = 4096; // 4K
        int FixedData = 300;
        int RX0_Len = 248;
        int TX0_Len = 256;
        int RX1_Len = 256;
        int TX1_Len = 256;
        int RX2_Len = 256;
        int TX2_Len = 256;
        int RX3_Len = 256;
        int TX3_Len = 256;

        //  [ OPtion Variable] //
        public int M_Len = 512; // Mx.xx
        public int D_Len = 1024;  // Dxxx
        public int C_Len = 512; // Cxxx
        public int T_Len = 512; // Txxx
        public int P_Len = 6; // Pxxx
        public int ADC_Len = 16;  // AD.xx
        public int ADN_Len = 1;  // AD.xx
        int HeapMemory_Len = 512;
        int ProgramEnd = 57344;

        /// <summary>
        /// Feature and EEPROM-retention switches. Channel 1 and I2C start enabled, and retention of
        /// the M, D, C and T areas starts disabled.
        /// </summary>
        bool UseCh1 = true;
        bool UseI2C = true; // 디버그를 위해
        bool UseEepromM = false;
        bool UseEepromD = false;
        bool UseEepromC = false;
        bool UseEepromT = false;
        int EepromTm = 100;
        
        bool Mck = true;
        bool Dck = true;
        bool Cck = true;
        bool Tck = true;
        bool Pck = true;
        //Ram_Size
        int RamClear_M1 = 0;
        int RamClear_M2 = 0;
        int RamClear_D1 = 0;
        int RamClear_D2 = 0;
        int RamClear_C1 = 0;
        int RamClear_C2 = 0;
        int RamClear_T1 = 0;
        int RamClear_T2 = 0;
        int RamClear_P1 = 0;
        int RamClear_P2 = 0;

        int EepromM1 = 0;
        int EepromM2 = 0;
        int EepromD1 = 0;
        int EepromD2 = 0;
        int EepromC1 = 0;
        int EepromC2 = 0;
        int EepromT1 = 0;
        int EepromT2 = 0;

        int UsePMemory = 0;
        int PmemorySize = 0;
        int DMemorySize = 0;
        int UseDMemory = 0;

        public List<String> SystemClockPulse = new List<String>();
        public List<String> SystemClockFlash = new List<String>();

        // ram area user memory
        int UserMemLen = 128;
        public List<String> UserBitMem = new List<String>();
        public List<String> UserWordMem = new List<String>();
        public List<String> UserDwordMem = new List<String>();
        //main// end


        ///[ Variable - Grid] /////
        public int Grid_Zero_x = 300;
        public int Grid_Zero_y = 110;
        public int Grid_Width = 70;
        /// <summary>
        /// Every row starts at this height. The constructor copies it into each entry of
        /// Grid_Height_arr.
        /// </summary>
        public int Grid_Default_Height = 70; // pixel
        public int Grid_Height = 0; // pixel
        /// <summary>
        /// Number of columns shown at once. The constructor clamps it to Grid_x_Max, so 15 stays
        /// 15, but 30 would become 25.
        /// </summary>
        public int Grid_x_Count = 15;
        public int Grid_x_Max = 25;
        public int Grid_y_Count = 10;
        public int Grid_Head_Width = 40;
        public int Grid_Head_Number = 0;
        /// <summary>
        /// Highest row number. The per-cell arrays get 20 rows beyond it, 999 + 20 = 1019 in all.
        /// </summary>
        public int Grid_Last_Number = 999; // Max
        public int Grid_End = 30;
        int BottomHeight = 20;

        public int Click_Cell_x = 0;
        public int Click_Cell_y = 0;
        public int IsChanged = 0;

        //////[ UNDO_Redo] //
        public int Redo_Cnt = 0;
        public int Undo_Index = 0;
        /// <summary>
        /// Nine undo arrays of 100000 entries each. Together they record the command, position,
        /// height, text, symbol and use flag of every undo step. All of them are allocated with the
        /// form.
        /// </summary>
        public int[] UndoLength = new int[100000];
        public int[] UndoCMD = new int[100000];
        public int[] UndoPosX = new int[100000];
        public int[] UndoPosY = new int[100000];
        public string[] UndoGridCMD = new string[100000];

        public int[] UndoGridHeight = new int[100000];

        public string[] UndoGridText = new string[100000];
        public bool[] UndoIsUse = new bool[100000];
        public string[] UndoGridSymbol = new string[100000];

        /// [ MouseEvent] ////
        public bool IsClick = false;
        public bool IsInvalidata = true;

        //[ Cell Copy ]//
        public List<String> Copy_Cell_Status = new List<string>();
        public List<String> Copy_Cell_Name = new List<string>();
        public List<int> Copy_Cell_Height = new List<int>();
        public int Copy_xIndex = 0;
        public int Copy_yIndex = 0;

        //[ Color & Display ]//
        public System.Drawing.Color toolBackColor = new System.Drawing.Color();
        public Color Grid_BackColor = new System.Drawing.Color();
        public Color Grid_LineColor = new System.Drawing.Color();
        public Color Grid_PointColor = new System.Drawing.Color();
        public Color Grid_TextColor = new System.Drawing.Color();
        public Color Grid_SymbolColor = new System.Drawing.Color();
        public Color GridSelectColor = new System.Drawing.Color();
        public Color Grid_HeaderTextColor = new System.Drawing.Color();
        public Color ToolBox_BackColor = new System.Drawing.Color();
        public Color ToolBox_FontColor = new System.Drawing.Color();
        public Color Header_Color = new System.Drawing.Color();
        public Color GridCursorColor = new System.Drawing.Color();
        public Color TextBoxColor = new System.Drawing.Color();
        public Color TextBoxFontColor = new System.Drawing.Color();
        /// <summary>
        /// The same font family name is stored in iFont. The toolbox tree later uses it at 10 pt
        /// bold, and sFn at 10 pt.
        /// </summary>
        public Font HeaderFont = new Font("나눔고딕", 12);
        string iFont = "나눔고딕";

        public SizeF StringSize = new SizeF();
        public MetroFramework.Controls.MetroScrollBar vScrollBar1 = new MetroFramework.Controls.MetroScrollBar();
        public MetroFramework.Controls.MetroScrollBar xScroll = new MetroFramework.Controls.MetroScrollBar();

        //[ Variable - Ladder ] //
        public int[] Bit = new int[] { 1, 2, 4, 8, 16, 32, 64, 128 };
        public List<int> DDR = new List<int>();
        public List<String> Address = new List<String>();
        public List<int> Pin = new List<int>();
        public List<int> Port = new List<int>();

        //monitor
        public TreeView TV_ToolBox = new TreeView();
        public bool IsMonitor = false;
        public Color MT_Color = new System.Drawing.Color();

        public string MtType = "Signd";
        /// <summary>
        /// Prefix written before hexadecimal values in base#digits form, so 16#FF reads as 255.
        /// </summary>
        public string HexHeader = "16#";

        //[ Ladder Tool Box ] //
        public List<String> sFnList = new List<string>();

        public TextBox sFn = new TextBox();
        
        /// <summary>
        /// Rijndael cipher with 128-bit blocks, CBC chaining and PKCS7 padding. The constructor
        /// overwrites its Key and IV.
        /// </summary>
        private readonly RijndaelManaged _rManaged = new RijndaelManaged
        {
            KeySize = 256,
            BlockSize = 128,
            Mode = CipherMode.CBC,
            Padding = PaddingMode.PKCS7
        };

        private readonly UTF8Encoding _utf8Encoder = new UTF8Encoding();

        // shift key등으로 편집 추가 수정
        private bool ShiftPress = false;
        private bool CtrlPress = false;
        private bool MoveDown = false;
        private bool MoveUp = false;
        private bool MoveLeft = false;
        private bool MoveRight = false;

        private int ShiftX = 0;
        private int ShiftY = 0;
        private int DragX = 0;
        private int DragY = 0;

        /// <summary>
        /// No interval is set here, so it keeps the WinForms Timer default of 100 ms. Its Tick
        /// event is hooked in the constructor.
        /// </summary>
        System.Windows.Forms.Timer MoveTick = new System.Windows.Forms.Timer();

        List<int> CopyX = new List<int>();
        List<int> CopyY = new List<int>();
        List<String> CopyState = new List<string>();
        List<String> CopyName = new List<string>();
        List<String> CopySymbol = new List<string>();
        List<bool> CopyIsUse = new List<bool>();
        List<int> CopyHeight = new List<int>();
        public List<int> Select_x = new List<int>();
        public List<int> Select_y = new List<int>();
        public List<int> Fx = new List<int>();
        public List<int> Fy = new List<int>();

        /// <summary>
        /// Read once when the form object is created. The values are screen coordinates of the
        /// mouse cursor, not client coordinates.
        /// </summary>
        int Finder_xPoint = Cursor.Position.X;
        int Finder_yPoint = Cursor.Position.Y;

        public bool IsDownloading = false;

        // monitor
        public System.Windows.Forms.Timer MT_Tick = new System.Windows.Forms.Timer();
        public List<int> MT_Tx = new List<int>();
        public List<byte> MT_Rx = new List<byte>();
        /// <summary>
        /// Ten rows of 4096 bytes each. 4096 is the same figure as the default MaxRam.
        /// </summary>
        public byte[,] MT_Point = new byte[10, 4096];

        List<int> Tx_Adr = new List<int>();
        List<int> Tx_Len = new List<int>();

        byte[] RxData = new byte[10];
        int nTxCount = 0;

        // monitor_end

        List<byte> DT_Type = new List<byte>();
        List<byte> DT_Byte = new List<byte>();
        List<byte> DT_Len = new List<byte>();

        //Printer
        private PrintDocument pd = new PrintDocument();
        private PageSettings PageSetting = new PageSettings();
        private PrinterSettings PrinterSetting = new PrinterSettings();

        int PrintLineCnt = 0;

        /// <summary>
        /// Designer container field. It stays null unless designer code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region constructor

        /// <summary>
        /// Takes the project folder and file name to save to. Field and designer setup must finish
        /// before the later steps, because they read designer controls such as statusStrip1 and the
        /// menu items.
        /// </summary>
        public Form1(String SaveDir, String SaveName)
        {
            SaveFileDir = SaveDir;
            SaveFileName = SaveName;

            // Key and IV are both MD5 hashes of one UTF-8 string. Each hash is 16 bytes, which is
            // the length the 128-bit block size needs for the IV.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            _rManaged.Key = md5.ComputeHash(_utf8Encoder.GetBytes("ENCRYPTION_PASSPHRASE_PLACEHOLDER"));
            _rManaged.IV = md5.ComputeHash(_utf8Encoder.GetBytes("ENCRYPTION_PASSPHRASE_PLACEHOLDER"));

            // InitializeComponent creates the designer controls used below. Any code that touches
            // menus or statusStrip1 must stay after this call.
            InitializeComponent();
            Controls.Add(LostFocus);
            
            // Add vertival Scrollbar
            vScrollBar1.Location = new Point(ClientSize.Width - vScrollBar1.Width, Grid_Head_Number + Grid_Zero_y + 1);
            vScrollBar1.Size = new Size(15, Grid_Default_Height * Grid_y_Count);
            vScrollBar1.Value = 0;
            vScrollBar1.Maximum = 0;
            vScrollBar1.LargeChange = 1;
            vScrollBar1.SmallChange = 1;
            vScrollBar1.Style = MetroFramework.MetroColorStyle.Teal;
            vScrollBar1.Theme = MetroFramework.MetroThemeStyle.Dark;
            vScrollBar1.UseCustomBackColor = true;
            vScrollBar1.BackColor = Color.Black;
            Controls.Add(vScrollBar1);
            vScrollBar1.ValueChanged += new MetroFramework.Controls.MetroScrollBar.ScrollValueChangedDelegate(this.VScrollBar1_ValueChanged);
            
            // Add Horizental Scrollbar
            xScroll.Value = 0;
            // xScroll is configured here and its GotFocus is hooked, but this constructor does not
            // add it to Controls.
            xScroll.LargeChange = 2;
            xScroll.SmallChange = 1;
            xScroll.Style = MetroFramework.MetroColorStyle.Teal;
            xScroll.Theme = MetroFramework.MetroThemeStyle.Dark;
            xScroll.UseCustomBackColor = true;
            xScroll.BackColor = Color.Black;
            xScroll.Orientation = MetroFramework.Controls.MetroScrollOrientation.Horizontal;
                        
            StringHeight = new Bitmap(1200, 1000);

            this.MouseWheel += new MouseEventHandler(Form1_MouseWheel);

            MT_Tick.Tick += MT_Tick_Tick;
            // 100 ms interval. Starting the timer is left to other code.
            MT_Tick.Interval = 100;

            // Every per-cell array has the same shape, [Grid_Last_Number + 20, Grid_x_Max + 2],
            // which is [1019, 27] by default. One [row, column] pair therefore indexes all of
            // them. Grid_Height_arr holds one height per row.
            Grid_Height_BF = new int[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_State = new string[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_Comp = new string[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_Comp1 = new string[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_Comp2 = new string[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_Name = new string[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_Symbol = new string[Grid_Last_Number + 20, Grid_x_Max + 2];
            Grid_Height_arr = new int[Grid_Last_Number + 20];
            MT_State = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
            IsUse = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
            SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
            // Click_Cell_y and Click_Cell_x are both 0 here, so the first selected cell is the
            // top-left one.
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            if (Grid_x_Count > Grid_x_Max) Grid_x_Count = Grid_x_Max;

            // Ladder Init
            for (int i = 0; i < Grid_Last_Number + 20; i++)
            {
                for (int j = 0; j < Grid_x_Max + 2; j++)
                {
                    Grid_State[i, j] = "";
                    Grid_Name[i, j] = "";
                    Grid_Symbol[i, j] = "";
                    Grid_Comp[i, j] = "";
                    Grid_Comp1[i, j] = "";
                    Grid_Comp2[i, j] = "";

                    IsUse[i, j] = true;
                }
            }

            //height init
            int tmp = 0;
            for (int i = 0; i < Grid_Last_Number + 20; i++)
            {
                Grid_Height_arr[i] = Grid_Default_Height;
            }

            for (int i = 0; i < Grid_y_Count; i++)
            {
                tmp = tmp + Grid_Height_arr[Grid_Head_Number + i];
            }

            // Add Ladder Tool Box

            TreeNode nd1 = new TreeNode("-| |- [F2]", 1, 1) { Name = "NO" };
            TreeNode nd2 = new TreeNode("-|/|- [F3]", 1, 1) { Name = "NC" };
            TreeNode nd3 = new TreeNode("ㅡㅡㅡ [F5]", 1, 1) { Name = "xLine" };
            TreeNode nd4 = new TreeNode("| [F6]", 1, 1) { Name = "yLine" };
            TreeNode nd5 = new TreeNode("-(S) [F7]", 2, 2) { Name = "SCoil" };
            TreeNode nd6 = new TreeNode("-(R) [F8]", 2, 2) { Name = "RCoil" };
            TreeNode nd7 = new TreeNode("-( ) [F9]", 2, 2) { Name = "Coil" };
            TreeNode nd8 = new TreeNode("-|NOT|- [F10]", 1, 1) { Name = "Not" };
            TreeNode nd9 = new TreeNode("-|P|- [F11]", 1, 1) { Name = "PositiveP" };
            TreeNode nd10 = new TreeNode("-|N|- [F12]", 1, 1) { Name = "NegativeP" };
            TreeNode tn = new TreeNode("Bit", new TreeNode[] { nd1, nd2, nd5, nd6, nd7, nd8, nd9, nd10 });

            TreeNode nd21 = new TreeNode("== : EQUAL") { Name = "EQUAL_I" };
            TreeNode nd22 = new TreeNode("!= : NOT EQUAL") { Name = "NEQUAL_I" };
            TreeNode nd23 = new TreeNode("> : HIGHER") { Name = "HIGHER_I" };
            TreeNode nd24 = new TreeNode("< : LOWER") { Name = "LOWER_I" };
            TreeNode nd25 = new TreeNode(">= : HIGHER OR SAME") { Name = "SHIGHER_I" };
            TreeNode nd26 = new TreeNode("<= : LOWER OR SAME") { Name = "SLOWER_I" };
            TreeNode ndt1 = new TreeNode("Compare", new TreeNode[] { nd21, nd22, nd23, nd24, nd25, nd26 });

            TreeNode nd31 = new TreeNode("H2D: Hex To Dec") { Name = "HEX_DEC" };
            TreeNode nd32 = new TreeNode("D2H : Dec To Hex") { Name = "DEC_HEX" };
            TreeNode nd33 = new TreeNode("INV : One's Complement") { Name = "INV_I" };
            TreeNode nd34 = new TreeNode("NEG : Two's Complement") { Name = "NEG_I" };
            TreeNode ndt2 = new TreeNode("Conversion", new TreeNode[] { nd31, nd32, nd33, nd34 });

            // ADD_I is stored in a field, while the other nodes are locals. That field keeps the
            // node reachable after the constructor returns.
            ADD_I = new TreeNode("ADD : ADD Integer") { Name = "ADD_I" };
            TreeNode ADD_D = new TreeNode("SUB : SUB Integer") { Name = "SUB_I" };
            TreeNode ADD_Mul = new TreeNode("MUL : MUL Integer") { Name = "MUL_I" };
            TreeNode ADD_Div = new TreeNode("DIV : DIV Integer") { Name = "DIV_I" };
            TreeNode ndt3 = new TreeNode("MATH", new TreeNode[] { ADD_I, ADD_D, ADD_Mul, ADD_Div });

            TreeNode nd41 = new TreeNode("CTU : Up Counter") { Name = "CTU" };
            TreeNode nd42 = new TreeNode("CTD : Down Counter") { Name = "CTD" };
            TreeNode nd43 = new TreeNode("HCNT : High Counter") { Name = "HCNT" };
            TreeNode nd44 = new TreeNode("HRST : High Count Reset") { Name = "HRST" };
            TreeNode ndt4 = new TreeNode("Counter", new TreeNode[] { nd41, nd42, nd43, nd44 });

            TreeNode nd51 = new TreeNode("TON : On Delay Timer") { Name = "TON" };
            TreeNode nd52 = new TreeNode("TOFF : Off Delay Timer") { Name = "TOF" };
            TreeNode nd53 = new TreeNode("TPL : Pulse Timer") { Name = "TPL" };
            TreeNode nd54 = new TreeNode("TMON : Pulse Extended Timer") { Name = "TPE" };
            TreeNode ndt5 = new TreeNode("Timer", new TreeNode[] { nd51, nd52, nd53, nd54 });

            TreeNode nd61 = new TreeNode("JMP : Jump") { Name = "JMP" };
            TreeNode nd62 = new TreeNode("JMPN : Jump NOT") { Name = "JMPN" };
            TreeNode nd63 = new TreeNode("LABEL") { Name = "LABEL" };
            TreeNode ndt6 = new TreeNode("Logic Control", new TreeNode[] { nd61, nd62, nd63 });

            TreeNode nd71 = new TreeNode("WAND : AND Word") { Name = "WAND" };
            TreeNode nd72 = new TreeNode("WOR : OR Word") { Name = "WOR" };
            TreeNode nd73 = new TreeNode("WXOR : Exclusive OR Word") { Name = "WXOR" };
            TreeNode ndt7 = new TreeNode("Word Logic", new TreeNode[] { nd71, nd72, nd73});

            TreeNode nd81 = new TreeNode("ADC : Analog Input") { Name = "ADC" };
            TreeNode nd82 = new TreeNode("ADC2 : 4~20mA, 1~5V") { Name = "ADC2" };
            TreeNode nd83 = new TreeNode("DAC : Analog Output") { Name = "DAC" };
            TreeNode nd84 = new TreeNode("NTEMP : NTC Temp Read") { Name = "NTEMP" };
            TreeNode nd85 = new TreeNode("PWM") { Name = "PWM" };
            TreeNode nd86 = new TreeNode("FPWM : Frequncy PWM") { Name = "FPWM" };
            TreeNode nd87 = new TreeNode("NPWM : Numberable PWM") { Name = "NPWM" };
            TreeNode nd88 = new TreeNode("POF : PWMOFF") { Name = "POF" };
            TreeNode ndt8 = new TreeNode("Analog", new TreeNode[] { nd81, nd82, nd83, nd84, nd85, nd86, nd87, nd88 });

            TreeNode nd101 = new TreeNode("MOVE") { Name = "MOVE" };
            TreeNode ndt10 = new TreeNode("MOVE", new TreeNode[] { nd101});

            // The displayed text says MCS, but the Name, which is what autocomplete offers, is
            // MCR< or MCR>.
            TreeNode nd111 = new TreeNode("MCS : MCS Start") { Name = "MCR<" };
            TreeNode nd112 = new TreeNode("MCSCLR : MCS Stop") { Name = "MCR>" };
            TreeNode ndt11 = new TreeNode("Program Control", new TreeNode[] { nd111, nd112 });

            TreeNode nd121 = new TreeNode("SHL : Shift Left") { Name = "SHL" };
            TreeNode nd122 = new TreeNode("SHR : Shift Right") { Name = "SHR" };
            TreeNode ndt12 = new TreeNode("Shift and Rotate", new TreeNode[] { nd121, nd122 });

            TreeNode nd131 = new TreeNode("PUT") { Name = "PUT" };
            TreeNode nd132 = new TreeNode("GET") { Name = "GET" };
            TreeNode nd133 = new TreeNode("PUTLEN") { Name = "PUT_LEN" };
            TreeNode nd134 = new TreeNode("GETLEN") { Name = "GET_LEN" };
            TreeNode ndt13 = new TreeNode("Serialport", new TreeNode[] { nd131, nd132, nd133, nd134});

            TreeNode nd151 = new TreeNode("ISTA : I2C Start") { Name = "I2C_STA" };
            TreeNode nd152 = new TreeNode("ISTP : I2C Stop") { Name = "I2C_STP" };
            TreeNode nd153 = new TreeNode("IWR : I2C Write") { Name = "I2C_WR" };
            TreeNode nd154 = new TreeNode("IRD : I2C Read") { Name = "I2C_RD" };
            TreeNode nd155 = new TreeNode("ISR : I2C Status Read") { Name = "I2C_SR" };
            TreeNode ndt15 = new TreeNode("I2C", new TreeNode[] { nd151, nd152, nd153, nd154, nd155});

            TreeNode nd161 = new TreeNode("D3231_WR : RTC Write") { Name = "DS3231_WR" };
            TreeNode nd162 = new TreeNode("DS3231_RD : RTC Read") { Name = "DS3231_RD" };
            TreeNode ndt16 = new TreeNode("DS3231(RTC)", new TreeNode[] { nd161, nd162 });

            TreeNode nd171 = new TreeNode("CINI : Initialize") { Name = "CINI" };
            TreeNode nd172 = new TreeNode("CLOC : X,Y Location") { Name = "CLOC" };
            TreeNode nd173 = new TreeNode("CSTR : Print String") { Name = "CSTR" };
            TreeNode nd174 = new TreeNode("CINT : Print Integer") { Name = "CINT" };
            TreeNode nd175 = new TreeNode("CHEX : Print Hexa") { Name = "CHEX" };
            TreeNode nd176 = new TreeNode("CCLS : Clear Display") { Name = "CCLS" };
            TreeNode nd177 = new TreeNode("CCON : Cursor On") { Name = "CCON" };
            TreeNode nd178 = new TreeNode("CCOF : Cursor Off") { Name = "CCOF" };
            TreeNode nd179 = new TreeNode("CLON : Light On") { Name = "CLON" };
            TreeNode nd180 = new TreeNode("CLOF : Light Off") { Name = "CLOF" };
            TreeNode nd181 = new TreeNode("CPUT : Character PUT") { Name = "CPUT" };
            TreeNode nd182 = new TreeNode("CGET : Character GET") { Name = "CGET" };
            TreeNode ndt17 = new TreeNode("Character LCD", new TreeNode[] { nd171, nd172, nd173, nd174, nd175, nd176, nd177, nd178, nd179, nd180, nd181, nd182 });

            TreeNode nd191 = new TreeNode("FINI : Initialize") { Name = "FINI" };
            TreeNode nd192 = new TreeNode("FINT : Print Integer") { Name = "FINT" };
            TreeNode nd193 = new TreeNode("FDATA : Print DATA") { Name = "FDATA" };
            TreeNode ndt19 = new TreeNode("FND (7SEGMENT)", new TreeNode[] { nd191, nd192, nd193 });

            // These groups sit one level below a top-level group, so their items are grandchildren
            // of the tree root. The collecting loop below handles that depth.
            TreeNode ndtz = new TreeNode("Library", new TreeNode[] { ndt16, ndt17, ndt19 });

            TreeNode nd200 = new TreeNode("END") { Name = "END" };
            // The order given here is the order in which groups appear in the tree and in which
            // names enter sFnList.
            TV_ToolBox.Nodes.AddRange(new TreeNode[] { tn, ndt1, ndt2, ndt3, ndt4, ndt5, ndt6, ndt11, ndt7, ndt8, ndt10, ndt12, ndt13, ndt15, ndtz, nd200 });
            TV_ToolBox.Location = new Point(0, Grid_Zero_y);
            // Width is 300 - 40 - 20 = 240 px. Height is the client height minus the status strip
            // minus 200 px.
            TV_ToolBox.Size = new System.Drawing.Size(Grid_Zero_x - Grid_Head_Width - 20, ClientSize.Height - (statusStrip1.Height +  200)); ;

            TV_ToolBox.HideSelection = false;
            // The tree takes ToolBox_BackColor and ToolBox_FontColor here, before Option_Load
            // runs. sFn takes TextBoxColor and TextBoxFontColor after it.
            TV_ToolBox.BackColor = ToolBox_BackColor;
            TV_ToolBox.ForeColor = ToolBox_FontColor;
            this.Controls.Add(TV_ToolBox);
            TV_ToolBox.NodeMouseDoubleClick += TV_ToolBox_NodeMouseDoubleClick;

            // Walks two levels below each top-level node and adds leaf Names only. A child with
            // children adds its children instead of itself. Top-level nodes are never added, so
            // END, which has no children, contributes nothing. For example, "Bit" adds its 8
            // contact and coil names, and "Library" adds each RTC, LCD and FND item.
            for (int i = 0; i < TV_ToolBox.Nodes.Count; i++)
            {
                for (int j = 0; j < TV_ToolBox.Nodes[i].Nodes.Count; j++)
                {
                    if (TV_ToolBox.Nodes[i].Nodes[j].Nodes.Count > 0)
                    {
                        for (int k = 0; k < TV_ToolBox.Nodes[i].Nodes[j].Nodes.Count; k++)
                            sFnList.Add(TV_ToolBox.Nodes[i].Nodes[j].Nodes[k].Name);
                    }
                    else sFnList.Add(TV_ToolBox.Nodes[i].Nodes[j].Name);
                }
            }
            // The source is filled before sFn's AutoCompleteMode and AutoCompleteSource are set
            // further down.
            sFn.AutoCompleteCustomSource.AddRange(sFnList.ToArray());

            // Recent Open ToolStripItem
            ToolStripSeparator divider = new ExtendedToolStripSeparator();
            fileToolStripMenuItem.DropDownItems.Add(divider);

            RecentOpen1 = new ToolStripMenuItem();
            RecentOpen1.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            RecentOpen1.ForeColor = System.Drawing.Color.White;
            RecentOpen1.Size = new System.Drawing.Size(254, 22);
            RecentOpen1.Text = (string) null;
            fileToolStripMenuItem.DropDownItems.Add(RecentOpen1);
            RecentOpen1.Click += new System.EventHandler(this.RecentOpen1_Click);

            RecentOpen2 = new ToolStripMenuItem();
            RecentOpen2.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            RecentOpen2.ForeColor = System.Drawing.Color.White;
            RecentOpen2.Size = new System.Drawing.Size(254, 22);
            RecentOpen2.Text = (string) null;
            fileToolStripMenuItem.DropDownItems.Add(RecentOpen2);
            RecentOpen2.Click += new System.EventHandler(this.RecentOpen2_Click);

            RecentOpen3 = new ToolStripMenuItem();
            RecentOpen3.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            RecentOpen3.ForeColor = System.Drawing.Color.White;
            RecentOpen3.Size = new System.Drawing.Size(254, 22);
            RecentOpen3.Text = (string) null;
            fileToolStripMenuItem.DropDownItems.Add(RecentOpen3);
            RecentOpen3.Click += new System.EventHandler(this.RecentOpen3_Click);

            RecentOpen4 = new ToolStripMenuItem();
            RecentOpen4.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            RecentOpen4.ForeColor = System.Drawing.Color.White;
            RecentOpen4.Size = new System.Drawing.Size(254, 22);
            RecentOpen4.Text = (string) null;
            fileToolStripMenuItem.DropDownItems.Add(RecentOpen4);
            RecentOpen4.Click += new System.EventHandler(this.RecentOpen4_Click);

            RecentOpen5 = new ToolStripMenuItem();
            RecentOpen5.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            RecentOpen5.ForeColor = System.Drawing.Color.White;
            RecentOpen5.Size = new System.Drawing.Size(254, 22);
            RecentOpen5.Text = (string) null;
            fileToolStripMenuItem.DropDownItems.Add(RecentOpen5);
            RecentOpen5.Click += new System.EventHandler(this.RecentOpen5_Click);

            // Load Option, then show the menus in the loaded language.
            Option_Load();
            Lanuage_Changed();
            // The tree font is set after the language is applied.
            TV_ToolBox.Font = new System.Drawing.Font(iFont, 10F,System.Drawing.FontStyle.Bold);
            statusStrip1.BackColor = Color.FromArgb(17, 17, 17);
            
            // Auto Complete TextBox
            sFn.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            sFn.AutoCompleteSource = AutoCompleteSource.CustomSource;
            sFn.BackColor = TextBoxColor;
            sFn.ForeColor = TextBoxFontColor;
            sFn.Font = new System.Drawing.Font("나눔고딕", 10);
            sFn.Visible = false;
            sFn.LostFocus += new System.EventHandler(this.SFn_LostFocus);
            Controls.Add(sFn);

            // Keyboard Control
            LostFocus.KeyUp += new System.Windows.Forms.KeyEventHandler(LostFocus_KeyUp);
            LostFocus.LostFocus += new EventHandler(LostFocus_LostFocus);
            LostFocus.GotFocus += new EventHandler(LostFocus_GotFocus);
            xScroll.GotFocus += new System.EventHandler(xScroll_GotFocus);
            vScrollBar1.GotFocus += new System.EventHandler(vScrollBar1_GotFocus);
            MoveTick.Tick += new System.EventHandler(this.MoveTick_Tick);

            SHChangeNotify(0x08000000, 0, IntPtr.Zero, IntPtr.Zero);

            // Grid bitmap screen
            GridBox = Graphics.FromImage(new System.Drawing.Bitmap(Grid_Width, 300));

            // Ladder Tool
            toolBackColor = System.Drawing.Color.FromArgb(25, 24, 27);
            menuStrip1.BackColor = toolBackColor;
            toolStrip1.BackColor = toolBackColor;

            // This local is named BackColor, so it hides the form's BackColor property for the
            // rest of the constructor. The assignments below paint menu items black and leave the
            // form's own color unchanged.
            System.Drawing.Color BackColor = new System.Drawing.Color();
            BackColor = System.Drawing.Color.Black;

            새프로젝트.BackColor = BackColor;
            프로젝트열기ToolStripMenuItem1.BackColor = BackColor;
            프로젝트저장ToolStripMenuItem.BackColor = BackColor;
            다른이름으로저장ToolStripMenuItem.BackColor = BackColor;

            프린트ToolStripMenuItem.BackColor = BackColor;
            프린터설정ToolStripMenuItem.BackColor = BackColor;
            인쇄미리보기ToolStripMenuItem.BackColor = BackColor;

            실행취소ToolStripMenuItem.BackColor = BackColor;
            재실행ToolStripMenuItem.BackColor = BackColor;
            잘라내기ToolStripMenuItem.BackColor = BackColor;
            복사CToolStripMenuItem.BackColor = BackColor;
            붙여넣기ToolStripMenuItem.BackColor = BackColor;
            삭제DToolStripMenuItem.BackColor = BackColor;

            라인삭제ToolStripMenuItem.BackColor = BackColor;
            라인삽입ToolStripMenuItem.BackColor = BackColor;
            셀삽입IToolStripMenuItem.BackColor = BackColor;
            셀삭제ToolStripMenuItem.BackColor = BackColor;

            문자열검색ToolStripMenuItem.BackColor = BackColor;//

            DownLoad_Tool.BackColor = BackColor;
            펌웨어다운로드ToolStripMenuItem.BackColor = BackColor;
            펌웨어버전ToolStrip.BackColor = BackColor;
            모니터링ToolStripMenuItem.BackColor = BackColor;

            Use_Data_Menu.BackColor = BackColor;
            DataTable_Menu.BackColor = BackColor;
            메모리용량ToolStripMenuItem.BackColor = BackColor;
            다운로드포트PToolStripMenuItem.BackColor = BackColor;
            lanuageToolStripMenuItem.BackColor = BackColor;
            Korean_Click.BackColor = BackColor;
            English_Click.BackColor = BackColor;
            Menu_Option.BackColor = BackColor;
            데이터메모리ToolStripMenuItem1.BackColor = BackColor;
            RamClear_StripMenu.BackColor = BackColor;
            심볼테이블ToolStripMenuItem.BackColor = BackColor;
            iOToolStripMenuItem.BackColor = BackColor;

            // Menu Bar : Help
            telvaRia정보AToolStripMenuItem.BackColor = BackColor;
            HomepageToolStripMenuItem.BackColor = BackColor;
            Manual1ToolStripMenuItem.BackColor = BackColor;
            하드웨어사용설명서ToolStripMenuItem.BackColor = BackColor;

            

            // Overflow buttons and their drop-down get the same black and white scheme as the
            // menus.
            menuStrip1.OverflowButton.BackColor = System.Drawing.Color.Black;
            menuStrip1.OverflowButton.ForeColor = System.Drawing.Color.White;

            toolStrip1.OverflowButton.BackColor = System.Drawing.Color.Black;
            toolStrip1.OverflowButton.ForeColor = System.Drawing.Color.White;
            toolStrip1.OverflowButton.DropDown.BackColor = System.Drawing.Color.Black;
            toolStrip1.OverflowButton.DropDown.ForeColor = System.Drawing.Color.White;

            // ToolStripManager.Renderer is application-wide. It affects every tool strip whose
            // RenderMode is ManagerRenderMode, which is the default.
            ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());
            // These are set again after Option_Load, so any value loaded for them is replaced with
            // 1.
            TypeData = 1; // decimal
            NewIO = 1;
            // The list of valid names follows the addressing the program runs in.
            Ram_Data_Initial();
        }
        #endregion //constructor end
    }   
}
