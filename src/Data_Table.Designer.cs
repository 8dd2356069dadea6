namespace TelvaRia
{
    partial class Data_Table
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

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Data_Table));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.DtNewBtn = new System.Windows.Forms.ToolStripButton();
            this.DtOpenBtn = new System.Windows.Forms.ToolStripButton();
            this.DtSaveBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Monitor = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DtNewBtn,
            this.DtOpenBtn,
            this.DtSaveBtn,
            this.toolStripSeparator1,
            this.Menu_Monitor});
            this.toolStrip1.Location = new System.Drawing.Point(1, 30);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(722, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // DtNewBtn
            // 
            this.DtNewBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DtNewBtn.Image = ((System.Drawing.Image)(resources.GetObject("DtNewBtn.Image")));
            this.DtNewBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DtNewBtn.Name = "DtNewBtn";
            this.DtNewBtn.Size = new System.Drawing.Size(23, 22);
            this.DtNewBtn.Text = "Menu_New";
            this.DtNewBtn.ToolTipText = "New";
            this.DtNewBtn.Click += new System.EventHandler(this.DtNewBtn_Click);
            // 
            // DtOpenBtn
            // 
            this.DtOpenBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DtOpenBtn.Image = ((System.Drawing.Image)(resources.GetObject("DtOpenBtn.Image")));
            this.DtOpenBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DtOpenBtn.Name = "DtOpenBtn";
            this.DtOpenBtn.Size = new System.Drawing.Size(23, 22);
            this.DtOpenBtn.Text = "Menu_Load";
            this.DtOpenBtn.ToolTipText = "Load";
            this.DtOpenBtn.Click += new System.EventHandler(this.DtOpenBtn_Click);
            // 
            // DtSaveBtn
            // 
            this.DtSaveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DtSaveBtn.Image = ((System.Drawing.Image)(resources.GetObject("DtSaveBtn.Image")));
            this.DtSaveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DtSaveBtn.Name = "DtSaveBtn";
            this.DtSaveBtn.Size = new System.Drawing.Size(23, 22);
            this.DtSaveBtn.Text = "Menu_Save";
            this.DtSaveBtn.ToolTipText = "Save";
            this.DtSaveBtn.Click += new System.EventHandler(this.DtSaveBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_Monitor
            // 
            this.Menu_Monitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Menu_Monitor.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Monitor.Image")));
            this.Menu_Monitor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Monitor.Name = "Menu_Monitor";
            this.Menu_Monitor.Size = new System.Drawing.Size(23, 22);
            this.Menu_Monitor.Text = "Menu_Monitor";
            this.Menu_Monitor.ToolTipText = "Monitor";
            this.Menu_Monitor.Click += new System.EventHandler(this.Menu_Monitor_Click);
            // 
            // Data_Table
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(724, 522);
            this.Controls.Add(this.toolStrip1);
            this.DisplayHeader = false;
            this.Name = "Data_Table";
            this.Padding = new System.Windows.Forms.Padding(1, 30, 1, 20);
            this.Text = "Data Table";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MT_Table_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
