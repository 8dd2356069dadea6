/*
 * Builds the form's settings, and optionally the grid project, into one tagged string and writes
 * it encrypted to SaveFileDir + SaveFileName. Each entry is a "$$/" marker carrying its key name,
 * followed directly by the value text, so a value runs until the next "$$/". Option_Save writes
 * the current settings. It then adds either the grid and symbol tables held in memory (kind 1) or
 * the grid part copied from the file already on disk (kind 2). MakeTelvariaINI writes a fixed set
 * of default settings in the same format and adds no grid part. Both methods turn any exception
 * into the same error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using System.Drawing;
using System.IO.Ports;
using System.IO;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        #region Option save
        /// <summary>
        /// SaveKind 1 saves the full project from memory. SaveKind 2 refreshes the settings but
        /// keeps the grid part of the existing file. Any other value writes the settings part only,
        /// because neither grid branch runs. The target file is opened only after the whole string
        /// is built, so an exception while building leaves the old file as it was and ends in the
        /// catch dialog.
        /// </summary>
        public void Option_Save(int SaveKind)
        {
            try
            {
                string se = "";
                if (SaveKind == 2)
                {
                    // The old file must be read here, before the FileMode.Create below truncates
                    // the same path. Only its first line is decrypted, so the kept grid part is
                    // whatever that line holds. A missing file throws and ends the save in the
                    // catch.
                    StreamReader openFile = new StreamReader(new FileStream(SaveFileDir + SaveFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                    se = openFile.ReadLine(); se = Decrypt(se);
                    openFile.Dispose();
                }

                // dat collects the whole output. dat2 is scratch space for each comma-joined list
                // and is reset before every list.
                string dat = "", dat2;

                dat = "";
                // No delimiter follows a value. The next "$$/" marker is what ends it, so the
                // order of markers is the layout of the file.
                dat += ("$$/Language");
                dat += (Language);

                dat += ("$$/Download Method");
                dat += (DnMethod);
                dat += ("$$/Ip Address");
                dat += (IpAdr.ToString());
                dat += ("$$/Ip Port");
                dat += (IpPort);
                dat += ("$$/DownLoad Port Name");
                dat += (DNPort);

                // Each serial property is written for ports #1, #2 and #3 in that order before
                // moving on to the next property.
                dat += ("$$/Serial #1 Port Baudrate");
                dat += (S1Port_Baudrate.ToString());
                dat += ("$$/Serial #2 Port Baudrate");
                dat += (S2Port_Baudrate.ToString());
                dat += ("$$/Serial #3 Port Baudrate");
                dat += (S3Port_Baudrate.ToString());
                dat += ("$$/Serial #1 Port DataBit");
                dat += (S1Port_DataBit.ToString());
                dat += ("$$/Serial #2 Port DataBit");
                dat += (S2Port_DataBit.ToString());
                dat += ("$$/Serial #3 Port DataBit");
                dat += (S3Port_DataBit.ToString());
                dat += ("$$/Serial #1 Port StopBit");
                dat += (S1Port_StopBit.ToString());
                dat += ("$$/Serial #2 Port StopBit");
                dat += (S2Port_StopBit.ToString());
                dat += ("$$/Serial #3 Port StopBit");
                dat += (S3Port_StopBit.ToString());
                dat += ("$$/Serial #1 Port Parity");
                dat += (S1Port_Parity.ToString());
                dat += ("$$/Serial #2 Port Parity");
                dat += (S2Port_Parity.ToString());
                dat += ("$$/Serial #3 Port Parity");
                dat += (S3Port_Parity.ToString());
                dat += ("$$/Serial #1 Port Mode");
                dat += (S1PortMode);
                dat += ("$$/Serial #2 Port Mode");
                dat += (S2PortMode);
                dat += ("$$/Serial #3 Port Mode");
                dat += (S3PortMode);
                dat += ("$$/Serial #1 Port Slave Address");
                dat += (S1SlaveAdr.ToString());
                dat += ("$$/Serial #2 Port Slave Address");
                dat += (S2SlaveAdr.ToString());
                dat += ("$$/Serial #3 Port Slave Address");
                dat += (S3SlaveAdr.ToString());

                dat += ("$$/Grid Width");
                dat += (Grid_Width.ToString());
                dat += ("$$/Grid Height");
                // The saved "Grid Height" value comes from Grid_Default_Height.
                dat += (Grid_Default_Height.ToString());
                dat += ("$$/Grid X Count");
                dat += (Grid_x_Count.ToString());

                dat += ("$$/Ramclear Checked");
                // Five flags in the order P, M, D, C, T. bool.ToString writes "True"/"False", for
                // example "True,True,False,True,True".
                dat += Pck.ToString() + "," + Mck.ToString() + "," + Dck.ToString() + "," + Cck.ToString() + "," + Tck.ToString();
                dat += ("$$/Ramclear P Area");
                // Each RAM-clear area is a start,end pair. The INI defaults give, for example,
                // "0,1023" for the M area.
                dat += RamClear_P1.ToString() + "," + RamClear_P2.ToString();
                dat += ("$$/Ramclear M Area");
                dat += RamClear_M1.ToString() + "," + RamClear_M2.ToString();
                dat += ("$$/Ramclear D Area");
                dat += RamClear_D1.ToString() + "," + RamClear_D2.ToString();
                dat += ("$$/Ramclear C Area");
                dat += RamClear_C1.ToString() + "," + RamClear_C2.ToString();
                dat += ("$$/Ramclear T Area");
                dat += RamClear_T1.ToString() + "," + RamClear_T2.ToString();

                dat += ("$$/Header Font");
                // Fonts are stored as name,size. A 10-point font ends in ",10".
                dat += Header_Font.Name + "," + Header_Font.Size;
                dat += ("$$/Grid Font");
                dat += Grid_Font.Name + "," + Grid_Font.Size;

                dat += ("$$/Grid BackColor");
                // ToArgb packs alpha, red, green and blue into one signed int, so opaque colors
                // come out negative. Color.White, for example, is written as -1.
                dat += Grid_BackColor.ToArgb().ToString();
                dat += ("$$/Grid LineColor");
                dat += Grid_LineColor.ToArgb().ToString();
                dat += ("$$/Grid DiagramColor");
                dat += Grid_PointColor.ToArgb().ToString();
                dat += ("$$/Grid TextColor");
                dat += Grid_TextColor.ToArgb().ToString();
                dat += ("$$/Grid SymbolColor");
                dat += Grid_SymbolColor.ToArgb().ToString();
                dat += ("$$/ToolBox BackColor");
                dat += ToolBox_BackColor.ToArgb().ToString();
                dat += ("$$/ToolBox FontColor");
                dat += ToolBox_FontColor.ToArgb().ToString();
                dat += ("$$/GridSelectColor");
                dat += GridSelectColor.ToArgb().ToString();
                dat += ("$$/GridCursorColor");
                dat += GridCursorColor.ToArgb().ToString();
                dat += ("$$/TextBox Color");
                dat += TextBoxColor.ToArgb().ToString();
                dat += ("$$/TextBoxFont Color");
                dat += TextBoxFontColor.ToArgb().ToString();
                dat += ("$$/HeaderTextColor");
                dat += Grid_HeaderTextColor.ToArgb().ToString();
                dat += ("$$/Monitoring Color");
                dat += MT_Color.ToArgb().ToString();

                dat += ("$$/CPU Name");
                dat += (DeviceName);

                dat += ("$$/I/O Direction");

                dat += ("$$/TypeData");
                dat += TypeData;
                dat += ("$$/NewIO");
                dat += NewIO;

                dat += ("$$/M Area Length");
                dat += M_Len.ToString();
                dat += ("$$/D Area Length");
                dat += D_Len.ToString();
                dat += ("$$/C Area Length");
                dat += C_Len.ToString();
                dat += ("$$/T Area Length");
                dat += T_Len.ToString();

                dat += ("$$/UseCh1");
                dat += UseCh1.ToString();
   
                dat += ("$$/Rx1 Buffer Length");
                dat += RX1_Len.ToString();
                dat += ("$$/Tx1 Buffer Length");
                dat += TX1_Len.ToString();

                dat += ("$$/UseI2C");
                dat += UseI2C.ToString();

                dat += ("$$/UserMem");
                dat += UserMemLen.ToString();
  
                dat += ("$$/UseEeprom");
                // Four EEPROM flags in the order M, D, C, T, with no P entry. Each area below is
                // then a pair of two numbers.
                dat += UseEepromM.ToString() + "," + UseEepromD.ToString() + "," + UseEepromC.ToString() + "," + UseEepromT.ToString();
                dat += ("$$/EepromM");
                dat += EepromM1.ToString() + "," + EepromM2.ToString();
                dat += ("$$/EepromD");
                dat += EepromD1.ToString() + "," + EepromD2.ToString();
                dat += ("$$/EepromC");
                dat += EepromC1.ToString() + "," + EepromC2.ToString();
                dat += ("$$/EepromT");
                dat += EepromT1.ToString() + "," + EepromT2.ToString();
                dat += ("$$/EepromTm");
                dat += EepromTm.ToString();

                dat += ("$$/UsePWM");
                // An empty list is filled with defaults only when CPU_Name is "MP100": six PWM,
                // three HCNT and eight ADC flags. The fill changes the list held on the form, so
                // later saves see it.
                if (UsePWM.Count == 0)
                {
                    if (CPU_Name == "MP100")
                        UsePWM.AddRange(new bool[6] { false, false, false, false, false, false });
                }
                dat2 = "";
                // Each flag is joined with a trailing comma that the next Remove strips. Two
                // entries False and True give "False,True," and then "False,True". dat2 must not
                // be empty at that point, because Remove(-1) throws and the save ends in the catch
                // without writing.
                for (int i = 0; i < UsePWM.Count; i++)
                    dat2 += UsePWM[i].ToString() + ",";

                dat += (dat2.Remove(dat2.Length - 1));

                dat += ("$$/UseHCNT");
                if (UseHCNT.Count == 0)
                {
                    if (CPU_Name == "MP100")
                        UseHCNT.AddRange(new bool[3] { true, true, true });
                }
                dat2 = "";
                for (int i = 0; i < UseHCNT.Count; i++)
                    dat2 += UseHCNT[i].ToString() + ",";

                dat += (dat2.Remove(dat2.Length - 1));

                dat += ("$$/UseADC");
                if (UseADC.Count == 0)
                {
                    if (CPU_Name == "MP100")
                        UseADC.AddRange(new bool[8] { false, false, false, false, false, false, false, false });
                }
                dat2 = "";
                for (int i = 0; i < UseADC.Count; i++)
                    dat2 += UseADC[i].ToString() + ",";

                dat += (dat2.Remove(dat2.Length - 1));



                dat += ("$$/CompareExtend");
                // Expansion states are read by node index 0 to 12, so TV_ToolBox must hold at
                // least 13 nodes or the save ends in the catch.
                dat += TV_ToolBox.Nodes[0].IsExpanded.ToString();
                dat += ("$$/ConversionExtend");
                dat += TV_ToolBox.Nodes[1].IsExpanded.ToString();
                dat += ("$$/MathExtend");
                dat += TV_ToolBox.Nodes[2].IsExpanded.ToString();
                dat += ("$$/CounterExtend");
                dat += TV_ToolBox.Nodes[3].IsExpanded.ToString();
                dat += ("$$/TimerExtend");
                dat += TV_ToolBox.Nodes[4].IsExpanded.ToString();
                dat += ("$$/LogicControlExtend");
                dat += TV_ToolBox.Nodes[5].IsExpanded.ToString();
                dat += ("$$/WordLogicExtend");
                dat += TV_ToolBox.Nodes[6].IsExpanded.ToString();
                dat += ("$$/AnalogExtend");
                dat += TV_ToolBox.Nodes[7].IsExpanded.ToString();
                dat += ("$$/MoveExtend");
                dat += TV_ToolBox.Nodes[8].IsExpanded.ToString();
                dat += ("$$/ProgramControlExtend");
                dat += TV_ToolBox.Nodes[9].IsExpanded.ToString();
                dat += ("$$/ShiftAndRotateExtend");
                dat += TV_ToolBox.Nodes[9].IsExpanded.ToString();
                dat += ("$$/SerialportExtend");
                dat += TV_ToolBox.Nodes[10].IsExpanded.ToString();
                dat += ("$$/I2CExtend");
                dat += TV_ToolBox.Nodes[11].IsExpanded.ToString();
                dat += ("$$/CLCDExtend");
                dat += TV_ToolBox.Nodes[12].IsExpanded.ToString();


                // "$$/END" closes the settings part. Everything after it starts with "$$/Grid
                // End", which is the marker that kind 2 searches for to find the grid part.
                dat += ("$$/END");


                if (SaveKind == 1)
                {
                    dat += ("$$/Grid End");
                    dat += Grid_End.ToString();
                    dat += ("$$/Grid Command");
                    dat2 = "";
                    // Scans rows 0 to Grid_End and columns 0 to Grid_x_Max, both inclusive, and
                    // writes only non-empty cells as y,x,value triples. A cell at row 2, column 5
                    // holding "X" gives "2,5,X".
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        for (int x = 0; x <= Grid_x_Max; x++)
                        {
                            if (Grid_State[y, x] != "")
                                dat2 += y.ToString() + "," + x.ToString() + "," + Grid_State[y, x].ToString() + ",";
                        }
                    }
                    // With no non-empty cells the marker is written with no value, and Remove is
                    // skipped because it would throw on an empty string.
                    if (dat2.Length > 0)
                        dat += (dat2.Remove(dat2.Length - 1));

                    dat += ("$$/Grid Text");
                    dat2 = "";
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        for (int x = 0; x <= Grid_x_Max; x++)
                        {
                            if (Grid_Name[y, x] != "")
                                dat2 += y.ToString() + "," + x.ToString() + "," + Grid_Name[y, x].ToString().Replace(",", "$$.") + ",";
                        }
                    }
                    if (dat2.Length > 0)
                        dat += (dat2.Remove(dat2.Length - 1));

                    dat += ("$$/Grid Symbol");
                    dat2 = "";
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        for (int x = 0; x <= Grid_x_Max; x++)
                        {
                            if (Grid_Symbol[y, x] != "")
                                dat2 += y.ToString() + "," + x.ToString() + "," + Grid_Symbol[y, x].ToString().Replace(",", "$$.") + ",";
                        }
                    }
                    if (dat2.Length > 0)
                        dat += (dat2.Remove(dat2.Length - 1));

                    dat += ("$$/Grid Check");
                    dat2 = "";
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        for (int x = 0; x <= Grid_x_Max; x++)
                        {
                            // Only cells whose IsUse flag is false are listed, as y,x pairs with
                            // no third field.
                            if (!IsUse[y, x])
                                dat2 += y.ToString() + "," + x.ToString() + ",";
                        }
                    }
                    if (dat2.Length > 0)
                        dat += (dat2.Remove(dat2.Length - 1));

                    dat += ("$$/GridHeight BF");

                    dat2 = "";
                    for (int y = 0; y <= Grid_End; y++)
                    {
                        // Every cell is written, including empty ones, with columns bounded by
                        // Grid_x_Count rather than Grid_x_Max. The list therefore holds (Grid_End
                        // + 1) × Grid_x_Count values; Grid_End 4 with 18 columns gives 90. There
                        // is no length guard, so Grid_x_Count must be at least 1.
                        for (int x = 0; x < Grid_x_Count; x++)
                        {
                            dat2 += Grid_Height_BF[y, x] + ",";
                        }
                    }
                    dat += (dat2.Remove(dat2.Length - 1));

                    dat += ("$$/Grid Position");
                    // The clicked cell is stored as row first, then column.
                    dat += Click_Cell_y.ToString() + "," + Click_Cell_x.ToString();
                    dat += "$$/Scroll Position";
                    // The scroll bar is stored as Maximum, then Value.
                    dat += vScrollBar1.Maximum.ToString() + "," + vScrollBar1.Value.ToString();

                    dat += ("$$/Define SymbolName");
                    dat2 = "";
                    // Names, addresses and comments are saved as three separate lists. The reader
                    // has to pair them by index, so their order must stay aligned. Commas inside
                    // names and comments are stored as "$$.", as in the grid text.
                    for (int i = 0; i < Symbol.Count; i++)
                        dat2 += Symbol[i].Replace(",", "$$.") + ",";
                    if (dat2.Length > 0)
                        dat += (dat2.Remove(dat2.Length - 1));

                    dat += ("$$/Define SymbolAddress");
                    dat2 = "";
                    for (int i = 0; i < Symbol_Address.Count; i++)
                        dat2 += Symbol_Address[i] + ",";
                    if (dat2.Length > 0)
                        dat += dat2.Remove(dat2.Length - 1);

                    dat += ("$$/Define SymbolComment");
                    dat2 = "";
                    for (int i = 0; i < Symbol_Comment.Count; i++)
                        dat2 += Symbol_Comment[i].Replace(",", "$$.") + ",";
                    if (dat2.Length > 0)
                        dat += (dat2.Remove(dat2.Length - 1));

                    // "$$/File End" is the last marker of a kind 1 file.
                    dat += ("$$/File End");

                }
                // When the old text contains "$$/Grid End", everything from that marker to the end
                // is appended, "$$/File End" included. For example, "...$$/END$$/Grid End12$$/Grid
                // Command..." adds "$$/Grid End12$$/Grid Command...". An old file with no grid
                // part adds nothing, so the result holds settings only.
                if (SaveKind == 2)
                    if (se.Contains("$$/Grid End"))
                        dat += se.Remove(0, se.IndexOf("$$/Grid End"));


                // FileMode.Create creates the file or truncates an existing one. The encrypted
                // string goes out in one Write, and Close flushes it.
                StreamWriter saveFile = new StreamWriter(new FileStream(SaveFileDir + SaveFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
                saveFile.Write(Encrypt(dat));
                saveFile.Close();
            }
            catch
            {
                // Every failure, whether from reading, building or writing, ends here. It shows a
                // fixed Korean message saying the project could not be saved, with ToolName as the
                // caption and no exception detail.
                MessageBox.Show("프로젝트를 저장하는 도중에 문제가 발생하였습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region TelvaRia.ini저장
        /// <summary>
        /// Writes a default settings file in the same tagged format to SaveFileDir + SaveFileName,
        /// so the caller sets that path first. Most values are literals, but TypeData, NewIO, the
        /// PWM/HCNT/ADC lists and the toolbox states come from the form's current state.
        /// </summary>
        private void MakeTelvariaINI()
        {
            try
            {
                string dat = "", dat2;
                dat = "";
                dat += ("$$/Language");
                dat += ("Korean");
                dat += ("$$/Download Method");
                dat += ("Serial");
                dat += ("$$/Ip Address");
                dat += ("192.168.0.123");
                dat += ("$$/Ip Port");
                dat += ("8080");
                dat += ("$$/DownLoad Port Name");
                dat += ("COM1");
                // Only serial port #1 entries are written here. Ports #2 and #3 have no markers in
                // the default file.
                dat += ("$$/Serial #1 Port Baudrate");
                dat += ("9600");
                dat += ("$$/Serial #1 Port DataBit");
                dat += ("8");
                dat += ("$$/Serial #1 Port StopBit");
                // The enum names are written, so StopBits.One gives "One" and Parity.None gives
                // "None".
                dat += (StopBits.One.ToString());
                dat += ("$$/Serial #1 Port Parity");
                dat += (Parity.None.ToString());
                dat += ("$$/Serial #1 Port Mode");
                dat += ("Normal");
                dat += ("$$/Grid Width");
                dat += ("80");
                dat += ("$$/Grid Height");
                dat += ("70");
                dat += ("$$/Grid X Count");
                dat += ("18");
                dat += ("$$/Ramclear Checked");
                // These flags are lowercase "true", while Option_Save writes bool.ToString as
                // "True".
                dat += ("true,true,true,true,true");
                dat += ("$$/Ramclear P Area");
                dat += ("0,6");
                dat += ("$$/Ramclear M Area");
                dat += ("0,1023");
                dat += ("$$/Ramclear D Area");
                dat += ("0,1023");
                dat += ("$$/Ramclear C Area");
                dat += ("0,127");
                dat += ("$$/Ramclear T Area");
                dat += ("0,127");
                dat += ("$$/Header Font");
                dat += ("맑은 고딕,10");
                dat += ("$$/Grid Font");
                // The default grid font carries a third field, "FontStyle.Bold", after name and
                // size. Option_Save writes only name and size.
                dat += ("맑은 고딕,8,FontStyle.Bold");
                dat += ("$$/Grid BackColor");
                // FromArgb with three values sets alpha to 255, so (23, 23, 23) becomes
                // 0xFF171717, which is written as -15263977.
                dat += Color.FromArgb(23, 23, 23).ToArgb().ToString();
                dat += ("$$/Grid LineColor");
                dat += Color.FromArgb(34, 34, 34).ToArgb().ToString();
                dat += ("$$/Grid DiagramColor");
                dat += Color.White.ToArgb().ToString();
                dat += ("$$/Grid TextColor");
                dat += Color.White.ToArgb().ToString();
                dat += ("$$/Grid SymbolColor");
                dat += Color.Tan.ToArgb().ToString();
                dat += ("$$/ToolBox BackColor");
                dat += Color.FromArgb(25, 24, 27).ToArgb().ToString();
                dat += ("$$/ToolBox FontColor");
                dat += Color.White.ToArgb().ToString();
                dat += ("$$/GridSelectColor");
                dat += Color.LightBlue.ToArgb().ToString();
                dat += ("$$/GridCursorColor");
                dat += Color.LightBlue.ToArgb().ToString();
                dat += ("$$/TextBox Color");
                dat += Color.Beige.ToArgb().ToString();
                dat += ("$$/TextBoxFont Color");
                dat += Color.Black.ToArgb().ToString();
                dat += ("$$/HeaderTextColor");
                dat += Color.White.ToArgb().ToString();
                dat += ("$$/Monitoring Color");
                dat += Color.FromArgb(192, 244, 29).ToArgb().ToString();

                dat += ("$$/CPU Name");
                dat += ("MP100");

                dat += ("$$/I/O Direction");
                // Six "0," followed by a final "0" give seven values: "0,0,0,0,0,0,0".
                for (int i = 0; i < 6; i++)
                    dat += "0,";
                dat += "0";

                dat += ("$$/TypeData");
                // TypeData and NewIO are not defaults; they are copied from the form's current
                // fields.
                dat += TypeData;
                dat += ("$$/NewIO");
                dat += NewIO;

                dat += ("$$/M Area Length");
                // Each area length is one more than the end of its RAM-clear range above. M and D
                // clear 0 to 1023, giving 1024; C and T clear 0 to 127, giving 128.
                dat += ("1024");
                dat += ("$$/D Area Length");
                dat += ("1024");
                dat += ("$$/C Area Length");
                dat += ("128");
                dat += ("$$/T Area Length");
                dat += ("128");

                dat += ("$$/UseCh1");
                dat += ("true");

                dat += ("$$/Rx1 Buffer Length");
                dat += ("128");
                dat += ("$$/Tx1 Buffer Length");
                dat += ("128");

                dat += ("$$/UseI2C");
                dat += ("true");

                dat += ("$$/UserMem");
                dat += ("128");

                dat += ("$$/UseEeprom");
                dat += ("false,false,false,false");
                dat += ("$$/EepromM");
                dat += ("0,0");
                dat += ("$$/EepromD");
                dat += ("0,0");
                dat += ("$$/EepromC");
                dat += ("0,0");
                dat += ("$$/EepromT");
                dat += ("0,0");
                dat += ("$$/EepromTm");
                dat += ("100");

                dat += ("$$/UsePWM");
                // AddRange appends instead of replacing, and the form's lists keep the added
                // entries. An empty list is written as six "False" values, while a list that
                // already holds entries is written with those entries plus six more.
                UsePWM.AddRange(new bool[6] { false, false, false, false, false, false });
                dat2 = "";
                for (int i = 0; i < UsePWM.Count; i++)
                    dat2 += UsePWM[i].ToString() + ",";

                dat += (dat2.Remove(dat2.Length - 1));

                dat += ("$$/UseHCNT");
                UseHCNT.AddRange(new bool[3] { true, true, true });
                dat2 = "";
                for (int i = 0; i < UseHCNT.Count; i++)
                    dat2 += UseHCNT[i].ToString() + ",";

                dat += (dat2.Remove(dat2.Length - 1));

                dat += ("$$/UseADC");
                UseADC.AddRange(new bool[8] { false, false, false, false, false, false, false, false });
                dat2 = "";
                for (int i = 0; i < UseADC.Count; i++)
                    dat2 += UseADC[i].ToString() + ",";

                dat += (dat2.Remove(dat2.Length - 1));



                dat += ("$$/CompareExtend");
                // The expansion states are taken from the live TV_ToolBox, which needs at least 13
                // nodes.
                dat += TV_ToolBox.Nodes[0].IsExpanded.ToString();
                dat += ("$$/ConversionExtend");
                dat += TV_ToolBox.Nodes[1].IsExpanded.ToString();
                dat += ("$$/MathExtend");
                dat += TV_ToolBox.Nodes[2].IsExpanded.ToString();
                dat += ("$$/CounterExtend");
                dat += TV_ToolBox.Nodes[3].IsExpanded.ToString();
                dat += ("$$/TimerExtend");
                dat += TV_ToolBox.Nodes[4].IsExpanded.ToString();
                dat += ("$$/LogicControlExtend");
                dat += TV_ToolBox.Nodes[5].IsExpanded.ToString();
                dat += ("$$/WordLogicExtend");
                dat += TV_ToolBox.Nodes[6].IsExpanded.ToString();
                dat += ("$$/AnalogExtend");
                dat += TV_ToolBox.Nodes[7].IsExpanded.ToString();
                dat += ("$$/MoveExtend");
                dat += TV_ToolBox.Nodes[8].IsExpanded.ToString();
                dat += ("$$/ProgramControlExtend");
                dat += TV_ToolBox.Nodes[9].IsExpanded.ToString();
                dat += ("$$/ShiftAndRotateExtend");
                dat += TV_ToolBox.Nodes[9].IsExpanded.ToString();
                dat += ("$$/SerialportExtend");
                dat += TV_ToolBox.Nodes[10].IsExpanded.ToString();
                dat += ("$$/I2CExtend");
                dat += TV_ToolBox.Nodes[11].IsExpanded.ToString();
                dat += ("$$/CLCDExtend");
                dat += TV_ToolBox.Nodes[12].IsExpanded.ToString();



                // The default file ends at "$$/END" with no grid part. A later Option_Save with
                // kind 2 on this file finds no "$$/Grid End" and keeps nothing after the settings.
                dat += ("$$/END");

                // FileMode.Create overwrites any existing file at this path.
                StreamWriter INI = new StreamWriter(new FileStream(SaveFileDir + SaveFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
                INI.Write(Encrypt(dat));
                INI.Close();


            }
            catch
            {
                // Any failure while building or writing the default file shows the same fixed
                // save-error dialog as Option_Save.
                MessageBox.Show("프로젝트를 저장하는 도중에 문제가 발생하였습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

    }
}
