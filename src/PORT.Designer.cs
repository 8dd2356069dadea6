namespace TelvaRia
{
    partial class PORT
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MethodLb = new System.Windows.Forms.Label();
            this.MethodCb = new MetroFramework.Controls.MetroComboBox();
            this.IpLb = new System.Windows.Forms.Label();
            this.IpTb = new MetroFramework.Controls.MetroTextBox();
            this.IpPortLb = new System.Windows.Forms.Label();
            this.IpPortTb = new MetroFramework.Controls.MetroTextBox();
            this.DnPortLb = new System.Windows.Forms.Label();
            this.DnPortCb = new MetroFramework.Controls.MetroComboBox();
            this.SerialTab = new MetroFramework.Controls.MetroTabControl();
            this.S1_TAB = new MetroFramework.Controls.MetroTabPage();
            this.S2_TAB = new MetroFramework.Controls.MetroTabPage();
            this.S3_TAB = new MetroFramework.Controls.MetroTabPage();
            this.OkBtn = new MetroFramework.Controls.MetroButton();
            this.CancleBtn = new MetroFramework.Controls.MetroButton();
            this.SerialTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // MethodLb
            // 
            this.MethodLb.Location = new System.Drawing.Point(23, 68);
            this.MethodLb.Name = "MethodLb";
            this.MethodLb.Size = new System.Drawing.Size(130, 20);
            // 
            // MethodCb
            // 
            this.MethodCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MethodCb.Location = new System.Drawing.Point(163, 65);
            this.MethodCb.Name = "MethodCb";
            this.MethodCb.Size = new System.Drawing.Size(200, 20);
            this.MethodCb.TabIndex = 0;
            this.MethodCb.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.MethodCb.UseSelectable = true;
            // 
            // IpLb
            // 
            this.IpLb.Location = new System.Drawing.Point(23, 98);
            this.IpLb.Name = "IpLb";
            this.IpLb.Size = new System.Drawing.Size(130, 20);
            // 
            // IpTb
            // 
            this.IpTb.Location = new System.Drawing.Point(163, 95);
            this.IpTb.Name = "IpTb";
            this.IpTb.Size = new System.Drawing.Size(200, 20);
            this.IpTb.TabIndex = 1;
            this.IpTb.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // IpPortLb
            // 
            this.IpPortLb.Location = new System.Drawing.Point(23, 128);
            this.IpPortLb.Name = "IpPortLb";
            this.IpPortLb.Size = new System.Drawing.Size(130, 20);
            // 
            // IpPortTb
            // 
            this.IpPortTb.Location = new System.Drawing.Point(163, 125);
            this.IpPortTb.Name = "IpPortTb";
            this.IpPortTb.Size = new System.Drawing.Size(200, 20);
            this.IpPortTb.TabIndex = 2;
            this.IpPortTb.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // DnPortLb
            // 
            this.DnPortLb.Location = new System.Drawing.Point(23, 158);
            this.DnPortLb.Name = "DnPortLb";
            this.DnPortLb.Size = new System.Drawing.Size(130, 20);
            // 
            // DnPortCb
            // 
            this.DnPortCb.Location = new System.Drawing.Point(163, 155);
            this.DnPortCb.Name = "DnPortCb";
            this.DnPortCb.Size = new System.Drawing.Size(200, 20);
            this.DnPortCb.TabIndex = 3;
            this.DnPortCb.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.DnPortCb.UseSelectable = true;
            // 
            // SerialTab
            // 
            this.SerialTab.Controls.Add(this.S1_TAB);
            this.SerialTab.Controls.Add(this.S2_TAB);
            this.SerialTab.Controls.Add(this.S3_TAB);
            this.SerialTab.Location = new System.Drawing.Point(13, 190);
            this.SerialTab.Name = "SerialTab";
            this.SerialTab.SelectedIndex = 0;
            this.SerialTab.Size = new System.Drawing.Size(360, 220);
            this.SerialTab.TabIndex = 4;
            this.SerialTab.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.SerialTab.UseSelectable = true;
            // 
            // S1_TAB
            // 
            this.S1_TAB.Name = "S1_TAB";
            this.S1_TAB.Text = "Serial #1";
            // 
            // S2_TAB
            // 
            this.S2_TAB.Name = "S2_TAB";
            this.S2_TAB.Text = "Serial #2";
            // 
            // S3_TAB
            // 
            this.S3_TAB.Name = "S3_TAB";
            this.S3_TAB.Text = "Serial #3";
            // 
            // OkBtn
            // 
            this.OkBtn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.OkBtn.Location = new System.Drawing.Point(63, 422);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(100, 30);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "O K";
            this.OkBtn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.OkBtn.UseSelectable = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancleBtn
            // 
            this.CancleBtn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.CancleBtn.Location = new System.Drawing.Point(223, 422);
            this.CancleBtn.Name = "CancleBtn";
            this.CancleBtn.Size = new System.Drawing.Size(100, 30);
            this.CancleBtn.TabIndex = 6;
            this.CancleBtn.Text = "CANCEL";
            this.CancleBtn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.CancleBtn.UseSelectable = true;
            this.CancleBtn.Click += new System.EventHandler(this.CancleBtn_Click);
            // 
            // PORT
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 470);
            this.Controls.Add(this.MethodLb);
            this.Controls.Add(this.MethodCb);
            this.Controls.Add(this.IpLb);
            this.Controls.Add(this.IpTb);
            this.Controls.Add(this.IpPortLb);
            this.Controls.Add(this.IpPortTb);
            this.Controls.Add(this.DnPortLb);
            this.Controls.Add(this.DnPortCb);
            this.Controls.Add(this.SerialTab);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancleBtn);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PORT";
            this.Resizable = false;
            this.Text = "Communication Port";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.PORT_Load);
            this.SerialTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label MethodLb;
        private MetroFramework.Controls.MetroComboBox MethodCb;
        private System.Windows.Forms.Label IpLb;
        private MetroFramework.Controls.MetroTextBox IpTb;
        private System.Windows.Forms.Label IpPortLb;
        private MetroFramework.Controls.MetroTextBox IpPortTb;
        private System.Windows.Forms.Label DnPortLb;
        private MetroFramework.Controls.MetroComboBox DnPortCb;
        private MetroFramework.Controls.MetroTabControl SerialTab;
        private MetroFramework.Controls.MetroTabPage S1_TAB;
        private MetroFramework.Controls.MetroTabPage S2_TAB;
        private MetroFramework.Controls.MetroTabPage S3_TAB;
        private MetroFramework.Controls.MetroButton OkBtn;
        private MetroFramework.Controls.MetroButton CancleBtn;
    }
}
