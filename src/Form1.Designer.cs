using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Builds the menus, toolbar and status bar; Suspend/ResumeLayout brackets avoid relayout
        /// per item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.새프로젝트 = new System.Windows.Forms.ToolStripMenuItem();
            this.프로젝트열기ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.프로젝트저장ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.다른이름으로저장ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.프린트ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.프린터설정ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.인쇄미리보기ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.편집ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.실행취소ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.재실행ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.잘라내기ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.복사CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.붙여넣기ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.삭제DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.라인삭제ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.라인삽입ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.셀삽입IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.셀삭제ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.검색ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.문자열검색ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.실행RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DownLoad_Tool = new System.Windows.Forms.ToolStripMenuItem();
            this.펌웨어다운로드ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.펌웨어버전ToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.모니터링ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Use_Data_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.DataTable_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.메모리용량ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.설정SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.다운로드포트PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lanuageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Korean_Click = new System.Windows.Forms.ToolStripMenuItem();
            this.English_Click = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.데이터메모리ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.RamClear_StripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.심볼테이블ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.도움말HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.telvaRia정보AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Manual1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.하드웨어사용설명서ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.NewFileBtn = new System.Windows.Forms.ToolStripButton();
            this.OpenBtn = new System.Windows.Forms.ToolStripButton();
            this.FileSaveBtn = new System.Windows.Forms.ToolStripButton();
            this.FileSaveAsBtn = new System.Windows.Forms.ToolStripButton();
            this.PrintBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.LineDeleteBtn = new System.Windows.Forms.ToolStripButton();
            this.LineInsertBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.TextSearchBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.UsdDataBtn = new System.Windows.Forms.ToolStripButton();
            this.DeviceSelBtn = new System.Windows.Forms.ToolStripButton();
            this.SymbolBtn = new System.Windows.Forms.ToolStripButton();
            this.SetupBtn = new System.Windows.Forms.ToolStripButton();
            this.DownBtn = new System.Windows.Forms.ToolStripButton();
            this.ComPortBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.F2_Btn = new System.Windows.Forms.ToolStripButton();
            this.F3_Btn = new System.Windows.Forms.ToolStripButton();
            this.F5_Btn = new System.Windows.Forms.ToolStripButton();
            this.F6_Btn = new System.Windows.Forms.ToolStripButton();
            this.SetBtn = new System.Windows.Forms.ToolStripButton();
            this.ResetBtn = new System.Windows.Forms.ToolStripButton();
            this.F9_Btn = new System.Windows.Forms.ToolStripButton();
            this.F10_Btn = new System.Windows.Forms.ToolStripButton();
            this.F11_Btn = new System.Windows.Forms.ToolStripButton();
            this.F12_Btn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Monitoring_Btn = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.PB = new System.Windows.Forms.ToolStripProgressBar();
            this.DnText = new System.Windows.Forms.ToolStripStatusLabel();
            this.filename = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // imageList1
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // menuStrip1
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(43, 41, 46);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.편집ToolStripMenuItem,
            this.검색ToolStripMenuItem,
            this.실행RToolStripMenuItem,
            this.설정SToolStripMenuItem,
            this.도움말HToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 40);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1790, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";

            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.새프로젝트,
            this.프로젝트열기ToolStripMenuItem1,
            this.프로젝트저장ToolStripMenuItem,
            this.다른이름으로저장ToolStripMenuItem,
            this.프린트ToolStripMenuItem,
            this.프린터설정ToolStripMenuItem,
            this.인쇄미리보기ToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";

            this.fileToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.fileToolStripMenuItem.Text = "프로젝트(&P)";
            // 새프로젝트
            this.새프로젝트.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.새프로젝트.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.새프로젝트.Image = ((System.Drawing.Image)(resources.GetObject("새프로젝트.Image")));
            this.새프로젝트.Name = "새프로젝트";
            this.새프로젝트.Size = new System.Drawing.Size(254, 22);
            this.새프로젝트.Text = "새 프로젝트";
            this.새프로젝트.Click += new System.EventHandler(this.새프로젝트_Click);
            // 프로젝트열기ToolStripMenuItem1
            this.프로젝트열기ToolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.프로젝트열기ToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.프로젝트열기ToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("프로젝트열기ToolStripMenuItem1.Image")));
            this.프로젝트열기ToolStripMenuItem1.Name = "프로젝트열기ToolStripMenuItem1";
            this.프로젝트열기ToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.프로젝트열기ToolStripMenuItem1.Size = new System.Drawing.Size(254, 22);
            this.프로젝트열기ToolStripMenuItem1.Text = "프로젝트 열기(&O)";
            this.프로젝트열기ToolStripMenuItem1.Click += new System.EventHandler(this.프로젝트열기ToolStripMenuItem1_Click);
            // 프로젝트저장ToolStripMenuItem
            this.프로젝트저장ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.프로젝트저장ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.프로젝트저장ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("프로젝트저장ToolStripMenuItem.Image")));
            this.프로젝트저장ToolStripMenuItem.Name = "프로젝트저장ToolStripMenuItem";
            this.프로젝트저장ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.프로젝트저장ToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.프로젝트저장ToolStripMenuItem.Text = "프로젝트 저장(&S)";
            this.프로젝트저장ToolStripMenuItem.Click += new System.EventHandler(this.프로젝트저장ToolStripMenuItem_Click);
            // 다른이름으로저장ToolStripMenuItem
            this.다른이름으로저장ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.다른이름으로저장ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.다른이름으로저장ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("다른이름으로저장ToolStripMenuItem.Image")));
            this.다른이름으로저장ToolStripMenuItem.Name = "다른이름으로저장ToolStripMenuItem";
            this.다른이름으로저장ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
            | System.Windows.Forms.Keys.S)));
            this.다른이름으로저장ToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.다른이름으로저장ToolStripMenuItem.Text = "다른이름으로 저장(&A)";
            this.다른이름으로저장ToolStripMenuItem.Click += new System.EventHandler(this.다른이름으로저장ToolStripMenuItem_Click);
            // 프린트ToolStripMenuItem
            this.프린트ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.프린트ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.프린트ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("프린트ToolStripMenuItem.Image")));
            this.프린트ToolStripMenuItem.Name = "프린트ToolStripMenuItem";
            this.프린트ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.프린트ToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.프린트ToolStripMenuItem.Text = "인쇄(&P)";
            this.프린트ToolStripMenuItem.Click += new System.EventHandler(this.프린트ToolStripMenuItem_Click);
            // 프린터설정ToolStripMenuItem
            this.프린터설정ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.프린터설정ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.프린터설정ToolStripMenuItem.Name = "프린터설정ToolStripMenuItem";
            this.프린터설정ToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.프린터설정ToolStripMenuItem.Text = "페이지설정(&U)";
            this.프린터설정ToolStripMenuItem.Click += new System.EventHandler(this.프린터설정ToolStripMenuItem_Click);
            // 인쇄미리보기ToolStripMenuItem
            this.인쇄미리보기ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.인쇄미리보기ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.인쇄미리보기ToolStripMenuItem.Name = "인쇄미리보기ToolStripMenuItem";
            this.인쇄미리보기ToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.인쇄미리보기ToolStripMenuItem.Text = "인쇄 미리 보기(&V)";
            this.인쇄미리보기ToolStripMenuItem.Click += new System.EventHandler(this.인쇄미리보기ToolStripMenuItem_Click);
            // 편집ToolStripMenuItem
            this.편집ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.실행취소ToolStripMenuItem,
            this.재실행ToolStripMenuItem,
            this.잘라내기ToolStripMenuItem,
            this.복사CToolStripMenuItem,
            this.붙여넣기ToolStripMenuItem,
            this.삭제DToolStripMenuItem,
            this.라인삭제ToolStripMenuItem,
            this.라인삽입ToolStripMenuItem,
            this.셀삽입IToolStripMenuItem,
            this.셀삭제ToolStripMenuItem});
            this.편집ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.편집ToolStripMenuItem.Name = "편집ToolStripMenuItem";
            this.편집ToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.편집ToolStripMenuItem.Text = "편집(&E)";
            // 실행취소ToolStripMenuItem
            this.실행취소ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.실행취소ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.실행취소ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("실행취소ToolStripMenuItem.Image")));
            this.실행취소ToolStripMenuItem.Name = "실행취소ToolStripMenuItem";
            this.실행취소ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
            this.실행취소ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.실행취소ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.실행취소ToolStripMenuItem.Text = "실행 취소(&U)";
            this.실행취소ToolStripMenuItem.Click += new System.EventHandler(this.실행취소ToolStripMenuItem_Click);
            // 재실행ToolStripMenuItem
            this.재실행ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.재실행ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.재실행ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("재실행ToolStripMenuItem.Image")));
            this.재실행ToolStripMenuItem.Name = "재실행ToolStripMenuItem";
            this.재실행ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.재실행ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.재실행ToolStripMenuItem.Text = "재 실행(&R)";
            this.재실행ToolStripMenuItem.Click += new System.EventHandler(this.재실행ToolStripMenuItem_Click);
            // 잘라내기ToolStripMenuItem
            this.잘라내기ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.잘라내기ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.잘라내기ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("잘라내기ToolStripMenuItem.Image")));
            this.잘라내기ToolStripMenuItem.Name = "잘라내기ToolStripMenuItem";
            this.잘라내기ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.잘라내기ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.잘라내기ToolStripMenuItem.Text = "잘라내기(&X)";
            this.잘라내기ToolStripMenuItem.Click += new System.EventHandler(this.잘라내기ToolStripMenuItem_Click);
            // 복사CToolStripMenuItem
            this.복사CToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.복사CToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.복사CToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("복사CToolStripMenuItem.Image")));
            this.복사CToolStripMenuItem.Name = "복사CToolStripMenuItem";
            this.복사CToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.복사CToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.복사CToolStripMenuItem.Text = "복사(&C)";
            this.복사CToolStripMenuItem.Click += new System.EventHandler(this.복사CToolStripMenuItem_Click);
            // 붙여넣기ToolStripMenuItem
            this.붙여넣기ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.붙여넣기ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.붙여넣기ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("붙여넣기ToolStripMenuItem.Image")));
            this.붙여넣기ToolStripMenuItem.Name = "붙여넣기ToolStripMenuItem";
            this.붙여넣기ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.붙여넣기ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.붙여넣기ToolStripMenuItem.Text = "붙여넣기(&P)";
            this.붙여넣기ToolStripMenuItem.Click += new System.EventHandler(this.붙여넣기ToolStripMenuItem_Click);
            // 삭제DToolStripMenuItem
            this.삭제DToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.삭제DToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.삭제DToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("삭제DToolStripMenuItem.Image")));
            this.삭제DToolStripMenuItem.Name = "삭제DToolStripMenuItem";
            this.삭제DToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.삭제DToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.삭제DToolStripMenuItem.Text = "삭제(&D)";
            this.삭제DToolStripMenuItem.Click += new System.EventHandler(this.삭제DToolStripMenuItem_Click);
            // 라인삭제ToolStripMenuItem
            this.라인삭제ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.라인삭제ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.라인삭제ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("라인삭제ToolStripMenuItem.Image")));
            this.라인삭제ToolStripMenuItem.Name = "라인삭제ToolStripMenuItem";
            this.라인삭제ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.라인삭제ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.라인삭제ToolStripMenuItem.Text = "라인삭제(&K)";
            this.라인삭제ToolStripMenuItem.Click += new System.EventHandler(this.라인삭제ToolStripMenuItem_Click);
            // 라인삽입ToolStripMenuItem
            this.라인삽입ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.라인삽입ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.라인삽입ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("라인삽입ToolStripMenuItem.Image")));
            this.라인삽입ToolStripMenuItem.Name = "라인삽입ToolStripMenuItem";
            this.라인삽입ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.라인삽입ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.라인삽입ToolStripMenuItem.Text = "라인삽입(&L)";
            this.라인삽입ToolStripMenuItem.Click += new System.EventHandler(this.라인삽입ToolStripMenuItem_Click);
            // 셀삽입IToolStripMenuItem
            this.셀삽입IToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.셀삽입IToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.셀삽입IToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("셀삽입IToolStripMenuItem.Image")));
            this.셀삽입IToolStripMenuItem.Name = "셀삽입IToolStripMenuItem";
            this.셀삽입IToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert)));
            this.셀삽입IToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.셀삽입IToolStripMenuItem.Text = "셀 삽입(&I)";
            this.셀삽입IToolStripMenuItem.Click += new System.EventHandler(this.셀삽입IToolStripMenuItem_Click);
            // 셀삭제ToolStripMenuItem
            this.셀삭제ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.셀삭제ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.셀삭제ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("셀삭제ToolStripMenuItem.Image")));
            this.셀삭제ToolStripMenuItem.Name = "셀삭제ToolStripMenuItem";
            this.셀삭제ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.셀삭제ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.셀삭제ToolStripMenuItem.Text = "셀 삭제(&Z)";
            this.셀삭제ToolStripMenuItem.Click += new System.EventHandler(this.셀삭제ToolStripMenuItem_Click);
            // 검색ToolStripMenuItem
            this.검색ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.문자열검색ToolStripMenuItem});
            this.검색ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.검색ToolStripMenuItem.Name = "검색ToolStripMenuItem";
            this.검색ToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.검색ToolStripMenuItem.Text = "검색(&F)";
            // 문자열검색ToolStripMenuItem
            this.문자열검색ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.문자열검색ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.문자열검색ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("문자열검색ToolStripMenuItem.Image")));
            this.문자열검색ToolStripMenuItem.Name = "문자열검색ToolStripMenuItem";
            this.문자열검색ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.문자열검색ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.문자열검색ToolStripMenuItem.Text = "문자열 검색(&F)";
            this.문자열검색ToolStripMenuItem.Click += new System.EventHandler(this.문자열검색ToolStripMenuItem_Click);
            // 실행RToolStripMenuItem
            this.실행RToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.실행RToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DownLoad_Tool,
            this.펌웨어다운로드ToolStripMenuItem,
            this.펌웨어버전ToolStrip,
            this.모니터링ToolStripMenuItem,
            this.Use_Data_Menu,
            this.DataTable_Menu,
            this.메모리용량ToolStripMenuItem});
            this.실행RToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.실행RToolStripMenuItem.Name = "실행RToolStripMenuItem";
            this.실행RToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.실행RToolStripMenuItem.Text = "실행(&R)";
            // DownLoad_Tool
            this.DownLoad_Tool.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.DownLoad_Tool.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DownLoad_Tool.Image = ((System.Drawing.Image)(resources.GetObject("DownLoad_Tool.Image")));
            this.DownLoad_Tool.Name = "DownLoad_Tool";
            this.DownLoad_Tool.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.DownLoad_Tool.Size = new System.Drawing.Size(190, 22);
            this.DownLoad_Tool.Text = "다운로드(&D)";
            this.DownLoad_Tool.Click += new System.EventHandler(this.다운로드ToolStripMenuItem_Click);
            // 펌웨어다운로드ToolStripMenuItem
            this.펌웨어다운로드ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.펌웨어다운로드ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.펌웨어다운로드ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("펌웨어다운로드ToolStripMenuItem.Image")));
            this.펌웨어다운로드ToolStripMenuItem.Name = "펌웨어다운로드ToolStripMenuItem";
            this.펌웨어다운로드ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.펌웨어다운로드ToolStripMenuItem.Text = "펌웨어 다운로드";
            this.펌웨어다운로드ToolStripMenuItem.Click += new System.EventHandler(this.펌웨어다운로드ToolStripMenuItem_Click);
            // 펌웨어버전ToolStrip
            this.펌웨어버전ToolStrip.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.펌웨어버전ToolStrip.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.펌웨어버전ToolStrip.Name = "펌웨어버전ToolStrip";
            this.펌웨어버전ToolStrip.Size = new System.Drawing.Size(190, 22);
            this.펌웨어버전ToolStrip.Text = "펌웨어 버젼";
            this.펌웨어버전ToolStrip.Click += new System.EventHandler(this.펌웨어버전ToolStrip_Click);
            // 모니터링ToolStripMenuItem
            this.모니터링ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.모니터링ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.모니터링ToolStripMenuItem.Name = "모니터링ToolStripMenuItem";
            this.모니터링ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.모니터링ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.모니터링ToolStripMenuItem.Text = "모니터링(&M)";
            this.모니터링ToolStripMenuItem.Click += new System.EventHandler(this.모니터링ToolStripMenuItem_Click);
            // Use_Data_Menu
            this.Use_Data_Menu.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Use_Data_Menu.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Use_Data_Menu.Image = ((System.Drawing.Image)(resources.GetObject("Use_Data_Menu.Image")));
            this.Use_Data_Menu.Name = "Use_Data_Menu";
            this.Use_Data_Menu.Size = new System.Drawing.Size(190, 22);
            this.Use_Data_Menu.Text = "사용한 데이터";
            this.Use_Data_Menu.Click += new System.EventHandler(this.Use_Data_Menu_Click);
            // DataTable_Menu
            this.DataTable_Menu.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.DataTable_Menu.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DataTable_Menu.Name = "DataTable_Menu";
            this.DataTable_Menu.Size = new System.Drawing.Size(190, 22);
            this.DataTable_Menu.Text = "데이터 테이블";
            this.DataTable_Menu.Click += new System.EventHandler(this.DataTable_Menu_Click);
            // 메모리용량ToolStripMenuItem
            this.메모리용량ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.메모리용량ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.메모리용량ToolStripMenuItem.Name = "메모리용량ToolStripMenuItem";
            this.메모리용량ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.메모리용량ToolStripMenuItem.Text = "프로그램 메모리 용량";
            this.메모리용량ToolStripMenuItem.Click += new System.EventHandler(this.메모리용량ToolStripMenuItem_Click);
            // 설정SToolStripMenuItem
            this.설정SToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.설정SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.다운로드포트PToolStripMenuItem,
            this.lanuageToolStripMenuItem,
            this.Menu_Option,
            this.데이터메모리ToolStripMenuItem1,
            this.RamClear_StripMenu,
            this.심볼테이블ToolStripMenuItem,
            this.iOToolStripMenuItem});
            this.설정SToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.설정SToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.설정SToolStripMenuItem.Name = "설정SToolStripMenuItem";
            this.설정SToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.설정SToolStripMenuItem.Text = "설정(&S)";
            // 다운로드포트PToolStripMenuItem
            this.다운로드포트PToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.다운로드포트PToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.다운로드포트PToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.다운로드포트PToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("다운로드포트PToolStripMenuItem.Image")));
            this.다운로드포트PToolStripMenuItem.Name = "다운로드포트PToolStripMenuItem";
            this.다운로드포트PToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.다운로드포트PToolStripMenuItem.Text = "다운로드 포트(&P)";
            this.다운로드포트PToolStripMenuItem.Click += new System.EventHandler(this.다운로드포트PToolStripMenuItem_Click);
            // lanuageToolStripMenuItem
            this.lanuageToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lanuageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Korean_Click,
            this.English_Click});
            this.lanuageToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lanuageToolStripMenuItem.Name = "lanuageToolStripMenuItem";
            this.lanuageToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.lanuageToolStripMenuItem.Text = "Language(&L)";
            // Korean_Click
            this.Korean_Click.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Korean_Click.ForeColor = System.Drawing.Color.White;
            this.Korean_Click.Name = "Korean_Click";
            this.Korean_Click.Size = new System.Drawing.Size(112, 22);
            this.Korean_Click.Text = "Korean";
            this.Korean_Click.Click += new System.EventHandler(this.Korean_Click_Click);
            // English_Click
            this.English_Click.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.English_Click.ForeColor = System.Drawing.Color.White;
            this.English_Click.Name = "English_Click";
            this.English_Click.Size = new System.Drawing.Size(112, 22);
            this.English_Click.Text = "English";
            this.English_Click.Click += new System.EventHandler(this.English_Click_Click);
            // Menu_Option
            this.Menu_Option.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Menu_Option.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Menu_Option.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Option.Image")));
            this.Menu_Option.Name = "Menu_Option";
            this.Menu_Option.Size = new System.Drawing.Size(190, 22);
            this.Menu_Option.Text = "옵션(&O)";
            this.Menu_Option.Click += new System.EventHandler(this.Menu_Option_Click);
            // 데이터메모리ToolStripMenuItem1
            this.데이터메모리ToolStripMenuItem1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.데이터메모리ToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.데이터메모리ToolStripMenuItem1.Name = "데이터메모리ToolStripMenuItem1";
            this.데이터메모리ToolStripMenuItem1.Size = new System.Drawing.Size(190, 22);
            this.데이터메모리ToolStripMenuItem1.Text = "데이터 메모리";
            this.데이터메모리ToolStripMenuItem1.Click += new System.EventHandler(this.데이터메모리ToolStripMenuItem1_Click);
            // RamClear_StripMenu
            this.RamClear_StripMenu.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.RamClear_StripMenu.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.RamClear_StripMenu.Name = "RamClear_StripMenu";
            this.RamClear_StripMenu.Size = new System.Drawing.Size(190, 22);
            this.RamClear_StripMenu.Text = "데이터 메모리 초기화";
            this.RamClear_StripMenu.Visible = false;
            this.RamClear_StripMenu.Click += new System.EventHandler(this.RamClear_StripMenu_Click);
            // 심볼테이블ToolStripMenuItem
            this.심볼테이블ToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.심볼테이블ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.심볼테이블ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("심볼테이블ToolStripMenuItem.Image")));
            this.심볼테이블ToolStripMenuItem.Name = "심볼테이블ToolStripMenuItem";
            this.심볼테이블ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.심볼테이블ToolStripMenuItem.Text = "심볼";
            this.심볼테이블ToolStripMenuItem.Click += new System.EventHandler(this.심볼테이블ToolStripMenuItem_Click);
            // iOToolStripMenuItem
            this.iOToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.iOToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.iOToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("iOToolStripMenuItem.Image")));
            this.iOToolStripMenuItem.Name = "iOToolStripMenuItem";
            this.iOToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.iOToolStripMenuItem.Text = "디바이스";
            this.iOToolStripMenuItem.Click += new System.EventHandler(this.iOToolStripMenuItem_Click);
            // 도움말HToolStripMenuItem
            this.도움말HToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.도움말HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.telvaRia정보AToolStripMenuItem,
            this.HomepageToolStripMenuItem,
            this.Manual1ToolStripMenuItem,
            this.하드웨어사용설명서ToolStripMenuItem});
            this.도움말HToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.도움말HToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.도움말HToolStripMenuItem.Name = "도움말HToolStripMenuItem";
            this.도움말HToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.도움말HToolStripMenuItem.Text = "도움말(&H)";
            // telvaRia정보AToolStripMenuItem
            this.telvaRia정보AToolStripMenuItem.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.telvaRia정보AToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.telvaRia정보AToolStripMenuItem.Name = "telvaRia정보AToolStripMenuItem";
            this.telvaRia정보AToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.telvaRia정보AToolStripMenuItem.Text = "TELVARIA 정보(&A)";
            this.telvaRia정보AToolStripMenuItem.Click += new System.EventHandler(this.telvaRia정보AToolStripMenuItem_Click);
            // HomepageToolStripMenuItem
            this.HomepageToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.HomepageToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.HomepageToolStripMenuItem.Name = "HomepageToolStripMenuItem";
            this.HomepageToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.HomepageToolStripMenuItem.Text = "SYVAREX 홈페이지";
            this.HomepageToolStripMenuItem.Click += new System.EventHandler(this.HomepageToolStripMenuItem_Click);
            // Manual1ToolStripMenuItem
            this.Manual1ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Manual1ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.Manual1ToolStripMenuItem.Name = "Manual1ToolStripMenuItem";
            this.Manual1ToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.Manual1ToolStripMenuItem.Text = "소프트웨어 사용설명서";
            this.Manual1ToolStripMenuItem.Click += new System.EventHandler(this.Manual1ToolStripMenuItem_Click);
            // 하드웨어사용설명서ToolStripMenuItem
            this.하드웨어사용설명서ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.하드웨어사용설명서ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.하드웨어사용설명서ToolStripMenuItem.Name = "하드웨어사용설명서ToolStripMenuItem";
            this.하드웨어사용설명서ToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.하드웨어사용설명서ToolStripMenuItem.Text = "하드웨어 사용설명서";
            this.하드웨어사용설명서ToolStripMenuItem.Click += new System.EventHandler(this.하드웨어사용설명서ToolStripMenuItem_Click);

            // toolStrip1
            this.toolStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.toolStrip1.AllowItemReorder = true;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(43, 41, 46);
            this.toolStrip1.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewFileBtn,
            this.OpenBtn,
            this.FileSaveBtn,
            this.FileSaveAsBtn,
            this.PrintBtn,
            this.toolStripSeparator4,
            this.LineDeleteBtn,
            this.LineInsertBtn,
            this.toolStripSeparator5,
            this.TextSearchBtn,
            this.toolStripSeparator6,
            this.UsdDataBtn,
            this.DeviceSelBtn,
            this.SymbolBtn,
            this.SetupBtn,
            this.DownBtn,
            this.ComPortBtn,
            this.toolStripSeparator1,
            this.F2_Btn,
            this.F3_Btn,
            this.F5_Btn,
            this.F6_Btn,
            this.SetBtn,
            this.ResetBtn,
            this.F9_Btn,
            this.F10_Btn,
            this.F11_Btn,
            this.F12_Btn,
            this.toolStripSeparator2,
            this.Monitoring_Btn});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 64);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(1790, 46);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // NewFileBtn
            this.NewFileBtn.ForeColor = System.Drawing.Color.White;
            this.NewFileBtn.Image = global::TelvaRia.Properties.Resources.새파일;
            this.NewFileBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewFileBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.NewFileBtn.Name = "NewFileBtn";
            this.NewFileBtn.Size = new System.Drawing.Size(47, 43);
            this.NewFileBtn.Text = "새파일";
            this.NewFileBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.NewFileBtn.Click += new System.EventHandler(this.toolStripButton1_Click);
            // OpenBtn
            this.OpenBtn.ForeColor = System.Drawing.Color.White;
            this.OpenBtn.Image = global::TelvaRia.Properties.Resources.열기;
            this.OpenBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.OpenBtn.Name = "OpenBtn";
            this.OpenBtn.Size = new System.Drawing.Size(35, 43);
            this.OpenBtn.Text = "열기";
            this.OpenBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.OpenBtn.Click += new System.EventHandler(this.toolStripButton2_Click);
            // FileSaveBtn
            this.FileSaveBtn.ForeColor = System.Drawing.Color.White;
            this.FileSaveBtn.Image = global::TelvaRia.Properties.Resources.저장;
            this.FileSaveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FileSaveBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.FileSaveBtn.Name = "FileSaveBtn";
            this.FileSaveBtn.Size = new System.Drawing.Size(35, 43);
            this.FileSaveBtn.Text = "저장";
            this.FileSaveBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.FileSaveBtn.Click += new System.EventHandler(this.toolStripButton3_Click);
            // FileSaveAsBtn
            this.FileSaveAsBtn.ForeColor = System.Drawing.Color.White;
            this.FileSaveAsBtn.Image = global::TelvaRia.Properties.Resources.다른이르으로저장;
            this.FileSaveAsBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FileSaveAsBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.FileSaveAsBtn.Name = "FileSaveAsBtn";
            this.FileSaveAsBtn.Size = new System.Drawing.Size(115, 43);
            this.FileSaveAsBtn.Text = "다른 이름으로 저장";
            this.FileSaveAsBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.FileSaveAsBtn.Click += new System.EventHandler(this.FileSaveAs_Click);
            // PrintBtn
            this.PrintBtn.ForeColor = System.Drawing.Color.White;
            this.PrintBtn.Image = global::TelvaRia.Properties.Resources.인쇄;
            this.PrintBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.Size = new System.Drawing.Size(35, 43);
            this.PrintBtn.Text = "인쇄";
            this.PrintBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
            // toolStripSeparator4
            this.toolStripSeparator4.ForeColor = System.Drawing.Color.White;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 46);
            // LineDeleteBtn
            this.LineDeleteBtn.ForeColor = System.Drawing.Color.White;
            this.LineDeleteBtn.Image = global::TelvaRia.Properties.Resources.라인삭제;
            this.LineDeleteBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LineDeleteBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.LineDeleteBtn.Name = "LineDeleteBtn";
            this.LineDeleteBtn.Size = new System.Drawing.Size(59, 43);
            this.LineDeleteBtn.Text = "라인삭제";
            this.LineDeleteBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.LineDeleteBtn.Click += new System.EventHandler(this.LineDeleteBtn_Click);
            // LineInsertBtn
            this.LineInsertBtn.ForeColor = System.Drawing.Color.White;
            this.LineInsertBtn.Image = global::TelvaRia.Properties.Resources.라인추가;
            this.LineInsertBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LineInsertBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.LineInsertBtn.Name = "LineInsertBtn";
            this.LineInsertBtn.Size = new System.Drawing.Size(59, 43);
            this.LineInsertBtn.Text = "라인삽입";
            this.LineInsertBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.LineInsertBtn.Click += new System.EventHandler(this.LineInsertBtn_Click);
            // toolStripSeparator5
            this.toolStripSeparator5.ForeColor = System.Drawing.Color.White;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 46);
            // TextSearchBtn
            this.TextSearchBtn.ForeColor = System.Drawing.Color.White;
            this.TextSearchBtn.Image = global::TelvaRia.Properties.Resources.문자열검색;
            this.TextSearchBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TextSearchBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.TextSearchBtn.Name = "TextSearchBtn";
            this.TextSearchBtn.Size = new System.Drawing.Size(75, 43);
            this.TextSearchBtn.Text = "문자열 검색";
            this.TextSearchBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TextSearchBtn.Click += new System.EventHandler(this.TextSearchBtn_Click);
            // toolStripSeparator6
            this.toolStripSeparator6.ForeColor = System.Drawing.Color.White;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 46);
            // UsdDataBtn
            this.UsdDataBtn.ForeColor = System.Drawing.Color.White;
            this.UsdDataBtn.Image = global::TelvaRia.Properties.Resources.사용한데이터;
            this.UsdDataBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UsdDataBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.UsdDataBtn.Name = "UsdDataBtn";
            this.UsdDataBtn.Size = new System.Drawing.Size(87, 43);
            this.UsdDataBtn.Text = "사용한 데이터";
            this.UsdDataBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.UsdDataBtn.Click += new System.EventHandler(this.UseDataBtn_Click);
            // DeviceSelBtn
            this.DeviceSelBtn.ForeColor = System.Drawing.Color.White;
            this.DeviceSelBtn.Image = global::TelvaRia.Properties.Resources.디바이스;
            this.DeviceSelBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeviceSelBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.DeviceSelBtn.Name = "DeviceSelBtn";
            this.DeviceSelBtn.Size = new System.Drawing.Size(59, 43);
            this.DeviceSelBtn.Text = "디바이스";
            this.DeviceSelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DeviceSelBtn.Click += new System.EventHandler(this.DeviceSelBtn_Click);
            // SymbolBtn
            this.SymbolBtn.ForeColor = System.Drawing.Color.White;
            this.SymbolBtn.Image = global::TelvaRia.Properties.Resources.심볼;
            this.SymbolBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SymbolBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.SymbolBtn.Name = "SymbolBtn";
            this.SymbolBtn.Size = new System.Drawing.Size(35, 43);
            this.SymbolBtn.Text = "심볼";
            this.SymbolBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SymbolBtn.Click += new System.EventHandler(this.SymbolBtn_Click);
            // SetupBtn
            this.SetupBtn.ForeColor = System.Drawing.Color.White;
            this.SetupBtn.Image = global::TelvaRia.Properties.Resources.옵션;
            this.SetupBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetupBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.SetupBtn.Name = "SetupBtn";
            this.SetupBtn.Size = new System.Drawing.Size(35, 43);
            this.SetupBtn.Text = "옵션";
            this.SetupBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SetupBtn.Click += new System.EventHandler(this.SetupBtn_Click);
            // DownBtn
            this.DownBtn.ForeColor = System.Drawing.Color.White;
            this.DownBtn.Image = global::TelvaRia.Properties.Resources.다운로드;
            this.DownBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DownBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.DownBtn.Name = "DownBtn";
            this.DownBtn.Size = new System.Drawing.Size(59, 43);
            this.DownBtn.Text = "다운로드";
            this.DownBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DownBtn.Click += new System.EventHandler(this.DownBtn_Click);
            // ComPortBtn
            this.ComPortBtn.ForeColor = System.Drawing.Color.White;
            this.ComPortBtn.Image = global::TelvaRia.Properties.Resources.통신포트;
            this.ComPortBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ComPortBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.ComPortBtn.Name = "ComPortBtn";
            this.ComPortBtn.Size = new System.Drawing.Size(59, 43);
            this.ComPortBtn.Text = "통신포트";
            this.ComPortBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ComPortBtn.Click += new System.EventHandler(this.ComPortBtn_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 46);
            // F2_Btn
            this.F2_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F2_Btn.ForeColor = System.Drawing.Color.White;
            this.F2_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F2_Btn.Image")));
            this.F2_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F2_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F2_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F2_Btn.Name = "F2_Btn";
            this.F2_Btn.Size = new System.Drawing.Size(23, 43);
            this.F2_Btn.Text = "F2";
            this.F2_Btn.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.F2_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F2_Btn.ToolTipText = "평상시 열린 접점(N.O / A접점)";
            this.F2_Btn.Click += new System.EventHandler(this.F2_Btn_Click);
            // F3_Btn
            this.F3_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F3_Btn.ForeColor = System.Drawing.Color.White;
            this.F3_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F3_Btn.Image")));
            this.F3_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F3_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F3_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F3_Btn.Name = "F3_Btn";
            this.F3_Btn.Size = new System.Drawing.Size(23, 43);
            this.F3_Btn.Text = "F3";
            this.F3_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F3_Btn.ToolTipText = "평상시 닫힌 접점(N.C / B접점)";
            this.F3_Btn.Click += new System.EventHandler(this.F3_Btn_Click);
            // F5_Btn
            this.F5_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F5_Btn.ForeColor = System.Drawing.Color.White;
            this.F5_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F5_Btn.Image")));
            this.F5_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F5_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F5_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F5_Btn.Name = "F5_Btn";
            this.F5_Btn.Size = new System.Drawing.Size(23, 43);
            this.F5_Btn.Text = "F5";
            this.F5_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F5_Btn.ToolTipText = "가로선 연장";
            this.F5_Btn.Click += new System.EventHandler(this.F5_Btn_Click);
            // F6_Btn
            this.F6_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F6_Btn.ForeColor = System.Drawing.Color.White;
            this.F6_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F6_Btn.Image")));
            this.F6_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F6_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F6_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F6_Btn.Name = "F6_Btn";
            this.F6_Btn.Size = new System.Drawing.Size(23, 43);
            this.F6_Btn.Text = "F6";
            this.F6_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F6_Btn.ToolTipText = "세로선 연장";
            this.F6_Btn.Click += new System.EventHandler(this.F6_Btn_Click);
            // SetBtn
            this.SetBtn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SetBtn.ForeColor = System.Drawing.Color.White;
            this.SetBtn.Image = ((System.Drawing.Image)(resources.GetObject("SetBtn.Image")));
            this.SetBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SetBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.SetBtn.Name = "SetBtn";
            this.SetBtn.Size = new System.Drawing.Size(23, 43);
            this.SetBtn.Text = "F7";
            this.SetBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SetBtn.ToolTipText = "출력On유지 설정코일";
            this.SetBtn.Click += new System.EventHandler(this.SetBtn_Click);
            // ResetBtn
            this.ResetBtn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ResetBtn.ForeColor = System.Drawing.Color.White;
            this.ResetBtn.Image = ((System.Drawing.Image)(resources.GetObject("ResetBtn.Image")));
            this.ResetBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ResetBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ResetBtn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.ResetBtn.Name = "ResetBtn";
            this.ResetBtn.Size = new System.Drawing.Size(23, 43);
            this.ResetBtn.Text = "F8";
            this.ResetBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ResetBtn.ToolTipText = "출력On유지 해제코일";
            this.ResetBtn.Click += new System.EventHandler(this.ResetBtn_Click);
            // F9_Btn
            this.F9_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F9_Btn.ForeColor = System.Drawing.Color.White;
            this.F9_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F9_Btn.Image")));
            this.F9_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F9_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F9_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F9_Btn.Name = "F9_Btn";
            this.F9_Btn.Size = new System.Drawing.Size(23, 43);
            this.F9_Btn.Text = "F9";
            this.F9_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F9_Btn.ToolTipText = "출력코일";
            this.F9_Btn.Click += new System.EventHandler(this.F9_Btn_Click);
            // F10_Btn
            this.F10_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F10_Btn.ForeColor = System.Drawing.Color.White;
            this.F10_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F10_Btn.Image")));
            this.F10_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F10_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F10_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F10_Btn.Name = "F10_Btn";
            this.F10_Btn.Size = new System.Drawing.Size(28, 43);
            this.F10_Btn.Text = "F10";
            this.F10_Btn.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.F10_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F10_Btn.ToolTipText = "반전 접점";
            this.F10_Btn.Click += new System.EventHandler(this.F10_Btn_Click);
            // F11_Btn
            this.F11_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F11_Btn.ForeColor = System.Drawing.Color.White;
            this.F11_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F11_Btn.Image")));
            this.F11_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F11_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F11_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.F11_Btn.Name = "F11_Btn";
            this.F11_Btn.Size = new System.Drawing.Size(28, 43);
            this.F11_Btn.Text = "F11";
            this.F11_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F11_Btn.ToolTipText = "상승펄스 검출접점";
            this.F11_Btn.Click += new System.EventHandler(this.F11_Btn_Click);
            // F12_Btn
            this.F12_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.F12_Btn.ForeColor = System.Drawing.Color.White;
            this.F12_Btn.Image = ((System.Drawing.Image)(resources.GetObject("F12_Btn.Image")));
            this.F12_Btn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.F12_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.F12_Btn.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.F12_Btn.Name = "F12_Btn";
            this.F12_Btn.Size = new System.Drawing.Size(28, 43);
            this.F12_Btn.Text = "F12";
            this.F12_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.F12_Btn.ToolTipText = "하강펄스 검출접점";
            this.F12_Btn.Click += new System.EventHandler(this.F12_Btn_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 46);
            // Monitoring_Btn
            this.Monitoring_Btn.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Monitoring_Btn.ForeColor = System.Drawing.Color.White;
            this.Monitoring_Btn.Image = global::TelvaRia.Properties.Resources.모니터링off;
            this.Monitoring_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Monitoring_Btn.Name = "Monitoring_Btn";
            this.Monitoring_Btn.Size = new System.Drawing.Size(47, 43);
            this.Monitoring_Btn.Text = "Ctrl+M";
            this.Monitoring_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Monitoring_Btn.Click += new System.EventHandler(this.Monitoring_Btn_Click);
            // statusStrip1
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.statusStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.statusStrip1.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PB,
            this.DnText,
            this.filename});
            this.statusStrip1.Location = new System.Drawing.Point(0, 576);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1790, 26);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // PB
            this.PB.AutoSize = false;
            this.PB.Margin = new System.Windows.Forms.Padding(1, 3, 10, 3);
            this.PB.Name = "PB";
            this.PB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PB.RightToLeftLayout = true;
            this.PB.Size = new System.Drawing.Size(300, 20);
            this.PB.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.PB.Visible = false;
            // DnText
            this.DnText.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.DnText.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.DnText.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.DnText.ForeColor = System.Drawing.Color.White;
            this.DnText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DnText.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
            this.DnText.Name = "DnText";
            this.DnText.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.DnText.Size = new System.Drawing.Size(81, 21);
            this.DnText.Text = "None";
            // filename
            this.filename.ForeColor = System.Drawing.Color.White;
            this.filename.Name = "filename";
            this.filename.Size = new System.Drawing.Size(0, 21);
            // Form1
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1800, 602);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DisplayHeader = false;
            this.Font = new System.Drawing.Font("NanumGothic", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(0, 40, 10, 0);
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Style = MetroFramework.MetroColorStyle.Black;
            this.Text = "TELVARIA";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.TransparencyKey = System.Drawing.Color.SkyBlue;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
