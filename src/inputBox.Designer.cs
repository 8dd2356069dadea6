namespace TelvaRia
{
    partial class inputBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(inputBox));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.discriptionTb = new System.Windows.Forms.TextBox();
            this.metroButton1 = new MetroFramework.Controls.MetroButton();
            this.metroButton2 = new MetroFramework.Controls.MetroButton();
            this.InputTb = new MetroFramework.Controls.MetroTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("NanumGothicExtraBold", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(23, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "TELVARIA             ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("NanumGothicExtraBold", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(24, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "DISCRIPTION ";
            // 
            // discriptionTb
            // 
            this.discriptionTb.BackColor = System.Drawing.Color.Black;
            this.discriptionTb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.discriptionTb.Enabled = false;
            this.discriptionTb.Font = new System.Drawing.Font("NanumGothicExtraBold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.discriptionTb.ForeColor = System.Drawing.Color.White;
            this.discriptionTb.Location = new System.Drawing.Point(26, 137);
            this.discriptionTb.Multiline = true;
            this.discriptionTb.Name = "discriptionTb";
            this.discriptionTb.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.discriptionTb.Size = new System.Drawing.Size(650, 120);
            this.discriptionTb.TabIndex = 99;
            // 
            // metroButton1
            // 
            this.metroButton1.BackColor = System.Drawing.Color.White;
            this.metroButton1.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.metroButton1.ForeColor = System.Drawing.Color.Black;
            this.metroButton1.Location = new System.Drawing.Point(409, 269);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new System.Drawing.Size(117, 29);
            this.metroButton1.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroButton1.TabIndex = 1;
            this.metroButton1.Text = "OK";
            this.metroButton1.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.metroButton1.UseSelectable = true;
            this.metroButton1.Click += new System.EventHandler(this.metroButton1_Click);
            // 
            // metroButton2
            // 
            this.metroButton2.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.metroButton2.ForeColor = System.Drawing.Color.Black;
            this.metroButton2.Location = new System.Drawing.Point(558, 269);
            this.metroButton2.Name = "metroButton2";
            this.metroButton2.Size = new System.Drawing.Size(117, 29);
            this.metroButton2.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroButton2.TabIndex = 2;
            this.metroButton2.Text = "CANCLE";
            this.metroButton2.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.metroButton2.UseSelectable = true;
            this.metroButton2.Click += new System.EventHandler(this.metroButton2_Click);
            // 
            // InputTb
            // 
            this.InputTb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.InputTb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.InputTb.CustomButton.Image = null;
            this.InputTb.CustomButton.Location = new System.Drawing.Point(621, 2);
            this.InputTb.CustomButton.Name = "";
            this.InputTb.CustomButton.Size = new System.Drawing.Size(25, 25);
            this.InputTb.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.InputTb.CustomButton.TabIndex = 1;
            this.InputTb.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.InputTb.CustomButton.UseSelectable = true;
            this.InputTb.CustomButton.Visible = false;
            this.InputTb.FontSize = MetroFramework.MetroTextBoxSize.Tall;
            this.InputTb.FontWeight = MetroFramework.MetroTextBoxWeight.Bold;
            this.InputTb.Lines = new string[0];
            this.InputTb.Location = new System.Drawing.Point(26, 50);
            this.InputTb.MaxLength = 32767;
            this.InputTb.Name = "InputTb";
            this.InputTb.PasswordChar = '\0';
            this.InputTb.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.InputTb.SelectedText = "";
            this.InputTb.SelectionLength = 0;
            this.InputTb.SelectionStart = 0;
            this.InputTb.ShortcutsEnabled = true;
            this.InputTb.ShowClearButton = true;
            this.InputTb.Size = new System.Drawing.Size(649, 30);
            this.InputTb.Style = MetroFramework.MetroColorStyle.Orange;
            this.InputTb.TabIndex = 0;
            this.InputTb.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.InputTb.UseSelectable = true;
            this.InputTb.UseStyleColors = true;
            this.InputTb.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.InputTb.WaterMarkFont = new System.Drawing.Font("NanumGothicExtraBold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputTb.TextChanged += new System.EventHandler(this.InputTb_TextChanged);
            // 
            // inputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 310);
            this.Controls.Add(this.InputTb);
            this.Controls.Add(this.metroButton2);
            this.Controls.Add(this.metroButton1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.discriptionTb);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "inputBox";
            this.Opacity = 0.95D;
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.DropShadow;
            this.ShowInTaskbar = false;
            this.Style = MetroFramework.MetroColorStyle.Teal;
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.inputBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox discriptionTb;
        private MetroFramework.Controls.MetroButton metroButton1;
        private MetroFramework.Controls.MetroButton metroButton2;
        private MetroFramework.Controls.MetroTextBox InputTb;
    }
}
