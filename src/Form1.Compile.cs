using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class Form1
    {
        /// <summary>
        /// Checks the ladder, lays out the memory areas, writes the instruction list (MakeMnemonic)
        /// and translates it into AVR assembly at AsmFileDir + AsmFileName for the assembler. The
        /// code is placed after the firmware (_FuncEnd) and runs once per scan: R2 bit 0 is the
        /// current logic result, R3 a stack of eight logic results for PUSH/POP and the
        /// parallel-block LOADs. A function block calls the firmware routine of its name with R2
        /// as its enable and each operand as four bytes on the stack, the first operand on top;
        /// after the call the operands held in memory are written back from the stack, so the
        /// routine hands its results back in place of the values it was given. A timer or
        /// counter block (its IN operand a Tn or Cn) leaves its logic result in R2, which is then
        /// stored into the bit that its contact reads (#Tn, #Cn).
        /// On a fault it returns false with IsUse false on the faulty cell; DisplayMsg false
        /// leaves the message to the caller.
        /// </summary>
        public bool Compile(bool DisplayMsg = true)
        {
            if (!CompileCheck(DisplayMsg)) return false;
            Ram_Data_Initial();
            if (MakeMnemonic() == 0) return false;

            List<string> asm = new List<string>();
            List<string> strings = new List<string>();
            // The memory areas the operand text names, at the addresses Ram_Data_Initial laid out.
            string[,] areas = {
                { "SYSP", SYSP_Adr.ToString() }, { "SYSF", SYSF_Adr.ToString() }, { "SYS", SYS_Adr.ToString() },
                { "P", P_Adr.ToString() }, { "M", M_Adr.ToString() }, { "D", D_Adr.ToString() },
                { "T", T_Adr.ToString() }, { "C", C_Adr.ToString() }, { "UserBitMem", UserBitMemAdr.ToString() },
                { "UserWordMem", UserWordMemAdr.ToString() }, { "UserDwordMem", UserDwordMemAdr.ToString() } };
            string map = CPU_Name == "MP200" ? "Transmap2.dll" : CPU_Name == "MP100" ? "Transmap1.dll" : "MPS.dll";
            foreach (string line in File.ReadAllLines(Application.StartupPath + "\\MPS\\" + map))
            {
                // The firmware's equates; the area addresses below replace its own lines for them.
                string equ = Decrypt(line);
                bool isArea = false;
                for (int i = 0; i < areas.GetLength(0); i++)
                    if (equ.ToUpper().StartsWith(".EQU " + areas[i, 0].ToUpper() + " ")) isArea = true;
                if (equ != "" && !isArea) asm.Add(equ);
            }
            for (int i = 0; i < areas.GetLength(0); i++)
                asm.Add(".EQU " + areas[i, 0] + " = " + areas[i, 1]);
            asm.Add(".CSEG");
            asm.Add(".ORG _FuncEnd");
            asm.Add("_UserMain:");
            asm.Add("\tCLR R2");
            asm.Add("\tCLR R3");

            bool rungStarted = false;
            foreach (string mnemonic in File.ReadAllLines(Application.StartupPath + @"\Mnemonic.txt"))
            {
                asm.Add("; " + mnemonic);
                if (!Translate(mnemonic.Trim(), asm, strings, ref rungStarted))
                {
                    if (DisplayMsg)
                        MessageBox.Show(mnemonic + "\r\n" + MsgLadderFail, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            asm.Add("_UserEnd:");
            asm.Add("\tRET");
            for (int i = 0; i < strings.Count; i++)
            {
                asm.Add("_Str" + i + ":");
                asm.Add(".DB " + strings[i]);
            }
            File.WriteAllLines(AsmFileDir + AsmFileName, asm);
            return true;
        }

        /// <summary>
        /// Appends the assembly of one instruction-list line; false when it cannot be translated.
        /// </summary>
        private bool Translate(string line, List<string> asm, List<string> strings, ref bool rungStarted)
        {
            if (line == "")
            {
                // A new rung starts with an empty logic stack.
                rungStarted = false;
                asm.Add("\tCLR R3");
                return true;
            }
            string[] word = line.Split(new char[] { ' ' }, 2);
            string rest = word.Length > 1 ? word[1].Trim() : "";
            switch (word[0])
            {
                case "LOAD":
                case "AND":
                case "OR":
                    if (rest == "LOAD")
                    {
                        // OR LOAD / AND LOAD: combine the result with the block pushed before it.
                        PopResult("R17", asm);
                        asm.Add("\t" + word[0] + " R2, R17");
                        return true;
                    }
                    if (word[0] == "OR" && (rest.StartsWith("PE ") || rest.StartsWith("NE ")))
                    {
                        // An edge at the start of a parallel branch sees the branch's own input.
                        PushResult(asm);
                        asm.Add("\tCLR R2");
                        asm.Add("\tINC R2");
                        if (!Edge(rest.Remove(0, 3), rest.StartsWith("PE "), asm)) return false;
                        PopResult("R17", asm);
                        asm.Add("\tOR R2, R17");
                        return true;
                    }
                    bool not = rest.StartsWith("NOT ");
                    if (!LoadBit(not ? rest.Remove(0, 4) : rest, asm)) return false;
                    if (not) Invert("R17", asm);
                    if (word[0] == "LOAD")
                    {
                        if (rungStarted) PushResult(asm);
                        asm.Add("\tMOV R2, R17");
                    }
                    else asm.Add("\t" + word[0] + " R2, R17");
                    break;
                case "NOT":
                    Invert("R2", asm);
                    break;
                case "PUSH":
                    PushResult(asm);
                    break;
                case "POP":
                    PopResult("R2", asm);
                    break;
                case "PE":
                case "NE":
                    if (!Edge(rest, word[0] == "PE", asm)) return false;
                    break;
                case "OUT":
                case "SET":
                case "RESET":
                    string adr, bit;
                    if (!BitAddress(rest, out adr, out bit)) return false;
                    asm.Add("\tLDS R16, " + adr);
                    if (word[0] == "OUT")
                    {
                        asm.Add("\tBST R2, 0");
                        asm.Add("\tBLD R16, " + bit);
                    }
                    else
                    {
                        // The skip leaves the bit as it is while the result is false.
                        asm.Add("\tSBRC R2, 0");
                        asm.Add(word[0] == "SET" ? "\tORI R16, " + (1 << int.Parse(bit)) : "\tANDI R16, " + (~(1 << int.Parse(bit)) & 0xFF));
                    }
                    asm.Add("\tSTS " + adr + ", R16");
                    // A LOAD right after an output starts the next rung.
                    rungStarted = false;
                    return true;
                case "EQ_I":
                case "NE_I":
                case "HI_I":
                case "LO_I":
                case "HE_I":
                case "LE_I":
                    string[] operand = rest.Split(',');
                    if (operand.Length != 2 || LoadValue(operand[0], 16, asm) == null || LoadValue(operand[1], 20, asm) == null) return false;
                    // HI and LE compare the second operand with the first.
                    bool swap = word[0] == "HI_I" || word[0] == "LE_I";
                    for (int i = 0; i < 4; i++)
                        asm.Add("\t" + (i == 0 ? "CP" : "CPC") + " R" + (swap ? 20 + i : 16 + i) + ", R" + (swap ? 16 + i : 20 + i));
                    // LDI, unlike CLR, leaves the flags of the comparison for the branch, which
                    // skips the INC when the comparison is false.
                    asm.Add("\tLDI R17, 0");
                    string skip = word[0] == "EQ_I" ? "BRNE" : word[0] == "NE_I" ? "BREQ" : word[0] == "HE_I" || word[0] == "LE_I" ? "BRLT" : "BRGE";
                    asm.Add("\t" + skip + " PC+2");
                    asm.Add("\tINC R17");
                    asm.Add("\tAND R2, R17");
                    break;
                case "CALL":
                    if (!Block(rest, asm, strings)) return false;
                    break;
                default:
                    return false;
            }
            rungStarted = true;
            return true;
        }

        /// <summary>
        /// A function block line, "NAME KEY:operand,KEY:operand,...".
        /// </summary>
        private bool Block(string block, List<string> asm, List<string> strings)
        {
            string[] part = block.Split(new char[] { ' ' }, 2);
            string name = part[0].Replace("<", "1").Replace(">", "2");
            string args = part.Length > 1 ? part[1].Trim() : "";
            if (name == "")
                return false;
            if (name == "JMP" || name == "JMPN" || name == "LABEL")
            {
                string label = "_LBL_" + args.TrimEnd(':').Trim();
                if (args.TrimEnd(':').Trim() == "" || !System.Text.RegularExpressions.Regex.IsMatch(label, "^[A-Za-z0-9_]+$")) return false;
                if (name == "LABEL") asm.Add(label + ":");
                else
                {
                    asm.Add(name == "JMP" ? "\tSBRC R2, 0" : "\tSBRS R2, 0");
                    asm.Add("\tJMP " + label);
                }
                return true;
            }
            if (name == "END")
            {
                asm.Add("\tSBRC R2, 0");
                asm.Add("\tJMP _UserEnd");
                return true;
            }

            List<string> operands = new List<string>();
            int at = 0;
            while (at < args.Length)
            {
                int colon = args.IndexOf(':', at);
                if (colon < 0) return false;
                // A STRING operand is free text up to the end of the line.
                int end = args.Substring(at, colon - at) == "STRING" ? args.Length : args.IndexOf(',', colon);
                if (end < 0) end = args.Length;
                operands.Add(args.Substring(at, end - at));
                at = end + 1;
            }

            // Pushed last operand first, so the routine finds the first one on top.
            List<string[]> stored = new List<string[]>();
            for (int i = operands.Count - 1; i >= 0; i--)
            {
                string key = operands[i].Remove(operands[i].IndexOf(':'));
                string value = operands[i].Remove(0, key.Length + 1);
                string[] memory = null;
                if (key == "STRING")
                {
                    // Flash address of the text, which is stored after the program ending in 0.
                    string bytes = "";
                    foreach (byte b in System.Text.Encoding.UTF8.GetBytes(value)) bytes += b + ",";
                    strings.Add(bytes + "0");
                    asm.Add("\tLDI R16, low(2*_Str" + (strings.Count - 1) + ")");
                    asm.Add("\tLDI R17, high(2*_Str" + (strings.Count - 1) + ")");
                    asm.Add("\tCLR R18");
                    asm.Add("\tCLR R19");
                }
                else
                {
                    memory = LoadValue(value, 16, asm);
                    if (memory == null) return false;
                }
                stored.Insert(0, memory);
                for (int r = 19; r >= 16; r--) asm.Add("\tPUSH R" + r);
            }
            asm.Add("\tCALL _" + name);
            foreach (string[] memory in stored)
            {
                for (int r = 16; r <= 19; r++) asm.Add("\tPOP R" + r);
                if (memory == null || memory.Length == 0) continue;
                if (memory[0].Contains("|"))
                {
                    // A bit operand: bit 0 of the returned value goes back into its bit.
                    string[] bit = memory[0].Split('|');
                    StoreBit("R16", bit[0], bit[1], asm);
                }
                else
                    for (int b = 0; b < memory.Length; b++) asm.Add("\tSTS " + memory[b] + ", R" + (16 + b));
            }
            // The bit that CompileCheck set aside for a timer or counter takes the result in R2.
            string done = operands.Count > 0 && operands[0].StartsWith("IN:") ? "#" + operands[0].Remove(0, 3) : "";
            if (done != "" && UserBitMem.Contains(done.ToUpper()))
            {
                string adr, bit;
                if (!BitAddress(done, out adr, out bit)) return false;
                StoreBit("R2", adr, bit, asm);
            }
            return true;
        }

        /// <summary>
        /// Loads an operand as a four-byte value into R(reg)..R(reg+3), narrower memory values sign
        /// extended and a bit as 0 or 1. Returns the memory it was read from ("address|bit" for a
        /// bit), empty for a constant, or null when the operand cannot be resolved.
        /// </summary>
        private string[] LoadValue(string operand, int reg, List<string> asm)
        {
            IsType = "";
            if (!VarToAdr(operand).normal) return null;
            string[] bytes = { Byte_Name0, Byte_Name1, Byte_Name2, Byte_Name3 };
            if (Load_CMD == "LDI ")
            {
                for (int b = 0; b < 4; b++)
                    asm.Add(IsType == "BIT" && b > 0 ? "\tCLR R" + (reg + b) : "\t" + Load_CMD + "R" + (reg + b) + ", " + bytes[b]);
                return new string[0];
            }
            if (IsType == "BIT")
            {
                string adr, bit;
                if (!BitAddress(operand, out adr, out bit)) return null;
                asm.Add("\tLDS R24, " + adr);
                asm.Add("\tBST R24, " + bit);
                asm.Add("\tCLR R" + reg);
                asm.Add("\tBLD R" + reg + ", 0");
                for (int b = 1; b < 4; b++) asm.Add("\tCLR R" + (reg + b));
                return new string[] { adr + "|" + bit };
            }
            int width = IsType == "BYTE" ? 1 : IsType == "WORD" ? 2 : IsType == "DWORD" ? 4 : 0;
            if (width == 0 || Byte_Name0 == null) return null;
            Array.Resize(ref bytes, width);
            for (int b = 0; b < width; b++) asm.Add("\t" + Load_CMD + "R" + (reg + b) + ", " + bytes[b]);
            for (int b = width; b < 4; b++)
            {
                asm.Add("\tCLR R" + (reg + b));
                asm.Add("\tSBRC R" + (reg + width - 1) + ", 7");
                asm.Add("\tCOM R" + (reg + b));
            }
            return bytes;
        }

        /// <summary>
        /// Loads a contact's operand as 0 or 1 into R17.
        /// </summary>
        private bool LoadBit(string operand, List<string> asm)
        {
            // Only R17 is wanted; the upper bytes go to R18..R20 unused.
            return LoadValue(operand, 17, asm) != null && IsType == "BIT";
        }

        /// <summary>
        /// The address expression and bit number of a bit operand.
        /// </summary>
        private bool BitAddress(string operand, out string adr, out string bit)
        {
            adr = null;
            bit = null;
            IsType = "";
            int n;
            if (!VarToAdr(operand).normal || IsNum || IsType != "BIT" || !int.TryParse(nBit, out n) || n < 0 || n > 7) return false;
            adr = Byte_Name0;
            bit = nBit;
            return true;
        }

        /// <summary>
        /// Rising (PE) or falling edge of the logic result, with the previous result kept in the
        /// operand bit.
        /// </summary>
        private bool Edge(string operand, bool rising, List<string> asm)
        {
            string adr, bit;
            if (!BitAddress(operand, out adr, out bit)) return false;
            asm.Add("\tLDS R16, " + adr);
            asm.Add("\tBST R16, " + bit);
            asm.Add("\tCLR R17");
            asm.Add("\tBLD R17, 0");
            asm.Add("\tBST R2, 0");
            asm.Add("\tBLD R16, " + bit);
            asm.Add("\tSTS " + adr + ", R16");
            Invert(rising ? "R17" : "R2", asm);
            asm.Add("\tAND R2, R17");
            return true;
        }

        /// <summary>
        /// Stores bit 0 of a register into a memory bit.
        /// </summary>
        private void StoreBit(string reg, string adr, string bit, List<string> asm)
        {
            asm.Add("\tLDS R24, " + adr);
            asm.Add("\tBST " + reg + ", 0");
            asm.Add("\tBLD R24, " + bit);
            asm.Add("\tSTS " + adr + ", R24");
        }

        /// <summary>
        /// Turns the 0 or 1 in a register into its opposite.
        /// </summary>
        private void Invert(string reg, List<string> asm)
        {
            asm.Add("\tLDI R16, 1");
            asm.Add("\tEOR " + reg + ", R16");
        }

        private void PushResult(List<string> asm)
        {
            asm.Add("\tLSL R3");
            asm.Add("\tOR R3, R2");
        }

        private void PopResult(string reg, List<string> asm)
        {
            asm.Add("\tCLR " + reg);
            asm.Add("\tBST R3, 0");
            asm.Add("\tBLD " + reg + ", 0");
            asm.Add("\tLSR R3");
        }
    }
}
