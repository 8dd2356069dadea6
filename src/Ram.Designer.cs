namespace TelvaRia
{
    partial class Ram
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
            this.L_MArea = new System.Windows.Forms.Label();
            this.L_DArea = new System.Windows.Forms.Label();
            this.L_CArea = new System.Windows.Forms.Label();
            this.L_TArea = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Label_Usable = new System.Windows.Forms.Label();
            this.L_EepromArea = new System.Windows.Forms.Label();
            this.UseEepromLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Ck_EepromM = new System.Windows.Forms.CheckBox();
            this.Ck_EepromD = new System.Windows.Forms.CheckBox();
            this.Ck_EepromC = new System.Windows.Forms.CheckBox();
            this.Ck_EepromT = new System.Windows.Forms.CheckBox();
            this.MText = new System.Windows.Forms.TextBox();
            this.DText = new System.Windows.Forms.TextBox();
            this.CText = new System.Windows.Forms.TextBox();
            this.TText = new System.Windows.Forms.TextBox();
            this.EM1Text = new System.Windows.Forms.TextBox();
            this.ED1Text = new System.Windows.Forms.TextBox();
            this.EC1Text = new System.Windows.Forms.TextBox();
            this.ET1Text = new System.Windows.Forms.TextBox();
            this.EM2Text = new System.Windows.Forms.TextBox();
            this.ED2Text = new System.Windows.Forms.TextBox();
            this.EC2Text = new System.Windows.Forms.TextBox();
            this.ET2Text = new System.Windows.Forms.TextBox();
            this.TmInterval = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.Cancle_Btn = new System.Windows.Forms.Button();
            this.Ok_Btn = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.UserMemText = new System.Windows.Forms.TextBox();
            this.DataTypeCk = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.NewIOLb = new System.Windows.Forms.Label();
            this.NewIOCk = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // L_MArea
            // 
            this.L_MArea.AutoSize = true;
            this.L_MArea.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.L_MArea.Location = new System.Drawing.Point(30, 30);
            this.L_MArea.Name = "L_MArea";
            this.L_MArea.Size = new System.Drawing.Size(20, 15);
            this.L_MArea.TabIndex = 0;
            this.L_MArea.Text = "M";
            // 
            // L_DArea
            // 
            this.L_DArea.AutoSize = true;
            this.L_DArea.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.L_DArea.Location = new System.Drawing.Point(30, 64);
            this.L_DArea.Name = "L_DArea";
            this.L_DArea.Size = new System.Drawing.Size(16, 15);
            this.L_DArea.TabIndex = 1;
            this.L_DArea.Text = "D";
            // 
            // L_CArea
            // 
            this.L_CArea.AutoSize = true;
            this.L_CArea.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.L_CArea.Location = new System.Drawing.Point(30, 91);
            this.L_CArea.Name = "L_CArea";
            this.L_CArea.Size = new System.Drawing.Size(16, 15);
            this.L_CArea.TabIndex = 2;
            this.L_CArea.Text = "C";
            // 
            // L_TArea
            // 
            this.L_TArea.AutoSize = true;
            this.L_TArea.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.L_TArea.Location = new System.Drawing.Point(30, 121);
            this.L_TArea.Name = "L_TArea";
            this.L_TArea.Size = new System.Drawing.Size(14, 15);
            this.L_TArea.TabIndex = 3;
            this.L_TArea.Text = "T";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(283, 272);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 15);
            this.label3.TabIndex = 23;
            this.label3.Text = "사용가능한 데이터";
            // 
            // Label_Usable
            // 
            this.Label_Usable.AutoSize = true;
            this.Label_Usable.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Label_Usable.Location = new System.Drawing.Point(396, 272);
            this.Label_Usable.Name = "Label_Usable";
            this.Label_Usable.Size = new System.Drawing.Size(39, 15);
            this.Label_Usable.TabIndex = 24;
            this.Label_Usable.Text = "####";
            // 
            // L_EepromArea
            // 
            this.L_EepromArea.AutoSize = true;
            this.L_EepromArea.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.L_EepromArea.ForeColor = System.Drawing.Color.White;
            this.L_EepromArea.Location = new System.Drawing.Point(283, 65);
            this.L_EepromArea.Name = "L_EepromArea";
            this.L_EepromArea.Size = new System.Drawing.Size(96, 15);
            this.L_EepromArea.TabIndex = 25;
            this.L_EepromArea.Text = "정전유지 D 영역";
            // 
            // UseEepromLabel
            // 
            this.UseEepromLabel.AutoSize = true;
            this.UseEepromLabel.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.UseEepromLabel.ForeColor = System.Drawing.Color.White;
            this.UseEepromLabel.Location = new System.Drawing.Point(283, 35);
            this.UseEepromLabel.Name = "UseEepromLabel";
            this.UseEepromLabel.Size = new System.Drawing.Size(100, 15);
            this.UseEepromLabel.TabIndex = 27;
            this.UseEepromLabel.Text = "정전유지 M 영역";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(283, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 15);
            this.label4.TabIndex = 29;
            this.label4.Text = "정전유지 C 영역";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(283, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 15);
            this.label5.TabIndex = 30;
            this.label5.Text = "정전유지 T 영역";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.Location = new System.Drawing.Point(489, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 14);
            this.label6.TabIndex = 32;
            this.label6.Text = "~";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label7.Location = new System.Drawing.Point(489, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 14);
            this.label7.TabIndex = 35;
            this.label7.Text = "~";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.Location = new System.Drawing.Point(489, 91);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 14);
            this.label8.TabIndex = 38;
            this.label8.Text = "~";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.Location = new System.Drawing.Point(489, 121);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(14, 14);
            this.label9.TabIndex = 41;
            this.label9.Text = "~";
            // 
            // Ck_EepromM
            // 
            this.Ck_EepromM.AutoSize = true;
            this.Ck_EepromM.Font = new System.Drawing.Font("MoeumT R", 9.75F);
            this.Ck_EepromM.ForeColor = System.Drawing.Color.White;
            this.Ck_EepromM.Location = new System.Drawing.Point(387, 33);
            this.Ck_EepromM.Name = "Ck_EepromM";
            this.Ck_EepromM.Size = new System.Drawing.Size(43, 18);
            this.Ck_EepromM.TabIndex = 42;
            this.Ck_EepromM.Text = "(4)";
            this.Ck_EepromM.UseVisualStyleBackColor = true;
            // 
            // Ck_EepromD
            // 
            this.Ck_EepromD.AutoSize = true;
            this.Ck_EepromD.Font = new System.Drawing.Font("MoeumT R", 9.75F);
            this.Ck_EepromD.ForeColor = System.Drawing.Color.White;
            this.Ck_EepromD.Location = new System.Drawing.Point(387, 63);
            this.Ck_EepromD.Name = "Ck_EepromD";
            this.Ck_EepromD.Size = new System.Drawing.Size(43, 18);
            this.Ck_EepromD.TabIndex = 43;
            this.Ck_EepromD.Text = "(4)";
            this.Ck_EepromD.UseVisualStyleBackColor = true;
            // 
            // Ck_EepromC
            // 
            this.Ck_EepromC.AutoSize = true;
            this.Ck_EepromC.Font = new System.Drawing.Font("MoeumT R", 9.75F);
            this.Ck_EepromC.ForeColor = System.Drawing.Color.White;
            this.Ck_EepromC.Location = new System.Drawing.Point(387, 93);
            this.Ck_EepromC.Name = "Ck_EepromC";
            this.Ck_EepromC.Size = new System.Drawing.Size(43, 18);
            this.Ck_EepromC.TabIndex = 44;
            this.Ck_EepromC.Text = "(4)";
            this.Ck_EepromC.UseVisualStyleBackColor = true;
            // 
            // Ck_EepromT
            // 
            this.Ck_EepromT.AutoSize = true;
            this.Ck_EepromT.Font = new System.Drawing.Font("MoeumT R", 9.75F);
            this.Ck_EepromT.ForeColor = System.Drawing.Color.White;
            this.Ck_EepromT.Location = new System.Drawing.Point(387, 124);
            this.Ck_EepromT.Name = "Ck_EepromT";
            this.Ck_EepromT.Size = new System.Drawing.Size(43, 18);
            this.Ck_EepromT.TabIndex = 45;
            this.Ck_EepromT.Text = "(6)";
            this.Ck_EepromT.UseVisualStyleBackColor = true;
            // 
            // MText
            // 
            this.MText.BackColor = System.Drawing.Color.White;
            this.MText.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.MText.ForeColor = System.Drawing.Color.Black;
            this.MText.Location = new System.Drawing.Point(137, 28);
            this.MText.Name = "MText";
            this.MText.Size = new System.Drawing.Size(50, 21);
            this.MText.TabIndex = 46;
            // 
            // DText
            // 
            this.DText.BackColor = System.Drawing.Color.White;
            this.DText.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.DText.Location = new System.Drawing.Point(137, 58);
            this.DText.Name = "DText";
            this.DText.Size = new System.Drawing.Size(50, 21);
            this.DText.TabIndex = 47;
            // 
            // CText
            // 
            this.CText.BackColor = System.Drawing.Color.White;
            this.CText.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.CText.Location = new System.Drawing.Point(137, 89);
            this.CText.Name = "CText";
            this.CText.Size = new System.Drawing.Size(50, 21);
            this.CText.TabIndex = 48;
            // 
            // TText
            // 
            this.TText.BackColor = System.Drawing.Color.White;
            this.TText.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.TText.Location = new System.Drawing.Point(137, 119);
            this.TText.Name = "TText";
            this.TText.Size = new System.Drawing.Size(50, 21);
            this.TText.TabIndex = 49;
            // 
            // EM1Text
            // 
            this.EM1Text.BackColor = System.Drawing.Color.White;
            this.EM1Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.EM1Text.Location = new System.Drawing.Point(433, 27);
            this.EM1Text.Name = "EM1Text";
            this.EM1Text.Size = new System.Drawing.Size(50, 21);
            this.EM1Text.TabIndex = 53;
            // 
            // ED1Text
            // 
            this.ED1Text.BackColor = System.Drawing.Color.White;
            this.ED1Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ED1Text.Location = new System.Drawing.Point(433, 57);
            this.ED1Text.Name = "ED1Text";
            this.ED1Text.Size = new System.Drawing.Size(50, 21);
            this.ED1Text.TabIndex = 54;
            // 
            // EC1Text
            // 
            this.EC1Text.BackColor = System.Drawing.Color.White;
            this.EC1Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.EC1Text.Location = new System.Drawing.Point(433, 87);
            this.EC1Text.Name = "EC1Text";
            this.EC1Text.Size = new System.Drawing.Size(50, 21);
            this.EC1Text.TabIndex = 55;
            // 
            // ET1Text
            // 
            this.ET1Text.BackColor = System.Drawing.Color.White;
            this.ET1Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ET1Text.Location = new System.Drawing.Point(433, 118);
            this.ET1Text.Name = "ET1Text";
            this.ET1Text.Size = new System.Drawing.Size(50, 21);
            this.ET1Text.TabIndex = 56;
            // 
            // EM2Text
            // 
            this.EM2Text.BackColor = System.Drawing.Color.White;
            this.EM2Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.EM2Text.Location = new System.Drawing.Point(509, 28);
            this.EM2Text.Name = "EM2Text";
            this.EM2Text.Size = new System.Drawing.Size(50, 21);
            this.EM2Text.TabIndex = 57;
            // 
            // ED2Text
            // 
            this.ED2Text.BackColor = System.Drawing.Color.White;
            this.ED2Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ED2Text.Location = new System.Drawing.Point(509, 57);
            this.ED2Text.Name = "ED2Text";
            this.ED2Text.Size = new System.Drawing.Size(50, 21);
            this.ED2Text.TabIndex = 58;
            // 
            // EC2Text
            // 
            this.EC2Text.BackColor = System.Drawing.Color.White;
            this.EC2Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.EC2Text.Location = new System.Drawing.Point(509, 87);
            this.EC2Text.Name = "EC2Text";
            this.EC2Text.Size = new System.Drawing.Size(50, 21);
            this.EC2Text.TabIndex = 59;
            // 
            // ET2Text
            // 
            this.ET2Text.BackColor = System.Drawing.Color.White;
            this.ET2Text.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ET2Text.Location = new System.Drawing.Point(509, 118);
            this.ET2Text.Name = "ET2Text";
            this.ET2Text.Size = new System.Drawing.Size(50, 21);
            this.ET2Text.TabIndex = 60;
            // 
            // TmInterval
            // 
            this.TmInterval.BackColor = System.Drawing.Color.White;
            this.TmInterval.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.TmInterval.Location = new System.Drawing.Point(581, 119);
            this.TmInterval.Name = "TmInterval";
            this.TmInterval.Size = new System.Drawing.Size(50, 21);
            this.TmInterval.TabIndex = 61;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label10.Location = new System.Drawing.Point(535, 156);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 14);
            this.label10.TabIndex = 62;
            this.label10.Text = "Interval (10ms)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("MoeumT R", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label11.Location = new System.Drawing.Point(565, 121);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(10, 14);
            this.label11.TabIndex = 63;
            this.label11.Text = ":";
            // 
            // Cancle_Btn
            // 
            this.Cancle_Btn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Cancle_Btn.BackColor = System.Drawing.Color.DimGray;
            this.Cancle_Btn.BackgroundImage = global::TelvaRia.Properties.Resources.button01_off_image;
            this.Cancle_Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Cancle_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cancle_Btn.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Cancle_Btn.Location = new System.Drawing.Point(313, 311);
            this.Cancle_Btn.Margin = new System.Windows.Forms.Padding(0);
            this.Cancle_Btn.Name = "Cancle_Btn";
            this.Cancle_Btn.Size = new System.Drawing.Size(150, 38);
            this.Cancle_Btn.TabIndex = 22;
            this.Cancle_Btn.Text = "취소";
            this.Cancle_Btn.UseVisualStyleBackColor = false;
            this.Cancle_Btn.Click += new System.EventHandler(this.Cancle_Btn_Click);
            // 
            // Ok_Btn
            // 
            this.Ok_Btn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Ok_Btn.BackgroundImage = global::TelvaRia.Properties.Resources.button01_off_image;
            this.Ok_Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Ok_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Ok_Btn.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Ok_Btn.Location = new System.Drawing.Point(135, 311);
            this.Ok_Btn.Margin = new System.Windows.Forms.Padding(0);
            this.Ok_Btn.Name = "Ok_Btn";
            this.Ok_Btn.Size = new System.Drawing.Size(150, 38);
            this.Ok_Btn.TabIndex = 21;
            this.Ok_Btn.Text = "확인";
            this.Ok_Btn.UseVisualStyleBackColor = true;
            this.Ok_Btn.Click += new System.EventHandler(this.Ok_Btn_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.Location = new System.Drawing.Point(30, 152);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 15);
            this.label12.TabIndex = 64;
            this.label12.Text = "사용자메모리";
            // 
            // UserMemText
            // 
            this.UserMemText.BackColor = System.Drawing.Color.White;
            this.UserMemText.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.UserMemText.Location = new System.Drawing.Point(137, 149);
            this.UserMemText.Name = "UserMemText";
            this.UserMemText.Size = new System.Drawing.Size(50, 21);
            this.UserMemText.TabIndex = 65;
            // 
            // DataTypeCk
            // 
            this.DataTypeCk.AutoSize = true;
            this.DataTypeCk.Font = new System.Drawing.Font("MoeumT R", 9.75F);
            this.DataTypeCk.ForeColor = System.Drawing.Color.White;
            this.DataTypeCk.Location = new System.Drawing.Point(387, 195);
            this.DataTypeCk.Name = "DataTypeCk";
            this.DataTypeCk.Size = new System.Drawing.Size(48, 18);
            this.DataTypeCk.TabIndex = 66;
            this.DataTypeCk.Text = "사용";
            this.DataTypeCk.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(283, 195);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(99, 15);
            this.label13.TabIndex = 67;
            this.label13.Text = "바이트 주소 체계";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(283, 216);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(267, 15);
            this.label14.TabIndex = 68;
            this.label14.Text = ": M21(M메모리, 비트, 2번째 바이트,1번 비트)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(283, 235);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(305, 15);
            this.label15.TabIndex = 69;
            this.label15.Text = ": DW50(D메모리, WORD메모리, 50~51번째 바이트)";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(283, 198);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(0, 15);
            this.label16.TabIndex = 70;
            // 
            // NewIOLb
            // 
            this.NewIOLb.AutoSize = true;
            this.NewIOLb.Font = new System.Drawing.Font("NanumGothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.NewIOLb.ForeColor = System.Drawing.Color.White;
            this.NewIOLb.Location = new System.Drawing.Point(30, 195);
            this.NewIOLb.Name = "NewIOLb";
            this.NewIOLb.Size = new System.Drawing.Size(100, 15);
            this.NewIOLb.TabIndex = 72;
            this.NewIOLb.Text = "이전 IO버젼 사용";
            // 
            // NewIOCk
            // 
            this.NewIOCk.AutoSize = true;
            this.NewIOCk.Font = new System.Drawing.Font("MoeumT R", 9.75F);
            this.NewIOCk.ForeColor = System.Drawing.Color.White;
            this.NewIOCk.Location = new System.Drawing.Point(134, 195);
            this.NewIOCk.Name = "NewIOCk";
            this.NewIOCk.Size = new System.Drawing.Size(48, 18);
            this.NewIOCk.TabIndex = 71;
            this.NewIOCk.Text = "사용";
            this.NewIOCk.UseVisualStyleBackColor = true;
            // 
            // Ram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(644, 364);
            this.ControlBox = false;
            this.Controls.Add(this.NewIOLb);
            this.Controls.Add(this.NewIOCk);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.DataTypeCk);
            this.Controls.Add(this.UserMemText);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.TmInterval);
            this.Controls.Add(this.ET2Text);
            this.Controls.Add(this.EC2Text);
            this.Controls.Add(this.ED2Text);
            this.Controls.Add(this.EM2Text);
            this.Controls.Add(this.ET1Text);
            this.Controls.Add(this.EC1Text);
            this.Controls.Add(this.ED1Text);
            this.Controls.Add(this.EM1Text);
            this.Controls.Add(this.TText);
            this.Controls.Add(this.CText);
            this.Controls.Add(this.DText);
            this.Controls.Add(this.MText);
            this.Controls.Add(this.Ck_EepromT);
            this.Controls.Add(this.Ck_EepromC);
            this.Controls.Add(this.Ck_EepromD);
            this.Controls.Add(this.Ck_EepromM);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.UseEepromLabel);
            this.Controls.Add(this.L_EepromArea);
            this.Controls.Add(this.Label_Usable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Cancle_Btn);
            this.Controls.Add(this.Ok_Btn);
            this.Controls.Add(this.L_TArea);
            this.Controls.Add(this.L_CArea);
            this.Controls.Add(this.L_DArea);
            this.Controls.Add(this.L_MArea);
            this.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Ram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ram";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Ram_Load_1);
            this.Shown += new System.EventHandler(this.Ram_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label L_MArea;
        private System.Windows.Forms.Label L_DArea;
        private System.Windows.Forms.Label L_CArea;
        private System.Windows.Forms.Label L_TArea;
        private System.Windows.Forms.Button Cancle_Btn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label Label_Usable;
        public System.Windows.Forms.Button Ok_Btn;
        private System.Windows.Forms.Label L_EepromArea;
        private System.Windows.Forms.Label UseEepromLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.CheckBox Ck_EepromM;
        public System.Windows.Forms.CheckBox Ck_EepromD;
        public System.Windows.Forms.CheckBox Ck_EepromC;
        public System.Windows.Forms.CheckBox Ck_EepromT;
        public System.Windows.Forms.TextBox MText;
        public System.Windows.Forms.TextBox DText;
        public System.Windows.Forms.TextBox CText;
        public System.Windows.Forms.TextBox TText;
        public System.Windows.Forms.TextBox EM1Text;
        public System.Windows.Forms.TextBox ED1Text;
        public System.Windows.Forms.TextBox EC1Text;
        public System.Windows.Forms.TextBox ET1Text;
        public System.Windows.Forms.TextBox EM2Text;
        public System.Windows.Forms.TextBox ED2Text;
        public System.Windows.Forms.TextBox EC2Text;
        public System.Windows.Forms.TextBox ET2Text;
        public System.Windows.Forms.TextBox TmInterval;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox UserMemText;
        public System.Windows.Forms.CheckBox DataTypeCk;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label NewIOLb;
        public System.Windows.Forms.CheckBox NewIOCk;
    }
}
