/*
 * Lists the configured devices, loads each checked device's history records for a date range from
 * the history database, and plots temperature and/or humidity curves with optional alarm-limit
 * lines. Checking a device or pressing Find clears ChartList, calls DataFilter once per checked
 * device to refill it, and then calls showHumiture, showTemp or showHumi according to
 * cbbChartType. ChartList is the state shared by all of these: the chart-type combo and the clear
 * button reuse it without querying again. The form also handles zoom reset, printing, palette
 * choice and row numbering in the history grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.OleDb;
using System.Data.SqlClient;
using Lauguage;
using DataCentre;
namespace EasyMonitor
{
    public partial class FrmEquipChart : System.Windows.Forms.Form
    {
        #region filed
        /// <summary>
        /// Control fields that InitializeComponent in the designer part assigns by these exact
        /// names; renaming one here requires the same change there.
        /// </summary>
        System.Windows.Forms.SplitContainer splitContainer1;
        System.Windows.Forms.ListView lst_Equip;
        System.Windows.Forms.ColumnHeader columnHeader9;
        System.Windows.Forms.ColumnHeader columnHeader10;
        System.Windows.Forms.Label label2;
        private ToolStrip tsCurveOptions;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cbbChartType;
        private ToolStripButton btn_Recover;
        private Panel panel1;
        private Button btn_ClearChart;
        private Button btn_Find;
        private DateTimePicker dpEnd;
        private Label label4;
        private DateTimePicker dpStart;
        private Label label3;
        private CheckBox chk_DisplayTopBut;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_Print;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 取消缩放ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 打印图表ToolStripMenuItem;
        private ColumnHeader columnHeader1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label lab_LoadStatus;
        private DataGridView dgvHistory;
        private DataGridViewTextBoxColumn DevName;
        private DataGridViewTextBoxColumn RecDateTime;
        private DataGridViewTextBoxColumn DevType;
        private DataGridViewTextBoxColumn DevAddress;
        private DataGridViewTextBoxColumn DevLocation;
        private DataGridViewTextBoxColumn TempValue;
        private DataGridViewTextBoxColumn HumiValue;
        private DataGridViewTextBoxColumn TempAlarmRange;
        private DataGridViewTextBoxColumn HumiAlarmRange;
        private DataGridViewTextBoxColumn DataFlag;
        private TabPage tabPage2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private ImageList imageList1;
        /// <summary>
        /// One entry per checked device, keyed by the list item text (the device name), each
        /// holding the rows DataFilter read for the current date range. It is cleared at the start
        /// of every reload, and the show methods only read it.
        /// </summary>
        private IList<ChartDataTable> ChartList = new List<ChartDataTable >();

        #endregion
        /// <summary>
        /// Fills the device list, selects the first palette and sets the default range to the 24
        /// hours before the form opens. Controls must exist, so InitializeComponent has to run
        /// first.
        /// </summary>
        public FrmEquipChart()
        {
            InitializeComponent();
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                // Text is the device name, which later becomes both the DevName filter in
                // DataFilter and the ChartList key. Tag keeps the device's Key value.
                ListViewItem lst_EquipItem = new ListViewItem();
                lst_EquipItem.Text = Program.Param.Controls.Values[i].DevName;
                lst_EquipItem.Tag = Program.Param.Controls.Values[i].Key;
                // Meters of either kind, in any comm mode, plus the three monitor/controller types
                // in comm mode 1, get a text second column. Every other device shows its numeric
                // Address.
                if (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.Meter || Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.Meter485 ||
                    (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.ThriMonitor && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.SingleMonitor && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.THRController && Program.Param.Controls.Values[i].DevCommMode == 1))
                {
                    // Inside that group, only meters in comm mode 2 show PassWord. Every other
                    // member, including meters in other modes, shows IPAddress.
                    if ((Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.Meter || Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.Meter485) && Program.Param.Controls.Values[i].DevCommMode == 2)
                    {
                        lst_EquipItem.SubItems.Add(Program.Param.Controls.Values[i].PassWord);
                    }
                    else
                    {
                        lst_EquipItem.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                    }
                }
                else
                {
                    lst_EquipItem.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                // Third column is the device's ParentID.
                lst_EquipItem.SubItems.Add(Program.Param.Controls.Values[i].ParentID);
                lst_Equip.Items.Add(lst_EquipItem);
            }
            // Setting the index raises toolStripComboBox1_SelectedIndexChanged here in the
            // constructor, so the first palette name must parse as a ChartColorPalette member or
            // construction throws.
            toolStripComboBox1.SelectedIndex = 0;
            // The start picker defaults to exactly one day before the end picker. For example,
            // opening at 10:00 gives a range from 10:00 the previous day to 10:00 today.
            dpStart.Value = System.DateTime.Now.AddDays(-1.0);
            dpEnd.Value = System.DateTime.Now;
        }
        /// <summary>
        /// Builds a WHERE fragment from the device name and the date strings, reads history rows
        /// through BLLHistoryData, and stores the first returned table in ChartList under
        /// strDeviceSN. Errors from the query are shown in a message box, and ChartList is then
        /// left without an entry for that device.
        /// </summary>
        private void DataFilter(string strDeviceSN, string strStartDate, string strEndDate, string strSearch)
        {
            try
            {
                BLLHistoryData _Bllhistorydata = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                StringBuilder strWhere = new StringBuilder();
                // Single quotes in the name are doubled so that a name such as O'Hare ends up as
                // 'O''Hare' inside the string literal.
                if (strDeviceSN != "")
                {
                    strWhere.Append("DevName = '" + strDeviceSN.Replace("'", "''") + "' AND ");
                }
                if (strStartDate != "" && strEndDate != "")
                {
                    // DataBaseType 0 wraps the dates in # signs, the Access/Jet date literal
                    // syntax that OleDb queries use. Any other type quotes them as strings, for
                    // example [DateTime] BETWEEN '2000-01-01 00:00:00' AND '2000-01-02 00:00:00'.
                    if (Program.Param.DataBaseType == 0)
                    {
                        strWhere.Append(" [DateTime] BETWEEN #" + strStartDate + "# AND #" + strEndDate + "# ");
                    }
                    else
                    {
                        strWhere.Append(" [DateTime] BETWEEN '" + strStartDate + "' AND '" + strEndDate + "' ");
                    }
                }
                DataSet ds = _Bllhistorydata.GetList(strWhere.ToString());
                // A null result or a DataSet with no tables adds nothing, so that device simply
                // gets no curve.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Entries already stored under the same key are removed before the fresh table
                    // is added, so one device name maps to the newest query result.
                    for (int i = 0; i < ChartList.Count; i++)
                    {
                        if (ChartList[i].Key == strDeviceSN)
                        {
                            ChartList.RemoveAt(i);
                        }
                    }
                    ChartList.Add(new ChartDataTable(strDeviceSN, ds.Tables[0]));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("初始化错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Reloads every checked device for the picker range and redraws in the current chart type.
        /// Series and legends are cleared first so curves from the previous query do not remain.
        /// </summary>
        private void btn_Find_Click(object sender, EventArgs e)
        {
            ChartList.Clear();
            chart1.Series.Clear();
            chart1.Legends.Clear();
            for (int i = 0; i < lst_Equip.CheckedItems.Count; i++)
            {
                // Both pickers are formatted as yyyy-MM-dd HH:mm:ss. That is the text DataFilter
                // places between its date delimiters.
                DataFilter(lst_Equip.CheckedItems[i].Text, dpStart.Value.ToString("yyyy-MM-dd HH:mm:ss"), dpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty);
            }
            // Index 0 draws both quantities, 1 temperature only and 2 humidity only. An unselected
            // combo (-1) or any other value falls to the combined view.
            switch (cbbChartType.SelectedIndex)
            {
                case 0:
                    showHumiture(ChartList);
                    break;
                case 1:
                    showTemp(ChartList);
                    break;
                case 2:
                    showHumi(ChartList);
                    break;
                default:
                    showHumiture(ChartList);
                    break;
            }
        }
        /// <summary>
        /// Applies the shared look to a chart area. Dashed grey cursors are enabled on both axes,
        /// and user selection on both axes lets a drag zoom in; btn_Recover_Click undoes that zoom.
        /// The title is placed on Y.
        /// </summary>
        private void initChartArea(ChartArea chartArea, string strAxisYTitle)
        {
            chartArea.CursorX.IsUserEnabled = true;
            chartArea.CursorX.LineColor = Color.Gray;
            chartArea.CursorX.LineDashStyle = ChartDashStyle.Dash;

            chartArea.CursorY.IsUserEnabled = true;
            chartArea.CursorY.LineColor = Color.Gray;
            chartArea.CursorY.LineDashStyle = ChartDashStyle.Dash;

            // The Y axis scales to the data rather than to zero, so readings spread across 20–25 ℃
            // fill the area instead of being squeezed near the top.
            chartArea.AxisY.IsStartedFromZero = false;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.BackColor = Color.White;

            chartArea.AxisY.MajorGrid.Enabled = false;
            chartArea.AxisX.MajorGrid.Enabled = false;
            chartArea.AxisY.Title = strAxisYTitle;
            // Stacked orientation draws the title's characters one under another along the axis.
            chartArea.AxisY.TextOrientation = TextOrientation.Stacked;
            chartArea.AxisY.TitleAlignment = StringAlignment.Far;
            // The embedded newline splits each X label into a date line and a time line.
            chartArea.AxisX.LabelStyle.Format = "yyyy-MM-dd\n HH:mm:ss";
            chartArea.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
        }
        /// <summary>
        /// Parses an alarm-range string of three space-separated tokens and returns {low, high}
        /// from the first and third tokens. The middle token is ignored, so "20 ~ 40" yields {20,
        /// 40}. Any other token count, or a parse failure, gives defaults: {10, 30} when type is 1
        /// (used for temperature), otherwise {35, 75} (used for humidity).
        /// </summary>
        private float[] GetRound(string val, byte type)
        {
            char[] spiltChar = { ' ' };
            float[] fRes = new float[2];
            // Splitting on a single space means double spaces produce empty tokens and change the
            // count. For example "20  ~ 40" gives four tokens and falls to the defaults.
            string[] strTemp = val.Split(spiltChar);
            if (strTemp.Length == 3)
            {
                try
                {
                    fRes[0] = float.Parse(strTemp[0]);
                    fRes[1] = float.Parse(strTemp[2]);
                }
                catch
                {
                    if (type == 1)
                    {//默认值 10 30
                        fRes[0] = 10;
                        fRes[1] = 30;
                    }
                    else
                    {//默认值 35 75
                        fRes[0] = 35;
                        fRes[1] = 75;
                    }
                }
            }
            else
            {
                if (type == 1)
                {//默认值 10 30
                    fRes[0] = 10;
                    fRes[1] = 30;
                }
                else
                {//默认值 35 75
                    fRes[0] = 35;
                    fRes[1] = 75;
                }
            }
            return fRes;
        }
        /// <summary>
        /// Draws two chart areas, "Temp" and "Humi", with one temperature and one humidity series
        /// per ChartList entry. When chk_DisplayTopBut is checked, it also draws constant upper and
        /// lower limit lines in each area. Nothing is drawn for an empty list. Any exception, for
        /// example from a table with no rows, is shown in a message box, and the parts already
        /// added to the chart stay.
        /// </summary>
        public void showHumiture(IList<ChartDataTable> Ct)
        {
            try
            {
                float[] f1 = new float[2];
                float[] f2 = new float[2];
                if (Ct.Count > 0)
                {
                    // Areas are rebuilt on every call because switching chart type changes which
                    // areas exist. The series below bind to the areas by the names "Temp" and
                    // "Humi".
                    chart1.ChartAreas.Clear();
                    ChartArea ChartArea_Temp = new ChartArea("Temp");
                    ChartArea ChartArea_Humi = new ChartArea("Humi");

                    chart1.ChartAreas.Add(ChartArea_Temp);
                    chart1.ChartAreas.Add(ChartArea_Humi);
                    initChartArea(ChartArea_Temp, Lan.GetEn("温度 ℃"));
                    initChartArea(ChartArea_Humi, Lan.GetEn("湿度 %RH"));
                    // Limits come from the first row of the first device only. These same values
                    // are used in every device's tooltips and limit lines. f1 holds the
                    // temperature limits and f2 the humidity limits, each as {low, high}.
                    f1 = GetRound(Ct[0].Table.Rows[0]["TempAlarmRange"].ToString(), 1);
                    f2 = GetRound(Ct[0].Table.Rows[0]["HumiAlarmRange"].ToString(), 2);
                    chart1.Legends.Clear();
                    chart1.Series.Clear();
                    Legend lgd = new Legend("Lengend");
                    lgd.Docking = Docking.Top;
                    lgd.Alignment = StringAlignment.Center;
                    chart1.Legends.Add(lgd);

                    // The four limit series are always created, so the fill loops further down can
                    // reference them. They join the chart only when the checkbox is checked, and
                    // otherwise are filled nowhere.
                    Series Serie_Humi_Top = new Series(Lan.GetEn("湿度上限"));
                    Series Serie_Humi_Low = new Series(Lan.GetEn("湿度下限"));
                    Series Serie_Temp_Top = new Series(Lan.GetEn("温度上限"));
                    Series Serie_Temp_Low = new Series(Lan.GetEn("温度下限"));
                    if (chk_DisplayTopBut.Checked == true)
                    {
                        chart1.Series.Add(Serie_Humi_Top);
                        Serie_Humi_Top.ChartArea = "Humi";
                        Serie_Humi_Top.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Humi_Top.LegendText = Lan.GetEn("湿度上限");
                        Serie_Humi_Top.BorderWidth = 2;

                        chart1.Series.Add(Serie_Humi_Low);
                        Serie_Humi_Low.ChartArea = "Humi";
                        Serie_Humi_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Humi_Low.LegendText = Lan.GetEn("湿度下限");
                        Serie_Humi_Low.BorderWidth = 2;

                        chart1.Series.Add(Serie_Temp_Top);
                        Serie_Temp_Top.ChartArea = "Temp";
                        Serie_Temp_Top.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Temp_Top.LegendText = Lan.GetEn("温度上限");
                        Serie_Temp_Top.BorderWidth = 2;

                        chart1.Series.Add(Serie_Temp_Low);
                        Serie_Temp_Low.ChartArea = Lan.GetEn("Temp");
                        Serie_Temp_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Temp_Low.LegendText = Lan.GetEn("温度下限");
                        Serie_Temp_Low.BorderWidth = 2;
                    }

                    // Series names are built from the device key. The chart's Series collection
                    // requires unique names, so each key must produce distinct names.
                    for (int Cnt = 0; Cnt < Ct.Count; Cnt++)
                    {
                        Series Serie_Humi = new Series(string.Format(Lan.GetEn("{0}-湿度"), Ct[Cnt].Key));
                        chart1.Series.Add(Serie_Humi);
                        Serie_Humi.ChartArea = "Humi";
                        Serie_Humi.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Humi.LegendText = string.Format(Lan.GetEn("{0}-湿度"), Ct[Cnt].Key);
                        Serie_Humi.BorderWidth = 1;

                        Series Serie_Temp = new Series(string.Format(Lan.GetEn("{0}-温度"), Ct[Cnt].Key));
                        chart1.Series.Add(Serie_Temp);
                        Serie_Temp.ChartArea = "Temp";
                        Serie_Temp.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Temp.LegendText = string.Format(Lan.GetEn("{0}-温度"), Ct[Cnt].Key);
                        Serie_Temp.BorderWidth = 1;
                        // Each new series starts empty, so Points[NC] is the point just added by
                        // AddXY and receives that row's tooltip. The X value is the DateTime text
                        // and the Y value is the reading text from the same row.
                        for (int NC = 0; NC < Ct[Cnt].Table.Rows.Count; NC++)
                        {
                            Serie_Temp.Points.AddXY(Ct[Cnt].Table.Rows[NC]["DateTime"].ToString(), Ct[Cnt].Table.Rows[NC]["TempValue"].ToString());
                            // The tooltip shows the reading, the upper limit (f1[1]), the lower
                            // limit (f1[0]) and the timestamp. For a reading of 22.5 with limits
                            // {10, 30}, it lists 22.5 ℃, 30 ℃ and 10 ℃.
                            Serie_Temp.Points[NC].ToolTip = Lan.GetEn("当前温度：") + Ct[Cnt].Table.Rows[NC]["TempValue"].ToString() + " ℃" + Lan.GetEn("\n温度上限：") + f1[1].ToString() + Lan.GetEn(" ℃\n温度下限：") + f1[0].ToString() + Lan.GetEn(" ℃\n时间：") + Ct[Cnt].Table.Rows[NC]["DateTime"].ToString();

                            Serie_Humi.Points.AddXY(Ct[Cnt].Table.Rows[NC]["DateTime"].ToString(), Ct[Cnt].Table.Rows[NC]["HumiValue"].ToString());
                            Serie_Humi.Points[NC].ToolTip = Lan.GetEn("当前湿度：") + Ct[Cnt].Table.Rows[NC]["HumiValue"].ToString() + " %RH" + Lan.GetEn("\n湿度上限：") + f2[1].ToString() + Lan.GetEn(" %RH\n湿度下限：") + f2[0].ToString() + Lan.GetEn(" %RH\n时间：") + Ct[Cnt].Table.Rows[NC]["DateTime"].ToString();

                        }


                    }

                    // Limit lines are drawn as flat series at f[1] and f[0], sampled at the
                    // DateTime values of a single table, so they span that table's timestamps.
                    if (chk_DisplayTopBut.Checked == true)
                    {
                        // With several devices, the loop below decides whose timestamps the limit
                        // lines follow. With one device, they follow that device's own rows.
                        if (Ct.Count > 1)
                        {
                            System.Data.DataTable Ct0 = Ct[0].Table;
                            for (int D_Cnt = 0; D_Cnt < Ct.Count - 1; D_Cnt++)
                            {
                                if (Ct[D_Cnt].Table.Rows.Count < Ct[D_Cnt + 1].Table.Rows.Count)
                                {
                                    Ct0 = Ct[D_Cnt].Table;
                                }
                            }
                            for (int DataTableCnt = 0; DataTableCnt < Ct0.Rows.Count; DataTableCnt++)
                            {
                                Serie_Humi_Top.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f2[1]);
                                Serie_Humi_Low.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f2[0]);
                                Serie_Temp_Top.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f1[1]);
                                Serie_Temp_Low.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f1[0]);
                            }
                        }
                        else
                        {
                            for (int DataTableCnt = 0; DataTableCnt < Ct[0].Table.Rows.Count; DataTableCnt++)
                            {
                                Serie_Humi_Top.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f2[1]);
                                Serie_Humi_Low.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f2[0]);
                                Serie_Temp_Top.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f1[1]);
                                Serie_Temp_Low.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f1[0]);
                            }
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Temperature-only version of showHumiture. It builds a single "Temp" area, one series per
        /// ChartList entry, and optional upper and lower temperature limit lines. The limits come
        /// from the first table's first row via GetRound with type 1. An empty list draws nothing,
        /// and exceptions are shown in a message box.
        /// </summary>
        public void showTemp(IList<ChartDataTable> Ct)
        {
            try
            {
                float[] f1 = new float[2];
                if (Ct.Count > 0)
                {
                    // Removing the "Humi" area here is why btn_Recover_Click resets only "Temp"
                    // for index 1.
                    chart1.ChartAreas.Clear();
                    ChartArea ChartArea_Temp = new ChartArea("Temp");

                    chart1.ChartAreas.Add(ChartArea_Temp);
                    initChartArea(ChartArea_Temp, Lan.GetEn("温度 ℃"));
                    f1 = GetRound(Ct[0].Table.Rows[0]["TempAlarmRange"].ToString(), 1);
                    chart1.Legends.Clear();
                    chart1.Series.Clear();
                    Legend lgd = new Legend("Lengend");
                    lgd.Docking = Docking.Top;
                    lgd.Alignment = StringAlignment.Center;
                    chart1.Legends.Add(lgd);

                    // Both limit series are created unconditionally but are added and filled only
                    // when the checkbox is checked.
                    Series Serie_Temp_Top = new Series(Lan.GetEn("温度上限"));
                    Series Serie_Temp_Low = new Series(Lan.GetEn("温度下限"));
                    if (chk_DisplayTopBut.Checked == true)
                    {
                        chart1.Series.Add(Serie_Temp_Top);
                        Serie_Temp_Top.ChartArea = "Temp";
                        Serie_Temp_Top.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Temp_Top.LegendText = Lan.GetEn("温度上限");
                        Serie_Temp_Top.BorderWidth = 2;

                        chart1.Series.Add(Serie_Temp_Low);
                        Serie_Temp_Low.ChartArea = "Temp";
                        Serie_Temp_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Temp_Low.LegendText = Lan.GetEn("温度下限");
                        Serie_Temp_Low.BorderWidth = 2;
                    }

                    for (int Cnt = 0; Cnt < Ct.Count; Cnt++)
                    {
                        Series Serie_Temp = new Series(string.Format(Lan.GetEn("{0}-温度"), Ct[Cnt].Key));
                        chart1.Series.Add(Serie_Temp);
                        Serie_Temp.ChartArea = "Temp";
                        Serie_Temp.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Temp.LegendText = string.Format(Lan.GetEn("{0}-温度"), Ct[Cnt].Key);
                        Serie_Temp.BorderWidth = 1;
                        // Points[NC] refers to the point just added, because the series was
                        // created empty for this device.
                        for (int NC = 0; NC < Ct[Cnt].Table.Rows.Count; NC++)
                        {
                            Serie_Temp.Points.AddXY(Ct[Cnt].Table.Rows[NC]["DateTime"].ToString(), Ct[Cnt].Table.Rows[NC]["TempValue"].ToString());
                            Serie_Temp.Points[NC].ToolTip = Lan.GetEn("当前温度：") + Ct[Cnt].Table.Rows[NC]["TempValue"].ToString() + " ℃" + Lan.GetEn("\n温度上限：") + f1[1].ToString() + Lan.GetEn(" ℃\n温度下限：") + f1[0].ToString() + Lan.GetEn(" ℃\n时间：") + Ct[Cnt].Table.Rows[NC]["DateTime"].ToString();
                        }
                    }

                    // Flat lines at f1[1] and f1[0] follow the timestamps of one chosen table, as
                    // in showHumiture.
                    if (chk_DisplayTopBut.Checked == true)
                    {
                        #region 标准曲线
                        if (Ct.Count > 1)//如果是多个仪表出来的数据
                        {
                            System.Data.DataTable Ct0 = Ct[0].Table;
                            for (int D_Cnt = 0; D_Cnt < Ct.Count - 1; D_Cnt++)
                            {
                                if (Ct[D_Cnt].Table.Rows.Count < Ct[D_Cnt + 1].Table.Rows.Count)
                                {
                                    Ct0 = Ct[D_Cnt].Table;
                                }
                            }
                            for (int DataTableCnt = 0; DataTableCnt < Ct0.Rows.Count; DataTableCnt++)
                            {
                                Serie_Temp_Top.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f1[1]);
                                Serie_Temp_Low.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f1[0]);
                            }
                        }
                        else
                        {
                            for (int DataTableCnt = 0; DataTableCnt < Ct[0].Table.Rows.Count; DataTableCnt++)
                            {
                                Serie_Temp_Top.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f1[1]);
                                Serie_Temp_Low.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f1[0]);
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Humidity-only version of showHumiture. It builds a single "Humi" area with per-device
        /// humidity series and optional limit lines. The limits come from the first table's first
        /// row via GetRound with type 2, with defaults {35, 75}. An empty list draws nothing, and
        /// exceptions are shown in a message box.
        /// </summary>
        public void showHumi(IList<ChartDataTable> Ct)
        {
            try
            {
                float[] f2 = new float[2];
                if (Ct.Count > 0)
                {
                    chart1.ChartAreas.Clear();
                    ChartArea ChartArea_Humi = new ChartArea("Humi");

                    chart1.ChartAreas.Add(ChartArea_Humi);
                    initChartArea(ChartArea_Humi, Lan.GetEn("湿度 %RH"));

                    // Only the first device's range is read. Its values label every device's
                    // tooltips and set the height of the limit lines.
                    f2 = GetRound(Ct[0].Table.Rows[0]["HumiAlarmRange"].ToString(), 2);
                    chart1.Legends.Clear();
                    chart1.Series.Clear();
                    Legend lgd = new Legend("Lengend");
                    lgd.Docking = Docking.Top;
                    lgd.Alignment = StringAlignment.Center;
                    chart1.Legends.Add(lgd);

                    Series Serie_Humi_Top = new Series(Lan.GetEn("湿度上限"));
                    Series Serie_Humi_Low = new Series(Lan.GetEn("湿度下限"));
                    if (chk_DisplayTopBut.Checked == true)
                    {
                        chart1.Series.Add(Serie_Humi_Top);
                        Serie_Humi_Top.ChartArea = "Humi";
                        Serie_Humi_Top.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Humi_Top.LegendText = Lan.GetEn("湿度上限");
                        Serie_Humi_Top.BorderWidth = 2;

                        chart1.Series.Add(Serie_Humi_Low);
                        Serie_Humi_Low.ChartArea = "Humi";
                        Serie_Humi_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Humi_Low.LegendText = Lan.GetEn("湿度下限");
                        Serie_Humi_Low.BorderWidth = 2;
                    }


                    for (int Cnt = 0; Cnt < Ct.Count; Cnt++)
                    {
                        Series Serie_Humi = new Series(string.Format(Lan.GetEn("{0}-湿度"), Ct[Cnt].Key));
                        chart1.Series.Add(Serie_Humi);
                        Serie_Humi.ChartArea = "Humi";
                        Serie_Humi.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        Serie_Humi.LegendText = string.Format(Lan.GetEn("{0}-湿度"), Ct[Cnt].Key);
                        Serie_Humi.BorderWidth = 1;
                        // The Y values are the HumiValue texts. Each tooltip repeats the shared
                        // upper and lower humidity limits from f2.
                        for (int NC = 0; NC < Ct[Cnt].Table.Rows.Count; NC++)
                        {
                            Serie_Humi.Points.AddXY(Ct[Cnt].Table.Rows[NC]["DateTime"].ToString(), Ct[Cnt].Table.Rows[NC]["HumiValue"].ToString());
                            Serie_Humi.Points[NC].ToolTip = Lan.GetEn("当前湿度：") + Ct[Cnt].Table.Rows[NC]["HumiValue"].ToString() + " %RH" + Lan.GetEn("\n湿度上限：") + f2[1].ToString() + Lan.GetEn(" %RH\n湿度下限：") + f2[0].ToString() + Lan.GetEn(" %RH\n时间：") + Ct[Cnt].Table.Rows[NC]["DateTime"].ToString();
                        }
                    }

                    // Flat lines at f2[1] and f2[0] follow the timestamps of one chosen table.
                    if (chk_DisplayTopBut.Checked == true)
                    {
                        #region 标准曲线
                        if (Ct.Count > 1)//如果是多个仪表出来的数据
                        {
                            System.Data.DataTable Ct0 = Ct[0].Table;
                            for (int D_Cnt = 0; D_Cnt < Ct.Count - 1; D_Cnt++)
                            {
                                if (Ct[D_Cnt].Table.Rows.Count < Ct[D_Cnt + 1].Table.Rows.Count)
                                {
                                    Ct0 = Ct[D_Cnt].Table;
                                }
                            }
                            for (int DataTableCnt = 0; DataTableCnt < Ct0.Rows.Count; DataTableCnt++)
                            {
                                Serie_Humi_Top.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f2[1]);
                                Serie_Humi_Low.Points.AddXY(Ct0.Rows[DataTableCnt]["DateTime"].ToString(), f2[0]);
                            }
                        }
                        else
                        {
                            for (int DataTableCnt = 0; DataTableCnt < Ct[0].Table.Rows.Count; DataTableCnt++)
                            {
                                Serie_Humi_Top.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f2[1]);
                                Serie_Humi_Low.Points.AddXY(Ct[0].Table.Rows[DataTableCnt]["DateTime"].ToString(), f2[0]);
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Appends one grid row per record in dt, rounding readings to one decimal and turning the
        /// DewValue alarm bits into status text and cell colours. dt is always disposed in the
        /// finally block, even when filter is true and no rows are added, so callers must not use
        /// the table afterwards.
        /// </summary>
        public void LoadHistoryData(ref DataGridView dgvControl, System.Data.DataTable dt, DateTime startTime, DateTime EndTime, bool filter)
        {
            int iRow = 0;
            // Rows are written from the current row count onward, so new records are appended
            // below existing ones. Because user-added rows are disabled, that count is also the
            // index of the row that Rows.Add has just created.
            iRow = dgvHistory.Rows.Count;
            try
            {
                if (!filter)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dgvControl.Rows.Add();
                        dgvControl[0, iRow].Value = dt.Rows[i]["DevName"].ToString();
                        dgvControl[1, iRow].Value = dt.Rows[i]["DateTime"];   //时间
                        dgvControl[2, iRow].Value = dt.Rows[i]["DevType"].ToString();
                        dgvControl[3, iRow].Value = dt.Rows[i]["DevAddress"].ToString();
                        dgvControl[4, iRow].Value = dt.Rows[i]["DevLocation"].ToString();
                        // The reading is parsed as float and rounded to one decimal, so a stored
                        // "23.456" is displayed as 23.5. A non-numeric value throws and stops the
                        // load at this row.
                        dgvControl[5, iRow].Value = Math.Round((double)float.Parse(dt.Rows[i]["TempValue"].ToString()), 1);
                        dgvControl[6, iRow].Value = Math.Round((double)float.Parse(dt.Rows[i]["HumiValue"].ToString()), 1);
                        dgvControl[7, iRow].Value = dt.Rows[i]["TempAlarmRange"].ToString();
                        dgvControl[8, iRow].Value = dt.Rows[i]["HumiAlarmRange"].ToString();

                        // DewValue is read as a bit set: 1 is the temperature upper limit, 2 the
                        // temperature lower limit, 4 the humidity upper limit and 8 the humidity
                        // lower limit. byte.Parse throws on values above 255 or on non-numeric
                        // text. Rows added before the failure stay in the grid, and the exception
                        // is shown in a message box.
                        byte d = byte.Parse(dt.Rows[i]["DewValue"].ToString());
                        string strState = string.Empty;
                        if (d > 0)
                        {
                            // Each set bit appends its label and colours the affected reading cell
                            // and the status text. For example, d = 5 marks the temperature and
                            // humidity cells and gives the temperature-upper label followed by the
                            // humidity-upper label.
                            if ((d & 1) == 1)
                            {
                                strState = Lan.GetEn("温度上限");
                                dgvControl[5, iRow].Style.BackColor = Color.LightCoral;
                                dgvControl[5, iRow].Style.ForeColor = Color.White;
                                dgvControl[9, iRow].Style.ForeColor = Color.Red;
                            }
                            if ((d & 2) == 2)
                            {
                                strState += Lan.GetEn(" 温度下限");
                                dgvControl[5, iRow].Style.BackColor = Color.LightCoral;
                                dgvControl[5, iRow].Style.ForeColor = Color.White;
                                dgvControl[9, iRow].Style.ForeColor = Color.Red;
                            }
                            if ((d & 4) == 4)
                            {
                                strState += Lan.GetEn(" 湿度上限");
                                dgvControl[6, iRow].Style.BackColor = Color.LightCoral;
                                dgvControl[6, iRow].Style.ForeColor = Color.White;
                                dgvControl[9, iRow].Style.ForeColor = Color.Red;
                            }
                            if ((d & 8) == 8)
                            {
                                strState += Lan.GetEn(" 湿度下限");
                                dgvControl[6, iRow].Style.BackColor = Color.LightCoral;
                                dgvControl[6, iRow].Style.ForeColor = Color.White;
                                dgvControl[9, iRow].Style.ForeColor = Color.Red;
                            }
                            // When d is exactly 1, the text built above is replaced by the 报警数据
                            // label, and the status text stays red.
                            if (d == 1)
                            {
                                strState = Lan.GetEn("报警数据");
                                dgvControl[9, iRow].Style.ForeColor = Color.Red;
                            }

                        }
                        else
                        {
                            // Zero means no alarm bits, which gives the 正常数据 status with default
                            // colours.
                            strState = Lan.GetEn("正常数据");
                        }
                        dgvControl[9, iRow].Value = strState;
                        iRow++;
                    }

            }
                else
                {

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Lan.GetEn("加载数据错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        /// <summary>
        /// Any check or uncheck in the device list triggers a full reload: ChartList, the chart and
        /// the history grid are all emptied. DataFilter then runs for every item still checked, and
        /// the chart is redrawn in the current type. Each click therefore queries the database once
        /// per checked device.
        /// </summary>
        private void lst_Equip_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ChartList.Clear();
            chart1.Series.Clear();
            chart1.Legends.Clear();
            dgvHistory.Rows.Clear();
            for (int i = 0; i < lst_Equip.CheckedItems.Count; i++)
            {
                DataFilter(lst_Equip.CheckedItems[i].Text, dpStart.Value.ToString("yyyy-MM-dd HH:mm:ss"), dpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty);
            }
            switch (cbbChartType.SelectedIndex)
            {
                case 0:
                    showHumiture(ChartList);
                    break;
                case 1:
                    showTemp(ChartList);
                    break;
                case 2:
                    showHumi(ChartList);
                    break;
                default:
                    showHumiture(ChartList);
                    break;
            }
        }
        /// <summary>
        /// Resets the zoom on both axes of the areas the current chart type uses. ZoomReset(100)
        /// pops up to 100 stacked zoom levels, which returns to the full view after repeated
        /// drag-zooms.
        /// </summary>
        private void btn_Recover_Click(object sender, EventArgs e)
        {
            try
            {
                // Area lookup by name throws when that area is absent, for example before any
                // chart has been drawn. The catch turns that into a message box.
                switch (cbbChartType.SelectedIndex)
                {
                    case 0:
                        chart1.ChartAreas["Temp"].AxisY.ScaleView.ZoomReset(100);
                        chart1.ChartAreas["Temp"].AxisX.ScaleView.ZoomReset(100);

                        chart1.ChartAreas["Humi"].AxisY.ScaleView.ZoomReset(100);
                        chart1.ChartAreas["Humi"].AxisX.ScaleView.ZoomReset(100);
                        break;
                    case 1:
                        chart1.ChartAreas["Temp"].AxisY.ScaleView.ZoomReset(100);
                        chart1.ChartAreas["Temp"].AxisX.ScaleView.ZoomReset(100);
                        break;
                    case 2:
                        chart1.ChartAreas["Humi"].AxisY.ScaleView.ZoomReset(100);
                        chart1.ChartAreas["Humi"].AxisX.ScaleView.ZoomReset(100);
                        break;
                    default:
                        chart1.ChartAreas["Temp"].AxisY.ScaleView.ZoomReset(100);
                        chart1.ChartAreas["Temp"].AxisX.ScaleView.ZoomReset(100);

                        chart1.ChartAreas["Humi"].AxisY.ScaleView.ZoomReset(100);
                        chart1.ChartAreas["Humi"].AxisX.ScaleView.ZoomReset(100);
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void cbbChartType_DropDownStyleChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Redraws from the rows already in ChartList without querying again. With an empty list,
        /// the show methods leave the chart unchanged.
        /// </summary>
        private void cbbChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbbChartType.SelectedIndex)
            {
                case 0:
                    showHumiture(ChartList);
                    break;
                case 1:
                    showTemp(ChartList);
                    break;
                case 2:
                    showHumi(ChartList);
                    break;
                default:
                    showHumiture(ChartList);
                    break;
            }
        }
        /// <summary>
        /// Removes the curves and legends only. ChartList and the chart areas stay, so changing the
        /// chart type redraws the same data.
        /// </summary>
        private void btn_ClearChart_Click(object sender, EventArgs e)
        {
            chart1.Series.Clear();
            chart1.Legends.Clear();
        }
        /// <summary>
        /// The selected item's text must match a ChartColorPalette member name exactly. Enum.Parse
        /// is case-sensitive and throws on any other text; nothing in this handler catches that.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            chart1.Palette = (ChartColorPalette)Enum.Parse(typeof(ChartColorPalette), this.toolStripComboBox1.Text);
        }
        /// <summary>
        /// Print(true) shows the print dialog before printing. Failures, such as a missing printer,
        /// appear in a plain message box.
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataVisualization.Charting.PrintingManager pm = chart1.Printing;
                pm.Print(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Draws a 1-based row number in each row header after the row is painted, so row index 0
        /// shows "1". The text is right-aligned within the header width minus 6 pixels, which
        /// leaves a small right margin, and is vertically centred in the row.
        /// </summary>
        private void dgvHistory_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                       e.RowBounds.Location.Y,
                       dgvHistory.RowHeadersWidth - 6,
                       e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics,
                          (e.RowIndex + 1).ToString(),
                          dgvHistory.RowHeadersDefaultCellStyle.Font,
                          rectangle,
                          dgvHistory.RowHeadersDefaultCellStyle.ForeColor,
                          TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
    }
}
