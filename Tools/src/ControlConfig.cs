/*
 * A Windows Forms dialog that edits one ModuleInfo. ShowDialog(info, runStatus) first calls
 * LoadInfo, which copies the object's fields into the controls and keeps the object in m_Info, and
 * then shows the form modally. The OK button runs OnOK: CheckInput validates the controls, and
 * only if it passes does SaveInfo copy them back into the same object and set DialogResult to OK.
 * If a check fails, the message is shown and the dialog stays open. All controls are built in code
 * as label/value pairs in a two-column TableLayoutPanel, and the four colour buttons share one
 * ColorDialog handler.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace Tools
{
    /// <summary>
    /// 设备属性：编辑一个设备的 ModuleInfo（MyControl 双击/右键菜单打开）。
    /// 输入只在确定时写回传入的对象，取消则不改动；GetModuleInfo 返回该对象，
    /// 所以 Program.Param.Controls、MyControl.GetInfo 与 ModuleInfo 仍是同一个。
    /// 运行中通讯参数（地址、IP、端口、型号、通讯方式）只读。
    /// </summary>
    public class ControlConfig : Form
    {
        /// <summary>
        /// The object given to LoadInfo, which SaveInfo writes into in place; it is null until
        /// LoadInfo runs, so OnOK and SaveInfo need LoadInfo first.
        /// </summary>
        private ModuleInfo m_Info;
        protected internal TableLayoutPanel tab_Main;
        protected internal TextBox txt_Name, txt_Location, txt_IP;
        protected internal ComboBox cmb_DevType, cmb_CommMode;
        protected internal NumericUpDown num_Address, num_Port, num_TempTop, num_TempBut, num_HumiTop, num_HumiBut, num_X, num_Y, num_Width, num_Height;
        protected internal CheckBox chk_TempTop, chk_TempBut, chk_HumiTop, chk_HumiBut, chk_Enable, chk_EnableAlarm;
        protected internal Button btn_NormalColor, btn_BackColor, btn_MaxAlarmColor, btn_MinAlarmColor, btn_OK, btn_Cancel;

        public ControlConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading comes before showing so the controls already hold the object's values when the
        /// form appears; the result is OK only after OnOK succeeds, and Cancel when the Cancel
        /// button, Escape or the close box ends it.
        /// </summary>
        public DialogResult ShowDialog(ModuleInfo info, bool runStatus)
        {
            LoadInfo(info, runStatus);
            return ShowDialog();
        }

        public ModuleInfo GetModuleInfo
        {
            get { return m_Info; }
        }

        protected internal void LoadInfo(ModuleInfo info, bool runStatus)
        {
            m_Info = info;
            txt_Name.Text = info.DevName;
            txt_Location.Text = info.DevLocation;
            // The items are the boxed enum values, so assigning the enum selects the matching item
            // by value equality.
            cmb_DevType.SelectedItem = info.DevType;
            // 取值超出下拉项时不选，确定时保留原值
            cmb_CommMode.SelectedIndex = info.DevCommMode < cmb_CommMode.Items.Count ? info.DevCommMode : -1;
            SetValue(num_Address, info.Address);
            txt_IP.Text = info.IPAddress;
            SetValue(num_Port, info.Port);
            chk_TempTop.Checked = info.TempTopEn; SetValue(num_TempTop, info.TempTopAlarmValue);
            chk_TempBut.Checked = info.TempButEn; SetValue(num_TempBut, info.TempButAlarmValue);
            chk_HumiTop.Checked = info.HumiTopEn; SetValue(num_HumiTop, info.HumiTopAlarmValue);
            chk_HumiBut.Checked = info.HumiButEn; SetValue(num_HumiBut, info.HumiButAlarmValue);
            chk_Enable.Checked = info.Enable;
            chk_EnableAlarm.Checked = info.EnableAlarm;
            SetValue(num_X, info.Xpos); SetValue(num_Y, info.Ypos);
            SetValue(num_Width, info.Width); SetValue(num_Height, info.Height);
            btn_NormalColor.BackColor = info.NormalColor;
            btn_BackColor.BackColor = info.BackColor;
            btn_MaxAlarmColor.BackColor = info.MaxAlarmColor;
            btn_MinAlarmColor.BackColor = info.MinAlarmColor;
            //运行中不能修改通讯参数
            num_Address.Enabled = txt_IP.Enabled = num_Port.Enabled = cmb_DevType.Enabled = cmb_CommMode.Enabled = !runStatus;
        }

        /// <summary>
        /// Clamps into the control's Minimum..Maximum before assigning, because NumericUpDown.Value
        /// throws outside that range; for example a stored Width of 5 shows as 20 and is saved as
        /// 20 if OK is pressed.
        /// </summary>
        private static void SetValue(NumericUpDown n, float v)
        {
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, (decimal)v));
        }

        /// <summary>
        /// 检查输入，返回错误信息；无误返回 null
        /// </summary>
        protected virtual string CheckInput()
        {
            IPAddress ip;
            if (txt_Name.Text.Trim().Length == 0)
                return Lan.GetEn("设备名称不能为空，请输入！");
            // An empty IP box is accepted; any other text must parse as an IPv4 or IPv6 address.
            if (txt_IP.Text.Length > 0 && !IPAddress.TryParse(txt_IP.Text, out ip))
                return Lan.GetEn("请输入合法的IP地址！");
            // Both limit pairs are compared even when their check boxes are off, and equal values
            // fail: a top of 30.0 with a bottom of 30.0 is rejected.
            if (num_TempTop.Value <= num_TempBut.Value || num_HumiTop.Value <= num_HumiBut.Value)
                return Lan.GetEn("报警上限必须大于报警下限！");
            return null;
        }

        protected virtual void SaveInfo()
        {
            m_Info.DevName = txt_Name.Text.Trim();
            m_Info.DevLocation = txt_Location.Text;
            // TypeName is taken from the enum name of the chosen type, so the two fields always
            // agree after a save.
            m_Info.DevType = (DeviceModel.DeviceType)cmb_DevType.SelectedItem;
            m_Info.TypeName = m_Info.DevType.ToString();
            if (cmb_CommMode.SelectedIndex >= 0) m_Info.DevCommMode = cmb_CommMode.SelectedIndex;
            // The casts cannot overflow because num_Address and num_Port are limited to 0..65535,
            // and the integer controls below have no decimal places, so nothing is cut off.
            m_Info.Address = (ushort)num_Address.Value;
            m_Info.IPAddress = txt_IP.Text;
            m_Info.Port = (int)num_Port.Value;
            m_Info.TempTopEn = chk_TempTop.Checked; m_Info.TempTopAlarmValue = (float)num_TempTop.Value;
            m_Info.TempButEn = chk_TempBut.Checked; m_Info.TempButAlarmValue = (float)num_TempBut.Value;
            m_Info.HumiTopEn = chk_HumiTop.Checked; m_Info.HumiTopAlarmValue = (float)num_HumiTop.Value;
            m_Info.HumiButEn = chk_HumiBut.Checked; m_Info.HumiButAlarmValue = (float)num_HumiBut.Value;
            m_Info.Enable = chk_Enable.Checked;
            m_Info.EnableAlarm = chk_EnableAlarm.Checked;
            m_Info.Xpos = (int)num_X.Value; m_Info.Ypos = (int)num_Y.Value;
            m_Info.Width = (int)num_Width.Value; m_Info.Height = (int)num_Height.Value;
            m_Info.NormalColor = btn_NormalColor.BackColor;
            m_Info.BackColor = btn_BackColor.BackColor;
            m_Info.MaxAlarmColor = btn_MaxAlarmColor.BackColor;
            m_Info.MinAlarmColor = btn_MinAlarmColor.BackColor;
        }

        /// <summary>
        /// 确定：检查通过则写回并返回 OK，否则返回错误信息
        /// </summary>
        internal string OnOK()
        {
            // Nothing is written to m_Info unless every check passes, so a rejected entry leaves
            // the object as it was.
            string msg = CheckInput();
            if (msg != null) return msg;
            SaveInfo();
            // Setting DialogResult on a modal form closes it; on the error path it stays unset, so
            // the dialog remains open for correction.
            this.DialogResult = DialogResult.OK;
            return null;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string msg = OnOK();
            if (msg != null)
                MessageBox.Show(msg, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shared by the four colour buttons: each button's BackColor holds its chosen colour until
        /// SaveInfo copies it, and the picker opens on that colour.
        /// </summary>
        private void btn_Color_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = ((Button)sender).BackColor;
                if (dlg.ShowDialog() == DialogResult.OK) ((Button)sender).BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// With two columns, the panel puts each pair into the next row from left to right, so the
        /// call order in InitializeComponent is the row order; only Label captions are anchored
        /// left, and every value control is set to a width of 160.
        /// </summary>
        protected void AddRow(Control label, Control value)
        {
            if (label is Label) ((Label)label).Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            value.Width = 160;
            tab_Main.Controls.Add(label);
            tab_Main.Controls.Add(value);
        }

        private NumericUpDown NewNum(decimal min, decimal max, int decimals)
        {
            return new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals };
        }

        private Button NewColor()
        {
            Button b = new Button { FlatStyle = FlatStyle.Flat };
            b.Click += new EventHandler(btn_Color_Click);
            return b;
        }

        /// <summary>
        /// DevCommMode is read and written as SelectedIndex, so it is a position in the list that
        /// Enum.GetNames returns; the type combo holds the DeviceType values themselves.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab_Main = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            this.txt_Name = new TextBox();
            this.txt_Location = new TextBox();
            this.cmb_DevType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (DeviceModel.DeviceType t in Enum.GetValues(typeof(DeviceModel.DeviceType))) this.cmb_DevType.Items.Add(t);
            this.cmb_CommMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmb_CommMode.Items.AddRange(Enum.GetNames(typeof(DeviceModel.DeviceCommModeType)));
            this.num_Address = NewNum(0, 65535, 0);
            this.txt_IP = new TextBox();
            this.num_Port = NewNum(0, 65535, 0);
            this.chk_TempTop = new CheckBox { Text = Lan.GetEn("温度上限") };
            this.num_TempTop = NewNum(-200, 1000, 1);
            this.chk_TempBut = new CheckBox { Text = Lan.GetEn("温度下限") };
            this.num_TempBut = NewNum(-200, 1000, 1);
            this.chk_HumiTop = new CheckBox { Text = Lan.GetEn("湿度上限") };
            this.num_HumiTop = NewNum(0, 100, 1);
            this.chk_HumiBut = new CheckBox { Text = Lan.GetEn("湿度下限") };
            this.num_HumiBut = NewNum(0, 100, 1);
            this.chk_Enable = new CheckBox { Text = Lan.GetEn("启用设备") };
            this.chk_EnableAlarm = new CheckBox { Text = Lan.GetEn("启用报警") };
            this.num_X = NewNum(0, 10000, 0);
            this.num_Y = NewNum(0, 10000, 0);
            this.num_Width = NewNum(20, 2000, 0);
            this.num_Height = NewNum(20, 2000, 0);
            this.btn_NormalColor = NewColor();
            this.btn_BackColor = NewColor();
            this.btn_MaxAlarmColor = NewColor();
            this.btn_MinAlarmColor = NewColor();
            this.btn_OK = new Button { Text = Lan.GetEn("确定") };
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel = new Button { Text = Lan.GetEn("取消"), DialogResult = DialogResult.Cancel };

            AddRow(new Label { Text = Lan.GetEn("设备名称") }, txt_Name);
            AddRow(new Label { Text = Lan.GetEn("安装位置") }, txt_Location);
            AddRow(new Label { Text = Lan.GetEn("设备型号") }, cmb_DevType);
            AddRow(new Label { Text = Lan.GetEn("通讯方式") }, cmb_CommMode);
            AddRow(new Label { Text = Lan.GetEn("设备地址") }, num_Address);
            AddRow(new Label { Text = Lan.GetEn("IP地址") }, txt_IP);
            AddRow(new Label { Text = Lan.GetEn("端口") }, num_Port);
            AddRow(chk_TempTop, num_TempTop);
            AddRow(chk_TempBut, num_TempBut);
            AddRow(chk_HumiTop, num_HumiTop);
            AddRow(chk_HumiBut, num_HumiBut);
            AddRow(chk_Enable, chk_EnableAlarm);
            AddRow(new Label { Text = "X" }, num_X);
            AddRow(new Label { Text = "Y" }, num_Y);
            AddRow(new Label { Text = Lan.GetEn("宽度") }, num_Width);
            AddRow(new Label { Text = Lan.GetEn("高度") }, num_Height);
            AddRow(new Label { Text = Lan.GetEn("正常颜色") }, btn_NormalColor);
            AddRow(new Label { Text = Lan.GetEn("背景颜色") }, btn_BackColor);
            AddRow(new Label { Text = Lan.GetEn("上限报警颜色") }, btn_MaxAlarmColor);
            AddRow(new Label { Text = Lan.GetEn("下限报警颜色") }, btn_MinAlarmColor);
            AddRow(btn_OK, btn_Cancel);
            this.btn_Cancel.Width = this.btn_OK.Width;

            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("设备属性");
            this.Controls.Add(this.tab_Main);
        }
    }
}
