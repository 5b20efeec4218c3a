/*
 * Extends the ControlConfig device form with a device-count field. It is used both to add a run of
 * new devices and, through ShowDevProperty, to edit the shared properties of a selection with
 * per-device fields locked.
 */
using System;
using System.Windows.Forms;
using Lauguage;
using Module;
using Tools;

namespace EasyMonitor
{
    /// <summary>
    /// 添加设备（tool_NewMulti：ShowDialog() 后按 DevCount 从 GetModuleInfo 的地址起逐个加一添加），
    /// 以及多选设备的批量属性（ShowDevProperty：名称、位置、地址、IP、端口、型号、坐标与数量不参与，只读）。
    /// </summary>
    public class DevProperty : ControlConfig
    {
        /// <summary>
        /// Set only by ShowDevProperty. It makes CheckInput skip the duplicate-address check,
        /// because no address is being assigned.
        /// </summary>
        private bool m_Multi;
        protected internal NumericUpDown num_DevCount;
        public int DevCount;

        public DevProperty()
        {
            InitializeComponent();
            LoadInfo(new ModuleInfo(), false);
        }

        public DialogResult ShowDevProperty(ModuleInfo info)
        {
            LoadInfo(info, false);
            m_Multi = true;
            this.Text = Lan.GetEn("设备属性");
            txt_Name.Enabled = txt_Location.Enabled = num_Address.Enabled = txt_IP.Enabled = num_Port.Enabled = false;
            cmb_DevType.Enabled = num_X.Enabled = num_Y.Enabled = num_DevCount.Enabled = false;
            return ShowDialog();
        }

        protected override string CheckInput()
        {
            string msg = base.CheckInput();
            // Base errors are returned first. For new devices, each address from the start value
            // up is checked against every non-label device on the same IP, with a null IP counting
            // as empty. A start of 5 with a count of 3 checks 5, 6 and 7.
            if (msg != null || m_Multi) return msg;
            // 新设备的地址（起始地址起 DevCount 个）不能与已有设备（同一 IP）重复
            for (int i = 0; i < num_DevCount.Value; i++)
            {
                foreach (ModuleInfo m in Program.Param.Controls.Values)
                {
                    if (m.DevType != DeviceModel.DeviceType.Label && m.Address == num_Address.Value + i && (m.IPAddress ?? "") == txt_IP.Text)
                        return Lan.GetEn("设备地址已经存在，请重新输入！") + " " + m.Address;
                }
            }
            return null;
        }

        protected override void SaveInfo()
        {
            base.SaveInfo();
            // Copied out here so the caller can read how many devices to add after the dialog
            // closes.
            DevCount = (int)num_DevCount.Value;
        }

        private void InitializeComponent()
        {
            this.num_DevCount = new NumericUpDown { Minimum = 1, Maximum = 255 };
            this.tab_Main.Controls.Remove(this.btn_OK);
            this.tab_Main.Controls.Remove(this.btn_Cancel);
            AddRow(new Label { Text = Lan.GetEn("设备数量") }, num_DevCount);
            AddRow(btn_OK, btn_Cancel);
            this.btn_Cancel.Width = this.btn_OK.Width;
            this.Text = Lan.GetEn("添加设备");
        }
    }
}
