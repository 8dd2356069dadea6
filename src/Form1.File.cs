/*
 * Places multi-cell function blocks into the editing grid and loads saved settings and program
 * data at startup, both as methods of the main form. FnWrite3 finds how far empty space reaches to
 * the left of the target cell and takes an undo snapshot. It then writes the head and argument
 * cells into the shared grid arrays and the symbol lookup, fills the gap with horizontal line
 * cells, and takes a second snapshot before rechecking and repainting. Option_Load makes sure the
 * settings file and the recent-file list exist, and puts the current file at the front of that
 * list. It then reads a single record line from the settings file and routes each record by its
 * key prefix into form fields, grid arrays and toolbox state; any failure ends the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.IO.Ports;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Places a function block whose head goes at row nY, column nX. FnStr[0] is the head text
        /// and FnStr[1..] are the argument cells to its right. data[i-1] holds the operand name for
        /// FnStr[i], so data needs at least FnStr.Length - 1 entries, and columns nX through nX +
        /// FnStr.Length - 1 must lie inside the grid.
        /// </summary>
        public void FnWrite3(string[] FnStr, string[] data, int nY, int nX)
        {
            // Counts the head cell plus each empty cell directly to its left. It starts at 1 so
            // that a head with no free space beside it still covers one cell.
            int backCell = 1;

            // Scans left from the column just before the head and stops at the first non-empty
            // cell. Example: the head is at nX = 5, columns 4 and 3 are empty and column 2 holds
            // something, so backCell ends at 3.
            for (int x = nX - 1; x > -1; x--)
            {
                // Row 0 has no row above it, so the "yLine" test is skipped there. On other rows,
                // a cell above that contains "yLine" also stops the scan, so the left fill never
                // runs under it.
                if (nY > 0)
                {
                    if (Grid_State[nY - 1, x].Contains("yLine"))
                    {
                        break;
                    }
                }
                if (Grid_State[nY, x] == "") backCell++;
                else break;
            }

            // Takes the before-edit undo snapshot: one call for the head position with span
            // backCell, then one call per function cell with span 1. This happens before any grid
            // array is touched.
            Undo(3, nX, nY, backCell);
            for (int i = 0; i < FnStr.Length; i++) Undo(3, nX + i, nY, 1);
            // Writes the total span into each of the last backCell + FnStr.Length UndoLength slots
            // below Undo_Index. With backCell = 3 and a three-cell function, six slots each get 6.
            for (int i = 0; i < FnStr.Length + backCell; i++) UndoLength[Undo_Index - 1 - i] = backCell + FnStr.Length;


            // The head cell text is prefixed with "[Fn]" and marked in use in IsUse; argument
            // cells are not marked here. CellHeightResize runs after each cell's content is set.
            Grid_State[nY, nX] = "[Fn]" + FnStr[0];
            CellHeightResize(nY, nX);
            IsUse[nY, nX] = true;
            for (int i = 1; i < FnStr.Length; i++)
            {
                // Argument cells use the "FnLine" prefix followed by that argument's text from
                // FnStr.
                Grid_State[nY, nX + i] = "FnLine" + FnStr[i];


                // data is offset by one from FnStr: data[0] belongs to the first argument cell at
                // nX + 1.
                Grid_Name[nY, nX + i] = data[i - 1];
                Point_Name_Change(nY, nX + i, "CHECK");

                // Scans the symbol table in a linear search. When a stored address equals the
                // upper-cased operand name, the name at the same index in Symbol is copied in.
                // With duplicate addresses the last match wins. With no match, Grid_Symbol keeps
                // whatever value that cell already had.
                for (int j = 0; j < Symbol_Address.Count; j++)
                {
                    if (Symbol_Address[j] == Grid_Name[nY, nX + i].ToUpper())
                    {
                        Grid_Symbol[nY, nX + i] = Symbol[j];
                    }
                }
                CellHeightResize(nY, nX + i);
            }
            // Turns the empty cells counted into backCell into "xLine" cells, joining the head to
            // whatever stopped the scan. When backCell is 1 this loop does nothing.
            for (int i = 1; i < backCell; i++) Grid_State[nY, (nX - i)] = "xLine";

            // Takes the after-edit snapshot over exactly the same cells and spans as the
            // before-edit one, so the two snapshot groups line up.
            Undo(3, nX, nY, backCell);
            for (int i = 0; i < FnStr.Length; i++) Undo(3, nX + i, nY, 1);
            for (int i = 0; i < FnStr.Length + backCell; i++) UndoLength[Undo_Index - 1 - i] = backCell + FnStr.Length;
            // Only the function's own cells are selected, not the "xLine" fill to the left.
            for (int i = 0; i < FnStr.Length; i++) SelectCell[nY, nX + i] = true;
            // Marks the program as changed and resets the redo counter, since this new edit starts
            // a fresh history branch.
            IsChanged = 1;
            Redo_Cnt = 0;

            // Runs the compile check only after the grid is fully updated. The method then sets
            // IsInvalidata and calls Invalidate to schedule a repaint.
            CompileCheck(false);
            IsInvalidata = true;
            Invalidate();

        }
        /// <summary>
        /// Loads settings and program state into the form's fields. A null SaveFileName selects the
        /// default settings file in the startup folder; otherwise SaveFileDir + SaveFileName names
        /// the file to read. Fields whose key is missing from the file keep their earlier values,
        /// except TypeData and NewIO. Any exception ends the process.
        /// </summary>
        public void Option_Load()
        {
            try
            {
                // These two are reset to 0 first, so a file without their keys leaves them at 0
                // instead of the previous file's values.
                TypeData = 0;
                NewIO = 0;
                // Without a chosen file, the default "TELVARIA.INI" in the startup folder is used,
                // and MakeTelvariaINI is called if that file does not exist.
                if (SaveFileName == null)
                {
                    SaveFileDir = Application.StartupPath + "\\";
                    SaveFileName = "TELVARIA.INI";
                }
                if (!File.Exists(SaveFileDir + SaveFileName)) MakeTelvariaINI();
                List<string> dm = new List<string>();
                // The recent-file list is a plain text file with one path per line. It is created
                // empty if missing so the reader below can always open it.
                if (!File.Exists(Application.StartupPath + "\\recentopen.dll"))
                {
                    FileStream f1 = File.Create(Application.StartupPath + "\\recentopen.dll");
                    f1.Close();
                    f1.Dispose();
                }

                // Reads every line into dm, keeping the file's order, where the first line is the
                // most recent.
                StreamReader sr = new StreamReader(new FileStream(Application.StartupPath + "\\recentopen.dll", FileMode.Open, FileAccess.Read, FileShare.Read));
                while (true)
                {
                    var temp = sr.ReadLine();
                    if (temp == null) break;
                    dm.Add(temp);
                }
                sr.Close();
                sr.Dispose();

                // Only a real project file is added to the list; the default settings name and an
                // empty name are skipped. An existing entry is moved to the front, and a new one
                // is inserted there. Example: with [A,B,C,D,E], opening C gives [C,A,B,D,E];
                // opening F writes [F,A,B,C,D], and E is dropped from the file.
                if (SaveFileName != "TELVARIA.INI" && SaveFileName != "")
                {
                    // Contains does an exact, case-sensitive match, so the same path typed with
                    // different letter case counts as a separate entry.
                    if (dm.Contains(SaveFileDir + SaveFileName)) dm.RemoveAt(dm.IndexOf(SaveFileDir + SaveFileName));
                    dm.Insert(0, SaveFileDir + SaveFileName);

                    // FileMode.Create truncates the file, and the loop writes at most the first
                    // five entries.
                    StreamWriter sw = new StreamWriter(new FileStream(Application.StartupPath + "\\recentopen.dll", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite));
                    for (int i = 0; i < 5; i++)
                    {
                        if (dm.Count <= i) break;
                        sw.WriteLine(dm[i]);
                    }
                    sw.Close();
                    sw.Dispose();
                }

                // Each of the five recent-file items shows its 1-based position and path, or is
                // hidden when the list is shorter. This uses dm as held in memory, which matches
                // the five entries written.
                if (dm.Count > 0)
                {
                    RecentOpen1.Text = "1. " + dm[0];
                    RecentOpen1.Visible = true;
                }
                else RecentOpen1.Visible = false;

                if (dm.Count > 1)
                {
                    RecentOpen2.Text = "2. " + dm[1];
                    RecentOpen2.Visible = true;
                }
                else RecentOpen2.Visible = false;

                if (dm.Count > 2)
                {
                    RecentOpen3.Text = "3. " + dm[2];
                    RecentOpen3.Visible = true;
                }
                else RecentOpen3.Visible = false;

                if (dm.Count > 3)
                {
                    RecentOpen4.Text = "4. " + dm[3];
                    RecentOpen4.Visible = true;
                }
                else RecentOpen4.Visible = false;

                if (dm.Count > 4)
                {
                    RecentOpen5.Text = "5. " + dm[4];
                    RecentOpen5.Visible = true;
                }
                else RecentOpen5.Visible = false;

                // The settings file is read as a single line: only the first line is taken, passed
                // through Decrypt, and split on "$$/" into records. Each record is a key followed
                // directly by its value, with no separator. Empty records are skipped.
                StreamReader sr2 = new StreamReader(new FileStream(SaveFileDir + SaveFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                string[] all_data = Decrypt(sr2.ReadLine()).Split(new string[] { "$$/" }, StringSplitOptions.None);
                for (int j_a1 = 0; j_a1 < all_data.Length; j_a1++)
                {
                    if (all_data[j_a1] == "")
                    {
                        continue;
                    }
                    // Keys are tested with StartsWith in the order written here, and the first
                    // match wins. The value is the record with the key text removed by Replace.
                    // Where one key is a prefix of another, the longer key must come first: "Grid
                    // TextColor" is tested before "Grid Text", "Grid SymbolColor" before "Grid
                    // Symbol", and "EepromTm" before "EepromT".
                    if (all_data[j_a1].StartsWith("Language"))
                    {
                        Language = all_data[j_a1].Replace("Language", "");
                    }
                    else if (all_data[j_a1].StartsWith("Download Method"))
                    {
                        DnMethod = all_data[j_a1].Replace("Download Method", "");
                    }
                    else if (all_data[j_a1].StartsWith("Ip Address"))
                    {
                        // IPAddress.Parse throws on malformed text, which lands in the catch block
                        // at the end and ends the application.
                        IpAdr = IPAddress.Parse(all_data[j_a1].Replace("Ip Address", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Ip Port"))
                    {
                        IpPort = all_data[j_a1].Replace("Ip Port", "");
                    }
                    else if (all_data[j_a1].StartsWith("DownLoad Port Name"))
                    {
                        DNPort = all_data[j_a1].Replace("DownLoad Port Name", "");
                    }
                    else if (all_data[j_a1].StartsWith("Serial #1 Port Baudrate"))
                    {
                        // int.Parse throws on empty or non-numeric text. Like every parse in this
                        // loop, that aborts the whole load rather than skipping the one record.
                        S1Port_Baudrate = int.Parse(all_data[j_a1].Replace("Serial #1 Port Baudrate", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #2 Port Baudrate"))
                    {
                        S2Port_Baudrate = int.Parse(all_data[j_a1].Replace("Serial #2 Port Baudrate", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #3 Port Baudrate"))
                    {
                        S3Port_Baudrate = int.Parse(all_data[j_a1].Replace("Serial #3 Port Baudrate", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #1 Port DataBit"))
                    {
                        S1Port_DataBit = int.Parse(all_data[j_a1].Replace("Serial #1 Port DataBit", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #2 Port DataBit"))
                    {
                        S2Port_DataBit = int.Parse(all_data[j_a1].Replace("Serial #2 Port DataBit", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #3 Port DataBit"))
                    {
                        S3Port_DataBit = int.Parse(all_data[j_a1].Replace("Serial #3 Port DataBit", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #1 Port StopBit"))
                    {
                        // Enum.Parse accepts either the member name or its numeric value as text,
                        // matched case-sensitively.
                        S1Port_StopBit = (StopBits)Enum.Parse(typeof(StopBits), all_data[j_a1].Replace("Serial #1 Port StopBit", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #2 Port StopBit"))
                    {
                        S2Port_StopBit = (StopBits)Enum.Parse(typeof(StopBits), all_data[j_a1].Replace("Serial #2 Port StopBit", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #3 Port StopBit"))
                    {
                        S3Port_StopBit = (StopBits)Enum.Parse(typeof(StopBits), all_data[j_a1].Replace("Serial #3 Port StopBit", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #1 Port Parity"))
                    {
                        S1Port_Parity = (Parity)Enum.Parse(typeof(Parity), all_data[j_a1].Replace("Serial #1 Port Parity", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #2 Port Parity"))
                    {
                        S2Port_Parity = (Parity)Enum.Parse(typeof(Parity), all_data[j_a1].Replace("Serial #2 Port Parity", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #3 Port Parity"))
                    {
                        S3Port_Parity = (Parity)Enum.Parse(typeof(Parity), all_data[j_a1].Replace("Serial #3 Port Parity", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #1 Port Mode"))
                    {
                        S1PortMode = all_data[j_a1].Replace("Serial #1 Port Mode", "");
                    }
                    else if (all_data[j_a1].StartsWith("Serial #2 Port Mode"))
                    {
                        S2PortMode = all_data[j_a1].Replace("Serial #2 Port Mode", "");
                    }
                    else if (all_data[j_a1].StartsWith("Serial #3 Port Mode"))
                    {
                        S3PortMode = all_data[j_a1].Replace("Serial #3 Port Mode", "");
                    }
                    else if (all_data[j_a1].StartsWith("Serial #1 Port Slave Address"))
                    {
                        S1SlaveAdr = int.Parse(all_data[j_a1].Replace("Serial #1 Port Slave Address", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #2 Port Slave Address"))
                    {
                        S2SlaveAdr = int.Parse(all_data[j_a1].Replace("Serial #2 Port Slave Address", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Serial #3 Port Slave Address"))
                    {
                        S3SlaveAdr = int.Parse(all_data[j_a1].Replace("Serial #3 Port Slave Address", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Grid Width"))
                    {
                        Grid_Width = int.Parse(all_data[j_a1].Replace("Grid Width", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Grid Height"))
                    {
                        Grid_Default_Height = int.Parse(all_data[j_a1].Replace("Grid Height", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Grid X Count"))
                    {
                        Grid_x_Count = int.Parse(all_data[j_a1].Replace("Grid X Count", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Ramclear Checked"))
                    {
                        // Expects five comma-separated booleans in P, M, D, C, T order. bool.Parse
                        // accepts "True"/"False" in any letter case, and fewer than five items
                        // throws.
                        string[] b_temp = all_data[j_a1].Replace("Ramclear Checked", "").Split(',');
                        Pck = bool.Parse(b_temp[0]);
                        Mck = bool.Parse(b_temp[1]);
                        Dck = bool.Parse(b_temp[2]);
                        Cck = bool.Parse(b_temp[3]);
                        Tck = bool.Parse(b_temp[4]);
                    }
                    else if (all_data[j_a1].StartsWith("Ramclear P Area"))
                    {
                        // Each "Area" record holds two comma-separated integers, stored into that
                        // area's pair of fields in order.
                        string[] b_temp = all_data[j_a1].Replace("Ramclear P Area", "").Split(',');
                        RamClear_P1 = int.Parse(b_temp[0]);
                        RamClear_P2 = int.Parse(b_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Ramclear M Area"))
                    {
                        string[] b_temp = all_data[j_a1].Replace("Ramclear M Area", "").Split(',');
                        RamClear_M1 = int.Parse(b_temp[0]);
                        RamClear_M2 = int.Parse(b_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Ramclear D Area"))
                    {
                        string[] b_temp = all_data[j_a1].Replace("Ramclear D Area", "").Split(',');
                        RamClear_D1 = int.Parse(b_temp[0]);
                        RamClear_D2 = int.Parse(b_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Ramclear C Area"))
                    {
                        string[] b_temp = all_data[j_a1].Replace("Ramclear C Area", "").Split(',');
                        RamClear_C1 = int.Parse(b_temp[0]);
                        RamClear_C2 = int.Parse(b_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Ramclear T Area"))
                    {
                        string[] b_temp = all_data[j_a1].Replace("Ramclear T Area", "").Split(',');
                        RamClear_T1 = int.Parse(b_temp[0]);
                        RamClear_T2 = int.Parse(b_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Header Font"))
                    {
                        string[] b_temp = all_data[j_a1].Replace("Header Font", "").Split(',');
                        // Expects "family,size". The integer size becomes the font's em-size in
                        // points.
                        Header_Font = new Font(b_temp[0], int.Parse(b_temp[1]));
                    }
                    else if (all_data[j_a1].StartsWith("Grid Font"))
                    {
                        string[] b_temp = all_data[j_a1].Replace("Grid Font", "").Split(',');
                        Grid_Font = new Font(b_temp[0], int.Parse(b_temp[1]));
                    }
                    else if (all_data[j_a1].StartsWith("Grid BackColor"))
                    {
                        // Colors are stored as a single signed ARGB integer. For example, -1 gives
                        // opaque white (0xFFFFFFFF).
                        Grid_BackColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("Grid BackColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("Grid LineColor"))
                    {
                        Grid_LineColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("Grid LineColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("Grid DiagramColor"))
                    {
                        // The key text "Grid DiagramColor" fills Grid_PointColor.
                        Grid_PointColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("Grid DiagramColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("Grid TextColor"))
                    {
                        Grid_TextColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("Grid TextColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("Grid SymbolColor"))
                    {
                        Grid_SymbolColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("Grid SymbolColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("GridSelectColor"))
                    {
                        GridSelectColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("GridSelectColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("GridCursorColor"))
                    {
                        GridCursorColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("GridCursorColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("HeaderTextColor"))
                    {
                        Grid_HeaderTextColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("HeaderTextColor", "")));
                    }
                    else if (all_data[j_a1].StartsWith("Monitoring Color"))
                    {
                        MT_Color = Color.FromArgb(int.Parse(all_data[j_a1].Replace("Monitoring Color", "")));
                    }
                    else if (all_data[j_a1].StartsWith("TextBox Color"))
                    {
                        TextBoxColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("TextBox Color", "")));
                    }
                    else if (all_data[j_a1].StartsWith("TextBoxFont Color"))
                    {
                        TextBoxFontColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("TextBoxFont Color", "")));
                    }
                    else if (all_data[j_a1].StartsWith("ToolBox BackColor"))
                    {
                        ToolBox_BackColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("ToolBox BackColor", "")));
                        // Toolbox colors are applied to TV_ToolBox right away as well as being
                        // stored.
                        TV_ToolBox.BackColor = ToolBox_BackColor;
                    }
                    else if (all_data[j_a1].StartsWith("ToolBox FontColor"))
                    {
                        ToolBox_FontColor = Color.FromArgb(int.Parse(all_data[j_a1].Replace("ToolBox FontColor", "")));
                        TV_ToolBox.ForeColor = ToolBox_FontColor;
                    }
                    else if (all_data[j_a1].StartsWith("CPU Name"))
                    {
                        // Maps DeviceName onto one of two CPU_Name values using the fixed lists
                        // below, and any name not listed falls back to "MP100". P_Len and MaxRam
                        // then follow from CPU_Name: "MP100" gives 7 and 4096, and "MP200" gives
                        // 11 and 7168.
                        DeviceName = all_data[j_a1].Replace("CPU Name", "");
                        if (DeviceName == "MPS-8A4R(T)-R2" || DeviceName == "MPS-16A8R(T)-R2" || DeviceName == "MPS-8A4R(T)") CPU_Name = "MP100";
                        else if (DeviceName == "MPS-16A8R(T)" || DeviceName == "MPS-16A8R8T" || DeviceName == "MPS-8A8R" || DeviceName == "MPA-16A16R(T)") CPU_Name = "MP200";
                        else CPU_Name = "MP100";

                        if (CPU_Name == "MP100")
                        {
                            P_Len = 7;
                            MaxRam = 4096;
                        }
                        else if (CPU_Name == "MP200")
                        {
                            P_Len = 11;
                            MaxRam = 7168;
                        }
                    }
                    else if (all_data[j_a1].StartsWith("I/O Direction"))
                    {
                        // "I/O Direction" records are recognized but ignored. Without this branch
                        // they would fall through to later keys.
                        continue;
                    }
                    else if (all_data[j_a1].StartsWith("TypeData"))
                    {
                        TypeData = int.Parse(all_data[j_a1].Replace("TypeData", ""));
                    }
                    else if (all_data[j_a1].StartsWith("NewIO"))
                    {
                        NewIO = int.Parse(all_data[j_a1].Replace("NewIO", ""));
                    }
                    else if (all_data[j_a1].StartsWith("M Area Length"))
                    {
                        M_Len = int.Parse(all_data[j_a1].Replace("M Area Length", ""));
                    }
                    else if (all_data[j_a1].StartsWith("D Area Length"))
                    {
                        D_Len = int.Parse(all_data[j_a1].Replace("D Area Length", ""));
                    }
                    else if (all_data[j_a1].StartsWith("C Area Length"))
                    {
                        C_Len = int.Parse(all_data[j_a1].Replace("C Area Length", ""));
                    }
                    else if (all_data[j_a1].StartsWith("T Area Length"))
                    {
                        T_Len = int.Parse(all_data[j_a1].Replace("T Area Length", ""));
                    }
                    else if (all_data[j_a1].StartsWith("UseCh1"))
                    {
                        UseCh1 = bool.Parse(all_data[j_a1].Replace("UseCh1", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Rx1 Buffer Length"))
                    {
                        RX1_Len = int.Parse(all_data[j_a1].Replace("Rx1 Buffer Length", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Tx1 Buffer Length"))
                    {
                        TX1_Len = int.Parse(all_data[j_a1].Replace("Tx1 Buffer Length", ""));
                    }
                    else if (all_data[j_a1].StartsWith("UseI2C"))
                    {
                        UseI2C = bool.Parse(all_data[j_a1].Replace("UseI2C", ""));
                    }
                    else if (all_data[j_a1].StartsWith("UserMem"))
                    {
                        UserMemLen = int.Parse(all_data[j_a1].Replace("UserMem", ""));
                    }
                    else if (all_data[j_a1].StartsWith("UseEeprom"))
                    {
                        // Expects four comma-separated booleans in M, D, C, T order.
                        string[] eep_temp = all_data[j_a1].Replace("UseEeprom", "").Split(',');
                        UseEepromM = bool.Parse(eep_temp[0]);
                        UseEepromD = bool.Parse(eep_temp[1]);
                        UseEepromC = bool.Parse(eep_temp[2]);
                        UseEepromT = bool.Parse(eep_temp[3]);
                    }
                    else if (all_data[j_a1].StartsWith("EepromM"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("EepromM", "").Split(',');
                        EepromM1 = int.Parse(eep_temp[0]);
                        EepromM2 = int.Parse(eep_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("EepromD"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("EepromD", "").Split(',');
                        EepromD1 = int.Parse(eep_temp[0]);
                        EepromD2 = int.Parse(eep_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("EepromC"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("EepromC", "").Split(',');
                        EepromC1 = int.Parse(eep_temp[0]);
                        EepromC2 = int.Parse(eep_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("EepromTm"))
                    {
                        // Tested ahead of "EepromT" because "EepromTm" also starts with "EepromT".
                        // A record such as "EepromTm5" would otherwise be split on commas and fail
                        // to parse.
                        EepromTm = int.Parse(all_data[j_a1].Replace("EepromTm", ""));
                    }
                    else if (all_data[j_a1].StartsWith("EepromT"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("EepromT", "").Split(',');
                        EepromT1 = int.Parse(eep_temp[0]);
                        EepromT2 = int.Parse(eep_temp[1]);
                    }
                    else if (all_data[j_a1].StartsWith("UsePWM"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("UsePWM", "").Split(',');
                        // Each of these lists is cleared and refilled, so its length becomes the
                        // number of comma-separated items in the record.
                        UsePWM.Clear();
                        for (int i = 0; i < eep_temp.Length; i++) UsePWM.Add(bool.Parse(eep_temp[i]));
                    }
                    else if (all_data[j_a1].StartsWith("UseHCNT"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("UseHCNT", "").Split(',');
                        UseHCNT.Clear();
                        for (int i = 0; i < eep_temp.Length; i++) UseHCNT.Add(bool.Parse(eep_temp[i]));
                    }
                    else if (all_data[j_a1].StartsWith("UseADC"))
                    {
                        string[] eep_temp = all_data[j_a1].Replace("UseADC", "").Split(',');
                        UseADC.Clear();
                        for (int i = 0; i < eep_temp.Length; i++) UseADC.Add(bool.Parse(eep_temp[i]));
                    }
                    else if (all_data[j_a1].StartsWith("CompareExtend"))
                    {
                        // Each "...Extend" record restores whether one top-level TV_ToolBox node
                        // is expanded, at a fixed node index per key. The nodes must already exist
                        // when Option_Load runs.
                        if (bool.Parse(all_data[j_a1].Replace("CompareExtend", ""))) TV_ToolBox.Nodes[0].Expand();
                        else TV_ToolBox.Nodes[0].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("ConversionExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("ConversionExtend", ""))) TV_ToolBox.Nodes[1].Expand();
                        else TV_ToolBox.Nodes[1].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("MathExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("MathExtend", ""))) TV_ToolBox.Nodes[2].Expand();
                        else TV_ToolBox.Nodes[2].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("CounterExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("CounterExtend", ""))) TV_ToolBox.Nodes[3].Expand();
                        else TV_ToolBox.Nodes[3].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("TimerExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("TimerExtend", ""))) TV_ToolBox.Nodes[4].Expand();
                        else TV_ToolBox.Nodes[4].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("LogicControlExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("LogicControlExtend", ""))) TV_ToolBox.Nodes[5].Expand();
                        else TV_ToolBox.Nodes[5].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("WordLogicExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("WordLogicExtend", ""))) TV_ToolBox.Nodes[6].Expand();
                        else TV_ToolBox.Nodes[6].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("AnalogExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("AnalogExtend", ""))) TV_ToolBox.Nodes[7].Expand();
                        else TV_ToolBox.Nodes[7].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("MoveExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("MoveExtend", ""))) TV_ToolBox.Nodes[8].Expand();
                        else TV_ToolBox.Nodes[8].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("ProgramControlExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("ProgramControlExtend", ""))) TV_ToolBox.Nodes[9].Expand();
                        else TV_ToolBox.Nodes[9].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("ShiftAndRotateExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("ShiftAndRotateExtend", ""))) TV_ToolBox.Nodes[9].Expand();
                        else TV_ToolBox.Nodes[10].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("SerialportExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("SerialportExtend", ""))) TV_ToolBox.Nodes[10].Expand();
                        else TV_ToolBox.Nodes[1].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("I2CExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("I2CExtend", ""))) TV_ToolBox.Nodes[11].Expand();
                        else TV_ToolBox.Nodes[12].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("CLCDExtend"))
                    {
                        if (bool.Parse(all_data[j_a1].Replace("CLCDExtend", ""))) TV_ToolBox.Nodes[12].Expand();
                        else TV_ToolBox.Nodes[13].Collapse();
                    }
                    else if (all_data[j_a1].StartsWith("END"))
                    {
                        // "END" records are recognized and ignored.
                        continue;
                    }
                    else if (all_data[j_a1].StartsWith("Grid End"))
                    {
                        // Grid_End must be read before the "GridHeight BF" record, because that
                        // record's loop uses it. Record order in the file therefore matters.
                        Grid_End = int.Parse(all_data[j_a1].Replace("Grid End", ""));
                    }
                    else if (all_data[j_a1].StartsWith("Grid Command"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Grid Command", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        // Items come in row,column,state triples, so the item count must be a
                        // multiple of three or the index runs past the end and throws. Cells not
                        // listed keep their current Grid_State.
                        for (int i = 0; i < data.Length; i = i + 3) Grid_State[int.Parse(data[i]), int.Parse(data[i + 1])] = data[i + 2];
                    }
                    else if (all_data[j_a1].StartsWith("Grid Text"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Grid Text", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        // "$$." in a value stands for a comma, since commas separate the fields.
                        // Example: "3,4,A$$.B" sets Grid_Name[3,4] to "A,B".
                        for (int i = 0; i < data.Length; i = i + 3) Grid_Name[int.Parse(data[i]), int.Parse(data[i + 1])] = data[i + 2].Replace("$$.", ",");
                    }
                    else if (all_data[j_a1].StartsWith("Grid Symbol"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Grid Symbol", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        for (int i = 0; i < data.Length; i = i + 3)
                        {
                            // Unlike the other grid records, a bad symbol triple is skipped on its
                            // own instead of aborting the load.
                            try
                            {
                                Grid_Symbol[int.Parse(data[i]), int.Parse(data[i + 1])] = data[i + 2].Replace("$$.", ",");
                            }
                            catch
                            {
                            }
                        }

                    }
                    else if (all_data[j_a1].StartsWith("Grid Check"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Grid Check", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        // Items come in row,column pairs, and each listed cell gets IsUse set to
                        // false.
                        for (int i = 0; i < data.Length; i = i + 2) IsUse[int.Parse(data[i]), int.Parse(data[i + 1])] = false;
                    }
                    else if (all_data[j_a1].StartsWith("GridHeight BF"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("GridHeight BF", "");
                        string[] data = all_data[j_a1].Split(',');
                        // Holds a flat, row-major list with Grid_x_Count values per row for rows 0
                        // through Grid_End. Example: with Grid_x_Count = 10, row 2, column 3 reads
                        // data[23]. Missing or non-numeric entries fall back to
                        // Grid_Default_Height.
                        for (int i = 0; i <= Grid_End; i++)
                        {
                            for (int j = 0; j < Grid_x_Count; j++)
                            {
                                try
                                {
                                    Grid_Height_BF[i, j] = int.Parse(data[(i * Grid_x_Count) + j]);
                                }
                                catch
                                {
                                    Grid_Height_BF[i, j] = Grid_Default_Height;
                                }
                            }
                        }
                    }
                    else if (all_data[j_a1].StartsWith("Grid Position"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Grid Position", "");
                        string[] data = all_data[j_a1].Split(',');
                        // Expects the row first, then the column.
                        Click_Cell_y = int.Parse(data[0]);
                        Click_Cell_x = int.Parse(data[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Scroll Position"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Scroll Position", "");
                        string[] data = all_data[j_a1].Split(',');
                        // The maximum is capped at 999 before Value is set. A Value outside the
                        // scroll bar's Minimum..Maximum range throws, which ends the load.
                        vScrollBar1.Maximum = int.Parse(data[0]);
                        if (vScrollBar1.Maximum > 999) vScrollBar1.Maximum = 999;
                        vScrollBar1.Value = int.Parse(data[1]);
                        Grid_Head_Number = int.Parse(data[1]);
                    }
                    else if (all_data[j_a1].StartsWith("Define SymbolName"))
                    {
                        // Symbol, Symbol_Address and Symbol_Comment are parallel lists that
                        // FnWrite3 matches by index, so their counts must agree. Each list is
                        // replaced only when its record is non-empty; an empty record leaves the
                        // old list in place.
                        all_data[j_a1] = all_data[j_a1].Replace("Define SymbolName", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        Symbol.Clear();
                        for (int i = 0; i < data.Length; i++) Symbol.Add(data[i].Replace("$$.", ","));
                    }
                    else if (all_data[j_a1].StartsWith("Define SymbolAddress"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Define SymbolAddress", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        Symbol_Address.Clear();
                        // Addresses are stored as written, without "$$." unescaping. FnWrite3
                        // compares them against upper-cased operand names, so only upper-case
                        // addresses can match.
                        for (int i = 0; i < data.Length; i++) Symbol_Address.Add(data[i]);
                    }
                    else if (all_data[j_a1].StartsWith("Define SymbolComment"))
                    {
                        all_data[j_a1] = all_data[j_a1].Replace("Define SymbolComment", "");
                        if (all_data[j_a1] == "") continue;
                        string[] data = all_data[j_a1].Split(',');
                        Symbol_Comment.Clear();
                        for (int i = 0; i < data.Length; i++) Symbol_Comment.Add(data[i].Replace("$$.", ","));
                    }
                    else if (all_data[j_a1].StartsWith("File End"))
                    {
                        // "File End" stops parsing, and any records after it are ignored.
                        break;
                    }
                }
                sr2.Close();
                // Runs only after every record has been applied, so it sees the area lengths and
                // settings just read.
                Ram_Data_Initial();
            }
            catch (System.Exception)
            {
                // Any exception anywhere in the load shows an error dialog. ExitThread and
                // Environment.Exit(0) then end the process.
                MetroMessageBox.Show(this, "\r\n   옵션설정을 읽는중에 문제가 발생하였습니다. \r\n  TELVARIA 폴더에 있는 TELVARIA.INI 파일과 RecentOpen.DLL 파일을 삭제하고 재실행해 보시기 바랍니다.", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.ExitThread();
                Environment.Exit(0);
            }
        }
    }
}
