/*
 * Lets the user pick a from/to index range for five areas, M, D, C, T and P, each paired with a
 * check box. Before the form loads, the caller sets the length fields, the preset From/To fields
 * and dataType. RamClear_Load fills the combo boxes, halving every length and preset when dataType
 * is 1. It then reads the selections back into the fields and only afterwards hooks the
 * TextChanged handlers, which keep the fields in step and rebuild each To list when its From value
 * changes. Cancel and Escape hand focus back to Owner and close the form.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;


namespace TelvaRia
{
    public partial class RamClear : Form
    {
        /// <summary>
        /// Item counts per area. When dataType is 1, each box offers only Len / 2 entries, so an
        /// odd length loses its last unit (Len 7 gives indices 0..5... no, 0..2).
        /// </summary>
        public int D_Len;
        public int M_Len;
        public int C_Len;
        public int T_Len;
        public int P_Len;
        /// <summary>
        /// Presets are in full units before load; RamClear_Load overwrites them with the values
        /// shown in the boxes, which are in halved units when dataType is 1.
        /// </summary>
        public int MemoryFrom = 0;
        public int MemoryTo;
        public int DataFrom= 0 ;
        public int DataTo;
        public int CodeFrom = 0;
        public int CodeTo;
        public int TRegionFrom = 0;
        public int TRegionTo;
        public int PRegionFrom = 0;
        public int PRegionTo;
        /// <summary>
        /// Only the value 1 changes behaviour: it selects the halved index scale in the load code
        /// and in every From handler.
        /// </summary>
        public int dataType;
        public string ToolName;

        /// <summary>
        /// The check box handlers can only be attached once InitializeComponent has created the
        /// controls.
        /// </summary>
        public RamClear()
        {
            InitializeComponent();
            // These handlers run only on a change of Checked, so the combo boxes keep their
            // designer state, enabled, until a check box is toggled.
            MemoryCheck.CheckedChanged += new EventHandler(MemoryCheck_CheckedChanged);
            DataCheck.CheckedChanged += new EventHandler(DataCheck_CheckedChanged);
            CodeCheck.CheckedChanged += new EventHandler(CodeCheck_CheckedChanged);
            TRegionCheck.CheckedChanged += new EventHandler(TRegionCheck_CheckedChanged);
            PRegionCheck.CheckedChanged += new EventHandler(PRegionCheck_CheckedChanged);
        }



        /// <summary>
        /// Escape goes through the same path as the cancel button. The key is then still passed to
        /// the base handling, and its return value is returned unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Cancle_Btn_Click(Cancle_Btn, new EventArgs());
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Each check box enables its own From and To boxes together, so a range is never half
        /// editable; the four handlers below follow the same pattern for their areas.
        /// </summary>
        void PRegionCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (PRegionCheck.Checked == true)
            {
                PRegionFromBox.Enabled = true;
                PRegionToBox.Enabled = true;
            }
            else
            {
                PRegionFromBox.Enabled = false;
                PRegionToBox.Enabled = false;
            }
        }

        void TRegionCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (TRegionCheck.Checked == true)
            {
                TRegionFromBox.Enabled = true;
                TRegionToBox.Enabled = true;
            }
            else
            {
                TRegionFromBox.Enabled = false;
                TRegionToBox.Enabled = false;
            }
        }

        void CodeCheck_CheckedChanged(object sender, EventArgs e)
        {
            if(CodeCheck.Checked ==true)
            {
                CodeFromBox.Enabled = true;
                CodeToBox.Enabled = true;
            }else{
                CodeFromBox.Enabled = false;
                CodeToBox.Enabled = false;
            }
        }

        void DataCheck_CheckedChanged(object sender, EventArgs e)
        {
            if(DataCheck.Checked ==true)
            {
                DataFromBox.Enabled = true;
                DataToBox.Enabled = true;
            }else{
                DataFromBox.Enabled = false;
                DataToBox.Enabled = false;
            }
        }

        void MemoryCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (MemoryCheck.Checked == true)
            {
                MemoryFromBox.Enabled = true;
                MemoryToBox.Enabled = true;
            }
            else
            {
                MemoryFromBox.Enabled = false;
                MemoryToBox.Enabled = false;
            }
        }

        /// <summary>
        /// Both branches build each From list from 0 up to the length limit, and each To list from
        /// the preset From value up to the same limit, so To choices never start below From. For
        /// example, with dataType 1, M_Len 10, MemoryFrom 4 and MemoryTo 8: the From list is 0..4,
        /// the To list is 2..4, and the selections are 2 and 4.
        /// </summary>
        private void RamClear_Load(object sender, EventArgs e)
        {

            if (dataType == 1)
            {
                for (int i = 0; i < M_Len / 2; i++)
                    MemoryFromBox.Items.Add(i);


                for (int i = 0; i < D_Len / 2; i++)
                    DataFromBox.Items.Add(i);


                for (int i = 0; i < C_Len / 2; i++)
                    CodeFromBox.Items.Add(i);


                for (int i = 0; i < T_Len / 2; i++)
                    TRegionFromBox.Items.Add(i);

                for (int i = 0; i < P_Len / 2; i++)
                    PRegionFromBox.Items.Add(i);

                for (int i = (MemoryFrom / 2); i < M_Len / 2; i++)
                    MemoryToBox.Items.Add(i);


                for (int i = (DataFrom / 2); i < D_Len / 2; i++)
                    DataToBox.Items.Add(i);


                for (int i = (CodeFrom / 2); i < C_Len / 2; i++)
                    CodeToBox.Items.Add(i);


                for (int i = (TRegionFrom / 2); i < T_Len / 2; i++)
                    TRegionToBox.Items.Add(i);


                for (int i = (PRegionFrom / 2); i < P_Len / 2; i++)
                    PRegionToBox.Items.Add(i);


                // Selection works because the items are boxed ints and the assigned ints compare
                // equal to them. A preset outside the list leaves that box with no matching item.
                MemoryFromBox.SelectedItem = MemoryFrom / 2;
                DataFromBox.SelectedItem = DataFrom /2;
                CodeFromBox.SelectedItem =CodeFrom /2;
                TRegionFromBox.SelectedItem =TRegionFrom /2;
                PRegionFromBox.SelectedItem = PRegionFrom / 2;

                MemoryToBox.SelectedItem = MemoryTo /2;
                DataToBox.SelectedItem =DataTo /2;
                CodeToBox.SelectedItem =CodeTo /2;
                TRegionToBox.SelectedItem =TRegionTo /2;
                PRegionToBox.SelectedItem = PRegionTo / 2;
            }
            else
            {

                for (int i = 0; i < M_Len; i++)
                    MemoryFromBox.Items.Add(i);


                for (int i = 0; i < D_Len; i++)
                    DataFromBox.Items.Add(i);


                for (int i = 0; i < C_Len; i++)
                    CodeFromBox.Items.Add(i);


                for (int i = 0; i < T_Len; i++)
                    TRegionFromBox.Items.Add(i);

                for (int i = 0; i < P_Len; i++)
                    PRegionFromBox.Items.Add(i);

                for (int i = (MemoryFrom); i < M_Len; i++)
                    MemoryToBox.Items.Add(i);


                for (int i = (DataFrom); i < D_Len; i++)
                    DataToBox.Items.Add(i);


                for (int i = (CodeFrom); i < C_Len; i++)
                    CodeToBox.Items.Add(i);


                for (int i = (TRegionFrom); i < T_Len; i++)
                    TRegionToBox.Items.Add(i);

                for (int i = (PRegionFrom); i < P_Len; i++)
                    PRegionToBox.Items.Add(i);

                MemoryFromBox.SelectedItem = MemoryFrom;
                DataFromBox.SelectedItem = DataFrom;
                CodeFromBox.SelectedItem = CodeFrom;
                TRegionFromBox.SelectedItem = TRegionFrom;
                PRegionFromBox.SelectedItem = PRegionFrom;

                MemoryToBox.SelectedItem = MemoryTo;
                DataToBox.SelectedItem = DataTo;
                CodeToBox.SelectedItem = CodeTo;
                TRegionToBox.SelectedItem = TRegionTo;
                PRegionToBox.SelectedItem = PRegionTo;
            }

            // Only the P area falls back when its text is empty, using 0 and P_Len / 2. The other
            // four areas parse their text directly, so each of them needs a selection to exist at
            // this point.
            if (!string.IsNullOrEmpty(PRegionFromBox.Text))
                PRegionFrom = int.Parse(PRegionFromBox.Text);
            else
                PRegionFrom = 0;

            if (!string.IsNullOrEmpty(PRegionToBox.Text))
                PRegionTo = int.Parse(PRegionToBox.Text);
            else
                PRegionTo = (P_Len / 2);

            // This rewrites the fields in the boxes' scale. In the example above, MemoryFrom
            // changes from 4 to 2.
            MemoryFrom = int.Parse(MemoryFromBox.Text);
            MemoryTo = int.Parse(MemoryToBox.Text);

            DataFrom = int.Parse(DataFromBox.Text);
            DataTo = int.Parse(DataToBox.Text);

            TRegionFrom = int.Parse(TRegionFromBox.Text);
            TRegionTo = int.Parse(TRegionToBox.Text);

            CodeFrom = int.Parse(CodeFromBox.Text);
            CodeTo = int.Parse(CodeToBox.Text);

            // The handlers are attached only after the SelectedItem assignments above. Those
            // assignments change Text, and a From handler running during setup would clear and
            // rebuild its To list.
            TRegionToBox.TextChanged += new EventHandler(TRegionToBox_TextChanged);
            TRegionFromBox.TextChanged += new EventHandler(TRegionFromBox_TextChanged);

            CodeToBox.TextChanged += new EventHandler(CodeToBox_TextChanged);
            CodeFromBox.TextChanged += new EventHandler(CodeFromBox_TextChanged);

            DataToBox.TextChanged += new EventHandler(DataToBox_TextChanged);
            DataFromBox.TextChanged += new EventHandler(DataFromBox_TextChanged);

            MemoryToBox.TextChanged += new EventHandler(MemoryToBox_TextChanged);
            MemoryFromBox.TextChanged += new EventHandler(MemoryFromBox_TextChanged);

            PRegionToBox.TextChanged += new EventHandler(PRegionToBox_TextChanged);
            PRegionFromBox.TextChanged += new EventHandler(PRegionFromBox_TextChanged);
        }

        /// <summary>
        /// Parses the new From value, then rebuilds the To list from it up to the same limit
        /// RamClear_Load used. For example, with dataType 1, P_Len 10 and From 3, the To list
        /// becomes 3, 4. The same pattern repeats below for M, D, C and T.
        /// </summary>
        private void PRegionFromBox_TextChanged(object sender, EventArgs e)
        {
            PRegionFrom = int.Parse(PRegionFromBox.Text);
            PRegionToBox.Items.Clear();
            for (int i = PRegionFrom; i < (dataType == 1 ? P_Len / 2 : P_Len); i++)
                PRegionToBox.Items.Add(i);
        }

        /// <summary>
        /// The empty check lets the To box lose its text, for example after its items are cleared,
        /// without a parse. PRegionTo then keeps its last value.
        /// </summary>
        private void PRegionToBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PRegionToBox.Text))
                return;
            PRegionTo = int.Parse(PRegionToBox.Text);
        }

        /// <summary>
        /// Same rebuild as the P area, using M_Len.
        /// </summary>
        private void MemoryFromBox_TextChanged(object sender, EventArgs e)
        {
            MemoryFrom = int.Parse(MemoryFromBox.Text);
            MemoryToBox.Items.Clear();
            for (int i = MemoryFrom; i < (dataType == 1 ? M_Len / 2 : M_Len); i++)
                MemoryToBox.Items.Add(i);
        }

        /// <summary>
        /// Same guard as the P area: empty text keeps MemoryTo unchanged.
        /// </summary>
        private void MemoryToBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(MemoryToBox.Text))
                return;
            MemoryTo = int.Parse(MemoryToBox.Text);
        }

        /// <summary>
        /// Same rebuild as the P area, using D_Len.
        /// </summary>
        private void DataFromBox_TextChanged(object sender, EventArgs e)
        {

            DataFrom = int.Parse(DataFromBox.Text);
            DataToBox.Items.Clear();
            for (int i = DataFrom; i < (dataType == 1 ? D_Len / 2 : D_Len); i++)
                DataToBox.Items.Add(i);
        }

        /// <summary>
        /// Same guard as the P area: empty text keeps DataTo unchanged.
        /// </summary>
        private void DataToBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(DataToBox.Text))
                return;
            DataTo = int.Parse(DataToBox.Text);
        }

        /// <summary>
        /// Same rebuild as the P area, using C_Len.
        /// </summary>
        private void CodeFromBox_TextChanged(object sender, EventArgs e)
        {
            CodeFrom = int.Parse(CodeFromBox.Text);
            CodeToBox.Items.Clear();
            for (int i = CodeFrom; i < (dataType == 1 ? C_Len / 2 : C_Len); i++)
                CodeToBox.Items.Add(i);
        }

        /// <summary>
        /// Same guard as the P area: empty text keeps CodeTo unchanged.
        /// </summary>
        private void CodeToBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CodeToBox.Text))
                return;
            CodeTo = int.Parse(CodeToBox.Text);
        }

        /// <summary>
        /// Same rebuild as the P area, using T_Len.
        /// </summary>
        private void TRegionFromBox_TextChanged(object sender, EventArgs e)
        {
            TRegionFrom = int.Parse(TRegionFromBox.Text);
            TRegionToBox.Items.Clear();
            for (int i = TRegionFrom; i < (dataType == 1 ? T_Len / 2 : T_Len); i++)
                TRegionToBox.Items.Add(i);
        }

        /// <summary>
        /// Same guard as the P area: empty text keeps TRegionTo unchanged.
        /// </summary>
        private void TRegionToBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TRegionToBox.Text))
                return;
            TRegionTo = int.Parse(TRegionToBox.Text);
        }

        /// <summary>
        /// Selects and focuses Owner before closing, so the form must have been shown with an owner
        /// set. The fields keep whatever values the handlers last wrote.
        /// </summary>
        private void Cancle_Btn_Click(object sender, EventArgs e)
        {
            Owner.Select();
            Owner.Focus();
            Close();
        }

        private void OK_Btn_Click(object sender, EventArgs e)
        {

        }
    }
}
