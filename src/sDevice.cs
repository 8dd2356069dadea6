/*
 * Lets the user pick a controller model from two tabbed lists, MPS and MPA, and writes the choice
 * back to the owning Form1. Load fills both combo boxes, selects the tab and item that match
 * Main.DeviceName, and stacks the two boxes in one spot. The tab handler then swaps which box is
 * visible. OK derives DeviceName, CPU_Name and P_Len from the visible selection, then resets and
 * refreshes the main form's data and grid before closing. Cancel and Escape only close the form,
 * and closing always hands focus back to Main.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MetroFramework.Forms;
using MetroFramework;


namespace TelvaRia
{
    public class sDevice : MetroForm
    {
        /// <summary>
        /// Owning main form, set in Load; every setting read or written here goes through it.
        /// </summary>
        private Form1 Main;

        private MetroFramework.Controls.MetroComboBox MpsDeviceCb;
        private MetroFramework.Controls.MetroButton OkBtn;
        private MetroFramework.Controls.MetroButton CancleBtn;
        private MetroFramework.Controls.MetroTabControl DeviceTab;
        private MetroFramework.Controls.MetroTabPage MPS_TAB;
        private MetroFramework.Controls.MetroTabPage MPA_TAB;
        private MetroFramework.Controls.MetroComboBox MpaDeviceCb;
        private System.ComponentModel.IContainer components = null;
        #region <Init>
        public sDevice()
        {
            InitializeComponent();
        }

        public void sDevice_Load(object sender, EventArgs e)//load
        {
            // The form must be shown with a Form1 owner. A null Owner leaves Main null and the
            // next access throws, and any other owner type fails the cast.
            Main = (Form1)this.Owner;
            // Both boxes share one position, so showing exactly one at a time is what keeps them
            // from overlapping.
            MpaDeviceCb.Location = MpsDeviceCb.Location;

            // Subscribed here rather than in InitializeComponent, so the tab changes made further
            // down in Load also run the visibility handler.
            DeviceTab.SelectedIndexChanged += new EventHandler(DeviceTab_SelectedIndexChanged);

            //MPS list
            MpsDeviceCb.Items.Add("MPS-8A4R(T)-R2");
            MpsDeviceCb.Items.Add("MPS-8A4R(T)");
            MpsDeviceCb.Items.Add("MPS-8A8R");
            MpsDeviceCb.Items.Add("MPS-16A8R(T)");
            MpsDeviceCb.Items.Add("MPS-16A8R(T)-R2");
            MpsDeviceCb.Items.Add("MPS-16A8R8T");
            //MPA list                                             
            MpaDeviceCb.Items.Add("MPA-16A16R(T)");
            MpaDeviceCb.Items.Add("MPA-32A16R(T)");
            MpaDeviceCb.Items.Add("MPA-32A32R(T)");

            // Index 0 is set on both lists first, so each has a selection even when the branches
            // below change only one of them.
            MpsDeviceCb.SelectedIndex = 0;
            MpaDeviceCb.SelectedIndex = 0;
            // With no saved name, defaults are written into Main right away, so they remain even
            // if the user then cancels.
            if (Main.DeviceName == null || Main.DeviceName == "")//if null
            {
                DeviceTab.SelectedTab = MPS_TAB;//overlapping prevention
                MpsDeviceCb.SelectedItem = "MPS-8A4R(T)";
                Main.DeviceName = "MPS-8A4R(T)";
                Main.CPU_Name = "MP100";

                MpaDeviceCb.Visible = false;
            }
            else
            {
                // The saved name picks the tab. A name found in neither list falls through to the
                // MPS default below.
                if (MpsDeviceCb.Items.Contains(Main.DeviceName))
                {
                    DeviceTab.SelectedTab = MPS_TAB;//overlapping prevention
                    MPS_TAB.Select();
                    MpsDeviceCb.SelectedItem = Main.DeviceName;

                    MpaDeviceCb.Visible = false;
                }
                else if (MpaDeviceCb.Items.Contains(Main.DeviceName))
                {
                    DeviceTab.SelectedTab = MPA_TAB;//overlapping prevention
                    MpaDeviceCb.SelectedItem = Main.DeviceName;

                    MpsDeviceCb.Visible = false;
                }
                else
                {//これがないと、DeviceNameがMPSに無いときに、初回起動でMPAが選択された状態になってしまう。
                    DeviceTab.SelectedTab = MPS_TAB;//overlapping prevention
                    MpsDeviceCb.SelectedItem = "MPS-8A4R(T)";

                    MpaDeviceCb.Visible = false;
                }
            }

            OkBtn.Click += new EventHandler(OkBtn_Click);
            CancleBtn.Click += new EventHandler(CancleBtn_Click);
        }

        /// <summary>
        /// Keeps exactly one of the two stacked boxes visible, matching the selected tab.
        /// </summary>
        void DeviceTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DeviceTab.SelectedTab == MPS_TAB)
            {
                MpsDeviceCb.Visible = true;
                MpaDeviceCb.Visible = false;
            }
            else if (DeviceTab.SelectedTab == MPA_TAB)
            {
                MpaDeviceCb.Visible = true;
                MpsDeviceCb.Visible = false;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)//escape
        {
            // Escape runs the cancel handler, and the key is still passed on to the base handler.
            if (keyData == Keys.Escape)
            {
                CancleBtn_Click(CancelButton, new EventArgs());//nếu trong form này khi ấn phím escape thì sẽ thực hiện escape button của form này
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
        #region <BUTTON>
        /// <summary>
        /// Writes DeviceName, CPU_Name and P_Len before Ram_Data_Initial() so the reset lays out
        /// the memory of the newly chosen model. If the order is swapped, the old one is kept.
        /// SelectedItem is never null here because Load always sets an index on both lists.
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Only the box on the selected tab is read; for example, the MPA tab with its second
            // item gives DeviceName "MPA-32A16R(T)".
            if (DeviceTab.SelectedTab == MPS_TAB)//タブが違えば対象の値も加えること
                Main.DeviceName = MpsDeviceCb.SelectedItem.ToString();
            else if (DeviceTab.SelectedTab == MPA_TAB)
                Main.DeviceName = MpaDeviceCb.SelectedItem.ToString();
            if (DeviceTab.SelectedTab == MPS_TAB)
            {
                // For example, "MPS-8A8R" falls into the second group and gives MP200 with P_Len
                // 11, while "MPS-16A8R(T)-R2" gives MP100 with P_Len 6.
                if (MpsDeviceCb.SelectedItem.ToString() == "MPS-8A4R(T)" | MpsDeviceCb.SelectedItem.ToString() == "MPS-8A4R(T)-R2" | MpsDeviceCb.SelectedItem.ToString() == "MPS-16A8R(T)-R2")
                {
                    Main.CPU_Name = "MP100";
                    Main.P_Len = 6;
                }
                else if (MpsDeviceCb.SelectedItem.ToString() == "MPS-16A8R(T)" | MpsDeviceCb.SelectedItem.ToString() == "MPS-16A8R8T" | MpsDeviceCb.SelectedItem.ToString() == "MPS-8A8R")
                {
                    Main.CPU_Name = "MP200";
                    Main.P_Len = 11;
                }
                else
                {
                    Main.CPU_Name = "MP100";
                    Main.P_Len = 6;
                }
            }
            else if (DeviceTab.SelectedTab == MPA_TAB)
            {
                // Every MPA model maps to MP200 with P_Len 11.
                Main.CPU_Name = "MP200";
                Main.P_Len = 11;
            }

            //Ram_Data_Initial()内に保存するデバイス名をしておいたからここで全消し
            Main.Ram_Data_Initial();
            // Rows run from 0 through Grid_End inclusive and columns from 0 up to Grid_x_Count -
            // 1, so every cell gets the CHECK call after the reset.
            for (int y = 0; y <= Main.Grid_End; y++)
            {
                for (int x = 0; x < Main.Grid_x_Count; x++)
                {
                    Main.Point_Name_Change(y, x, "CHECK");//位置を戻す　「これがないとローカル入力機器があるのに1階層画面に飛ばす」
                }
            }

            Main.Option_Save(2);


            // The main form is invalidated before this form closes, so it repaints with the new
            // model.
            Main.Invalidate();
            this.Close();
        }

        private void CancleBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs after both OK and Cancel, giving focus back to the main form.
        /// </summary>
        protected override void OnClosed(EventArgs e)//closeイベント終了
        {
            base.OnClosed(e);
            Main.Select();
            Main.Focus();
            Main.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing == true & components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Designer layout. The tab index of 1 set here and the MPA box position are both
        /// overridden in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.MpsDeviceCb = new MetroFramework.Controls.MetroComboBox();
            this.OkBtn = new MetroFramework.Controls.MetroButton();
            this.CancleBtn = new MetroFramework.Controls.MetroButton();
            this.DeviceTab = new MetroFramework.Controls.MetroTabControl();
            this.MPS_TAB = new MetroFramework.Controls.MetroTabPage();
            this.MPA_TAB = new MetroFramework.Controls.MetroTabPage();
            this.MpaDeviceCb = new MetroFramework.Controls.MetroComboBox();
            this.DeviceTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // MpsDeviceCb
            // 
            this.MpsDeviceCb.FormattingEnabled = true;
            this.MpsDeviceCb.ItemHeight = 23;
            this.MpsDeviceCb.Location = new System.Drawing.Point(73, 116);
            this.MpsDeviceCb.Name = "MpsDeviceCb";
            this.MpsDeviceCb.Size = new System.Drawing.Size(248, 29);
            this.MpsDeviceCb.TabIndex = 4;
            this.MpsDeviceCb.UseSelectable = true;
            // 
            // OkBtn
            // 
            this.OkBtn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.OkBtn.Location = new System.Drawing.Point(73, 158);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(100, 30);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "O K";
            this.OkBtn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.OkBtn.UseSelectable = true;
            // 
            // CancleBtn
            // 
            this.CancleBtn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.CancleBtn.Location = new System.Drawing.Point(221, 158);
            this.CancleBtn.Name = "CancleBtn";
            this.CancleBtn.Size = new System.Drawing.Size(100, 30);
            this.CancleBtn.TabIndex = 6;
            this.CancleBtn.Text = "CANCLE";
            this.CancleBtn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.CancleBtn.UseSelectable = true;
            // 
            // DeviceTab
            // 
            this.DeviceTab.Controls.Add(this.MPS_TAB);
            this.DeviceTab.Controls.Add(this.MPA_TAB);
            this.DeviceTab.Location = new System.Drawing.Point(0, 63);
            this.DeviceTab.Name = "DeviceTab";
            this.DeviceTab.SelectedIndex = 1;
            this.DeviceTab.Size = new System.Drawing.Size(382, 40);
            this.DeviceTab.TabIndex = 7;
            this.DeviceTab.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.DeviceTab.UseSelectable = true;
            // 
            // MPS_TAB
            // 
            this.MPS_TAB.HorizontalScrollbarBarColor = true;
            this.MPS_TAB.HorizontalScrollbarHighlightOnWheel = false;
            this.MPS_TAB.HorizontalScrollbarSize = 10;
            this.MPS_TAB.Location = new System.Drawing.Point(4, 38);
            this.MPS_TAB.Name = "MPS_TAB";
            this.MPS_TAB.Size = new System.Drawing.Size(374, 0);
            this.MPS_TAB.TabIndex = 0;
            this.MPS_TAB.Text = "MPS";
            this.MPS_TAB.VerticalScrollbarBarColor = true;
            this.MPS_TAB.VerticalScrollbarHighlightOnWheel = false;
            this.MPS_TAB.VerticalScrollbarSize = 10;
            // 
            // MPA_TAB
            // 
            this.MPA_TAB.HorizontalScrollbarBarColor = true;
            this.MPA_TAB.HorizontalScrollbarHighlightOnWheel = false;
            this.MPA_TAB.HorizontalScrollbarSize = 10;
            this.MPA_TAB.Location = new System.Drawing.Point(4, 38);
            this.MPA_TAB.Name = "MPA_TAB";
            this.MPA_TAB.Size = new System.Drawing.Size(374, 0);
            this.MPA_TAB.TabIndex = 1;
            this.MPA_TAB.Text = "MPA";
            this.MPA_TAB.VerticalScrollbarBarColor = true;
            this.MPA_TAB.VerticalScrollbarHighlightOnWheel = false;
            this.MPA_TAB.VerticalScrollbarSize = 10;
            // 
            // MpaDeviceCb
            // 
            this.MpaDeviceCb.FormattingEnabled = true;
            this.MpaDeviceCb.ItemHeight = 23;
            this.MpaDeviceCb.Location = new System.Drawing.Point(130, 44);
            this.MpaDeviceCb.Name = "MpaDeviceCb";
            this.MpaDeviceCb.Size = new System.Drawing.Size(248, 29);
            this.MpaDeviceCb.TabIndex = 8;
            this.MpaDeviceCb.UseSelectable = true;
            // 
            // sDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 216);
            this.Controls.Add(this.MpaDeviceCb);
            this.Controls.Add(this.DeviceTab);
            this.Controls.Add(this.CancleBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.MpsDeviceCb);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "sDevice";
            this.Opacity = 0.9;
            this.Text = "Device Select";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.sDevice_Load);
            this.DeviceTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
