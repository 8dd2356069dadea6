/*
 * Edits one ladder-grid cell on the owning Form1. Every handler reads and writes that form's state
 * through Main. Main.inputBoxType picks the mode: 1 edits a memory symbol or name, 3 edits a
 * function line with completion of mnemonics and operands, and any other value borrows the
 * completion list of Main.sFn. Main.inputBoxX and Main.inputBoxY address the cell. Load must run
 * with Owner set to a Form1 before any other handler, because Main is taken from Owner there. OK
 * writes the result into Form1's grids, resets inputBoxType to 0 and closes; Cancel and Escape
 * close without writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace TelvaRia
{
    public partial class inputBox : MetroForm
    {
        /// <summary>
        /// Set only in inputBox_Load, so it is null until the form has loaded.
        /// </summary>
        private Form1 Main;
        /// <summary>
        /// Filled with every symbol name at load; it is the completion source in mode 1.
        /// </summary>
        private AutoCompleteStringCollection StrCol = new AutoCompleteStringCollection();
        /// <summary>
        /// In mode 3 this holds the function mnemonics plus operand candidates that
        /// InputTb_TextChanged appends.
        /// </summary>
        private AutoCompleteStringCollection FnCollection = new AutoCompleteStringCollection();
        /// <summary>
        /// Candidate strings of the form typed text plus one symbol, added in blocks of
        /// Main.Symbol.Count entries.
        /// </summary>
        private List<string> StrCol2 = new List<string>();
        public inputBox()
        {
            InitializeComponent();
        }

        private void inputBox_Load(object sender, EventArgs e)
        {
            // The cast throws if the owner is not a Form1. With no owner, Main is null and the
            // next line throws.
            Main = (Form1)Owner;

            label1.Font = Main.HeaderFont;
            label2.Font = Main.HeaderFont;

            //메모리 Symbol 입력창
            StrCol.AddRange(Main.Symbol.ToArray());
            // Mode 1 fills the box with the cell's symbol if it has one; otherwise it uses the raw
            // name stored in Grid_Name.
            if (Main.inputBoxType == 1)
            {
                InputTb.AutoCompleteCustomSource = StrCol;

                if (Main.Grid_Symbol[Main.inputBoxY, Main.inputBoxX] != "")
                    InputTb.Text = Main.Grid_Symbol[Main.inputBoxY, Main.inputBoxX];
                else
                    InputTb.Text = Main.Grid_Name[Main.inputBoxY, Main.inputBoxX];
                discriptionTb.Text = "메모리 이름을 입력해 주세요.";

            }

            // Fn 입력창 입력
            else if (Main.inputBoxType == 3)
            {
                // Most entries end in a space, so accepting one leaves text that ends in a space,
                // which InputTb_TextChanged uses to offer operand completions. ADD, SUB, MUL, DIV
                // and MOV have no trailing space, so the user types it.
                FnCollection.Add("<> ");
                FnCollection.Add(">= ");
                FnCollection.Add("<= ");
                FnCollection.Add("> ");
                FnCollection.Add("< ");
                FnCollection.Add("ADD");
                FnCollection.Add("SUB");
                FnCollection.Add("MUL");
                FnCollection.Add("DIV");
                FnCollection.Add("MOV");
                FnCollection.Add("CTU ");
                FnCollection.Add("CTD ");
                FnCollection.Add("HCNT ");
                FnCollection.Add("HRST ");
                FnCollection.Add("TON ");
                FnCollection.Add("TOFF ");
                FnCollection.Add("TPL ");
                FnCollection.Add("TMON ");
                FnCollection.Add("H2D ");
                FnCollection.Add("D2H ");
                FnCollection.Add("INV ");
                FnCollection.Add("NEG ");
                FnCollection.Add("JMP ");
                FnCollection.Add("JMPN ");
                FnCollection.Add("LABEL ");
                FnCollection.Add("WAND ");
                FnCollection.Add("WAND ");
                FnCollection.Add("WOR ");
                FnCollection.Add("WXOR ");
                InputTb.AutoCompleteCustomSource = FnCollection;
                discriptionTb.Text = "펑션 이름을 입력해 주세요.";
            }

            // 펑션블럭 입력창
            else
            {
                // Reached for mode 2 and any value other than 1 or 3.
                InputTb.AutoCompleteCustomSource = Main.sFn.AutoCompleteCustomSource;
                discriptionTb.Text = "펑션블럭 이름을 입력해 주세요.";
            }
        }

        /// <summary>
        /// Runs only in mode 3. When the text ends in a space, it builds one candidate per symbol
        /// by appending that symbol to the current text. The first time, it only fills StrCol2.
        /// Later, it compares the first entry of the newest block (index Count − Symbol.Count) with
        /// text + Symbol[0]; if they differ, it appends a new block and adds all of StrCol2 to
        /// FnCollection. With symbols A and B, "ADD " gives ["ADD A","ADD B"]. Then "ADD A " checks
        /// index 0, "ADD A", against "ADD A A", so it adds "ADD A A" and "ADD A B" and pushes all
        /// four.
        /// </summary>
        private void InputTb_TextChanged(object sender, EventArgs e)
        {
            if (Main.inputBoxType == 3)
            {
                if (InputTb.Text.Length > 0)
                {
                    if (InputTb.Text.Last() == ' ')
                    {
                        if (StrCol2.Count > 0)
                        {
                            if (StrCol2[StrCol2.Count - Main.Symbol.Count] != InputTb.Text + Main.Symbol[0])
                            {
                                for (int i = 0; i < Main.Symbol.Count; i++)
                                    StrCol2.Add(InputTb.Text + Main.Symbol[i]);
                                FnCollection.AddRange(StrCol2.ToArray());
                            }
                        }
                        else
                        {
                            for (int i = 0; i < Main.Symbol.Count; i++)
                                StrCol2.Add(InputTb.Text + Main.Symbol[i]);
                        }
                    }
                }

                // Matching works on an uppercased prefix, so lowercase input also finds its help
                // text. Longer operators are tested before the ones they start with: ">=" comes
                // before ">", since ">= D0 1" also starts with ">". JMP excludes JMPN explicitly,
                // because "JMPN" starts with "JMP".
                if (InputTb.Text.ToUpper().StartsWith("ADD")) discriptionTb.Text = "[ADD]  [IN1]  [IN2]  [OUT] \r\n\r\n덧셈(ADDITION) : IN1 + IN2 -> OUT\r\nEx) ADD D0 20 D1\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("SUB")) discriptionTb.Text = "[SUB]  [IN1]  [IN2]  [OUT] \r\n\r\n뺄셈(SUBTRACTION) : IN1 - IN2 -> OUT\r\nEx) SUB D0 20 D1\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("MUL")) discriptionTb.Text = "[MUL]  [IN1]  [IN2]  [OUT] \r\n\r\n곱셈(MULTIPLICATION) : IN1 * IN2 -> OUT\r\nEx) MUL D0 20 D1\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("DIV")) discriptionTb.Text = "[DIV]  [IN1]  [IN2]  [OUT]  [REM] \r\n\r\n나눗셈(DIVISION) : IN1 / IN2 -> OUT\r\nEx1) DIV D0 20 D1\r\nEx2) DIV D0 20 D1 D2 (D2는 나머지값)\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("=")) discriptionTb.Text = "[=]  [IN1]  [IN2] \r\n\r\n비교(COMPARE) : IN1 = IN2 -> ON\r\nEx) = D0 100\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("<>")) discriptionTb.Text = "[<>]  [IN1]  [IN2] \r\n\r\n비교(COMPARE) : IN1 <> IN2 -> ON\r\nEx) <> D0 100\r\n";
                else if (InputTb.Text.ToUpper().StartsWith(">=")) discriptionTb.Text = "[>=]  [IN1]  [IN2] \r\n\r\n비교(COMPARE) : IN1 >= IN2 -> ON\r\nEx) >= D0 100\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("<=")) discriptionTb.Text = "[<=]  [IN1]  [IN2] \r\n\r\n비교(COMPARE) : IN1 <= IN2 -> ON\r\nEx) <= D0 100\r\n";
                else if (InputTb.Text.ToUpper().StartsWith(">")) discriptionTb.Text = "[>]  [IN1]  [IN2] \r\n\r\n비교(COMPARE) : IN1 > IN2 -> ON\r\nEx) > D0 100\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("CTU")) discriptionTb.Text = "[CTU]  [COUNT]  [SET_VALUE]  [RESET] \r\n\r\n카운터(COUNTER) : CTU >= SET VALUE -> ON\r\nEx) CTU C0 100 M0\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("CTD")) discriptionTb.Text = "[CTD]  [COUNT]  [SET_VALUE]  [RESET] \r\n\r\n카운터(COUNTER) : CTD == 0 -> ON\r\nEx) CTD C0 100 M0\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("HCNT")) discriptionTb.Text = "[HCNT]  [CHANNEL]  [OUT] \r\n\r\n고속카운터(COUNTER) : 고속카운터 CHANNEL의 COUNT값 -> OUT\r\nEx) HCNT 0 D0\r\n";
                else if (InputTb.Text.ToUpper().StartsWith("HRST")) discriptionTb.Text = "[HRST]  [CHANNEL] \r\n\r\n고속카운터(COUNTER) : 0 -> 고속카운터 CHANNEL의 COUNT값 \r\nEx) HCNT 0 D0 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("TON")) discriptionTb.Text = "[TON]  [TIMER]  [SET VALUE] \r\n\r\n타이머(TIMER) : TIMER >= SET VALUE -> ON \r\nEx) TON T0 1s \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("TOFF")) discriptionTb.Text = "[TOFF]  [TIMER]  [SET VALUE] \r\n\r\n타이머(TIMER) : TIMER == 0 -> ON \r\nEx) TOFF T0 1s \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("TPL")) discriptionTb.Text = "[TPL]  [TIMER]  [SET VALUE] \r\n\r\n타이머(TIMER) : TIMER <= SET VALUE -> ON \r\nEx) TPL T0 1s \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("TMON")) discriptionTb.Text = "[TMON]  [TIMER]  [SET VALUE] \r\n\r\n타이머(TIMER) : TIMER <= SET VALUE -> ON \r\nEx) TPL T0 1s \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("H2D")) discriptionTb.Text = "[H2D]  [IN]  [OUT] \r\n\r\n변환(CONVERSION) : IN(HEX) -> OUT(DEC) \r\nEx) H2D 16#1234 D0 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("D2H")) discriptionTb.Text = "[D2H]  [IN]  [OUT] \r\n\r\n변환(CONVERSION) : IN(DEC) -> OUT(HEX) \r\nEx) D2H 1234 D0 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("INV")) discriptionTb.Text = "[INV]  [IN]  [OUT] \r\n\r\n변환(CONVERSION) : IN을 반전 -> OUT \r\nEx) INV 2#11110000 D0 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("NEG")) discriptionTb.Text = "[NEG]  [IN]  [OUT] \r\n\r\n변환(CONVERSION) : IN의 부호반전 -> OUT \r\nEx) INV -10 D0 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("JMP") && !InputTb.Text.ToUpper().StartsWith("JMPN")) discriptionTb.Text = "[JMP]  [LABEL] \r\n\r\n로직 컨트롤(LOGIC CONTROL) : EN(On) -> LABEL로 점프 \r\nEx) JMP LABEL \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("JMPN")) discriptionTb.Text = "[JMPN]  [LABEL] \r\n\r\n로직 컨트롤(LOGIC CONTROL) : EN(Off) -> LABEL로 점프 \r\nEx) JMPN LABEL \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("LABEL")) discriptionTb.Text = "[LABEL]  [LABEL] \r\n\r\n로직 컨트롤(LOGIC CONTROL) : JMP, JMPN의 점프 목적지 \r\nEx) LABEL LABEL \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("WAND")) discriptionTb.Text = "[WAND]  [IN1]  [IN2]  [OUT] \r\n\r\n워드로직(WORD LOGIC) : IN1 AND IN2 -> OUT \r\nEx) WAND 1234 D0 D1 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("WOR")) discriptionTb.Text = "[WOR]  [IN1]  [IN2]  [OUT] \r\n\r\n워드로직(WORD LOGIC) : IN1 OR IN2 -> OUT \r\nEx) WOR 1234 D0 D1 \r\n";
                else if (InputTb.Text.ToUpper().StartsWith("WXOR")) discriptionTb.Text = "[WXOR]  [IN1]  [IN2]  [OUT] \r\n\r\n워드로직(WORD LOGIC) : IN1 XOR IN2 -> OUT \r\nEx) WXOR 1234 D0 D1 \r\n";
                else
                {
                    // Text that matches no mnemonic, including empty text, gets the default prompt
                    // back.
                    discriptionTb.Text = "펑션 이름을 입력해 주세요.";
                }
            }

        }

        /// <summary>
        /// Case-insensitive check that ss starts with the current input. Empty input returns false,
        /// because StartsWith("") would match every string.
        /// </summary>
        private bool FindPoints(string ss)
        {
            if (InputTb.Text == "")
                return false;

            return ss.ToUpper().StartsWith(InputTb.Text.ToUpper());
        }

        /// <summary>
        /// Handles keys before the focused control sees them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                    // With the Append completion mode the suggested tail is selected, so Right
                    // moves the caret past it and accepts it. Returning true stops Tab from moving
                    // focus.
                    SendKeys.Send("{RIGHT}");
                    return true;
                case Keys.Enter:
                    // Enter commits unless Cancel has focus. In that case it falls through to
                    // normal handling.
                    if (!metroButton2.Focused)
                        metroButton1_Click(metroButton1, new EventArgs());
                    break;
                case Keys.Escape:
                    // Escape behaves like Cancel and leaves the grid unchanged.
                    metroButton2_Click(metroButton2, new EventArgs());
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Commits the input according to Main.inputBoxType. Each branch ends at the common tail
        /// that resets the dialog state and closes the form.
        /// </summary>
        private void metroButton1_Click(object sender, EventArgs e)
        {
            if (Main.inputBoxType == 1)
            {
                Main.IsChanged = 1;
                // Undo is called with the same arguments before and after the edit, around the
                // change to the cell.
                Main.Undo(2, Main.inputBoxX, Main.inputBoxY, 1);

                // First looks for a symbol name equal to the input, ignoring case, then for a
                // symbol address. The second loop runs even after a name match and can overwrite
                // it. With symbol "START" at address "m0", both "start" and "M0" store Grid_Symbol
                // "START" and Grid_Name "M0".
                bool isPoint = false;
                for (int i = 0; i < Main.Symbol.Count; i++)
                {
                    if (Main.Symbol[i].ToUpper() == InputTb.Text.ToUpper())
                    {
                        Main.Grid_Symbol[Main.inputBoxY, Main.inputBoxX] = Main.Symbol[i];
                        Main.Grid_Name[Main.inputBoxY, Main.inputBoxX] = Main.Symbol_Address[i].ToUpper();
                        isPoint = true;
                        break;
                    }
                }
                for (int i = 0; i < Main.Symbol.Count; i++)
                {
                    if (Main.Symbol_Address[i].ToUpper() == InputTb.Text.ToUpper())
                    {
                        Main.Grid_Symbol[Main.inputBoxY, Main.inputBoxX] = Main.Symbol[i];
                        Main.Grid_Name[Main.inputBoxY, Main.inputBoxX] = InputTb.Text.ToUpper();
                        isPoint = true;
                        break;
                    }
                }
                // Input matching no symbol becomes the cell name as typed, uppercased only for
                // cells whose state starts with "[Fn]". The cell's symbol is cleared.
                if (!isPoint)
                {
                    if (Main.Grid_State[Main.inputBoxY, Main.inputBoxX].StartsWith("[Fn]"))
                        Main.Grid_Name[Main.inputBoxY, Main.inputBoxX] = InputTb.Text.ToUpper();
                    else
                        Main.Grid_Name[Main.inputBoxY, Main.inputBoxX] = InputTb.Text;
                    Main.Grid_Symbol[Main.inputBoxY, Main.inputBoxX] = "";
                }

                // Once the cell is written, Form1 re-checks the name, re-runs the compile check
                // and resizes the row to fit.
                Main.Point_Name_Change(Main.inputBoxY, Main.inputBoxX, "CHECK");
                Main.CompileCheck(false);
                Main.CellHeightResize(Main.inputBoxY, Main.inputBoxX);
                Main.Undo(2, Main.inputBoxX, Main.inputBoxY, 1);
            }
            else if (Main.inputBoxType == 2)
            {
                // Mode 2 uppercases the text and strips outer spaces before FnWrite1 stores it at
                // the cell.
                string text = InputTb.Text.ToUpper().TrimStart(' ').TrimEnd(' ');

                Main.FnWrite1(text, Main.inputBoxY, Main.inputBoxX);

                // The cell is queued in Select_y/Select_x for Fn_Add. Every cell listed in Fx/Fy
                // afterwards is marked selected, then all four lists are cleared so the next call
                // starts empty.
                Main.Select_y.Add(Main.inputBoxY);
                Main.Select_x.Add(Main.inputBoxX);
                Main.Fn_Add();

                for (int i = 0; i < Main.Fx.Count; i++)
                    Main.SelectCell[Main.Fy[i], Main.Fx[i]] = true;
                Main.Select_y.Clear();
                Main.Select_x.Clear();
                Main.Fx.Clear();
                Main.Fy.Clear();
            }
            else if (Main.inputBoxType == 3)
            {
                // Splits on single spaces. Token 0, the mnemonic, is kept, and every later token
                // equal to a symbol name is swapped for that symbol's address. "add start 20 d1"
                // becomes ["ADD", address of START, "20", "D1"]. Repeated spaces give empty
                // tokens, which match nothing and pass through unchanged.
                string[] text = InputTb.Text.ToUpper().Split(' ');
                for (int i = 1; i < text.Length; i++)
                {
                    for (int j = 0; j < Main.Symbol.Count; j++)
                    {
                        if (Main.Symbol[j].ToUpper() == text[i])
                        {
                            text[i] = Main.Symbol_Address[j];
                            break;
                        }
                    }

                }

                // The resolved tokens go to FnWrite2, and the queue, select and clear steps from
                // mode 2 follow.
                Main.FnWrite2(text, Main.inputBoxY, Main.inputBoxX);

                Main.Select_y.Add(Main.inputBoxY);
                Main.Select_x.Add(Main.inputBoxX);
                Main.Fn_Add();

                for (int i = 0; i < Main.Fx.Count; i++)
                    Main.SelectCell[Main.Fy[i], Main.Fx[i]] = true;
                Main.Select_y.Clear();
                Main.Select_x.Clear();
                Main.Fx.Clear();
                Main.Fy.Clear();
            }
            // Shared tail: mark the document changed, clear the box, reset the mode to 0, repaint
            // the owner and close.
            Main.IsChanged = 1;
            InputTb.Text = "";
            Main.inputBoxType = 0;
            Main.Invalidate();
            Close();
        }

        private void metroButton2_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing to the grids; it only hands focus back to the owner.
            Main.Focus();
            Close();
        }
        /// <summary>
        /// Runs however the form closes and returns selection and focus to the owner.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            Main.Select();
            Main.Focus();
            Main.Focus();
            Main.Focus();
        }


    }
}
