/*
 * Implements the settings dialog that edits the grid size, grid and toolbox colors, input text box
 * colors and the grid and header fonts of the owning Form1, with a live preview drawn directly
 * onto the form. The caller fills the public Main_* fields, mostly through the Set_ properties,
 * before showing the dialog. Load then fills the font combo boxes, and Shown builds the tree,
 * number boxes and color buttons from those values. Picking a tree node hides every editor, shows
 * the ones for that node, and sets the page number that Paint uses to choose its sample drawing.
 * Apply copies the edited values onto Form1. OK applies and closes, while Cancel or Escape closes
 * without applying.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ColorButton;



namespace TelvaRia
{
    /// <summary>
    /// Borderless, top-most dialog: every editing control is placed on the right half at x 210, and
    /// the tree sits on the left half.
    /// </summary>
    public class Setting:Form              // 프로그램 전체에서 사용되는 설정 클래스
    {
        #region 필드변수
		/// <summary>
		/// Owning main form, passed to the constructor. It supplies Grid_Font, Header_Font,
		/// Grid_x_Max and ToolName, and Apply writes every accepted value back onto it.
		/// </summary>
		private Form1 Main;
        /// <summary>
        /// Each setting has a write-only Set_ property and a read-only Get_ property over the same
        /// public Main_* field, with no checks on either. Values must be written before the form is
        /// shown, because Setting_Shown copies them into the controls only once.
        /// </summary>
        public int Set_Grid_Width { set { Main_Grid_Width = value; } }
        public int Get_Grid_Width { get { return Main_Grid_Width; } }
        public int Set_Grid_Default_Height{ set{Main_Grid_Default_Height = value;}}
        public int Get_Grid_Default_Height { get { return Main_Grid_Default_Height; } }
        public int Set_Grid_x_Count { set { Main_Grid_x_Count = value; } }
        public int Get_Grid_x_Count { get { return Main_Grid_x_Count; } }
        /// <summary>
        /// Color setters whose backing fields seed the color buttons in Setting_Shown; after that,
        /// the buttons hold the edited values rather than these fields.
        /// </summary>
        public Color Set_Grid_BackColor { set { Main_Grid_BackColor = value; } }
        public Color Set_Grid_LineColor { set { Main_Grid_LineColor = value; } }
        public Color Set_Grid_PointColor { set { Main_Grid_PointColor = value; } }
        public Color Set_GridSelectColor { set { Main_GridSelectColor = value; } }
        public Color Set_MT_Color { set { Main_MT_Color = value; } }
        public Color Set_Grid_TextColor { set { Main_Grid_TextColor = value; } }
        public Color Set_Grid_SymbolColor { set { Main_Grid_SymbolColor = value; } }
        public Color Set_Grid_HeaderTextColor { set { Main_Grid_HeaderTextColor = value; } }
        public Color Set_ToolBox_BackColor { set { Main_ToolBox_BackColor = value; } }
        public Color Set_ToolBox_FontColor { set { Main_ToolBox_FontColor = value; } }
        public Color Set_GridCursorColor { set { Main_GridCursorColor = value; } }
        /// <summary>
        /// Color getters return the Main_* fields, which Apply does not update, so they still give
        /// the values passed in, not the colors picked in the dialog.
        /// </summary>
        public Color Get_Grid_BackColor {get { return Main_Grid_BackColor;}}
        public Color Get_Grid_LineColor { get { return Main_Grid_LineColor; } }
       public Color Get_Grid_PointColor { get { return Main_Grid_PointColor; } }
       public Color Get_Grid_TextColor { get { return Main_Grid_TextColor; } }
       public Color Get_Grid_SymbolColor { get { return Main_Grid_SymbolColor; } }
       public Color Get_GridSelectColor { get { return Main_GridSelectColor; } }
       public Color Get_Grid_HeaderTextColor { get { return Main_Grid_HeaderTextColor; } }
       public Color Get_MT_Color { get { return Main_MT_Color; } }
       public Color Get_ToolBox_BackColor { get { return Main_ToolBox_BackColor; } }
       public Color Get_ToolBox_FontColor { get { return Main_ToolBox_FontColor; } }
       public Color Get_GridCursorColor { get { return Main_GridCursorColor; } }
        /// <summary>
        /// Font accessors; Load uses the font written here to preselect the combo box and then
        /// replaces the field with Form1's own font.
        /// </summary>
        public Font Set_Grid_Font { set { Main_Grid_Font = value; } }
        public Font Get_Grid_Font { get { return Main_Grid_Font; } }
        public Font Set_Header_Font { set { Main_Header_Font = value; } }
        public Font Get_Header_Font { get { return Main_Header_Font; } }
        /// <summary>
        /// Exposes the OK button so code outside this class can reach it, for example to attach
        /// handlers.
        /// </summary>
        public Button Get_Setting_Ok_Btn { get { return OK_Btn; } }
        /// <summary>
        /// Only the exact strings "Korean" and "English" change the tree captions in Setting_Shown;
        /// any other value keeps the captions assigned first.
        /// </summary>
        public string Set_Language { set { Main_Language = value; } }
        /// <summary>
        /// Brush built from the grid background color at the end of Setting_Shown.
        /// </summary>
        public SolidBrush GridBrush;
        /// <summary>
        /// Name1 and Name2 are the captions Paint draws above the first control row (y 35) and the
        /// second row (y 75); Tree_AfterSelect resets both on every selection.
        /// </summary>
        private string Name1;
        private string Name2;
        /// <summary>
        /// Preview page chosen by Tree_AfterSelect and read by Paint: 0 toolbox, 1 grid size
        /// (nothing drawn), 2 grid sample, 3 cursor, 4 selection, 5 monitoring, 6 header text, 7
        /// input text box. It starts at 1 so the preview paints from the constructor and Load touch
        /// none of the color buttons, which do not exist yet.
        /// </summary>
        private int IsPage=1;
        /// <summary>
        /// Font for the three size labels on the grid page.
        /// </summary>
        private Font fnt = new Font("휴먼모음T", 12, FontStyle.Regular);
        public int Main_Grid_Width;
        public int Main_Grid_Default_Height;
        public int Main_Grid_x_Count;
        public Color Main_Grid_BackColor;
        public Color Main_Grid_LineColor;
        public Color Main_Grid_PointColor;
        public Color Main_Grid_TextColor;
        public Color Main_Grid_SymbolColor;
        public Color Main_GridSelectColor;
        public Color Main_Grid_HeaderTextColor;
        public Color Main_MT_Color;
        public Color Main_ToolBox_BackColor;
        public Color Main_ToolBox_FontColor;
        public Color Main_GridCursorColor;
        /// <summary>
        /// Input text box colors have public fields but no Set_ property; callers assign the fields
        /// directly before showing the form.
        /// </summary>
        public Color InputTextBoxColor;
        public Color InputTextBoxFontColor;
        /// <summary>
        /// The number boxes and labels are created with the form so Setting_Shown only positions
        /// and fills them; Initial hides them and the Grid node shows them again.
        /// </summary>
        private NumericUpDown Grid_Width_UD = new NumericUpDown();
        private NumericUpDown Grid_Height_UD = new NumericUpDown();
        private NumericUpDown Grid_xCnt_UD = new NumericUpDown();
        private Label Label1 = new Label();
        private Label Label2 = new Label();
        private Label Label3 = new Label();
        private Label Label4 = new Label();
        public Font Main_Grid_Font;
        public Font Main_Header_Font;
        /// <summary>
        /// StringFormat shared by every Paint branch; each branch sets both alignments before
        /// drawing, so a value left by an earlier page never carries over.
        /// </summary>
        private StringFormat sf = new StringFormat();
        /// <summary>
        /// Combo boxes listing installed font families; Setting_Load fills and adds them, and only
        /// the Font tree nodes make them visible.
        /// </summary>
        private ComboBox Grid_Font_Combo = new ComboBox();
        private ComboBox Header_Font_Combo = new ComboBox();
        private Bitmap Preview= new Bitmap(200,200);
        private ColorDialog Color_Dialog;
        private Button Cancle_Btn;
        private TreeView Tree;
        private Button ApplyBtn;
        /// <summary>
        /// Color pickers from the ColorButton library. They are null until Setting_Shown creates
        /// them, so Initial and the pages that read them must not run before that.
        /// </summary>
        private ColorButton.ColorButton Grid_TextColor_Btn;
        private ColorButton.ColorButton Grid_LineColor_Btn;
        private ColorButton.ColorButton Grid_PointColor_Btn;
        private ColorButton.ColorButton Grid_BackColor_Btn;
        private ColorButton.ColorButton Monitoring_Color_Btn;
        private ColorButton.ColorButton GridSelectColor;
        private ColorButton.ColorButton Header_TextColor_Btn;
        private ColorButton.ColorButton ToolBox_BackColor_Btn;
        private ColorButton.ColorButton ToolBox_FontColor_Btn;
        private ColorButton.ColorButton Grid_SymbolColor_Btn;
        private ColorButton.ColorButton GridCursorColorBtn;
        private ColorButton.ColorButton   InputTextBoxColorBtn;
        private ColorButton.ColorButton InputTextBoxFontColorBtn;
        /// <summary>
        /// Set to 1 only when ApplyBtn_Click copies the values to Form1; OK_Btn_Click closes the
        /// form only in that case.
        /// </summary>
        private int Applyok=0;
        private Color BackColor;
        private string Main_Language;
        private Button OK_Btn;
        
        /// <summary>
        /// Designer component container, released in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #endregion
        #region 함수 (초기화)
        /// <summary>
        /// Order of startup: this constructor, then the Load handler hooked in InitializeComponent,
        /// then Setting_Shown. Paint here runs with page 1 and only clears the surface to black.
        /// </summary>
        public Setting(Form1 frm) // 생성자이며 설정을 자기 자신이 소유하므로 폼참조자보냄
        {
            InitializeComponent();
            this.Main = frm;
            this.Shown += new EventHandler(Setting_Shown);
            Paint();
       }
        /// <summary>
        /// Escape runs the same path as the Cancel button. The key is still handed to the base
        /// class afterwards, and Escape is the only key handled here.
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
        /// Runs after Setting_Load, so the font combo boxes are already filled. The Main_* values
        /// must be set by now because each control copies them here once.
        /// </summary>
        private void Setting_Shown(object sender,EventArgs e)
        {
            // The tree is built here rather than in InitializeComponent, and it is added after the
            // three buttons, so it lies above them in the Controls collection.
            Tree = new System.Windows.Forms.TreeView();                       //트리뷰 생성
            TreeNode grid_Tree = new TreeNode("Grid");                      // 그리드             
            TreeNode headderFName_Tree = new TreeNode("Header Font");                 // 헤더 글꼴
            TreeNode gridFName_Tree = new TreeNode("Grid Font");                 // 그리드 글꼴
            TreeNode font_Tree = new TreeNode("Font", new TreeNode[] { headderFName_Tree,gridFName_Tree });//폰트
            TreeNode Grid_BackColor = new TreeNode("Grid BackColor");            // 그리드 배경색
            TreeNode Grid_LineColor = new TreeNode("Grid LineColor");            // 그리드 테두리
            TreeNode Grid_PointColor = new TreeNode("Grid PointColor");          // 그리드 다이어그램
            TreeNode Grid_TextColor = new TreeNode("Grid TextColor");            // 그리드의 Index와 Symbol
            TreeNode Grid_MonitoringColor = new TreeNode("Monitoring Color");    // 모니터링 색상
            TreeNode Grid_DragColor = new TreeNode("Grid DragColor");            // 선택영역 색상
            TreeNode Grid_HeaderTextColor = new TreeNode("Grid HeaderTextColor");  // 헤더텍스트
            TreeNode Grid_CursorColor = new TreeNode("Grid GridCursorColor");    // 커서 색상
            TreeNode InputTextBoxColor = new TreeNode("InputTextBoxColor");    // 가로쪽 입력 텍스트 박스 
            TreeNode ToolBoxColor = new TreeNode("ToolBoxColor");
            // The Color branch has ten leaves. Symbol color has no node of its own; it is edited
            // on the Grid TextColor page next to the text color.
            TreeNode Color_Tree = new TreeNode("Color", 
                
                new TreeNode[] { Grid_BackColor, Grid_LineColor, Grid_PointColor, 
                Grid_TextColor, Grid_MonitoringColor,Grid_CursorColor,Grid_DragColor, Grid_HeaderTextColor ,InputTextBoxColor,ToolBoxColor}); // 색상
          
            // Node Name is what Tree_AfterSelect matches; Text is only the caption and is replaced
            // by the language block below. A caption can therefore change freely, but a Name
            // change must be made in Tree_AfterSelect as well.
            Tree.Name = "Tree";                                             // 트리뷰 이름
            grid_Tree.Name = "Grid";
            grid_Tree.Text = "Grid";
            headderFName_Tree.Name = "Header_Font";
            headderFName_Tree.Text = "Header Font";
            gridFName_Tree.Name = "Grid_Font";
            gridFName_Tree.Text = "Grid Font";
            font_Tree.Name = "Font_Tree";
            font_Tree.Text = "Font";
            Grid_BackColor.Name = "Grid_BackColor";                        // 그리드 배경색     
            Grid_BackColor.Text = "Grid BackColor";
            Grid_LineColor.Name = "Grid_LineColor";                        // 그리드 라인색
            Grid_LineColor.Text = "Grid LineColor";
            Grid_PointColor.Name = "Grid_PointColor";                      // 그리드 다이어그램
            Grid_PointColor.Text = "Grid PointColor";
            Grid_TextColor.Name = "Grid_TextColor";                        // 그리드의 Index와 Symbol
            Grid_TextColor.Text = "Grid TextColor";
            // This Name contains a space, unlike most others, and Tree_AfterSelect compares
            // against exactly "Monitoring Color".
            Grid_MonitoringColor.Name = "Monitoring Color";                // 모니터링 색상
            Grid_MonitoringColor.Text = "Monitoring Color";
            Grid_DragColor.Name = "Grid_DragColor";                        // 선택영역 색상
            Grid_DragColor.Text = "Grid DragColor";
            Grid_HeaderTextColor.Name = "Grid_HeaderTextColor";
            Grid_HeaderTextColor.Text = "Grid HeaderTextColor";
            // Name "GridCursorColor" differs from the Text given when the node was created;
            // matching uses this Name.
            Grid_CursorColor.Name = "GridCursorColor";
            Grid_CursorColor.Text="GridCursorColor";
            // "ToolBox Color" with a space is the string matched in Tree_AfterSelect for the
            // toolbox page.
            ToolBoxColor.Name = "ToolBox Color";
            ToolBoxColor.Text = "ToolBox Color";
            InputTextBoxColor.Name = "InputTextBoxColor";
            InputTextBoxColor.Text = "InputTextBoxColor";
            Color_Tree.Name = "Color_Tree";
            Color_Tree.Text = "Color";
        
            // Top-level order is Grid, Font, Color. Only Font and Color are expanded below, and
            // neither parent node has a page of its own.
            Tree.Nodes.AddRange(new TreeNode[] { grid_Tree, font_Tree, Color_Tree }); // 트리뷰 노드 초기화
            Tree.Location = new Point(10, 10);
            // Tree width is half the form width minus 30 and its height is the form height minus
            // 44. With the 422 by 250 size set in InitializeComponent and no border, this gives
            // 181 by 206 at (10,10), so the tree ends at x 191, left of the x 210 editors, and at
            // y 216, above the buttons at y 221.
            Tree.Size = new Size(this.Size.Width/2-30, this.Size.Height-44);
            Tree.TabIndex = 14;
            Tree.ForeColor = Color.White;
            Tree.BackColor = Color.Black;
            this.Controls.Add(Tree);
            font_Tree.Expand();
            Color_Tree.Expand();
            Tree.Focus();
            // Hooked after every node is added; from here on each selection change runs
            // Tree_AfterSelect.
            Tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
            //그리드 가로 크기 라벨
            Label1.Font = fnt;
            // The three labels and number boxes stack at x 210, 50 pixels apart (15, 65, 115 for
            // labels and 35, 85, 135 for boxes), which forms the grid page.
            Label1.Location = new Point(210, 15);
            Label1.Size = new System.Drawing.Size(150, 20);
            Label1.BackColor = Color.Black;
            Label1.Text = "그리드 가로 크기";
            this.Controls.Add(Label1);

            //그리드 너비 크기 설정
            Grid_Width_UD.Value = Main_Grid_Width;
            Grid_Width_UD.Location = new Point(210, 35);
            Grid_Width_UD.Size = new Size(110, 20);
            // No Minimum or Maximum is set on these number boxes, so the NumericUpDown default
            // range of 0 to 100 applies. The stored width, height and count copied into them must
            // fall in that range, or the Value assignment throws.
            this.Controls.Add(Grid_Width_UD);

            //그리드 세로 크기 라벨
            Label2.Font = fnt;
            Label2.Location = new Point(210, 65);
            Label2.Size = new System.Drawing.Size(150, 20);
            Label2.BackColor = Color.Black;
            Label2.Text = "그리드 세로 크기";
            this.Controls.Add(Label2);

            //그리드 높이 크기 설정
            Grid_Height_UD.Value = Main_Grid_Default_Height;
            Grid_Height_UD.Location = new Point(210, 85);
            Grid_Height_UD.Size = new Size(110, 20);
            this.Controls.Add(Grid_Height_UD);

            //그리드 가로 개수 라벨
            Label3.Font = fnt;
            Label3.Location = new Point(210, 115);
            Label3.Size = new System.Drawing.Size(150, 20);
            Label3.BackColor = Color.Black;
            Label3.Text = "그리드 가로 개수";
            this.Controls.Add(Label3);

            //그리드 개수 설정
            Grid_xCnt_UD.Value = Main_Grid_x_Count;
            Grid_xCnt_UD.Location = new Point(210, 135);
            Grid_xCnt_UD.Size = new System.Drawing.Size(110, 20);
            this.Controls.Add(Grid_xCnt_UD);

           
           #region 색상 설정항목을 위한 버튼 생성값 설정() 
           // 배경색상 설정 버튼의 세부사항을 설정합니다.
            Grid_BackColor_Btn = new ColorButton.ColorButton();
            // Every color button follows the same pattern: fixed captions for the picker,
            // Transparent as a starting color, then the stored value, then an event that repaints
            // the preview. All share the Name "buttonColor" and TabIndex 0 and are reached only
            // through their fields.
            this.Grid_BackColor_Btn.Automatic = "Automatic";
            this.Grid_BackColor_Btn.Color = System.Drawing.Color.Transparent;
            // Most color buttons share the spot (210,35) and overlap. Initial hides them all, and
            // Tree_AfterSelect shows only those for the chosen node.
            this.Grid_BackColor_Btn.Location = new System.Drawing.Point(210, 35);
            this.Grid_BackColor_Btn.MoreColors = "More Colors...";
            this.Grid_BackColor_Btn.Name = "buttonColor";
            this.Grid_BackColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.Grid_BackColor_Btn.TabIndex = 0;
            Grid_BackColor_Btn.Color = Main_Grid_BackColor;
            this.Controls.Add(Grid_BackColor_Btn);
            // Every color button uses this one handler, which only repaints, so a new color shows
            // in the preview immediately but reaches Form1 only on Apply.
            Grid_BackColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 테두리 색상 설정 버튼의 세부사항을 설정합니다..
            Grid_LineColor_Btn = new ColorButton.ColorButton();
            this.Grid_LineColor_Btn.Automatic = "Automatic";
            this.Grid_LineColor_Btn.Color = System.Drawing.Color.Transparent;
            this.Grid_LineColor_Btn.Location = new System.Drawing.Point(210, 35);
            this.Grid_LineColor_Btn.MoreColors = "More Colors...";
            this.Grid_LineColor_Btn.Name = "buttonColor";
            this.Grid_LineColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.Grid_LineColor_Btn.TabIndex = 0;
            Grid_LineColor_Btn.Color = Main_Grid_LineColor;
            this.Controls.Add(Grid_LineColor_Btn);
            Grid_LineColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 다이어그램 색상 설정 버튼의 세부사항을 설정합니다..
            Grid_PointColor_Btn = new ColorButton.ColorButton();
            this.Grid_PointColor_Btn.Automatic = "Automatic";
            this.Grid_PointColor_Btn.Color = System.Drawing.Color.Transparent;
            this.Grid_PointColor_Btn.Location = new System.Drawing.Point(210, 35);
            this.Grid_PointColor_Btn.MoreColors = "More Colors...";
            this.Grid_PointColor_Btn.Name = "buttonColor";
            this.Grid_PointColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.Grid_PointColor_Btn.TabIndex = 0;
            Grid_PointColor_Btn.Color = Main_Grid_PointColor;
            this.Controls.Add(Grid_PointColor_Btn);
            Grid_PointColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 텍스트 색상 설정 버튼의 세부사항을 설정합니다..
            Grid_TextColor_Btn = new ColorButton.ColorButton();
            this.Grid_TextColor_Btn.Automatic = "Automatic";
            this.Grid_TextColor_Btn.Color = System.Drawing.Color.Transparent;
            this.Grid_TextColor_Btn.Location = new System.Drawing.Point(210, 35);
            this.Grid_TextColor_Btn.MoreColors = "More Colors...";
            this.Grid_TextColor_Btn.Name = "buttonColor";
            this.Grid_TextColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.Grid_TextColor_Btn.TabIndex = 0;
            Grid_TextColor_Btn.Color = Main_Grid_TextColor;
            this.Controls.Add(Grid_TextColor_Btn);
            Grid_TextColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 심볼 색상 설정 버튼의 세부사항을 설정합니다..
            Grid_SymbolColor_Btn = new ColorButton.ColorButton();
            this.Grid_SymbolColor_Btn.Automatic = "Automatic";
            this.Grid_SymbolColor_Btn.Color = System.Drawing.Color.Transparent;
            // Symbol color goes in the second row at y 75, under text color, because the Grid
            // TextColor page shows both at once with captions Name1 and Name2.
            this.Grid_SymbolColor_Btn.Location = new System.Drawing.Point(210, 75);
            this.Grid_SymbolColor_Btn.MoreColors = "More Colors...";
            this.Grid_SymbolColor_Btn.Name = "buttonColor";
            this.Grid_SymbolColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.Grid_SymbolColor_Btn.TabIndex = 0;
            Grid_SymbolColor_Btn.Color = Main_Grid_SymbolColor;
            this.Controls.Add(Grid_SymbolColor_Btn);
            Grid_SymbolColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 모니터링 색상 설정버튼의 세부사항을 설정합니다.
            Monitoring_Color_Btn = new ColorButton.ColorButton();
            this.Monitoring_Color_Btn.Automatic = "Automatic";
            this.Monitoring_Color_Btn.Color = System.Drawing.Color.Transparent;
            this.Monitoring_Color_Btn.Location = new System.Drawing.Point(210, 35);
            this.Monitoring_Color_Btn.MoreColors = "More Colors...";
            this.Monitoring_Color_Btn.Name = "buttonColor";
            this.Monitoring_Color_Btn.Size = new System.Drawing.Size(200, 20);
            this.Monitoring_Color_Btn.TabIndex = 0;
            Monitoring_Color_Btn.Color = Main_MT_Color;
            this.Controls.Add(Monitoring_Color_Btn);
            Monitoring_Color_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            //커서색상 설정버튼의 세부사항을 설정합니다.
            GridCursorColorBtn = new ColorButton.ColorButton();
            this.GridCursorColorBtn.Automatic = "Automatic";
            this.GridCursorColorBtn.Color = System.Drawing.Color.Transparent;
            this.GridCursorColorBtn.Location = new System.Drawing.Point(210, 35);
            this.GridCursorColorBtn.MoreColors = "More Colors...";
            this.GridCursorColorBtn.Name = "buttonColor";
            this.GridCursorColorBtn.Size = new System.Drawing.Size(200, 20);
            this.GridCursorColorBtn.TabIndex = 0;
            GridCursorColorBtn.Color = Main_GridCursorColor;
            this.Controls.Add(GridCursorColorBtn);
            GridCursorColorBtn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 선택영역 색상 설정버튼의 세부사항을 설정합니다.
            GridSelectColor = new ColorButton.ColorButton(); 
            this.GridSelectColor.Automatic = "Automatic";
            this.GridSelectColor.Color = System.Drawing.Color.Transparent;
            this.GridSelectColor.Location = new System.Drawing.Point(210, 35);
            this.GridSelectColor.MoreColors = "More Colors...";
            this.GridSelectColor.Name = "buttonColor";
            this.GridSelectColor.Size = new System.Drawing.Size(200, 20);
            this.GridSelectColor.TabIndex = 0;
            GridSelectColor.Color = Main_GridSelectColor;
            this.Controls.Add(GridSelectColor);
            GridSelectColor.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            //헤더텍스트 색상 설정버튼의 세부사항을 설정합니다.
            Header_TextColor_Btn = new ColorButton.ColorButton();
            this.Header_TextColor_Btn.Automatic = "Automatic";
            this.Header_TextColor_Btn.Color = System.Drawing.Color.Transparent;
            this.Header_TextColor_Btn.Location = new System.Drawing.Point(210, 35);
            this.Header_TextColor_Btn.MoreColors = "More Colors...";
            this.Header_TextColor_Btn.Name = "buttonColor";
            this.Header_TextColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.Header_TextColor_Btn.TabIndex = 0;
            Header_TextColor_Btn.Color = Main_Grid_HeaderTextColor;
            this.Controls.Add(Header_TextColor_Btn);
            Header_TextColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 입력 텍스트 박스 색상 설정버튼의 세부사항을 설정합니다.
            InputTextBoxColorBtn = new ColorButton.ColorButton();
            this.InputTextBoxColorBtn.Automatic = "Automatic";
            this.InputTextBoxColorBtn.Color = System.Drawing.Color.Transparent;
            this.InputTextBoxColorBtn.Location = new System.Drawing.Point(210, 35);
            this.InputTextBoxColorBtn.MoreColors = "More Colors...";
            this.InputTextBoxColorBtn.Name = "buttonColor";
            this.InputTextBoxColorBtn.Size = new System.Drawing.Size(200, 20);
            this.InputTextBoxColorBtn.TabIndex = 0;
            // "this." is needed because a local TreeNode named InputTextBoxColor in this method
            // hides the field of the same name; without it, the code would name the node, not the
            // stored color.
            InputTextBoxColorBtn.Color = this.InputTextBoxColor;
            this.Controls.Add(InputTextBoxColorBtn);
            InputTextBoxColorBtn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 입력 텍스트 폰트 색상 설정버튼의 세부사항을 설정합니다.
            InputTextBoxFontColorBtn = new ColorButton.ColorButton();
            this.InputTextBoxFontColorBtn.Automatic = "Automatic";
            this.InputTextBoxFontColorBtn.Color = System.Drawing.Color.Transparent;
            // Second-row position, paired with the input text box color button on page 7.
            this.InputTextBoxFontColorBtn.Location = new System.Drawing.Point(210, 75);
            this.InputTextBoxFontColorBtn.MoreColors = "More Colors...";
            this.InputTextBoxFontColorBtn.Name = "buttonColor";
            this.InputTextBoxFontColorBtn.Size = new System.Drawing.Size(200, 20);
            this.InputTextBoxFontColorBtn.TabIndex = 0;
            InputTextBoxFontColorBtn.Color = InputTextBoxFontColor;
            this.Controls.Add(InputTextBoxFontColorBtn);
            InputTextBoxFontColorBtn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 툴박스 배경색상 설정버튼의 세부사항을 설정합니다.
            ToolBox_BackColor_Btn = new ColorButton.ColorButton();
            this.ToolBox_BackColor_Btn.Automatic = "Automatic";
            this.ToolBox_BackColor_Btn.Color = System.Drawing.Color.Transparent;
            this.ToolBox_BackColor_Btn.Location = new System.Drawing.Point(210, 35);
            this.ToolBox_BackColor_Btn.MoreColors = "More Colors...";
            this.ToolBox_BackColor_Btn.Name = "buttonColor";
            this.ToolBox_BackColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.ToolBox_BackColor_Btn.TabIndex = 0;
            ToolBox_BackColor_Btn.Color = Main_ToolBox_BackColor;
            this.Controls.Add(ToolBox_BackColor_Btn);
            ToolBox_BackColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);

            // 툴박스 폰트색상 설정버튼의 세부사항을 설정합니다.
            ToolBox_FontColor_Btn = new ColorButton.ColorButton();
            this.ToolBox_FontColor_Btn.Automatic = "Automatic";
            this.ToolBox_FontColor_Btn.Color = System.Drawing.Color.Transparent;
            // Second-row position, paired with the toolbox back color button on page 0.
            this.ToolBox_FontColor_Btn.Location = new System.Drawing.Point(210, 75);
            this.ToolBox_FontColor_Btn.MoreColors = "More Colors...";
            this.ToolBox_FontColor_Btn.Name = "buttonColor";
            this.ToolBox_FontColor_Btn.Size = new System.Drawing.Size(200, 20);
            this.ToolBox_FontColor_Btn.TabIndex = 0;
            ToolBox_FontColor_Btn.Color = Main_ToolBox_FontColor;
            this.Controls.Add(ToolBox_FontColor_Btn);
            ToolBox_FontColor_Btn.Changed += new EventHandler(Grid_BackColor_Btn_Changed);
            #endregion

           
            // Relabels the nodes for the chosen language. Label texts and the captions in
            // Tree_AfterSelect stay in Korean whatever this value is.
            if (Main_Language == "Korean")
            {
                grid_Tree.Text = "그리드";
                Color_Tree.Text = "색상";
                Grid_BackColor.Text = "그리드 배경 색상";
                Grid_LineColor.Text = "그리드 테두리 색상";
                Grid_PointColor.Text = "다이어그램 색상";
                Grid_TextColor.Text = "텍스트 색상";
                Grid_MonitoringColor.Text = "모니터링 색상";
                Grid_DragColor.Text = "선택한 그리드 색상";
                Grid_HeaderTextColor.Text = "헤더 텍스트 색상";
                Grid_CursorColor.Text = "커서 색상";

                font_Tree.Text = "글꼴";
                headderFName_Tree.Text = "헤더 글꼴";
                gridFName_Tree.Text = "그리드 글꼴";
                ToolBoxColor.Text = "툴박스 색상";
                InputTextBoxColor.Text = "입력텍스트박스 색상";
            }
            else if (Main_Language == "English")
            {
                grid_Tree.Text = "Grid";
                Color_Tree.Text = "Color";
                Grid_BackColor.Text = "Grid Back Color";
                Grid_LineColor.Text = "Grid Edges Color";
                Grid_PointColor.Text = "Grid Diagram Color";
                Grid_TextColor.Text = "Grid Text Color";
                Grid_MonitoringColor.Text = "Monitoring Color";
                Grid_DragColor.Text = "Grid Selection Color";
                Grid_HeaderTextColor.Text = "Header Text Color";
                Grid_CursorColor.Text = "Cursor Color";

                font_Tree.Text = "Font";
                headderFName_Tree.Text = "Header Font";
                gridFName_Tree.Text = "Grid Font";
                ToolBoxColor.Text = "Toolbox Color";
                InputTextBoxColor.Text = "InputTextbox Color";
            }

            // Hides all editors, then shows the same set as the Grid branch of Tree_AfterSelect,
            // so the dialog opens on the grid size page with IsPage 1 without any node being
            // selected.
            Initial();
            this.KeyDown += new KeyEventHandler(Setting_KeyDown);
            // Built from Main_Grid_BackColor as passed in.
            GridBrush = new SolidBrush(Main_Grid_BackColor);
            IsPage = 1;

           
           // Sets the same label texts as the Grid branch in Tree_AfterSelect; Label3 keeps the
           // text assigned earlier in this method.
           Label1.Text = "그리드 가로 크기";

           Label2.Text = "그리드 세로 크기";
           Grid_Width_UD.Visible = true;
           Grid_Height_UD.Visible = true;
           Grid_xCnt_UD.Visible = true;

           Label1.Visible = true;
           Label2.Visible = true;
           Label3.Visible = true;
           #region"폰트 콤보박스의 설정용 속성 설정"
           // Suggest completion draws on the family names already loaded into the list. Both
           // SelectedValueChanged handlers are attached only here, after Setting_Load has
           // preselected the fonts, so that preselection does not rebuild the fonts.
           Grid_Font_Combo.AutoCompleteMode = AutoCompleteMode.Suggest;
           Grid_Font_Combo.AutoCompleteSource = AutoCompleteSource.ListItems;
           Grid_Font_Combo.SelectedValueChanged += new EventHandler(Grid_Font_Combo_SelectedValueChanged);
      
           Header_Font_Combo.AutoCompleteMode = AutoCompleteMode.Suggest;
           Header_Font_Combo.AutoCompleteSource = AutoCompleteSource.ListItems;
           Header_Font_Combo.SelectedValueChanged += new EventHandler(Header_Font_Combo_SelectedValueChanged);
           #endregion

        }
        #region 폼이벤트
        /// <summary>
        /// Rebuilds the grid font at size 10 from the chosen family name and repaints, so page 2
        /// previews the cell text in it. If nothing is selected, SelectedItem.ToString throws
        /// inside both tries and the old font stays.
        /// </summary>
        private void Grid_Font_Combo_SelectedValueChanged(object sender, EventArgs e)      // 폰트 콤보박스의 이벤트
        {
            try
            {
                // Throws if the family lacks a Regular style; the catch then tries Bold|Italic. A
                // family with neither style keeps the previous grid font.
                Main_Grid_Font = new System.Drawing.Font(Grid_Font_Combo.SelectedItem.ToString(), 10);
            }
            catch
            {
                try
                {
                    // Second attempt with Bold and Italic, for families that refuse the regular
                    // style.
                    Main_Grid_Font = new System.Drawing.Font(Grid_Font_Combo.SelectedItem.ToString(), 10, FontStyle.Bold | FontStyle.Italic);
                }
                catch
                {
                }
            }
            // Repaints with whatever font the tries left in Main_Grid_Font.
            Paint();
        }  // 폰트 콤보박스의 이벤트(그리드 글꼴)
        /// <summary>
        /// Same two-step build as the grid handler, writing Main_Header_Font instead; only page 6
        /// draws with that font.
        /// </summary>
        private void Header_Font_Combo_SelectedValueChanged(object sender, EventArgs e)    // 폰트 콤보박스의 이벤트
        {
            try
            {
                Main_Header_Font = new System.Drawing.Font(Header_Font_Combo.SelectedItem.ToString(), 10);
            }
            catch
            {
                try
                {
                    Main_Header_Font = new System.Drawing.Font(Header_Font_Combo.SelectedItem.ToString(), 10, FontStyle.Bold | FontStyle.Italic);
                }
                catch
                {
                }
            }

            Paint();
        } // 폰트 콤보박스의 이벤트(헤더 글꼴)
        /// <summary>
        /// Hooked in InitializeComponent and run before Setting_Shown. It adds both combo boxes to
        /// the form at (210,35), and they stay visible until the first Initial call hides them.
        /// </summary>
        private void Setting_Load(object sender, EventArgs e) // 폼 로드 이벤트(폼에 변동사항 있으면 초기화할 때 쓰면됨)
        {//폼 초기화 부분 (폼로드 시점에)
            // One snapshot of the installed families feeds both lists, so the two combo boxes hold
            // the same names in the same order.
            System.Drawing.FontFamily[] fonts = System.Drawing.FontFamily.Families; //시스템에 인스톨된 폴트들를 에러없이 읽어들입니다. 
            Grid_Font_Combo.Location = new Point(210, 35);
            Grid_Font_Combo.Size = new Size(200, 20);
            foreach (System.Drawing.FontFamily font in fonts)
            {
                // GetName(1) returns the family name for the language id 1; these strings are what
                // the handlers pass back to the Font constructor.
                Grid_Font_Combo.Items.Add(font.GetName(1).ToString());
            }
            this.Controls.Add(Grid_Font_Combo);
            // Preselects using the font given through Set_Grid_Font, whose name must be set by now
            // since Name is read from it.
            Grid_Font_Combo.SelectedItem = Main_Grid_Font.Name.ToString();

            Header_Font_Combo.Location = new Point(210, 35);
            Header_Font_Combo.Size = new Size(200, 20);
            foreach (System.Drawing.FontFamily font in fonts)
            {
                Header_Font_Combo.Items.Add(font.GetName(1).ToString());
            }
            this.Controls.Add(Header_Font_Combo);
            Header_Font_Combo.SelectedItem = Main_Header_Font.Name.ToString();


            // After the combo boxes are filled, the working fonts are replaced by Form1's current
            // ones, so the preview and Apply start from those.
            Main_Grid_Font = Main.Grid_Font;
            Main_Header_Font = Main.Header_Font;
        // IsPage is still 1 here, so this only clears the surface.
        Paint();
        }
        

        #endregion
         #region 함수(그림 그림)
        /// <summary>
        /// Draws the preview for the current IsPage straight onto the form, replacing what was
        /// drawn before. It is called after every selection, color change and font change.
        /// </summary>
        private void Paint()
        {///그해당 페이지에 맞는 그림을 그려준다.
            try
            {
                // Clearing to black first removes the previous page's drawing, since no branch
                // erases on its own.
                Graphics g = this.CreateGraphics();
                g.Clear(Color.Black);
                Color col = Color.White;
                // Toolbox page: only the two captions are drawn; the colors appear on the two
                // buttons.
                if (IsPage == 0)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    // Captions are centered and pushed to the bottom of a 200 by 35 box, so Name1
                    // ends just above the button at y 35 and Name2, in the box from y 40 to 75,
                    // ends just above the y 75 button.
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    g.DrawString(Name2, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 40, 200, 35), sf);
                }
                else if (IsPage == 1)
                {

                }
                else if (IsPage == 2)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    g.DrawString(Name2, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 40, 200, 35), sf);
                    // Sample grid panel: a 200 by 100 rectangle from (210,100) to (410,200).
                    g.FillRectangle(new SolidBrush(Grid_BackColor_Btn.Color), 210, 100, 200, 100);
                    // Three 60 by 80 cells at x 220, 280 and 340 (220 + 60 × i for i = 0, 1, 2),
                    // so the last cell ends at x 400, inside the 410 edge of the panel.
                    for (int i = 0; i < 3; i++)
                        g.DrawRectangle(new Pen(Grid_LineColor_Btn.Color), 220 + 60 * i, 110, 60, 80);
                    // Sample diagram in the point color: a vertical line at x 220 down the full
                    // panel, a wire at y 170, and pairs of 20 pixel bars (160 to 180) at x 240/260
                    // and 300/320 joined by wire segments.
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 110, 220, 200);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 170, 240, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 240, 160, 240, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 160, 260, 180);

                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 170, 300, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 300, 160, 300, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 160, 320, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 170, 360, 170);
                    // Two half ellipses 10 wide and 20 tall: the first sweeps 180 degrees from 90
                    // (left half, x 360 to 370), the second from 270 (right half, x 370 to 380),
                    // so together they span x 360 to 380 before the wire resumes to x 400.
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 360, 160, 10, 20, 90, 180);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 370, 160, 10, 20, 270, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 380, 170, 400, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 400, 160, 400, 180);

                    // Each cell gets a label in the text color at y 140 and a symbol word in the
                    // symbol color at y 125, both in the grid font, so page 2 also previews font
                    // changes.
                    g.DrawString("P00", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 237, 140);
                    g.DrawString("심볼", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 235, 125);
                    g.DrawString("P01", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 297, 140);
                    g.DrawString("심볼", Main_Grid_Font,new SolidBrush( Grid_SymbolColor_Btn.Color), 295, 125);
                    g.DrawString("P02", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 357, 140);
                    g.DrawString("Symbol", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 345, 125);

                }
                else if (IsPage == 3)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    g.FillRectangle(new SolidBrush(Grid_BackColor_Btn.Color), 210, 100, 200, 100);
                    for (int i = 0; i < 3; i++)
                        g.DrawRectangle(new Pen(Grid_LineColor_Btn.Color), 220 + 60 * i, 110, 60, 80);
                    // Cursor outline is 3 pixels wide and inset 1 pixel from the middle cell
                    // (281,111,58,78 inside 280,110,60,80), drawn after the cell borders so it
                    // covers them.
                    g.DrawRectangle(new Pen(this.GridCursorColorBtn.Color, 3), 281, 111, 58, 78);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 110, 220, 200);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 170, 240, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 240, 160, 240, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 160, 260, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 170, 300, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 300, 160, 300, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 160, 320, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 170, 360, 170);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 360, 160, 10, 20, 90, 180);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 370, 160, 10, 20, 270, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 380, 170, 400, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 400, 160, 400, 180);

                    g.DrawString("P00", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 237, 140);
                    g.DrawString("심볼", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 235, 125);
                    g.DrawString("P01", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 297, 140);
                    g.DrawString("심볼", Main_Grid_Font,new SolidBrush( Grid_SymbolColor_Btn.Color), 295, 125);
                    g.DrawString("P02", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 357, 140);
                    g.DrawString("Symbol", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 345, 125);


                }
                else if (IsPage == 4)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    g.FillRectangle(new SolidBrush(Grid_BackColor_Btn.Color), 210, 100, 200, 100);
                    for (int i = 0; i < 3; i++)
                        g.DrawRectangle(new Pen(Grid_LineColor_Btn.Color), 220 + 60 * i, 110, 60, 80);
                    // Selection fill covers the middle cell and is drawn before the diagram and
                    // text, so they stay visible on top of it.
                    g.FillRectangle(new SolidBrush(this.GridSelectColor.Color), 280, 110, 60, 80);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 110, 220, 200);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 170, 240, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 240, 160, 240, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 160, 260, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 170, 300, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 300, 160, 300, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 160, 320, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 170, 360, 170);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 360, 160, 10, 20, 90, 180);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 370, 160, 10, 20, 270, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 380, 170, 400, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 400, 160, 400, 180);

                    g.DrawString("P00", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 237, 140);
                    g.DrawString("심볼", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 235, 125);
                    g.DrawString("P01", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 297, 140);
                    g.DrawString("심볼", Main_Grid_Font,new SolidBrush( Grid_SymbolColor_Btn.Color), 295, 125);
                    g.DrawString("P02", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 357, 140);
                    g.DrawString("Symbol", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 345, 125);
                }
                else if (IsPage == 5)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    g.FillRectangle(new SolidBrush(Grid_BackColor_Btn.Color), 210, 100, 200, 100);
                    for (int i = 0; i < 3; i++)
                        g.DrawRectangle(new Pen(Grid_LineColor_Btn.Color), 220 + 60 * i, 110, 60, 80);
                    // Same diagram as the other pages, drawn in the monitoring color instead of
                    // the point color so the two can be compared.
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 220, 110, 220, 200);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 220, 170, 240, 170);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 240, 160, 240, 180);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 260, 160, 260, 180);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 260, 170, 300, 170);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 300, 160, 300, 180);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 320, 160, 320, 180);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 320, 170, 360, 170);
                    g.DrawArc(new Pen(Monitoring_Color_Btn.Color, 1), 360, 160, 10, 20, 90, 180);
                    g.DrawArc(new Pen(Monitoring_Color_Btn.Color, 1), 370, 160, 10, 20, 270, 180);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 380, 170, 400, 170);
                    g.DrawLine(new Pen(Monitoring_Color_Btn.Color, 1), 400, 160, 400, 180);

                    g.DrawString("P00", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 237, 140);
                    g.DrawString("심볼", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 235, 125);
                    g.DrawString("P01", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 297, 140);
                    g.DrawString("심볼", Main_Grid_Font,new SolidBrush( Grid_SymbolColor_Btn.Color), 295, 125);
                    g.DrawString("P02", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 357, 140);
                    g.DrawString("Symbol", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 345, 125);
                }
                else if (IsPage == 7)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    g.DrawString(Name2, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 40, 200, 35), sf);
                    g.FillRectangle(new SolidBrush(Grid_BackColor_Btn.Color), 210, 100, 200, 100);
                    for (int i = 0; i < 3; i++)
                        g.DrawRectangle(new Pen(Grid_LineColor_Btn.Color), 220 + 60 * i, 110, 60, 80);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 110, 220, 200);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 220, 170, 240, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 240, 160, 240, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 160, 260, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 260, 170, 300, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 300, 160, 300, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 160, 320, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 320, 170, 360, 170);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 360, 160, 10, 20, 90, 180);
                    g.DrawArc(new Pen(Grid_PointColor_Btn.Color, 1), 370, 160, 10, 20, 270, 180);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 380, 170, 400, 170);
                    g.DrawLine(new Pen(Grid_PointColor_Btn.Color, 1), 400, 160, 400, 180);

                    g.DrawString("P00", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 237, 140);
                    g.DrawString("심볼", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 235, 125);
                    g.DrawString("P01", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 297, 140);
                    g.DrawString("심볼", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 295, 125);
                    g.DrawString("P02", Main_Grid_Font, new SolidBrush(Grid_TextColor_Btn.Color), 357, 140);
                    g.DrawString("Symbol", Main_Grid_Font, new SolidBrush(Grid_SymbolColor_Btn.Color), 345, 125);

                    // A 60 by 15 strip at the top of the middle cell stands for the input text
                    // box, with "Text" drawn over it in the input font color.
                    g.FillRectangle(new SolidBrush(InputTextBoxColorBtn.Color), 280, 110, 60, 15);
                    g.DrawString("Text", new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(InputTextBoxFontColorBtn.Color), 280, 107);
               }
               else if (IsPage == 6)
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(Name1, new System.Drawing.Font("맑은 고딕", 10), new SolidBrush(col), new Rectangle(210, 0, 200, 35), sf);
                    // Switched to vertical centering only after the caption is drawn, so the
                    // "0000" sample sits in the middle of the panel while the caption stays
                    // bottom-aligned.
                    sf.LineAlignment = StringAlignment.Center;
                    g.FillRectangle(new SolidBrush(Grid_BackColor_Btn.Color), 210, 100, 200, 100);
                    // Drawn with the header font and header text color, which are the two settings
                    // that reach this page.
                    g.DrawString("0000", Main_Header_Font, new SolidBrush(Header_TextColor_Btn.Color), new Rectangle(210,100,200,100),sf);
                }
            }
            catch (Exception e)
            {
                // Any drawing error shows its stack trace in a message box titled with Form1's
                // tool name, and the preview is left as far as it got.
                MessageBox.Show(e.StackTrace, Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } //지정된 설정화면을 보여줍니다.
    
        #endregion

      
       #region 버튼이벤트들
        
         /// <summary>
         /// Enter on the form acts like the OK button, applying and closing only if Apply succeeds.
         /// </summary>
         private void Setting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
               OK_Btn_Click(OK_Btn, new EventArgs());
            }
        }
          /// <summary>
          /// Chooses the page for the selected node by its Name. Each matching branch calls
          /// Initial, sets IsPage and the captions, and shows the node's editors. Paint then draws
          /// the preview.
          /// </summary>
          private void Tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)  // 트리내가 선택될 때 보여줄 것
        {
            

            // Both captions are reset first. Page 2 always draws Name2, so without this, moving
            // from Grid TextColor to Grid BackColor would keep the symbol caption. The Font and
            // Color parent nodes match no branch, so they keep the previous page's controls and
            // page but redraw it without captions.
            Name1 = "";
            Name2 = "";
            // These are separate if statements, not else-if. Node names are all different, so at
            // most one branch runs per selection.
            if (e.Node.Name == "ToolBox Color")
            {
                Initial();
                IsPage = 0;
                 Name1 = "툴박스 배경 색상";
                 Name2 = "툴박스 텍스트 색상";
                 ToolBox_BackColor_Btn.Visible = true;
                 ToolBox_FontColor_Btn.Visible = true;
            }

            if (e.Node.Name == "Grid")
            {
                Initial();
                IsPage = 1;
                Label1.Text = "그리드 가로 크기";

                Label2.Text = "그리드 세로 크기";
                Grid_Width_UD.Visible = true;
                Grid_Height_UD.Visible = true;
                Grid_xCnt_UD.Visible = true;

                Label1.Visible = true;
                Label2.Visible = true;
                Label3.Visible = true;
            }
            if (e.Node.Name == "Grid_BackColor") 
            {
                Initial();
                IsPage = 2;
                Name1 = "그리드 배경 색상";
                Grid_BackColor_Btn.Visible = true;
            }
            if (e.Node.Name == "Grid_LineColor") 
            {
                Initial();
                IsPage = 2;
                Name1 = "그리드 테두리 색상";
                Grid_LineColor_Btn.Visible = true;
            }
            if (e.Node.Name == "Grid_PointColor") 
            {
                Initial();
                IsPage = 2;
                Name1 = "다이어그램 색상";
                Grid_PointColor_Btn.Visible = true;
            }
            // Text and symbol colors share page 2, with the text color button in the first row and
            // the symbol color button in the second.
            if (e.Node.Name == "Grid_TextColor")
            {
                Initial();
                IsPage = 2;
                Name1 = "주소값 색상";
                Name2 = "심볼 색상";
                Grid_TextColor_Btn.Visible = true;
                Grid_SymbolColor_Btn.Visible = true;
            }
            if (e.Node.Name == "Monitoring Color") 
            {
                Initial();
                IsPage = 5;
                Name1 = "모니터링 색상";
                Monitoring_Color_Btn.Visible = true;
            }
            if (e.Node.Name == "Grid_DragColor") 
            {
                Initial();
                IsPage = 4;
                Name1 = "선택 배경 색상";
                GridSelectColor.Visible = true;
            }
            if (e.Node.Name == "GridCursorColor") 
            {
                Initial();
                IsPage = 3;
                Name1 = "커서 색상";
                GridCursorColorBtn.Visible = true;
            }
            if (e.Node.Name == "Grid_HeaderTextColor") 
            {
                Initial();
                IsPage = 6;
                Name1 = "헤더텍스트 색상";
                Header_TextColor_Btn.Visible = true;
            }
            if (e.Node.Name == "InputTextBoxColor")
            {
                Initial();
                IsPage = 7;
                Name1 = "입력텍스트박스 색상";
                Name2 = "입력텍스트박스글꼴 색상";
                InputTextBoxColorBtn.Visible = true;
                InputTextBoxFontColorBtn.Visible = true;
            }

            // Grid font reuses page 2 so the sample cells show the new font. The combo box sits at
            // (210,35) in place of a color button.
            if (e.Node.Name == "Grid_Font")
            {
                Initial();
                IsPage = 2;
                Name1 = "그리드 텍스트 글꼴";
                Grid_Font_Combo.Visible = true;
            }
            // Header font reuses page 6, whose "0000" sample is drawn in Main_Header_Font.
            if (e.Node.Name == "Header_Font")
            {
                Initial();
                IsPage = 6;
                Name1 = "헤더 텍스트 글꼴";
                Header_Font_Combo.Visible = true;
            }
            // Repaints even when no branch matched, using the IsPage left from before.
            Paint();
        }
        // 주어진 노드이름에 따라 무엇을 보여줄지 결정하며 항목별 그림 그리기
        private void Initial()
        {
            // 가로 덕지 너비 설정하는 숫자 조절 버튼
            Grid_Width_UD.Visible = false;

            // 가로 덕지 높이 설정하는 숫자 조절 버튼
            Grid_Height_UD.Visible = false;

            // 가로 덕지 개수를 설정하는 숫자 조절버튼
            Grid_xCnt_UD.Visible = false;

            // 다음은 각각의 색상을 결정짓는 버튼들
            Grid_BackColor_Btn.Visible = false;
            // Initial hides every editor so each page shows only its own. It touches all color
            // buttons, so it can only run once Setting_Shown has created them, which is why its
            // first call is at the end of that method.
            Grid_LineColor_Btn.Visible = false;
            Grid_PointColor_Btn.Visible = false;
            Grid_TextColor_Btn.Visible = false;
            Grid_SymbolColor_Btn.Visible = false;
            Monitoring_Color_Btn.Visible = false;
            GridSelectColor.Visible = false;
            Header_TextColor_Btn.Visible = false;
            ToolBox_BackColor_Btn.Visible = false;
            ToolBox_FontColor_Btn.Visible = false;
            GridCursorColorBtn.Visible = false;
            InputTextBoxColorBtn.Visible = false;
            InputTextBoxFontColorBtn.Visible = false;
            // 글꼴 선택 콤보박스
            Grid_Font_Combo.Visible = false;
            Header_Font_Combo.Visible = false;
            // Label4 is hidden here but never configured or shown elsewhere in this class.
            Label1.Visible = false;
            Label2.Visible = false;
            Label3.Visible = false;
            Label4.Visible = false;
        } // 진입시 처리작업
        /// <summary>
        /// Shared by every color button: any change repaints the current page with the new color.
        /// </summary>
        private void Grid_BackColor_Btn_Changed(object sender, EventArgs e) // 색상 변경시점 체크
        {
            Paint();
        }
        /// <summary>
        /// Applies only when the grid count is within Form1's limit; otherwise it shows an error
        /// and leaves Applyok at 0. Width and height are not checked against any limit here.
        /// </summary>
        private void ApplyBtn_Click(object sender, EventArgs e)  //적용버튼 클릭시 수행내용
        {
            Applyok = 0;
            // The decimal Value is compared with Form1's maximum, so, for example, a count of 41
            // against a maximum of 40 stops the whole apply and nothing is copied.
            if (Grid_xCnt_UD.Value > Main.Grid_x_Max)
            {
                MessageBox.Show("그리드는 " + Main.Grid_x_Max + "를 초과할 수 없습니다.", Main.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Casting the decimal values to int drops any fraction; with the default zero
                // decimal places the values are whole numbers.
                Main.Grid_Width = (int)Grid_Width_UD.Value;
                Main.Grid_Default_Height = (int)Grid_Height_UD.Value;
                Main.Grid_x_Count = (int)Grid_xCnt_UD.Value;
                // Each color goes through ToArgb and FromArgb, so Form1 receives a plain ARGB
                // color built from the button's value.
                Main.Grid_BackColor = Color.FromArgb(Grid_BackColor_Btn.Color.ToArgb());
                Main.GridSelectColor = Color.FromArgb(GridSelectColor.Color.ToArgb());
                Main.GridCursorColor = Color.FromArgb(GridCursorColorBtn.Color.ToArgb());
                Main.Grid_HeaderTextColor = Color.FromArgb(Header_TextColor_Btn.Color.ToArgb());
                Main.Grid_LineColor = Color.FromArgb(Grid_LineColor_Btn.Color.ToArgb());
                Main.Grid_PointColor = Color.FromArgb(Grid_PointColor_Btn.Color.ToArgb());
                Main.Grid_TextColor = Color.FromArgb(Grid_TextColor_Btn.Color.ToArgb());
                Main.Grid_SymbolColor = Color.FromArgb(Grid_SymbolColor_Btn.Color.ToArgb());
                Main.MT_Color = Color.FromArgb(Monitoring_Color_Btn.Color.ToArgb());
                Main.ToolBox_BackColor = Color.FromArgb(ToolBox_BackColor_Btn.Color.ToArgb());
                Main.ToolBox_FontColor = Color.FromArgb(ToolBox_FontColor_Btn.Color.ToArgb());
                // The toolbox tree view takes the grid font, not the header font, along with its
                // own back and fore colors.
                Main.TV_ToolBox.Font = Main_Grid_Font;
                Main.TV_ToolBox.BackColor = Color.FromArgb(ToolBox_BackColor_Btn.Color.ToArgb());
                Main.TV_ToolBox.ForeColor = Color.FromArgb(ToolBox_FontColor_Btn.Color.ToArgb());
                Main.TextBoxColor = Color.FromArgb(InputTextBoxColorBtn.Color.ToArgb());
                Main.TextBoxFontColor = Color.FromArgb(InputTextBoxFontColorBtn.Color.ToArgb());
                // Fonts are handed over by reference; these are the objects built by the combo box
                // handlers or taken from Form1 at Load.
                Main.Header_Font = Main_Header_Font;
                Main.Grid_Font = Main_Grid_Font;
                // Asks Form1 to repaint so the new grid settings show at once.
                Main.Invalidate();
                // Options are saved through Option_Save(2) only when Form1's SaveFileName is
                // exactly "TELVARIA.INI"; otherwise the values stay in memory only.
                if (Main.SaveFileName == "TELVARIA.INI")
                {
                    Main.Option_Save(2);
                }
                // Gives focus back to Form1 while this form stays open, which is what Apply on its
                // own does.
                MainFocus();
                Applyok = 1;
            }

        }

        /// <summary>
        /// Apply first; the form is disposed only if Apply succeeded, so a count over the maximum
        /// keeps the dialog open for correction.
        /// </summary>
        private void OK_Btn_Click(object sender, EventArgs e)  // 확인버튼 클릭시 수행내용
        {
            ApplyBtn_Click(ApplyBtn, new EventArgs());
            if (Applyok == 1)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Closes without copying anything, so colors and fonts changed since the last Apply are
        /// dropped together with this form's controls.
        /// </summary>
        private void Cancle_Btn_Click(object sender, EventArgs e)   // 취소버튼 클릭시 수행내용
        {
            this.Dispose();
            MainFocus();
        }
        /// <summary>
        /// Brings Form1 forward and gives it keyboard focus, through Select followed by two Focus
        /// calls.
        /// </summary>
        private void MainFocus()
        {
            Main.Select();
            Main.Focus();
            Main.Focus();

        }
        #endregion






        /// <summary>
        /// Standard dispose: releases the component container when present, then lets the base
        /// class free the form and the controls added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
     {
         if (disposing && (components != null))
         {
             components.Dispose();
         }
         base.Dispose(disposing);
     }

     /// <summary>
     /// Builds the three bottom buttons (Apply at x 211, OK at 280, Cancel at 349, all at y 221)
     /// and the frameless, top-most, 90 percent opaque 422 by 250 form. With ControlBox off and no
     /// border, these buttons plus the Escape and Enter keys are the only ways to close it.
     /// </summary>
     private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting));
            this.OK_Btn = new System.Windows.Forms.Button();
            this.Color_Dialog = new System.Windows.Forms.ColorDialog();
            this.Cancle_Btn = new System.Windows.Forms.Button();
            this.ApplyBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OK_Btn
            // 
            this.OK_Btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK_Btn.BackgroundImage")));
            this.OK_Btn.FlatStyle=FlatStyle.Popup;
            
            this.OK_Btn.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.OK_Btn.Location = new System.Drawing.Point(280, 221);
            this.OK_Btn.Name = "OK_Btn";
            this.OK_Btn.Size = new System.Drawing.Size(63, 23);
            this.OK_Btn.TabIndex = 2;
            this.OK_Btn.Text = "확인";
            this.OK_Btn.UseVisualStyleBackColor = true;
            this.OK_Btn.Click += new EventHandler(OK_Btn_Click);
            // 
            // Cancle_Btn
            // 
        this.Cancle_Btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancle_Btn.BackgroundImage")));
            this.Cancle_Btn.FlatStyle=FlatStyle.Popup;
            
            this.Cancle_Btn.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Cancle_Btn.Location = new System.Drawing.Point(349, 221);
            this.Cancle_Btn.Name = "Cancle_Btn";
            this.Cancle_Btn.Size = new System.Drawing.Size(62, 23);
            this.Cancle_Btn.TabIndex = 4;
            this.Cancle_Btn.Text = "취소";
            this.Cancle_Btn.UseVisualStyleBackColor = true;
            this.Cancle_Btn.Click += new EventHandler(Cancle_Btn_Click);
            // 
            // ApplyBtn
            // 
            this.ApplyBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ApplyBtn.BackgroundImage")));
            this.ApplyBtn.FlatStyle=FlatStyle.Popup;
            
            this.ApplyBtn.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ApplyBtn.Location = new System.Drawing.Point(211, 221);
            this.ApplyBtn.Name = "ApplyBtn";
            this.ApplyBtn.Size = new System.Drawing.Size(63, 23);
            this.ApplyBtn.TabIndex = 5;
            this.ApplyBtn.Text = "적용";
            this.ApplyBtn.UseVisualStyleBackColor = true;
            this.ApplyBtn.Click += new EventHandler(ApplyBtn_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(422, 250);
            this.ControlBox = false;
            this.Controls.Add(this.ApplyBtn);
            this.Controls.Add(this.Cancle_Btn);
            this.Controls.Add(this.OK_Btn);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Setting";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Setting_Load);
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
