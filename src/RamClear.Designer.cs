namespace TelvaRia
{
    partial class RamClear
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
            this.LD = new System.Windows.Forms.Label();
            this.LM = new System.Windows.Forms.Label();
            this.LC = new System.Windows.Forms.Label();
            this.LT = new System.Windows.Forms.Label();
            this.MemoryFromBox = new System.Windows.Forms.ComboBox();
            this.MemoryToBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DataToBox = new System.Windows.Forms.ComboBox();
            this.DataFromBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CodeToBox = new System.Windows.Forms.ComboBox();
            this.CodeFromBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TRegionToBox = new System.Windows.Forms.ComboBox();
            this.TRegionFromBox = new System.Windows.Forms.ComboBox();
            this.OK_Btn = new System.Windows.Forms.Button();
            this.Cancle_Btn = new System.Windows.Forms.Button();
            this.MemoryCheck = new System.Windows.Forms.CheckBox();
            this.DataCheck = new System.Windows.Forms.CheckBox();
            this.CodeCheck = new System.Windows.Forms.CheckBox();
            this.TRegionCheck = new System.Windows.Forms.CheckBox();
            this.PRegionCheck = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PRegionToBox = new System.Windows.Forms.ComboBox();
            this.PRegionFromBox = new System.Windows.Forms.ComboBox();
            this.LP = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LD
            // 
            this.LD.AutoSize = true;
            this.LD.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LD.Location = new System.Drawing.Point(13, 74);
            this.LD.Name = "LD";
            this.LD.Size = new System.Drawing.Size(15, 14);
            this.LD.TabIndex = 0;
            this.LD.Text = "D";
            // 
            // LM
            // 
            this.LM.AutoSize = true;
            this.LM.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LM.Location = new System.Drawing.Point(13, 44);
            this.LM.Name = "LM";
            this.LM.Size = new System.Drawing.Size(18, 14);
            this.LM.TabIndex = 1;
            this.LM.Text = "M";
            // 
            // LC
            // 
            this.LC.AutoSize = true;
            this.LC.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LC.Location = new System.Drawing.Point(13, 104);
            this.LC.Name = "LC";
            this.LC.Size = new System.Drawing.Size(15, 14);
            this.LC.TabIndex = 2;
            this.LC.Text = "C";
            // 
            // LT
            // 
            this.LT.AutoSize = true;
            this.LT.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LT.Location = new System.Drawing.Point(13, 134);
            this.LT.Name = "LT";
            this.LT.Size = new System.Drawing.Size(14, 14);
            this.LT.TabIndex = 3;
            this.LT.Text = "T";
            // 
            // MemoryFromBox
            // 
            this.MemoryFromBox.FormattingEnabled = true;
            this.MemoryFromBox.Location = new System.Drawing.Point(61, 42);
            this.MemoryFromBox.Name = "MemoryFromBox";
            this.MemoryFromBox.Size = new System.Drawing.Size(121, 20);
            this.MemoryFromBox.TabIndex = 4;
            // 
            // MemoryToBox
            // 
            this.MemoryToBox.FormattingEnabled = true;
            this.MemoryToBox.Location = new System.Drawing.Point(233, 42);
            this.MemoryToBox.Name = "MemoryToBox";
            this.MemoryToBox.Size = new System.Drawing.Size(121, 20);
            this.MemoryToBox.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(202, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "~";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(202, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "~";
            // 
            // DataToBox
            // 
            this.DataToBox.FormattingEnabled = true;
            this.DataToBox.Location = new System.Drawing.Point(233, 72);
            this.DataToBox.Name = "DataToBox";
            this.DataToBox.Size = new System.Drawing.Size(121, 20);
            this.DataToBox.TabIndex = 8;
            // 
            // DataFromBox
            // 
            this.DataFromBox.FormattingEnabled = true;
            this.DataFromBox.Location = new System.Drawing.Point(61, 72);
            this.DataFromBox.Name = "DataFromBox";
            this.DataFromBox.Size = new System.Drawing.Size(121, 20);
            this.DataFromBox.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(202, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "~";
            // 
            // CodeToBox
            // 
            this.CodeToBox.FormattingEnabled = true;
            this.CodeToBox.Location = new System.Drawing.Point(233, 102);
            this.CodeToBox.Name = "CodeToBox";
            this.CodeToBox.Size = new System.Drawing.Size(121, 20);
            this.CodeToBox.TabIndex = 11;
            // 
            // CodeFromBox
            // 
            this.CodeFromBox.FormattingEnabled = true;
            this.CodeFromBox.Location = new System.Drawing.Point(61, 102);
            this.CodeFromBox.Name = "CodeFromBox";
            this.CodeFromBox.Size = new System.Drawing.Size(121, 20);
            this.CodeFromBox.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.Location = new System.Drawing.Point(202, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 14);
            this.label4.TabIndex = 15;
            this.label4.Text = "~";
            // 
            // TRegionToBox
            // 
            this.TRegionToBox.FormattingEnabled = true;
            this.TRegionToBox.Location = new System.Drawing.Point(233, 132);
            this.TRegionToBox.Name = "TRegionToBox";
            this.TRegionToBox.Size = new System.Drawing.Size(121, 20);
            this.TRegionToBox.TabIndex = 14;
            // 
            // TRegionFromBox
            // 
            this.TRegionFromBox.FormattingEnabled = true;
            this.TRegionFromBox.Location = new System.Drawing.Point(61, 132);
            this.TRegionFromBox.Name = "TRegionFromBox";
            this.TRegionFromBox.Size = new System.Drawing.Size(121, 20);
            this.TRegionFromBox.TabIndex = 13;
            // 
            // OK_Btn
            // 
            this.OK_Btn.BackgroundImage = global::TelvaRia.Properties.Resources.button01_off_image;
            this.OK_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OK_Btn.Location = new System.Drawing.Point(58, 180);
            this.OK_Btn.Name = "OK_Btn";
            this.OK_Btn.Size = new System.Drawing.Size(121, 29);
            this.OK_Btn.TabIndex = 16;
            this.OK_Btn.Text = "확인";
            this.OK_Btn.UseVisualStyleBackColor = true;
            this.OK_Btn.Click += new System.EventHandler(this.OK_Btn_Click);
            // 
            // Cancle_Btn
            // 
            this.Cancle_Btn.BackgroundImage = global::TelvaRia.Properties.Resources.button01_off_image;
            this.Cancle_Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Cancle_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cancle_Btn.Location = new System.Drawing.Point(230, 180);
            this.Cancle_Btn.Name = "Cancle_Btn";
            this.Cancle_Btn.Size = new System.Drawing.Size(121, 29);
            this.Cancle_Btn.TabIndex = 17;
            this.Cancle_Btn.Text = "취소";
            this.Cancle_Btn.UseVisualStyleBackColor = true;
            this.Cancle_Btn.Click += new System.EventHandler(this.Cancle_Btn_Click);
            // 
            // MemoryCheck
            // 
            this.MemoryCheck.AutoSize = true;
            this.MemoryCheck.Location = new System.Drawing.Point(37, 45);
            this.MemoryCheck.Name = "MemoryCheck";
            this.MemoryCheck.Size = new System.Drawing.Size(15, 14);
            this.MemoryCheck.TabIndex = 18;
            this.MemoryCheck.UseVisualStyleBackColor = true;
            // 
            // DataCheck
            // 
            this.DataCheck.AutoSize = true;
            this.DataCheck.Location = new System.Drawing.Point(37, 75);
            this.DataCheck.Name = "DataCheck";
            this.DataCheck.Size = new System.Drawing.Size(15, 14);
            this.DataCheck.TabIndex = 19;
            this.DataCheck.UseVisualStyleBackColor = true;
            // 
            // CodeCheck
            // 
            this.CodeCheck.AutoSize = true;
            this.CodeCheck.Location = new System.Drawing.Point(37, 105);
            this.CodeCheck.Name = "CodeCheck";
            this.CodeCheck.Size = new System.Drawing.Size(15, 14);
            this.CodeCheck.TabIndex = 20;
            this.CodeCheck.UseVisualStyleBackColor = true;
            // 
            // TRegionCheck
            // 
            this.TRegionCheck.AutoSize = true;
            this.TRegionCheck.Location = new System.Drawing.Point(37, 135);
            this.TRegionCheck.Name = "TRegionCheck";
            this.TRegionCheck.Size = new System.Drawing.Size(15, 14);
            this.TRegionCheck.TabIndex = 21;
            this.TRegionCheck.UseVisualStyleBackColor = true;
            // 
            // PRegionCheck
            // 
            this.PRegionCheck.AutoSize = true;
            this.PRegionCheck.Location = new System.Drawing.Point(37, 15);
            this.PRegionCheck.Name = "PRegionCheck";
            this.PRegionCheck.Size = new System.Drawing.Size(15, 14);
            this.PRegionCheck.TabIndex = 26;
            this.PRegionCheck.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.Location = new System.Drawing.Point(202, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 25;
            this.label5.Text = "~";
            // 
            // PRegionToBox
            // 
            this.PRegionToBox.FormattingEnabled = true;
            this.PRegionToBox.Location = new System.Drawing.Point(233, 12);
            this.PRegionToBox.Name = "PRegionToBox";
            this.PRegionToBox.Size = new System.Drawing.Size(121, 20);
            this.PRegionToBox.TabIndex = 24;
            // 
            // PRegionFromBox
            // 
            this.PRegionFromBox.FormattingEnabled = true;
            this.PRegionFromBox.Location = new System.Drawing.Point(61, 12);
            this.PRegionFromBox.Name = "PRegionFromBox";
            this.PRegionFromBox.Size = new System.Drawing.Size(121, 20);
            this.PRegionFromBox.TabIndex = 23;
            // 
            // LP
            // 
            this.LP.AutoSize = true;
            this.LP.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LP.Location = new System.Drawing.Point(13, 14);
            this.LP.Name = "LP";
            this.LP.Size = new System.Drawing.Size(15, 14);
            this.LP.TabIndex = 22;
            this.LP.Text = "P";
            // 
            // RamClear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(395, 219);
            this.ControlBox = false;
            this.Controls.Add(this.PRegionCheck);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PRegionToBox);
            this.Controls.Add(this.PRegionFromBox);
            this.Controls.Add(this.LP);
            this.Controls.Add(this.TRegionCheck);
            this.Controls.Add(this.CodeCheck);
            this.Controls.Add(this.DataCheck);
            this.Controls.Add(this.MemoryCheck);
            this.Controls.Add(this.Cancle_Btn);
            this.Controls.Add(this.OK_Btn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TRegionToBox);
            this.Controls.Add(this.TRegionFromBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CodeToBox);
            this.Controls.Add(this.CodeFromBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DataToBox);
            this.Controls.Add(this.DataFromBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MemoryToBox);
            this.Controls.Add(this.MemoryFromBox);
            this.Controls.Add(this.LT);
            this.Controls.Add(this.LC);
            this.Controls.Add(this.LM);
            this.Controls.Add(this.LD);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RamClear";
            this.Opacity = 0.9D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RamClear";
            this.Load += new System.EventHandler(this.RamClear_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label LD;
        private System.Windows.Forms.Label LM;
        private System.Windows.Forms.Label LC;
        private System.Windows.Forms.Label LT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button Cancle_Btn;
        public System.Windows.Forms.Button OK_Btn;
        public System.Windows.Forms.ComboBox MemoryFromBox;
        public System.Windows.Forms.ComboBox MemoryToBox;
        public System.Windows.Forms.ComboBox DataToBox;
        public System.Windows.Forms.ComboBox DataFromBox;
        public System.Windows.Forms.ComboBox CodeToBox;
        public System.Windows.Forms.ComboBox CodeFromBox;
        public System.Windows.Forms.ComboBox TRegionToBox;
        public System.Windows.Forms.ComboBox TRegionFromBox;
        public System.Windows.Forms.CheckBox MemoryCheck;
        public System.Windows.Forms.CheckBox DataCheck;
        public System.Windows.Forms.CheckBox CodeCheck;
        public System.Windows.Forms.CheckBox TRegionCheck;
        public System.Windows.Forms.CheckBox PRegionCheck;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox PRegionToBox;
        public System.Windows.Forms.ComboBox PRegionFromBox;
        private System.Windows.Forms.Label LP;
    }
}
