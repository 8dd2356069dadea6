/*
 * Collects the sizes of the M, D, C and T memory areas and a user memory size, and keeps a live
 * count of the capacity left in `Usable`. That count is `Max` minus those sizes, minus 4 (M, D, C)
 * or 6 (T) for each area whose Eeprom box is ticked. For each ticked area, two range boxes give a
 * start and an end, which are checked against the area size. `ReFresh_Data` does all the
 * arithmetic and validation and sets `Error`, and every input box and checkbox change funnels into
 * it. Handlers are attached in Load and, for the unit checkbox, in Shown, so values set before the
 * form appears do not trigger recomputation or rescaling. The results are left in public fields
 * and controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace TelvaRia
{
    public partial class Ram : Form
    {
        /// <summary>
        /// Remaining capacity as computed by `ReFresh_Data`, in words or bytes depending on
        /// `DataTypeCk`; it goes negative when the requested sizes exceed `Max`.
        /// </summary>
        public int Usable;
        /// <summary>
        /// Total capacity that the sizes are subtracted from. `DataTypeCk_CheckedChanged` halves or
        /// doubles it, so it is always in the unit currently shown.
        /// </summary>
        public int Max;
        public int RX1_Len;
        public int TX1_Len;
        /// <summary>
        /// True when `Usable` is negative or any ticked area's range fails validation; recomputed
        /// on every `ReFresh_Data` call.
        /// </summary>
        public Boolean Error = false;
        public Ram()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Escape runs the same path as the Cancel button, and returning true consumes the key so
        /// the form does not process it further.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Escape)
            {
                Cancle_Btn_Click(Cancle_Btn, new System.EventArgs());
                return true;
            }
            // call the base class
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// The same pattern is used for all four areas: the range boxes are editable only while the
        /// area's Eeprom box is ticked. The recompute is needed because ticking adds or removes a
        /// fixed reservation from `Usable`.
        /// </summary>
        private void Ck_EepromT_CheckedChanged(object sender, EventArgs e)
        {
            if (Ck_EepromT.Checked)
            {
                ET1Text.Enabled = true;
                ET2Text.Enabled = true;
            }
            else
            {
                ET1Text.Enabled = false;
                ET2Text.Enabled = false;
            }
            ReFresh_Data();


        }

        private void Ck_EepromC_CheckedChanged(object sender, EventArgs e)
        {
            if (Ck_EepromC.Checked)
            {
                EC1Text.Enabled = true;
                EC2Text.Enabled = true;
            }
            else
            {
                EC1Text.Enabled = false;
                EC2Text.Enabled = false;

            }
            ReFresh_Data();

        }

        private void Ck_EepromD_CheckedChanged(object sender, EventArgs e)
        {
            if (Ck_EepromD.Checked)
            {
                ED1Text.Enabled = true;
                ED2Text.Enabled = true;
            }
            else
            {
                ED1Text.Enabled = false;
                ED2Text.Enabled = false;

            }
            ReFresh_Data();
        }

        private void Ck_EepromM_CheckedChanged(object sender, EventArgs e)
        {
            if (Ck_EepromM.Checked)
            {
                EM1Text.Enabled = true;
                EM2Text.Enabled = true;
            }
            else
            {
                EM1Text.Enabled = false;
                EM2Text.Enabled = false;
            }
            ReFresh_Data();

        }
        /// <summary>
        /// Recomputes `Usable` and the label, then validates the ranges of each ticked area,
        /// colouring offending boxes red and setting `Error`. It runs on every text or checkbox
        /// change once Load has wired the handlers.
        /// </summary>
        private void ReFresh_Data()
        {
            try
            {
                // Assigning "0" raises TextChanged, which re-enters this method once. The nested
                // call sees "0" and completes, and then the outer call continues. This keeps the
                // size boxes from ever staying empty.
                if (MText.Text == "")
                    MText.Text = "0";
                if (DText.Text == "")
                    DText.Text = "0";
                if (CText.Text == "")
                    CText.Text = "0";
                if (TText.Text == "")
                    TText.Text = "0";
                if (UserMemText.Text == "")
                    UserMemText.Text = "0";

                // Example: Max 100 with M=10, D=20, C=5, T=5 gives 60. With M and T ticked it
                // becomes 60-4-6=50, and a user memory of 10 leaves 40.
                Usable = Max - int.Parse(MText.Text) - int.Parse(DText.Text) - int.Parse(CText.Text) - int.Parse(TText.Text);
                if (Ck_EepromM.Checked)
                    Usable -= 4;
                if (Ck_EepromD.Checked)
                    Usable -= 4;
                if (Ck_EepromC.Checked)
                    Usable -= 4;
                if (Ck_EepromT.Checked)
                    Usable -= 6;

                Usable -= int.Parse(UserMemText.Text);
                if (!DataTypeCk.Checked)
                    Label_Usable.Text = Usable.ToString() + " WORD";
                else
                    Label_Usable.Text = Usable.ToString() + " BYTE";

                // `Error` is cleared only here, and the range checks below can only set it. If an
                // exception occurs before this line, `Error` keeps its value from the previous
                // call.
                Error = false;
                if (Usable < 0)
                {
                    Label_Usable.ForeColor = Color.Red;
                    Error = true;
                }

                else
                    Label_Usable.ForeColor = Color.White;
            }
            catch { }
            // Colours are reset to black first so an earlier red mark clears once the input is
            // corrected. When the area size is 0 both ends are forced to "0", which again
            // re-enters this method through TextChanged. Otherwise the start and the end must each
            // be below the size and the end must not be below the start, and only the first
            // failing test is marked. Example: size 10, start 3, end 12 marks the end red. An
            // empty range box makes `int.Parse` throw, and the catch skips the check.
            if (Ck_EepromM.Checked)
            {
                try
                {
                    int aa = int.Parse(MText.Text);
                    EM1Text.ForeColor = Color.Black;
                    EM2Text.ForeColor = Color.Black;
                    if (aa == 0)
                    {
                        EM1Text.Text = "0";
                        EM2Text.Text = "0";
                    }
                    else
                    {
                        if (!(aa > int.Parse(EM1Text.Text)))
                        {
                            EM1Text.ForeColor = Color.Red;
                            Error = true;
                        }

                        else if (!(aa > int.Parse(EM2Text.Text)))
                        {
                            EM2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (int.Parse(EM2Text.Text) < int.Parse(EM1Text.Text))
                        {
                            EM2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                    }
                }
                catch { }
            }
            // The D, C and T blocks repeat the M logic against their own size and range boxes.
            if (Ck_EepromD.Checked)
            {
                try
                {
                    int aa = int.Parse(DText.Text);
                    ED1Text.ForeColor = Color.Black;
                    ED2Text.ForeColor = Color.Black;
                    if (aa == 0)
                    {
                        ED1Text.Text = "0";
                        ED2Text.Text = "0";
                    }
                    else
                    {
                        if (!(aa > int.Parse(ED1Text.Text)))
                        {
                            ED1Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (!(aa > int.Parse(ED2Text.Text)))
                        {
                            ED2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (int.Parse(ED2Text.Text) < int.Parse(ED1Text.Text))
                        {
                            ED2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                    }
                }
                catch { }
            }
            if (Ck_EepromC.Checked)
            {
                try
                {
                    int aa = int.Parse(CText.Text);
                    EC1Text.ForeColor = Color.Black;
                    EC2Text.ForeColor = Color.Black;
                    if (aa == 0)
                    {
                        EC1Text.Text = "0";
                        EC2Text.Text = "0";
                    }
                    else
                    {
                        if (!(aa > int.Parse(EC1Text.Text)))
                        {
                            EC1Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (!(aa > int.Parse(EC2Text.Text)))
                        {
                            EC2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (int.Parse(EC2Text.Text) < int.Parse(EC1Text.Text))
                        {
                            EC2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                    }
                }
                catch { }
            }
            if (Ck_EepromT.Checked)
            {
                try
                {
                    int aa = int.Parse(TText.Text);
                    ET1Text.ForeColor = Color.Black;
                    ET2Text.ForeColor = Color.Black;
                    if (aa == 0)
                    {
                        ET1Text.Text = "0";
                        ET2Text.Text = "0";
                    }
                    else
                    {
                        if (!(aa > int.Parse(ET1Text.Text)))
                        {
                            ET1Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (!(aa > int.Parse(ET2Text.Text)))
                        {
                            ET2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                        else if (int.Parse(ET2Text.Text) < int.Parse(ET1Text.Text))
                        {
                            ET2Text.ForeColor = Color.Red;
                            Error = true;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Closing is gated on `Usable` alone; `Error` from the range checks is not tested here.
        /// The form is hidden rather than closed, so its values stay readable.
        /// </summary>
        private void Ok_Btn_Click(object sender, EventArgs e)
        {
            if (Usable >= 0)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// `Owner` must be set before this runs, since focus is handed straight back to it.
        /// </summary>
        private void Cancle_Btn_Click(object sender, EventArgs e)
        {
            this.Hide();
            Owner.Select();
        }

        /// <summary>
        /// The CheckedChanged handlers are not attached yet, so the initial enabled state of the
        /// range boxes has to be set here from the current checkbox values.
        /// </summary>
        private void Ram_Load_1(object sender, EventArgs e)
        {

            if (!Ck_EepromM.Checked)
            {
                EM1Text.Enabled = false;
                EM2Text.Enabled = false;
            }
            if (!Ck_EepromD.Checked)
            {
                ED1Text.Enabled = false;
                ED2Text.Enabled = false;
            }
            if (!Ck_EepromC.Checked)
            {
                EC1Text.Enabled = false;
                EC2Text.Enabled = false;
            }
            if (!Ck_EepromT.Checked)
            {
                ET1Text.Enabled = false;
                ET2Text.Enabled = false;
            }
            // Subscribing only now means values assigned before Load do not each trigger a
            // recompute. The single explicit call below brings `Usable`, the label and `Error` up
            // to date.
            MText.TextChanged += new EventHandler(ReFresh);
            DText.TextChanged += new EventHandler(ReFresh);
            CText.TextChanged += new EventHandler(ReFresh);
            TText.TextChanged += new EventHandler(ReFresh);
            UserMemText.TextChanged += new EventHandler(ReFresh);
            EM1Text.TextChanged += new EventHandler(ReFresh);
            EM2Text.TextChanged += new EventHandler(ReFresh);
            ED1Text.TextChanged += new EventHandler(ReFresh);
            ED2Text.TextChanged += new EventHandler(ReFresh);
            EC1Text.TextChanged += new EventHandler(ReFresh);
            EC2Text.TextChanged += new EventHandler(ReFresh);
            ET1Text.TextChanged += new EventHandler(ReFresh);
            ET2Text.TextChanged += new EventHandler(ReFresh);
            Ck_EepromM.CheckedChanged += new EventHandler(Ck_EepromM_CheckedChanged);
            Ck_EepromD.CheckedChanged += new EventHandler(Ck_EepromD_CheckedChanged);
            Ck_EepromC.CheckedChanged += new EventHandler(Ck_EepromC_CheckedChanged);
            Ck_EepromT.CheckedChanged += new EventHandler(Ck_EepromT_CheckedChanged);
            ReFresh_Data();




            // `TmInterval` gets the digit filter but no TextChanged hookup, so it never affects
            // `Usable`.
            MText.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            DText.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            CText.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            TText.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            UserMemText.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            EM1Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            EM2Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            ED1Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            ED2Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            EC1Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            EC2Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            ET1Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            ET2Text.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
            TmInterval.KeyPress += new KeyPressEventHandler(Digits_KeyPress);
        }

        private void DataTypeCk_CheckedChanged(object sender, EventArgs e)
        {
            // Range boxes left empty count as 0 before rescaling.
            foreach (Control box in new Control[] { EM1Text, EM2Text, ED1Text, ED2Text, EC1Text, EC2Text, ET1Text, ET2Text })
                if (box.Text == "")
                    box.Text = "0";
            // Unticked means word units, so everything is halved, and integer division drops odd
            // bytes (7 bytes become 3 words). Ticked doubles back to bytes. `Max` changes first,
            // and each assignment below fires TextChanged, so `ReFresh_Data` runs on partly
            // converted values. The last assignment sees all of them converted. The size boxes
            // need no empty check because `ReFresh_Data` already keeps them non-empty.
            if (!DataTypeCk.Checked)
            {
                Max /= 2;
                MText.Text = (int.Parse(MText.Text) / 2).ToString();
                DText.Text = (int.Parse(DText.Text) / 2).ToString();
                CText.Text = (int.Parse(CText.Text) / 2).ToString();
                TText.Text = (int.Parse(TText.Text) / 2).ToString();
                UserMemText.Text = (int.Parse(UserMemText.Text) / 2).ToString();
                EM1Text.Text = (int.Parse(EM1Text.Text) / 2).ToString();
                EM2Text.Text = (int.Parse(EM2Text.Text) / 2).ToString();
                ED1Text.Text = (int.Parse(ED1Text.Text) / 2).ToString();
                ED2Text.Text = (int.Parse(ED2Text.Text) / 2).ToString();
                EC1Text.Text = (int.Parse(EC1Text.Text) / 2).ToString();
                EC2Text.Text = (int.Parse(EC2Text.Text) / 2).ToString();
                ET1Text.Text = (int.Parse(ET1Text.Text) / 2).ToString();
                ET2Text.Text = (int.Parse(ET2Text.Text) / 2).ToString();

            }
            else
            {
                Max *= 2;
                MText.Text = (int.Parse(MText.Text) * 2).ToString();
                DText.Text = (int.Parse(DText.Text) * 2).ToString();
                CText.Text = (int.Parse(CText.Text) * 2).ToString();
                TText.Text = (int.Parse(TText.Text) * 2).ToString();
                UserMemText.Text = (int.Parse(UserMemText.Text) * 2).ToString();
                EM1Text.Text = (int.Parse(EM1Text.Text) * 2).ToString();
                EM2Text.Text = (int.Parse(EM2Text.Text) * 2).ToString();
                ED1Text.Text = (int.Parse(ED1Text.Text) * 2).ToString();
                ED2Text.Text = (int.Parse(ED2Text.Text) * 2).ToString();
                EC1Text.Text = (int.Parse(EC1Text.Text) * 2).ToString();
                EC2Text.Text = (int.Parse(EC2Text.Text) * 2).ToString();
                ET1Text.Text = (int.Parse(ET1Text.Text) * 2).ToString();
                ET2Text.Text = (int.Parse(ET2Text.Text) * 2).ToString();
            }
        }

        /// <summary>
        /// Lets only digits and Backspace into a box.
        /// </summary>
        private void Digits_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any other character, including a minus sign, is suppressed, so typed values cannot
            // be negative.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adapts `ReFresh_Data` to the EventHandler signature for the TextChanged subscriptions.
        /// </summary>
        private void ReFresh(object sender, EventArgs e)
        {
            ReFresh_Data();
        }

        /// <summary>
        /// Attaching the handler here lets the caller set `DataTypeCk.Checked` before showing the
        /// form without values being rescaled. Shown is raised only on first display, so the
        /// subscription is made once even though the form is hidden and shown again.
        /// </summary>
        private void Ram_Shown(object sender, EventArgs e)
        {
            DataTypeCk.CheckedChanged += new EventHandler(DataTypeCk_CheckedChanged);
        }


    }
}
