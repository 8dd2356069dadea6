namespace TelvaRia
{
    partial class Use_Data
    {
        private System.ComponentModel.IContainer components = null;

        private MetroFramework.Controls.MetroTabControl Tab;
        private MetroFramework.Controls.MetroTabPage mTab;
        private MetroFramework.Controls.MetroTabPage dTab;
        private MetroFramework.Controls.MetroTabPage cTab;
        private System.Windows.Forms.TabPage tTab;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Use_Data));
            this.Tab = new MetroFramework.Controls.MetroTabControl();
            this.mTab = new MetroFramework.Controls.MetroTabPage();
            this.dTab = new MetroFramework.Controls.MetroTabPage();
            this.cTab = new MetroFramework.Controls.MetroTabPage();
            this.tTab = new System.Windows.Forms.TabPage();
            this.Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.mTab);
            this.Tab.Controls.Add(this.dTab);
            this.Tab.Controls.Add(this.cTab);
            this.Tab.Controls.Add(this.tTab);
            this.Tab.FontSize = MetroFramework.MetroTabControlSize.Tall;
            this.Tab.Location = new System.Drawing.Point(23, 63);
            this.Tab.Name = "Tab";
            this.Tab.SelectedIndex = 2;
            this.Tab.Size = new System.Drawing.Size(893, 43);
            this.Tab.Style = MetroFramework.MetroColorStyle.Blue;
            this.Tab.TabIndex = 0;
            this.Tab.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Tab.UseSelectable = true;
            // 
            // mTab
            // 
            this.mTab.HorizontalScrollbarBarColor = true;
            this.mTab.HorizontalScrollbarHighlightOnWheel = false;
            this.mTab.HorizontalScrollbarSize = 10;
            this.mTab.Location = new System.Drawing.Point(4, 44);
            this.mTab.Name = "mTab";
            this.mTab.Size = new System.Drawing.Size(885, 0);
            this.mTab.TabIndex = 0;
            this.mTab.Text = "M메모리";
            this.mTab.VerticalScrollbarBarColor = true;
            this.mTab.VerticalScrollbarHighlightOnWheel = false;
            this.mTab.VerticalScrollbarSize = 10;
            // 
            // dTab
            // 
            this.dTab.HorizontalScrollbarBarColor = true;
            this.dTab.HorizontalScrollbarHighlightOnWheel = false;
            this.dTab.HorizontalScrollbarSize = 10;
            this.dTab.Location = new System.Drawing.Point(4, 44);
            this.dTab.Name = "dTab";
            this.dTab.Size = new System.Drawing.Size(885, 0);
            this.dTab.TabIndex = 1;
            this.dTab.Text = "D메모리";
            this.dTab.VerticalScrollbarBarColor = true;
            this.dTab.VerticalScrollbarHighlightOnWheel = false;
            this.dTab.VerticalScrollbarSize = 10;
            // 
            // cTab
            // 
            this.cTab.HorizontalScrollbarBarColor = true;
            this.cTab.HorizontalScrollbarHighlightOnWheel = false;
            this.cTab.HorizontalScrollbarSize = 10;
            this.cTab.Location = new System.Drawing.Point(4, 44);
            this.cTab.Name = "cTab";
            this.cTab.Size = new System.Drawing.Size(885, 0);
            this.cTab.TabIndex = 2;
            this.cTab.Text = "C메모리";
            this.cTab.VerticalScrollbarBarColor = true;
            this.cTab.VerticalScrollbarHighlightOnWheel = false;
            this.cTab.VerticalScrollbarSize = 10;
            // 
            // tTab
            // 
            this.tTab.Location = new System.Drawing.Point(4, 44);
            this.tTab.Name = "tTab";
            this.tTab.Size = new System.Drawing.Size(885, 0);
            this.tTab.TabIndex = 3;
            this.tTab.Text = "T메모리";
            // 
            // Use_Data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 629);
            this.Controls.Add(this.Tab);
            this.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Use_Data";
            this.Text = "사용하고 있는 메모리";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.Use_Data_Load);
            this.Tab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
