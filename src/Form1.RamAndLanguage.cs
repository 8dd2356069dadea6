using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Collections.Generic;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Rebuilds the CPU address map from the encrypted map file, then rebuilds Usepin for the
        /// current DeviceName and TypeData. The address part must run first, because the
        /// memory-name loops at the end read M_Len, D_Len, C_Len and T_Len.
        /// </summary>
        public void Ram_Data_Initial()                               //사용할 수 있는 핀, 램 데이터 주소를 초기화 하는 함수
        {
            // Starts as a reader over an empty stream so the finally block always has an object to
            // dispose, even when the FileStream constructor throws on a missing file.
            StreamReader sr = new StreamReader(Stream.Null);             //엔크립션 파일 생성
            try
            {
                // 0 means any CPU other than MP100 and MP200, 1 means MP100 and 2 means MP200. It
                // decides how many serial blocks sit between TX1 and D further down.
                int type = 0;                        

                if (CPU_Name == "MP200")                                  //MP200일 경우 
                {
                    type = 2;
                    sr = new StreamReader(
                   new FileStream(Application.StartupPath + "\\MPS\\Transmap2.dll", FileMode.Open, FileAccess.Read));
                    // ADC_Len is set before the file is read because the address chain at the TX0
                    // line uses it. For any other CPU it keeps whatever value it already had.
                    ADC_Len = 32;
                }
                else if (CPU_Name == "MP100")                            //MP100일 경우 
                {
                    type = 1;
                    sr = new StreamReader(
                    new FileStream(Application.StartupPath + "\\MPS\\Transmap1.dll", FileMode.Open, FileAccess.Read));
                    ADC_Len = 16;
                }
                else                                                     //그 외의 CPU일 경우
                {
                    // Every CPU besides MP100 and MP200 shares this one map file, and type stays
                    // 0.
                    sr = new StreamReader(
                   new FileStream(Application.StartupPath + "\\MPS\\MPS.dll", FileMode.Open, FileAccess.Read));
                }

                // The loop ends on a null line or straight after the TX0 line. Entries SYSP, SYSF,
                // SYS and RX0 are only picked up if they come before TX0 in the file.
                while (true)
                {
                    //고유데이터를 읽는다
                    string aa1 = Decrypt(sr.ReadLine());

                    //고유데이터 해석
                    if (aa1 == null)                                                             //아무것도 없을 경우 break
                        break;
                    // The trailing space in each prefix keeps ".EQU SYS " from matching the SYSP
                    // and SYSF lines, so the order of these tests does not matter. The value is
                    // parsed from "0x" onward as base 16, which Convert.ToInt32 accepts with the
                    // prefix. A line with no "0x" makes Remove throw, and anything after the hex
                    // digits makes the parse throw. Both end in the catch below.
                    if (aa1.StartsWith(".EQU SYSP "))                                            //고유 주소값 SYSP 추출
                    { SYSP_Adr = Convert.ToInt32(aa1.Remove(0, aa1.IndexOf("0x")), 16); }
                    else if (aa1.StartsWith(".EQU SYSF "))                                       //고유 주소값 SYSF 추출
                    { SYSF_Adr = Convert.ToInt32(aa1.Remove(0, aa1.IndexOf("0x")), 16); }
                    else if (aa1.StartsWith(".EQU SYS "))                                        //고유 주소값 SYS 추출
                    { SYS_Adr = Convert.ToInt32(aa1.Remove(0, aa1.IndexOf("0x")), 16); }
                    else if (aa1.StartsWith(".EQU RX0 "))                                        //고유 주소값 RX0 추출
                    { RX0_Adr = Convert.ToInt32(aa1.Remove(0, aa1.IndexOf("0x")), 16); }
                    else if (aa1.StartsWith(".EQU TX0 "))                                        //고유 주소값 TX0 추출
                    {
                        // TX0 is the only address taken from the file. Every later block is laid
                        // out back to back from it, each one starting where the previous one ends.
                        // For example, TX0 at 0x100 with TX0_Len 16 puts RX1 at 0x110.
                        TX0_Adr = Convert.ToInt32(aa1.Remove(0, aa1.IndexOf("0x")), 16);     //TX0 주소
                        // 심볼테이블에서 쓰이는 특수 레지스터에 대한 메모리(RX0, TX0 ~ TX3, RX1 ~ RX3)
                        RX1_Adr = TX0_Adr + TX0_Len;                                        //RX1 주소
                        TX1_Adr = RX1_Adr + RX1_Len;                                        //TX1 주소

                        // MP100 has a single extra RX/TX pair, so D follows TX1 directly.
                        if (type == 1)                                                      //MP100일 경우
                        { D_Adr = TX1_Adr + TX1_Len; }                                      //D램 초기화
                        // MP200 has three extra RX/TX pairs (RX1 to TX3), so D starts only after
                        // TX3.
                        if (type == 2)                                                      //MP200일 경우
                        {
                            RX2_Adr = TX1_Adr + TX1_Len;                                    //RX2 주소
                            TX2_Adr = RX2_Adr + RX2_Len;                                    //TX2 주소
                            RX3_Adr = TX2_Adr + TX2_Len;                                    //RX3 주소
                            TX3_Adr = RX3_Adr + RX3_Len;                                    //TX3 주소
                            D_Adr = TX3_Adr + TX3_Len;                                      //D 램 초기화  
                        }

                        // For type 0, D_Adr is not set in this method. M and everything after it
                        // build on the D_Adr value already held.
                        M_Adr = D_Adr + D_Len;                                              //모든CPU 공통 여기서 부터
                        C_Adr = M_Adr + M_Len;                                              //C램 초기화
                        T_Adr = C_Adr + C_Len;                                              //T램 초기화
                        P_Adr = T_Adr + T_Len;                                              //P램 초기화
                        ADC_Adr = P_Adr + P_Len;                                            //ADC 초기화
                        // User bit memory starts 19 past the end of the ADC block. For example,
                        // ADC at 0x200 with ADC_Len 32 puts UserBitMemAdr at 0x233.
                        UserBitMemAdr = ADC_Adr + ADC_Len + 19;                             //사용자 비트 주소 초기화
                        UserWordMemAdr = UserBitMemAdr + UserBitMemLen;                     //사용자 워드 주소 초기화
                        UserDwordMemAdr = UserWordMemAdr + UserWordMemLen;                  //사용자 Dword 주소 초기화
                        // Lines after TX0 are never decrypted or read.
                        break;
                    }
                }
            }
            catch
            {
                // Any failure in opening, reading or parsing ends up here. Addresses set before
                // the failure keep their new values, the rest keep their old ones, and the pin
                // list below is still rebuilt.
                MessageBox.Show("램데이터 초기화 실패", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // Closes the map file, or the placeholder empty stream if no file was opened.
                sr.Dispose();                                                                           //엔크립션 Stream 리 소스 자연스럽게 해제
            }

            //사용할 수 있는 핀 리 세팅 (MP100, MP200 2버젼)
            Usepin.Clear();                                                                             //사용할 수 있는 핀 리스트 리세팅
            // DeviceName must match exactly. An unknown name adds no port pins, but the M, D, C
            // and T names below are still added.
            if (DeviceName == "MPS-8A4R(T)-R2")                                                         //8A4R일때
            {
                // Here only TypeData 1 takes the block list. Any other value falls to the bit
                // list.
                if (TypeData == 1)                                                                         //데이터 타입 = 블럭일때
                {
                    // Adds both P0 to P7 and P00 to P07. The one-digit and two-digit names are
                    // separate entries.
                    for (int i = 0; i < 8; i++)
                    {
                        Usepin.Add("P" + i.ToString());                                                    //P 핀 추가
                        Usepin.Add("P0" + i.ToString());                                                   //P0 핀 추가
                    }
                    for (int i = 0; i < 4; i++) { Usepin.Add("P2" + i.ToString()); }                    //P2 핀 추가
                    Usepin.Add("BP0");                                                                  //BP0 핀 추가
                    Usepin.Add("BP2");                                                                  //BP2 핀 추가
                    Usepin.Add("WP0");                                                                  //WP0 핀 추가
                    Usepin.Add("WP1");                                                                  //WP1 핀 추가
                    Usepin.Add("DP0");                                                                  //DP0 핀 추가
                    Usepin.Add("DP1");                                                                  //DP1 핀 추가
                }
                else                                                                                    //데이터 타입 =  비트일때
                {
                    // Bit mode names pins as port digit plus bit digit, so "P0" + i gives P00 to
                    // P07.
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가
                    Usepin.Add("PB0"); 
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가 
                    Usepin.Add("PB2");                                                              //PB2 핀 추가
                    Usepin.Add("PW0");                                                              //PW0 핀 추가
                    Usepin.Add("PW1");                                                              //PW1 핀 추가 
                    Usepin.Add("PW2");                                                              //PW2 핀 추가
                    Usepin.Add("WP0");                                                              //WP0 핀 추가
                    Usepin.Add("WP1");                                                              //WP1 핀 추가
                    Usepin.Add("WP2");                                                              //WP2 핀 추가
                    Usepin.Add("PD0");                                                              //PD0 핀 추가
                    Usepin.Add("PD1");                                                              //PD1 핀 추가
                    Usepin.Add("PD2");                                                              //PD2 핀 추가
                }
            }
            else if (DeviceName == "MPS-8A4R(T)")                                                       //8A4R일때
            {
                // For this model the test is on 0, so any value other than 0 takes the block list.
                if (TypeData == 0)                                                                      //데이터 타입 =  비트일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가
                    // Gives P32 to P35. The port digit 3 is fixed and the bit digit starts at 2.
                    for (int i = 0; i < 4; i++) { Usepin.Add("P3" + (i + 2).ToString()); }          //P3 핀 추가
                    Usepin.Add("PB0");                                                              //PB0 핀 추가 
                    Usepin.Add("PB1");                                                              //PB1 핀 추가
                    Usepin.Add("PB2");                                                              //PB2 핀 추가
                    Usepin.Add("PB3");                                                              //PB3 핀 추가
                    Usepin.Add("PW0");                                                              //PW0 핀 추가
                    Usepin.Add("PW1");                                                              //PW1 핀 추가
                    Usepin.Add("PW2");                                                              //PW2 핀 추가
                }
                else                                                                                    //데이터 타입 =  블럭일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P" + i.ToString()); }                 //P 핀 추가 
                    // Gives P32 to P35. These are the same names as the bit-mode list above, built
                    // as decimal numbers here.
                    for (int i = 0; i < 4; i++) { Usepin.Add("P" + (32 + i).ToString()); }          //P2 핀 추가
                    Usepin.Add("BP0");                                                              //BP0 핀 추가
                    Usepin.Add("BP1");                                                              //BP1 핀 추가
                    Usepin.Add("BP4");                                                              //BP4 핀 추가
                    Usepin.Add("WP0");                                                              //WP0 핀 추가
                }
            }
            else if (DeviceName == "MPS-16A8R(T)-R2")                                                   //16A8R일때
            {
                // Like the R2 model above, only TypeData 1 is block mode and any other value takes
                // the bit list.
                if (TypeData == 1)                                                                      //데이터 타입 = 블럭일때
                {
                    for (int i = 0; i < 8; i++)
                    {
                        Usepin.Add("P" + i.ToString());                                                //P 핀 추가
                        Usepin.Add("P0" + i.ToString());                                               //P0 핀 추가
                    }
                    for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가 
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가         
                    Usepin.Add("BP0");                                                              //BP0 핀 추가
                    Usepin.Add("BP1");                                                              //BP1 핀 추가
                    Usepin.Add("BP2");                                                              //BP2 핀 추가
                    Usepin.Add("BP3");                                                              //BP3 핀 추가
                    Usepin.Add("WP0");                                                              //WP0 핀 추가
                    Usepin.Add("WP1");                                                              //WP1 핀 추가
                    Usepin.Add("DP0");                                                              //DP0 핀 추가
                    Usepin.Add("DP2");                                                              //DP2 핀 추가
                }
                else                                                                                    //데이터 타입 =  비트일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가     
                    Usepin.Add("PB0"); 
                    for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가       
                    Usepin.Add("PB1");
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가  
                    Usepin.Add("PB2");        
                    Usepin.Add("PW0");
                    Usepin.Add("PW1");
                    Usepin.Add("PW2");
                    Usepin.Add("WP0");
                    Usepin.Add("WP1");
                    Usepin.Add("WP2");
                    Usepin.Add("PD0");
                    Usepin.Add("PD1");
                    Usepin.Add("PD2");
                }
            }
            else if (DeviceName == "MPINO-24A16R(T)")
            {
                // This model has no TypeData test, so bit and block mode get the same port list.
                for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가     
                Usepin.Add("PB0"); 
                for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가       
                Usepin.Add("PB1");
                for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가  
                Usepin.Add("PB2");
                for (int i = 0; i < 8; i++) { Usepin.Add("P3" + i.ToString()); }                //P3 핀 추가  
                Usepin.Add("PB3");
                for (int i = 0; i < 8; i++) { Usepin.Add("P4" + i.ToString()); }                //P4 핀 추가  
                Usepin.Add("PB4");
                Usepin.Add("P50");
                Usepin.Add("PW0");
                Usepin.Add("PW1");
                Usepin.Add("PW2");
                Usepin.Add("PW3");
                Usepin.Add("PW4");
                Usepin.Add("WP0");
                Usepin.Add("WP1");
                Usepin.Add("WP2");
                Usepin.Add("WP3");
                Usepin.Add("WP4");
                Usepin.Add("PD0");
                Usepin.Add("PD1");
                Usepin.Add("PD2");
                Usepin.Add("PD3");
                Usepin.Add("PD4");
            }
            else if (DeviceName == "MPS-16A8R(T)")                                                      //16A8R일때
            {
                // Both modes are tested explicitly here, so a TypeData other than 0 or 1 adds no
                // port pins for this model.
                if (TypeData == 0)                                                                      //데이터 타입 =  비트일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가                   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가    
                    Usepin.Add("PB0");
                    Usepin.Add("PB1");
                    Usepin.Add("PB2");
                    Usepin.Add("PW0");
                    Usepin.Add("PW1");
                }
                else if (TypeData == 1)                                                                 //데이터 타입 =  블럭일때
                {
                    // Block mode numbers pins in decimal: P0 to P15 here, then P32 to P39 on the
                    // next line.
                    for (int i = 0; i < 16; i++) { Usepin.Add("P" + i.ToString()); }                //P 핀 추가
                    for (int i = 0; i < 8; i++) { Usepin.Add("P" + (32 + i).ToString()); }          //P2 핀 추가
                    Usepin.Add("BP0");
                    Usepin.Add("BP1");
                    Usepin.Add("BP4");
                    Usepin.Add("WP0");
                }
            }
            else if (DeviceName == "MPS-16A8R8T")                                                       //16A8R8T일때
            {
                if (TypeData == 0)                                                                      //데이터 타입 =  비트일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가                   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가 
                    for (int i = 0; i < 8; i++) { Usepin.Add("P3" + i.ToString()); }                //P3 핀 추가
                    Usepin.Add("PB0");
                    Usepin.Add("PB1");
                    Usepin.Add("PB2");
                    Usepin.Add("PB3");
                    Usepin.Add("PW0");
                    Usepin.Add("PW1");
                    Usepin.Add("PW2");
                    Usepin.Add("PW3");
                    Usepin.Add("PD0");
                    Usepin.Add("PD1");
                    Usepin.Add("PD2");
                    Usepin.Add("PD3");
                }
                else                                                                                    //데이터 타입 =  블럭일때
                {
                    // Only NewIO 0 and 1 are handled. Any other value adds no port pins in block
                    // mode.
                    if (NewIO == 0)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            Usepin.Add("P" + i.ToString());                                                //P 핀 추가
                            Usepin.Add("P0" + i.ToString());                                               //P 핀 추가
                        }
                        for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가            
                        for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가   
                        for (int i = 0; i < 8; i++) { Usepin.Add("P3" + i.ToString()); }                //P3 핀 추가
                        Usepin.Add("BP0");                                                              //P 핀 추가
                        Usepin.Add("BP1");                                                              //P 핀 추가
                        Usepin.Add("BP2");                                                              //P 핀 추가
                        Usepin.Add("BP3");                                                              //P 핀 추가
                        Usepin.Add("BP4");                                                              //P 핀 추가
                        Usepin.Add("WP0");                                                              //P 핀 추가
                        Usepin.Add("WP1");                                                              //P 핀 추가
                        Usepin.Add("WP2");                                                              //P 핀 추가
                        Usepin.Add("DP0");                                                              //P 핀 추가
                        Usepin.Add("DP2");                                                              //P 핀 추가
                        Usepin.Add("DP3");                                                              //P 핀 추가
                    }
                    else if (NewIO == 1)
                    {
                        // P0 to P15, then P32 to P47 in the next loop.
                        for (int i = 0; i < 16; i++)
                        {
                            Usepin.Add("P" + i.ToString());                                                //P 핀 추가
                        }
                        for (int i = 0; i < 16; i++)
                        {
                            Usepin.Add("P" + (i + 32).ToString());                                                //P 핀 추가
                        }
                        Usepin.Add("BP0");                                                              //P 핀 추가
                        Usepin.Add("BP1");                                                              //P 핀 추가
                        Usepin.Add("BP4");                                                              //P 핀 추가
                        Usepin.Add("BP5");                                                              //P 핀 추가
                        Usepin.Add("WP0");                                                              //P 핀 추가
                        Usepin.Add("WP2");                                                              //P 핀 추가
                    }
                }
            }
            else if (DeviceName == "MPS-8A8R")                                                          //8A8R일때
            {
                if (TypeData == 0)                                                                      //데이터 타입 =  비트일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                    //P0 핀 추가   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                    //P2 핀 추가
                    Usepin.Add("PB0");
                    Usepin.Add("PB2");
                    Usepin.Add("PW0");
                    Usepin.Add("PW2");
                    Usepin.Add("PD0");
                    Usepin.Add("PD2");
                }
                else                                                                                    //데이터 타입 =  블럭일때
                {
                    for (int i = 0; i < 8; i++)
                    {
                        Usepin.Add("P" + i.ToString());                                                //P 핀 추가
                        Usepin.Add("P0" + i.ToString());                                               //P 핀 추가
                    }
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가   
                    Usepin.Add("BP0");                                                              //P 핀 추가
                    Usepin.Add("BP2");                                                              //P 핀 추가
                    Usepin.Add("BP3");                                                              //P 핀 추가
                    Usepin.Add("WP0");                                                              //P 핀 추가
                    Usepin.Add("WP1");                                                              //P 핀 추가
                    Usepin.Add("DP0");                                                              //P 핀 추가
                    Usepin.Add("DP1");                                                              //P 핀 추가
                }
            }
            else if (DeviceName == "MPA-16A16R(T)")                                                              //16A16R일때
            {
                // As with MPS-16A8R(T), a TypeData other than 0 or 1 adds no port pins.
                if (TypeData == 0)                                                                      //데이터 타입 =  비트일때
                {
                    for (int i = 0; i < 8; i++) { Usepin.Add("P0" + i.ToString()); }                //P0 핀 추가   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P1" + i.ToString()); }                //P1 핀 추가                   
                    for (int i = 0; i < 8; i++) { Usepin.Add("P2" + i.ToString()); }                //P2 핀 추가 
                    for (int i = 0; i < 8; i++) { Usepin.Add("P3" + i.ToString()); }                //P3 핀 추가
                    Usepin.Add("PB0");
                    Usepin.Add("PB1");
                    Usepin.Add("PB2");
                    Usepin.Add("PB3");
                    Usepin.Add("PW0");
                    Usepin.Add("PW1");
                    Usepin.Add("PW2");
                }
                else if (TypeData == 1)                                                                 //데이터 타입 =  블럭일때
                {
                    for (int i = 0; i < 16; i++) { Usepin.Add("P" + i.ToString()); }                //P 핀 추가
                    for (int i = 0; i < 16; i++) { Usepin.Add("P" + (32 + i).ToString()); }          //P2 핀 추가
                    Usepin.Add("BP0");
                    Usepin.Add("BP1");
                    Usepin.Add("BP4");
                    Usepin.Add("BP5");
                    Usepin.Add("WP0");
                    Usepin.Add("WP2");
                }
            }
            // Block mode numbers M bits straight through, i*8+j; for example, byte 2 bit 3 is M19.
            // Bit mode writes the byte then the bit digit, so the same bit is M23. Because j is a
            // single digit, the last digit is always the bit.
            for (int i = 0; i < M_Len; i++)                                                             //M 램 D문자열 핀 사용 가능하도록 추가
            {
                for (int j = 0; j < 8; j++)
                {
                    if (TypeData == 1)
                        Usepin.Add("M" + (i * 8 + j).ToString());                                      //M 램 비트 핀 추가
                    else
                        Usepin.Add("M" + i.ToString() + j.ToString());                                 //M 램 핀 추가
                }
            }
            // The byte names swap letter order by mode: BM in block mode, MB in bit mode. The same
            // applies to D, C and T below.
            if (TypeData == 1)
            {
                for (int i = 0; i < M_Len; i++) Usepin.Add("BM" + i.ToString());                       //BM 핀 추가
            }
            if (TypeData == 1)
            {
                // In block mode word and double-word names count half the bytes, rounded down; for
                // example, M_Len 5 gives WM0 to WM1 and DM0 to DM1. Bit mode below gives MB, MW
                // and MD one name per byte.
                for (int i = 0; i < M_Len / 2; i++)
                {
                    Usepin.Add("WM" + i.ToString());                                                   //WM 핀 추가
                    Usepin.Add("DM" + i.ToString());                                                   //DM 핀 추가
                }
            }
            else
            {
                for (int i = 0; i < M_Len; i++)
                {
                    Usepin.Add("MB" + i.ToString());                                                   //MB 핀 추가
                    Usepin.Add("MW" + i.ToString());                                                   //MW 핀 추가
                    Usepin.Add("MD" + i.ToString());                                                   //MD 핀 추가
                }
            }
            // In bit mode each D byte also gets bit names D<byte><bit>. In block mode the plain D
            // names are used for words instead, added below.
            for (int i = 0; i < D_Len; i++)                                                             //D 램 문자열 핀 사용 가능하도록 추가
            {
                if (TypeData == 1)
                    Usepin.Add("BD" + i.ToString());                                                   //BD 램 핀 추가
                else
                    Usepin.Add("DB" + i.ToString());                                                   //DB 램 핀 추가
                if (TypeData == 0)
                {
                    for (int j = 0; j < 8; j++)
                        Usepin.Add("D" + i.ToString() + j.ToString());                                 //D 램 비트 핀 추가/블럭 일때는 핀아웃으로 빠짐
                }     
                   
            }
            if (TypeData == 1)
            {
                // D_Len / 2 drops an odd last byte. For example, D_Len 7 gives D0 to D2 and DD0 to
                // DD2.
                for (int i = 0; i < D_Len / 2; i++)
                { 
                    Usepin.Add("D" + i.ToString());                                                    //D 핀 추가(블럭일때)
                    Usepin.Add("DD" + i.ToString());                                                   //DD 핀 추가
                }
            }
            else 
            {
                for (int i = 0; i < D_Len; i++)
                {
                    Usepin.Add("DW" + i.ToString());                                                   //DW 핀 추가
                    Usepin.Add("DD" + i.ToString());                                                   //DD 핀 추가
                }
            }
            // Same layout as D: CB and bit names in bit mode, BC only in block mode.
            for (int i = 0; i < C_Len; i++)                                                             //C 램 문자열 핀 사용 가능하도록 추가
            {
                if (TypeData == 1)
                    Usepin.Add("BC" + i.ToString());                                                   //BC 램 핀 추가
                else Usepin.Add("CB" + i.ToString());                                                  //CB 램 핀 추가
                if (TypeData == 0)
                {
                    for (int j = 0; j < 8; j++)
                        Usepin.Add("C" + (i).ToString() + j.ToString());                               //C 램 비트 핀 추가/블럭 일때는 핀아웃으로 빠짐
                }
                    
            }
            if (TypeData == 1)
            {
                // In block mode the plain C names count half of C_Len, rounded down.
                for (int i = 0; i < C_Len / 2; i++)
                {
                    Usepin.Add("C" + i.ToString());                                                    //C 핀 추가
                    Usepin.Add("DC" + i.ToString());                                                   //DC 핀 추가
                }
            }
            else
            {
                for (int i = 0; i < C_Len; i++)
                {
                    Usepin.Add("CW" + i.ToString());                                                   //CW 핀 추가
                    Usepin.Add("CD" + i.ToString());                                                   //CD 핀 추가
                }
            }
            // Same layout as D and C: TB and bit names in bit mode, BT only in block mode.
            for (int i = 0; i < T_Len; i++)                                                             //T 램 문자열 핀 사용 가능하도록 추가
            {
                if (TypeData == 1)
                    Usepin.Add("BT" + i.ToString());                                                   //BT 램 핀 추가
                else Usepin.Add("TB" + i.ToString());
                if (TypeData == 0)
                {
                    for (int j = 0; j < 8; j++)
                        Usepin.Add("T" + (i).ToString() + j.ToString());                               //T 램 비트 핀 추가/블럭 일때는 핀아웃으로 빠짐           
                }  

            }
            if (TypeData == 1)
            {
                // In block mode the plain T names count half of T_Len, rounded down.
                for (int i = 0; i < T_Len / 2; i++)
                {
                    Usepin.Add("T" + i.ToString());                                                    //T 핀 추가
                    Usepin.Add("DT" + i.ToString());                                                   //DT 핀 추가
                }
            }
            else
            {
                for (int i = 0; i < T_Len; i++)
                {
                    Usepin.Add("TW" + i.ToString());                                                   //TW 핀 추가
                    Usepin.Add("TD" + i.ToString());                                                   //TD 핀 추가
                }
            }
        }

        /// <summary>
        /// Fills the text fields for the current Language, then copies them onto the menu items.
        /// Only "Korean" and "English" change the fields. Any other value leaves the previous texts
        /// and reapplies them.
        /// </summary>
        public void Lanuage_Changed()
        {
            if (Language == "Korean")                                                                  //툴의 사용언어가 한글일때
            {
                Finder_Form_Name = "찾기 및 바꾸기";
                Option_Form_Name = "옵션";
                OutRange = "범위를 벗어났습니다.";
                NotFound = "검색하신 문자열을 찾을 수 없습니다.";

                MsgIsOpen = " 포트는 이미 열려 있습니다.";
                MsgAccessFail = " 포트를 엑세스 할 수 없습니다.";
                MsgCommunicationFail = "제품과의 연결에 실패하였습니다.";
                MsgFail = "실행중 문제가 발생하였습니다.";
                MsgLadderFail = "완성되지 않은 프로그램이 존재합니다.";

                MsgConnectFail = "Ethernet 접속에 실패 하였습니다.";
                MsgTcpSendFail = "데이터 전송에 실패 하였습니다.";
                MsgTcpReceiveFail = "데이터 수신에 실패 하였습니다.";

                // The character after & becomes the menu's Alt access key in Windows Forms, so
                // each letter should stay unique within its menu.
                Project_Menu_Name = "프로젝트(&P)";                                          //프로젝트 메뉴명
                New_Project_Name = "새프로젝트(&N)";                                          //새프로젝트 라는 메뉴  이름
                Open_Project_Name = "프로젝트 열기(&O)";                                      //프로젝트 열기 라는 메뉴 이름
                Save_Project_Name = "프로젝트 저장(&S)";                                     //저장하기 라는 메뉴 이름
                DSave_Project_Name = "다른이름으로 저장(&A)";                                //다른이름으로 저장하기 라는 메뉴 이름
                Print_Name = "인쇄(&P)";                                                      //프린트하기 라는 메뉴 이름
                PrintPageSetting_Name = "페이지 설정(&U)";                                   //페이지 설정 라는 메뉴 이름
                PrintPreView_Name = "인쇄 미리보기(&V)";                                      //인쇄 미리보기 라는 메뉴 이름

                Edit_Menu_Name = "편집(&E)";                                                  //편집 라는 메뉴 이름
                Undo_Name = "실행취소(&U)";                                                    //실행취소 라는 메뉴 이름
                Redo_Name = "재실행(&R)";                                                      //재실행 라는 메뉴 이름
                Cut_Name = "잘라내기(&X)";                                                    //잘라내기 라는 메뉴 이름
                Copy_Name = "복사(&C)";                                                        //복사하기 라는 메뉴 이름
                Paste_Name = "붙여넣기(&P)";                                                  //붙여넣기 라는 메뉴 이름
                Delete_Name = "삭제(&D)";                                                      //삭제하기 라는 메뉴 이름
                Line_Del_Name = "라인 삭제(&K)";                                              //라인 삭제 라는 메뉴 이름
                Line_Ins_Name = "라인 삽입(&L)";                                              //라인 삽입 라는 메뉴 이름
                Cell_Del_Name = "셀 삭제(&I)";                                               //셀 삭제 라는 메뉴 이름
                Cell_Ins_Name = "셀 삽입(&Z)";                                               //셀 삽입 라는 메뉴 이름

                Search_Menu_Name = "검색(&F)";
                Search_Text_Name = "문자열 검색(&F)";

                Run_Menu_Name = "실행(&R)";                                                    //실행 라는 메뉴 이름
                Download_Name = "다운로드(&D)";                                               //다운로드 라는 메뉴 이름
                FirmwareDown_Name = "펌웨어 다운로드";                                        //펌웨어다운로드 라는 메뉴 이름
                FirmwareVer_Name = "펌웨어 버젼";                                             //펌웨어버전 라는 메뉴 이름
                Monitoring_Name = "모니터링(&M)";                                             //모니터링 라는 메뉴 이름
                UseData_Name = "사용한 데이터";                                               //사용한데이터(쓰인데이터) 라는 메뉴 이름
                DataTable_Name = "데이터 테이블";                                             //데이터 테이블 라는 메뉴 이름
                ProgramMem_Name = "프로그램 메모리 용량";                                     //프로그램 메모리용량 라는 메뉴 이름

                Setting_Menu_Name = "설정(&S)";                                                //설정 라는 메뉴 이름
                Dn_Port_Name = "통신 포트(&P)";                                               //다운로드 포트 라는 메뉴 이름
                Option_Name = "옵션(&O)";                                                      //옵션 라는 메뉴 이름
                DataMem_Name = "데이터 메모리";                                               //데이터 메모리 라는 메뉴 이름
                DataMemIni_Name = "데이터 메모리 초기화";                                     //데이터 메모리 초기화 라는 메뉴 이름
                Symbol_Name = "심볼";                                                          //심볼 라는 메뉴 이름
                Device_Name = "장치명";                                                       //장치명 라는 메뉴 이름
                
                HelpMenuName = "도움말(&H)";                                                  //도움말 라는 메뉴 이름
                StudioVerName = "TELVARIA 정보(&A)";                                        //시스템 정보 라는 메뉴 이름

                RangeOut_Msg = "사용할 수 있는 범위를 벗어났습니다";                           //범위를 벗어났을 때 나오는 문구

                // Only the Korean item is checked here; English_Click is not changed in this
                // method.
                Korean_Click.Checked = true;                                                    //한글선택
            }

            else if (Language == "English")                                                    //툴의 사용언어가 영어일때
            {
                Finder_Form_Name = "Find And Change";
                Option_Form_Name = "Option";
                OutRange = "Out Of Range.";
                NotFound = "Not Found the Text.";

                MsgIsOpen = "The Port is already open";
                MsgAccessFail = "Can't access the Port";
                MsgCommunicationFail = "Failed to communicate";
                MsgFail = "A Problem has occurred in the program.";
                MsgLadderFail = "The uncompleted program exists.";

                MsgConnectFail = "Can't Connect Ethernet";
                MsgTcpSendFail = "Failed to Send Data";
                MsgTcpReceiveFail = "Failed to Receive Data";

                Project_Menu_Name = "Project(&P)";                                          //프로젝트 메뉴명
                New_Project_Name = "New Project(&N)";                                        //새프로젝트 라는 메뉴 이름
                Open_Project_Name = "Open Project(&O)";                                      //프로젝트 열기 라는 메뉴 이름
                Save_Project_Name = "Save Project(&S)";                                     //저장개념 라는 메뉴 이름
                DSave_Project_Name = "Save As(&A)";                                         //다른이름으로 저장개념 라는 메뉴 이름
                Print_Name = "Print(&P)";                                                  //프린트 라는 메뉴 이름
                PrintPageSetting_Name = "Page Setup(&U)";                                  //페이지 설정 라는 메뉴 이름
                PrintPreView_Name = "Print PreView(&V)";                                  //인쇄 미리보기 라는 메뉴 이름

                Edit_Menu_Name = "Edit(&E)";                                                  //편집 라는 메뉴 이름
                Undo_Name = "Undo(&U)";                                                      //실행취소 라는 메뉴 이름
                Redo_Name = "Redo(&R)";                                                      //재실행 라는 메뉴 이름
                Cut_Name = "Cut(&X)";                                                        //잘라내기 라는 메뉴 이름
                Copy_Name = "Copy(&C)";                                                      //복사 라는 메뉴 이름
                Paste_Name = "Paste(&P)";                                                    //붙여넣기 라는 메뉴 이름
                Delete_Name = "Delete(&D)";                                                  //삭제단순 라는 메뉴 이름
                Line_Del_Name = "Delete Line(&K)";                                           //라인 삭제 라는 메뉴 이름
                Line_Ins_Name = "Insert Line(&L)";                                           //라인 삽입 라는 메뉴 이름
                Cell_Del_Name = "Delete Cell(&I)";                                          //셀 삭제 라는 메뉴 이름
                Cell_Ins_Name = "Insert Cell(&Z)";                                          //셀 삽입 라는 메뉴 이름


                Search_Menu_Name = "Search(&F)";                                             //검색 메뉴 이름
                Search_Text_Name = "Text Search(&F)";                                       //검색 라는 메뉴 이름


                Run_Menu_Name = "Run(&R)";                                                    //실행 라는 메뉴 이름
                Download_Name = "Download(&D)";                                              //다운로드 라는 메뉴 이름
                FirmwareDown_Name = "Firmware Download";                                     //펌웨어다운로드 라는 메뉴 이름
                FirmwareVer_Name = "Firmware Version";                                       //펌웨어버전 라는 메뉴 이름
                Monitoring_Name = "Monitoring(&M)";                                         //모니터링 라는 메뉴 이름
                UseData_Name = "Used Data";                                                  //사용한데이터(쓰인데이터) 라는 메뉴 이름
                DataTable_Name = "Data Table";                                               //데이터 테이블 라는 메뉴 이름
                ProgramMem_Name = "Program Memory";                                         //프로그램 메모리용량 라는 메뉴 이름

                Setting_Menu_Name = "Setting(&S)";                                             //설정 라는 메뉴 이름
                Dn_Port_Name = "Communication Port(&P)";                                       //다운로드 포트 라는 메뉴 이름
                Option_Name = "Option(&O)";                                                    //옵션 라는 메뉴 이름
                DataMem_Name = "Data Memory";                                                 //데이터 메모리 라는 메뉴 이름
                DataMemIni_Name = "Initialize Data Memory";                                   //데이터 메모리 초기화 라는 메뉴 이름   
                Symbol_Name = "Symbol";                                                      //기호목록 라는 메뉴 이름
                Device_Name = "Device";                                                     //장치명 라는 메뉴 이름
                
                HelpMenuName = "Help(&H)";                                                   //도움말 라는 메뉴 이름
                StudioVerName = "About TELVARIA(&A)";                                         //시스템 정보 라는 메뉴 이름

                RangeOut_Msg = "Out Of Range";                                                //범위를 벗어났을 때 나오는 문구

                English_Click.Checked = true;                                                    //영어선택
            }

            // The menu items are updated in every case, including when Language matched neither
            // branch.
            fileToolStripMenuItem.Text = Project_Menu_Name;
            새프로젝트.Text = New_Project_Name;
            프로젝트열기ToolStripMenuItem1.Text = Open_Project_Name;
            프로젝트저장ToolStripMenuItem.Text = Save_Project_Name;
            다른이름으로저장ToolStripMenuItem.Text = DSave_Project_Name;                           //다른이름으로 저장하기 라는 메뉴 이름
            프린트ToolStripMenuItem.Text = Print_Name;                                              //프린트하기 라는 메뉴 이름
            프린터설정ToolStripMenuItem.Text = PrintPageSetting_Name;                              //페이지 설정 라는 메뉴 이름
            인쇄미리보기ToolStripMenuItem.Text = PrintPreView_Name;                                //인쇄 미리보기 라는 메뉴 이름

            편집ToolStripMenuItem.Text = Edit_Menu_Name;                                            //편집 라는 메뉴 이름
            실행취소ToolStripMenuItem.Text = Undo_Name;                                               //실행취소 라는 메뉴 이름
            재실행ToolStripMenuItem.Text = Redo_Name;                                               //재실행 라는 메뉴 이름
            잘라내기ToolStripMenuItem.Text = Cut_Name;                                               //잘라내기 라는 메뉴 이름
            복사CToolStripMenuItem.Text = Copy_Name;                                               //복사하기 라는 메뉴 이름
            붙여넣기ToolStripMenuItem.Text = Paste_Name;                                             //붙여넣기 라는 메뉴 이름
            삭제DToolStripMenuItem.Text = Delete_Name;                                               //단순삭제 라는 메뉴 이름
            라인삭제ToolStripMenuItem.Text = Line_Del_Name;                                                //라인 삭제 라는 메뉴 이름
            라인삽입ToolStripMenuItem.Text = Line_Ins_Name;                                                //라인 삽입 라는 메뉴 이름
            셀삭제ToolStripMenuItem.Text = Cell_Del_Name;                                               //셀 삭제 라는 메뉴 이름
            셀삽입IToolStripMenuItem.Text = Cell_Ins_Name;                                                //셀 삽입 라는 메뉴 이름

            검색ToolStripMenuItem.Text = Search_Menu_Name;                                         //검색 라는 메뉴 이름
            문자열검색ToolStripMenuItem.Text = Search_Text_Name;                                   //문자열 검색 라는 메뉴 이름

            실행RToolStripMenuItem.Text = Run_Menu_Name;                                         //실행 라는 메뉴 이름
            DownLoad_Tool.Text = Download_Name;                                                //다운로드 라는 메뉴 이름
            펌웨어다운로드ToolStripMenuItem.Text = FirmwareDown_Name;                               //펌웨어다운로드 라는 메뉴 이름
            펌웨어버전ToolStrip.Text = FirmwareVer_Name;                                            //펌웨어버전 라는 메뉴 이름
            모니터링ToolStripMenuItem.Text = Monitoring_Name;                                       //모니터링 라는 메뉴 이름
            Use_Data_Menu.Text = UseData_Name;                                                  //사용한데이터(쓰인데이터) 라는 메뉴 이름
            DataTable_Menu.Text = DataTable_Name;                                               //데이터 테이블 라는 메뉴 이름
            메모리용량ToolStripMenuItem.Text = ProgramMem_Name;                                    //프로그램 메모리용량 라는 메뉴 이름

            설정SToolStripMenuItem.Text = Setting_Menu_Name;                                         //설정 라는 메뉴 이름
            다운로드포트PToolStripMenuItem.Text = Dn_Port_Name;                                  //다운로드 포트 라는 메뉴 이름
            Menu_Option.Text = Option_Name;                                                   //옵션 라는 메뉴 이름
            데이터메모리ToolStripMenuItem1.Text = DataMem_Name;                                   //데이터 메모리 라는 메뉴 이름
            RamClear_StripMenu.Text = DataMemIni_Name;                                          //데이터 메모리 초기화 라는 메뉴 이름  
            심볼테이블ToolStripMenuItem.Text = Symbol_Name;                                        //심볼 라는 메뉴 이름
            iOToolStripMenuItem.Text = Device_Name;                                           //장치명 라는 메뉴 이름

            도움말HToolStripMenuItem.Text = HelpMenuName;                                        //도움말 라는 메뉴 이름
            telvaRia정보AToolStripMenuItem.Text = StudioVerName;                                  //시스템 정보 라는 메뉴 이름
        }

        /// <summary>
        /// Runs once when the form loads. It sets up the receive list, shows the opened file name
        /// and creates the data table window.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Capacity only preallocates 255 slots. Setting it throws if the list already holds
            // more items than that.
            try
            {
                //특수 레지스터 항목인 TX0의 독출, 기록을 제공하기 위해 바이트 형의 List 형으로 만든다.
                MT_Rx.Capacity = 255;

                //파일명이 TELVARIA.INI가 아니면 맨 위의 파일명에 라벨명을 추가함
                if (SaveFileName != "TELVARIA.INI")
                    filename.Text = SaveFileDir + SaveFileName;

                //데이터 테이블 폼 생성
                DT = new Data_Table();

                //메인폼을 소유자로 함(최상위 폼을 vs에서 만들때)
                if (DT.Owner != null)
                    DT.Owner = this;
            }
                //폼로드 오류시, 오류 메시지 표시
            catch
            {
                // The error is reported once instead of running the handler again.
                MessageBox.Show("폼 로드중 오류가 발생하였습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        //폼이 보일 때 
        private void Form1_Shown(object sender, EventArgs e)
        {
            //폼의 컨트롤중 처음 Focus를 갖는 컨트롤에 지정를 해줌.
            try
            {
                // Moves initial focus to the LostFocus control once the form is on screen.
                LostFocus.Select();
                // Shown is raised only on the first display of the form, so this handler is
                // attached once.
                this.FormClosed += new FormClosedEventHandler(Form1_FormClosed);
            }
            catch
            {
                MessageBox.Show("화면 구성중 오류가 발생하였습니다", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
         
        }

        /// <summary>
        /// The serial port is closed only while monitoring is on. Otherwise it is left as it is.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (IsMonitor)
            {
                _serialPort.Close();
            }
        }

        /// <summary>
        /// MetroForm uses Movable during its own mouse-down handling to decide whether a press can
        /// drag the window.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press below Grid_Zero_y, in the editing area, is handled by the base class with
            // Movable off, so it does not move the form.
            if (e.Y > Grid_Zero_y) Movable = false;
            base.OnMouseDown(e);
            // Set back to true right after the base call, so presses above Grid_Zero_y can still
            // drag the window.
            Movable = true;
        }
    }
}
