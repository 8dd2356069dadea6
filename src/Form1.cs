/*
 * Holds the field state of a Metro-styled main form. It keeps references to other parts of the
 * program, such as the finder, RAM, data table, device, about and input-box objects, and each of
 * these starts as null. It also keeps strings for menu and message text, integer addresses and
 * lengths, two-dimensional grid arrays with their GDI+ drawing objects, and the menu, toolbar and
 * status strip controls. Because the class is partial, these fields are the state its other parts
 * read and write. It also imports the shell function SHChangeNotify so managed code can call it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Media;
using MetroFramework;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Win32;
using System.Drawing.Text;

namespace TelvaRia
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
        #region Form1 Class for OverLap Checking
        /// <summary>
        /// Holds a reference to a Form1 instance. Nothing assigns it here, so it stays null until
        /// other code sets it, and any code that dereferences it must check for null first.
        /// </summary>
        public Form1 Main;
        Download Dn_Class;
        #region Serial Device Connect Class
        /// <summary>
        /// Public and explicitly null, so code outside this class can tell whether a Finder exists
        /// by comparing this field with null before it creates or reuses one.
        /// </summary>
        public Finder Finder_Form=null;
        #endregion

        #region Ram and Ram Clear
        /// <summary>
        /// Both references start null. Code that shows these objects should test for null before it
        /// builds a new instance, or it may create a second one.
        /// </summary>
        Ram fRam = null;
        RamClear Ramclear = null;
        #endregion
        #region Rerfence Data Table
        /// <summary>
        /// Stays null until a Data_Table is assigned, so any access before that throws a
        /// NullReferenceException.
        /// </summary>
        Data_Table DT = null;
        #endregion

        #region device name class
        public sDevice sDeviceForm = null;
        #endregion
        #region About telvaria 
        public AboutStudio fAboutStudio = null;
        #endregion
        #region inputbox class
        /// <summary>
        /// Public, with the three integers below, so other classes can set or read how the input
        /// box is used. The integers default to 0 until written.
        /// </summary>
        public inputBox inputBox = null;
        public int inputBoxType;
        public int inputBoxY;
        public int inputBoxX;
        #endregion

        #region Non_Use variable
        ///////////////////////////////////////////////////////////////////////
        public string SaveFileDir;
        public string SaveFileName;
        private ToolStripMenuItem RecentOpen1;
        private ToolStripMenuItem RecentOpen2;
        private ToolStripMenuItem RecentOpen3;
        private ToolStripMenuItem RecentOpen4;
        private ToolStripMenuItem RecentOpen5;
        /// <summary>
        /// Starts at 0xff (255), the largest byte value, where every other numeric field here
        /// starts at 0.
        /// </summary>
        byte Data_Adr = (byte)0xff;
        public string S1Port;
        public int S1Port_Baudrate;
        public int S2Port_Baudrate;
        public int S3Port_Baudrate;
        public int S1Port_DataBit;
        public int S2Port_DataBit;
        public int S3Port_DataBit;
        /// <summary>
        /// Fields of these System.IO.Ports enum types default to StopBits.None and Parity.None, the
        /// zero value of each enum. A SerialPort rejects StopBits.None with an
        /// ArgumentOutOfRangeException, so a real value must be stored before these fields are
        /// given to a port.
        /// </summary>
        public StopBits S1Port_StopBit;
        public StopBits S2Port_StopBit;
        public StopBits S3Port_StopBit;
        public Parity S1Port_Parity;
        public Parity S2Port_Parity;
        public Parity S3Port_Parity;
        #endregion
        #endregion

        #region Declare Language variables

        /// <summary>
        /// A compile-time constant, so it is implicitly static and shared by every instance rather
        /// than stored per form.
        /// </summary>
        const int MAXSIZE = 1024;

        /// <summary>
        /// Display strings are null until assigned, not empty. Code that concatenates or measures
        /// them before they are loaded must allow for null.
        /// </summary>
        public string CPU_Name;
        public string DeviceName;
        public string OutRange;
        public string NotFound;
        public string Finder_Form_Name;
        public string Option_Form_Name;
        public string MsgIsOpen;
        public string MsgAccessFail;
        public string MsgCommunicationFail;
        public string MsgFail;
        public string MsgLadderFail;
        public string MsgConnectFail;
        public string MsgTcpSendFail;
        public string MsgTcpReceiveFail;
        public string Version;

        /// <summary>
        /// These private address and length fields all start at 0. Code that indexes memory with
        /// them gets address 0 until they are filled in.
        /// </summary>
        int SYSP_Adr;
        int SYSF_Adr;
        int SYS_Adr;
        int RX0_Adr;
        int TX0_Adr;
        int RX1_Adr;
        int TX1_Adr;
        int RX2_Adr;
        int TX2_Adr;
        int RX3_Adr;
        int TX3_Adr;
        int D_Adr;
        int M_Adr;
        int C_Adr;
        int T_Adr;
        int P_Adr;
        int ADC_Adr;
        int UserBitMemAdr;
        int UserWordMemAdr;
        int UserDwordMemAdr;
        int UserBitMemLen;
        int UserWordMemLen;
        int UserDwordMemLen;

        /// <summary>
        /// Unlike the private address fields above, this one is public, so other classes can read
        /// or change it directly.
        /// </summary>
        public int System_Adr;


        public string Project_Menu_Name;
        public string New_Project_Name;
        public string Open_Project_Name;
        public string Save_Project_Name;
        public string DSave_Project_Name;
        public string Print_Name;
        public string PrintPageSetting_Name;
        public string PrintPreView_Name;


        public string Edit_Menu_Name;
        public string Undo_Name;
        public string Redo_Name;
        public string Cut_Name;
        public string Copy_Name;
        public string Paste_Name;
        public string Delete_Name;
        public string Line_Del_Name;
        public string Line_Ins_Name;
        public string Cell_Ins_Name;
        public string Cell_Del_Name;

        public string Search_Menu_Name;
        public string Search_Text_Name;

        public string Run_Menu_Name;
        public string Download_Name;
        public string FirmwareDown_Name;
        public string FirmwareVer_Name;
        public string Monitoring_Name;

        public string UseData_Name;
        public string DataTable_Name;
        public string ProgramMem_Name;

        public string Setting_Menu_Name;
        public string Dn_Port_Name;
        public string Option_Name;
        public string DataMem_Name;
        public string DataMemIni_Name;
        public string Symbol_Name;
        public string Device_Name;

        public string HelpMenuName;
        public string StudioVerName;

        public string RangeOut_Msg;
        #endregion
        #region Declare Commom variables
        ///////////////////////////// Common Declare //////////////////////////////

        public bool[,] SelectCell;
        /// <summary>
        /// Every array field here is null until it is allocated, and its dimensions are fixed when
        /// it is created. Indexing past those bounds throws IndexOutOfRangeException. The
        /// two-dimensional arrays are indexed as [row, column] or [column, row], whichever order
        /// the allocation uses.
        /// </summary>
        public int[] Grid_Height_arr;
        public int[,] Grid_Height_BF;
        public string[,] Grid_State;
        public string[,] Grid_Comp;
        public string[,] Grid_Comp1;
        public string[,] Grid_Comp2;

        public string Byte_Name0;
        public string Byte_Name1;
        public string Byte_Name2;
        public string Byte_Name3;
        public string Load_CMD;
        public string nBit;   //  2 or 3
        public string nByte;  // area is 16 = 4 or 32 = 8 
        /// <summary>
        /// Value-type fields such as this one, IsNum, VarNum and Num default to 0 or false when the
        /// form is constructed.
        /// </summary>
        public int nWord;
        public bool IsNum;
        public int VarNum;  // Data(D) Number or Soft Relay(M) Number When don't exist  0
        public string IsType;
        public int Num;

        public string[,] Grid_Name;
        public string[,] Grid_Symbol;
        public bool[,] MT_State;
        public bool[,] IsUse;
        public int[,] Push;
        /// <summary>
        /// Fonts, brushes, bitmaps and Graphics objects wrap unmanaged GDI+ resources and implement
        /// IDisposable. Dispose an old instance before a field is overwritten, or its handle stays
        /// held until finalization.
        /// </summary>
        public System.Drawing.Font Header_Font;
        public System.Drawing.Font Grid_Font;
        private System.Drawing.SolidBrush SB;
        public System.Drawing.Bitmap Grid;
        public System.Drawing.Bitmap Map_Out;
        private System.Drawing.Bitmap StringHeight;
        public System.Drawing.Bitmap ToolBox;
        /// <summary>
        /// A Graphics object draws onto the image it was created from. It must be disposed and
        /// recreated whenever that bitmap is replaced.
        /// </summary>
        private System.Drawing.Graphics GridBox;
        public bool IsTrue;
        public TreeNode NO;
        public TreeNode ADD_I;

        public string FND_CLK;
        public string FND_DIO;

        /// <summary>
        /// Stores the IAsyncResult from an asynchronous Begin-style call, which lets other code
        /// poll its IsCompleted flag or wait on its AsyncWaitHandle.
        /// </summary>
        private IAsyncResult SyncRes;
        private PORT Communication_Form = null;
        #endregion

        #region Form
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// directly. A long handler will stall the form.
        /// </summary>
        private System.Windows.Forms.Timer Tm1;
        /// <summary>
        /// Both counters start at 0 and are private to this class.
        /// </summary>
        private int Tm1_Cnt;
        private int Cnt;
        #endregion
        #region Components
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 새프로젝트;
        private System.Windows.Forms.ToolStripMenuItem 프로젝트열기ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 프로젝트저장ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 다른이름으로저장ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 편집ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 실행취소ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 재실행ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 잘라내기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 복사CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 삭제DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 라인삭제ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 라인삽입ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 붙여넣기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 검색ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 문자열검색ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 실행RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 설정SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 다운로드포트PToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton NewFileBtn;
        private System.Windows.Forms.ToolStripButton OpenBtn;
        private System.Windows.Forms.ToolStripButton FileSaveBtn;
        private System.Windows.Forms.ToolStripButton PrintBtn;
        private System.Windows.Forms.ToolStripButton DownBtn;
        private System.Windows.Forms.ToolStripMenuItem lanuageToolStripMenuItem;
        private ToolStripMenuItem English_Click;
        private ToolStripMenuItem Korean_Click;
        private ToolStripMenuItem Menu_Option;
        private ToolStripMenuItem 심볼테이블ToolStripMenuItem;
        private ToolStripMenuItem 셀삽입IToolStripMenuItem;
        private ToolStripMenuItem 셀삭제ToolStripMenuItem;
        private ToolStripMenuItem RamClear_StripMenu;
        private ToolStripMenuItem 데이터메모리ToolStripMenuItem1;
        private ToolStripMenuItem iOToolStripMenuItem;
        private ToolStripMenuItem 프린트ToolStripMenuItem;
        private ToolStripMenuItem 프린터설정ToolStripMenuItem;
        private ToolStripMenuItem 인쇄미리보기ToolStripMenuItem;
        private StatusStrip statusStrip1;
        /// <summary>
        /// The progress bar and status label are public, so code outside the form can report
        /// progress. Calls from a worker thread must be marshalled to the UI thread with Invoke or
        /// BeginInvoke.
        /// </summary>
        public ToolStripProgressBar PB;
        public ToolStripStatusLabel DnText;
        private ToolStripButton FileSaveAsBtn;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton LineDeleteBtn;
        private ToolStripButton LineInsertBtn;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton TextSearchBtn;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton UsdDataBtn;
        private ToolStripButton DeviceSelBtn;
        private ToolStripButton SymbolBtn;
        private ToolStripButton SetupBtn;
        private ToolStripButton ComPortBtn;
        private ToolStripMenuItem 도움말HToolStripMenuItem;
        private ToolStripButton F2_Btn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton F3_Btn;
        private ToolStripButton F5_Btn;
        private ToolStripButton F6_Btn;
        private ToolStripButton SetBtn;
        private ToolStripButton ResetBtn;
        private ToolStripButton F9_Btn;
        private ToolStripButton F10_Btn;
        private ToolStripButton F11_Btn;
        private ToolStripButton F12_Btn;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton Monitoring_Btn;
        private ToolStripStatusLabel filename;
        private ToolStripMenuItem DownLoad_Tool;
        private ToolStripMenuItem 펌웨어다운로드ToolStripMenuItem;
        private ToolStripMenuItem 펌웨어버전ToolStrip;
        private ToolStripMenuItem 모니터링ToolStripMenuItem;
        private ToolStripMenuItem Use_Data_Menu;
        private ToolStripMenuItem DataTable_Menu;
        private ToolStripMenuItem 메모리용량ToolStripMenuItem;
        private ToolStripMenuItem telvaRia정보AToolStripMenuItem;
        private ToolStripMenuItem HomepageToolStripMenuItem;
        private ToolStripMenuItem Manual1ToolStripMenuItem;
        private ToolStripMenuItem 하드웨어사용설명서ToolStripMenuItem;
        /// <summary>
        /// Public, so other classes can reach the toolbar's items.
        /// </summary>
        public ToolStrip toolStrip1;
        #endregion

        /// <summary>
        /// Declares SHChangeNotify from shell32.dll for platform invoke. SetLastError = true makes
        /// the runtime save the thread's last Win32 error after the call, which
        /// Marshal.GetLastWin32Error can then read. The nint parameters are pointer-sized, so the
        /// same signature works in both 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHChangeNotify", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, nint dwItem1, nint dwItem2);

    }
}
