/*
 * Reads a hex program file, or an encrypted firmware file, and packs its data records into
 * 259-byte pages (a 3-byte header plus 256 data bytes). It then sends them to a device over a
 * socket or a serial port that belong to the owning form. Upload drives the whole flow: it builds
 * the pages, then sends an identification frame, every page and a closing frame, each through
 * Tx_Transfer. For serial, Tx_Check waits for Srial_DataReceived to set Ack_Status; for Ethernet
 * it reads the reply itself. Ack_Status, Rx_Data, Pass, Tx_CheckSum and IsCheck are shared between
 * the sender and the serial event handler.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO.Ports;

namespace TelvaRia
{
    public class Download
    {
        /// <summary>
        /// Owning form; it supplies the transport choice (DnMethod), the socket, the serial port,
        /// the file paths and the progress controls used here.
        /// </summary>
        private Form1 main;

        /// <summary>
        /// Reader over the input file; Upload opens it, and its finally blocks close or dispose it.
        /// </summary>
        public StreamReader Write_Page;
        /// <summary>
        /// Size of the receive buffer for Ethernet replies; only Buffer[0] is ever examined.
        /// </summary>
        const int MAXSIZE = 1024;
        /// <summary>
        /// Set when Upload fails; each finally block in Upload shows it in a message box when it is
        /// non-null.
        /// </summary>
        string ErrorMsg;

        /// <summary>
        /// 0x99 means no reply yet: Tx_Transfer resets it before each send, and the serial wait
        /// loop in Tx_Check keeps spinning while it stays 0x99. Any other value is a result code
        /// that Upload turns into a message.
        /// </summary>
        public byte Ack_Status = 0x99;
        /// <summary>
        /// Pass is the per-frame byte appended when IsCheck is set, and Tx_CheckSum is the XOR of
        /// the frame; both are kept so the reply can be checked against them.
        /// </summary>
        byte Tx_CheckSum = 0x00, Pass = 0x00;
        /// <summary>
        /// When true, the next Tx_Transfer appends Pass and a checksum, and the reply is checked
        /// against a value derived from them rather than looked up as a status byte. The reply
        /// handlers clear it.
        /// </summary>
        bool IsCheck = false;

        /// <summary>
        /// Reply bytes from the serial port; cleared before each send, and only element 0 is read.
        /// </summary>
        List<byte> Rx_Data = new List<byte>();
        /// <summary>
        /// Frame being built; callers add bytes, and Tx_Transfer sends them and clears the list
        /// once the send has gone out.
        /// </summary>
        List<byte> Tx_Data = new List<byte>();

        public bool IsFirware = false;

        public Download(Form1 frm1)
        {
            main = frm1;
        }

        public void Tx_Transfer()
        {
            // The checksum is recomputed for every frame, so a value left from the previous frame
            // never leaks into this one.
            Tx_CheckSum = 0x00;
            if (IsCheck)
            {
                // Pass takes the current millisecond (0–999) truncated to a byte. Because it is
                // appended before the XOR, it is part of the checksum too.
                Pass = (byte)DateTime.Now.Millisecond;
                Tx_Data.Add(Pass);
                // Example: frame 05 57 with Pass 0x10 gives 0x05^0x57 = 0x52, then 0x52^0x10 =
                // 0x42, so 0x42 is appended last.
                Tx_Data.ForEach(b => Tx_CheckSum ^= b);
                Tx_Data.Add(Tx_CheckSum);
            }

            // Reset before sending so that a reply arriving on the serial event thread is the only
            // thing that can move it off 0x99.
            Ack_Status = 0x99;
            Rx_Data.Clear();

            if (main.DnMethod == "Ethernet")
            {
                IAsyncResult ar = main.Client.BeginSend(Tx_Data.ToArray(), 0, Tx_Data.Count, SocketFlags.None, null, null);
                // Waits at most one second for the send to complete; on timeout the status becomes
                // 0x06 and no reply is awaited.
                bool success = ar.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1));
                if (!success)
                {
                    MessageBox.Show("데이터 전송에 실패하였습니다.");
                    Ack_Status = 0x06;
                    main._serialPort.Close();
                    return;
                }
            }
            else
            {
                  // The serial path writes synchronously; its reply arrives through
                  // Srial_DataReceived, which must already be subscribed (Upload does this first).
                  main._serialPort.Write(Tx_Data.ToArray(), 0, Tx_Data.Count);
            }
            
            Tx_Data.Clear();
            // Every send is followed by waiting for, and classifying, one reply.
            Tx_Check();
        }

        public void Tx_Check()
        {
            if (main.DnMethod == "Ethernet")
            {
                byte[] Buffer = new byte[MAXSIZE];
                IAsyncResult ir = main.Client.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, null, null);
                // At most one second is allowed for a reply; on timeout the status becomes 0x06.
                bool success = ir.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 1));

                if (!success)
                {
                    MessageBox.Show("데이터 수신에 실패하였습니다.");
                    Ack_Status = 0x06;
                }
                else
                {
                    if (IsCheck)
                    {
                        // The expected reply is ((Pass*0x22 ^ checksum) << 3) ^ checksum,
                        // truncated to a byte. With Pass 0x10 and checksum 0x42: 0x220^0x42 =
                        // 0x262, shifted gives 0x1310, ^0x42 gives 0x1352, so the expected byte is
                        // 0x52. A match gives 0x01, anything else 0x07.
                        if (Buffer[0] == (byte)(((Pass*0x22 ^ Tx_CheckSum) << 3) ^ Tx_CheckSum))
                            Ack_Status = 0x01;
                        else Ack_Status = 0x07;
                        IsCheck = false;
                    }
                    else
                    {
                        // Frames without a check byte map the reply byte to a status code: 0x01 is
                        // success, 0x02–0x05 and 0x0A are the reported errors, and an unknown byte
                        // gives 0x08.
                        if (Buffer[0] == 0x57)
                            Ack_Status = 0x01;
                        else if (Buffer[0] == 0x43)
                            Ack_Status = 0x02;
                        else if (Buffer[0] == 0x46)
                            Ack_Status = 0x03;
                        else if (Buffer[0] == 0x32)
                            Ack_Status = 0x04;
                        else if (Buffer[0] == 0x31)
                            Ack_Status = 0x05;
                        else if (Buffer[0] == 0x44)
                            Ack_Status = 0x0A;
                        else Ack_Status = 0x08;
                    }
                }
            }
            else
            {

                // The serial reply arrives on the event thread, so this loop only spins. It ends
                // when Ack_Status leaves 0x99, or after max iterations with status 0x06. The limit
                // is a count of iterations, not a time.
                uint i = 0;
                uint max = 214748364;
                while (true)
                {
                    if (Ack_Status == 0x01)
                    {
                        break;
                    }
                    if (Ack_Status == 0x99)
                    {
                        i++;
                        if (i >= max)
                        {
                            Ack_Status = 0x06;
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        //업로드 스레드
        public void Upload()
        {
            try
            {
                List<byte> Page = new List<byte>();

                #region 컴파일 먼저 ***********************************************************************

                try
                {

                    // For non-firmware uploads the name is opened with its last character removed;
                    // for firmware the name is used as given.
                    Write_Page = new StreamReader(new FileStream(main.AsmFileDir + (IsFirware ? main.AsmFileName : main.AsmFileName.Remove(main.AsmFileName.Length - 1)), FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                    if (IsFirware)
                    {
                        string Lines = Write_Page.ReadLine();
                        // The first line must begin with the header text expected for the selected
                        // CPU_Name; otherwise ErrorMsg is set and the finally block below reports
                        // it.
                        if ((main.CPU_Name == "MP100" && !Lines.StartsWith("MPS Firmware")) || (main.CPU_Name == "MP200" && !Lines.StartsWith("MPINO Firmware")))
                        {
                            ErrorMsg = "펌웨어 파일이 잘못되었습니다";
                            main._serialPort.Close();
                            return;
                        }


                        StreamWriter Dd;

                        // The header and all lines after it are copied to a file under the startup
                        // folder, whose name depends on CPU_Name.
                        if (main.CPU_Name == "MP100")
                            Dd = new StreamWriter(new FileStream(Application.StartupPath + "\\MPS\\Transmap1.dll", FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
                        else
                            Dd = new StreamWriter(new FileStream(Application.StartupPath + "\\MPS\\Transmap2.dll", FileMode.Create, FileAccess.Write, FileShare.ReadWrite));

                        Dd.WriteLine(Lines);

                        // Copies encrypted lines until one decrypts to contain ".EQU _FuncEnd".
                        // The hex records that follow are decrypted one line at a time in the loop
                        // below.
                        while (true)
                        {
                            Lines = Write_Page.ReadLine();
                            Dd.WriteLine(Lines);
                            if (main.Decrypt(Lines).Contains(".EQU _FuncEnd"))
                            {
                                break;
                            }
                        }
                        Dd.Dispose();
                    }

                    List<byte> Upload = new List<byte>();
                    byte CPos = 0x00;
                    // ct is the number of bytes still free in the current page (0 means no page is
                    // open), cd is the address of the next byte to be written, and pt is the start
                    // address of the current record.
                    int ct = 0x00, cd = 0x00, pt = 0x00;
                    string Line;

                    while (true)
                    {
                        Line = Write_Page.ReadLine();
                        if (IsFirware) Line = main.Decrypt(Line);

                        // Each line is read as an Intel HEX record: characters 1–2 hold the byte
                        // count, 3–6 the address, 7–8 the record type, and the data starts at
                        // character 9. Type 01 ends the file, and the open page is padded with
                        // 0xff to its full 256 bytes.
                        if (Convert.ToInt32("0x" + Line[7] + Line[8], 16) == 0x01)
                        {
                            for (int l = 0; l < ct; l++)
                                Page.Add(0xff);
                            break;
                        }
                        // For a type 02 record, only the single character at index 9 is parsed as
                        // a decimal digit. It becomes the first header byte of every page opened
                        // after it.
                        if (Convert.ToInt32("0x" + Line[7] + Line[8], 16) == 0x02)
                            CPos = byte.Parse(Line[9].ToString());

                        else
                        {
                            if (Convert.ToInt32("0x" + Line[7] + Line[8], 16) == 0x00)
                            {
                                // The record address is built from the high and low address bytes.
                                // Example: "1234" gives 0x12 << 8 | 0x34 = 0x1234.
                                pt = (byte)(Convert.ToInt32("0x" + Line[3] + Line[4], 16)) << 8 | (byte)(Convert.ToInt32("0x" + Line[5] + Line[6], 16));
                                // If this record does not continue where the open page stopped,
                                // 0xff is written until the address is reached or the page is
                                // full. Example: cd 0x1210, ct 240, pt 0x1220 gives 16 filler
                                // bytes, leaving ct 224.
                                if (pt != cd && ct != 0)
                                {
                                    while (ct != 0x00)
                                    {
                                        Page.Add(0xff);
                                        ct--;
                                        cd++;
                                        if (pt == cd)
                                            break;
                                    }
                                }

                                // j steps by two characters per data byte, so byte j/2 of the
                                // record is at address pt + j/2.
                                int end = (byte)(Convert.ToInt32("0x" + Line[1] + Line[2], 16));
                                for (int j = 0; j < end * 2; j += 2)
                                {
                                    if (ct == 0x00)
                                    {
                                        ct = 256;
                                        // A new page starts at the 256-aligned address below the
                                        // current byte address, with 0xff up to it. For 0x1234:
                                        // cd 0x1200, 0x34 (52) filler bytes, and ct drops from
                                        // 256 to 204.
                                        cd = (pt + j / 2) - ((pt + j / 2) % 256);
                                        // Page header: CPos, then the page's base address high
                                        // byte, then low byte. These 3 bytes plus 256 data bytes
                                        // are why Upload slices Page into blocks of 259.
                                        Page.Add(CPos);
                                        Page.Add((byte)(cd >> 8));
                                        Page.Add((byte)(cd & 0xff));
                                        for (int t = 0; t < (pt + j / 2) % 256; t++)
                                        {
                                            Page.Add(0xff);
                                            ct--;
                                            cd++;
                                        }
                                    }
                                    Page.Add((byte)(Convert.ToInt32("0x" + Line[9 + j] + Line[10 + j], 16)));
                                    ct--;
                                    cd++;
                                }
                            }
                        }
                    }
                }
                catch (Exception d)
                {
                    // Any parse or file error, including a read past the end of the file, lands
                    // here and stops the upload before anything is sent.
                    ErrorMsg = ("컴파일러에 문제가 발생하였습니다 CODE:03\r\n" + d.StackTrace);
                    main._serialPort.Close();
                    return;
                }
                finally
                {
                    // For non-firmware uploads, both the given name and the name without its last
                    // character are deleted after parsing, whether or not it succeeded.
                    if (!IsFirware)
                    {
                        try { Write_Page.Close(); }
                        catch { }
                        try { File.Delete(main.AsmFileDir + main.AsmFileName); }
                        catch { }
                        try { File.Delete(main.AsmFileDir + main.AsmFileName.Remove(main.AsmFileName.Length - 1)); }
                        catch { }
                    }
                    else if (Write_Page != null)
                        Write_Page.Dispose();
                    // Shows the error set by either early return above. The return statements
                    // still run this block, so the message appears before Upload exits.
                    if (ErrorMsg != null)
                    {
                        try { Write_Page.Dispose(); }
                        catch { }
                        MessageBox.Show(ErrorMsg, main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                #endregion

                #region 업로드 시작  ***************************************

                try
                {
                    // Serial replies are processed in this handler; it is removed again in the
                    // finally block below.
                    if (main.DnMethod != "Ethernet") main._serialPort.DataReceived += Srial_DataReceived;
                    try
                    {
                        //모든 데이터 다운로드 시작
                        Tx_Data.Add(0x05);

                        // Opening frame: 0x05, then a byte sequence chosen by main.DeviceName,
                        // then 0x04. If the name matches no branch, only 05 04 is sent. A 0x0A
                        // reply means the device rejected the sequence.
                        if (main.DeviceName == "MPS-8A4R(T)-R2")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x53);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x34);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x32);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPS-8A4R(T)")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x53);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x34);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPS-16A8R(T)-R2")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x53);
                            Tx_Data.Add(0x31);
                            Tx_Data.Add(0x36);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x32);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPINO-24A16R(T)")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x49);
                            Tx_Data.Add(0x4E);
                            Tx_Data.Add(0x4F);
                            Tx_Data.Add(0x32);
                            Tx_Data.Add(0x34);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x31);
                            Tx_Data.Add(0x36);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPS-16A8R(T)")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x53);
                            Tx_Data.Add(0x31);
                            Tx_Data.Add(0x36);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPS-16A8R8T")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x53);
                            Tx_Data.Add(0x31);
                            Tx_Data.Add(0x36);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x54);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPS-8A8R")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x53);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x38);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x42);
                        }
                        else if (main.DeviceName == "MPA-16A16R(T)")
                        {
                            Tx_Data.Add(0x4d);
                            Tx_Data.Add(0x50);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x31);
                            Tx_Data.Add(0x36);
                            Tx_Data.Add(0x41);
                            Tx_Data.Add(0x31);
                            Tx_Data.Add(0x36);
                            Tx_Data.Add(0x52);
                            Tx_Data.Add(0x42);
                        }


                        Tx_Data.Add(0x04);
                        Tx_Transfer();



                        if (Ack_Status == 0x01)
                        {
                            // Integer division by 259 drops any partial tail, but the parser pads
                            // each page to a full 259 bytes.
                            int Page_Length = Page.Count / 259;

                            for (int i = 0; i < Page_Length; i++)
                            {
                                //     업로드

                                Tx_Data.Add(0x05);
                                Tx_Data.Add(0x57);
                                Tx_Data.Add(0x46);
                                Tx_Data.Add(0x04);
                                for (int q = 0; q < 259; q++)
                                {
                                    // Pages are consumed from the front of the list, so Page
                                    // empties as the upload goes on.
                                    Tx_Data.Add(Page[0]);
                                    Page.RemoveAt(0);
                                }

                                IsCheck = true;
                                Tx_Transfer();


                                // The first page that fails stops the loop, and its status is the
                                // one reported.
                                if (Ack_Status != 0x01)
                                    break;

                                // Controls are updated through Invoke because they belong to the
                                // form's thread. Example: with 4 pages the text reads 25, 50, 75
                                // and then 100%.
                                main.Invoke(new Action(() =>
                                {
                                    main.PB.Value = ((i + 1) * 100) / Page_Length;
                                    main.DnText.Text = "프로그램을 다운로드 중입니다. " + main.PB.Value + "%";
                                }));
                            }

                        }


                        if (Ack_Status == 0x01)
                        {
                            // Closing frame 05 45 58 04, sent only if every page was acknowledged.
                            Tx_Data.Add(0x05);
                            Tx_Data.Add(0x45);
                            Tx_Data.Add(0x58);
                            Tx_Data.Add(0x04);
                            Tx_Transfer();
                        }

                    }
                    catch
                    {
                        ErrorMsg = "프로그램 전송중에 문제가 발생하였습니다.";
                        main._serialPort.Close();
                        return;
                    }
                }
                catch
                {
                    ErrorMsg = "컴파일러에 문제가 발생하였습니다 CODE:04";
                    main._serialPort.Close();
                    return;
                }
                finally
                {
                    // The socket is always closed. For serial, the port is closed and the handler
                    // detached unless ErrorMsg equals the message built from main.DNPort.
                    if (main.DnMethod == "Ethernet")
                        main.Client.Close();
                    else
                    {
                        if (ErrorMsg != (main.DNPort + " 포트를 엑세스할 수 없습니다"))
                        {
                            try
                            {
                                main._serialPort.Close();
                                main._serialPort.DataReceived -= Srial_DataReceived;
                            }
                            catch { }
                        }
                    }

                    if (ErrorMsg != null)
                        MessageBox.Show(ErrorMsg, main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                try
                {

                    string msg = "";
                    while (msg == "")
                    {
                        // Maps the final Ack_Status to the text of the result dialog; 0x01 uses
                        // the information icon and every other code the error icon.
                        switch (Ack_Status)
                        {
                            case 0x01:
                                msg = "다운로드를 완료하였습니다";
                                break;
                            case 0x02:
                                msg = "체크섬(02)이 잘못되었습니다. 다시 다운로드를 해야합니다";
                                break;
                            case 0x03:
                                msg = "플래시메모리에 문제가 발생하였습니다";
                                break;
                            case 0x04:
                                msg = "첫번째 바이트 송신이 실패하였습니다";
                                break;
                            case 0x05:
                                msg = "두번째 바이트 송신이 실패하였씁니다";
                                break;
                            case 0x06:
                                msg = "통신 에러입니다. 통신포트 및 장비를 확인해 주세요";
                                break;
                            case 0x07:
                                msg = "체크섬(01)이 잘못되었습니다. 다시 다운로드를 해야합니다";
                                break;
                            case 0x08:
                                msg = "틀린 에러메서지가 수신되었습니다";
                                break;
                            case 0x0A:
                                msg = "디바이스 이름이 다릅니다. 디바이스를 확인해 주세요.";
                                break;
                        }
                    }

                    if (Ack_Status == 0x01)
                        MetroFramework.MetroMessageBox.Show(main, "\r\n   " + msg, "TELVARIA", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MetroFramework.MetroMessageBox.Show(main, "\r\n   " + msg, "TELVARIA", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    main.Select();
                    main.Focus();
                    main.Focus();
                    main.Select();

                }
                catch { }
                #endregion
            }
            finally
            {
                // Always runs, even after the early returns, so the form leaves the downloading
                // state and its progress display is reset.
                main.IsDownloading = false;

                main.Invoke(new Action(() =>
                {
                    main.PB.Value = 0;
                    main.PB.Visible = false;
                    main.DnText.Text = "None";
                    main.Select();
                }));
            }
        }

        public void Srial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads every byte available when the event fires and appends it to Rx_Data. Only
                // Rx_Data[0] decides the status, using the same rules as the Ethernet branch of
                // Tx_Check.
                int len = main._serialPort.BytesToRead;
                for (int i = 0; i < len; i++)
                {
                    Rx_Data.Add((byte)main._serialPort.ReadByte());
                }

                if (IsCheck)
                {
                    // Uses Pass and Tx_CheckSum left by the last Tx_Transfer; setting Ack_Status
                    // here is what ends the wait loop in Tx_Check.
                    if (Rx_Data[0] == (byte)(((Pass*0x22 ^ Tx_CheckSum) << 3) ^ Tx_CheckSum))
                        Ack_Status = 0x01;
                    else Ack_Status = 0x07;
                    IsCheck = false;
                }
                else
                {
                    if (Rx_Data[0] == 0x57)
                        Ack_Status = 0x01;
                    else if (Rx_Data[0] == 0x43)
                        Ack_Status = 0x02;
                    else if (Rx_Data[0] == 0x46)
                        Ack_Status = 0x03;
                    else if (Rx_Data[0] == 0x32)
                        Ack_Status = 0x04;
                    else if (Rx_Data[0] == 0x31)
                        Ack_Status = 0x05;
                    else if (Rx_Data[0] == 0x44)
                        Ack_Status = 0x0A;
                    else Ack_Status = 0x08;
                }


            }
            catch
            {
                // An exception here, such as reading Rx_Data[0] when no byte was received, only
                // shows a message and leaves Ack_Status unchanged.
                MessageBox.Show("데이터 수신중에 문제가 발생하였습니다", main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
