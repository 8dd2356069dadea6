/*
 * Runs a find/replace dialog whose two combo boxes keep a most-recent-first history of entered
 * texts. Clicking Find, or pressing Enter in the find combo, moves the current find text to the
 * top of its list. Replace and Replace All, or Enter in the replace combo, do the same for both
 * the find and the replace texts. Escape closes the dialog, and closing hands focus back to the
 * Form1 passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class Finder : MetroFramework.Forms.MetroForm
    {
      #region 생성자
        /// <summary>
        /// Main form from the constructor, used here only to regain focus in OnClosed.
        /// </summary>
        Form1 Main;
        public Finder(Form1 frm1)
        {
            InitializeComponent();
            Main = frm1;
            Finder_Combo.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            // Wired through the Change_combo property, which returns the designer's Change_Combo,
            // so it is the same control.
            Change_combo.KeyPress += new KeyPressEventHandler(Change_combo_KeyPress);
            KeyPress += new KeyPressEventHandler(Finder_KeyPress);
            Find_btn.Click += new EventHandler(Find_btn_Click);
            Change_btn.Click += new EventHandler(Change_btn_Click);
            // Replace All shares Replace's handler, so both buttons update the history
            // identically.
            All_Change_btn.Click += new EventHandler(Change_btn_Click); 
        }
        #endregion
        #region 상위 오버라이드
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form before the base class still processes the key.
            if (keyData == Keys.Escape)
            {
                Close();    
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Finder 폼 / 버튼 / 체크박스 / 콤보박스
        private void Change_btn_Click(object sender, EventArgs e)      //바꾸기 버튼
        {
            // Removing the history entry that equals the text can clear the text with it, so both
            // texts are kept aside and put back.
            string find = Finder_Combo.Text, change = Change_combo.Text;
            //Finder_Combo.전체목록==플마 콤보.전체목록일 때 플마 콤보 인덱스 지우기
            for (int i = 0; i < Finder_Combo.Items.Count; i++)
            {
                // Plain string equality is case-sensitive, so "abc" and "ABC" stay as separate
                // history entries.
                if (find == Finder_Combo.Items[i].ToString())
                {
                    Finder_Combo.Items.RemoveAt(i);
                }
            }
            //Fi_Combo.전체목록==arry를 Fi_combo.Items로하고 선택된 Fi_combo인덱스=="" Fi_combo의 전체 목록추가
            var arry = new object[Finder_Combo.Items.Count];
            // Example: items [b, a, c] and find "a" become [b, c] after removal, then [a] after
            // Clear and Add, then [a, b, c] after AddRange.
            Finder_Combo.Items.CopyTo(arry, 0);
            Finder_Combo.Items.Clear();
            Finder_Combo.Items.Add(find);
            Finder_Combo.Items.AddRange(arry);
            Finder_Combo.Text = find;
            //찾을 내용과 마찬가지
            for (int i = 0; i < Change_combo.Items.Count; i++)
            {
                if (change == Change_combo.Items[i].ToString())
                {
                    Change_combo.Items.RemoveAt(i);
                }
            }
            // The replace history gets the same move-to-front treatment with the replace text.
            arry = new object[Change_combo.Items.Count];
            Change_combo.Items.CopyTo(arry, 0);
            Change_combo.Items.Clear();
            Change_combo.Items.Add(change);
            Change_combo.Items.AddRange(arry);
            Change_combo.Text = change;
        }
        private void Find_btn_Click(object sender, EventArgs e)         //찾기 버튼
        {
            // Unlike Replace, only the find history is reordered here.
            string find = Finder_Combo.Text;
            //Finder_Combo.전체목록==플마 콤보.전체목록일 때 플마 콤보 인덱스 지우기
            for (int i = 0; i < Finder_Combo.Items.Count; i++)
            {
                if (find == Finder_Combo.Items[i].ToString())
                {
                    Finder_Combo.Items.RemoveAt(i);
                }
            }
            //Fi_Combo.전체목록==arry를 Fi_combo.Items로하고 선택된 Fi_combo인덱스=="" Fi_combo의 전체 목록추가
            var arry = new object[Finder_Combo.Items.Count];
            Finder_Combo.Items.CopyTo(arry, 0);
            Finder_Combo.Items.Clear();
            Finder_Combo.Items.Add(find);
            Finder_Combo.Items.AddRange(arry);
            Finder_Combo.Text = find;
        }
        private void Finder_KeyPress(object sender, KeyPressEventArgs e)    //키보드 esc키 눌렀을 때 Finder창 닫기
        {
            // 27 is the Escape character; KeyPreview is set in the designer, so the form sees keys
            // typed into its controls.
            if (e.KeyChar == 27)
                Close();
        }
        private void Finder_Load(object sender, EventArgs e)            //Finder 로드
        {
        }
        /// <summary>
        /// These read-only properties expose the buttons, combos and check boxes as base WinForms
        /// types.
        /// </summary>
        public Button Find_btn { get { return Find_Btn; } }              //찾기 버튼
        public Button Change_btn { get { return Change_Btn; } }          //바꾸기 버튼
        public Button All_Change_btn { get { return All_Change_Btn; } }  //모두 바꾸기 버튼
        public ComboBox Find_Combo { get { return Finder_Combo; } }      //찾을 내용 콤보
        public ComboBox Change_combo { get { return Change_Combo; } }    //바꿀 내용 콤보
        public CheckBox Ck_Case { get { return Ck_대소문자; } }     //대소문자 구분 체크박스
        public CheckBox Ck_Word { get { return Ck_단어; } }           //단어 단위로 체크박스
        public CheckBox Ck_Up { get { return Ck_위로; } }            //위로 검색체크박스
        #endregion
        #region 찾을 내용/ 바꿀 내용 콤보박스 입력시 엔터치면 실행되는 클릭 함수
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)     
        {
            char ch = e.KeyChar;
            // 13 is the carriage return sent by Enter; every other key passes through unchanged.
            if (ch != (char)13) return;
            // Marking the key handled keeps the combo from processing the Enter character itself.
            e.Handled = true;
            // Enter in the find combo behaves like clicking Find.
            Find_btn_Click(Find_btn, new EventArgs());
        }
        private void Change_combo_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (ch != (char)13) return;
            e.Handled = true;
            // Enter in the replace combo behaves like clicking Replace.
            Change_btn_Click(Change_btn, new EventArgs());
        }
        #endregion
        #region Finder 폼 포커스
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Focus returns to the main form once the dialog has closed.
            Main.Focus();
            Main.Focus();
        }
        #endregion

    }
    class Focus : Control //Finder 폼 포커스
    {

    }
}
