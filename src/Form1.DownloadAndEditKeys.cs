/*
 * Runs the Download menu command and the language, option and toolbar handlers that edit the
 * ladder grid. The download path starts in 다운로드ToolStripMenuItem_Click. It opens a TCP socket or a
 * serial port, sends a version request and compares the six-byte reply with FirmwareVer. On a
 * match it calls Download, which compiles, runs the assembler through cmd and starts
 * Dn_Class.Upload on a new thread. Most edit handlers follow one pattern on Grid_State at the
 * cursor (Click_Cell_y, Click_Cell_x): refuse cells containing "[", fill the empty run to the left
 * with "xLine", write the new state between two Undo calls, reset Redo_Cnt and repaint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Diagnostics;
using MetroFramework.Forms;


using MetroFramework;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;
using MetroFramework.Native;

using MetroFramework.Components;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        ///* 다운로드 */
        private void 다운로드ToolStripMenuItem_Click(object sender, EventArgs e)//Download Start
        {
            // The download only goes ahead when IsChangedProgram(false) returns true; otherwise
            // the handler returns before any port or socket is opened.
            if (!IsChangedProgram(false)) return; 
            
            // No download is started while IsMonitor is set.
            if (IsMonitor) return;

            //변수   
            if (CPU_Name == "MP200") sDSEG = 512;
          
            // The trailing separator is needed because later code joins AsmFileDir and AsmFileName
            // by plain string concatenation.
            AsmFileDir = Path.Combine(Application.StartupPath, "MPS") + Path.DirectorySeparatorChar;
            // AsmFileName is the assembler input here; Download later checks for and deletes names
            // derived from it ("Transpose.$$").
            AsmFileName = "Transpose.$$$";


            /////////////#1 PLC 접속 확인///////////////////
            byte[] FirmwareBuffer;

            #region 이더넷선택
            // The connection step and the version exchange below both branch on DnMethod; any
            // value other than "Ethernet" takes the serial path.
            if (DnMethod == "Ethernet")
            {
                try
                {
                    // A new socket is created on every download and kept in the Client field for
                    // the version exchange below.
                    Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

                    // Int32.Parse throws on a non-numeric IpPort; the catch below turns that into
                    // the TCP/IP settings message.
                    IAsyncResult iResult = Client.BeginConnect(new IPEndPoint(IpAdr, Int32.Parse(IpPort)), null, null);

                    // The connect attempt is given one second; if it has not completed by then,
                    // the user is told the address cannot be reached and the download stops.
                    if (iResult.AsyncWaitHandle.WaitOne(1000))
                    {
                        Client.EndConnect(iResult);
                    }
                    else
                    {
                        MessageBox.Show(IpAdr + "에 접속할 수 없습니다.",
                         ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("TCP/IP 설정에 문제가 발생하였습니다.",
                    ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            #endregion
            else
            {
                try
                {
                    // A fresh SerialPort is built from the DnPort_* settings; if Open fails (port
                    // missing or already in use) the catch reports the port name and stops.
                    _serialPort = new SerialPort();
                    _serialPort.PortName = DNPort;
                    _serialPort.BaudRate = DnPort_BaudRate;
                    _serialPort.Parity = DnPort_Parity;
                    _serialPort.DataBits = DnPort_DataBit;
                    _serialPort.StopBits = DnPort_StopBit;
                    _serialPort.DtrEnable = false;
                    // With a 1000 ms ReadTimeout, each single-byte Read below throws a
                    // TimeoutException if the PLC is silent, which lands in the serial catch
                    // block.
                    _serialPort.ReadTimeout = 1000;
                    _serialPort.Open();
                }
                catch
                {
                    MessageBox.Show(DNPort + " 포트를 엑세스할 수 없습니다",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The expected reply is six bytes: 0x05, 0x56, three version bytes, then 0x04.
            FirmwareBuffer = new byte[6];
            #region 이더넷선택

            if (DnMethod == "Ethernet")
            {
                try
                {
                    // The request frame is 0x05, then ASCII "VER", then 0x04.
                    byte[] buffer = new byte[5] { 0x5,     //응답코드
                                           0x56,    //"V"      
                                           0x45,    //"E"   
                                           0x52,    //"R"  
                                           0x4     //응답종료코드
                            };
                    // The send is given one second; a timeout is turned into an exception so both
                    // failure kinds show the same message.
                    IAsyncResult iResult = Client.BeginSend(buffer, 0, 5, SocketFlags.None, null, null);
                    if (!iResult.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))
                    {
                        throw new TimeoutException();
                    }
                }
                catch
                {
                    MessageBox.Show("이더넷 접속에 실패하였습니다.",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // The reply is received into FirmwareBuffer with a one-second limit, like the
                    // send above.
                    IAsyncResult iResult = Client.BeginReceive(FirmwareBuffer, 0, 6, SocketFlags.None, null, null);

                    // The reply frame and firmware version are checked after this receive, as on
                    // the serial path.
                    if (!iResult.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))
                    {
                        throw new TimeoutException();
                    }
                }
                catch
                {
                    MessageBox.Show("데이터 수신에 실패하였습니다.",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The frame is accepted only if byte 0 is 0x05, byte 1 is 0x56 and byte 5 is 0x04;
                // bytes 2 to 4 are the version and are not checked here.
                if (FirmwareBuffer[0] != 0x5 || FirmwareBuffer[1] != 0x56 || FirmwareBuffer[5] != 4)
                {
                    MessageBox.Show("데이터 수신에 실패하였습니다.",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Each version byte is written as a decimal number, e.g. reply {0x05, 0x56, 0x01,
                // 0x00, 0x07, 0x04} gives "1.0.7", which must equal FirmwareVer exactly.
                Version = FirmwareBuffer[2] + "." + FirmwareBuffer[3] + "." + FirmwareBuffer[4];
                // On the Ethernet path a version mismatch only shows a message; no firmware upload
                // is offered there.
                if (FirmwareVer != Version)
                {
                    MessageBox.Show("펌웨어 버전이 다릅니다. 펌웨어를 먼저 업그레이드 해야 합니다.",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            #endregion
            else
            {
                try
                { //응답프로토콜은 0x5+ FirmwareVersion + 0x4       
                    // The same request frame is sent as on the Ethernet path.
                    _serialPort.Write(new byte[] { 0x5, 0x56, 0x45, 0x52, 0x4 }, 0, 5);
                    // The six bytes are read one at a time; each call waits up to ReadTimeout.
                    _serialPort.Read(FirmwareBuffer, 0, 1);
                    _serialPort.Read(FirmwareBuffer, 1, 1);
                    _serialPort.Read(FirmwareBuffer, 2, 1);
                    _serialPort.Read(FirmwareBuffer, 3, 1);
                    _serialPort.Read(FirmwareBuffer, 4, 1);
                    _serialPort.Read(FirmwareBuffer, 5, 1);
                }
                catch
                {
                    MessageBox.Show("데이터 수신을 위한 시간이 초과되었습니다.",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // DnMethod is not "Ethernet" in this branch, so the port is closed only when
                    // the value is exactly "Serial".
                    if (DnMethod == "Serial") _serialPort.Close();
                    return;
                }
                // The same frame checks as on the Ethernet path decide whether the version bytes
                // are used.
                if (FirmwareBuffer[0] == 0x5 && FirmwareBuffer[1] == 0x56 && FirmwareBuffer[5] == 4)
                {
                    Version = FirmwareBuffer[2] + "." + FirmwareBuffer[3] + "." + FirmwareBuffer[4];
                    if (FirmwareVer != Version) //펌웨어버전이 소프트웨어버전과 다르면--> 펌웨어업로드
                    {
                        // Answering Yes switches the input file to a firmware image under the
                        // Firmware folder; answering No closes the port and stops.
                        if (MessageBox.Show("펌웨어 버전이 다릅니다. 펌웨어를 먼저 업그레이드 해야 합니다.",
                        ToolName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            //펌웨어일경우                            
                            AsmFileDir = Application.StartupPath + @"\Firmware\";
                            // The firmware file name joins a CPU prefix with FirmwareVer, e.g.
                            // CPU_Name "MP100" and FirmwareVer "1.0.7" give "MPSF1.0.7.mpf".
                            if (CPU_Name == "MP100") AsmFileName = "MPSF" + FirmwareVer + ".mpf";
                            else if (CPU_Name == "MP200") AsmFileName = "MPINOF" + FirmwareVer + ".mpf";
                            // A missing firmware image stops the upgrade before Download is
                            // called, and the serial port is closed.
                            if (!File.Exists(AsmFileDir + AsmFileName))
                            {
                                MessageBox.Show("펌웨어 파일이 존재하지 않습니다.",
                                 ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                _serialPort.Close();
                                return;
                            }
                            // Download(true) skips compiling and assembling and goes straight to
                            // starting the upload with IsFirware set, using the port left open
                            // here.
                            Download(true); //펌웨어업로드
                             // Returning here keeps the firmware upgrade from falling through to
                             // the normal program download below.
                             return;
                        }
                        else
                        {
                            if (DnMethod == "Serial") _serialPort.Close();
                            return;
                        }
                    }

                }
                else
                {
                    MessageBox.Show("데이터 수신에 실패하였습니다.",
                     ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (DnMethod == "Serial") _serialPort.Close();
                    return;
                }
            }

            // Reached when the reported firmware version matches.
            Download(false); //펌웨어업로드아닐때..프로그램 일반 다운로드
        }

        /// <summary>
        /// Download either sends a firmware image (IsFirmware true) or compiles the ladder program
        /// and assembles it into "Transpose.$$" first. The transfer itself runs on a separate
        /// thread started from this method. Any ArgumentException thrown by the assembler checks is
        /// shown to the user; the serial port is closed and the output files are removed.
        /// </summary>
        public void Download(bool IsFirmware)
        {
            // Monitoring is switched off on both this form and DT before downloading, and the
            // serial port is closed; if Close throws, the MsgIsOpen message is shown and nothing
            // is downloaded.
            if (IsMonitor || DT.IsMonitor)
            {
                try
                {
                    IsMonitor = false;
                    DT.IsMonitor = false;
                    _serialPort.Close();
                }
                catch
                {
                    MessageBox.Show(DNPort + MsgIsOpen, ToolName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Compile runs only for a program download; a firmware image needs no compile.
            if (!IsFirmware)  //펌웨어가 아닐때 컴파일하기
            {
                // When Compile fails, SelectCell is rebuilt so the clicked cell and the cells that
                // Fn_Add lists in Fy and Fx are highlighted for the user.
                if (!Compile())
                {
                    Select_y.Clear();
                    Select_x.Clear();
                    Fx.Clear();
                    Fy.Clear();
                    // SelectCell is reallocated with 20 spare rows and 2 spare columns beyond the
                    // grid size, which matches the other places that rebuild it.
                    SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                    SelectCell[Click_Cell_y, Click_Cell_x] = true;
                    Select_y.Add(Click_Cell_y);
                    Select_x.Add(Click_Cell_x);
                    Fn_Add();

                    // Each pair Fy[i], Fx[i] is marked selected; the lists are cleared again
                    // afterwards so they do not carry into the next selection.
                    for (int i = 0; i < Fx.Count; i++)
                    {
                        SelectCell[Fy[i], Fx[i]] = true;
                    }

                    Select_y.Clear();
                    Select_x.Clear();
                    Fx.Clear();
                    Fy.Clear();
                    Invalidate();
                    // _serialPort may still be null if no serial download has ever opened a port,
                    // hence the null check.
                    if (_serialPort != null) _serialPort.Close();
                    return;
                }
            }

            // A new Download object is created for each run and given this form; IsFirware tells
            // it which kind of transfer to perform.
            Dn_Class = new Download(this);
            Dn_Class.IsFirware = IsFirmware;
            // PB is made visible and DnText shows a status message before the assembler runs.
            PB.Visible = true;
            DnText.Text = "컴파일 중입니다.";

            try
            {
                if (!IsFirmware)
                {
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    Process process = new Process();
                    processInfo.FileName = "CMD";//Comand Promt실행(C:\TelvaRia V3\Transpose.dll TestFile.mps -fI -m map.map -o Transpose.$$)
                    processInfo.WorkingDirectory = AsmFileDir;
                    // The -o option names "Transpose.$$", the file whose existence is checked
                    // after the output is parsed.
                    processInfo.Arguments = @"/c Transpose.dll " + AsmFileName + " -fI -m map.map -o Transpose.$$";//CMD 셀 창에 나타나는 구성
                    processInfo.WindowStyle = ProcessWindowStyle.Normal;
                    processInfo.CreateNoWindow = true;// 처리창 안 보이게..실행할 파일의 정보를 설정한다

                    processInfo.RedirectStandardOutput = true;// 실행하고 나온 결과를 반환하는 Output을 Process로 전달한다. true = 전달 /출력결과값을 프로세스에 넘김
                    processInfo.UseShellExecute = false;//프로세스를 실행할 때 Shell을 사용하는데 ShellExecute = false 이면 Process 안에서 실행, CreateNoWindow = true 이면 새창을 띄우지 않는다(Default)

                    process.EnableRaisingEvents = false;//Process에 대한 이벤트 처리 여부이다
                    process.StartInfo = processInfo;//프로세스를 호출하여 실행하고 반환된 결과에 대한 프로세스 객체이다
                    process.Start();
                    // The output is read to the end before WaitForExit, so a large assembler
                    // listing cannot fill the pipe while the process is waited on.
                    StringReader output = new StringReader(process.StandardOutput.ReadToEnd());
                    process.WaitForExit();

                    // The assembler listing is scanned line by line; running out of lines before
                    // "Assembly complete, 0 errors" is treated as a failure.
                    while (true)
                    {   //process.StandardOutput.ReadLine() -StandardOutput스트림을 읽는다                      
                        var str = output.ReadLine();
                        // The test for "Errors" is case-sensitive, so the success line "Assembly
                        // complete, 0 errors" (lower case) does not trigger it.
                        if ((str == null) || (str.Contains("Errors")))
                            throw new ArgumentException("컴파일러에 문제가 발생하였습니다. CODE:01");
                        // A segment line containing "OVER" means that segment did not fit, e.g. a
                        // "[.cseg]" line with "OVER" raises the program-size message; a segment
                        // line without "OVER" is skipped.
                        if (str.Contains("[.cseg]"))
                        {
                            if (str.Contains("OVER"))
                                throw new ArgumentException("프로그램 용량이 초과되었습니다.");
                        }
                        else if (str.Contains("[.dseg]"))
                        {
                            if (str.Contains("OVER"))
                                throw new ArgumentException("데이터 용량이 초과되었습니다.");
                        }
                        else if (str.Contains("[.eseg]"))
                        {
                            if (str.Contains("OVER"))
                                throw new ArgumentException("EEPROM 용량이 초과되었습니다.");
                        }

                        else if (str.StartsWith("Assembly complete, 0 errors")) break;
                    }

                    process.WaitForExit();
                    // Replacing "$$$" with "$$" turns "Transpose.$$$" into "Transpose.$$", the
                    // output named by -o; if that file is absent, the assembly is treated as
                    // failed.
                    if (!File.Exists(AsmFileDir + AsmFileName.Replace("$$$", "$$")))
                        throw new ArgumentException("컴파일러에 문제가 발생하였습니다. CODE:02");
                


                }

                // IsDownloading is set and cleared around the thread start, so it is true only
                // while the thread is being launched, not during the transfer.
                IsDownloading = true;
                // Upload runs on a separate thread so the UI stays responsive during the
                // transfer.
                ThreadStart t = new ThreadStart(Dn_Class.Upload);
                // T.Start returns at once; exceptions thrown inside Upload on that thread do not
                // reach the catch below.
                Thread T = new Thread(t);
                T.Start();
                IsDownloading = false;
            }
            
            catch (Exception m)
            {
                // On failure the status text returns to "None", PB is hidden and the assembler
                // input and output files are removed.
                if (_serialPort != null) _serialPort.Close();
                DnText.Text = "None";
                PB.Visible = false;

                //기존에 파일 존재하면 지워줌, 다운로드 후 파일을 계속 가지고 있었음,,, 지우고 확인
                if (File.Exists(AsmFileDir + AsmFileName))
                    File.Delete(AsmFileDir + AsmFileName);
                // Removing the last character turns "Transpose.$$$" into "Transpose.$$", the
                // assembler output file.
                if (File.Exists(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1)))
                    File.Delete(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1));

                // The message shown is the text of the thrown exception, e.g. the capacity or
                // CODE:01/CODE:02 messages above.
                MessageBox.Show(m.Message, ToolName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);

            }



        }//download 

        /// <summary>
        /// Sets Korean as the UI language: exactly one language menu item stays checked, the UI
        /// text is refreshed, then the choice is saved with Option_Save(2).
        /// </summary>
        private void Korean_Click_Click(object sender, EventArgs e)
        {
            Language = "Korean";
            Korean_Click.Checked = true;
            English_Click.Checked = false;
            Lanuage_Changed();
            Option_Save(2);
        }

        /// <summary>
        /// Mirror of Korean_Click_Click for English; the same Option_Save(2) call persists the
        /// choice.
        /// </summary>
        private void English_Click_Click(object sender, EventArgs e)
        {
            Language = "English";
            Korean_Click.Checked = false;
            English_Click.Checked = true;
            Lanuage_Changed();
            Option_Save(2);
        }

        /* 옵션 */
        private void Menu_Option_Click(object sender, EventArgs e)
        {
            // A new Setting window is created on each click and filled with the current grid
            // colours, sizes, fonts and language before it is shown.
            Setting Form = new Setting(this);
            Form.BackColor = Color.Black;

            Form.Set_GridSelectColor = GridSelectColor;
            Form.Set_GridCursorColor = GridCursorColor;

            Form.Set_Grid_Default_Height = Grid_Default_Height;
            Form.Set_Grid_Width = Grid_Width;
            Form.Set_Grid_x_Count = Grid_x_Count;

            Form.Set_Grid_BackColor = Grid_BackColor;
            Form.Set_Grid_HeaderTextColor = Grid_HeaderTextColor;
            Form.Set_Grid_LineColor = Grid_LineColor;
            Form.Set_Grid_PointColor = Grid_PointColor;
            Form.Set_Grid_TextColor = Grid_TextColor;
            Form.Set_Grid_SymbolColor = Grid_SymbolColor;

            Form.Set_MT_Color = MT_Color;

            Form.Set_ToolBox_BackColor = ToolBox_BackColor;
            Form.Set_ToolBox_FontColor = ToolBox_FontColor;

            Form.InputTextBoxColor = TextBoxColor;
            Form.InputTextBoxFontColor = TextBoxFontColor;


            Form.Set_Grid_Font = Grid_Font;
            Form.Set_Header_Font = Header_Font;

            Form.Set_Language = Language;
            Form.Text = Option_Form_Name;
            // Show opens the window without blocking, so this handler returns while the settings
            // window stays open.
            Form.Show();

        }


        /* 설정          */
        private void Setting_Ok_Btn_Click(object sender, EventArgs e)
        {

        }



        //F2 a접점 : 명령어 단축키
        private void F2_Btn_Click(object sender, EventArgs e)
        {
            // A cell whose state contains "[" belongs to a function block and cannot be replaced
            // by a contact.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))// 명령어입력 버튼을 눌렀을때
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }  //펑션은 수정할수 없습니다.

            // Link_Cnt counts the cursor cell plus the empty cells directly to its left, e.g.
            // cursor at x=3 with cells 2 and 1 empty and cell 0 holding "NO" gives Link_Cnt = 3.
            int Link_Cnt = 1;
            IsChanged = 1;//변경여부      //현재 위치에서 왼쪽으로 길이 만큼
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                // The scan also stops at a column where the row above contains "yLine", so the
                // horizontal fill does not run past a vertical link coming down into this row.
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;// 맨처음이 아니고 윗줄의 수직선이 비어 있지 않으면
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break; // 왼쪽으로 이전값이 ""이 아니면 break : 그동안 없었던 셀의 수  
            }//Link_Cnt : 셀의 수만 체크한 변수    

            // Undo is called with the same span before and after the change, so the cells from
            // Click_Cell_x - Link_Cnt + 1 to Click_Cell_x are handed over both before and after
            // the edit.
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환
            // The empty cells found by the scan become horizontal wire, joining the new contact to
            // whatever lies further left.
            for (int Nx = 1; Nx < Link_Cnt; Nx++) //현재셀 지정 : 현재값 : Grid_State[Click_Cell_y, Click_Cell_x] 
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine"; //빈문자열을 xLine으로 변경   

            // A "yLine" suffix on the cell is kept by appending it to the contact name, so the
            // vertical link at this cell survives the edit.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine")) //입력받은 셀을 확장한셀이라고 가정.
                Grid_State[Click_Cell_y, Click_Cell_x] = "NOyLine";
            else Grid_State[Click_Cell_y, Click_Cell_x] = "NO";
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);
            //실제 선택된 셀 초기화
            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            // A new edit sets Redo_Cnt to 0, and IsInvalidata is set before Invalidate requests a
            // repaint.
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        //F3 b접점 : 명령어 단축키
        private void F3_Btn_Click(object sender, EventArgs e)
        {
            // Same steps as F2_Btn_Click, but writes a normally closed contact ("NC" or
            // "NCyLine").
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same leftward scan as in F2_Btn_Click: empty cells up to a filled cell or a vertical
            // link above are counted.
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";

            // As in F2_Btn_Click, a "yLine" suffix on the target cell is preserved.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine")) //입력받은 셀을 확장한셀이라고 가정.
                Grid_State[Click_Cell_y, Click_Cell_x] = "NCyLine";
            else Grid_State[Click_Cell_y, Click_Cell_x] = "NC";

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        //F5 가로 라인 연장  : 명령어 단축키
        private void F5_Btn_Click(object sender, EventArgs e)
        {
            // Besides function cells, cells starting with "FnLine" are also refused here.
            if ((Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
                || (Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("FnLine")))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }
            // Line edits pass 3 as the first Undo argument, where the contact and coil handlers
            // pass 1.
            Undo(3, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";

            // The cell becomes plain horizontal wire (keeping any "yLine") and its Grid_Name is
            // cleared.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine"))  //입력받은 셀을 확장한셀이라고 
            {
                Grid_State[Click_Cell_y, Click_Cell_x] = "xLineyLine";
                Grid_Name[Click_Cell_y, Click_Cell_x] = "";
            }
            else
            {
                Grid_State[Click_Cell_y, Click_Cell_x] = "xLine";
                Grid_Name[Click_Cell_y, Click_Cell_x] = "";
            }
            Undo(3, Click_Cell_x, Click_Cell_y, Link_Cnt);

            // After drawing a wire the cursor moves one column right, unless it is already in the
            // last column.
            if (Click_Cell_x < Grid_x_Count - 1)
            {
                Click_Cell_x++;//입력시 커서 이동
                // The view scrolls one step when the column after the new cursor would end past
                // the client width, e.g. Grid_Zero_x 0, Grid_Head_Width 40, Grid_Width 60, cursor
                // moved to x=6: 40 + 60*8 = 520 > 500 with a 500-pixel client, so xScroll goes up
                // by one.
                if (Grid_Zero_x + Grid_Head_Width + Grid_Width * (Click_Cell_x + 2) > ClientSize.Width)
                {
                    if (xScroll.Value < xScroll.Maximum) xScroll.Value += 1;
                }

                SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                SelectCell[Click_Cell_y, Click_Cell_x] = true;
            }
            // IsUse is set on the cursor position after the move, or on the same cell when the
            // cursor was already in the last column.
            IsUse[Click_Cell_y, Click_Cell_x] = true;
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        //F6 세로 라인 추가 : 명령어 단축키 
        private void F6_Btn_Click(object sender, EventArgs e)
        {
            // The last column is refused first because the checks below read Grid_State at
            // Click_Cell_x + 1.
            if (Click_Cell_x == Grid_x_Count - 1) return;
            // The vertical line is refused on a function head, on a function line that continues
            // to the right, on any other "[" cell, directly before a non-"[Fn]" function block and
            // after an output cell ("Coil", "Set" or "Reset").
            if (Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("[Fn]"))
            {
                MessageBox.Show("펑션 위에 삽입 할 수  없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (Grid_State[Click_Cell_y, Click_Cell_x].StartsWith("FnLine") &&
                        Grid_State[Click_Cell_y, Click_Cell_x + 1].StartsWith("FnLine"))
            {
                MessageBox.Show("펑션 위에 삽입 할 수  없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            else if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))//펑션블럭이면 
            {
                MessageBox.Show("펑션블럭 위에 삽입 할 수  없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if ((Grid_State[Click_Cell_y, Click_Cell_x + 1].Contains("[")) &&
            !Grid_State[Click_Cell_y, Click_Cell_x + 1].StartsWith("[Fn]"))
            {
                MessageBox.Show("펑션블럭 바로앞에 삽입 할 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if ((Grid_State[Click_Cell_y, Click_Cell_x] == "Coil") || (Grid_State[Click_Cell_y, Click_Cell_x] == "Set") ||
                        (Grid_State[Click_Cell_y, Click_Cell_x] == "Reset"))//출력접점이면 
            {
                MessageBox.Show("출력접점 뒤에 세로라인을 삽입 할 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            IsChanged = 1;
            int Link_Cnt = 1;
            Undo(1, Click_Cell_x, Click_Cell_y, 1);
            // The "yLine" suffix is toggled: a cell that has it loses it, and any other cell gets
            // it added.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine"))
                Grid_State[Click_Cell_y, Click_Cell_x] = Grid_State[Click_Cell_y, Click_Cell_x].Replace("yLine", "");
            else Grid_State[Click_Cell_y, Click_Cell_x] = Grid_State[Click_Cell_y, Click_Cell_x] + "yLine";

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);


            // After the toggle the cursor moves one row down unless it is on Grid_Last_Number.
            if (Click_Cell_y < Grid_Last_Number)
            {
                Click_Cell_y++;//입력시 커서 이동
                // The grid scrolls down one row when the cursor reaches the bottom visible row and
                // there are rows left below; vScrollBar1.Maximum is raised first if needed so
                // Value can be incremented.
                if ((Grid_Head_Number < Grid_Last_Number - Grid_y_Count) && (Grid_Head_Number + Grid_y_Count - 1 == Click_Cell_y))//아랫쪽
                {
                    Grid_Head_Number++;
                    if (vScrollBar1.Maximum < Grid_Head_Number) vScrollBar1.Maximum = Grid_Head_Number;
                    vScrollBar1.Value++;
                }
                SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                SelectCell[Click_Cell_y, Click_Cell_x] = true;
            }
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        //F9 출력 : 명령어 단축키
        private void F9_Btn_Click(object sender, EventArgs e)
        {
            // Same steps as F2_Btn_Click, but writes an output coil.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same leftward empty-cell scan as in F2_Btn_Click.
            int Link_Cnt = 1;
            IsChanged = 1;

            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";

            // The state becomes exactly "Coil", so any "yLine" suffix on the cell is dropped;
            // F6_Btn_Click refuses to add one to a "Coil" cell.
            Grid_State[Click_Cell_y, Click_Cell_x] = "Coil";
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }

        //F10 NOT Coil : 명령어 단축키
        private void F10_Btn_Click(object sender, EventArgs e)
        {
            // Same steps as F2_Btn_Click for a "Not" cell.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same leftward empty-cell scan as in F2_Btn_Click.
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";
            // A "yLine" suffix on the cell is kept as "NotyLine".
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine")) //입력받은 셀을 확장한셀이라고 가정.
                Grid_State[Click_Cell_y, Click_Cell_x] = "NotyLine";
            else Grid_State[Click_Cell_y, Click_Cell_x] = "Not";

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            // Like F5_Btn_Click, the cursor then moves one column right, with the same scroll
            // test.
            if (Click_Cell_x < Grid_x_Count - 1)
            {
                Click_Cell_x++;
                if (Grid_Zero_x + Grid_Head_Width + Grid_Width * (Click_Cell_x + 2) > ClientSize.Width)
                {
                    if (xScroll.Value < xScroll.Maximum) xScroll.Value += 1;
                }
                SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                SelectCell[Click_Cell_y, Click_Cell_x] = true;
            }
            // As in F5_Btn_Click, IsUse is set at the cursor position after any move.
            IsUse[Click_Cell_y, Click_Cell_x] = true;
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        //F11 + Edge : 명령어 단축키
        private void F11_Btn_Click(object sender, EventArgs e)
        {
            // Same steps as F2_Btn_Click for a rising-edge contact.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same leftward empty-cell scan as in F2_Btn_Click.
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환
            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";
            // A "yLine" suffix on the cell is kept as "Positive_EdgeyLine".
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine")) //입력받은 셀을 확장한셀이라고 가정.
                Grid_State[Click_Cell_y, Click_Cell_x] = "Positive_EdgeyLine";
            else Grid_State[Click_Cell_y, Click_Cell_x] = "Positive_Edge";
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        //F12 - Edge : 명령어 단축키
        private void F12_Btn_Click(object sender, EventArgs e)
        {
            // Same steps as F11_Btn_Click, but for a falling-edge contact.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same leftward empty-cell scan as in F2_Btn_Click.
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);//빈문자열로 변환

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";
            // A "yLine" suffix on the cell is kept as "Negative_EdgeyLine".
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("yLine")) //입력받은 셀을 확장한셀이라고 가정.
                Grid_State[Click_Cell_y, Click_Cell_x] = "Negative_EdgeyLine";
            else Grid_State[Click_Cell_y, Click_Cell_x] = "Negative_Edge";

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
        /* SET버튼의 기능 */
        private void SetBtn_Click(object sender, EventArgs e)
        {
            // Same steps as F9_Btn_Click, but writes a "Set" output.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same leftward empty-cell scan as in F2_Btn_Click.
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";

            // Like "Coil", the "Set" state replaces the cell text entirely, so no "yLine" suffix
            // is kept.
            Grid_State[Click_Cell_y, Click_Cell_x] = "Set";

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }

        //아이콘 버튼 : RESET 
        private void ResetBtn_Click(object sender, EventArgs e)
        {
            // Same steps as SetBtn_Click, but writes a "Reset" output.
            if (Grid_State[Click_Cell_y, Click_Cell_x].Contains("["))
            {
                MessageBox.Show("펑션은 덮어 쓸 수 없습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Same leftward empty-cell scan as in F2_Btn_Click.
            int Link_Cnt = 1;
            IsChanged = 1;
            for (int Nx = Click_Cell_x - 1; Nx > -1; Nx--)
            {
                if (Click_Cell_y > 0 && Grid_State[Click_Cell_y - 1, Nx].Contains("yLine")) break;
                if (Grid_State[Click_Cell_y, Nx] == "") Link_Cnt++; else break;
            }
            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            for (int Nx = 1; Nx < Link_Cnt; Nx++)
                Grid_State[Click_Cell_y, Click_Cell_x - Nx] = "xLine";

            // The cell becomes exactly "Reset", dropping any "yLine" suffix, as with "Coil" and
            // "Set".
            Grid_State[Click_Cell_y, Click_Cell_x] = "Reset";            

            Undo(1, Click_Cell_x, Click_Cell_y, Link_Cnt);

            Array.Clear(SelectCell, 0, SelectCell.Length);
            SelectCell[Click_Cell_y, Click_Cell_x] = true;
            Point_Name_Change(Click_Cell_y, Click_Cell_x, "Check");
            Redo_Cnt = 0;
            IsInvalidata = true;
            Invalidate();
        }
    }
}
