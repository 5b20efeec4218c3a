using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataCentre;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// 数据对比: the stored readings of the ticked devices over one time range, side by side in a
    /// table with one row per record time and a temperature and a humidity column per device.
    /// The device list, the input check and the range filter are shared with FrmUplaodData and
    /// FrmHistroyDataEdit.
    /// </summary>
    public class FrmCompare : Form
    {
        internal ListView lst_Equip;
        internal DateTimePicker dpStart;
        internal DateTimePicker dpEnd;
        private Button btn_Find;
        private DataGridView dgvCompare;

        public FrmCompare()
        {
            InitializeComponent();
            FillDevices(lst_Equip);
            // The default range covers the last 24 hours up to now, as in FrmEquipChart.
            dpStart.Value = DateTime.Now.AddDays(-1.0);
            dpEnd.Value = DateTime.Now;
        }

        #region 公用

        /// <summary>
        /// Lists Program.Param.Controls with a check box each: Text is DevName, Tag the device Key.
        /// </summary>
        internal static void FillDevices(ListView lst)
        {
            foreach (ModuleInfo info in Program.Param.Controls.Values)
            {
                ListViewItem item = new ListViewItem(info.DevName);
                item.SubItems.Add(info.Address.ToString());
                item.Tag = info.Key;
                lst.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns the message to show when fewer than min devices are ticked or the range ends
        /// before it starts, otherwise null.
        /// </summary>
        internal static string CheckInput(ListView lst, int min, DateTime start, DateTime end)
        {
            if (lst.CheckedItems.Count < min)
                return min > 1 ? Lan.GetEn("请至少选择两个设备") : Lan.GetEn("请选择设备");
            if (end < start)
                return Lan.GetEn("结束时间不能早于开始时间");
            return null;
        }

        /// <summary>
        /// Filter for one device's readings in the range, with the date literals FrmEquipChart
        /// gives each database type (# for Access, quoted text otherwise).
        /// </summary>
        internal static string RangeWhere(string devKey, DateTime start, DateTime end)
        {
            string d = Program.Param.DataBaseType == 0 ? "#" : "'";
            return "DevKey = '" + devKey.Replace("'", "''") + "' AND [DateTime] BETWEEN " + d + start.ToString("yyyy-MM-dd HH:mm:ss") + d
                + " AND " + d + end.ToString("yyyy-MM-dd HH:mm:ss") + d;
        }

        #endregion

        /// <summary>
        /// The input check of this dialog: at least two devices and a range in order.
        /// </summary>
        internal string Check()
        {
            return CheckInput(lst_Equip, 2, dpStart.Value, dpEnd.Value);
        }

        /// <summary>
        /// Builds the comparison table of the ticked devices.
        /// </summary>
        internal DataTable LoadCompare()
        {
            BLLHistoryData bll = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            DataTable dt = new DataTable();
            dt.Columns.Add(Lan.GetEn("记录时间"), typeof(DateTime));
            dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
            foreach (ListViewItem item in lst_Equip.CheckedItems)
            {
                DataColumn temp = dt.Columns.Add(item.Text + Lan.GetEn(" 温度"), typeof(float));
                DataColumn humi = dt.Columns.Add(item.Text + Lan.GetEn(" 湿度"), typeof(float));
                foreach (HistoryDataInfo info in bll.GetModelList(RangeWhere(item.Tag.ToString(), dpStart.Value, dpEnd.Value)))
                {
                    DataRow row = dt.Rows.Find(info.DateTime) ?? dt.Rows.Add(info.DateTime);
                    row[temp] = info.TempValue;
                    row[humi] = info.HumiValue;
                }
            }
            dt.DefaultView.Sort = dt.Columns[0].ColumnName;
            return dt;
        }

        private void btn_Find_Click(object sender, EventArgs e)
        {
            string err = Check();
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                dgvCompare.DataSource = LoadCompare().DefaultView;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("加载数据错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void InitializeComponent()
        {
            Panel panel1 = new Panel();
            Label label1 = new Label();
            Label label2 = new Label();
            lst_Equip = new ListView();
            dpStart = new DateTimePicker();
            dpEnd = new DateTimePicker();
            btn_Find = new Button();
            dgvCompare = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(dgvCompare)).BeginInit();
            SuspendLayout();
            label1.Text = Lan.GetEn("开始时间");
            label1.SetBounds(8, 12, 70, 20);
            dpStart.Format = DateTimePickerFormat.Custom;
            dpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dpStart.SetBounds(80, 8, 160, 23);
            label2.Text = Lan.GetEn("结束时间");
            label2.SetBounds(250, 12, 70, 20);
            dpEnd.Format = DateTimePickerFormat.Custom;
            dpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dpEnd.SetBounds(322, 8, 160, 23);
            btn_Find.Text = Lan.GetEn("对比");
            btn_Find.SetBounds(495, 7, 80, 25);
            btn_Find.Click += new EventHandler(btn_Find_Click);
            panel1.Dock = DockStyle.Top;
            panel1.Height = 40;
            panel1.Controls.AddRange(new Control[] { label1, dpStart, label2, dpEnd, btn_Find });
            lst_Equip.CheckBoxes = true;
            lst_Equip.View = View.Details;
            lst_Equip.FullRowSelect = true;
            lst_Equip.Columns.Add(Lan.GetEn("设备名称"), 130);
            lst_Equip.Columns.Add(Lan.GetEn("地址"), 60);
            lst_Equip.Dock = DockStyle.Left;
            lst_Equip.Width = 200;
            dgvCompare.Dock = DockStyle.Fill;
            dgvCompare.ReadOnly = true;
            dgvCompare.AllowUserToAddRows = false;
            dgvCompare.AllowUserToDeleteRows = false;
            Controls.Add(dgvCompare);
            Controls.Add(lst_Equip);
            Controls.Add(panel1);
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmCompare";
            Text = Lan.GetEn("数据对比");
            ((System.ComponentModel.ISupportInitialize)(dgvCompare)).EndInit();
            ResumeLayout(false);
        }
    }
}
