/*
 * Menu handlers for the main ladder editor form. They open the data table window and the device
 * window, edit the data memory layout through the Ram dialog, check program memory usage by
 * running an external tool, and print the grid. The memory dialog is a round trip: values are
 * copied from this form into a fresh Ram form, halved when TypeData is not 0, and Ok_Btn_Click
 * parses them back, doubles them, then calls Option_Save and Ram_Data_Initial. The capacity check
 * first calls Compile(false), runs Transpose.dll through cmd, and then parses the tool's console
 * report.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Security;
using System.Collections.Generic;
using System.Resources;
using System.Text.RegularExpressions;

using MetroFramework.Components;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;
using MetroFramework.Native;

namespace TelvaRia
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Copies the current address, symbol, directory and grid color settings into the shared DT
        /// window on every open, so changes made since the last open show up there too.
        /// </summary>
        private void DataTable_Menu_Click(object sender, System.EventArgs e)
        {
            // DT is reused between clicks, so the owner is assigned only the first time.
            if (DT.Owner == null) DT.Owner = this;
            DT.Set_Address = Usepin;
            DT.Set_Symbol = Symbol;
            DT.Set_Symbol_Address = Symbol_Address;
            DT.SaveFileDir = SaveFileDir;
            DT.DGV.RowsDefaultCellStyle.BackColor = Grid_BackColor;
            DT.DGV.BackgroundColor = Grid_BackColor;
            DT.DGV.RowsDefaultCellStyle.ForeColor = Grid_TextColor;
            DT.TextColor = Grid_TextColor;   // 출력 문자열 색 변경 추가
            // Column 3 of every existing row is blanked and recolored with MT_Color before the
            // window is shown.
            for (int i = 0; i < DT.DGV.RowCount; i++)
            {
                DT.DGV[3, i].Style.ForeColor = MT_Color;
                DT.DGV[3, i].Value = "";
            }
            DT.TopMost = false;
            DT.Show();
        }
        // 메모리 용량 설정 메소드
        private void 데이터메모리ToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // A new Ram form is built on each click, and Ok_Btn_Click reads whichever form fRam
            // points to last.
            fRam = new Ram();
            fRam.Owner = this;
            // Max is the total RAM minus the reserved buffer lengths, and MP200 also subtracts its
            // extra RX2/TX2/RX3/TX3 buffers. For example, on MP100 reserved lengths summing to
            // 1000 give Max 3096. For any other CPU_Name, neither MaxRam nor fRam.Max is set here.
            if (CPU_Name == "MP100")
            {
                MaxRam = 4096;
                fRam.Max = MaxRam - (FixedData + RX0_Len + TX0_Len + RX1_Len + TX1_Len + P_Len + ADC_Len + ADN_Len + HeapMemory_Len);
            }
            else if (CPU_Name == "MP200")
            {
                MaxRam = 7168;
                fRam.Max = MaxRam - (FixedData + RX0_Len + TX0_Len + RX1_Len + TX1_Len + RX2_Len + TX2_Len + RX3_Len + TX3_Len + P_Len + ADC_Len + ADN_Len + HeapMemory_Len);
            }
            if (TypeData == 0)
            {
                fRam.MText.Text = M_Len.ToString();
                fRam.DText.Text = D_Len.ToString();
                fRam.CText.Text = C_Len.ToString();
                fRam.TText.Text = T_Len.ToString();
                fRam.RX1_Len = this.RX1_Len;
                fRam.TX1_Len = this.TX1_Len;

                fRam.UserMemText.Text = UserMemLen.ToString();
                fRam.Ck_EepromM.Checked = UseEepromM;
                fRam.Ck_EepromD.Checked = UseEepromD;
                fRam.Ck_EepromC.Checked = UseEepromC;
                fRam.Ck_EepromT.Checked = UseEepromT;

                fRam.EM1Text.Text = EepromM1.ToString();
                fRam.EM2Text.Text = EepromM2.ToString();
                fRam.ED1Text.Text = EepromD1.ToString();
                fRam.ED2Text.Text = EepromD2.ToString();
                fRam.EC1Text.Text = EepromC1.ToString();
                fRam.EC2Text.Text = EepromC2.ToString();
                fRam.ET1Text.Text = EepromT1.ToString();
                fRam.ET2Text.Text = EepromT2.ToString();
            }
            else
            {
                // When TypeData is not 0, the dialog works in halved units and integer division
                // drops odd remainders. An M_Len of 101 shows as 50, and Ok_Btn_Click turns it
                // back into 100.
                fRam.Max /= 2;
                fRam.MText.Text = (M_Len / 2).ToString();
                fRam.DText.Text = (D_Len / 2).ToString();
                fRam.CText.Text = (C_Len / 2).ToString();
                fRam.TText.Text = (T_Len / 2).ToString();
                fRam.RX1_Len = this.RX1_Len / 2;
                fRam.TX1_Len = this.TX1_Len / 2;

                fRam.UserMemText.Text = (UserMemLen / 2).ToString();
                fRam.Ck_EepromM.Checked = UseEepromM;
                fRam.Ck_EepromD.Checked = UseEepromD;
                fRam.Ck_EepromC.Checked = UseEepromC;
                fRam.Ck_EepromT.Checked = UseEepromT;

                fRam.EM1Text.Text = (EepromM1 / 2).ToString();
                fRam.EM2Text.Text = (EepromM2 / 2).ToString();
                fRam.ED1Text.Text = (EepromD1 / 2).ToString();
                fRam.ED2Text.Text = (EepromD2 / 2).ToString();
                fRam.EC1Text.Text = (EepromC1 / 2).ToString();
                fRam.EC2Text.Text = (EepromC2 / 2).ToString();
                fRam.ET1Text.Text = (EepromT1 / 2).ToString();
                fRam.ET2Text.Text = (EepromT2 / 2).ToString();
            }
            // The timer interval and the EEPROM checkboxes are passed unscaled in both modes.
            fRam.TmInterval.Text = EepromTm.ToString();
            // A checked DataTypeCk means TypeData 0, and a checked NewIOCk means NewIO 0.
            // Ok_Btn_Click maps them back the same way.
            fRam.DataTypeCk.Checked = (TypeData == 0) ? true : false;
            fRam.NewIOCk.Checked = (NewIO == 0) ? true : false;
            // The OK handler is attached to this new form instance, which is why it can read the
            // dialog through fRam.
            fRam.Ok_Btn.Click += new EventHandler(Ok_Btn_Click);
            fRam.Show();
        }
        private void Ok_Btn_Click(object sender, System.EventArgs e)
        {
            // A negative Usable from the dialog means the entered sizes exceed Max. Nothing is
            // stored in that case, and only the OverMemory message is shown.
            if (fRam.Usable >= 0)
            {
                //Do Check
                try
                {
                    // Every field is test-parsed before any field of this form is assigned, so one
                    // bad entry aborts the whole update instead of leaving a mix of old and new
                    // values.
                    int.Parse(fRam.MText.Text);
                    int.Parse(fRam.DText.Text);
                    int.Parse(fRam.CText.Text);
                    int.Parse(fRam.TText.Text);
                    int.Parse(fRam.UserMemText.Text);

                    int.Parse(fRam.EM1Text.Text);
                    int.Parse(fRam.EM2Text.Text);
                    int.Parse(fRam.ED1Text.Text);
                    int.Parse(fRam.ED2Text.Text);
                    int.Parse(fRam.EC1Text.Text);
                    int.Parse(fRam.EC2Text.Text);
                    int.Parse(fRam.ET1Text.Text);
                    int.Parse(fRam.ET2Text.Text);

                    int.Parse(fRam.TmInterval.Text);
                }
                catch
                {
                    MessageBox.Show("잘못된 입력 데이터가 있습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The mode is taken from the checkbox at OK time, so the numbers are scaled by the
                // mode chosen now, not the one the dialog opened in.
                TypeData = (fRam.DataTypeCk.Checked == true) ? 0 : 1;
                NewIO = (fRam.NewIOCk.Checked == true) ? 0 : 1;
                if (TypeData == 1)
                {
                    M_Len = int.Parse(fRam.MText.Text) * 2;
                    D_Len = int.Parse(fRam.DText.Text) * 2;
                    C_Len = int.Parse(fRam.CText.Text) * 2;
                    T_Len = int.Parse(fRam.TText.Text) * 2;
                    UserMemLen = int.Parse(fRam.UserMemText.Text) * 2;

                    // In halved mode, the values are doubled, and the second value of each EEPROM
                    // pair also gets 1 added. For example, typing 10 and 10 gives EepromM1 20 and
                    // EepromM2 21, and reopening shows 21 / 2 = 10 again.
                    EepromM1 = int.Parse(fRam.EM1Text.Text) * 2;
                    EepromM2 = int.Parse(fRam.EM2Text.Text) * 2 + 1;
                    EepromD1 = int.Parse(fRam.ED1Text.Text) * 2;
                    EepromD2 = int.Parse(fRam.ED2Text.Text) * 2 + 1;
                    EepromC1 = int.Parse(fRam.EC1Text.Text) * 2;
                    EepromC2 = int.Parse(fRam.EC2Text.Text) * 2 + 1;
                    EepromT1 = int.Parse(fRam.ET1Text.Text) * 2;
                    EepromT2 = int.Parse(fRam.ET2Text.Text) * 2 + 1;
                }
                else
                {
                    M_Len = int.Parse(fRam.MText.Text);
                    D_Len = int.Parse(fRam.DText.Text);
                    C_Len = int.Parse(fRam.CText.Text);
                    T_Len = int.Parse(fRam.TText.Text);
                    UserMemLen = int.Parse(fRam.UserMemText.Text);

                    EepromM1 = int.Parse(fRam.EM1Text.Text);
                    EepromM2 = int.Parse(fRam.EM2Text.Text);
                    EepromD1 = int.Parse(fRam.ED1Text.Text);
                    EepromD2 = int.Parse(fRam.ED2Text.Text);
                    EepromC1 = int.Parse(fRam.EC1Text.Text);
                    EepromC2 = int.Parse(fRam.EC2Text.Text);
                    EepromT1 = int.Parse(fRam.ET1Text.Text);
                    EepromT2 = int.Parse(fRam.ET2Text.Text);
                }

                // The checkboxes and the interval are stored the same way in both modes.
                UseEepromM = fRam.Ck_EepromM.Checked;
                UseEepromD = fRam.Ck_EepromD.Checked;
                UseEepromC = fRam.Ck_EepromC.Checked;
                UseEepromT = fRam.Ck_EepromT.Checked;
                EepromTm = int.Parse(fRam.TmInterval.Text);
                // Settings are saved first, and then the RAM data is re-initialised from the new
                // lengths.
                Option_Save(2);
                Ram_Data_Initial();
            }
            else
            {
                MessageBox.Show(OverMemory, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Focus returns to the main form on both the accepted and the rejected path.
            this.Select();
        }

        private void iOToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Each click creates a separate sDevice form owned by this form.
            sDeviceForm = new sDevice();
            sDeviceForm.Owner = this;
            sDeviceForm.Show();
        }

        /// <summary>
        /// Compiles the ladder to the intermediate file, runs Transpose.dll on it, and reports the
        /// program memory size and usage parsed from the tool's output.
        /// </summary>
        private void 메모리용량ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // TelvaRia\\MPS가 설치된 시자표시줄 위치
                AsmFileDir = Path.Combine(Application.StartupPath, "MPS") + Path.DirectorySeparatorChar;
                AsmFileName = "Transpose.$$$";
                // When compilation fails, the grid is scrolled to the first cell whose IsUse entry
                // is false. That cell is marked, together with the cells Fn_Add collects, and the
                // ladder failure message is shown.
                if (!Compile(false))
                {
                    bool Exitfor = false;
                    // fill the Grid with the number of y
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        for (int x = 0; x < Grid_x_Count; x++)
                        {
                            // check the position of cells
                            if (IsUse[y, x] == false)
                            {
                                Click_Cell_y = y;
                                Click_Cell_x = x;
                                Exitfor = true;
                                break;
                            }
                        }
                        if (Exitfor == true)
                        {
                            break;
                        }
                    }
                    Select_y.Clear();
                    Select_x.Clear();
                    Fx.Clear();
                    Fy.Clear();
                    // Use temporary memory to fill the cells from the selected one
                    SelectCell = new bool[Grid_Last_Number + 20, Grid_x_Max + 2];
                    SelectCell[Click_Cell_y, Click_Cell_x] = true;
                    Select_y.Add(Click_Cell_y);
                    Select_x.Add(Click_Cell_x);
                    // Fn_Add starts from the single cell in Select_y/Select_x, and the cells it
                    // yields are read back from Fy/Fx.
                    Fn_Add();
                    for (int i = 0; i < Fx.Count; i++)
                    {
                        SelectCell[Fy[i], Fx[i]] = true;
                    }
                    Select_y.Clear();
                    Select_x.Clear();
                    Fx.Clear();
                    Fy.Clear();

                    // The scrollbar maximum is raised first so that the value assigned next stays
                    // within range.
                    if (vScrollBar1.Maximum < Click_Cell_y - 1) vScrollBar1.Maximum = Click_Cell_y - 1;
                    vScrollBar1.Value = Click_Cell_y - 1;
                    Invalidate();
                    MessageBox.Show(MsgLadderFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo();
                Process processMC = new Process();
                // cmd /c runs the tool once and exits, and standard output is redirected so the
                // report can be read here.
                startInfo.FileName = "CMD";
                // ".\\" directory location changing
                startInfo.WorkingDirectory = AsmFileDir;
                // directory location moving end
                // Transpose.dll A.mps -fI -o Transpose.$$
                startInfo.Arguments = "/c "
                                        + "Transpose.dll "
                                        + AsmFileName
                                        + " -fI -o Transpose.$$";
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardInput = true;
                processMC.EnableRaisingEvents = false;
                processMC.StartInfo = startInfo;
                processMC.Start();
                // The output is drained before WaitForExit, so the child process cannot stall on a
                // full output pipe while this method waits for it.
                StringReader MomiReader = new StringReader(processMC.StandardOutput.ReadToEnd());
                processMC.WaitForExit();

                // The second name drops the last character of Transpose.$$$, which gives
                // Transpose.$$, the -o output file. Both files are deleted on every exit path and
                // again in finally.
                if (File.Exists(AsmFileDir + AsmFileName))
                    File.Delete(AsmFileDir + AsmFileName);
                if (File.Exists(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1)))
                    File.Delete(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1));

                while (true)
                {
                    // Output was read in full before WaitForExit, so the report is taken line by
                    // line from that copy.
                    string MomiData = MomiReader.ReadLine();
                    if (MomiData == null)
                    {
                        break;
                    }
                    // [.cseg] 1DB0 002E           1DB0 002F                 2                1024
                    if (MomiData.Contains("[.cseg]"))
                    {
                        // Splitting on single spaces yields empty entries for runs of spaces, so
                        // only the non-empty tokens are packed into RetTemp.
                        string[] MomiDataArr = MomiData.Split(' ');
                        string[] RetTemp = new string[20];
                        int i = 0;
                        for (int x = 0; x < MomiDataArr.Length; x++)
                        {
                            if (MomiDataArr[x] != "")
                            {
                                RetTemp[i] = MomiDataArr[x];
                                i++;
                            }
                        }
                        // Remove(0, 2) drops the first two hex digits before parsing. For the
                        // sample line above, the tokens are [.cseg], 1DB0, 002E, 1DB0, 002F, 2,
                        // 1024, so MomiParsed is 0xB0 = 176 and MomiParsable is 0x2E = 46.
                        int MomiParsed = int.Parse(RetTemp[1].Remove(0, 2), System.Globalization.NumberStyles.HexNumber,
                                                                System.Globalization.CultureInfo.InvariantCulture);
                        int MomiParsable = int.Parse(RetTemp[2].Remove(0, 2), System.Globalization.NumberStyles.HexNumber,
                                                                System.Globalization.CultureInfo.InvariantCulture);
                        // Exceeding ProgramEnd * 2 only shows a warning, and parsing continues, so
                        // the sizes are still computed and reported afterwards.
                        if (MomiParsable >= ProgramEnd * 2)
                        {
                            if (File.Exists(AsmFileDir + AsmFileName))
                                File.Delete(AsmFileDir + AsmFileName);
                            if (File.Exists(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1)))
                                File.Delete(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1));
                            MessageBox.Show("프로그램 용량이 초과되었습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // With the sample line, PmemorySize is 1024 - 176 = 848 and UsePMemory is
                        // 2.
                        PmemorySize = int.Parse(RetTemp[6]) - MomiParsed;
                        UsePMemory = int.Parse(RetTemp[5]);

                    }
                    else if (MomiData.Contains("error"))
                    {
                        // The lookbehind accepts "0 error" only when no digit precedes it, so "10
                        // errors" is treated as a failure. A zero-error line ends the loop, and
                        // any other error line deletes the files and aborts.
                        if (!Regex.IsMatch(MomiData, @"(?<!\d)0 error"))
                        {
                            if (File.Exists(AsmFileDir + AsmFileName))
                                File.Delete(AsmFileDir + AsmFileName);
                            if (File.Exists(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1)))
                                File.Delete(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1));
                            MessageBox.Show("컴파일에 문제가 있습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        break;
                    }
                }
                if (File.Exists(AsmFileDir + AsmFileName))
                    File.Delete(AsmFileDir + AsmFileName);
                if (File.Exists(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1)))
                    File.Delete(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1));
                // If no [.cseg] line was read, the values from an earlier check are shown.
                MessageBox.Show("FullSize : " + PmemorySize.ToString() + "[Byte], Used : " + UsePMemory.ToString() + " [Byte]", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                // Any exception, including a parse failure on the report, ends in this single
                // failure message, and finally still removes the temporary files.
                MessageBox.Show("메모리 용량 확인이 실패하였습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (File.Exists(AsmFileDir + AsmFileName))
                    File.Delete(AsmFileDir + AsmFileName);
                if (File.Exists(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1)))
                    File.Delete(AsmFileDir + AsmFileName.Remove(AsmFileName.Length - 1));
            }
        }

        /// <summary>
        /// Finds the height of each grid row, applies the page setup, and prints through pd after
        /// the user confirms the print dialog.
        /// </summary>
        private void PrintBtn_Click(object sender, EventArgs e)
        {
            // Grid_Height 배열에 각 라인별 큰 값 설정
            // 추후 파싱시 각 라인별 높이 입력
            for (int y = 0; y <= Grid_End; y++)
            {
                // Each row starts at the default height and grows to the tallest cell height
                // recorded in Grid_Height_BF for that row.
                Grid_Height_arr[y] = Grid_Default_Height;
                for (int x = 0; x < Grid_x_Count; x++)
                {
                    if (Grid_Height_BF[y, x] > Grid_Height_arr[y])
                    {
                        Grid_Height_arr[y] = Grid_Height_BF[y, x];
                    }
                }
            }

            // 출력 용지 설정 및 기본 상하좌우 마진 설정
            PageSetting.Margins.Bottom = 1;
            // Margins are in hundredths of an inch, so every edge is set to 0.01 inch.
            PageSetting.Margins.Top = 1;
            PageSetting.Margins.Left = 1;
            PageSetting.Margins.Right = 1;

            // set printerSettings into Printdocument
            pd.PrinterSettings = PrinterSetting;
            pd.DefaultPageSettings = PageSetting;

            PrintDialog PrintDialog1 = new PrintDialog();
            PrintDialog1.AllowSomePages = true;
            PrintDialog1.AllowCurrentPage = true;
            PrintDialog1.AllowSelection = true;
            PrintDialog1.Document = pd;
            PrintDialog1.UseEXDialog = true;

            DialogResult result = PrintDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // PrintLineCnt is reset so printing starts from the first line. The page handler
                // is attached only for this Print call and removed afterwards, so repeated prints
                // do not stack handlers.
                PrintLineCnt = 0;
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();
                pd.PrintPage -= new PrintPageEventHandler(pd_PrintPage);
            }
        }
    }
}
