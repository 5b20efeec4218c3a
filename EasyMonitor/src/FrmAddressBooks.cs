/*
 * Collects one address-book entry in a modal dialog. ShowDialog(title, label, regex) sets the
 * caption, the number's label and the pattern, then shows the form. OK runs Accept, which trims
 * the number and checks it against the pattern. On success it fills AddressBook and closes with
 * OK. On failure the message is shown and the number is selected for retyping. Cancel closes
 * without building an entry.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// 添加联系人: one e-mail address or phone number, with a name and a memo. The caller gives the
    /// title, the number's caption and the pattern the number must match.
    /// </summary>
    public class FrmAddressBooks : Form
    {
        private Label lab_Number;
        private Label label2;
        private Label label3;
        internal TextBox txt_Number;
        internal TextBox txt_Name;
        internal TextBox txt_Memo;
        private Button btn_OK;
        private Button btn_Cancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the pattern the trimmed number must match. Regex.IsMatch succeeds on a match
        /// anywhere in the text unless the pattern anchors it.
        /// </summary>
        internal string m_Regex = string.Empty;
        private AddressBook m_AddressBook;

        public FrmAddressBooks()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The entry made on OK.
        /// </summary>
        public AddressBook AddressBook
        {
            get { return m_AddressBook; }
        }

        public DialogResult ShowDialog(string title, string label, string regex)
        {
            this.Text = title;
            lab_Number.Text = label;
            m_Regex = regex;
            return ShowDialog();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string err = Accept();
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_Number.Focus();
                txt_Number.SelectAll();
            }
        }

        /// <summary>
        /// Returns null and sets DialogResult OK when the number matches the pattern, otherwise
        /// the text to show.
        /// </summary>
        internal string Accept()
        {
            string number = txt_Number.Text.Trim();
            if (number.Length == 0 || !Regex.IsMatch(number, m_Regex))
            {
                return Lan.GetEn("输入的格式不正确，请重新输入！");
            }
            // AddressBook stays null until OK is accepted, so callers read it only after
            // ShowDialog returns OK.
            m_AddressBook = new AddressBook();
            m_AddressBook.Number = number;
            m_AddressBook.Name = txt_Name.Text.Trim();
            m_AddressBook.Memo = txt_Memo.Text.Trim();
            // OK has no DialogResult of its own, so this assignment is what closes the modal
            // dialog. After an error the form stays open.
            DialogResult = DialogResult.OK;
            return null;
        }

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
            this.lab_Number = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Number = new System.Windows.Forms.TextBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_Memo = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_Number
            // 
            this.lab_Number.Location = new System.Drawing.Point(15, 18);
            this.lab_Number.Size = new System.Drawing.Size(70, 20);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = Lan.GetEn("姓名：");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 78);
            this.label3.Size = new System.Drawing.Size(70, 20);
            this.label3.Text = Lan.GetEn("备注：");
            // 
            // txt_Number
            // 
            this.txt_Number.Location = new System.Drawing.Point(85, 15);
            this.txt_Number.Size = new System.Drawing.Size(200, 21);
            this.txt_Number.Name = "txt_Number";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(85, 45);
            this.txt_Name.Size = new System.Drawing.Size(200, 21);
            this.txt_Name.Name = "txt_Name";
            // 
            // txt_Memo
            // 
            this.txt_Memo.Location = new System.Drawing.Point(85, 75);
            this.txt_Memo.Size = new System.Drawing.Size(200, 21);
            this.txt_Memo.Name = "txt_Memo";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(125, 110);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(210, 110);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            // 
            // FrmAddressBooks
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this.lab_Number);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Number);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.txt_Memo);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddressBooks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
