/*
 * Drives the program's main form end to end in xUnit tests. Each test builds a ladder with the Ui
 * helpers, then compiles it or sends it to a python3 controller process, and checks the generated
 * mnemonic and assembly text, the Intel HEX bytes, the controller's flash dump or the values shown
 * while monitoring. Controller starts that process, reads its port from the process's first output
 * line and links the form to it over Ethernet on the loopback address. Its Hex method turns HEX
 * lines into an address-to-byte map, so assembler output and dump can be compared byte by byte.
 * Every Controller shares one dump path and deletes it on start, so a test reads the dump before
 * creating another Controller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using TelvaRia;
using Xunit;

/// <summary>The controller stand-in from stubs/, on a port of its own.</summary>
public sealed class Controller : IDisposable
{
    /// <summary>
    /// Four directory levels above Ui.Dir, then stubs: controller.py and the firmware package are
    /// taken from here.
    /// </summary>
    public static readonly string Stubs = Path.GetFullPath(Path.Combine(Ui.Dir, "..", "..", "..", "..", "stubs"));
    /// <summary>
    /// Parsed in the constructor from the process's first output line; Link types it into the
    /// communication-port form.
    /// </summary>
    public readonly int Port;
    /// <summary>
    /// One path for every instance, so a new Controller deletes whatever an earlier one dumped
    /// here.
    /// </summary>
    public readonly string Dump = Path.Combine(Path.GetTempPath(), "telvaria-tests", "flash.hex");
    readonly Process process;

    /// <summary>
    /// An entry of mem that starts with "--", such as "--version 0.0.7", is passed as it stands;
    /// any other entry, such as "1234=FEFF", follows --mem. The constructor blocks until the
    /// process prints its first line.
    /// </summary>
    public Controller(params string[] mem)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Dump));
        // With the old dump gone, a test can assert File.Exists is false when nothing was
        // downloaded.
        File.Delete(Dump);
        string args = Path.Combine(Stubs, "controller.py") + " 0 --dump " + Dump;
        foreach (string m in mem) args += m.StartsWith("--") ? " " + m : " --mem " + m;
        process = Process.Start(new ProcessStartInfo("python3", args) { UseShellExecute = false, RedirectStandardOutput = true });
        // The text after the first colon of the first output line must be the port number, or
        // int.Parse throws.
        Port = int.Parse(process.StandardOutput.ReadLine().Split(':')[1]);
    }

    public void Dispose()
    {
        // The process has exited once Dispose returns, so the port it served has nothing behind
        // it; WithNothingListeningEachJobReportsTheConnectionError uses this.
        process.Kill();
        process.WaitForExit();
    }

    /// <summary>Points the program at this controller through the communication-port form.</summary>
    public void Link(Form1 main)
    {
        // Opens the port form from the main form's button and fills the fields before the OK
        // button is pressed.
        Ui.Click(main, "ComPortBtn");
        PORT port = Ui.Open<PORT>();
        ((ComboBox)Ui.Field(port, "MethodCb")).SelectedItem = "Ethernet";
        ((TextBox)Ui.Field(port, "IpTb")).Text = "127.0.0.1";
        ((TextBox)Ui.Field(port, "IpPortTb")).Text = Port.ToString();
        ((Button)Ui.Field(port, "OkBtn")).PerformClick();
    }

    /// <summary>The bytes of an Intel HEX file by address.</summary>
    public static Dictionary<int, byte> Hex(IEnumerable<string> lines)
    {
        // A later data record for the same address overwrites the earlier byte.
        Dictionary<int, byte> bytes = new Dictionary<int, byte>();
        // Offset from the last type 2 record, added to each later data record's address; zero
        // until one appears.
        int segment = 0;
        foreach (string line in lines)
        {
            // Each line is ":" then count, 16-bit address and record type as hex digits; for
            // ":100BF800..." count is 0x10 = 16, address 0x0BF8 and type 0.
            int count = Convert.ToInt32(line.Substring(1, 2), 16), adr = Convert.ToInt32(line.Substring(3, 4), 16), type = Convert.ToInt32(line.Substring(7, 2), 16);
            // Extended segment address: the four hex digits after the type, times 16. Record types
            // other than 0 and 2 change nothing here.
            if (type == 2) segment = Convert.ToInt32(line.Substring(9, 4), 16) * 16;
            // Data bytes start at character 9, two hex digits each; the checksum after them is not
            // read. The record above puts bytes 01 to 10 at 0x0BF8 to 0x0C07.
            if (type == 0)
                for (int i = 0; i < count; i++) bytes[segment + adr + i] = Convert.ToByte(line.Substring(9 + 2 * i, 2), 16);
        }
        return bytes;
    }
}

/// <summary>
/// Each test runs its body through Ui.Run and closes the main form at its end; Mps is where Compile
/// writes Transpose.$$$ and Assemble writes Transpose.$$.
/// </summary>
public class ControllerTests
{
    static string Mps { get { return Path.Combine(Ui.Dir, "MPS"); } }

    /// <summary>A ladder of several rungs on the default device.</summary>
    static Form1 Ladder()
    {
        Ui.Clean();
        Form1 main = Ui.Start();
        Ui.Device(main, "MPS-8A4R(T)");
        Ui.Place(main, 0, 0, Keys.F2, "P0");
        Ui.Place(main, 0, 1, Keys.F3, "M1");
        Ui.Place(main, 0, 5, Keys.F9, "M2");
        Ui.Place(main, 1, 0, Keys.F2, "M2");
        Ui.Place(main, 1, 5, Keys.F7, "M3");
        // A comparison contact; CompileWritesTheAssemblyOfEveryInstructionAndItAssembles expects
        // its CPC and BRLT in the assembly.
        Ui.Place(main, 2, 0, Keys.F2, "D0>=100");
        Ui.Place(main, 2, 5, Keys.F8, "M3");
        Ui.Place(main, 3, 0, Keys.F2, "P1");
        // Typed text places a TON block; the T0 contact on row 4 reads the bit this block writes.
        Ui.Type(main, 3, 1, Keys.OemOpenBrackets, "TON T0 1000");
        Ui.Place(main, 4, 0, Keys.F2, "T0");
        Ui.Place(main, 4, 5, Keys.F9, "M4");
        Ui.Place(main, 5, 0, Keys.F2, "P2");
        Ui.Type(main, 5, 1, Keys.OemOpenBrackets, "ADD D0 5 D1");
        // Any message raised while the rungs were placed fails the test here, before the ladder is
        // used.
        Assert.Empty(Ui.Messages);
        return main;
    }

    static string[] Assemble()
    {
        // Runs Transpose.dll on Transpose.$$$ through CMD in the MPS directory, writing Intel HEX
        // to Transpose.$$.
        Process p = Process.Start(new ProcessStartInfo("CMD", "/c Transpose.dll Transpose.$$$ -fI -o Transpose.$$") { WorkingDirectory = Mps, UseShellExecute = false, RedirectStandardOutput = true });
        // All output is read before WaitForExit, so a full output pipe cannot block the child
        // process.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // The test fails unless the assembler reports no errors; the returned lines are meant for
        // Controller.Hex.
        Assert.Contains("Assembly complete, 0 errors", output);
        return File.ReadAllLines(Path.Combine(Mps, "Transpose.$$"));
    }

    [Fact]
    public void CompileWritesTheAssemblyOfEveryInstructionAndItAssembles()
    {
        Ui.Run(() =>
        {
            Form1 main = Ladder();
            // Given with a trailing separator; Compile writes AsmFileName inside this directory.
            main.AsmFileDir = Mps + Path.DirectorySeparatorChar;
            main.AsmFileName = "Transpose.$$$";
            Assert.True(main.Compile());
            string asm = File.ReadAllText(Path.Combine(Mps, "Transpose.$$$"));
            // Each non-blank mnemonic line must appear in the assembly as a "; " comment line
            // followed by a tab-indented instruction.
            foreach (string line in File.ReadAllLines(Path.Combine(Ui.Dir, "Mnemonic.txt")).Where(l => l != ""))
                Assert.Contains("; " + line + "\n\t", asm);
            Assert.Contains("CALL _TON", asm);
            Assert.Contains("CALL _ADD_I", asm);
            // The branch of D0>=100 follows the comparison with no flag-changing instruction
            // between them.
            Assert.Contains("\tCPC R19, R23\n\tLDI R17, 0\n\tBRLT PC+2\n", asm);
            // The TON block's result goes into the bit that the T0 contact reads.
            Assert.Contains("\tPOP R19\n\tLDS R24, UserBitMem+0\n\tBST R2, 0\n\tBLD R24, 0\n\tSTS UserBitMem+0, R24\n", asm);
            // The T0 contact reads bit 0 of UserBitMem+0, the same bit the TON block's BLD stored.
            Assert.Contains("; LOAD #T0\n\tLDS R24, UserBitMem+0\n\tBST R24, 0\n", asm);
            Assert.Contains(".ORG _FuncEnd", asm);
            // The assembly must also build into a non-empty set of HEX bytes.
            Assert.NotEmpty(Controller.Hex(Assemble()));
            Ui.Close(main);
        });
    }

    [Fact]
    public void CompileTranslatesBranchesEdgesAndVerticalBlocks()
    {
        Ui.Run(() =>
        {
            Ui.Clean();
            Form1 main = Ui.Start();
            Ui.Device(main, "MPS-8A4R(T)");
            Ui.Place(main, 0, 0, Keys.F2, "M0");
            // F6 with no name at the cell holding M0, then M1 one row below; the mnemonic must
            // begin LOAD M0, OR M1.
            Ui.Place(main, 0, 0, Keys.F6, null);
            Ui.Place(main, 1, 0, Keys.F2, "M1");
            Ui.Place(main, 0, 1, Keys.F11, null);
            Ui.Place(main, 0, 2, Keys.F10, null);
            Ui.Place(main, 0, 5, Keys.F9, "M2");
            Ui.Place(main, 3, 0, Keys.F2, "M3");
            // Control+Return with a block name places a block; Ui.Name fills the cells on the rows
            // below it, inputs at column 1 and the output at column 3, as the CALL line checked
            // below shows.
            Ui.Type(main, 3, 2, Keys.Control | Keys.Return, "ADD_I");
            Ui.Name(main, 4, 1, "D0");
            Ui.Name(main, 5, 1, "7");
            Ui.Name(main, 4, 3, "D2");
            Ui.Place(main, 6, 0, Keys.F2, "M4");
            Ui.Type(main, 6, 2, Keys.Control | Keys.Return, "DEC_HEX");
            Ui.Name(main, 7, 1, "D0");
            Ui.Name(main, 7, 3, "D4");
            Ui.Place(main, 9, 0, Keys.F2, "M6");
            Ui.Type(main, 9, 2, Keys.Control | Keys.Return, "I2C_STA");
            Ui.Name(main, 10, 1, "D6");
            Ui.Name(main, 11, 1, "M9");
            // Two unnamed edges, at row 2 column 10 and row 21 column 0, each get a bit of their own.
            Ui.Place(main, 2, 0, Keys.F2, "M5");
            Ui.Place(main, 2, 10, Keys.F11, null);
            Ui.Place(main, 2, 11, Keys.F9, "M7");
            Ui.Place(main, 21, 0, Keys.F11, null);
            Ui.Place(main, 21, 1, Keys.F9, "M8");
            main.AsmFileDir = Mps + Path.DirectorySeparatorChar;
            main.AsmFileName = "Transpose.$$$";
            Assert.True(main.Compile(), string.Join("/", Ui.Messages));
            // The two unnamed edges must be given different generated names.
            Assert.NotEqual(main.Grid_Name[2, 10], main.Grid_Name[21, 0]);
            string[] mnemonic = File.ReadAllLines(Path.Combine(Ui.Dir, "Mnemonic.txt")).Where(l => l != "").ToArray();
            Assert.Equal(new[] { "LOAD M0", "OR M1" }, mnemonic.Take(2));
            // An edge shows in the mnemonic as PE on a generated bit.
            Assert.Contains(mnemonic, l => l.StartsWith("PE #_EDGE"));
            Assert.Contains("NOT", mnemonic);
            Assert.Contains("CALL ADD_I IN1:D0,IN2:7,OUT:D2", mnemonic);
            Assert.Contains("CALL DEC_HEX IN:D0,OUT:D4", mnemonic);
            Assert.Contains("CALL I2C_STA ADR:D6,READ:M9", mnemonic);
            string asm = File.ReadAllText(Path.Combine(Mps, "Transpose.$$$"));
            // M1 is read as bit 1 of the byte at M+0.
            Assert.Contains("; OR M1\n\tLDS R24, M+0\n\tBST R24, 1", asm);
            // D2, the ADD_I output, is word 2 of D, so it takes byte offsets 4 and 5.
            Assert.Contains("\tSTS D+4, R16\n\tSTS D+5, R17\n", asm);
            Assert.NotEmpty(Controller.Hex(Assemble()));
            Ui.Close(main);
        });
    }

    /// <summary>
    /// Clears Ui.Messages first, so Assert.Single sees only what this menu click raises, and
    /// returns that message.
    /// </summary>
    static string Memory(Form1 main)
    {
        Ui.Messages.Clear();
        Ui.Click(main, "메모리용량ToolStripMenuItem");
        return Assert.Single(Ui.Messages);
    }

    [Fact]
    public void ProgramMemoryShowsTheAssembledSizeAndGrowsWithARung()
    {
        Ui.Run(() =>
        {
            Form1 main = Ladder();
            string before = Memory(main);
            Assert.StartsWith("FullSize : 126976[Byte], Used : ", before);
            Ui.Place(main, 6, 0, Keys.F2, "M5");
            Ui.Place(main, 6, 5, Keys.F9, "M6");
            string after = Memory(main);
            // For "FullSize : 126976[Byte], Used : 900[Byte]" the third piece split at ':' is "
            // 900[Byte]", and cutting it at '[' leaves " 900", which int.Parse accepts with its
            // spaces.
            int used = int.Parse(before.Split(':')[2].Split('[')[0]), grown = int.Parse(after.Split(':')[2].Split('[')[0]);
            Assert.True(used > 0 && grown > used, before + " / " + after);
            // Measuring the size leaves no Transpose.$$$ in the MPS directory, unlike Compile with
            // AsmFileDir set.
            Assert.False(File.Exists(Path.Combine(Mps, "Transpose.$$$")));
            Ui.Close(main);
        });
    }

    [Fact]
    public void DownloadSendsTheAssembledProgramToTheController()
    {
        using (Controller controller = new Controller())
            Ui.Run(() =>
            {
                Form1 main = Ladder();
                controller.Link(main);
                // Answers No to the question the download asks first, shown as the first message
                // in AFaultyCellStopsCompileOnEachPathWithOneMessage.
                Ui.Reply = DialogResult.No;
                Ui.Click(main, "DownBtn");
                // Waits up to 20 seconds for the message and for the progress bar PB to be hidden
                // again.
                Ui.Wait(20000, () => Ui.Messages.Any(m => m.Contains("다운로드를 완료하였습니다")) && !main.PB.Visible);
                Assert.Contains("다운로드를 완료하였습니다", Ui.Messages.Last());

                // The pages the controller holds are the program as the assembler builds it.
                Dictionary<int, byte> flash = Controller.Hex(File.ReadAllLines(controller.Dump));
                // The dump was read above, before the second Controller below deletes the shared
                // path.
                main.AsmFileDir = Mps + Path.DirectorySeparatorChar;
                main.AsmFileName = "Transpose.$$$";
                Assert.True(main.Compile());
                Dictionary<int, byte> program = Controller.Hex(Assemble());
                // Every byte the assembler placed must be in the dump with the same value; the
                // dump may hold more addresses.
                Assert.All(program, b => Assert.Equal(b.Value, flash[b.Key]));
                // The assembled program starts at address 0x1000.
                Assert.Equal(0x1000, program.Keys.Min());

                // A controller that runs other firmware is sent no program.
                using (Controller other = new Controller("--version 0.0.7"))
                {
                    other.Link(main);
                    Ui.Click(main, "DownBtn");
                    Assert.StartsWith("펌웨어 버전이 다릅니다", Ui.Messages.Last());
                    // This controller's constructor deleted the shared dump path, so no file there
                    // means nothing was written.
                    Assert.False(File.Exists(other.Dump));
                }
                Ui.Close(main);
            });
    }

    [Fact]
    public void AFaultyCellStopsCompileOnEachPathWithOneMessage()
    {
        using (Controller controller = new Controller())
            Ui.Run(() =>
            {
                Form1 main = Ladder();
                controller.Link(main);
                // Row 7 holds the faulty rung; the rungs of Ladder above it compile.
                Ui.Place(main, 7, 0, Keys.F2, "Q5");
                Ui.Place(main, 7, 5, Keys.F9, "M9");
                // Cursor set to 0,0 so the asserts below show that the failure moved it to row 7,
                // column 0.
                main.Click_Cell_y = 0;
                main.Click_Cell_x = 0;
                Ui.Reply = DialogResult.No;
                Ui.Messages.Clear();
                Ui.Click(main, "DownBtn");
                // A plain 1.5 second wait with no condition, since no completion message is
                // expected.
                Ui.Wait(1500);
                // Exactly two messages: the save question and MsgLadderFail once, with nothing
                // from the connection or download after them.
                Assert.Equal(new[] { "변경된 프로그램을 저장하시겠습니까?", main.MsgLadderFail }, Ui.Messages.ToArray());
                Assert.Equal(7, main.Click_Cell_y);
                Assert.Equal(0, main.Click_Cell_x);
                Assert.True(main.SelectCell[7, 0]);
                Assert.False(File.Exists(controller.Dump));

                // The memory menu goes through the same compile: it raises MsgLadderFail alone and
                // moves the cursor to row 7 again.
                main.Click_Cell_y = 0;
                Assert.Equal(main.MsgLadderFail, Memory(main));
                Assert.Equal(7, main.Click_Cell_y);
                Ui.Close(main);
            });
    }

    [Fact]
    public void FirmwareVersionAndFirmwareDownload()
    {
        // Firmware download rewrites Transmap1.dll, so its text is kept here and written back at
        // the end.
        string map = Path.Combine(Mps, "Transmap1.dll"), kept = File.ReadAllText(map);
        using (Controller controller = new Controller())
            Ui.Run(() =>
            {
                Ui.Clean();
                Form1 main = Ui.Start();
                Ui.Device(main, "MPS-8A4R(T)");
                controller.Link(main);
                Ui.Click(main, "펌웨어버전ToolStrip");
                // The version shown for a controller started without --version; the package below
                // carries the same version in its file name.
                Assert.Equal("펌웨어 버전은 0.0.8 입니다.", Ui.Messages.Last());

                // The package with one more record, which runs over a 256-byte page boundary.
                List<string> lines = File.ReadAllLines(Path.Combine(Controller.Stubs, "Firmware", "MPSF0.0.8.mpf")).ToList();
                // Encrypted like the package's other lines, since all of them are read back
                // through main.Decrypt; it goes before the last line.
                lines.Insert(lines.Count - 1, main.Encrypt(":100BF8000102030405060708090A0B0C0D0E0F1065"));
                string package = Path.Combine(Path.GetDirectoryName(controller.Dump), "MPSF0.0.8.mpf");
                File.WriteAllLines(package, lines);
                // The file dialog that the menu opens returns this package.
                Ui.Dialog = Ui.FileDialog(package);
                Ui.Click(main, "펌웨어다운로드ToolStripMenuItem");
                Ui.Wait(20000, () => Ui.Messages.Any(m => m.Contains("다운로드를 완료하였습니다")) && !main.PB.Visible);
                Assert.Contains("다운로드를 완료하였습니다", Ui.Messages.Last());

                // The line that decrypts to .EQU _FuncEnd ends the part written to the map file;
                // the lines after it are the HEX image.
                int end = lines.FindIndex(l => main.Decrypt(l).Contains(".EQU _FuncEnd"));
                // The map file must hold those lines exactly as stored, still encrypted.
                Assert.Equal(lines.Take(end + 1), File.ReadAllLines(map));
                Dictionary<int, byte> image = Controller.Hex(lines.Skip(end + 1).Select(main.Decrypt));
                Dictionary<int, byte> flash = Controller.Hex(File.ReadAllLines(controller.Dump));
                // Every byte of the decrypted image, the inserted record included, must match the
                // dump.
                Assert.All(image, b => Assert.Equal(b.Value, flash[b.Key]));
                Ui.Close(main);
            });
        // Restores the map file once the controller is disposed.
        File.WriteAllText(map, kept);
    }

    [Fact]
    public void MonitoringShowsTheControllerValuesInEachDisplayMode()
    {
        Ui.Run(() =>
        {
            Form1 main = Ladder();
            // Ui.Field reads the main form's D_Adr, M_Adr and T_Adr, used below as offsets into
            // the controller's memory.
            int d = (int)Ui.Field(main, "D_Adr"), m = (int)Ui.Field(main, "M_Adr"), t = (int)Ui.Field(main, "T_Adr");
            // Another device and back: monitoring reads this device's addresses again.
            Ui.Device(main, "MPS-16A8R(T)");
            Ui.Device(main, "MPS-8A4R(T)");
            // FEFF puts FE then FF at D0, read as 0xFFFE: 65534 unsigned, -2 signed. 04 sets bit 2
            // of M byte 0, so M2 is TRUE and M1 FALSE. 2C01 makes T0 0x012C = 300.
            using (Controller controller = new Controller(d.ToString() + "=FEFF", (m + 0).ToString() + "=04", t.ToString() + "=2C01"))
            {
                controller.Link(main);
                Ui.Click(main, "Monitoring_Btn");
                Assert.True(main.IsMonitor);
                // Each read calls WhatType on the cell before MakeMtValue.
                Func<int, int, string> shown = (y, x) => { Ui.Call(main, "WhatType", y, x); return (string)Ui.Call(main, "MakeMtValue", y, x); };
                // Waits up to 3 seconds for the values to arrive from the controller.
                Ui.Wait(3000, () => shown(0, 5) == "TRUE" && shown(5, 2) == "-2" && shown(3, 2) == "300");
                Assert.Equal("TRUE", shown(0, 5));        // coil M2
                Assert.Equal("FALSE", shown(0, 1));       // contact M1
                Assert.Equal("-2", shown(5, 2));          // D0 of the ADD block
                Assert.Equal("300", shown(3, 2));         // timer T0

                main.Click_Cell_y = 5;
                main.Click_Cell_x = 2;
                // Texts must match the menu exactly as spelled; Signd Decimal comes last, so the
                // cell ends in the mode it showed before.
                string[] modes = { "Unsignd Decimal", "Hexdexcimal", "Binary", "Signd Decimal" };
                // 0xFFFE in each mode, in the order of the modes above.
                string[] values = { "65534", "16#FFFE", "2#1111111111111110", "-2" };
                for (int i = 0; i < modes.Length; i++)
                {
                    // A right click 10 pixels inside the cell at column 2, row 5, the D0 cell,
                    // opens its context menu.
                    Ui.Call(main, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, main.Grid_Zero_x + 2 * main.Grid_Width + 10, main.Grid_Zero_y + 5 * main.Grid_Default_Height + 10, 0));
                    main.ContextMenu.MenuItems.Cast<MenuItem>().First(item => item.Text == modes[i]).PerformClick();
                    Assert.Equal(values[i], shown(5, 2));
                }
                // Control+M turns monitoring off.
                Ui.Key(main, Keys.Control | Keys.M);
                Assert.False(main.IsMonitor);
                Ui.Close(main);
            }
        });
    }

    /// <summary>Whether the cell shows text: a light pixel on the dark cell.</summary>
    static bool Drawn(DataGridView grid, int column, int row)
    {
        // The rectangle of the cell as laid out, not cut to the part in view.
        Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
        using (Bitmap image = new Bitmap(grid.Width, grid.Height))
        {
            // The whole grid is drawn into a bitmap of its own size.
            grid.DrawToBitmap(image, new Rectangle(0, 0, grid.Width, grid.Height));
            // Scans from two pixels inside each edge of the cell, so its borders are not counted.
            for (int x = cell.Left + 2; x < cell.Right - 2; x++)
                for (int y = cell.Top + 2; y < cell.Bottom - 2; y++)
                    if (image.GetPixel(x, y).GetBrightness() > 0.5) return true;
        }
        // No light pixel found, also when the cell rectangle is empty.
        return false;
    }

    [Fact]
    public void DataTableMonitorsItsRows()
    {
        Ui.Run(() =>
        {
            Form1 main = Ladder();
            int d = (int)Ui.Field(main, "D_Adr"), m = (int)Ui.Field(main, "M_Adr");
            // M12 is bit 4 of M's byte 1, as the compile and the ladder's monitoring take it.
            using (Controller controller = new Controller((d + 2).ToString() + "=3930", (m + 1).ToString() + "=10", (d + 400).ToString() + "=D204"))
            {
                // 3930 at D byte 2 makes D1 0x3039 = 12345; 10 at M byte 1 sets bit 4, so M12 is
                // TRUE and M14 FALSE; D204 at D byte 400 makes D200 0x04D2 = 1234.
                controller.Link(main);
                Ui.Click(main, "DataTable_Menu");
                Data_Table table = Ui.Open<Data_Table>();
                // D200 lies past byte 255 of its area, and a blank row stands above M12.
                string[] names = { "D1", null, "M12", "M14", "D200" };
                for (int i = 0; i < names.Length; i++)
                {
                    table.DGV.Rows.Add();
                    table.DGV[0, i].Value = names[i];
                    // The null row gets no end-edit call and stays blank.
                    if (names[i] != null) Ui.Call(table.DGV, "OnCellEndEdit", new DataGridViewCellEventArgs(0, i));
                }
                // A row that no longer reads as an address when monitoring starts stops it again.
                main.TypeData = 0;
                // Row 5 is entered while TypeData is 0, and TypeData is 1 again before monitoring
                // starts.
                table.DGV[0, 5].Value = "MW2";
                Ui.Call(table.DGV, "OnCellEndEdit", new DataGridViewCellEventArgs(0, 5));
                main.TypeData = 1;
                Ui.Click(table, "Menu_Monitor");
                // The start was refused: the table is not monitoring, not busy, and the main
                // form's MT_Tick timer is off.
                Assert.False(table.IsMonitor || table.TableBusy || main.MT_Tick.Enabled);
                // With row 5 gone, the next start sees only rows 0 to 4.
                table.DGV.Rows.RemoveAt(5);

                Ui.Click(table, "Menu_Monitor");
                // Waits up to 3 seconds for D200, the last row.
                Ui.Wait(3000, () => Convert.ToString(table.DGV[3, 4].Value) == "1234");
                Assert.Equal("12345", Convert.ToString(table.DGV[3, 0].Value));
                Assert.Equal("TRUE", table.DGV[3, 2].Value);
                Assert.Equal("FALSE", table.DGV[3, 3].Value);
                Assert.Equal("1234", Convert.ToString(table.DGV[3, 4].Value));
                // Row 0 shows text in column 0, its name, and column 3, its value, but none in
                // column 1.
                Assert.True(Drawn(table.DGV, 0, 0) && Drawn(table.DGV, 3, 0));
                Assert.False(Drawn(table.DGV, 1, 0));
                Ui.Close(main);
            }
        });
    }

    [Fact]
    public void WithNothingListeningEachJobReportsTheConnectionError()
    {
        Ui.Run(() =>
        {
            Form1 main = Ladder();
            int port;
            // Disposed right after linking, so the linked port has no process behind it.
            using (Controller gone = new Controller()) { port = gone.Port; gone.Link(main); }
            Ui.Reply = DialogResult.No;
            Ui.Messages.Clear();
            // Three jobs in a row: download, firmware version and monitoring.
            Ui.Click(main, "DownBtn");
            Ui.Click(main, "펌웨어버전ToolStrip");
            Ui.Click(main, "Monitoring_Btn");
            Assert.False(main.IsMonitor);
            // A refused connection and one that times out have each their own message.
            string[] refused = { "127.0.0.1에 접속할 수 없습니다.", "TCP/IP 설정에 문제가 발생하였습니다." };
            // Four messages: the save question answered No, then one error from each job in that
            // order.
            Assert.Equal(4, Ui.Messages.Count);
            Assert.Contains(Ui.Messages[1], refused);
            Assert.Contains(Ui.Messages[2], refused);
            // Monitoring's error starts with MsgConnectFail and may go on after it.
            Assert.StartsWith(main.MsgConnectFail, Ui.Messages[3]);
            // The ladder can still be edited after the errors.
            Ui.Place(main, 8, 0, Keys.F2, "M7");
            Assert.Equal("M7", main.Grid_Name[8, 0]);
            Ui.Close(main);
        });
    }
}
