/*
 * Lets the user pick devices and a time range, query the alarm table through BLLAlarmData, and
 * browse the matching rows in a grid. btn_Find_Click turns the checked devices into an OR clause
 * and hands it to DataFilter. DataFilter adds the date range and an optional text search, runs the
 * query, and stores the result twice: as dtFindDataItem (a DataTable) and as FindDataItem (a
 * list). It then fills the grid through LoadAlarmData and builds a year/month/day tree. Picking a
 * tree node re-runs LoadAlarmData with that node's time range. The context menu can rebuild the
 * tree by week instead, and the report button copies the visible grid into a new table for
 * frmReportAlarm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using DataCentre;
using EasyMonitor.Properties;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// DataFilter is the only place that replaces dtFindDataItem, FindDataItem and PageDataItem
    /// together. The tree builders, the grid loader and the print menu all read whatever that last
    /// search left.
    /// </summary>
    public class FrmAlarmData : System.Windows.Forms.Form
    {
        private ListViewColumnSorter lvwColumnSorter; //用于报表排序
        /// <summary>
        /// Read row by row by LoadDataToDate, LoadMonth and LoadDay. The filtered branch of
        /// LoadAlarmData also reads it, so it must hold the last query result before a tree
        /// selection is handled.
        /// </summary>
        private DataTable dtFindDataItem;      //历史告警数据表对象
        private System.Collections.Generic.IList<Module.AlarmDataInfo> CurAlarmDataItem = new System.Collections.Generic.List<Module.AlarmDataInfo>(); //当前显示列表
        /// <summary>
        /// Holds the same rows as dtFindDataItem, converted by DataTableToList. The week tree,
        /// GetWeekData, GetYearData and GetDataInfo scan it, and tool_Print_Click refuses to open
        /// while it is empty.
        /// </summary>
        private System.Collections.Generic.IList<Module.AlarmDataInfo> FindDataItem = new System.Collections.Generic.List<Module.AlarmDataInfo>(); //查找数据列表
        /// <summary>
        /// DataFilter assigns it the FindDataItem list itself, so both fields refer to one list
        /// object.
        /// </summary>
        private System.Collections.Generic.IList<Module.AlarmDataInfo> PageDataItem = new System.Collections.Generic.List<Module.AlarmDataInfo>(); //打印页列表

        //报表分页定义变量
        private int CurPage = 0; //当前打印页数(历史报表)
        private int PageCount = 0; //总记录数
        private int Pages = 0; //指定每页打印的行数

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_Find;
        private System.Windows.Forms.ToolStripMenuItem menu_Print;
        private System.Windows.Forms.ToolStripMenuItem menu_Export;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripStatusLabel lab_findInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_class;
        private System.Windows.Forms.ToolStripMenuItem menu_class_sub_day;
        private System.Windows.Forms.ToolStripMenuItem menu_class_sub_week;
        private System.Windows.Forms.ToolStripMenuItem menu_exportPdf;
        private System.Windows.Forms.DataGridView dgvAlarmData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_Report;
        private System.Windows.Forms.Button btn_Find;
        private System.Windows.Forms.TextBox txt_Contex;
        private System.Windows.Forms.DateTimePicker dpEnd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dpStart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ListView lst_Equip;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lab_LoadStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btn_NotSelect;
        private System.Windows.Forms.Button btn_selectAll;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevAddr;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmZS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZSRY;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZSTime;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used as the tree's root node text; Language replaces it for language settings 0 and 1.
        /// </summary>
        String LAN_TITLE = "历史记录";
        String LAN_PRINT_TIME = "打印时间";
        private Font fongHeight = new Font("宋体", 10f);
        private int Rowindex = 0;
        /// <summary>
        /// True while the day tree is shown, false after week mode is picked. treeView1_AfterSelect
        /// acts only when it is true, and it starts true to match the day menu item, which the
        /// designer checks.
        /// </summary>
        private bool ClassMode = true;
        
        /// <summary>
        /// InitializeComponent must run first, because Language, InitAuthority and the list filling
        /// below all touch controls it creates. Each device becomes one checkable row: name, an
        /// address-like text, then ParentID; the device Key is kept in the Tag.
        /// </summary>
        public FrmAlarmData()
        {
            InitializeComponent();
            Language();
            InitAuthority();
            // Walks Program.Param.Controls.Values by index, reading each entry's type, comm mode
            // and address fields.
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = Program.Param.Controls.Values[i].DevName;
                item.Tag = Program.Param.Controls.Values[i].Key;

                // Temperature and temperature/humidity sensors, and the three meter types in comm
                // mode 1, show a network value in the second column; all other devices show their
                // numeric Address. btn_Find_Click matches this column against DevAddr.
                if (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.传感器温度 ||
                    Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.传感器温湿度 ||
                    (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.一路电表直接安装 && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.三路电表直接安装 && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.电量传感器直接安装 && Program.Param.Controls.Values[i].DevCommMode == 1))
                {
                    // Only the two sensor types can reach here with comm mode 2, since the meters
                    // enter only with mode 1; for them the PassWord is shown instead of the IP
                    // address.
                    if ((Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.传感器温度 || Program.Param.Controls.Values[i].DevType == Module.DeviceModel.DeviceType.传感器温湿度) && Program.Param.Controls.Values[i].DevCommMode == 2)
                    {
                        item.SubItems.Add(Program.Param.Controls.Values[i].PassWord);
                    }
                    else
                    {
                        item.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                    }
                }
                else
                {
                    item.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                item.SubItems.Add(Program.Param.Controls.Values[i].ParentID);//父ID，区域号
                lst_Equip.Items.Add(item);
            }
            // The default range is the last 24 hours up to now.
            dpStart.Value = DateTime.Now.AddDays(-1.0);
            dpEnd.Value = DateTime.Now;
        }

        /// <summary>
        /// 管理员权限判断
        /// </summary>
        private void InitAuthority()
        {
            // Without the AlarmPrint right the Print item stays in the menu but cannot be clicked.
            menu_Print.Enabled = Program.UserInfo.AlarmPrint;
            // Export is shown only to a master user who also has export rights; PDF export needs
            // only the export right.
            menu_Export.Visible = (Program.UserInfo.AlarmExport && Program.UserInfo.Master);//管理员权限；
            menu_exportPdf.Enabled = Program.UserInfo.AlarmExport;
        }

        /// <summary>
        /// 本地化语言包
        /// </summary>
        private void Language()
        {
            // 0 passes the texts through Lan.GetEn, 1 sets fixed English; any other value keeps
            // the designer texts.
            switch (Program.Param.Language)
            {
                case 0:
                    this.menu_Find.Text = Lauguage.Lan.GetEn("查找数据");
                    this.menu_Print.Text = Lauguage.Lan.GetEn("打印");
                    this.menu_Export.Text = Lauguage.Lan.GetEn("导出");
                    this.Text = Lauguage.Lan.GetEn("报警数据");
                    LAN_TITLE = Lauguage.Lan.GetEn("报警数据");
                    LAN_PRINT_TIME = Lauguage.Lan.GetEn("打印时间");
                    break;
                // Unlike the other texts in this branch, the menu_Find text still passes through
                // Lan.GetEn, here with an English source string.
                case 1:
                    this.menu_Find.Text = Lauguage.Lan.GetEn("Find Data");
                    this.menu_Print.Text = "Print";
                    this.menu_Export.Text = "Export";
                    this.Text = "Alarm Data";
                    LAN_TITLE = "Alarm Data";
                    LAN_PRINT_TIME = "Print Date";
                    break;
            }
        }
        //获取时间格式
        private string ConvterTime(DateTime t)
        {
            StringBuilder sb = new StringBuilder();
            // Gives "yyyy-MM-dd HH:mm:ss" with a 24-hour clock. Example: 2:05:09 PM becomes
            // "14:05:09".
            sb.Append(t.Date.ToString("yyyy-MM-dd"));
            sb.Append(" ");
            sb.Append(t.Hour.ToString("00"));
            sb.Append(":");
            sb.Append(t.Minute.ToString("00"));
            sb.Append(":");
            sb.Append(t.Second.ToString("00"));
            return sb.ToString();
        }


        #region 分类方法
        //按日分类载入数据至treeNews
        private void LoadDataToDate()
        {
            // Builds root → year → month → day from dtFindDataItem. Each level rescans the whole
            // table and keeps only rows that match its parent's tags, so the work grows with the
            // row count times the number of nodes.
            TreeNode nodeRoot = new TreeNode();
            // Zero never equals a real year, so the first row always starts a year node.
            int year = 0;
            treeView1.Nodes.Clear();
            // An empty result clears the tree and adds no root node.
            if (dtFindDataItem == null || dtFindDataItem.Rows.Count == 0) return;
            nodeRoot.Text = this.LAN_TITLE;
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                DateTime d = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                // A year node is added each time the year differs from the previous row's, so
                // there is one node per year only when the rows arrive grouped by year.
                if (year != d.Year)
                {
                    TreeNode node = new TreeNode();
                    year = d.Year;
                    node.Text = year.ToString() + (Lauguage.Lan.GetEn("年"));
                    node.Tag = year.ToString();
                    // LoadMonth runs before the year node joins the root. That works because month
                    // and day building only look one level up, to this year node.
                    LoadMonth(node);
                    nodeRoot.Nodes.Add(node);
                }
            }
            treeView1.Nodes.Add(nodeRoot);
        }
        //按日加载月
        private void LoadMonth(TreeNode Node)
        {
            // Zero is never a valid month, so the first matching row always opens a month node.
            int nMonth = 0;
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                DateTime d = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                // Tags hold unpadded numbers, so they compare equal to Year.ToString() and
                // Month.ToString() as plain strings.
                if (Node.Tag.ToString() == d.Year.ToString())
                {
                    // As with years, a month node appears whenever the month changes from the
                    // previous matching row; months split across the table give repeated nodes.
                    if (nMonth != d.Month)
                    {
                        TreeNode node = new TreeNode();
                        nMonth = d.Month;
                        node.Text = nMonth.ToString() + (Lauguage.Lan.GetEn("月"));
                        node.Tag = nMonth.ToString();
                        // The month node must be attached to its year before LoadDay runs, because
                        // LoadDay reads Node.Parent.Tag to match the year; with no parent that
                        // read throws.
                        Node.Nodes.Add(node);
                        LoadDay(node);
                    }
                }
            }
        }
        //载入天至treeNews
        private void LoadDay(TreeNode Node)
        {
            // Zero is never a valid day, so the first row of this month always adds a day node.
            int nDay = 0;
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                DateTime d = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                if (Node.Tag.ToString() == d.Month.ToString() && Node.Parent.Tag.ToString() == d.Year.ToString())
                {
                    if (nDay != d.Day)
                    {
                        DateTime t = Convert.ToDateTime(d.Year.ToString() + "-" + d.Month.ToString() + "-" + d.Day.ToString());
                        TreeNode node = new TreeNode();
                        nDay = d.Day;
                        node.Text = nDay.ToString() + (Lauguage.Lan.GetEn("日 "));
                        // The unpadded day number is what treeView1_AfterSelect joins into the
                        // date for a level-3 node.
                        node.Tag = nDay.ToString();
                        Node.Nodes.Add(node);
                    }
                }
            }
        }
        //按周分类--------------
        private void LoadDataToWeek()
        {
            // Same shape as the day tree, but built from the FindDataItem list, with week numbers
            // from weekofyear as the leaves under each month.
            TreeNode nodeRoot = new TreeNode();
            int year = 0;
            treeView1.Nodes.Clear();
            // Same as the day tree: no items leaves the tree empty with no root.
            if (FindDataItem == null || FindDataItem.Count == 0) return;
            nodeRoot.Text = this.LAN_TITLE;
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (year != FindDataItem[i].DateTime.Year)
                {
                    TreeNode node = new TreeNode();
                    year = FindDataItem[i].DateTime.Year;
                    node.Text = year.ToString() + (Lauguage.Lan.GetEn("年"));
                    node.Tag = year.ToString();
                    // As in the day tree, months are filled in before the year node is attached to
                    // the root.
                    LoadMonthToWeek(node);
                    nodeRoot.Nodes.Add(node);
                }
            }
            treeView1.Nodes.Add(nodeRoot);
        }
        private void LoadMonthToWeek(TreeNode Node)
        {
            int nMonth = 0;
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (Node.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString())
                {
                    if (nMonth != FindDataItem[i].DateTime.Month)
                    {
                        TreeNode node = new TreeNode();
                        nMonth = FindDataItem[i].DateTime.Month;
                        node.Text = nMonth.ToString() + (Lauguage.Lan.GetEn("月"));
                        node.Tag = nMonth.ToString();
                        // Attached before LoadWeeks for the same reason: LoadWeeks compares
                        // against Node.Parent.Tag, the year.
                        Node.Nodes.Add(node);
                        LoadWeeks(node, nMonth);
                    }
                }
            }
        }
        /// <summary>
        /// 求一年中的第几周
        /// </summary>
        /// <param name="dtime"></param>
        /// <returns></returns>
        private int weekofyear(DateTime dtime)
        {
            // The count rises by one every seven days from the first step. Example: with Jan 1 a
            // Sunday (0), the steps fall on days 1, 8, 15 …, so days 1 to 7 are week 1 and day 8
            // starts week 2.
            int weekOfYear = 0;
            //首先将该年的1月1日转换成指定的DateTime对象
            DateTime firstday = DateTime.Parse(dtime.Year.ToString() + "-1-1");
            //然后获取该年一月一日星期几
            DayOfWeek dayofweek = firstday.DayOfWeek;
            // Counts the days dayofweek+1, dayofweek+8, ... that fall on or before
            // dtime.DayOfYear. Example: Jan 1 is a Wednesday (3), so steps start at day 4; day 10
            // gives week 1, day 11 gives week 2. Days before the first step give 0.
            for (int day = (int)dayofweek + 1; day <= dtime.DayOfYear; day += 7)
            {
                weekOfYear++;
            }
            return weekOfYear;
        }
        /// <summary>
        /// Each month scans separately, so a week number shared by the last days of one month and
        /// the first of the next appears under both month nodes.
        /// </summary>
        private void LoadWeeks(TreeNode Node, int month)
        {
            int week = 0;
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (Node.Tag.ToString() == FindDataItem[i].DateTime.Month.ToString() && Node.Parent.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString())
                {
                    if (week != weekofyear(FindDataItem[i].DateTime))
                    {
                        TreeNode node = new TreeNode();
                        week = weekofyear(FindDataItem[i].DateTime);
                        node.Text = Lauguage.Lan.GetEn("第") + week.ToString() + Lauguage.Lan.GetEn("周");
                        node.Tag = week.ToString();
                        Node.Nodes.Add(node);
                    }
                }
            }
        }
        #endregion

        #region 工具栏

        #region 打印
        /// <summary>
        /// Hands PageDataItem, the list from the last search, to the guide dialog's ShowDialog
        /// overload. The using block disposes the dialog once it closes.
        /// </summary>
        internal void tool_Print_Click(object sender, EventArgs e)
        {
            // Nothing opens while there are no found items.
            if (FindDataItem == null || FindDataItem.Count <= 0) return;
            using (FrmAlarmPrintGuide ff = new FrmAlarmPrintGuide())
            {
                ff.ShowDialog(PageDataItem);
            }
        }
        #endregion

        #region 写系统日志
        /// <summary>
        /// 每次操作记录
        /// </summary>
        /// <param name="opt"></param>
        private void InsertSysLog(string opt)
        {
            // Any exception, whether from building the BLLSyslog or from Add, is swallowed, so
            // logging never interrupts the caller.
            try
            {
                BLLSyslog bll = new BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                SysLogInfo model = new SysLogInfo();
                // Operations of the master user are not logged.
                if (!Program.UserInfo.Master)//系统不记录管理员的 操作
                {
                    model.OperateDate = DateTime.Now;
                    model.UserName = Program.UserInfo.UserName;
                    model.Operate = opt;
                    bll.Add(model);
                }
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        #region treeView事件
        /// <summary>
        /// Maps the selected node's level to a time window and reloads the grid from dtFindDataItem
        /// without querying the database again.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only the day tree is wired to filter the grid; in week mode selecting a node
                // does nothing.
                if (ClassMode)
                {
                    DateTime tStart;
                    DateTime tEnd;
                    // Levels follow the day tree: 0 root, 1 year, 2 month, 3 day. The tags are
                    // unpadded numbers, for example "3" for March, and are joined into date
                    // strings here.
                    switch (e.Node.Level)
                    {
                        case 0:     //载入所有
                            // With filter false the two times are ignored and every row is shown.
                            LoadAlarmData(ref dgvAlarmData, dtFindDataItem, DateTime.Now, DateTime.Now, false);
                            break;
                        // Example: tag "2023" gives 2023-01-01 00:00:00 to 2023-12-31 23:59:59.
                        case 1:     //载入年
                            tStart = Convert.ToDateTime(e.Node.Tag.ToString() + "-01-01 00:00:00");
                            tEnd = Convert.ToDateTime(e.Node.Tag.ToString() + "-12-31 23:59:59");
                            LoadAlarmData(ref dgvAlarmData, dtFindDataItem, tStart, tEnd, true);
                            break;
                        case 2:     //载入月
                            // Example: year "2024" and month tag "2" give "2024-2-01 00:00:00"
                            // here and, with GetDays returning 29, "2024-2-29 23:59:59" as the
                            // end.
                            tStart = Convert.ToDateTime((e.Node.Parent.Tag.ToString()) + "-" + e.Node.Tag.ToString() + "-01 00:00:00");
                            // GetDays supplies the last day of the month, so the range ends at
                            // 23:59:59 on that day.
                            tEnd = Convert.ToDateTime((e.Node.Parent.Tag.ToString()) + "-" + e.Node.Tag.ToString() + "-" + GetDays(e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString()).ToString() + " 23:59:59");
                            LoadAlarmData(ref dgvAlarmData, dtFindDataItem, tStart, tEnd, true);
                            break;
                        case 3:     //载入天
                            // Example: year "2024", month "3" and day "5" give "2024-3-5 00:00:00"
                            // through "2024-3-5 23:59:59".
                            tStart = Convert.ToDateTime(e.Node.Parent.Parent.Tag.ToString() + "-" + e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + " 00:00:00");
                            tEnd = Convert.ToDateTime(e.Node.Parent.Parent.Tag.ToString() + "-" + e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + " 23:59:59");
                            LoadAlarmData(ref dgvAlarmData, dtFindDataItem, tStart, tEnd, true);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to the error log rather than a message box.
                ErrorInfo er = new ErrorInfo();
                er.SubName = "treeView1_AfterSelect";
                er.ErrDateTime = System.DateTime.Now;
                er.Point = ex.Message;
                er.Contex = ex.Source + "\n\r";
                er.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(er);
            }
        }
        /// <summary>
        /// Scans every item of the year, not just one month, so items from the next or previous
        /// month that share the week number are included.
        /// </summary>
        private System.Collections.Generic.IList<AlarmDataInfo> GetWeekData(int week, TreeNode Node)
        {
            System.Collections.Generic.IList<AlarmDataInfo> data = new System.Collections.Generic.List<AlarmDataInfo>();
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                // The year comes from Node.Parent.Parent.Tag, so Node must sit at the week level,
                // three below the root (year, month, week).
                if (weekofyear(FindDataItem[i].DateTime) == week && FindDataItem[i].DateTime.Year == Convert.ToInt16((Node.Parent.Parent.Tag)))
                {
                    data.Add(FindDataItem[i]);
                }
            }
            return data;
        }
        /// <summary>
        /// Returns the items whose DateTime falls in the given calendar year, in FindDataItem
        /// order; no match gives an empty list.
        /// </summary>
        private System.Collections.Generic.IList<AlarmDataInfo> GetYearData(int year)
        {
            System.Collections.Generic.IList<AlarmDataInfo> data = new System.Collections.Generic.List<AlarmDataInfo>();
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (FindDataItem[i].DateTime.Year == year)
                {
                    data.Add(FindDataItem[i]);
                }
            }
            return data;
        }
        /// <summary>
        /// The result is always 28 to 31, so the cast to Int16 cannot overflow.
        /// </summary>
        private int GetDays(string Year, string Month)
        {
            // Days between the first of this month and the first of the next. Example: February
            // 2024 gives 29.
            DateTime t = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), 1);
            DateTime t2 = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), 1);
            t2 = t2.AddMonths(1);
            return Convert.ToInt16((t2 - t).Days);
        }
        /// <summary>
        /// Both ends are inclusive: an item exactly at t or t2 is returned.
        /// </summary>
        private System.Collections.Generic.IList<AlarmDataInfo> GetDataInfo(DateTime t, DateTime t2)
        {
            System.Collections.Generic.IList<AlarmDataInfo> data = new System.Collections.Generic.List<AlarmDataInfo>();
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (FindDataItem[i].DateTime >= t && FindDataItem[i].DateTime <= t2)
                {
                    data.Add(FindDataItem[i]);
                }
            }
            return data;
        }

        private void menu_class_sub_day_Click(object sender, EventArgs e)
        {
            this.menu_class_sub_week.Checked = false;
            this.menu_class_sub_day.Checked = true;
            // ClassMode true makes tree selection filter the grid again.
            ClassMode = true;
            // Rebuilds from the current dtFindDataItem without a new query; with no search yet the
            // tree stays empty.
            LoadDataToDate();
            treeView1.ExpandAll();
        }

        private void menu_class_sub_week_Click(object sender, EventArgs e)
        {
            this.menu_class_sub_week.Checked = true;
            this.menu_class_sub_day.Checked = false;
            // With ClassMode false, treeView1_AfterSelect ignores selections.
            ClassMode = false;
            // Builds from FindDataItem, the list form of the same search result.
            LoadDataToWeek();
            treeView1.ExpandAll();
        }
        #endregion

        /// <summary>
        /// 设备查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btn_Find_Click(object sender, EventArgs e)
        {
            // Reads the second list column, the text chosen in the constructor, as the DevAddr
            // value to match.
            string strSN = string.Empty;
            #region 设备选择
            for (int i = 0; i < lst_Equip.Items.Count; i++)
            {
                if (lst_Equip.Items[i].Checked)
                {
                    // Each checked device adds " OR ( DevAddr='…')", with single quotes doubled.
                    // Example: two devices give " OR ( DevAddr='1') OR ( DevAddr='2')".
                    strSN += " OR ( DevAddr='" + lst_Equip.Items[i].SubItems[1].Text.Replace("'", "''") + "')";
                }
            }
            // Cutting the first three characters removes the leading " OR". With nothing checked
            // the string stays empty and DataFilter adds no device condition.
            if (strSN != string.Empty) strSN = strSN.Substring(3, strSN.Length - 3);
            #endregion

            // Both pickers always produce a value, so the date strings are never empty here.
            DataFilter(strSN, dpStart.Value.ToString("yyyy-MM-dd HH:mm:ss"), dpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), txt_Contex.Text);
        }

        /// <summary>
        /// 查找方法
        /// </summary>
        /// <param name="strDeviceSN"></param>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="strSearch"></param>
        private void DataFilter(string strDeviceSN, string strStartDate, string strEndDate, string strSearch)
        {
            try
            {
                // Shown before the query and hidden again at the end of DataFilter whether or not
                // the query failed.
                lab_LoadStatus.Visible = true;
                // Centres the label in the grid panel, raised 20 pixels above true centre.
                lab_LoadStatus.Top = (this.splitContainer1.Panel2.Height - lab_LoadStatus.Height) / 2 - 20;
                lab_LoadStatus.Left = (this.splitContainer1.Panel2.Width - lab_LoadStatus.Width) / 2;
                // Lets the loading label paint before the blocking query below runs on the UI
                // thread.
                System.Windows.Forms.Application.DoEvents();
                DataCentre.BLLAlarmData bll = new DataCentre.BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
                // Example: strDeviceSN "( DevAddr='1') OR ( DevAddr='2')" becomes "(( DevAddr='1')
                // OR ( DevAddr='2')) AND " before the date range is appended.
                if (strDeviceSN != "")
                {
                    strWhere.Append("(" + strDeviceSN + ") AND ");
                }
               
                if(strStartDate!="" && strEndDate!="")
                {
                    // DataBaseType 0 writes the dates between # signs; every other type gets them
                    // as quoted strings.
                    if(Program.Param.DataBaseType==0)
                    {
                        strWhere.Append(" [DateTime] BETWEEN #" + strStartDate + "# AND #" + strEndDate + "# ");
                    }
                    else
                    {
                        strWhere.Append(" [DateTime] BETWEEN '" + strStartDate + "' AND '" + strEndDate + "' ");
                    }
                }
                // This clause starts with AND, so it relies on the date range having been appended
                // before it.
                if (strSearch != "")
                {
                    // Doubling single quotes keeps the text inside the LIKE literals. Example: a'b
                    // becomes a''b.
                    string strSafe = (strSearch ?? "").Replace("'", "''");
                    strWhere.Append("AND (DataValue LIKE '%" + strSafe + "%' OR AlarmType LIKE '%" + strSafe + "%' OR DevAddr LIKE '%" + strSafe + "%' OR DevType LIKE '%" + strSafe + "%' OR DevName LIKE '%" + strSafe + "%')");
                }
                // The assembled string goes to BLLAlarmData.GetList as its filter.
                System.Data.DataSet ds = bll.GetList(strWhere.ToString());
                // When no table comes back, the previous results, grid and tree are left as they
                // were.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // The new table replaces the previous one, and both the grid and the day tree
                    // are rebuilt from it, so the week tree is not shown again until week mode is
                    // picked.
                    dtFindDataItem = ds.Tables[0];
                    // The list conversion runs on the same table that is then shown, so grid, tree
                    // and FindDataItem describe one result.
                    FindDataItem = bll.DataTableToList(dtFindDataItem);
                    PageDataItem = FindDataItem;
                    //加载到DataGridView
                    LoadAlarmData(ref dgvAlarmData, dtFindDataItem, DateTime.Now, DateTime.Now, false);
                    //作成统计分析
                    LoadDataToDate();
                    treeView1.ExpandAll();
                }
            }
            catch (Exception ex)
            {
                // Query errors appear in a message box; the grid keeps its previous rows.
                System.Windows.Forms.MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("初始化错误提示"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            // Outside the try, so the loading label is hidden after success and after an error
            // alike.
            this.lab_LoadStatus.Visible = false;
        }

        /// <summary>
        /// 加载告警数据
        /// </summary>
        /// <param name="dgvControl"></param>
        /// <param name="dt"></param>
        /// <param name="startTime"></param>
        /// <param name="EndTime"></param>
        public void LoadAlarmData(ref DataGridView dgvControl, DataTable dt, DateTime startTime, DateTime EndTime, bool filter)
        {
            // Clears the grid and refills it from dt. With filter false every row is shown; with
            // filter true only rows inside [startTime, EndTime] are shown. The final count goes to
            // the status strip.
            int rownum = 0;
            try
            {
                // Clearing first makes each call replace the grid's rows rather than add to them.
                dgvControl.Rows.Clear();

                #region 筛选条件
                if (!filter)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // Holding j+1 leaves rownum equal to the row count after the loop, so the
                        // status line shows the same count in both branches.
                        rownum = j + 1;
                        // The grid allows no user-added rows, so there is no placeholder row and
                        // the row just added has index j.
                        dgvControl.Rows.Add();
                        // Column indexes 0 to 9 follow the designer order DevName, AlarmTime,
                        // DevType, DevAddr, DevLocation, DataValue, AlarmType, AlarmZS, ZSRY,
                        // ZSTime; reordering the grid columns shifts what lands where.
                        dgvControl[0, j].Value = dt.Rows[j]["DevName"].ToString();
                        // The DateTime object is stored as it is, not as text, so the cell's own
                        // formatting decides how it looks.
                        dgvControl[1, j].Value = dt.Rows[j]["DateTime"];
                        dgvControl[2, j].Value = dt.Rows[j]["DevType"].ToString();
                        dgvControl[3, j].Value = dt.Rows[j]["DevAddr"].ToString();
                        dgvControl[4, j].Value = dt.Rows[j]["DevLocation"].ToString();
                        // DataValue is parsed as a float and rounded to one decimal. Example:
                        // "23.46" shows as 23.5. A value that does not parse throws; the catch
                        // below reports it and keeps the rows already added.
                        dgvControl[5, j].Value = Math.Round(float.Parse(dt.Rows[j]["DataValue"].ToString()), 1);
                        dgvControl[6, j].Value = dt.Rows[j]["AlarmType"].ToString();
                        dgvControl[7, j].Value = dt.Rows[j]["HandlingMethod"].ToString();
                        dgvControl[8, j].Value = dt.Rows[j]["HandlingUser"].ToString();
                        // HandlingTime is stored as the raw cell object, like the alarm time.
                        dgvControl[9, j].Value = dt.Rows[j]["HandlingTime"];
                    }
                }
                else
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        DateTime t = Convert.ToDateTime(dtFindDataItem.Rows[j]["DateTime"]);
                        // Both ends are inclusive.
                        if (t >= startTime && t <= EndTime)
                        {
                            dgvControl.Rows.Add();
                            // rownum counts only the rows that pass the time test, so it is both
                            // the next grid row index and the final count.
                            dgvControl[0, rownum].Value = dt.Rows[j]["DevName"].ToString();
                            dgvControl[1, rownum].Value = dt.Rows[j]["DateTime"];
                            dgvControl[2, rownum].Value = dt.Rows[j]["DevType"].ToString();
                            dgvControl[3, rownum].Value = dt.Rows[j]["DevAddr"].ToString();
                            dgvControl[4, rownum].Value = dt.Rows[j]["DevLocation"].ToString();
                            dgvControl[5, rownum].Value = Math.Round(float.Parse(dt.Rows[j]["DataValue"].ToString()), 1);
                            dgvControl[6, rownum].Value = dt.Rows[j]["AlarmType"].ToString();
                            dgvControl[7, rownum].Value = dt.Rows[j]["HandlingMethod"].ToString();
                            dgvControl[8, rownum].Value = dt.Rows[j]["HandlingUser"].ToString();
                            dgvControl[9, rownum].Value = dt.Rows[j]["HandlingTime"];
                            rownum++;
                        }
                    }
                }
                #endregion
                // Example: 12 rows shown give "共找到" + "12" + "条记录", each part passed through
                // Lan.GetEn.
                this.lab_findInfo.Text = Lauguage.Lan.GetEn("共找到") + rownum.ToString() + Lauguage.Lan.GetEn("条记录");
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace.
                MessageBox.Show(ex.ToString(), Lan.GetEn("加载数据错误提示"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            finally
            {
                // The table passed in is disposed on every path, success or error.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// 报表呈现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Report_Click(object sender, EventArgs e)
        {
            // Only rows currently shown in the grid go to the report, so a tree selection narrows
            // it.
            if (dgvAlarmData.Rows.Count > 0)
            {
                // Copies only the rows currently in the grid, so a tree selection narrows the
                // report to that year, month or day.
                DataTable dt = GetDgvToTable(dgvAlarmData);
                frmReportAlarm a = new frmReportAlarm(dt);
                // Show, not ShowDialog, so the report window stays open alongside this form.
                a.Show();
            }
            else MessageBox.Show(Lan.GetEn("无可用数据"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// dgvToTable
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public DataTable GetDgvToTable(DataGridView dgv)
        {
            // The table's columns are named DevName, AlarmTime, DevType and so on, in grid order.
            DataTable dt = new DataTable();
            for (int count = 0; count < dgv.Columns.Count; count++)
            {
                // Table columns take the grid column Names, not their header text.
                DataColumn dc = new DataColumn(dgv.Columns[count].Name.ToString());
                dt.Columns.Add(dc);
            }


            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                // Each grid row becomes one table row, in display order; an empty grid gives a
                // table with columns but no rows.
                DataRow dr = dt.NewRow();
                string str = string.Empty;
                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {
                    // Every cell is copied as a string; Convert.ToString gives an empty string for
                    // a null cell.
                    dr[countsub] = Convert.ToString(dgv.Rows[count].Cells[countsub].Value);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 添加行号
        /// </summary>
        private void dgvAlarmData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number right-aligned in the row header, 6 pixels short of its
            // right edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvAlarmData.RowHeadersWidth - 6, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvAlarmData.RowHeadersDefaultCellStyle.Font, rectangle, dgvAlarmData.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void btn_selectAll_Click(object sender, EventArgs e)
        {
            // Only changes the check marks; the new selection takes effect on the next
            // btn_Find_Click.
            for (int i = 0; i < lst_Equip.Items.Count; i++) lst_Equip.Items[i].Checked = true;
        }

        private void btn_NotSelect_Click(object sender, EventArgs e)
        {
            // With nothing checked, the next search adds no device condition and covers all
            // devices.
            for (int i = 0; i < lst_Equip.Items.Count; i++) lst_Equip.Items[i].Checked = false;
        }

        /// <summary>
        /// Disposes the designer's components container, which owns the context menu strip and the
        /// image list, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Lays out the device list and tree on the left, and the search panel and grid on the
        /// right. It wires the buttons, the tree selection, the grid's row painting and the
        /// day/week and Print menu items. AcceptButton is btn_Find, so pressing Enter runs a
        /// search.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlarmData));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.lst_Equip = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_NotSelect = new System.Windows.Forms.Button();
            this.btn_selectAll = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.lab_LoadStatus = new System.Windows.Forms.Label();
            this.dgvAlarmData = new System.Windows.Forms.DataGridView();
            this.DevName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmZS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZSRY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZSTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_Contex = new System.Windows.Forms.TextBox();
            this.dpEnd = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dpStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lab_findInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_exportPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_class = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_class_sub_day = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_class_sub_week = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.btn_Find = new System.Windows.Forms.Button();
            this.btn_Report = new System.Windows.Forms.Button();
            this.menu_Find = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Print = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarmData)).BeginInit();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.lab_LoadStatus);
            this.splitContainer1.Panel2.Controls.Add(this.dgvAlarmData);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            resources.ApplyResources(this.splitContainer3.Panel1, "splitContainer3.Panel1");
            this.splitContainer3.Panel1.Controls.Add(this.lst_Equip);
            this.splitContainer3.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer3.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer3.Panel2
            // 
            resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
            this.splitContainer3.Panel2.Controls.Add(this.treeView1);
            this.splitContainer3.Panel2.Controls.Add(this.label1);
            // 
            // lst_Equip
            // 
            resources.ApplyResources(this.lst_Equip, "lst_Equip");
            this.lst_Equip.CheckBoxes = true;
            this.lst_Equip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader1});
            this.lst_Equip.FullRowSelect = true;
            this.lst_Equip.GridLines = true;
            this.lst_Equip.Name = "lst_Equip";
            this.lst_Equip.UseCompatibleStateImageBehavior = false;
            this.lst_Equip.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btn_NotSelect, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_selectAll, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btn_NotSelect
            // 
            resources.ApplyResources(this.btn_NotSelect, "btn_NotSelect");
            this.btn_NotSelect.Name = "btn_NotSelect";
            this.btn_NotSelect.UseVisualStyleBackColor = true;
            this.btn_NotSelect.Click += new System.EventHandler(this.btn_NotSelect_Click);
            // 
            // btn_selectAll
            // 
            resources.ApplyResources(this.btn_selectAll, "btn_selectAll");
            this.btn_selectAll.Name = "btn_selectAll";
            this.btn_selectAll.UseVisualStyleBackColor = true;
            this.btn_selectAll.Click += new System.EventHandler(this.btn_selectAll_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Gray;
            this.label2.ForeColor = System.Drawing.Color.Cornsilk;
            this.label2.Name = "label2";
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Gray;
            this.label1.ForeColor = System.Drawing.Color.Cornsilk;
            this.label1.Name = "label1";
            // 
            // lab_LoadStatus
            // 
            resources.ApplyResources(this.lab_LoadStatus, "lab_LoadStatus");
            this.lab_LoadStatus.BackColor = System.Drawing.Color.Gray;
            this.lab_LoadStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lab_LoadStatus.ForeColor = System.Drawing.Color.White;
            this.lab_LoadStatus.Name = "lab_LoadStatus";
            // 
            // dgvAlarmData
            // 
            resources.ApplyResources(this.dgvAlarmData, "dgvAlarmData");
            this.dgvAlarmData.AllowUserToAddRows = false;
            this.dgvAlarmData.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(234)))), ((int)(((byte)(188)))));
            this.dgvAlarmData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlarmData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAlarmData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAlarmData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DevName,
            this.AlarmTime,
            this.DevType,
            this.DevAddr,
            this.DevLocation,
            this.DataValue,
            this.AlarmType,
            this.AlarmZS,
            this.ZSRY,
            this.ZSTime});
            this.dgvAlarmData.Name = "dgvAlarmData";
            this.dgvAlarmData.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvAlarmData.ReadOnly = true;
            this.dgvAlarmData.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvAlarmData.RowTemplate.Height = 23;
            this.dgvAlarmData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAlarmData.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvAlarmData_RowPostPaint);
            // 
            // DevName
            // 
            resources.ApplyResources(this.DevName, "DevName");
            this.DevName.Name = "DevName";
            this.DevName.ReadOnly = true;
            // 
            // AlarmTime
            // 
            resources.ApplyResources(this.AlarmTime, "AlarmTime");
            this.AlarmTime.Name = "AlarmTime";
            this.AlarmTime.ReadOnly = true;
            // 
            // DevType
            // 
            resources.ApplyResources(this.DevType, "DevType");
            this.DevType.Name = "DevType";
            this.DevType.ReadOnly = true;
            // 
            // DevAddr
            // 
            resources.ApplyResources(this.DevAddr, "DevAddr");
            this.DevAddr.Name = "DevAddr";
            this.DevAddr.ReadOnly = true;
            // 
            // DevLocation
            // 
            resources.ApplyResources(this.DevLocation, "DevLocation");
            this.DevLocation.Name = "DevLocation";
            this.DevLocation.ReadOnly = true;
            // 
            // DataValue
            // 
            resources.ApplyResources(this.DataValue, "DataValue");
            this.DataValue.Name = "DataValue";
            this.DataValue.ReadOnly = true;
            // 
            // AlarmType
            // 
            resources.ApplyResources(this.AlarmType, "AlarmType");
            this.AlarmType.Name = "AlarmType";
            this.AlarmType.ReadOnly = true;
            // 
            // AlarmZS
            // 
            resources.ApplyResources(this.AlarmZS, "AlarmZS");
            this.AlarmZS.Name = "AlarmZS";
            this.AlarmZS.ReadOnly = true;
            // 
            // ZSRY
            // 
            resources.ApplyResources(this.ZSRY, "ZSRY");
            this.ZSRY.Name = "ZSRY";
            this.ZSRY.ReadOnly = true;
            // 
            // ZSTime
            // 
            resources.ApplyResources(this.ZSTime, "ZSTime");
            this.ZSTime.Name = "ZSTime";
            this.ZSTime.ReadOnly = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(234)))), ((int)(((byte)(188)))));
            this.panel1.Controls.Add(this.btn_Report);
            this.panel1.Controls.Add(this.btn_Find);
            this.panel1.Controls.Add(this.txt_Contex);
            this.panel1.Controls.Add(this.dpEnd);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dpStart);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Name = "panel1";
            // 
            // txt_Contex
            // 
            resources.ApplyResources(this.txt_Contex, "txt_Contex");
            this.txt_Contex.Name = "txt_Contex";
            // 
            // dpEnd
            // 
            resources.ApplyResources(this.dpEnd, "dpEnd");
            this.dpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpEnd.Name = "dpEnd";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dpStart
            // 
            resources.ApplyResources(this.dpStart, "dpStart");
            this.dpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpStart.Name = "dpStart";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lab_findInfo});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lab_findInfo
            // 
            resources.ApplyResources(this.lab_findInfo, "lab_findInfo");
            this.lab_findInfo.ForeColor = System.Drawing.Color.Maroon;
            this.lab_findInfo.Name = "lab_findInfo";
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Find,
            this.menu_Print,
            this.menu_Export,
            this.menu_exportPdf,
            this.toolStripSeparator1,
            this.menu_class});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // menu_Export
            // 
            resources.ApplyResources(this.menu_Export, "menu_Export");
            this.menu_Export.Name = "menu_Export";
            // 
            // menu_exportPdf
            // 
            resources.ApplyResources(this.menu_exportPdf, "menu_exportPdf");
            this.menu_exportPdf.Name = "menu_exportPdf";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // menu_class
            // 
            resources.ApplyResources(this.menu_class, "menu_class");
            this.menu_class.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_class_sub_day,
            this.menu_class_sub_week});
            this.menu_class.Name = "menu_class";
            // 
            // menu_class_sub_day
            // 
            resources.ApplyResources(this.menu_class_sub_day, "menu_class_sub_day");
            this.menu_class_sub_day.Checked = true;
            this.menu_class_sub_day.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_class_sub_day.Name = "menu_class_sub_day";
            this.menu_class_sub_day.Click += new System.EventHandler(this.menu_class_sub_day_Click);
            // 
            // menu_class_sub_week
            // 
            resources.ApplyResources(this.menu_class_sub_week, "menu_class_sub_week");
            this.menu_class_sub_week.Name = "menu_class_sub_week";
            this.menu_class_sub_week.Click += new System.EventHandler(this.menu_class_sub_week_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btn_Find
            // 
            resources.ApplyResources(this.btn_Find, "btn_Find");
            this.btn_Find.Image = global::EasyMonitor.Properties.Resources._00046;
            this.btn_Find.Name = "btn_Find";
            this.btn_Find.UseVisualStyleBackColor = true;
            this.btn_Find.Click += new System.EventHandler(this.btn_Find_Click);
            // 
            // btn_Report
            // 
            resources.ApplyResources(this.btn_Report, "btn_Report");
            this.btn_Report.Image = global::EasyMonitor.Properties.Resources._4538;
            this.btn_Report.Name = "btn_Report";
            this.btn_Report.UseVisualStyleBackColor = true;
            this.btn_Report.Click += new System.EventHandler(this.btn_Report_Click);
            // 
            // menu_Find
            // 
            resources.ApplyResources(this.menu_Find, "menu_Find");
            this.menu_Find.Image = global::EasyMonitor.Properties.Resources._00046;
            this.menu_Find.Name = "menu_Find";
            // 
            // menu_Print
            // 
            resources.ApplyResources(this.menu_Print, "menu_Print");
            this.menu_Print.Image = global::EasyMonitor.Properties.Resources._00004;
            this.menu_Print.Name = "menu_Print";
            this.menu_Print.Click += new System.EventHandler(this.tool_Print_Click);
            // 
            // FrmAlarmData
            // 
            this.AcceptButton = this.btn_Find;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FrmAlarmData";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarmData)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
