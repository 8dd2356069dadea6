namespace TelvaRia
{
    partial class Finder
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Finder));
            this.label1 = new System.Windows.Forms.Label();
            this.Finder_Combo = new System.Windows.Forms.ComboBox();
            this.Ck_대소문자 = new System.Windows.Forms.CheckBox();
            this.Ck_단어 = new System.Windows.Forms.CheckBox();
            this.Ck_위로 = new System.Windows.Forms.CheckBox();
            this.Change_Combo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Find_Btn = new MetroFramework.Controls.MetroButton();
            this.Change_Btn = new MetroFramework.Controls.MetroButton();
            this.All_Change_Btn = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Gulim", 10F);
            this.label1.Location = new System.Drawing.Point(110, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "찾을 내용(&N) :";
            // 
            // Finder_Combo
            // 
            this.Finder_Combo.Font = new System.Drawing.Font("Gulim", 10F);
            this.Finder_Combo.FormattingEnabled = true;
            this.Finder_Combo.Location = new System.Drawing.Point(211, 57);
            this.Finder_Combo.Name = "Finder_Combo";
            this.Finder_Combo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Finder_Combo.Size = new System.Drawing.Size(141, 21);
            this.Finder_Combo.TabIndex = 0;
            this.Finder_Combo.Tag = "";
            // 
            // Ck_대소문자
            // 
            this.Ck_대소문자.AutoSize = true;
            this.Ck_대소문자.Font = new System.Drawing.Font("Gulim", 10F);
            this.Ck_대소문자.Location = new System.Drawing.Point(102, 123);
            this.Ck_대소문자.Name = "Ck_대소문자";
            this.Ck_대소문자.Size = new System.Drawing.Size(143, 18);
            this.Ck_대소문자.TabIndex = 2;
            this.Ck_대소문자.Text = "대/소문자 구분(&C)";
            this.Ck_대소문자.UseVisualStyleBackColor = true;
            // 
            // Ck_단어
            // 
            this.Ck_단어.AutoSize = true;
            this.Ck_단어.Font = new System.Drawing.Font("Gulim", 10F);
            this.Ck_단어.Location = new System.Drawing.Point(255, 123);
            this.Ck_단어.Name = "Ck_단어";
            this.Ck_단어.Size = new System.Drawing.Size(127, 18);
            this.Ck_단어.TabIndex = 3;
            this.Ck_단어.Text = "단어 단위로(&W)";
            this.Ck_단어.UseVisualStyleBackColor = true;
            // 
            // Ck_위로
            // 
            this.Ck_위로.AutoSize = true;
            this.Ck_위로.Font = new System.Drawing.Font("Gulim", 10F);
            this.Ck_위로.Location = new System.Drawing.Point(102, 157);
            this.Ck_위로.Name = "Ck_위로";
            this.Ck_위로.Size = new System.Drawing.Size(109, 18);
            this.Ck_위로.TabIndex = 4;
            this.Ck_위로.Text = "위로 검색(&U)";
            this.Ck_위로.UseVisualStyleBackColor = true;
            // 
            // Change_Combo
            // 
            this.Change_Combo.Font = new System.Drawing.Font("Gulim", 10F);
            this.Change_Combo.FormattingEnabled = true;
            this.Change_Combo.Location = new System.Drawing.Point(211, 83);
            this.Change_Combo.Name = "Change_Combo";
            this.Change_Combo.Size = new System.Drawing.Size(141, 21);
            this.Change_Combo.TabIndex = 1;
            this.Change_Combo.Tag = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Gulim", 10F);
            this.label2.Location = new System.Drawing.Point(110, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "바꿀 내용(&P) :";
            // 
            // Find_Btn
            // 
            this.Find_Btn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.Find_Btn.Location = new System.Drawing.Point(23, 191);
            this.Find_Btn.Name = "Find_Btn";
            this.Find_Btn.Size = new System.Drawing.Size(100, 30);
            this.Find_Btn.TabIndex = 11;
            this.Find_Btn.Text = "다음 찾기(&F)";
            this.Find_Btn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Find_Btn.UseSelectable = true;
            // 
            // Change_Btn
            // 
            this.Change_Btn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.Change_Btn.Location = new System.Drawing.Point(156, 191);
            this.Change_Btn.Name = "Change_Btn";
            this.Change_Btn.Size = new System.Drawing.Size(100, 30);
            this.Change_Btn.TabIndex = 12;
            this.Change_Btn.Text = "바꾸기(&R)";
            this.Change_Btn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Change_Btn.UseSelectable = true;
            // 
            // All_Change_Btn
            // 
            this.All_Change_Btn.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.All_Change_Btn.Location = new System.Drawing.Point(285, 191);
            this.All_Change_Btn.Name = "All_Change_Btn";
            this.All_Change_Btn.Size = new System.Drawing.Size(100, 30);
            this.All_Change_Btn.TabIndex = 13;
            this.All_Change_Btn.Text = "모두 바꾸기(&A)";
            this.All_Change_Btn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.All_Change_Btn.UseSelectable = true;
            // 
            // Finder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 250);
            this.Controls.Add(this.All_Change_Btn);
            this.Controls.Add(this.Change_Btn);
            this.Controls.Add(this.Find_Btn);
            this.Controls.Add(this.Change_Combo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Ck_위로);
            this.Controls.Add(this.Ck_단어);
            this.Controls.Add(this.Ck_대소문자);
            this.Controls.Add(this.Finder_Combo);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Finder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Finder";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Finder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Finder_Combo;
        private System.Windows.Forms.CheckBox Ck_대소문자;
        private System.Windows.Forms.CheckBox Ck_단어;
        private System.Windows.Forms.CheckBox Ck_위로;
        private System.Windows.Forms.ComboBox Change_Combo;
        private System.Windows.Forms.Label label2;
        private MetroFramework.Controls.MetroButton Find_Btn;
        private MetroFramework.Controls.MetroButton Change_Btn;
        private MetroFramework.Controls.MetroButton All_Change_Btn;
    }
}
