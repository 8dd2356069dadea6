/*
 * Polls a device's memory points while monitoring is on, over either a TCP socket or a serial port
 * chosen by DnMethod, and also holds form handlers for resizing, menus, a RAM-clear dialog and a
 * memory-use map. Monitoring_Btn_Click opens the link and starts MT_Tick. Each tick asks for the
 * firmware version through MPVerCk until Version is set, and after that MT_Timer fills MT_Tx with
 * (area, byte, length) triples for the visible grid and the download table. Rx_OK sends the
 * request for the first triple, and replies are gathered into MT_Rx on the form's thread.
 * DataReceived then stores the values in MT_Point, drops that triple and sends the next request.
 * MT_Tx and MT_Rx are the shared state: a tick builds a new round only when both are empty, and
 * otherwise counts toward a timeout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;
using TelvaRia.Properties;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Security.Policy;



//스레드 하고 Tick으로 TCP모니터
namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
#region [MP 모니터링]
        //******************************************************************
        //*      TCP 송수신                                                *
        //******************************************************************
        private void Monitoring_Btn_Click(object sender, EventArgs e)
        {
            // IsMonitor works as a toggle: a click while off starts monitoring, and a click while
            // on stops it.
            if (!IsMonitor)     //모니터링 시작
            {
                try
                {
                    // A false result from CompileCheck(true) marks the clicked cell, plus the
                    // cells Fn_Add gathers into Fx/Fy, in a fresh SelectCell so they show as
                    // selected, and monitoring does not start.
                    if (!CompileCheck(true))//현재셀 컴파일 오류 체크
                    {
                        Select_y.Clear(); Select_x.Clear(); Fx.Clear(); Fy.Clear();
                        // SelectCell is rebuilt with spare rows and columns beyond the grid
                        // extent, which also drops any earlier selection.
                        SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2] ;
                        SelectCell[Click_Cell_y, Click_Cell_x] = true;
                        Select_y.Add(Click_Cell_y); Select_x.Add(Click_Cell_x);         //일단 지금 누른것 넣음
                        Fn_Add();
                        for (int i = 0; i < Fx.Count; i++) SelectCell[Fy[i], Fx[i]] = true;    //지금 선택된거랑 연계된거 선택함.
                        // The temporary lists are emptied again so later selection code starts
                        // from nothing.
                        Select_y.Clear(); Select_x.Clear(); Fx.Clear(); Fy.Clear();
                        return;
                    }

                }
                catch
                {
                    // Any exception from the check aborts the start without changing IsMonitor.
                    MessageBox.Show(MsgFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // When DT.IsMonitor is already set, the download table's monitoring is running the
                // link, so the else branch only changes the flag and icon.
                if (!DT.IsMonitor)  //다운로드 테이블이 열려있지 않았을 경우 TCP시작
                {
                    //모니터링때문에 넣어줌
                    MT_Tx.Clear();
                    // Both queues are emptied so the first tick does not wait on a reply left from
                    // an earlier session.
                    MT_Rx.Clear();

                    if (DnMethod == "Ethernet")
                    {
                        try
                        {
                            //TCP , 원격프로그램 , TELVARIA 와 MP 서버
                            Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);    //IPv4에 TCP 소켓생성 : 기본 3가지
                            // BeginConnect plus a one-second wait on its handle gives the connect
                            // a timeout; the socket stays in Client for every later send and
                            // receive.
                            SyncRes = Client.BeginConnect(new IPEndPoint(IpAdr, int.Parse(IpPort)), null, null);          //연결 IP주소 : Port 엑세스
                            if (SyncRes.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))                             //1초뒤 시간 초과 : timeout
                            {
                                // EndConnect completes the connect and throws if it failed, which
                                // lands in the catch below.
                                Client.EndConnect(SyncRes);     //연결 동기화

                                Monitoring_Btn.Image = Resources.MT_On;
                                IsMonitor = true;

                                // The tick handler is called once directly so the first version
                                // request or poll goes out at once instead of after the first
                                // timer interval.
                                MT_Tick_Tick(MT_Tick, new EventArgs());
                                MT_Tick.Start();                                                        //모니터링 시작
                            }
                            else            //연결실패
                            {
                                MessageBox.Show(MsgConnectFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(MsgConnectFail + "\r\n" + ex.StackTrace, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else if (DnMethod == "Serial")
                    {
                        try
                        {
                            // The serial link uses DNPort at DnPort_BaudRate with 8 data bits, no
                            // parity and one stop bit.
                            _serialPort.PortName = DNPort;
                            _serialPort.BaudRate = DnPort_BaudRate;
                            _serialPort.Parity = Parity.None;
                            _serialPort.DataBits = 8;
                            _serialPort.StopBits = StopBits.One;
                            _serialPort.DtrEnable = false;
                            // The handler is attached before Open; if Open throws, the catch
                            // detaches it so a later attempt does not attach it a second time.
                            _serialPort.DataReceived += _serialPort_DataReceived;
                            _serialPort.Open();

                            // Unlike the Ethernet path, the serial path waits for the first timer
                            // tick to send anything.
                            MT_Tick.Start();
                            Monitoring_Btn.Image = Resources.MT_On;
                            IsMonitor = true;
                        }
                        catch (System.Exception)
                        {
                            _serialPort.DataReceived -= _serialPort_DataReceived;
                            MessageBox.Show(DNPort + MsgAccessFail, "TELVARIA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                }
                else if (DT.IsMonitor)
                {
                    // The shared link is already running, so no connection is made here.
                    Monitoring_Btn.Image = Resources.MT_On;
                    IsMonitor = true;
                }
                else if (DnMethod == "Ethernet")
                {
                    Monitoring_Btn.Image = Resources.MT_On;
                    IsMonitor = true;
                }
            }
            else    //모니터링 끝
            {
                // The flag is cleared first; MT_Tick_Tick also stops the timer on its own once
                // both monitoring flags are false and the queues are empty.
                IsMonitor = false;
                Monitoring_Btn.Image = Resources.MT_Off;

                // The timer and link are shut only when the download table is not monitoring,
                // since both use the same timer and link.
                if (!DT.IsMonitor)  //다운로드 테이블이 열려있지 않았을 경우 TCP끊음
                {
                    MT_Tick.Stop();

                    if (DnMethod== "Ethernet")
                    {
                    }
                    else if (DnMethod == "Serial")
                    {
                        try
                        {
                            // The port is closed only if open, and the DataReceived handler is
                            // detached so the next start attaches exactly one.
                            if (_serialPort.IsOpen) _serialPort.Close();
                            _serialPort.DataReceived -= _serialPort_DataReceived;
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(MsgFail + "\r\n" + ex.StackTrace, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            // Repaint so the grid reflects the new monitoring state.
            Invalidate();
        }
        /// <summary>
        /// Each tick either requests the firmware version while Version is null, or starts a new
        /// polling round through MT_Timer when no request is outstanding.
        /// </summary>
        private void MT_Tick_Tick(object sender, EventArgs e)               //모니터링 때 송수신 읽기
        {
            if (Version != null)
            {
                //응답확인
                if (MT_Tx.Count == 0 && MT_Rx.Count == 0)
                {
                    // Both queues empty means the previous round finished or was dropped, so the
                    // timeout counter restarts.
                    nTxCount = 0;
                    // With both monitoring flags off, the timer stops and the serial port is
                    // closed, ending the poll.
                    if (!IsMonitor && !DT.IsMonitor)
                    {
                        MT_Tick.Stop();
                        _serialPort.Close();
                        return;
                    }
                    MT_Timer();

                }
                else                //응답 대기중
                {
                    // While a reply is awaited, ticks are counted. The tick after nTxCount reaches
                    // 100 clears both queues, so the following tick builds a new round.
                    if (nTxCount < 100) nTxCount++;
                    else                    //타임아웃
                    {
                        MT_Tx.Clear(); MT_Rx.Clear(); nTxCount = 0;
                    }
                }

            }
            else//펌웨어버젼 인식못했을 경우 
            {
                // Version is set only in DataReceived, so this request repeats on every tick until
                // a valid version reply arrives.
                MPVerCk();
            }
        }
        /// <summary>
        /// Sends a fixed version-request frame. Like the point requests, it starts with 0x05 and
        /// ends with 0x04.
        /// </summary>
        public void MPVerCk()
        {
            try
            {
                byte[] TxData = { 0x05, 0x56, 0x45, 0x52, 0x04 };
                if (DnMethod == "Ethernet")
                {
                    // On Ethernet the exchange is synchronous: send and receive each wait up to
                    // one second, and the reply goes straight to DataReceived.
                    SyncRes = Client.BeginSend(TxData, 0, TxData.Length, SocketFlags.None, null, null);
                    if (!SyncRes.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))
                    {
                        MessageBox.Show(MsgTcpSendFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A send timeout toggles monitoring off through the button handler.
                        Monitoring_Btn_Click(Monitoring_Btn, new EventArgs());
                        return;
                    }
                    // MT_Rx is emptied so the reply is parsed from index 0.
                    MT_Rx.Clear();
                    SyncRes = Client.BeginReceive(RxData, 0, RxData.Length, SocketFlags.None, null, null);
                    if (!SyncRes.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))
                    {
                        MessageBox.Show(MsgTcpReceiveFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // All of RxData is appended; for a version reply DataReceived reads bytes 0 to
                    // 5 and then clears MT_Rx.
                    MT_Rx.AddRange(RxData);
                    DataReceived();
                }
                else if (DnMethod == "Serial")
                {
                    // On serial the reply arrives later through _serialPort_DataReceived.
                    _serialPort.Write(TxData, 0, TxData.Length);
                }

            }
            catch (System.Exception ex)
            { MTError(ex); }
        }

        /// <summary>
        /// Shuts down monitoring for both this form and the download table and reports the
        /// exception. It touches the timer and controls, so callers on other threads go through
        /// MTErrorOnForm.
        /// </summary>
        public void MTError(Exception ex)
        {
            MT_Tick.Stop();
            IsMonitor = false;
            DT.IsMonitor = false;
            Monitoring_Btn.Image = Resources.MT_Off;
            DT.Menu_Monitor.Image = Resources.MT_Off;
            if (DnMethod == "Ethernet")
            {
                MessageBox.Show(MsgFail + "\r\n" + ex.Message, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (DnMethod == "Serial")
            {
                try
                {
                    // Closing the port can itself throw; in that case the message names the port
                    // instead.
                    _serialPort.Close();
                    MessageBox.Show(MsgFail + "\r\n" + ex.Message, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    MessageBox.Show(DNPort + MsgAccessFail + "\r\n" + ex.Message, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Hands an error met on a socket or serial-port thread to MTError on the form's thread.
        /// </summary>
        private void MTErrorOnForm(Exception ex)
        {
            // BeginInvoke throws if the form has no window handle, and such failures are ignored
            // here.
            try { BeginInvoke(new Action(() => MTError(ex))); }
            catch (System.Exception) { }
        }
        /// <summary>
        /// Builds one polling round. It compiles the point name of each used cell in the visible
        /// grid window and queues its area, byte address and length, then adds the download table's
        /// points, removes duplicates and sends the first request.
        /// </summary>
        private void MT_Timer()
        {
            try
            {
                // A round is built only when nothing is queued, so rounds never overlap.
                if (MT_Tx.Count == 0)
                {
                    //화면에 표시되는 리스트로 모니터
                    List<int> Tx = new List<int>();
                    // Only the rows on screen, Grid_Head_Number through Grid_Head_Number +
                    // Grid_y_Count - 1, are polled.
                    for (int y = Grid_Head_Number; y < Grid_Head_Number + Grid_y_Count; y++)
                    {
                        for (int x = 0; x < Grid_x_Count; x++)
                        {
                            byte tp = 0;
                            // A cell is skipped when its name is empty or starts with //, when
                            // IsUse is false, or when Grid_State starts with [Fn].
                            if (Grid_Name[y, x] != "" && !Grid_Name[y, x].StartsWith("//") && IsUse[y,x] && !Grid_State[y,x].StartsWith("[Fn]"))
                            {
                                // With no stored compile result, only the cell's own name is
                                // queued, through the block further down.
                                if (Grid_Comp[y, x] == "")//다운로드하지 않은상태에서 모니터링
                                {
                                    // The result of Point_Name_Change with "Compile" is read back
                                    // through Data_Adr, nByte, IsType and IsNum on the lines after
                                    // each call.
                                    Point_Name_Change(y, x, "Compile");
                                }
                                else
                                {
                                    // Otherwise the name is temporarily replaced by Grid_Comp1 and
                                    // then Grid_Comp2, each compiled and queued, and restored from
                                    // ss afterwards, so one cell can queue up to three entries.
                                    string ss = Grid_Name[y, x];
                                    Grid_Name[y, x] = Grid_Comp1[y, x];
                                    Point_Name_Change(y, x, "Compile");
                                    // Entries with IsNum set are not queued.
                                    if (!IsNum)
                                    {
                                        // The read length follows the type: WORD gives 2 bytes,
                                        // DWORD gives 4, and any other type gives 1.
                                        if (IsType == "WORD") tp = 2;
                                        else if (IsType == "DWORD") tp = 4;
                                        else tp = 1;

                                        // The three lists stay index-aligned: Tx holds the area
                                        // code, Tx_Adr the byte offset and Tx_Len the length.
                                        Tx.Add((int)Data_Adr); Tx_Adr.Add(int.Parse(nByte)); Tx_Len.Add((int)tp);
                                    }
                                    Grid_Name[y, x] = Grid_Comp2[y, x];
                                    Point_Name_Change(y, x, "Compile");
                                    if (!IsNum)
                                    {
                                        if (IsType == "WORD") tp = 2;
                                        else if (IsType == "DWORD") tp = 4;
                                        else tp = 1;

                                        Tx.Add((int)Data_Adr); Tx_Adr.Add(int.Parse(nByte)); Tx_Len.Add((int)tp);
                                    }
                                    Grid_Name[y, x] = ss;
                                }
                                // For a cell with a stored compile result, the fields here still
                                // hold the Grid_Comp2 values, and the duplicate entry this adds is
                                // removed by the pass below.
                                if (!IsNum)
                                {
                                    if (IsType == "WORD") tp = 2;
                                    else if (IsType == "DWORD") tp = 4;
                                    else tp = 1;

                                    Tx.Add((int)Data_Adr); Tx_Adr.Add(int.Parse(nByte)); Tx_Len.Add((int)tp);
                                }
                            }
                        }
                    }

                    // Download-table points are added only while the table is not busy, and
                    // entries whose MT_Type is 0 are skipped.
                    if (!DT.TableBusy)
                    {
                        for (int i = 0; i < DT.MT_Type.Count; i++)
                            if (DT.MT_Type[i] == 0)
                            {
                            }
                            else
                            {
                                // Same triple layout as above, taken from the table's parallel
                                // lists.
                                Tx.Add((int)DT.MT_Type[i]); Tx_Adr.Add((int)DT.MT_Byte[i]); Tx_Len.Add((int)DT.MT_Len[i]);
                            }
                    }

                    // Entries with the same area and byte offset are thinned: a later entry is
                    // dropped when an earlier one reads at least as many bytes, and j steps back
                    // after each removal. For example, (3,10,2) followed by (3,10,1) keeps only
                    // (3,10,2), while (3,10,1) followed by (3,10,2) keeps both.
                    for (int i = 0; i < Tx.Count; i++)
                    {
                        for (int j = i + 1; j < Tx.Count; j++)
                        {
                            if (Tx[i] == Tx[j] && Tx_Adr[i] == Tx_Adr[j]) { if (Tx_Len[i] >= Tx_Len[j]) { Tx.RemoveAt(j); Tx_Adr.RemoveAt(j); Tx_Len.RemoveAt(j); j--; } }
                        }
                    }

                    for (int i = 0; i < Tx.Count; i++)
                    {
                        // MT_Tx is flat: every request takes three consecutive ints, so indexes 0,
                        // 1 and 2 always hold the head request.
                        MT_Tx.Add(Tx[i]); MT_Tx.Add(Tx_Adr[i]); MT_Tx.Add(Tx_Len[i]);
                    }
                    // Tx_Adr and Tx_Len are not local, so they are emptied here for the next
                    // round.
                    Tx.Clear(); Tx_Adr.Clear(); Tx_Len.Clear();



                    // Only the first request is sent now; the rest go one at a time as
                    // DataReceived handles each reply.
                    Rx_OK();
                }
            }
            catch (System.Exception ex)
            { MTError(ex); }
        }
        /// <summary>
        /// Sends the request for the head triple of MT_Tx without removing it; DataReceived removes
        /// it once the matching reply is parsed.
        /// </summary>
        private void Rx_OK()                                            //현재버퍼비우고 다음 버퍼 송신
        {
            try
            {
                if (MT_Tx.Count > 0)
                {
                    int LL = 0;
                    // The area code, 0 to 8, picks a base address that the byte offset is added
                    // to; any other code leaves LL at 0.
                    if (MT_Tx[0] == 0) LL = SYSP_Adr + MT_Tx[1];
                    else if (MT_Tx[0] == 1) LL = P_Adr + MT_Tx[1];
                    else if (MT_Tx[0] == 2) LL = M_Adr + MT_Tx[1];
                    else if (MT_Tx[0] == 3) LL = D_Adr + MT_Tx[1];
                    else if (MT_Tx[0] == 4) LL = T_Adr + MT_Tx[1];
                    else if (MT_Tx[0] == 5) LL = C_Adr + MT_Tx[1];
                    else if (MT_Tx[0] == 6) LL = UserBitMemAdr + MT_Tx[1];
                    else if (MT_Tx[0] == 7) LL = UserWordMemAdr + MT_Tx[1];
                    else if (MT_Tx[0] == 8) LL = UserDwordMemAdr + MT_Tx[1];
                    // The address goes low byte first. For example, LL = 0x1234 gives l1 = 0x34
                    // and l2 = 0x12; bits above 16 are lost in the byte casts.
                    byte l1 = (byte)(LL & 0xff);
                    byte l2 = (byte)(LL >> 8);
                    // The frame is 0x05, address low byte, address high byte, length, 0x04.
                    byte[] TxData = { 0x05, l1, l2, (byte)MT_Tx[2], 0x04 };
                    
                    if (DnMethod == "Ethernet")
                    {
                        EhternetMonitorSend(TxData);
                    }
                    else if (DnMethod == "Serial")
                    {
                        // A closed port is reopened here, so a send can bring the serial link
                        // back.
                        if (!_serialPort.IsOpen) _serialPort.Open();
                        _serialPort.Write(TxData, 0, 5);
                    }
                }
            }
            catch (System.Exception)
            {
                // A failed send empties the queue, so the next tick sees an idle state and
                // rebuilds a round.
                MT_Tx.Clear();
            }
        }
        /// <summary>
        /// Sends one request, then starts a worker thread that waits for its reply, so the receive
        /// wait does not run on the form's thread.
        /// </summary>
        private void EhternetMonitorSend(byte[] Tx_Point)
        {
            try
            {
                // The send itself waits up to one second on the calling thread; on timeout,
                // monitoring is toggled off through the button handler.
                SyncRes = Client.BeginSend(Tx_Point, 0, Tx_Point.Length, SocketFlags.None, null, Client);
                if (!SyncRes.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 0, 0, 1000)))   //1초 이점이면 통신에러 현상
                {
                    Monitoring_Btn_Click(Monitoring_Btn, new EventArgs());
                    MessageBox.Show(MsgTcpSendFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                //응답확인
                Thread TcpReceiveThread = new Thread(TcpReceive);      //응답 수신
                // A new thread is created for each request sent.
                TcpReceiveThread.Start();

            }
            catch (System.Exception ex)
            {
                MTError(ex);
            }
        }
        /// <summary>
        /// Starts an asynchronous receive into RxData with TcpReceived as its callback. If it does
        /// not complete within one second, this counts as a receive failure and is handled on the
        /// form's thread.
        /// </summary>
        private void TcpReceive()                                               //TCP받기 시작
        {
            try
            {
                SyncRes = Client.BeginReceive(RxData, 0, RxData.Length, SocketFlags.None, new AsyncCallback(TcpReceived), Client);
                if (!SyncRes.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 0, 0, 1000)))   //1초 이점이면 통신에러 현상
                {
                    // This runs on a worker thread, so the button toggle and message box are sent
                    // to the form with BeginInvoke.
                    BeginInvoke(new Action(() =>
                    {
                        Monitoring_Btn_Click(Monitoring_Btn, new EventArgs());
                        MessageBox.Show(MsgTcpReceiveFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
            }
            catch (System.Exception ex)
            { MTErrorOnForm(ex); }

        }
        /// <summary>
        /// Runs as the receive callback. It copies the received bytes out of the shared RxData and
        /// hands them to the form's thread to be appended to MT_Rx and parsed.
        /// </summary>
        private void TcpReceived(IAsyncResult IAR)                              //게이트에서 받은 값
        {
            try
            {
                Socket socket = (Socket)IAR.AsyncState;
                // EndReceive gives the byte count; a count of 0 adds nothing, and DataReceived
                // keeps waiting for a full frame.
                int nRx = socket.EndReceive(IAR);
                // The bytes are copied before BeginInvoke because RxData is the buffer every
                // BeginReceive here writes into.
                byte[] buf = new byte[nRx];
                for (int i = 0; i < nRx; i++) buf[i] = RxData[i];   //헤더 읽어서 사이즈만큼 끊으면 꽉찼는지 Buffcheck시행

                // MT_Rx is appended and parsed on the form's thread rather than on the callback
                // thread.
                BeginInvoke(new Action(() => { MT_Rx.AddRange(buf); DataReceived(); }));
            }
            catch (System.Exception ex)
            { MTErrorOnForm(ex); }
        }
        /// <summary>
        /// Runs on the serial port's event thread. It reads whatever bytes are waiting, which can
        /// be part of a frame, and appends them on the form's thread.
        /// </summary>
        public void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)      //데이터 수신
        {
            try
            {
                int nRx = _serialPort.BytesToRead;
                byte[] buf = new byte[nRx];
                for (int i = 0; i < nRx; i++) buf[i] = (byte)_serialPort.ReadByte();   //헤더 읽어서 사이즈만큼 끊으면 꽉찼는지 Buffcheck시행
                BeginInvoke(new Action(() => { MT_Rx.AddRange(buf); DataReceived(); }));
            }
            catch (System.Exception ex)
            { MTErrorOnForm(ex); }
        }
        /// <summary>
        /// Parses MT_Rx as one reply frame once enough bytes have arrived; a partial frame stays in
        /// place until later appends complete it.
        /// </summary>
        private void DataReceived()                                         //포인트 값 저장하기
        {
            try
            {
                // Nothing is parsed with fewer than six bytes, so a short frame waits for more
                // data.
                if (MT_Rx.Count >= 6)
                {
                    if (MT_Rx[0] == 0x05)
                    {
                        // When byte 1 is 0x56 the frame is a version reply: bytes 2 to 4 form the
                        // version text, so 1, 2, 3 gives "1.2.3", and byte 5 must be 0x04 or an
                        // exception is thrown.
                        if (MT_Rx[1] == 0x56)                                   //펌웨어 버젼 패킷일 때
                        {
                            if (MT_Rx[5] == 0x04) Version = MT_Rx[2] + "." + MT_Rx[3] + "." + MT_Rx[4];       //펌웨어 버젼
                            else throw new Exception("펌웨어 버젼 확인에 실패하였습니다.");
                            MT_Rx.Clear();
                            // With Version set, a polling round starts at once instead of on the
                            // next tick.
                            MT_Timer();
                        }
                        else if (MT_Rx.Count >= (int)(MT_Rx[1] + 5))                  //데이타 Len 5를 뺀 길이 만큼 ETX수신 받기
                        {
                            // Byte 1 is the data length n, and the frame is n + 5 bytes with 0x04
                            // at index n + 4. For example, n = 2 needs 7 bytes: 0x05, n, address
                            // low, address high, d0, d1, 0x04.
                            if (MT_Rx[MT_Rx[1] + 4] == 0x04)                //5를 뺀 데이터길이 +4 패킷이 ETX일때
                            {
                                // The address is rebuilt low byte first, the same order Rx_OK
                                // sends it in.
                                int AddressValue = (MT_Rx[3] << 8) | MT_Rx[2];
                                // Addresses up to SYS_Adr go to row 0, and only one byte is
                                // stored, and only when the address is not below SYSP_Adr.
                                if (AddressValue <= SYS_Adr)
                                {
                                    if (AddressValue >= SYSP_Adr)
                                        MT_Point[0, AddressValue - SYSP_Adr] = MT_Rx[4];
                                }
                                else if (AddressValue >= D_Adr && AddressValue < D_Adr + D_Len)
                                {
                                    // Each data byte is stored at its offset from the area base,
                                    // and the loop stops at the area length, so a reply running
                                    // past the area end is cut short. For example, AddressValue =
                                    // D_Adr + 10 with n = 4 fills MT_Point[3, 10] through
                                    // MT_Point[3, 13].
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - D_Adr + i < D_Len; i++)
                                        MT_Point[3, AddressValue - D_Adr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= M_Adr && AddressValue < M_Adr + M_Len)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - M_Adr + i < M_Len; i++)
                                        MT_Point[2, AddressValue - M_Adr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= C_Adr && AddressValue < C_Adr + C_Len)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - C_Adr + i < C_Len; i++)
                                        MT_Point[5, AddressValue - C_Adr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= T_Adr && AddressValue < T_Adr + T_Len)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - T_Adr + i < T_Len; i++)
                                        MT_Point[4, AddressValue - T_Adr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= P_Adr && AddressValue < P_Adr + P_Len)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - P_Adr + i < P_Len; i++)
                                        MT_Point[1, AddressValue - P_Adr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= UserBitMemAdr && AddressValue < UserBitMemAdr + UserBitMemLen)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - UserBitMemAdr + i < UserBitMemLen; i++)
                                        MT_Point[6, AddressValue - UserBitMemAdr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= UserWordMemAdr && AddressValue < UserWordMemAdr + UserWordMemLen)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - UserWordMemAdr + i < UserWordMemLen; i++)
                                        MT_Point[7, AddressValue - UserWordMemAdr + i] = MT_Rx[4 + i];
                                }
                                else if (AddressValue >= UserDwordMemAdr && AddressValue < UserDwordMemAdr + UserDwordMemLen)
                                {
                                    for (int i = 0; i < MT_Rx[1] && AddressValue - UserDwordMemAdr + i < UserDwordMemLen; i++)
                                        MT_Point[8, AddressValue - UserDwordMemAdr + i] = MT_Rx[4 + i];
                                }
                                // The reply is consumed whole; any bytes after the frame in MT_Rx
                                // are discarded too.
                                MT_Rx.Clear();                                  //이동할 MT_Rx카운트 지우기
                                // The head triple is the request this reply answers; removing it
                                // exposes the next one.
                                MT_Tx.RemoveRange(0, 3);                        //응답받은 Tx 지우기

                                // Within a round, the next request is sent only after a reply is
                                // parsed; once the queue is empty, the next tick sees an idle
                                // state and builds a new round.
                                if (MT_Tx.Count > 0) Rx_OK(); //읽어서 지웠으니까 다음 TX쏘기 TX가 비어있으면 기다리고 있음 
                                else { MT_Tx.Clear(); }

                                Invalidate();
                                if (DT.IsMonitor)
                                {
                                    // The download table is told to refresh when it is monitoring
                                    // too.
                                    DT.MtValueUpdate();
                                }

                            }
                            else MT_Rx.Clear();
                        }
                    }
                    else
                    {
                        // A first byte other than 0x05 drops both queues, so the tick starts over
                        // with a new round.
                        MessageBox.Show("모니터링 데이타 에러");
                        MT_Rx.Clear();
                        MT_Tx.Clear();
                    }
                }
            }
            catch (System.Exception ex)
            { MTError(ex); }
        }
#endregion

        /// <summary>
        /// Enforces a 100x100 minimum when both sides are too small, shows the horizontal scroll
        /// bar when the grid columns don't fit, and sizes the toolbox to the space left of the
        /// grid.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (ClientSize.Width < 100 && ClientSize.Height < 100)
            {
                Width = 100;
                Height = 100;
            }
            if (Grid_Zero_x + Grid_Width * Grid_x_Count > ClientSize.Width)      //가로 스크롤 필요
            {
                // Value is held within the current Maximum before Maximum is recomputed.
                if (xScroll.Maximum < xScroll.Value) xScroll.Value = xScroll.Maximum;
                // Maximum is the number of columns that don't fit. For example, 30 columns 40 px
                // wide, with Grid_Zero_x 100 and a client width of 900, give 30 - 800/40 = 10.
                xScroll.Maximum = Grid_x_Count - (ClientSize.Width - Grid_Zero_x) / Grid_Width;
                // The Controls.Contains check means the scroll bar is added, and ValueChanged
                // attached, only once.
                if (!Controls.Contains(xScroll))
                {
                    Controls.Add(xScroll);
                    xScroll.ValueChanged += XScroll_ValueChanged;
                }
                xScroll.Visible = true;
            }
            else
            {
                // When all columns fit, scrolling is reset to the first column and the bar is
                // hidden.
                xScroll.Maximum = 0;
                xScroll.Value = 0;
                xScroll.Visible = false;
            }
            TV_ToolBox.Size = new Size(Grid_Zero_x - Grid_Head_Width, ClientSize.Height - Grid_Zero_y - statusStrip1.Height - 2);
            // IsInvalidata is set before each repaint, as XScroll_ValueChanged also does.
            IsInvalidata = true;
            Invalidate();
        }
        /// <summary>
        /// Scrolling sets the same flag as resizing and repaints the grid.
        /// </summary>
        private void XScroll_ValueChanged(object sender, int newValue)
        {
            IsInvalidata = true;
            Invalidate();
        }
        /// <summary>
        /// Opens the port settings form as an owned, non-modal window, copying the download port
        /// and the S1 to S3 serial settings into it.
        /// </summary>
        private void 다운로드포트PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Communication_Form = new PORT();
            Communication_Form.Owner = this;
            Communication_Form.DnPort = DNPort;
            Communication_Form.S1Port_Baudrate = S1Port_Baudrate;
            Communication_Form.S2Port_Baudrate = S2Port_Baudrate;
            Communication_Form.S3Port_Baudrate = S3Port_Baudrate;
            Communication_Form.S1Port_DataBit = S1Port_DataBit;
            Communication_Form.S2Port_DataBit = S2Port_DataBit;
            Communication_Form.S3Port_DataBit = S3Port_DataBit;
            Communication_Form.S1Port_StopBit = S1Port_StopBit;
            Communication_Form.S2Port_StopBit = S2Port_StopBit;
            Communication_Form.S3Port_StopBit = S3Port_StopBit;
            Communication_Form.S1Port_Parity = S1Port_Parity;
            Communication_Form.S2Port_Parity = S2Port_Parity;
            Communication_Form.S3Port_Parity = S3Port_Parity;
            Communication_Form.S1PortMode = S1PortMode;
            Communication_Form.S2PortMode = S2PortMode;
            Communication_Form.S3PortMode = S3PortMode;
            Communication_Form.S1SlaveAdr = S1SlaveAdr;
            Communication_Form.S2SlaveAdr = S2SlaveAdr;
            Communication_Form.S3SlaveAdr = S3SlaveAdr;
            Communication_Form.Show();
        }
        private void 심볼테이블ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Symbol_Table SymbolForm = new Symbol_Table();
            if (SymbolForm.Owner == null) SymbolForm.Owner = this;
            SymbolForm.Show();
        }
        private void DownBtn_Click(object sender, EventArgs e)
        {
            다운로드ToolStripMenuItem_Click(DownLoad_Tool, new EventArgs());
        }
        private void 모니터링ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item reuses the button's toggle logic.
            Monitoring_Btn_Click(Monitoring_Btn, new EventArgs());
        }
        /// <summary>
        /// Opens the RAM-clear dialog with the area lengths, the saved ranges, the check states and
        /// TypeData, and hooks its OK button to OK_Btn_Click on this form.
        /// </summary>
        private void RamClear_StripMenu_Click(object sender, EventArgs e)
        {
            Ramclear = new RamClear();
            if (Ramclear.Owner == null) Ramclear.Owner = this;
            Ramclear.D_Len = D_Len;
            Ramclear.M_Len = M_Len;
            Ramclear.C_Len = C_Len;
            Ramclear.T_Len = T_Len;
            Ramclear.P_Len = P_Len;
            Ramclear.PRegionFrom = RamClear_P1;
            Ramclear.PRegionTo = RamClear_P2;
            Ramclear.MemoryFrom = RamClear_M1;
            Ramclear.MemoryTo = RamClear_M2;
            Ramclear.DataFrom = RamClear_D1;
            Ramclear.DataTo = RamClear_D2;
            Ramclear.CodeFrom = RamClear_C1;
            Ramclear.CodeTo = RamClear_C2;
            Ramclear.TRegionFrom = RamClear_T1;
            Ramclear.TRegionTo = RamClear_T2;
            Ramclear.PRegionCheck.Checked = Pck;
            Ramclear.MemoryCheck.Checked = Mck;
            Ramclear.DataCheck.Checked = Dck;
            Ramclear.CodeCheck.Checked = Cck;
            Ramclear.TRegionCheck.Checked = Tck;
            Ramclear.ToolName = ToolName;
            Ramclear.dataType = TypeData;
            Ramclear.OK_Btn.Click += OK_Btn_Click;
            Ramclear.Show();
        }
        /// <summary>
        /// Checks each enabled area's range in the order P, M, D, C, T. The first range whose end
        /// is below its start shows an error and opens that area's To list, and the dialog stays
        /// open.
        /// </summary>
        private void OK_Btn_Click(object sender, EventArgs e)
        {
            //범위 확인
            if (Ramclear.PRegionCheck.Enabled && Ramclear.PRegionTo < Ramclear.PRegionFrom)
            {
                MessageBox.Show("P영역 범위오류 입니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ramclear.PRegionToBox.DroppedDown = true;
            }
            else if (Ramclear.MemoryCheck.Enabled && Ramclear.MemoryTo < Ramclear.MemoryFrom)
            {
                MessageBox.Show("M영역 범위오류 입니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ramclear.MemoryToBox.DroppedDown = true;
            }
            else if (Ramclear.DataCheck.Enabled && Ramclear.DataTo < Ramclear.DataFrom)
            {
                MessageBox.Show("D영역 범위오류 입니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ramclear.DataToBox.DroppedDown = true;
            }
            else if (Ramclear.CodeCheck.Enabled && Ramclear.CodeTo < Ramclear.CodeFrom)
            {
                MessageBox.Show("C영역 범위오류 입니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ramclear.CodeToBox.DroppedDown = true;
            }
            else if (Ramclear.TRegionCheck.Enabled && Ramclear.TRegionTo < Ramclear.TRegionFrom)
            {
                MessageBox.Show("T영역 범위오류 입니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ramclear.TRegionToBox.DroppedDown = true;
            }
            else
            {
                // With TypeData 1 the ranges are stored doubled, so word 5 to 10 becomes 10 to 20;
                // otherwise they are stored as entered.
                if (TypeData == 1)      //워드 단위
                {
                    RamClear_P1 = Ramclear.PRegionFrom * 2;
                    RamClear_P2 = Ramclear.PRegionTo * 2;
                    RamClear_M1 = Ramclear.MemoryFrom * 2;
                    RamClear_M2 = Ramclear.MemoryTo * 2;
                    RamClear_D1 = Ramclear.DataFrom * 2;
                    RamClear_D2 = Ramclear.DataTo * 2;
                    RamClear_C1 = Ramclear.CodeFrom * 2;
                    RamClear_C2 = Ramclear.CodeTo * 2;
                    RamClear_T1 = Ramclear.TRegionFrom * 2;
                    RamClear_T2 = Ramclear.TRegionTo * 2;
                    Pck = Ramclear.PRegionCheck.Checked;
                    Mck = Ramclear.MemoryCheck.Checked;
                    Dck = Ramclear.DataCheck.Checked;
                    Cck = Ramclear.CodeCheck.Checked;
                    Tck = Ramclear.TRegionCheck.Checked;
                }
                else
                {
                    RamClear_P1 = Ramclear.PRegionFrom;
                    RamClear_P2 = Ramclear.PRegionTo;
                    RamClear_M1 = Ramclear.MemoryFrom;
                    RamClear_M2 = Ramclear.MemoryTo;
                    RamClear_D1 = Ramclear.DataFrom;
                    RamClear_D2 = Ramclear.DataTo;
                    RamClear_C1 = Ramclear.CodeFrom;
                    RamClear_C2 = Ramclear.CodeTo;
                    RamClear_T1 = Ramclear.TRegionFrom;
                    RamClear_T2 = Ramclear.TRegionTo;
                    Pck = Ramclear.PRegionCheck.Checked;
                    Mck = Ramclear.MemoryCheck.Checked;
                    Dck = Ramclear.DataCheck.Checked;
                    Cck = Ramclear.CodeCheck.Checked;
                    Tck = Ramclear.TRegionCheck.Checked;
                }
                // The dialog is disposed only once every range is valid; then the settings are
                // saved with Option_Save(2) and focus returns to this form.
                Ramclear.Dispose();
                Option_Save(2);
                Select();
                Focus();
            }
        }
        /// <summary>
        /// Builds per-byte usage maps for the M, D, C and T areas by compiling every named cell
        /// from row 0 to Grid_Last_Number, then hands the maps to the Use_Data form.
        /// </summary>
        private void Use_Data_Menu_Click(object sender, EventArgs e)
        {
            Use_Data UseForm = new Use_Data(this);
            UseForm.Owner = this;
            UseForm.DataType = TypeData;
            int[] Use_M = new int[M_Len];
            int[] Use_D = new int[D_Len];
            int[] Use_C = new int[C_Len];
            int[] Use_T = new int[T_Len];
            UseForm.nM = M_Len;
            UseForm.nD = D_Len;
            UseForm.nC = C_Len;
            UseForm.nT = T_Len;
            for (int y = 0; y <= Grid_Last_Number; y++)
            {
                for (int x = 0; x < Grid_x_Count; x++)
                {
                    // Cells holding TRUE or FALSE in any case, names starting with # or @, and
                    // empty names are skipped.
                    if (Grid_Name[y, x].ToUpper() != "TRUE" && Grid_Name[y, x].ToUpper() != "FALSE" && !Grid_Name[y, x].StartsWith("#") && Grid_Name[y, x] != "" && !Grid_Name[y, x].StartsWith("@"))
                    {
                        Point_Name_Change(y, x, "Compile");
                        // Data_Adr from the compile picks the area, using the same codes as Rx_OK:
                        // 2 is M, 3 is D, 4 is T and 5 is C; other codes are not mapped.
                        switch ((int)Data_Adr)
                        {
                            case 2: Use_Mark(Use_M); break;
                            case 3: Use_Mark(Use_D); break;
                            case 4: Use_Mark(Use_T); break;
                            case 5: Use_Mark(Use_C); break;
                        }
                    }
                }
            }
            UseForm.Use_M = Use_M;
            UseForm.Use_D = Use_D;
            UseForm.Use_C = Use_C;
            UseForm.Use_T = Use_T;
            UseForm.Show();
        }
        /// <summary>
        /// Marks the bytes used by the last compiled point in the given map, using nByte, nBit and
        /// IsType.
        /// </summary>
        private void Use_Mark(int[] Use)                //현재 포인트가 사용하는 비트/바이트 표시
        {
            int Adr = int.Parse(nByte);
            // A BIT sets its own bit in the byte, so nBit 3 ORs in 8; BYTE marks its byte as 0xff,
            // WORD marks two consecutive bytes and DWORD marks four.
            if (IsType == "BIT") Use[Adr] |= (int)Math.Pow(2, int.Parse(nBit));
            else if (IsType == "BYTE") Use[Adr] |= 0xff;
            else if (IsType == "WORD")
            {
                Use[Adr] |= 0xff;
                Use[Adr + 1] |= 0xff;
            }
            else if (IsType == "DWORD")
            {
                Use[Adr] |= 0xff;
                Use[Adr + 1] |= 0xff;
                Use[Adr + 2] |= 0xff;
                Use[Adr + 3] |= 0xff;
            }
        }
    }
}
