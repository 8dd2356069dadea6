/*
 * Handles mouse work on the cell grid drawn on the form. A press picks a cell, or extends or
 * toggles the selection. A drag widens a rectangular selection. Leaving the grid during a drag
 * starts MoveTick, which scrolls and repaints the selection. All paths write the shared SelectCell
 * matrix, indexed [row, column] in absolute grid positions: Click_Cell_x/Click_Cell_y is the
 * anchor set on press, and DragX/DragY is the far corner set on move. A right press also builds a
 * context menu whose items forward to the menu-strip handlers, and the Help handlers open an about
 * window or web pages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using MetroFramework.Forms;

namespace TelvaRia
{
    public partial class Form1 : MetroForm
    {
        // Grid Cell 명령어 선택 (Click, Shift, Ctrl Click)
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            // Presses whose Y lies below the form height minus the status strip height are
            // ignored, so no selection or menu is built for them.
            if (e.Y > this.Height - statusStrip1.Height)
                return;
            try
            {
                // Rows can differ in height (Grid_Height_arr), so Len adds up the heights of the
                // visible rows already passed and gives the top edge of row i.
                int Len = 0;
                // Clicks left of or above the grid origin hit no cell, so they exit before any
                // selection state or menu is touched.
                // When scrolled, the grid is drawn Grid_Head_Width + 1 pixels further left (the
                // header is not kept on screen), so the click is shifted by as much.
                int ex = e.X + (xScroll.Visible && xScroll.Value > 0 ? Grid_Head_Width + 1 : 0);
                int dx = ex - Grid_Zero_x;
                int dy = e.Y - Grid_Zero_y;
                if (dx < 0 || dy < 0)
                    return;
                // i is a screen row (absolute row Grid_Head_Number + i) and j a screen column
                // (absolute column j + xScroll.Value). Columns are all Grid_Width wide, so the X
                // test is arithmetic. Example: Grid_Zero_x 40, Grid_Width 60, ex 130 gives j = 1,
                // since 100 <= 130 <= 160.
                for (int i = 0; i < Grid_y_Count; i++)
                {
                    for (int j = 0; j < Grid_x_Count; j++)
                    {
                        // Both edges are inclusive, so a pixel on a shared column border matches
                        // the lower j first and the break ends the column scan.
                        if ((ex >= ((j * Grid_Width) + Grid_Zero_x)) && (ex <= ((j * Grid_Width) + Grid_Zero_x + Grid_Width))
                            && (e.Y >= (Len + Grid_Zero_y)) && (e.Y <= Len + Grid_Height_arr[i + Grid_Head_Number] + Grid_Zero_y))
                        {
                            // MouseMove only extends a selection while IsClick is true; MouseUp
                            // resets it.
                            IsClick = true;
                            // Shift replaces the selection with the rectangle from the anchor to
                            // the clicked cell. The anchor is not moved, so repeated Shift-clicks
                            // resize from the same corner.
                            if (ShiftPress)
                            {
                                Array.Clear(SelectCell, 0, SelectCell.Length);
                                // A for loop whose start exceeds its end runs zero times. Only the
                                // loop pair matching the click's direction from the anchor does
                                // work; both run over one line when it is equal. Example: anchor
                                // row 5 column 2, click row 3 column 4: the 5..3 loop is empty,
                                // and the 3..5 loop marks rows 3–5, columns 2–4.
                                for (int y = Click_Cell_y; y <= Grid_Head_Number + i; y++)
                                {
                                    Select_y.Add(y);
                                    for (int x = Click_Cell_x; x <= j + xScroll.Value; x++)
                                    {
                                        Select_x.Add(x);
                                        SelectCell[y, x] = true;
                                    }
                                    for (int x = j + xScroll.Value; x <= Click_Cell_x; x++)
                                    {
                                        Select_x.Add(x);
                                        SelectCell[y, x] = true;
                                    }
                                }
                                for (int y = Grid_Head_Number + i; y <= Click_Cell_y; y++)
                                {
                                    Select_y.Add(y);
                                    for (int x = Click_Cell_x; x <= j + xScroll.Value; x++)
                                    {
                                        Select_x.Add(x);
                                        SelectCell[y, x] = true;
                                    }
                                    for (int x = j + xScroll.Value; x <= Click_Cell_x; x++)
                                    {
                                        Select_x.Add(x);
                                        SelectCell[y, x] = true;

                                    }
                                }
                                // After Fn_Add, each pair (Fy[k], Fx[k]) is marked as well;
                                // Fx.Count bounds the index for both lists, so they are read in
                                // parallel.
                                Fn_Add();
                                for (int fy = 0; fy < Fx.Count; fy++)
                                {
                                    SelectCell[Fy[fy], Fx[fy]] = true;
                                }
                            }
                            else if (CtrlPress)
                            {
                                // Ctrl flips only the clicked cell and keeps every other mark. It
                                // also moves the anchor here, so a later Shift-click or drag
                                // measures from this cell.
                                SelectCell[Grid_Head_Number + i, j + xScroll.Value] = !SelectCell[Grid_Head_Number + i, j + xScroll.Value];
                                Select_y.Add(Grid_Head_Number + i);
                                Select_x.Add(j + xScroll.Value);
                                Fn_Add();
                                for (int fy = 0; fy < Fx.Count; fy++)
                                {
                                    SelectCell[Fy[fy], Fx[fy]] = !SelectCell[Fy[fy], Fx[fy]];
                                }
                                Click_Cell_x = j + xScroll.Value;
                                Click_Cell_y = Grid_Head_Number + i;
                            }
                            else
                            {
                                // The left button always resets the selection to the one clicked
                                // cell. Another button does so only when that cell is not yet
                                // selected, so right-clicking inside a selection keeps it for the
                                // menu commands.
                                if (e.Button == MouseButtons.Left || SelectCell[Grid_Head_Number + i, j + xScroll.Value] == false)
                                {
                                    Click_Cell_x = j + xScroll.Value;
                                    Click_Cell_y = Grid_Head_Number + i;
                                    Array.Clear(SelectCell, 0, SelectCell.Length);
                                    SelectCell[Click_Cell_y, Click_Cell_x] = true;
                                    Select_y.Add(Click_Cell_y);
                                    Select_x.Add(Click_Cell_x);
                                    Fn_Add();
                                    for (int fy = 0; fy < Fx.Count; fy++)
                                    {
                                        SelectCell[Fy[fy], Fx[fy]] = true;
                                    }
                                }
                            }
                            // The scratch lists are emptied at the end of each hit, so the next
                            // event starts with none of this pass's coordinates.
                            Select_x.Clear();
                            Select_y.Clear();
                            Fx.Clear();
                            Fy.Clear();
                            LostFocus.Select();
                            // break leaves only the column loop; the row loop goes on and keeps
                            // adding row heights.
                            break;
                        }
                    }
                    // Adding this row's height moves Len to the next row's top edge.
                    Len += Grid_Height_arr[i + Grid_Head_Number];
                }
                // A right press that gets past the early returns rebuilds the menu, whether or not
                // it hit a cell.
                if (e.Button == MouseButtons.Right) //마우스 우측 클릭시 메뉴
                {
                    ContextMenu cMenu = new ContextMenu();
                    // With IsMonitor false, the menu offers editing commands. Otherwise it offers
                    // monitoring off plus four display formats that set MtType.
                    if (!IsMonitor)
                    {
                        MenuItem item11 = new MenuItem("Monitorring On");
                        // A MenuItem whose text is "-" is drawn as a separator line.
                        MenuItem item0 = new MenuItem("-");
                        MenuItem item1 = new MenuItem("Undo");
                        MenuItem item2 = new MenuItem("Redo");
                        MenuItem item3 = new MenuItem("-");
                        MenuItem item4 = new MenuItem("Cut");
                        MenuItem item5 = new MenuItem("Copy");
                        MenuItem item6 = new MenuItem("Paste");
                        MenuItem item7 = new MenuItem("Delete");
                        MenuItem item8 = new MenuItem("-");
                        MenuItem item9 = new MenuItem("Insert Line");
                        MenuItem item10 = new MenuItem("Delete Line");
                        MenuItem item12 = new MenuItem("-");
                        MenuItem item13 = new MenuItem("Find");
                        MenuItem item14 = new MenuItem("Download");
                        // Display order follows this array, not the variable numbers, so Download
                        // comes first and the separators fall where the array puts them.
                        cMenu.MenuItems.AddRange(new MenuItem[] { item14, item11, item0, item1, item2, item3, item5, item6, item7, item8, item9, item10, item12, item13 });
                        item11.Click += new EventHandler(MonitoringOff_Click);
                        item1.Click += new EventHandler(Undo_Click);
                        item2.Click += new EventHandler(Redo_Click);
                        item4.Click += new EventHandler(Cut_Click);
                        item5.Click += new EventHandler(Copy_Click);
                        item6.Click += new EventHandler(Paste_Click);
                        item7.Click += new EventHandler(Delete_Click);
                        item9.Click += new EventHandler(InsertLine_Click);
                        item10.Click += new EventHandler(DeleteLine_Click);
                        item13.Click += new EventHandler(Find_Click);
                        item14.Click += new EventHandler(Download_Click);
                    }
                    else
                    {
                        MenuItem menu_Monitor_False = new MenuItem("Monitoring Off");
                        MenuItem separator1 = new MenuItem("-");
                        MenuItem menu_Monitor_Monitor = new MenuItem("Signd Decimal");
                        MenuItem menu_Monitor_Monitor2 = new MenuItem("Unsignd Decimal");
                        MenuItem menu_Monitor_T1 = new MenuItem("Hexdexcimal");
                        MenuItem menu_Monitor_T2 = new MenuItem("Binary");
                        // The item matching the current MtType is checked. Any value other than
                        // "Signd", "Unsignd" or "Hex" checks Binary.
                        if (MtType == "Signd")
                            menu_Monitor_Monitor.Checked = true;
                        else if (MtType == "Unsignd")
                            menu_Monitor_Monitor2.Checked = true;
                        else if (MtType == "Hex")
                            menu_Monitor_T1.Checked = true;
                        else
                            menu_Monitor_T2.Checked = true;
                        cMenu.MenuItems.AddRange(new MenuItem[] { menu_Monitor_False, separator1, menu_Monitor_Monitor, menu_Monitor_Monitor2, menu_Monitor_T1, menu_Monitor_T2 });
                        menu_Monitor_False.Click += new EventHandler(MonitoringOff_Click);
                        menu_Monitor_Monitor.Click += new EventHandler(SigndDecimal_Click);
                        menu_Monitor_Monitor2.Click += new EventHandler(UnsigndDecimal_Click);
                        menu_Monitor_T1.Click += new EventHandler(HexDecimal_Click);
                        menu_Monitor_T2.Click += new EventHandler(Binary_Click);
                    }
                    // Assigning a new menu replaces the one built on the previous right press.
                    this.ContextMenu = cMenu;
                }
                IsInvalidata = true;
                // Repaint so the changed selection is drawn.
                Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The four format handlers only store a string in MtType. It must match a string tested
        /// when the menu is built, or the next menu shows Binary checked.
        /// </summary>
        private void Binary_Click(object sender, EventArgs e)
        {
            MtType = "Binary";
        }

        private void HexDecimal_Click(object sender, EventArgs e)
        {
            MtType = "Hex";
        }

        private void UnsigndDecimal_Click(object sender, EventArgs e)
        {
            MtType = "Unsignd";
        }

        private void SigndDecimal_Click(object sender, EventArgs e)
        {
            MtType = "Signd";
        }

        private void MonitoringOff_Click(object sender, EventArgs e)
        {
            // Both the "Monitorring On" and "Monitoring Off" entries reach this method, so the
            // menu-strip handler decides which way monitoring switches. Like the other forwarders,
            // it passes the menu-strip item as sender.
            모니터링ToolStripMenuItem_Click(모니터링ToolStripMenuItem, new EventArgs());
        }

        private void Download_Click(object sender, EventArgs e)
        {
            // The sender passed here is DownLoad_Tool rather than an item named after the handler.
            다운로드ToolStripMenuItem_Click(DownLoad_Tool, new EventArgs());
        }

        private void Find_Click(object sender, EventArgs e)
        {
            문자열검색ToolStripMenuItem_Click(문자열검색ToolStripMenuItem, new EventArgs());
        }

        private void DeleteLine_Click(object sender, EventArgs e)
        {
            라인삭제ToolStripMenuItem_Click(라인삭제ToolStripMenuItem, new EventArgs());
        }

        private void InsertLine_Click(object sender, EventArgs e)
        {
            라인삽입ToolStripMenuItem_Click(라인삽입ToolStripMenuItem, new EventArgs());
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            삭제DToolStripMenuItem_Click(삭제DToolStripMenuItem, new EventArgs());
        }

        private void Paste_Click(object sender, EventArgs e)
        {
            붙여넣기ToolStripMenuItem_Click(붙여넣기ToolStripMenuItem, new EventArgs());
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            복사CToolStripMenuItem_Click(복사CToolStripMenuItem, new EventArgs());
        }

        private void Cut_Click(object sender, EventArgs e)
        {
            잘라내기ToolStripMenuItem_Click(잘라내기ToolStripMenuItem, new EventArgs());
        }

        private void Redo_Click(object sender, EventArgs e)
        {
            재실행ToolStripMenuItem_Click(재실행ToolStripMenuItem, new EventArgs());
        }

        private void Undo_Click(object sender, EventArgs e)
        {
            실행취소ToolStripMenuItem_Click(실행취소ToolStripMenuItem, new EventArgs());
        }

        private void telvaRia정보AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click creates a new AboutStudio in fAboutStudio. As an owned, modeless window
            // it stays above this form and closes with it.
            fAboutStudio = new AboutStudio();
            fAboutStudio.Owner = this;
            fAboutStudio.Show();
        }

        private void HomepageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string link = "http://www.maker.example";
            // Process.Start with a URL string hands it to the shell, which opens it in the default
            // browser.
            System.Diagnostics.Process.Start(link);
        }

        private void Manual1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same shell launch; the target is a PDF document.
            System.Diagnostics.Process.Start("http://files.maker.example/MPS/TELVARIA/TELVARIA 한글메뉴얼.pdf");
        }

        private void 하드웨어사용설명서ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.maker.example/page/07_view.php?idx=412&startPage=");
        }

        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends a drag. Clearing IsClick stops MouseMove from selecting,
            // and clearing the four edge flags and stopping MoveTick halts auto-scroll.
            IsClick = false;
            MoveLeft = false;
            MoveRight = false;
            MoveUp = false;
            MoveDown = false;
            MoveTick.Stop();
        }

        // Grid Mouse Wheel Scroll
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel up lowers vScrollBar1.Value unless Grid_Head_Number is already 0. Wheel down
            // works only while the last visible row is before Grid_Last_Number. Example: head 10
            // with 20 rows shows row 29 last, so Grid_Last_Number 29 blocks scrolling. Maximum
            // rises first so the incremented Value stays within range.
            if (e.Delta > 0)
            {
                if(Grid_Head_Number > 0)
                    vScrollBar1.Value--;
            }
            else
            {
                if(Grid_Head_Number + Grid_y_Count - 1 < Grid_Last_Number)
                {
                        vScrollBar1.Maximum++;
                        vScrollBar1.Value++;
                }
            }
            Invalidate();
        }

        // Mouse의 x,y 좌표에 따른 Cell Drag 변수 호출
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            int Len = 0;
            // Only a press that landed on a cell (IsClick) turns movement into selection.
            if (IsClick)
            {
                // tf: the pointer's Y is over a visible row. tf2: its X is over a column, or is
                // clamped to one. tf3: the row lies in the bottom band of height BottomHeight.
                // Together they choose between direct selection and timer auto-scroll.
                bool tf = false, tf2 = false, tf3 = false;
                // Y 좌표에 따른 Cell Drag 시작 위치 검색
                for (int j = Grid_Head_Number; j < Grid_Head_Number + Grid_y_Count; j++)
                {
                    // This scan uses absolute row indices from Grid_Head_Number, so DragY is
                    // absolute like Click_Cell_y.
                    if (e.Y >= Len +Grid_Zero_y && e.Y <= Len + Grid_Height_arr[j] + Grid_Zero_y)
                    {
                        // A row reaching into the bottom band counts as outside, so hovering there
                        // leads to downward scrolling instead of selection.
                        if (e.Y > ClientSize.Height - BottomHeight)
                        {
                            tf3 = true;
                        }
                        DragY = j;
                        tf = true;
                        break;
                    }
                    Len += Grid_Height_arr[j];
                }
                //Right의 Scroll Bar Visible 여부에 따른 X 좌표 Drag 시작 위치 검색
                // The same shift as in MouseDown when the grid is scrolled.
                int ex = e.X + (xScroll.Visible && xScroll.Value > 0 ? Grid_Head_Width + 1 : 0);
                // The vertical scrollbar strip on the right is excluded. Inside the grid, DragX
                // becomes absolute by adding xScroll.Value.
                if (e.X < ClientSize.Width - vScrollBar1.Width && ex > Grid_Zero_x)
                {
                    for (int i = 0; i < Grid_x_Count; i++)
                    {
                        if (ex >= (i * Grid_Width) + Grid_Zero_x && ex <= (i * Grid_Width) + Grid_Zero_x + Grid_Width)
                        {
                            DragX = i + xScroll.Value;
                            tf2 = true;
                            break;
                        }
                    }
                }
                else if (e.X >= ClientSize.Width - vScrollBar1.Width)
                {
                    // Over the vertical scrollbar, DragX is set to Grid_x_Count - 1, but tf2 stays
                    // false, so this move takes the timer path.
                    DragX = Grid_x_Count - 1;
                }
                else if (e.X <= Grid_Zero_x + Grid_Head_Width)
                {
                    // Left of the header edge, DragX is 0 and tf2 stays false, so again the timer
                    // path is taken.
                    DragX = 0;
                }
                // When xScroll is not among the form's controls, a pointer outside the columns is
                // clamped to DragX 0 (left of the grid) or Grid_x_Count, and selection goes on
                // without the timer.
                if (!tf2 && !Controls.Contains(xScroll))
                {
                    tf2 = true;
                    if (e.X <= Grid_Zero_x)
                        DragX = 0;
                    else
                        DragX = Grid_x_Count;
                }

                // X,Y 좌표에 따른 칠하는 범위 Drag
                // X,Y 사이 픽셀 좌표임.
                if (tf && tf2 && !tf3)
                {
                    // Without Ctrl, the old marks are wiped so the rectangle replaces them. With
                    // Ctrl, it adds to them.
                    if (!CtrlPress)
                        Array.Clear(SelectCell, 0, SelectCell.Length);
                    // Back inside the grid, any auto-scroll left from an earlier excursion is
                    // stopped.
                    MoveLeft = false;
                    MoveRight = false;
                    MoveUp = false;
                    MoveDown = false;
                    MoveTick.Stop();
                    // Same direction-independent loop pairs as the Shift-click: only the loops
                    // whose start does not exceed their end mark cells between the anchor and
                    // (DragY, DragX).
                    for (int y = Click_Cell_y; y <= DragY; y++)
                    {
                        Select_y.Add(y);
                        for (int x = Click_Cell_x; x <= DragX; x++)
                        {
                            Select_x.Add(x);
                            SelectCell[y, x] = true;
                        }
                        for (int x = DragX; x <= Click_Cell_x; x++)
                        {
                            Select_x.Add(x);
                            SelectCell[y, x] = true;
                        }
                    }
                    for (int y = DragY; y <= Click_Cell_y; y++)
                    {
                        Select_y.Add(y);
                        for (int x = Click_Cell_x; x <= DragX; x++)
                        {
                            Select_x.Add(x);
                            SelectCell[y, x] = true;
                        }
                        for (int x = DragX; x <= Click_Cell_x; x++)
                        {
                            Select_x.Add(x);
                            SelectCell[y, x] = true;
                        }
                    }
                }
                // XY 좌표 범위 이탈시 설정
                else
                {
                    // The timer is started only when not running, at 50 ms. Later moves outside
                    // only update the direction flags it reads.
                    if (!MoveTick.Enabled)
                    {
                        MoveTick.Interval = 50;
                        MoveTick.Stop();
                        MoveTick.Start();
                    }
                    // Vertically, a pointer outside the rows or in the bottom band sets MoveDown
                    // if it is at or below the band's top, otherwise MoveUp.
                    if (!tf || tf3)
                    {
                        MoveUp = false;
                        MoveDown = false;
                        if (e.Y >= ClientSize.Height - BottomHeight)
                            MoveDown = true;
                        else
                            MoveUp = true;
                    }
                    else
                    {
                        MoveUp = false;
                        MoveDown = false;
                    }
                    // Horizontally, a pointer right of the header edge sets MoveRight, otherwise
                    // MoveLeft. One vertical and one horizontal flag can both be set for diagonal
                    // scrolling.
                    if (!tf2)
                    {
                        MoveRight = false;
                        MoveLeft = false;
                        if (e.X > Grid_Zero_x + Grid_Head_Width)
                            MoveRight = true;
                        else
                            MoveLeft = true;
                    }
                    else
                    {
                        MoveRight = false;
                        MoveLeft = false;
                    }
                }
                // Ctrl Drag
                if (tf2 && tf && !tf3)
                {
                    // Direct selection ends like MouseDown: Fn_Add pairs are marked and the
                    // scratch lists emptied. It repaints here because the timer, which repaints
                    // itself, is stopped.
                    Fn_Add();
                    for (int i = 0; i < Fx.Count; i++)
                    {
                        SelectCell[Fy[i], Fx[i]] = true;
                    }
                    Select_x.Clear();
                    Select_y.Clear();
                    Fx.Clear();
                    Fy.Clear();
                    Invalidate();
                }
            }
        }

        // Drag시 Cell 자동 칠하는 부분
        private void MoveTick_Tick(object sender, EventArgs e)
        {
            // Each tick rebuilds the selection from nothing unless Ctrl is held.
            if (!CtrlPress)
                Array.Clear(SelectCell, 0, SelectCell.Length);
            // Moving right scrolls one column if xScroll is below its Maximum, then fills from the
            // anchor column up to the last column that fits the client width.
            if (MoveRight)
            {
                if (xScroll.Visible)
                    if (xScroll.Value < xScroll.Maximum)
                    {
                        xScroll.Value++;
                    }
                // Integer division drops a partial column. Example: width 1000, Grid_Zero_x 40,
                // Grid_Head_Width 60, Grid_Width 90 gives 900 / 90 = 10, so with xScroll.Value 3
                // the fill stops before column 13.
                int Grid_Right_Count = (ClientSize.Width - Grid_Zero_x - Grid_Head_Width) / Grid_Width;
                for (int y = Click_Cell_y; y <= DragY; y++)
                {
                    Select_y.Add(y);
                    for (int x = Click_Cell_x; x < Grid_Right_Count + xScroll.Value; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
                for (int y = DragY; y <= Click_Cell_y; y++)
                {
                    Select_y.Add(y);
                    for (int x = Click_Cell_x; x < Grid_Right_Count + xScroll.Value; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
            }
            // Moving left fills from the anchor column back to DragX before scrolling one column
            // left, so this tick paints the range as it was before the scroll.
            if (MoveLeft)
            {
                for (int y = Click_Cell_y; y <= DragY; y++)
                {
                    Select_y.Add(y);
                    for (int x = Click_Cell_x; x >= DragX; x--)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
                for (int y = DragY; y <= Click_Cell_y; y++)
                {
                    Select_y.Add(y);
                    for (int x = Click_Cell_x; x >= DragX; x--)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
                if (xScroll.Value > 0)
                    xScroll.Value--;
            }
            // Maximum is raised only when Value + 1 would exceed it, and only while more rows lie
            // below the view.
            if (MoveDown)
            {
                if(Grid_Head_Number + Grid_y_Count - 1 < Grid_Last_Number)
                {
                    if(vScrollBar1.Value+1 > vScrollBar1.Maximum)
                    {
                        vScrollBar1.Maximum++;
                    }
                    vScrollBar1.Value++;
                }
                // Runs when the anchor is at or above the bottom of the view; it fills from the
                // anchor to the last visible row, between columns Click_Cell_x and DragX in either
                // order.
                for (int y = Click_Cell_y; y < (Grid_Head_Number + Grid_y_Count); y++)
                {
                    Select_y.Add(y);

                    for (int x = Click_Cell_x; x <= DragX; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                    for (int x = DragX; x <= Click_Cell_x; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
                // Runs only when the anchor row lies at or beyond the first row past the view. It
                // then fills upward from the anchor to that row.
                for (int y = Click_Cell_y; y >= (Grid_Head_Number + Grid_y_Count); y--)
                {
                    Select_y.Add(y);

                    for (int x = Click_Cell_x; x <= DragX; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                    for (int x = DragX; x <= Click_Cell_x; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
            }
            // Moving up lowers vScrollBar1.Value unless the view is at the top. It then fills
            // between the anchor and Grid_Head_Number; the first loop runs when the anchor is at
            // or below it, the second when at or above.
            if (MoveUp)
            {
                if(Grid_Head_Number != 0)
                vScrollBar1.Value--;
                for (int y = Click_Cell_y; y >= Grid_Head_Number; y--)
                {
                    Select_y.Add(y);
                    for (int x = Click_Cell_x; x <= DragX; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                    for (int x = DragX; x <= Click_Cell_x; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
                for (int y = Click_Cell_y; y <= Grid_Head_Number; y++)
                {
                    Select_y.Add(y);
                    for (int x = Click_Cell_x; x <= DragX; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                    for (int x = DragX; x <= Click_Cell_x; x++)
                    {
                        Select_x.Add(x);
                        SelectCell[y, x] = true;
                    }
                }
            }
            // Each tick ends like a direct drag: Fn_Add pairs are marked, the scratch lists
            // emptied and the grid repainted, every 50 ms until MouseUp or a move back inside
            // stops the timer.
            Fn_Add();
            for (int i = 0; i < Fx.Count; i++)
            {
                SelectCell[Fy[i], Fx[i]] = true;
            }
            Select_x.Clear();
            Select_y.Clear();
            Fx.Clear();
            Fy.Clear();
            Invalidate();
        }
    }
}
