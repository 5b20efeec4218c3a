/*
 * Lets the user edit and save one device's stored readings over a chosen time range. The
 * constructor fills the device list and defaults the range to the last 24 hours. Find checks the
 * selection, loads the records into dtEdit and binds that table to the grid. Save sends each row
 * marked Modified back to the database and then marks every row unchanged. Save does nothing until
 * a Find has filled dtEdit.
 */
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
    /// 历史数据编辑: loads one device's records in a range through BLLHistoryData.GetDataEdit
    /// and writes the rows the user changed back through BLLHistoryData.Update (name, location,
    /// temperature, humidity and time, by DataID).
    /// </summary>
    public class FrmHistroyDataEdit : Form
    {
        private ListView lst_Equip;
        private DateTimePicker dpStart;
        private DateTimePicker dpEnd;
        private Button btn_Find;
        private Button btn_Save;
        private DataGridView dgvEdit;
        /// <summary>
        /// Null until the first successful Find, and replaced by each later one; its row states are
        /// how Save tells which rows were edited.
        /// </summary>
        private DataTable dtEdit;

        public FrmHistroyDataEdit()
        {
            InitializeComponent();
            FrmCompare.FillDevices(lst_Equip);
            dpStart.Value = DateTime.Now.AddDays(-1.0);
            dpEnd.Value = DateTime.Now;
        }

        private void btn_Find_Click(object sender, EventArgs e)
        {
            // A non-null result is the message to show, and nothing is loaded.
            string err = FrmCompare.CheckInput(lst_Equip, 1, dpStart.Value, dpEnd.Value);
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                BLLHistoryData bll = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                // Only the first ticked device is loaded.
                dtEdit = bll.GetDataEdit(FrmCompare.RangeWhere(lst_Equip.CheckedItems[0].Tag.ToString(), dpStart.Value, dpEnd.Value)).Tables[0];
                // Rebinding replaces the previous table, so edits not yet saved in it are dropped.
                dgvEdit.DataSource = dtEdit;
                // 编号 and 设备类型 are not written back by Update.
                dgvEdit.Columns[0].ReadOnly = true;
                dgvEdit.Columns[2].ReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("加载数据错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (dtEdit == null) return;
            // Commits the cell still being edited, so its value reaches dtEdit and its row is
            // marked Modified before the loop reads RowState.
            dgvEdit.EndEdit();
            try
            {
                BLLHistoryData bll = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                int count = 0;
                foreach (DataRow row in dtEdit.Rows)
                {
                    // The grid allows no added or deleted rows, so Modified is the only changed
                    // state a row can be in.
                    if (row.RowState != DataRowState.Modified) continue;
                    // Columns in GetDataEdit's order: 编号, 设备名称, 设备类型, 位置, 温度值, 湿度值, 保存时间.
                    HistoryDataInfo info = new HistoryDataInfo();
                    info.DataID = row[0].ToString();
                    info.DevName = row[1].ToString();
                    info.DevLocation = row[3].ToString();
                    // A blank or non-numeric cell makes Convert throw; the catch then shows the
                    // error, after earlier rows in the loop were already updated.
                    info.TempValue = Convert.ToSingle(row[4]);
                    info.HumiValue = Convert.ToSingle(row[5]);
                    info.DateTime = Convert.ToDateTime(row[6]);
                    // count includes only rows for which Update returned true.
                    if (bll.Update(info)) count++;
                }
                // Every row returns to Unchanged, so a second Save sends only edits made after
                // this one.
                dtEdit.AcceptChanges();
                MessageBox.Show(string.Format(Lan.GetEn("已保存 {0} 条记录"), count), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The filling grid is added before the docked list and panel so it takes the space they
        /// leave.
        /// </summary>
        private void InitializeComponent()
        {
            Panel panel1 = new Panel();
            lst_Equip = new ListView();
            dpStart = new DateTimePicker();
            dpEnd = new DateTimePicker();
            btn_Find = new Button();
            btn_Save = new Button();
            dgvEdit = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(dgvEdit)).BeginInit();
            SuspendLayout();
            dpStart.Format = DateTimePickerFormat.Custom;
            dpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dpStart.SetBounds(8, 8, 160, 23);
            dpEnd.Format = DateTimePickerFormat.Custom;
            dpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dpEnd.SetBounds(176, 8, 160, 23);
            btn_Find.Text = Lan.GetEn("查询");
            btn_Find.SetBounds(346, 7, 80, 25);
            btn_Find.Click += new EventHandler(btn_Find_Click);
            btn_Save.Text = Lan.GetEn("保存");
            btn_Save.SetBounds(434, 7, 80, 25);
            btn_Save.Click += new EventHandler(btn_Save_Click);
            panel1.Dock = DockStyle.Top;
            panel1.Height = 40;
            panel1.Controls.AddRange(new Control[] { dpStart, dpEnd, btn_Find, btn_Save });
            lst_Equip.CheckBoxes = true;
            lst_Equip.View = View.Details;
            lst_Equip.Columns.Add(Lan.GetEn("设备名称"), 130);
            lst_Equip.Columns.Add(Lan.GetEn("地址"), 60);
            lst_Equip.Dock = DockStyle.Left;
            lst_Equip.Width = 200;
            dgvEdit.Dock = DockStyle.Fill;
            dgvEdit.AllowUserToAddRows = false;
            dgvEdit.AllowUserToDeleteRows = false;
            Controls.Add(dgvEdit);
            Controls.Add(lst_Equip);
            Controls.Add(panel1);
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmHistroyDataEdit";
            Text = Lan.GetEn("历史数据编辑");
            ((System.ComponentModel.ISupportInitialize)(dgvEdit)).EndInit();
            ResumeLayout(false);
        }
    }
}
