using System;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// 设备编辑：在列表中修改当前工程所有设备（Program.Param.Controls）的名称、位置、地址和 IP。
    /// 确定时检查全部行，无误才写回；关闭后 FrmMain 重建设备控件。
    /// </summary>
    public class FrmDevEdit : Form
    {
        internal DataGridView dgv_Dev;
        private Button btn_OK;
        private Button btn_Cancel;

        public FrmDevEdit()
        {
            InitializeComponent();
            foreach (ModuleInfo m in Program.Param.Controls.Values)
            {
                if (m.DevType == DeviceModel.DeviceType.Label) continue;
                int i = dgv_Dev.Rows.Add(m.DevName, m.DevLocation, m.Address.ToString(), m.IPAddress);
                dgv_Dev.Rows[i].Tag = m;
            }
        }

        /// <summary>
        /// 检查全部行，返回错误信息；无误时写回设备并返回 null
        /// </summary>
        internal string OnOK()
        {
            int n = dgv_Dev.Rows.Count;
            ushort[] addr = new ushort[n];
            for (int i = 0; i < n; i++)
            {
                DataGridViewCellCollection c = dgv_Dev.Rows[i].Cells;
                if (Convert.ToString(c[0].Value).Trim().Length == 0)
                    return Lan.GetEn("设备名称不能为空，请输入！");
                if (!ushort.TryParse(Convert.ToString(c[2].Value), out addr[i]))
                    return Lan.GetEn("设备地址必须是0-65535的整数！");
                for (int j = 0; j < i; j++)
                {
                    if (addr[j] == addr[i] && Convert.ToString(dgv_Dev.Rows[j].Cells[3].Value) == Convert.ToString(c[3].Value))
                        return Lan.GetEn("设备地址已经存在，请重新输入！") + " " + addr[i];
                }
            }
            for (int i = 0; i < n; i++)
            {
                ModuleInfo m = (ModuleInfo)dgv_Dev.Rows[i].Tag;
                DataGridViewCellCollection c = dgv_Dev.Rows[i].Cells;
                m.DevName = Convert.ToString(c[0].Value).Trim();
                m.DevLocation = Convert.ToString(c[1].Value);
                m.Address = addr[i];
                m.IPAddress = Convert.ToString(c[3].Value);
            }
            Tools.MyControl.Modified = true;
            this.DialogResult = DialogResult.OK;
            return null;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string msg = OnOK();
            if (msg != null)
                MessageBox.Show(msg, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void InitializeComponent()
        {
            this.dgv_Dev = new DataGridView();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // dgv_Dev
            this.dgv_Dev.AllowUserToAddRows = false;
            this.dgv_Dev.AllowUserToDeleteRows = false;
            this.dgv_Dev.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgv_Dev.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Dev.Columns.Add("DevName", Lan.GetEn("设备名称"));
            this.dgv_Dev.Columns.Add("DevLocation", Lan.GetEn("安装位置"));
            this.dgv_Dev.Columns.Add("Address", Lan.GetEn("设备地址"));
            this.dgv_Dev.Columns.Add("IPAddress", Lan.GetEn("IP地址"));
            this.dgv_Dev.Location = new System.Drawing.Point(12, 12);
            this.dgv_Dev.Size = new System.Drawing.Size(560, 300);
            // btn_OK
            this.btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_OK.Location = new System.Drawing.Point(416, 324);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Text = Lan.GetEn("确定");
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // btn_Cancel
            this.btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_Cancel.Location = new System.Drawing.Point(497, 324);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Text = Lan.GetEn("取消");
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            // FrmDevEdit
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.dgv_Dev);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("设备编辑");
            this.ResumeLayout(false);
        }
    }
}
