/*
 * A modal options dialog for an advanced paste. After OK, the caller reads whether device address,
 * read register and write register should each go up by one, plus a copy count from 1 to 50.
 * Checkbox handlers copy each box into a private flag that a read-only property exposes. The OK
 * and Cancel buttons set DialogResult.
 */
using System;
using System.Windows.Forms;

namespace EasyMonitor
{
    public partial class FrmSeniorPaste : Form
    {
        public FrmSeniorPaste()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it writes Text on the controls that call
            // creates.
            Language();
        }

        void Language()
        {
            // Any value other than 0 or 1 keeps the texts from the designer resources.
            switch (Program.Param.Language)
            {

                case 0: //简体
                    chk_Addr.Text = Lauguage.Lan.GetEn("设备地址自动加1");
                    btn_OK.Text = Lauguage.Lan.GetEn("确定粘贴");
                    chk_RregAddr.Text = Lauguage.Lan.GetEn("读寄存器自动加1");
                    chk_WregAddr.Text = Lauguage.Lan.GetEn("写寄存器自动加1");
                    btn_Cancel.Text = Lauguage.Lan.GetEn("取消");
                    label1.Text = Lauguage.Lan.GetEn("复制数量：");
                    this.Text = Lauguage.Lan.GetEn("高级粘贴选项");
                    break;

                case 1: //英语
                    chk_Addr.Text = "Device address auto-increment one";
                    btn_OK.Text = "Done";
                    chk_RregAddr.Text = "Read register auto-increment one";
                    chk_WregAddr.Text = "Write register auto-increment one";
                    btn_Cancel.Text = "Cancel";
                    label1.Text = "Copy Count：";
                    this.Text = "Senior Paste Options";
                    break;

            }
        }

        /// <summary>
        /// These flags start false and change only in the CheckedChanged handlers below.
        /// </summary>
        bool m_Addr = false;//设备地址是否加1
        public bool Address { get { return m_Addr; } }

        bool m_WAddr = false;//写寄存器地址是否加1
        public bool WriteRegAddress { get { return m_WAddr; } }

        bool m_RAddr = false;//读寄存器地址是否加1
        public bool ReadRegAddress { get { return m_RAddr; } }

        /// <summary>
        /// Reads the spinner directly; its designer range of 1 to 50 keeps the cast exact.
        /// </summary>
        public int Count { get { return (int)num_CopyCount.Value; } }//粘贴数量

        private void chk_Addr_CheckedChanged(object sender, EventArgs e)
        {
            m_Addr = chk_Addr.Checked;
        }

        private void chk_RregAddr_CheckedChanged(object sender, EventArgs e)
        {
            m_RAddr = chk_RregAddr.Checked;
        }

        private void chk_WregAddr_CheckedChanged(object sender, EventArgs e)
        {
            m_WAddr = chk_WregAddr.Checked;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes it and returns this value from
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

    }
}
