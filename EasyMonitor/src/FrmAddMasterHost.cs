/*
 * Collects settings for a new management host, either networked or serial. The type combo box
 * toggles which inputs are enabled. On OK, CheckInput validates only the fields for that type, the
 * matching info object is filled, and DialogResult closes the dialog. Callers read GetHostModel to
 * know whether MasterHost or Host433 holds the entered values.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// 添加管理主机：网络(IP+端口)或串口(串口号+波特率+主机地址)
    /// </summary>
    public class FrmAddMasterHost : Form
    {
        private Label lbl_Model;
        internal ComboBox cmb_Model;
        private Label lbl_IP;
        internal TextBox txt_IP;
        private Label lbl_Port;
        internal NumericUpDown num_Port;
        private Label lbl_Comm;
        private ComboBox cmb_Comm;
        private Label lbl_BaudRate;
        private ComboBox cmb_BaudRate;
        private Label lbl_Address;
        private NumericUpDown num_Address;
        private Button btn_OK;
        private Button btn_Cancel;

        /// <summary>
        /// Both objects exist from the start. Only the one matching the chosen type is filled on
        /// OK, and the other keeps its defaults.
        /// </summary>
        private MasterHostInfo m_MasterHost = new MasterHostInfo();
        private Host433Info m_Host433 = new Host433Info();

        public FrmAddMasterHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 主机类型
        /// </summary>
        public DeviceModel.HostModel GetHostModel
        {
            // Index 1 means serial. Any other index, including -1 when nothing is selected, counts
            // as network.
            get { return cmb_Model.SelectedIndex == 1 ? DeviceModel.HostModel.串口 : DeviceModel.HostModel.网络; }
        }

        /// <summary>
        /// 网络主机
        /// </summary>
        public MasterHostInfo MasterHost
        {
            get { return m_MasterHost; }
        }

        /// <summary>
        /// 串口主机
        /// </summary>
        public Host433Info Host433
        {
            get { return m_Host433; }
        }

        /// <summary>
        /// Also runs when InitializeComponent selects index 0, so the form opens with the network
        /// inputs enabled.
        /// </summary>
        private void cmb_Model_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool net = GetHostModel == DeviceModel.HostModel.网络;
            txt_IP.Enabled = net;
            num_Port.Enabled = net;
            cmb_Comm.Enabled = !net;
            cmb_BaudRate.Enabled = !net;
            num_Address.Enabled = !net;
        }

        /// <summary>
        /// 检查输入，返回错误信息，正确时返回null
        /// </summary>
        internal string CheckInput()
        {
            IPAddress ip;
            if (GetHostModel == DeviceModel.HostModel.网络)
            {
                // The four-part check is needed because IPAddress.TryParse also accepts forms with
                // fewer dot-separated parts.
                if (txt_IP.Text.Trim().Split('.').Length != 4 || !IPAddress.TryParse(txt_IP.Text.Trim(), out ip))
                    return Lan.GetEn("请输入正确的IP地址！");
            }
            else if (cmb_Comm.Text.Trim().Length == 0)
            {
                return Lan.GetEn("请选择串口！");
            }
            return null;
        }

        internal void btn_OK_Click(object sender, EventArgs e)
        {
            string msg = CheckInput();
            if (msg != null)
            {
                MessageBox.Show(msg, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (GetHostModel == DeviceModel.HostModel.网络)
            {
                m_MasterHost.MasterHostIP = txt_IP.Text.Trim();
                m_MasterHost.Port = (int)num_Port.Value;
                m_MasterHost.HostModel = DeviceModel.HostModel.网络;
            }
            else
            {
                m_Host433.HostPort = cmb_Comm.Text.Trim();
                // The baud list is a drop-down list with 9600 preselected, so the text is always
                // one of the listed numbers.
                m_Host433.BaudRate = Convert.ToInt32(cmb_BaudRate.Text);
                // The address box runs from 0 to 255, so the cast to byte cannot overflow.
                m_Host433.Address = (byte)num_Address.Value;
            }
            // Setting DialogResult closes the modal dialog. On a validation error the dialog stays
            // open and keeps the input.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbl_Model = new Label();
            this.cmb_Model = new ComboBox();
            this.lbl_IP = new Label();
            this.txt_IP = new TextBox();
            this.lbl_Port = new Label();
            this.num_Port = new NumericUpDown();
            this.lbl_Comm = new Label();
            this.cmb_Comm = new ComboBox();
            this.lbl_BaudRate = new Label();
            this.cmb_BaudRate = new ComboBox();
            this.lbl_Address = new Label();
            this.num_Address = new NumericUpDown();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();

            Label[] labels = { lbl_Model, lbl_IP, lbl_Port, lbl_Comm, lbl_BaudRate, lbl_Address };
            string[] texts = { "主机类型：", "IP地址：", "端口：", "串口：", "波特率：", "主机地址：" };
            Control[] inputs = { cmb_Model, txt_IP, num_Port, cmb_Comm, cmb_BaudRate, num_Address };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = Lan.GetEn(texts[i]);
                labels[i].Location = new Point(12, 15 + i * 30);
                labels[i].Size = new Size(80, 20);
                inputs[i].Location = new Point(95, 12 + i * 30);
                inputs[i].Size = new Size(150, 21);
                this.Controls.Add(labels[i]);
                this.Controls.Add(inputs[i]);
            }
            // cmb_Model
            this.cmb_Model.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Model.Items.AddRange(new object[] { Lan.GetEn("网络"), Lan.GetEn("串口") });
            this.cmb_Model.SelectedIndexChanged += new EventHandler(this.cmb_Model_SelectedIndexChanged);
            // num_Port
            this.num_Port.Minimum = 1;
            this.num_Port.Maximum = 65535;
            this.num_Port.Value = 8000;
            // cmb_Comm
            this.cmb_Comm.Items.AddRange(SerialPort.GetPortNames());
            // cmb_BaudRate
            this.cmb_BaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_BaudRate.Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.cmb_BaudRate.SelectedIndex = 2;
            // num_Address
            this.num_Address.Maximum = 255;
            this.num_Address.Value = 1;
            // btn_OK
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            this.btn_OK.Location = new Point(89, 195);
            this.btn_OK.Size = new Size(75, 25);
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // btn_Cancel
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            this.btn_Cancel.Location = new Point(170, 195);
            this.btn_Cancel.Size = new Size(75, 25);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            // FrmAddMasterHost
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(260, 232);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("添加管理主机");
            this.cmb_Model.SelectedIndex = 0;
            this.ResumeLayout(false);
        }
    }
}
