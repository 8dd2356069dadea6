/*
 * Handles the form's menu actions for page setup, printing and print preview, for connecting to
 * the device over Ethernet or a serial port to start a firmware download or read the firmware
 * version, and for turning strings into Base64 ciphertext and back. The connection settings
 * DnMethod, IpAdr, IpPort, DNPort and the DnPort_ values come from shared form state. The opened
 * connection is left in Client or _serialPort for Download to use. The version query sends a fixed
 * five-byte request and accepts a six-byte reply. Tm_Tick is a timer-driven wait that watches for
 * Version to become non-null.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;
using Microsoft.Win32;
using System.Net;
using System.Net.Sockets;
using MetroFramework.Forms;
using System.Security.Cryptography;
using System.Text;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region 인쇄
        
        /// <summary>
        /// Shows the page setup dialog bound to the shared PageSetting and PrinterSetting objects,
        /// so choices made here are the ones the preview handler later assigns to pd.
        /// </summary>
        private void 프린터설정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PageSetupDialog pageDlg = new PageSetupDialog();  // 설정다이얼로그 생성

            pageDlg.AllowPrinter = true; // 프린터 선택 허용
            pageDlg.AllowOrientation = true; // 인쇄 설정에 페이지 방향을 포함
            pageDlg.AllowMargins = true; // 여백 재설정
            pageDlg.AllowPaper = true; // 용지 재설정

            pageDlg.PageSettings = PageSetting; // 이전에 설정한 페이지설정으로 초기화
            pageDlg.PrinterSettings = PrinterSetting; // 이전에 설정한 프린터설정으로 초기화

            pageDlg.ShowDialog(); // 설정다이얼로그 보여줌
        }

        /// <summary>
        /// Reuses the print button's handler, so the menu item and the button print the same way.
        /// </summary>
        private void 프린트ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintBtn_Click(PrintBtn, new System.EventArgs());
        }

        private void 인쇄미리보기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PrintLineCnt is set back to zero before each preview, so the page handler attached
            // below starts from a fresh count.
            PrintLineCnt = 0;
            
            pd.PrinterSettings = PrinterSetting;
            pd.DefaultPageSettings = PageSetting;
            
            PrintPreviewDialog ppDlg = new PrintPreviewDialog(); //인쇄 미리보기 다이얼로그(기본다이얼로그와 다르게 화면에 출력된다)
            
            // The page handler is attached only while the dialog is open and is removed after it
            // closes. Removing it with a new delegate works because delegates to the same method
            // on the same object compare equal. This keeps repeated previews from stacking
            // handlers.
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            // Mono's preview leaves its own print controller on the document, so later prints
            // would only draw another preview; the document gets its controller back. Mono's
            // preview also prints for real through the controller a print dialog left there, so
            // it is given a plain one, which it replaces with its own.
            PrintController controller = pd.PrintController;
            pd.PrintController = new StandardPrintController();
            
            ppDlg.Document = pd; // 인쇄미리보기 다이얼로그의 문서를 pd로
            ppDlg.ShowDialog();

            pd.PrintPage -= new PrintPageEventHandler(pd_PrintPage);
            pd.PrintController = controller;
        }

        #endregion


        /// <summary>
        /// Lets the user pick an .mpf firmware file, then opens the connection chosen by DnMethod,
        /// and only then calls Download(true). Every failure to connect shows a message and returns
        /// before Download, so Download never runs without an opened socket or port.
        /// </summary>
        private void 펌웨어다운로드ToolStripMenuItem_Click(object sender, EventArgs e)
        {                        
            OpenFileDialog d = new OpenFileDialog();
            d.InitialDirectory = SaveFileDir;
            d.Filter = "CustomFile (*.mpf)|*.mpf";
            if (d.ShowDialog() == DialogResult.OK)
            {
                // The directory is stored with a trailing backslash so it can be joined directly
                // to AsmFileName; for example, C:\fw\a.mpf gives AsmFileDir C:\fw\ and AsmFileName
                // a.mpf.
                AsmFileDir = Path.GetDirectoryName(d.FileName) + "\\";
                AsmFileName = Path.GetFileName(d.FileName);

                #region 다운로드 준비
                // Any DnMethod value other than exactly "Ethernet" takes the serial branch.
                if (DnMethod == "Ethernet")
                {
                    try
                    {
                        Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

                        // The connect is started asynchronously and waited on for at most 1000 ms,
                        // which acts as a one-second connect timeout. If int.Parse fails on IpPort
                        // or EndConnect throws on a refused connection, control lands in the catch
                        // below.
                        IAsyncResult result = Client.BeginConnect(new IPEndPoint(IpAdr, int.Parse(IpPort)), null, null);

                        if (result.AsyncWaitHandle.WaitOne(1000))
                        {
                            Client.EndConnect(result);
                        }
                        else
                        {
                            MessageBox.Show(IpAdr + "에 접속할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("TCP/IP 설정에 문제가 발생하였습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    try
                    {
                        _serialPort = new SerialPort();
                        _serialPort.PortName = DNPort;
                        _serialPort.BaudRate = DnPort_BaudRate;
                        _serialPort.Parity = DnPort_Parity;
                        _serialPort.DataBits = DnPort_DataBit;
                        _serialPort.StopBits = DnPort_StopBit;
                        _serialPort.DtrEnable = false;
                        // Reads on this port give up after one second and throw TimeoutException
                        // instead of blocking the UI thread indefinitely.
                        _serialPort.ReadTimeout = 1000; //1초 타임오버 설정


                        _serialPort.Open();
                    }
                    catch (Exception t)
                    {
                        MessageBox.Show(t.Message);
                        return;
                    }
                }
               #endregion 다운로드 준비

                Download(true);
            }
            
        }


        #region Common Function
        /// <summary>
        /// 문자열을 Encryption 합니다.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string Encrypt(string val)
        {
            string rtnVal = string.Empty;
            byte[] encrypted = null;
            byte[] toEncryptArray = null;

            // A fresh encryptor is created from the shared _rManaged on each call, so the key and
            // IV come from that object and no transform state carries over between calls.
            ICryptoTransform encryptor = this._rManaged.CreateEncryptor();
            try
            {
                // Null or empty input, and any exception while encoding or transforming, all
                // return an empty string, so a caller cannot tell a failure from empty input.
                if (!string.IsNullOrEmpty(val))
                {
                    //암호화
                    encrypted = this._utf8Encoder.GetBytes(val);
                    toEncryptArray = encryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
                    // The ciphertext bytes are returned as Base64 text so they can be stored as a
                    // string; Decrypt expects exactly this form.
                    rtnVal = Convert.ToBase64String(toEncryptArray);
                }
                else
                {
                    rtnVal = string.Empty;
                }
            }
            catch
            {
                rtnVal = string.Empty;
            }

            return rtnVal;
        }

        /// <summary>
        /// 문자열을 Decrytion 합니다.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string Decrypt(string val)
        {
            string rtnVal = string.Empty;
            byte[] decrypted = null;
            byte[] toEncryptArray = null;

            // Mirrors Encrypt: the Base64 text is decoded to bytes, decrypted with a fresh
            // decryptor from _rManaged, and read back as UTF-8.
            ICryptoTransform decryptor = this._rManaged.CreateDecryptor();
            try
            {
                // Input that is not valid Base64, or that fails to decrypt with the current key,
                // is caught and yields an empty string, the same result as null or empty input.
                if (!string.IsNullOrEmpty(val))
                {
                    //복호화
                    toEncryptArray = Convert.FromBase64String(val);
                    decrypted = decryptor.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                    rtnVal = this._utf8Encoder.GetString(decrypted);
                }
                else
                {
                    rtnVal = string.Empty;
                }
            }
            catch
            {
                rtnVal = string.Empty;
            }

            return rtnVal;
        }
        #endregion

        /// <summary>
        /// Asks the device for its firmware version over the connection chosen by DnMethod. It
        /// expects a six-byte reply in s and shows the version as three dotted numbers.
        /// </summary>
        private void 펌웨어버전ToolStrip_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] s = new byte[6];
                #region 다운로드 준비
                if (DnMethod == "Ethernet")
                {
                    try
                    {
                        Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

                        IAsyncResult result = Client.BeginConnect(new IPEndPoint(IpAdr, int.Parse(IpPort)), null, null);

                        if (result.AsyncWaitHandle.WaitOne(1000))
                        {
                            Client.EndConnect(result);
                        }
                        else
                        {
                            MessageBox.Show(IpAdr + "에 접속할 수 없습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("TCP/IP 설정에 문제가 발생하였습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // The same five-byte request is sent on both paths. Each Ethernet step
                        // waits at most one second and reports its own failure message.
                        byte[] tst = new byte[5] { 0x05, 0x56, 0x45, 0x52, 0x04 };

                        IAsyncResult result = Client.BeginSend(tst, 0, 5, SocketFlags.None, null, null);

                        if (!result.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))
                        {
                            throw new TimeoutException();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("이더넷 접속에 실패하였습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    try
                    {
                        // The receive fills s asynchronously; if it does not complete within one
                        // second, the reply is treated as failed.
                        IAsyncResult _DnResult = Client.BeginReceive(s, 0, 6, SocketFlags.None, null, null);

                        if (!_DnResult.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1)))
                        {
                            throw new TimeoutException();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("데이터 수신에 실패하였습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }
                else
                {
                    #region Serial Download
                    if (_serialPort.IsOpen)
                    {
                        MessageBox.Show(DNPort + MsgIsOpen);
                    }
                    else
                    {
                        _serialPort.PortName = DNPort;
                        _serialPort.BaudRate = DnPort_BaudRate;
                        _serialPort.DataBits = DnPort_DataBit;
                        _serialPort.Parity = DnPort_Parity;
                        _serialPort.StopBits = DnPort_StopBit;
                        _serialPort.Open();
                    }

                    _serialPort.Write(new byte[] { 0x05, 0x56, 0x45, 0x52, 0x04 }, 0, 5);

                    // The reply is read one byte per call into s[0] through s[5]. A read that
                    // throws goes to the outer catch, which closes the port and reports the
                    // failure.
                    _serialPort.Read(s, 0, 1);

                    _serialPort.Read(s, 1, 1);
                    _serialPort.Read(s, 2, 1);
                    _serialPort.Read(s, 3, 1);
                    _serialPort.Read(s, 4, 1);
                    _serialPort.Read(s, 5, 1);

                    _serialPort.Close();
                    #endregion
                }
                #endregion
                

                // Only the first two bytes and the last byte are checked as framing; bytes 2 to 4
                // are taken as the version parts.
                if (s[0] == 0x05 && s[1] == 0x56 && s[5] == 0x04)
                {
                    // The string concatenation turns each byte into its decimal text; for example,
                    // a reply of 0x05 0x56 0x01 0x02 0x0A 0x04 gives Version "1.2.10".
                    Version = s[2] + "." + s[3] + "." + s[4];

                    MessageBox.Show("펌웨어 버전은 " + Version + " 입니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    
                    MessageBox.Show("데이터 수신에 실패하였습니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    #region 실패 시 포트 닫기
                    if (DnMethod == "Serial") _serialPort.Close();
                    #endregion

                    return;
                }  
            }
            catch
            {
                // For any method other than Ethernet, the port is closed before the failure
                // message is shown.
                if (DnMethod != "Ethernet") _serialPort.Close();
                MessageBox.Show(DNPort + MsgAccessFail);
            }

        }

        /// <summary>
        /// Runs on each Tm1 tick until Version is set or Tm1_Cnt reaches 100. Either outcome stops
        /// the timer, detaches this handler so it fires no more, closes the serial port if it is
        /// open, and shows the result.
        /// </summary>
        private void Tm_Tick(object sender, EventArgs e)
        {
            try
            {
                if(Version != null)
                {
                    Tm1.Stop();
                    Tm1.Tick -= new EventHandler(Tm_Tick);

                    if (_serialPort.IsOpen) _serialPort.Close();

                    MessageBox.Show("펌웨어 버젼은 " + Version + " 입니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // If the counter starts at 0, it reaches 100 on the 101st tick, so that tick ends
                // the wait with a communication failure.
                if (Tm1_Cnt == 100)
                {
                    Tm1.Stop();
                    Tm1.Tick -= new EventHandler(Tm_Tick);

                    if (_serialPort.IsOpen) _serialPort.Close();

                    MessageBox.Show(MsgCommunicationFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Tm1_Cnt++;
            }
            catch
            {
                MessageBox.Show(MsgFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The port is closed inside its own try, so a failing Close cannot throw out of
                // the timer handler.
                try { _serialPort.Close(); }
                catch { }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container only when called from Dispose rather
            // than from a finalizer, then lets MetroForm release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
