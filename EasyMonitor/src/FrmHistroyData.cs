/*
 * Shows stored temperature and humidity records for the configured devices as a grid, a date
 * navigation tree and line charts. A query result arrives through BLLHistoryData in two shapes: a
 * DataTable kept in dtFindDataItem and a HistoryDataInfo list kept in FindDataItem.
 * LoadHistoryData copies table rows into dgvHistory, and the chart builders then read their points
 * back from the grid cells rather than from the data. The tree is built from the table in day mode
 * and from the list in week mode, as ClassMode selects, and choosing a node refilters the data
 * into the grid and redraws the chart. The charts and the report read grid columns by index, so
 * the grid has to be loaded before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Module;
using DataCentre;
using System.Drawing.Printing;
using Tools;
using System.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;

namespace EasyMonitor
{
    /// <summary>
    /// A Windows Forms dialog whose fields hold the last query result in two shapes, the navigation
    /// mode and the paging position. The handlers below share these fields instead of passing data
    /// to each other.
    /// </summary>
    public class FrmHistroyData : System.Windows.Forms.Form
    {
        //服务器端表对象
        DataTable dtFindDataItem = null;
        /// <summary>
        /// Subset of dtFindDataItem chosen by a week-mode node (a year, month or week).
        /// GetYearData, GetDataInfo or GetWeekData builds it, and it goes straight to
        /// LoadHistoryData.
        /// </summary>
        DataTable dtPageDataItem = null;

        //当前历史记录显示对象
        IList<HistoryDataInfo> CurHistoryDataItem = new List<HistoryDataInfo>();
        /// <summary>
        /// List form of the latest ShowHistroyData or tool_Find_Click result. The week tree and the
        /// print guard read it, and so do paging and export through CurHistoryDataItem and
        /// PageDataItem.
        /// </summary>
        IList<HistoryDataInfo> FindDataItem = new List<HistoryDataInfo>();
        /// <summary>
        /// Records that the paging, print and export handlers work on. After each load it refers to
        /// the same list object as CurHistoryDataItem and FindDataItem.
        /// </summary>
        IList<HistoryDataInfo> PageDataItem = new List<HistoryDataInfo>();

        /// <summary>
        /// 1-based number of the page BackPage last built. 0 means no page has been chosen yet.
        /// </summary>
        int CurPage = 0;
        /// <summary>
        /// Page size. BackPage and NextPage take pages of this many records.
        /// </summary>
        int PageCount;
        /// <summary>
        /// Highest page number. The next-page and last-page handlers clamp CurPage to it.
        /// </summary>
        int Pages;
        Font fongHeight = new Font("宋体", 10);
        /// <summary>
        /// Also decides which tree builder runs after a load and which branch treeView1_AfterSelect
        /// takes. It starts true, so a new form shows the day tree.
        /// </summary>
        bool ClassMode = true;//历史数据导航的分类类型——false:周为标准，true:日为标准

        /// <summary>
        /// Lists every configured device in lst_Equip with a check box, presets the search range
        /// and runs the language and authority hooks.
        /// </summary>
        public FrmHistroyData()
        {
            // Creates lst_Equip, dpStart, dpEnd and the other controls the rest of the constructor
            // touches, so it has to run first.
            InitializeComponent();
            Language();
            // Fills the device list. Text is the name, Tag is the key, subitem 1 is an identifier
            // and subitem 2 is ParentID. btn_Find_Click builds its device filter from subitem 1.
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                // One list item per entry of Program.Param.Controls, in that collection's order.
                ListViewItem lvi = new ListViewItem();
                lvi.Text = Program.Param.Controls.Values[i].DevName;
                lvi.Tag = Program.Param.Controls.Values[i].Key;
                // Temperature/humidity devices and alarm boxes in any mode, plus voltage, electric
                // and temperature devices on GPRS, get a network identifier. Every other device
                // shows its Address.
                if ((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.Tempreature_Humidity) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.HumitureAlarmBox) ||
                    ((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.Voltage) &&
                    (Program.Param.Controls.Values[i].DevCommMode == DeviceModel.CommModel.GPRS)) ||
                      ((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.Electric) &&
                    (Program.Param.Controls.Values[i].DevCommMode == DeviceModel.CommModel.GPRS)) ||
                     ((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.Temperature) &&
                    (Program.Param.Controls.Values[i].DevCommMode == DeviceModel.CommModel.GPRS)))
                {
                    // Within the network branch, temperature/humidity devices and alarm boxes in
                    // Server mode show PassWord. Every other device that reaches this branch shows
                    // IPAddress.
                    if (((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.Tempreature_Humidity) ||
                           (Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.HumitureAlarmBox)) &&
                        (Program.Param.Controls.Values[i].DevCommMode == DeviceModel.CommModel.Server))
                    {
                        lvi.SubItems.Add(Program.Param.Controls.Values[i].PassWord);//Server模式不存在串口和IP
                    }
                    else
                    {
                        lvi.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                    }
                }
                else
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                // ParentID fills the third column whichever identifier was chosen above.
                lvi.SubItems.Add(Program.Param.Controls.Values[i].ParentID);
                lst_Equip.Items.Add(lvi);
            }
            // The default search range is the last 24 hours.
            dpStart.Value = DateTime.Now.AddDays(-1);
            dpEnd.Value = DateTime.Now;
            // Runs last, after the device list and the dates are set.
            InitAuthority();
        }
        //初始化
        private void InitAuthority()
        {
        }
        //语言变换
        private void Language()
        {
            switch (Program.Param.Language)
            {
                case 0:
                    break;
                case 1:
                    break;
                default:
                    break;               
            }
        }
        /// <summary>
        /// 显示历史记录
        /// </summary>
        /// <param name="DevKey">设备Key</param>
        public void ShowHistroyData(string DevKey)
        {
            // Any exception from the query, the load or the dialog is caught below and logged
            // through Program.ErrorDlg. If it is thrown before ShowDialog, the form is not shown.
            try
            {
                //设置查询条件
                string sqlStr;
                // Single quotes are doubled so the key stays inside its SQL literal. A null key
                // becomes an empty one.
                string safeKey = (DevKey ?? string.Empty).Replace("'", "''");

                // DataBaseType 0 selects Access-style date literals. Every other value uses the
                // cast form.
                if (Program.Param.DataBaseType==0)
                {
                    // Covers the 7 days up to now. Type 0 uses Access #…# literals, and other
                    // types cast the same text to datetime.
                    sqlStr = "DevKey='" + safeKey + "' and (DateTime>=#" + ConvterTime(DateTime.Now.AddDays(-7)) + "# and DateTime<=#" + ConvterTime(DateTime.Now) + "#)";
                }
                else
                {
                    // Example: called at 14:00:00, the range runs from 14:00:00 seven days earlier
                    // to 14:00:00 today, and BETWEEN includes both ends.
                    sqlStr = "DevKey='" + safeKey + "' and DateTime between cast('" + ConvterTime(DateTime.Now.AddDays(-7)) + "' as datetime) and cast('" + ConvterTime(DateTime.Now) + "' as datetime) ";
                }

                // Built from the configured database type and connection string. The same object
                // serves both reads below.
                BLLHistoryData bllSysconfig = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                // The list and the DataSet are two separate reads of one condition. The list feeds
                // the week tree and paging, and the DataSet feeds the grid and the day tree.
                FindDataItem = bllSysconfig.GetModelList(sqlStr);
                DataSet ds = bllSysconfig.GetList(sqlStr);
                // If no table comes back, dtFindDataItem keeps its previous value and the grid is
                // left as it was.
                if (ds != null && ds.Tables.Count > 0)
                {
                    dtFindDataItem = ds.Tables[0];
                    // The two time arguments are ignored because filter is false, so every row of
                    // the table goes into the grid.
                    LoadHistoryData(ref dgvHistory, dtFindDataItem, DateTime.Now, DateTime.Now, false);//加载历史数据
                }

                //加载、初始化数据
                if (CurHistoryDataItem != null)
                {
                    // From here on, FindDataItem, CurHistoryDataItem and PageDataItem are one list
                    // object.
                    CurHistoryDataItem = FindDataItem;
                    PageDataItem = CurHistoryDataItem;
                    InitPage(CurHistoryDataItem);
                    // The tree is built after dtFindDataItem is set above, because day mode reads
                    // that table.
                    if (ClassMode)
                        LoadDataToDate();
                    else
                        LoadDataToWeek();

                }
                // Data is loaded before the form is shown. ShowDialog then blocks the caller until
                // the form closes.
                this.ShowDialog();
            }
            catch (Exception ex)
            {
                // The log entry carries SubName "InitAuthority", the time, the message, and the
                // source followed by the stack trace.
                ErrorInfo info = new ErrorInfo();
                info.SubName = "InitAuthority";
                info.ErrDateTime = DateTime.Now;
                info.Point = ex.Message;
                info.Contex = ex.Source + "\n\r";
                info.Contex = info.Contex + ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(info);
            }
        }


        /// <summary>
        /// 按周加载数据，初始化导航树
        /// </summary>
        private void LoadDataToWeek()
        {
            // Builds a root node with year, month and week-of-year children from FindDataItem.
            TreeNode Root = new TreeNode();
            // Year of the previous record. 0 is never a record year, so the first record always
            // opens a year node.
            int y = 0;
            treeView1.Nodes.Clear();
            // The tree is cleared first, so an empty result leaves it empty rather than stale.
            if (FindDataItem == null || FindDataItem.Count == 0) return;
            Root.Text = Lauguage.Lan.GetEn("历史记录");
            // Week mode reads FindDataItem, not dtFindDataItem. Like LoadDataToDate, it needs the
            // records ordered by DateTime.
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (y != FindDataItem[i].DateTime.Year)
                {
                    TreeNode tempNode = new TreeNode();
                    y = FindDataItem[i].DateTime.Year;
                    // The node text has a translated suffix. The Tag holds the bare year, which
                    // LoadMonthToWeek compares as text.
                    tempNode.Text = y.ToString() + Lauguage.Lan.GetEn("年");
                    tempNode.Tag = y.ToString();
                    // Months are attached to the year node before that node goes under the root.
                    // LoadMonthToWeek does not need the root.
                    LoadMonthToWeek(tempNode);
                    Root.Nodes.Add(tempNode);
                }
            }
            treeView1.Nodes.Add(Root);
        }
        /// <summary>
        /// 按周初始化月节点
        /// </summary>
        /// <param name="Node"></param>
        private void LoadMonthToWeek(TreeNode Node)
        {
            // Month of the previous matching record. Starting at 0 makes the first record of the
            // year open a month node.
            int m = 0;
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                // Both sides are compared as text, so the tag must hold the plain year number.
                if (Node.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString())
                {
                    if (m != FindDataItem[i].DateTime.Month)
                    {
                        TreeNode tempNode = new TreeNode();
                        m = FindDataItem[i].DateTime.Month;
                        tempNode.Text = m.ToString() + Lauguage.Lan.GetEn("月");
                        tempNode.Tag = m.ToString();
                        Node.Nodes.Add(tempNode);
                        // Called after Node.Nodes.Add, because LoadWeeks reads the year from
                        // Node.Parent.Tag.
                        LoadWeeks(tempNode, m);
                    }
                }
            }
        }
        /// <summary>
        /// 按周初始化周节点
        /// </summary>
        /// <param name="Node"></param>
        private void LoadWeeks(TreeNode Node, int month)
        {

            // Week of the previous matching record. It starts at 0, so records for which
            // weekofyear returns 0 open no week node while it still holds 0.
            int weekNum = 0;
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                // Matched by month and by the parent's year tag, for the same reason as in
                // LoadDay.
                if (Node.Tag.ToString() == FindDataItem[i].DateTime.Month.ToString() && Node.Parent.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString())
                {
                    // weekofyear is computed for each record, and a node opens whenever the week
                    // differs from the previous matching record's.
                    if (weekNum != weekofyear(FindDataItem[i].DateTime))
                    {
                        TreeNode tempNode = new TreeNode();
                        weekNum = weekofyear(FindDataItem[i].DateTime);
                        tempNode.Text = Lauguage.Lan.GetEn("第") + weekNum.ToString() + Lauguage.Lan.GetEn("周");
                        // The Tag holds the bare week number. GetWeekData compares it with
                        // weekofyear of each row.
                        tempNode.Tag = weekNum.ToString();
                        Node.Nodes.Add(tempNode);
                    }
                }
            }

        }
        //时间转字符串形式
        private string ConvterTime(DateTime t)
        {
            StringBuilder sb = new StringBuilder();

            // Always yields "yyyy-MM-dd HH:mm:ss" with a 24-hour, zero-padded time, e.g. 9:05:03
            // becomes "09:05:03". Both query forms in ShowHistroyData depend on this layout.
            sb.Append(t.Date.ToString("yyyy-MM-dd"));
            sb.Append(" ");
            sb.Append(t.Hour.ToString("00"));
            sb.Append(":");
            sb.Append(t.Minute.ToString("00"));
            sb.Append(":");
            sb.Append(t.Second.ToString("00"));

            return sb.ToString();
        }

        /// <summary>
        /// Maps a date's weekday to a translated, bracketed weekday label.
        /// </summary>
        private string getWeek(DateTime date)
        {
            string strWeek = string.Empty;
            // Any value outside the seven cases returns an empty string.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    strWeek = Lauguage.Lan.GetEn("[星期一]");
                    break;
                case DayOfWeek.Tuesday:
                    strWeek = Lauguage.Lan.GetEn("[星期二]");
                    break;
                case DayOfWeek.Wednesday:
                    strWeek = Lauguage.Lan.GetEn("[星期三]");
                    break;
                case DayOfWeek.Thursday:
                    strWeek = Lauguage.Lan.GetEn("[星期四]");
                    break;
                case DayOfWeek.Friday:
                    strWeek = Lauguage.Lan.GetEn("[星期五]");
                    break;
                case DayOfWeek.Saturday:
                    strWeek = Lauguage.Lan.GetEn("[星期六]");
                    break;
                case DayOfWeek.Sunday:
                    strWeek = Lauguage.Lan.GetEn("[星期日]");
                    break;
            }
            return strWeek;
        }
        /// <summary>
        /// 按日加载数据，初始化导航树
        /// </summary>
        private void LoadDataToDate()
        {
            // Builds the day-mode tree: a root node, then year, month and day children read from
            // dtFindDataItem.
            TreeNode Root = new TreeNode();
            int y = 0;
            treeView1.Nodes.Clear();
            if (dtFindDataItem == null || dtFindDataItem.Rows.Count == 0) return;
            Root.Text = Lauguage.Lan.GetEn("历史记录");
            // Rows must be ordered by DateTime. A year node is added only when the year differs
            // from the previous row's, so unordered rows would give repeated year nodes.
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                // Values are read with Convert.ToDateTime, so the column may hold DateTime values
                // or text that parses as a date.
                DateTime date = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                if (y != date.Year)
                {
                    TreeNode tempNode = new TreeNode();
                    y = date.Year;
                    tempNode.Text = y.ToString() + Lauguage.Lan.GetEn("年");
                    tempNode.Tag = y.ToString();
                    // LoadMonth runs before the year node is added to Root. LoadDay only needs the
                    // month's parent, which is this year node.
                    LoadMonth(tempNode);
                    Root.Nodes.Add(tempNode);
                }
            }
            treeView1.Nodes.Add(Root);
        }
        /// <summary>
        /// 按日加载月份
        /// </summary>
        /// <param name="Node"></param>
        private void LoadMonth(TreeNode Node)
        {
            // Month of the previous row within this year. A new month node opens whenever it
            // changes, so a month whose rows are not consecutive appears more than once.
            int m = 0;
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                DateTime date = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                // Each month node rescans every row, so building the tree costs nodes × rows.
                if (Node.Tag.ToString() == date.Year.ToString())
                {
                    if (m != date.Month)
                    {
                        TreeNode tempNode = new TreeNode();
                        m = date.Month;
                        tempNode.Text = m.ToString() + Lauguage.Lan.GetEn("月");
                        // Tags hold unpadded numbers, e.g. "3" for March. treeView1_AfterSelect
                        // rebuilds date strings from them.
                        tempNode.Tag = m.ToString();
                        Node.Nodes.Add(tempNode);
                        // Called after the month node is added, because LoadDay reads
                        // Node.Parent.Tag for the year.
                        LoadDay(tempNode);
                    }
                }
            }
        }
        /// <summary>
        /// 按日加载天
        /// </summary>
        /// <param name="Node"></param>
        private void LoadDay(TreeNode Node)
        {
            // Day of the previous matching row. Starting at 0 makes the first row of the month
            // open a node.
            int d = 0;
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                DateTime date = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                // A day belongs to this node only if both the month tag and the parent's year tag
                // match, because the same month number recurs across years.
                if ((Node.Tag.ToString() == date.Month.ToString()) && (Node.Parent.Tag.ToString() == date.Year.ToString()))
                {
                    if (d != date.Day)
                    {
                        DateTime t = Convert.ToDateTime(date.Year.ToString() + "-" + date.Month.ToString() + "-" + date.Day.ToString());
                        TreeNode tempNode = new TreeNode();
                        d = date.Day;
                        // The text is the day number plus a translated suffix.
                        tempNode.Text = d.ToString() + Lauguage.Lan.GetEn("日 ");
                        // Unpadded day number. treeView1_AfterSelect joins the year, month and day
                        // tags with hyphens and adds a time of day.
                        tempNode.Tag = d.ToString();
                        Node.Nodes.Add(tempNode);
                    }
                }
            }
        }
        /// <summary>
        /// Builds one list item per record on the 1-based page curpage: name, type, address,
        /// location, temperature with its unit, humidity with "%rh", date and time.
        /// </summary>
        private void BackPage(IList<HistoryDataInfo> item, int curpage)
        {
            // Page numbers below 1 return before CurPage is changed.
            if (curpage < 1)
            {
                return;
            }
            else

            if (item == null) return;
            // CurPage is updated only after curpage and item pass both checks.
            CurPage = curpage;
            // Pages are 1-based. With PageCount 20, page 3 covers indexes 40–59. For a short last
            // page, the end is clamped to the item count.
            int starIndex = (CurPage - 1) * PageCount;
            int endIndex = starIndex + PageCount;
            // Example: with 45 records, PageCount 20 and page 3, the start is 40 and the end of 60
            // is clamped to 45, so five items are built.
            if (endIndex > item.Count) endIndex = item.Count;
            for (int i = starIndex; i < endIndex; i++)
            {
                ListViewItem itemCtl = new ListViewItem();
                itemCtl.Text = item[i].DevName;
                itemCtl.SubItems.Add(item[i].DevType);
                itemCtl.SubItems.Add(item[i].Address);
                itemCtl.SubItems.Add(item[i].DevLocation);
                itemCtl.SubItems.Add(item[i].TempValue.ToString() + item[i].TempUnit);
                itemCtl.SubItems.Add(item[i].HumiValue.ToString() + "%rh");
                itemCtl.SubItems.Add(item[i].DateTime.Date.ToShortDateString());
                itemCtl.SubItems.Add(item[i].Time.ToString());
                // Striping follows the record's index in the whole list, not its row on the page.
                // With an even page size the two have the same parity.
                if ((i % 2) == 0)
                {
                    itemCtl.BackColor = Color.LightGoldenrodYellow;
                }
                // Set after the stripe colour, so an alarm row is coral even on a striped row.
                if (item[i].DewValue == 1)
                {
                    itemCtl.BackColor = Color.LightCoral;
                }
            }
        }
        /// <summary>
        /// Builds the same items as BackPage, but returns unless curpage is at least PageCount.
        /// </summary>
        private void NextPage(IList<HistoryDataInfo> item, int curpage)
        {
            if (curpage < PageCount)
            {
                return;
            }
            else
            if (item == null) return;
            CurPage = curpage;
            int starIndex = (CurPage - 1) * PageCount;
            // Unlike BackPage, endIndex is not clamped, so item must hold at least CurPage ×
            // PageCount records.
            int endIndex = starIndex + PageCount;
            for (int i = starIndex; i < endIndex; i++)
            {
                ListViewItem itemCtl = new ListViewItem();
                itemCtl.Text = item[i].DevName;
                itemCtl.SubItems.Add(item[i].DevType);
                itemCtl.SubItems.Add(item[i].Address);
                itemCtl.SubItems.Add(item[i].DevLocation);
                itemCtl.SubItems.Add(item[i].TempValue.ToString() + item[i].TempUnit);
                itemCtl.SubItems.Add(item[i].HumiValue.ToString() + "%rh");
                itemCtl.SubItems.Add(item[i].DateTime.Date.ToShortDateString());
                itemCtl.SubItems.Add(item[i].Time.ToString());
                if ((i % 2) == 0)
                {
                    itemCtl.BackColor = Color.LightGoldenrodYellow;
                }
                if (item[i].DewValue == 1)
                {
                    itemCtl.BackColor = Color.LightCoral;
                }
            }
        }
        //初始化页
        private void InitPage(IList<HistoryDataInfo> item)
        {

        }
        /// <summary>
        /// 显示当前记录集合的统计信息
        /// </summary>
        /// <param name="Data"></param>
        private void ShowItemInfo(IList<HistoryDataInfo> Data)
        {
            // Computes the count and the minimum, maximum and mean of temperature and humidity
            // over Data, then writes them to the two status labels.
            int Count = 0;
            float tempMax = 0;                                                                //温度最大值
            float tempMin = 0;                                                                 //温度最小值
            float tempAve = 0;                                                                 //温度平均值
            float humiMax = 0;                                                               //湿度最大值
            float humiMin = 0;                                                                //湿度最小值
            float humiAve = 0;                                                                 //湿度平均值
            double totalTemp = 0;
            double totalHumi = 0;
            if (Data.Count > 0)
            {
                Count = Data.Count;
                // Min and max start from the first record, so all-negative readings still come out
                // right. Sums are kept in double and cast back to float for the averages.
                tempMax = Data[0].TempValue;
                tempMin = Data[0].TempValue;
                humiMax = Data[0].HumiValue;
                humiMin = Data[0].HumiValue;
                for (int i = 0; i < Count; i++)
                {
                    if (Data[i].TempValue > tempMax) tempMax = Data[i].TempValue;
                    if (Data[i].TempValue < tempMin) tempMin = Data[i].TempValue;
                    if (Data[i].HumiValue > humiMax) humiMax = Data[i].HumiValue;
                    if (Data[i].HumiValue < humiMin) humiMin = Data[i].HumiValue;
                    totalTemp += Data[i].TempValue;
                    totalHumi += Data[i].HumiValue;
                }
                // Example: temperatures 20, 21 and 25 give a total of 66 and an average of 22.
                tempAve = (float)(totalTemp / Count);
                humiAve = (float)(totalHumi / Count);
            }
            else
            {
                // An empty list returns without touching the status labels, so the previous text
                // stays.
                return;
            }
            // The record count goes in one label and the six statistics in the other.
            lab_findInfo.Text = Lauguage.Lan.GetEn("共找到") + Data.Count.ToString() + Lauguage.Lan.GetEn("条记录");
            // "00.0" pads to two integer digits and one decimal, e.g. 5.27 shows as "05.3".
            lab_calcValue.Text = Lauguage.Lan.GetEn("最小温度值: ") + tempMin.ToString("00.0") +
              Lauguage.Lan.GetEn("   最大温度值: ") + tempMax.ToString("00.0") +
              Lauguage.Lan.GetEn("   平均温度值: ") + tempAve.ToString("00.0") +
              Lauguage.Lan.GetEn("   最小湿度值: ") + humiMin.ToString("00.0") +
              Lauguage.Lan.GetEn("   最大湿度值: ") + humiMax.ToString("00.0") +
              Lauguage.Lan.GetEn("   平均湿度值: ") + humiAve.ToString("00.0");
        }

        //根据年，月获取日期是第几周
        private int weekofyear(DateTime dtime)
        {
            // Number of 7-day steps counted. It stays 0 for days before the first step.
            int weeks = 0;
            // 1 January of the same year, built by parsing the year text followed by "-1-1".
            DateTime dtnow = DateTime.Parse(dtime.Year.ToString() + "-1-1");
            var dayofweek = dtnow.DayOfWeek;
            // Counts the steps of 7 from day (weekday of 1 January + 1), with Sunday as 0, up to
            // the date's day of year. Example: 1 January on a Wednesday (3) gives a start day of
            // 4. Day 10 counts only 4, so it is week 1. Day 11 counts 4 and 11, so it is week 2.
            // Days before the start day get 0.
            for (int i = ((int)dayofweek + 1); i <= dtime.DayOfYear; i = i + 7)
            {
                weeks++;
            }
            return weeks;
        }
        
        //报表查询
        private void tool_Find_Click(object sender, EventArgs e)
        {
            // Created before the try block so the catch can close it when any later step throws.
            FrmLoadDataPro fldp = new FrmLoadDataPro();
            try
            {
                FrmFindHistroyData frmFindHistoryData;
                // The using block disposes the query dialog whatever the outcome.
                using (frmFindHistoryData = new FrmFindHistroyData())
                {
                    // Cancelling or closing the query dialog leaves this form and its data
                    // unchanged.
                    if (frmFindHistoryData.ShowDialog() == DialogResult.OK)
                    {
                        // Condition text built by the query dialog. It is passed unchanged to both
                        // reads below.
                        string sqlStr = frmFindHistoryData.SqlString;
                        // The progress form shows a loading message. DoEvents then lets pending
                        // paint messages run before the reads block the UI thread.
                        fldp.ShowDialog(Lauguage.Lan.GetEn("数据正在加载中,请稍等......"));
                        Application.DoEvents();
                        BLLHistoryData bllSysconfig = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                        // The same filter is read twice. The list feeds FindDataItem and the week
                        // tree, and the DataSet's first table fills the grid.
                        FindDataItem = bllSysconfig.GetModelList(sqlStr);

                        // If GetList returns no table, Tables[0] throws, and the catch below
                        // closes the progress form and logs the error.
                        DataSet Ds = bllSysconfig.GetList(sqlStr);

                        // LoadHistoryData disposes this table when it finishes.
                        LoadHistoryData(ref dgvHistory, Ds.Tables[0], DateTime.Now, DateTime.Now, false);//加载历史数据
                  

                        //加载、初始化数据
                        if (CurHistoryDataItem != null)
                        {
                            // The three list fields again become one object, the new result.
                            CurHistoryDataItem = FindDataItem;
                            PageDataItem = CurHistoryDataItem;
                            InitPage(CurHistoryDataItem);
                            // Day mode reads dtFindDataItem, which this handler does not assign,
                            // so that tree reflects the table of the previous load. Week mode
                            // reads the new FindDataItem.
                            if (ClassMode)
                                LoadDataToDate();
                            else
                                LoadDataToWeek();

                            // Draws both curves from the grid just loaded, whatever cbbChartType
                            // currently shows.
                            showHumiture(dgvHistory);
                            treeView1.ExpandAll();
                        }
                        // Reached only on success. The catch has its own Close.
                        fldp.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Closes the progress form on failure as well as on success.
                fldp.Close();
                // Logged under SubName "tool_Find_Click" with the message, source and stack trace.
                ErrorInfo info = new ErrorInfo();
                info.SubName = "tool_Find_Click";
                info.ErrDateTime = DateTime.Now;
                info.Point = ex.Message;
                info.Contex = ex.Source + "\n\r";
                info.Contex = info.Contex + ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(info);
            }
        }
        //下一页
        private void tool_NextPage_Click(object sender, EventArgs e)
        {
            // Moves one page forward. BackPage then rebuilds that page's items.
            CurPage++;
            // Clamped to Pages. When Pages is 0 this sets 0, and BackPage returns without doing
            // anything.
            if (CurPage > Pages) CurPage = Pages;
            BackPage(PageDataItem, CurPage);
        }
        //最后一页
        private void tool_LastPage_Click(object sender, EventArgs e)
        {
            // Jumps straight to page Pages, the highest page number.
            CurPage = Pages;
            BackPage(PageDataItem, CurPage);
        }
        //上一页
        private void tool_prevPage_Click(object sender, EventArgs e)
        {
            // Moves one page back.
            CurPage--;
            // Clamped to 1, so repeated clicks on the first page keep showing page 1.
            if (CurPage < 1) CurPage = 1;
            BackPage(PageDataItem, CurPage);
        }
        //第一页
        private void tool_FirshPage_Click(object sender, EventArgs e)
        {
            // Page 1 passes BackPage's range check whenever PageDataItem is not null.
            CurPage = 1;
            BackPage(PageDataItem, CurPage);
        }
        //图形化显示
        private void tool_Chart_Click(object sender, EventArgs e)
        {
        }

        public void ShowLine(IList<HistoryDataInfo> item)
        {
          
        }
        //插入系统日志
        private void InsertSysLog(string opt)
        {
            // Logging failures are swallowed, so they never stop the export that requested the log
            // entry.
            try
            {
                // The log object is created before the Master check, so a failure while creating
                // it is swallowed as well.
                BLLSyslog bllsysLog = new BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                SysLogInfo info = new SysLogInfo();
                // Only non-master users are logged.
                if (!Program.UserInfo.Master)
                {
                    // The entry holds the time, the user name and the operation text passed in.
                    info.OperateDate = DateTime.Now;
                    info.UserName = Program.UserInfo.UserName;
                    info.Operate = opt;
                    bllsysLog.Add(info);
                }
            }
            catch
            {
            }
        }
        

        /// <summary>
        /// 打印记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool_Print_Click(object sender, EventArgs e)
        {
            // The guard checks FindDataItem while the dialog receives PageDataItem. After a load,
            // both refer to the same list.
            if (FindDataItem == null || FindDataItem.Count <= 0) return;
            // The guide dialog is disposed when it closes.
            using (FrmDataPrintGuide frmDataPrintGuide = new FrmDataPrintGuide())
            { 
             // This ShowDialog overload belongs to the guide form and takes the records to print.
             frmDataPrintGuide.ShowDialog(PageDataItem);
            }
        }

        /// <summary>
        /// 打印记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

        }

        //导出
        private void tool_Export_Click(object sender, EventArgs e)
        {
            try
            {
                // CurHistoryDataItem starts as an empty list and is only reassigned from query
                // results.
                if (CurHistoryDataItem == null) return;
                SaveFileDialog sfd = new SaveFileDialog();
                // FilterIndex is 1-based in filter order: 1 Excel, 2 text, 3 PDF. The PDF-only
                // handlers pass 3 to match. A translated filter must keep its "label|pattern"
                // pairs in the same order.
                sfd.Filter = Lauguage.Lan.GetEn("Excel文件|*.xls|文本文件|*.txt|PDF文档|*.pdf");
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The log entry is written once a file name is chosen, before the export runs.
                    InsertSysLog(Lauguage.Lan.GetEn("导出历史记录"));
                    Application.DoEvents();
                    // Passes the records, the chosen path, the 1-based filter index and the
                    // statistics label text, so the file can carry the summary shown in the status
                    // bar.
                    ExportHistoryData(PageDataItem, sfd.FileName, sfd.FilterIndex, lab_calcValue.Text);
                }
            }
            catch (Exception ex)
            {
                // InsertSysLog swallows its own errors, so this box reports failures from the
                // dialog or the export.
                MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 加载历史数据
        /// </summary>
        /// <param name="dgvControl"></param>
        /// <param name="dt"></param>
        /// <param name="startTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="filter"></param>
        public void LoadHistoryData(ref DataGridView dgvControl, DataTable dt, DateTime startTime, DateTime EndTime, bool filter)
        {
            // Grid row index. In the unfiltered branch it mirrors i, and in the filtered branch it
            // counts the matching rows added so far.
            int ind = 0;
            int tempCount = 0;//记录完美值数
            float tempTotal = 0;
            float tempAve = 0;
            float tempMax = 0;
            float tempMin = 0;
            float humiMax = 0;
            float humiMin = 0;
            double tempAll = 0d;
            double tempAll2 = 0d;

            try
            {
                // Each call replaces the grid contents. The index i below assumes row i is the row
                // just added.
                dgvControl.Rows.Clear();

                //过滤和处理数据

                if (filter == false)
                {

                    //过滤和处理数据                   
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The styling code below uses ind, so here it must equal i to colour the
                        // row just added.
                        ind = i;
                        // Adds one empty row at the end. Its cells are then filled by index.
                        dgvControl.Rows.Add();
                        // Column indexes 0–9 follow the dgvHistory column order set in
                        // InitializeComponent: DevName, RecDateTime, DevType, DevAddress,
                        // DevLocation, TempValue, HumiValue, TempAlarmRange, HumiAlarmRange,
                        // DataFlag. The chart and report code read indexes 1, 5, 6, 7 and 8, so
                        // reordering the columns breaks them.
                        dgvControl[0, i].Value =dt.Rows[i]["DevName"].ToString();
                        // The raw cell value is kept, not text. The charts and the tree handlers
                        // call ToString on it.
                        dgvControl[1, i].Value = dt.Rows[i]["DateTime"];
                        dgvControl[2, i].Value = dt.Rows[i]["DevType"].ToString();
                        dgvControl[3, i].Value = dt.Rows[i]["DevAddress"].ToString();
                        dgvControl[4, i].Value = dt.Rows[i]["DevLocation"].ToString();
                        // Stored as a double rounded to one decimal, so the chart and report see
                        // the rounded value, not the raw reading.
                        dgvControl[5, i].Value = Math.Round(float.Parse(dt.Rows[i]["TempValue"].ToString()), 1);
                        dgvControl[6, i].Value = Math.Round(float.Parse(dt.Rows[i]["HumiValue"].ToString()), 1);
                        // Alarm range text, which GetRound later splits into lower and upper
                        // limits.
                        dgvControl[7, i].Value = dt.Rows[i]["TempAlarmRange"].ToString();
                        dgvControl[8, i].Value = dt.Rows[i]["HumiAlarmRange"].ToString();
                        // byte.Parse throws on text that is not a number from 0 to 255. The catch
                        // below then ends the whole load, and the rows added so far stay in the
                        // grid.
                        byte error = byte.Parse(dt.Rows[i]["DewValue"].ToString());
                        string lableError = string.Empty;
                        
                        // DewValue is a bit set: 0x1 temperature upper, 0x2 temperature lower, 0x4
                        // humidity upper, 0x8 humidity lower. Several bits append several labels.
                        // For example, 5 (0x1|0x4) colours both the temperature and humidity cells
                        // and names both upper limits. Only zero is labelled normal.
                        if (error > 0)
                        {
                            // Only the 0x1 branch assigns the label. Later branches append with a
                            // leading space, so a value of 2 on its own gives a label that starts
                            // with a space.
                            if ((error & 0x1) == 0x1)
                            {
                                lableError = Lauguage.Lan.GetEn("温度上限");
                                // The temperature cell gets a coral background and white text, and
                                // column 9, the flag column, gets red text.
                                dgvControl[5, ind].Style.BackColor = Color.LightCoral;
                                dgvControl[5, ind].Style.ForeColor = Color.White;
                                dgvControl[9, ind].Style.ForeColor = Color.Red;
                            }
                            if ((error & 0x2) == 0x2)
                            {
                                lableError += Lauguage.Lan.GetEn(" 温度下限");
                                dgvControl[5, ind].Style.BackColor = Color.LightCoral;
                                dgvControl[5, ind].Style.ForeColor = Color.White;
                                dgvControl[9, ind].Style.ForeColor = Color.Red;
                            }
                            if ((error & 0x4) == 0x4)
                            {
                                lableError += Lauguage.Lan.GetEn(" 湿度上限");
                                // Humidity bits colour column 6 instead of column 5.
                                dgvControl[6, ind].Style.BackColor = Color.LightCoral;
                                dgvControl[6, ind].Style.ForeColor = Color.White;
                                dgvControl[9, ind].Style.ForeColor = Color.Red;
                            }
                            if ((error & 0x8) == 0x8)
                            {
                                lableError += Lauguage.Lan.GetEn(" 湿度下限");
                                dgvControl[6, ind].Style.BackColor = Color.LightCoral;
                                dgvControl[6, ind].Style.ForeColor = Color.White;
                                dgvControl[9, ind].Style.ForeColor = Color.Red;
                            }

                        }
                        else
                        {
                            // Zero is the only value labelled normal. A value with only bits above
                            // 0x8 set takes the branch above and ends with an empty label.
                            lableError = Lauguage.Lan.GetEn("正常数据");
                        }
                        // Written after all four checks, so the label holds every matched bit.
                        dgvControl[9, i].Value = lableError;
                    }
                }
                else
                {
                  
                    //过滤和处理数据                   
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows outside startTime to EndTime, both ends included, are skipped and
                        // get no grid row.
                        DateTime t = Convert.ToDateTime(dt.Rows[i]["DateTime"]);
                        if (t >= startTime && t <= EndTime)
                        {
                            // Grid rows are added only for matches, so they are addressed by ind,
                            // not by i.
                            dgvControl.Rows.Add();
                      
                            dgvControl[0, ind].Value = dt.Rows[i]["DevName"].ToString();
                            dgvControl[1, ind].Value = dt.Rows[i]["DateTime"];
                            dgvControl[2, ind].Value = dt.Rows[i]["DevType"].ToString();
                            dgvControl[3, ind].Value = dt.Rows[i]["DevAddress"].ToString();
                            dgvControl[4, ind].Value = dt.Rows[i]["DevLocation"].ToString();
                            dgvControl[5, ind].Value = Math.Round(float.Parse(dt.Rows[i]["TempValue"].ToString()), 1);
                            dgvControl[6, ind].Value = Math.Round(float.Parse(dt.Rows[i]["HumiValue"].ToString()), 1);
                            dgvControl[7, ind].Value = dt.Rows[i]["TempAlarmRange"].ToString();
                            dgvControl[8, ind].Value = dt.Rows[i]["HumiAlarmRange"].ToString();
                            byte error = byte.Parse(dt.Rows[i]["DewValue"].ToString());
                            string lableError = string.Empty;
                            if (error > 0)
                            {
                                if ((error & 0x1) == 0x1)
                                {
                                    lableError = Lauguage.Lan.GetEn("温度上限");
                                    dgvControl[5, ind].Style.BackColor = Color.LightCoral;
                                    dgvControl[5, ind].Style.ForeColor = Color.White;
                                    dgvControl[9, ind].Style.ForeColor = Color.Red;
                                }
                                if ((error & 0x2) == 0x2)
                                {
                                    lableError += Lauguage.Lan.GetEn(" 温度下限");
                                    dgvControl[5, ind].Style.BackColor = Color.LightCoral;
                                    dgvControl[5, ind].Style.ForeColor = Color.White;
                                    dgvControl[9, ind].Style.ForeColor = Color.Red;
                                }
                                if ((error & 0x4) == 0x4)
                                {
                                    lableError += Lauguage.Lan.GetEn(" 湿度上限");
                                    dgvControl[6, ind].Style.BackColor = Color.LightCoral;
                                    dgvControl[6, ind].Style.ForeColor = Color.White;
                                    dgvControl[9, ind].Style.ForeColor = Color.Red;
                                }
                                if ((error & 0x8) == 0x8)
                                {
                                    lableError += Lauguage.Lan.GetEn(" 湿度下限");
                                    dgvControl[6, ind].Style.BackColor = Color.LightCoral;
                                    dgvControl[6, ind].Style.ForeColor = Color.White;
                                    dgvControl[9, ind].Style.ForeColor = Color.Red;
                                }
                            }
                            else
                            {
                                lableError = Lauguage.Lan.GetEn("正常数据");
                            }
                            dgvControl[9, ind].Value = lableError;
                            // Advanced only after a match, so ind stays equal to the index of the
                            // next grid row.
                            ind++;
                        }
                    }
                }
                // The count is taken from the grid, so in the filtered branch it is the number of
                // matches, not the table size.
                lab_findInfo.Text = string.Format(Lauguage.Lan.GetEn("共找到{0}条记录"), dgvControl.Rows.Count);
            }
            catch (Exception ex)
            {
                // ex.ToString includes the stack trace, while the other handlers show only
                // ex.Message.
                MessageBox.Show(ex.ToString(), Lauguage.Lan.GetEn("加载数据错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The passed table is disposed on every exit, whether loading succeeded or failed.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// 导出历史记录
        /// </summary>
        /// <param name="item"></param>
        /// <param name="fileName"></param>
        public void ExportHistoryData(IList<HistoryDataInfo> item, string fileName, int ctype, string calc)
        {
        }

        private void tool_Date_Click(object sender, EventArgs e)
        {
            // Shows or hides the left panel with the device list and the tree.
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
        }

        private void tool_Line_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 日期树节点选择响应动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //日期：年月日模式
            DateTime stratTime, EndTime;
            // Day mode filters dtFindDataItem by the node's range. Week mode first copies a
            // subset, then loads that.
            if (ClassMode)
            {
                // The root is level 0 and loads everything unfiltered. Levels 1–3 are year, month
                // and day. Each range runs inclusively from 00:00:00 to 23:59:59.
                switch (e.Node.Level)
                {
                    // Root node: the whole table goes into the grid with no time filter.
                    case 0:
                        LoadHistoryData(ref dgvHistory, dtFindDataItem, DateTime.Now, DateTime.Now, false);

                        break;
                    case 1:
                        // Year node: the year tag gives 1 January 00:00:00 through 31 December
                        // 23:59:59 of that year.
                        stratTime = Convert.ToDateTime(e.Node.Tag.ToString() + "-01-01 00:00:00");
                        EndTime = Convert.ToDateTime(e.Node.Tag.ToString() + "-12-31 23:59:59");
                        LoadHistoryData(ref dgvHistory, dtFindDataItem, stratTime, EndTime, true);
                        break;
                    case 2:
                        // Month node: the year tag comes from the parent and the month tag from
                        // the node, with day 01 as the start.
                        stratTime = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-01 00:00:00");
                        // GetDays supplies the month's last day, so the range ends on that day at
                        // 23:59:59.
                        EndTime = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-" + GetDays(e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString()).ToString() + " 23:59:59");
                        LoadHistoryData(ref dgvHistory, dtFindDataItem, stratTime, EndTime, true);
                        break;
                    case 3:
                        // Day node: tags from the grandparent, the parent and the node give one
                        // full day.
                        stratTime = Convert.ToDateTime(e.Node.Parent.Parent.Tag.ToString() + "-" + e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + " 00:00:00");
                        EndTime = Convert.ToDateTime(e.Node.Parent.Parent.Tag.ToString() + "-" + e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + " 23:59:59");
                        LoadHistoryData(ref dgvHistory, dtFindDataItem, stratTime, EndTime, true);
                        break;
                }
                // Redraws the chart from the reloaded grid, using the same index mapping as
                // cbbChartType_SelectedIndexChanged.
                switch (cbbChartType.SelectedIndex)
                {
                    case 0:
                        showHumiture(dgvHistory);
                        break;
                    case 1:
                        showTemp(dgvHistory);
                        break;
                    case 2:
                        showHumi(dgvHistory);
                        break;
                    default:
                        showHumiture(dgvHistory);
                        break;
                }
            }
            else
            {
                switch (e.Node.Level)
                {
                    // The week-mode root only points the lists back at FindDataItem. It does not
                    // call LoadHistoryData, so the grid keeps its rows and the chart below is
                    // redrawn from them.
                    case 0:
                        CurHistoryDataItem = FindDataItem;
                        PageDataItem = CurHistoryDataItem;
                        InitPage(PageDataItem);
                        break;
                    case 1:
                        // Year node: the tag text is converted to Int16 and the matching rows are
                        // copied. The copy is loaded unfiltered.
                        dtPageDataItem = GetYearData(Convert.ToInt16(e.Node.Tag));
                        LoadHistoryData(ref dgvHistory, dtPageDataItem, DateTime.Now, DateTime.Now, false);
                        break;
                    case 2:
                        stratTime = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-01 00:00:00");
                        EndTime = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-" + GetDays(e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString()).ToString() + " 23:59:59");
                        // Month node: rows in the month's range are copied, then loaded with the
                        // same range.
                        dtPageDataItem = GetDataInfo(stratTime, EndTime);
                        LoadHistoryData(ref dgvHistory, dtPageDataItem, stratTime, EndTime, true);
                        break;
                    case 3:
                        // A week node sits under a month node, which sits under a year node.
                        // GetWeekData therefore reads the year from Parent.Parent.
                        dtPageDataItem = GetWeekData(Convert.ToInt16(e.Node.Tag), e.Node);
                        LoadHistoryData(ref dgvHistory, dtPageDataItem, DateTime.Now, DateTime.Now, false);
                        break;
                }
                // Uses the same chart mapping as the day branch.
                switch (cbbChartType.SelectedIndex)
                {
                    case 0:
                        showHumiture(dgvHistory);
                        break;
                    case 1:
                        showTemp(dgvHistory);
                        break;
                    case 2:
                        showHumi(dgvHistory);
                        break;
                    default:
                        showHumiture(dgvHistory);
                        break;
                }
            }
        }

        /// <summary>
        /// 根据节点的TAG值，获取年份数据
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        private DataTable GetYearData(int year)
        {
            // Clone copies only the columns. Matching rows are then added with ImportRow, and
            // dtFindDataItem is left unchanged.
            DataTable dt = dtFindDataItem.Clone();
            IList<HistoryDataInfo> dataInfoItem = new List<HistoryDataInfo>();
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                // The year comes from each row's DateTime column.
                if (Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]).Year == year)
                {
                    dt.ImportRow(dtFindDataItem.Rows[i]);
                }
            }

            return dt;
        }
        /// <summary>
        /// 根据节点的TAG值，获取年和周数据
        /// </summary>
        /// <param name="week"></param>
        /// <param name="Node"></param>
        /// <returns></returns>
        private DataTable GetWeekData(int week, TreeNode Node)
        {
            DataTable dt = dtFindDataItem.Clone();
            IList<HistoryDataInfo> dataInfoItem = new List<HistoryDataInfo>();
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                // Each row's week comes from weekofyear, the same function LoadWeeks used to make
                // the tags.
                DateTime t = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                // Week numbers restart each year, so the year from the grandparent node's tag must
                // match as well.
                if (weekofyear(t) == week && t.Year == Convert.ToInt16(Node.Parent.Parent.Tag))
                {
                    dt.ImportRow(dtFindDataItem.Rows[i]);
                }
            }

            return dt;
        }

        /// <summary>
        /// Returns the number of days in a month given as text. For example, Month "4" gives 30,
        /// and Month "2" gives 28 in a year that is not a leap year.
        /// </summary>
        private int GetDays(string Year, string Month)
        {
            // The day count is the span to the first of the next month. February in a leap year
            // gives 29, and AddMonths carries December into the next year.
            DateTime t1 = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), 1);
            DateTime t2 = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), 1);
            t2 = t2.AddMonths(1);
            TimeSpan t = t2 - t1;
            return t.Days;
        }
        /// <summary>
        /// 根据时间段，获取时间范围内的数据
        /// </summary>
        /// <param name="t"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        private DataTable GetDataInfo(DateTime t, DateTime t2)
        {
            // Same copy pattern as GetYearData, but filtering on a time range instead of a year.
            DataTable dt = dtFindDataItem.Clone();
            IList<HistoryDataInfo> dataInfoItem = new List<HistoryDataInfo>();
            for (int i = 0; i < dtFindDataItem.Rows.Count; i++)
            {
                DateTime t1 = Convert.ToDateTime(dtFindDataItem.Rows[i]["DateTime"]);
                // Both bounds are inclusive.
                if (t1 >= t && t1 <= t2)
                {
                    dt.ImportRow(dtFindDataItem.Rows[i]);
                }
            }

            return dt;
        }
        //按日分类数据
        private void menu_class_sub_day_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree from dtFindDataItem in day mode and opens every node. The grid is
            // not reloaded.
            ClassMode = true;
            LoadDataToDate();
            treeView1.ExpandAll();
        }
        //按周分类数据
        private void menu_class_sub_week_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree from FindDataItem in week mode. The grid is left unchanged.
            ClassMode = false;
            LoadDataToWeek();
            treeView1.ExpandAll();
        }

        private void tool_TempLine_Click(object sender, EventArgs e)
        {

        }

        private void tool_HumiLine_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 导出历史记录为PDF文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool_exportPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Same steps as tool_Export_Click, but with a PDF-only filter, and the type 3 is
                // passed directly because this dialog has one filter entry.
                if (CurHistoryDataItem == null) return;
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = Lauguage.Lan.GetEn("PDF文档|*.pdf");
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    InsertSysLog(Lauguage.Lan.GetEn("导出历史记录"));
                    Application.DoEvents();
                    ExportHistoryData(PageDataItem, sfd.FileName, 3, lab_calcValue.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void menu_exportPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu counterpart of tool_exportPdf_Click, with the same steps.
                if (CurHistoryDataItem == null) return;
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = Lauguage.Lan.GetEn("PDF文档|*.pdf");
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    InsertSysLog(Lauguage.Lan.GetEn("导出历史记录"));
                    Application.DoEvents();
                    ExportHistoryData(PageDataItem, sfd.FileName, 3, lab_calcValue.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region 图形化显示

        /// <summary>
        /// 显示曲线 【温湿度】
        /// </summary>
        /// <param name="dgvControl"></param>
        public void showHumiture(DataGridView dgvControl)
        {
            try
            {
                // With no grid rows the previous chart stays as it was.
                if (dgvControl.Rows.Count <= 0)
                {
                    return;
                }
                // Areas, legend and series are rebuilt from nothing on every call. The area names
                // "Temp" and "Humi" are the keys tsmRecover_Click looks up.
                chart1.ChartAreas.Clear();
                ChartArea temp = new ChartArea("Temp");
                ChartArea humi = new ChartArea("Humi");
                // Each area gets its cursors, zoom selection and axis title before it is added.
                initChartArea(temp, Lauguage.Lan.GetEn("温度 ℃"));
                initChartArea(humi, Lauguage.Lan.GetEn("湿度 %RH"));

                chart1.ChartAreas.Add(temp);
                chart1.ChartAreas.Add(humi);

                chart1.Legends.Clear();
                // One legend, docked at the top, lists all six series.
                Legend legend = new Legend(Lauguage.Lan.GetEn("温度"));
                legend.Docking = Docking.Top;
                legend.Alignment = StringAlignment.Center;
                chart1.Legends.Add(legend);
                chart1.Series.Clear();

                // Series 1–3 belong to the temperature area (upper limit, reading, lower limit).
                // Series 4–6 repeat this pattern for humidity.
                Series series1 = new Series("TempMax");
                chart1.Series.Add(series1);
                series1.ChartArea = "Temp";
                series1.ChartType = SeriesChartType.Line;
                series1.LegendText = Lauguage.Lan.GetEn("温度上限值");
                series1.BorderWidth = 2;
                series1.Color = Color.Red;

                Series series2 = new Series("Temp");
                chart1.Series.Add(series2);
                series2.ChartType = SeriesChartType.Line;
                series2.LegendText = Lauguage.Lan.GetEn("采集温度");
                // Markers and value labels are added only when there are fewer than 30 rows.
                // Larger sets draw a plain line.
                if (dgvControl.Rows.Count < 30)
                {
                    series2.MarkerBorderWidth = 1;
                    series2.MarkerStyle = MarkerStyle.Circle;
                    series2.MarkerColor = Color.Black;
                    series2.IsValueShownAsLabel = true;
                }
                // Reading lines have width 1 and limit lines width 2.
                series2.BorderWidth = 1;
                series2.Color = Color.Tomato;

                Series series3 = new Series("TempMin");
                chart1.Series.Add(series3);
                series3.ChartArea = "Temp";
                series3.ChartType = SeriesChartType.Line;
                series3.LegendText = Lauguage.Lan.GetEn("温度下限值");
                series3.BorderWidth = 2;
                series3.Color = SystemColors.Highlight;

                Series series4 = new Series("HumiMax");
                chart1.Series.Add(series4);
                series4.ChartArea = "Humi";
                series4.ChartType = SeriesChartType.Line;
                series4.LegendText = Lauguage.Lan.GetEn("湿度上限值");
                series4.BorderWidth = 2;
                series4.Color = Color.Red;

                Series series5 = new Series("Humi");
                chart1.Series.Add(series5);
                series5.ChartArea = "Humi";
                series5.ChartType = SeriesChartType.Line;
                series5.LegendText = Lauguage.Lan.GetEn("采集湿度");
                // Humidity markers are triangles and temperature markers circles, under the same
                // 30-row limit.
                if (dgvControl.Rows.Count < 30)
                {
                    series5.MarkerBorderWidth = 1;
                    series5.MarkerStyle = MarkerStyle.Triangle;
                    series5.MarkerColor = Color.Black;
                    series5.IsValueShownAsLabel = true;
                }
                series5.BorderWidth = 1;
                series5.Color = Color.Green;

                Series series6 = new Series("HumiMin");
                chart1.Series.Add(series6);
                series6.ChartArea = "Humi";
                series6.ChartType = SeriesChartType.Line;
                series6.LegendText = Lauguage.Lan.GetEn("湿度下限值");
                series6.BorderWidth = 2;
                series6.Color = SystemColors.Highlight;

                series1.Points.Clear();
                series2.Points.Clear();
                series3.Points.Clear();

                series4.Points.Clear();
                series5.Points.Clear();
                series6.Points.Clear();

                float[] tempSet;
                float[] humiSet;
                // The limits come from the first grid row only and are drawn as flat lines across
                // every point. When rows from several devices are shown, only the first row's
                // ranges appear.
                tempSet = GetRound(dgvControl[7, 0].Value.ToString(), 1);
                // Type 2 selects the humidity fallback of 35 and 75 when the text cannot be split
                // or parsed.
                humiSet = GetRound(dgvControl[8, 0].Value.ToString(), 2);
                //获取阈值
                for (int i = 0; i < dgvControl.Rows.Count; i++)
                {
                    // X values are the RecDateTime cell text, not DateTime values.
                    series1.Points.AddXY(dgvControl[1, i].Value.ToString(), tempSet[1]);

                    // Y is the column 5 value as text, already rounded to one decimal by
                    // LoadHistoryData.
                    series2.Points.AddXY(dgvControl[1, i].Value.ToString(), dgvControl[5, i].Value.ToString());
                    // Points[i] is the point just added only because each series starts empty and
                    // each pass adds exactly one point to it.
                    series2.Points[i].ToolTip = Lauguage.Lan.GetEn("当前温度：") + dgvControl[5, i].Value.ToString() + " ℃" +
                        Lauguage.Lan.GetEn("\n温度上限：") + tempSet[1].ToString() + Lauguage.Lan.GetEn(" ℃\n温度下限：") + tempSet[0].ToString() + Lauguage.Lan.GetEn(" ℃\n时间：") + dgvControl[1, i].Value.ToString();
                    // The lower-limit line takes tempSet[0] at every point.
                    series3.Points.AddXY(dgvControl[1, i].Value.ToString(), tempSet[0]);

                    series4.Points.AddXY(dgvControl[1, i].Value.ToString(), humiSet[1]);

                    series5.Points.AddXY(dgvControl[1, i].Value.ToString(), dgvControl[6, i].Value.ToString());
                    // The tooltip shows the reading, both limits and the time. The limits are the
                    // same at every point.
                    series5.Points[i].ToolTip = Lauguage.Lan.GetEn("当前湿度：") + dgvControl[6, i].Value.ToString() + " %RH" +
                        Lauguage.Lan.GetEn("\n湿度上限：") + humiSet[1].ToString() + Lauguage.Lan.GetEn(" %RH\n湿度下限：") + humiSet[0].ToString() + Lauguage.Lan.GetEn(" %RH\n时间：") + dgvControl[1, i].Value.ToString();

                    series6.Points.AddXY(dgvControl[1, i].Value.ToString(), humiSet[0]);
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// 显示曲线  【温度】
        /// </summary>
        /// <param name="dgvControl"></param>
        public void showTemp(DataGridView dgvControl)
        {
            // Same as showHumiture but with only the temperature area, so when index 1 is selected
            // tsmRecover_Click finds only "Temp".
            try
            {
                if (dgvControl.Rows.Count <= 0)
                {
                    return;
                }

                chart1.ChartAreas.Clear();
                ChartArea temp = new ChartArea("Temp");
                chart1.ChartAreas.Add(temp);
                initChartArea(temp, Lauguage.Lan.GetEn("温度 ℃"));
                chart1.Legends.Clear();
                Legend legend = new Legend(Lauguage.Lan.GetEn("温度"));
                legend.Docking = Docking.Top;
                legend.Alignment = StringAlignment.Center;
                chart1.Legends.Add(legend);
                chart1.Series.Clear();

                Series series1 = new Series("TempMax");
                chart1.Series.Add(series1);
                series1.ChartArea = "Temp";
                series1.ChartType = SeriesChartType.Line;
                series1.LegendText = Lauguage.Lan.GetEn("温度上限值");
                series1.BorderWidth = 2;
                series1.Color = Color.Red;

                Series series2 = new Series("Temp");
                chart1.Series.Add(series2);
                series2.ChartType = SeriesChartType.Line;
                series2.LegendText = Lauguage.Lan.GetEn("采集温度");
                if (dgvControl.Rows.Count < 30)
                {
                    series2.MarkerBorderWidth = 1;
                    series2.MarkerStyle = MarkerStyle.Circle;
                    series2.MarkerColor = Color.Black;
                    series2.IsValueShownAsLabel = true;
                }

                series2.BorderWidth = 1;
                series2.Color = Color.Tomato;

                Series series3 = new Series("TempMin");
                chart1.Series.Add(series3);
                series3.ChartArea = "Temp";
                series3.ChartType = SeriesChartType.Line;
                series3.LegendText = Lauguage.Lan.GetEn("温度下限值");
                series3.BorderWidth = 2;
                series3.Color = SystemColors.Highlight;



                float[] tempSet;
                // Limits come from row 0's temperature range text, with the temperature fallback.
                tempSet = GetRound(dgvControl[7, 0].Value.ToString(), 1);

                //获取阈值
                for (int i = 0; i < dgvControl.Rows.Count; i++)
                {
                    series1.Points.AddXY(dgvControl[1, i].Value.ToString(), tempSet[1]);

                    series2.Points.AddXY(dgvControl[1, i].Value.ToString(), dgvControl[5, i].Value.ToString());
                    series2.Points[i].ToolTip = Lauguage.Lan.GetEn("当前温度：") + dgvControl[5, i].Value.ToString() + " ℃" +
                        Lauguage.Lan.GetEn("\n温度上限：") + tempSet[1].ToString() + Lauguage.Lan.GetEn(" ℃\n温度下限：") + tempSet[0].ToString() + Lauguage.Lan.GetEn(" ℃\n时间：") + dgvControl[1, i].Value.ToString();
                    series3.Points.AddXY(dgvControl[1, i].Value.ToString(), tempSet[0]);


                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 显示曲线 【湿度】
        /// </summary>
        /// <param name="dgvControl"></param>
        public void showHumi(DataGridView dgvControl)
        {
            // Humidity-only counterpart, with the single area named "Humi".
            try
            {
                if (dgvControl.Rows.Count <= 0)
                {
                    return;
                }

                chart1.ChartAreas.Clear();
                ChartArea humi = new ChartArea("Humi");
                chart1.ChartAreas.Add(humi);
                initChartArea(humi, Lauguage.Lan.GetEn("湿度 %RH"));

                chart1.Legends.Clear();
                Legend legend = new Legend(Lauguage.Lan.GetEn("湿度"));
                legend.Docking = Docking.Top;
                legend.Alignment = StringAlignment.Center;
                chart1.Legends.Add(legend);
                chart1.Series.Clear();

                Series series1 = new Series("HumiMax");
                chart1.Series.Add(series1);
                series1.ChartArea = "Humi";
                series1.ChartType = SeriesChartType.Line;
                series1.LegendText = Lauguage.Lan.GetEn("湿度上限值");
                series1.BorderWidth = 2;
                series1.Color = Color.Red;

                Series series2 = new Series("Humi");
                chart1.Series.Add(series2);
                series2.ChartArea = "Humi";
                series2.ChartType = SeriesChartType.Line;
                series2.LegendText = Lauguage.Lan.GetEn("采集湿度");
                if (dgvControl.Rows.Count < 30)
                {
                    series2.MarkerBorderWidth = 1;
                    series2.MarkerStyle = MarkerStyle.Triangle;
                    series2.MarkerColor = Color.Black;
                    series2.IsValueShownAsLabel = true;
                }
                series2.BorderWidth = 1;
                series2.Color = Color.Green;

                Series series3 = new Series("HumiMin");
                chart1.Series.Add(series3);
                series3.ChartArea = "Humi";
                series3.ChartType = SeriesChartType.Line;
                series3.LegendText = Lauguage.Lan.GetEn("湿度下限值");
                series3.BorderWidth = 2;
                series3.Color = SystemColors.Highlight;


                series1.Points.Clear();
                series2.Points.Clear();
                series3.Points.Clear();
                float[] humiSet;
                // Column 8 holds the humidity range text.
                humiSet = GetRound(dgvControl[8, 0].Value.ToString(), 2);
                //获取阈值
                for (int i = 0; i < dgvControl.Rows.Count; i++)
                {
                    series1.Points.AddXY(dgvControl[1, i].Value.ToString(), humiSet[1]);

                    series2.Points.AddXY(dgvControl[1, i].Value.ToString(), dgvControl[6, i].Value.ToString());
                    series2.Points[i].ToolTip = Lauguage.Lan.GetEn("当前湿度：") + dgvControl[6, i].Value.ToString() + " %RH" +
                        Lauguage.Lan.GetEn("\n湿度上限：") + humiSet[1].ToString() + Lauguage.Lan.GetEn(" %RH\n湿度下限：") + humiSet[0].ToString() + Lauguage.Lan.GetEn(" %RH\n时间：") + dgvControl[1, i].Value.ToString();
                    series3.Points.AddXY(dgvControl[1, i].Value.ToString(), humiSet[0]);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取图表的Y坐标
        /// </summary>
        /// <param name="val">温度或者湿度</param>
        /// <param name="type">温度1，湿度2</param>
        /// <returns></returns>
        private float[] GetRound(string val, byte type)
        {
            // Splits on a single space character only. Tabs and other whitespace stay inside the
            // parts.
            char[] ch = { ' ' };
            float[] dValue = new float[2];
            string[] sValue = val.Split(ch);
            // The range text must split on single spaces into exactly three parts: lower limit,
            // separator, upper limit. Example: "20 ~ 28" gives {20, 28}. Any other part count,
            // including one caused by double spaces, falls back to 10/30 for temperature (type 1)
            // and 35/75 for any other type. So does a parse failure in the current culture's
            // number format. Index 0 is always the lower limit and index 1 the upper, and every
            // caller relies on that order.
            if (sValue.Length == 3)
            {
                try
                {
                    // sValue[1] is never read, so any separator word works. For example, "20 to
                    // 28" gives {20, 28}.
                    dValue[0] = float.Parse(sValue[0]);
                    dValue[1] = float.Parse(sValue[2]);
                }
                catch
                {
                    // A parse failure in either part resets both limits, so a valid lower limit is
                    // not kept.
                    if (type == 1)
                    {
                        dValue[0] = 10;
                        dValue[1] = 30;
                    }
                    else
                    {
                        dValue[0] = 35;
                        dValue[1] = 75;
                    }
                }
            }
            else
            {
                if (type == 1)
                {
                    dValue[0] = 10;
                    dValue[1] = 30;
                }
                else
                {
                    dValue[0] = 35;
                    dValue[1] = 75;
                }
            }
            return dValue;
        }

        /// <summary>
        /// 初始化chart控件
        /// </summary>
        /// <param name="chartArea"></param>
        /// <param name="strAxisYTitle"></param>
        private void initChartArea(ChartArea chartArea, string strAxisYTitle)
        {
            //设置鼠标手势（图标放大缩小）
            chartArea.CursorX.IsUserEnabled = true;
            // Cursor lines are grey and dashed on both axes.
            chartArea.CursorX.LineColor = Color.Gray;
            chartArea.CursorX.LineDashStyle = ChartDashStyle.Dash;
            chartArea.CursorY.IsUserEnabled = true;
            chartArea.CursorY.LineColor = Color.Gray;
            chartArea.CursorY.LineDashStyle = ChartDashStyle.Dash;
            //设置Y轴图标最小值不是从0开始
            chartArea.AxisY.IsStartedFromZero = false;
            ///设置图表显示样式
            chartArea.CursorX.IsUserSelectionEnabled = true;
            // With user selection enabled, dragging across an area selects a range that the chart
            // zooms into. tsmRecover_Click undoes that zoom.
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.BackColor = Color.White;
            // Major grid lines are off on both axes.
            chartArea.AxisY.MajorGrid.Enabled = false;
            chartArea.AxisX.MajorGrid.Enabled = false;
            //设置y轴标题
            chartArea.AxisY.Title = strAxisYTitle;
            // Stacked orientation writes the Y title one character per line.
            chartArea.AxisY.TextOrientation = TextOrientation.Stacked;
            chartArea.AxisY.TitleAlignment = StringAlignment.Far;
            chartArea.AxisX.LabelStyle.Format = "yyyy-MM-dd\n HH:mm:ss";
            chartArea.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;//这句可解决chart在页面滚动显示绘图出现的错位问题
        }

        /// <summary>
        /// 还原为原始试图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmRecover_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is reset while the grid is empty, even if a chart is still shown.
                if (dgvHistory.Rows.Count > 0)
                {
                    // The mapping must match cbbChartType_SelectedIndexChanged: 0 both areas, 1
                    // temperature only, 2 humidity only, anything else both. If the named area
                    // does not exist, the lookup throws and the catch reports it.
                    switch (cbbChartType.SelectedIndex)
                    {
                        case 0:
                            // ZoomReset(100) undoes up to 100 stored zoom steps, so nested zooms
                            // return to the full view.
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
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// 下拉列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //曲线模式下拉框筛选
            switch (cbbChartType.SelectedIndex)
            {
                // Index 0 draws both areas, 1 temperature only and 2 humidity only. cbbChartType's
                // three items come from resources in that order.
                case 0:
                    showHumiture(dgvHistory);
                    break;
                case 1:
                    showTemp(dgvHistory);
                    break;
                case 2:
                    showHumi(dgvHistory);
                    break;
                // Index -1, meaning nothing is chosen, also lands here and draws both curves.
                default:
                    showHumiture(dgvHistory);
                    break;
            }
        }

        /// <summary>
        /// Runs after each grid row has been painted.
        /// </summary>
        private void dgvHistory_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number right-aligned in the row header, 6 px in from its right
            // edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvHistory.RowHeadersWidth - 6, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvHistory.RowHeadersDefaultCellStyle.Font, rectangle, dgvHistory.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// 检索按钮单击响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btn_Find_Click(object sender, EventArgs e)
        {
            // Collects one OR-joined condition per checked device.
            string sn = string.Empty;

            for (int i = 0; i < lst_Equip.Items.Count; i++)
            {
                // Only checked items count. Selection alone does not.
                if (lst_Equip.Items[i].Checked)
                {
                    // Subitem 1 holds the address, IP or password chosen in the constructor, and
                    // that text is compared with devaddress. Each checked device adds " OR (
                    // devaddress='…')" with single quotes doubled.
                    sn = sn + " OR ( devaddress='" + lst_Equip.Items[i].SubItems[1].Text.Replace("'", "''") + "')";
                }
            }
            if (sn != string.Empty)
            {
                // Drops the leading " OR". For two devices this leaves " ( devaddress='1') OR (
                // devaddress='2')". With none checked the string stays empty and no device
                // condition is applied.
                sn = sn.Substring(3, sn.Length - 3);
            }
            // Both pickers are formatted as 24-hour text, so DataFilter always receives two
            // non-empty dates and always builds the date clause.
            DataFilter(sn, dpStart.Value.ToString("yyyy-MM-dd HH:mm:ss"), dpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), txt_Contex.Text);
        }
        /// <summary>
        /// 历史数据查询
        /// </summary>
        /// <param name="strDeviceSN"></param>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="strSearch"></param>
        private void DataFilter(string strDeviceSN, string strStartDate, string strEndDate, string strSearch)
        {
            try
            {
                // The loading label is shown before the query so that it is visible while the UI
                // thread waits.
                lab_LoadStatus.Visible = true;
                // Centres the loading label in the right panel, 20 px above the middle. DoEvents
                // lets it paint before the query blocks the UI thread.
                lab_LoadStatus.Top = (splitContainer1.Panel2.Height - lab_LoadStatus.Height) / 2 - 20;
                lab_LoadStatus.Left = (splitContainer1.Panel2.Width - lab_LoadStatus.Width) / 2;
                Application.DoEvents();
                BLLHistoryData bllHistoryData = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                StringBuilder filter = new StringBuilder();
                // An empty device part adds nothing, so the date clause starts the filter.
                if (strDeviceSN != "")
                {
                    // The device part ends with " AND " so the date clause can follow it directly.
                    filter.Append("(" + strDeviceSN + ") AND ");
                }
                // Both ends of the range are included in either form.
                if (strStartDate != "" && strEndDate != "")
                {
                    // DataBaseType 0 uses #…# date literals, as Access expects. Other types
                    // compare the column with quoted strings.
                    if (Program.Param.DataBaseType == 0)
                    {
                        filter.Append(" [DateTime]>= #" + strStartDate + "# AND [DateTime]<=#" + strEndDate + "# ");
                    }
                    else
                    {
                        filter.Append(" [DateTime] BETWEEN '" + strStartDate + "' AND '" + strEndDate + "' ");
                    }
                }
                // Empty search text adds no clause.
                if (strSearch != "")
                {
                    string safeSearch = strSearch.Replace("'", "''");
                    // This clause starts with "AND", so a date clause must come before it. The
                    // search text is matched with LIKE against the temperature and humidity
                    // columns as well as the device name.
                    filter.Append("AND (TempValue LIKE '%" + safeSearch + "%' OR HumiValue LIKE '%" + safeSearch + "%' OR DevName LIKE '%" + safeSearch + "%')");
                }
                // The whole filter string goes to GetList as the query condition.
                DataSet ds = bllHistoryData.GetList(filter.ToString());
                if (ds != null && ds.Tables.Count > 0)
                {
                    // The grid and the day tree both read this table. The week tree reads
                    // FindDataItem instead.
                    dtFindDataItem = ds.Tables[0];
                    // The grid is filled first because showHumiture reads its cells.
                    LoadHistoryData(ref dgvHistory, dtFindDataItem, DateTime.Now, DateTime.Now, false);//加载历史数据
                    // FindDataItem is not refreshed here, so switching to week mode after a search
                    // still builds from the list of the last ShowHistroyData or tool_Find_Click
                    // load.
                    LoadDataToDate();
                    // Draws both curves whatever cbbChartType has selected.
                    showHumiture(dgvHistory);

                    treeView1.ExpandAll();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("初始化错误提示"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // This runs after the catch, so the label is hidden after a failure too.
            lab_LoadStatus.Visible = false;
        }

        /// <summary>
        /// 报表打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Report_Click(object sender, EventArgs e)
        {
            // The report needs at least one row, because the limits are read from row 0.
            if (dgvHistory.Rows.Count > 0)
            {
                //获取阀值
                float[] tempSet;
                float[] humiSet;

                // Copies the grid as text, with the grid column Names as the field names.
                DataTable dt = GetDgvToTable(dgvHistory);
       
                // Limits come from the first grid row, with GetRound's temperature and humidity
                // fallbacks.
                tempSet = GetRound(dgvHistory[7, 0].Value.ToString(), 1);
                humiSet = GetRound( dgvHistory[8, 0].Value.ToString(), 2);
                //加入图表曲线报表
                dt.Columns.Add("TempTop");
                dt.Columns.Add("TempBut");
                dt.Columns.Add("HumiTop");
                dt.Columns.Add("HumiBut");
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // Every row gets the same four limits, so the report can draw them as flat
                    // lines.
                    dt.Rows[i]["TempTop"] = tempSet[1];
                    dt.Rows[i]["TempBut"] = tempSet[0];
                    dt.Rows[i]["HumiTop"] = humiSet[1];
                    dt.Rows[i]["HumiBut"] = humiSet[0];
                }
                // Passes the table, the temperature lower and upper limits, the humidity lower and
                // upper limits, and whether to include charts.
                frmReportHistory Report = new frmReportHistory(dt, tempSet[0], tempSet[1], humiSet[0], humiSet[1], chk_showCharts.Checked);
                // Shown modeless, so this form stays usable while the report is open.
                Report.Show();
            }
            else
            {
                MessageBox.Show(Lauguage.Lan.GetEn("无可用数据"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// DataGridView 转换为Table
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public DataTable GetDgvToTable(DataGridView dgv)
        {
            // Columns are created without a type, so every field is text.
            DataTable dt = new DataTable();
            //列强制转换     
            for (int count = 0; count < dgv.Columns.Count; count++)
            {
                // Field names are the grid column Names (DevName, RecDateTime and so on), not
                // their header texts.
                DataColumn dc = new DataColumn(dgv.Columns[count].Name.ToString());
                dt.Columns.Add(dc);
            }

            //循环行  
            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                DataRow dr = dt.NewRow();
                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {
                    // Convert.ToString turns a null cell into an empty string.
                    dr[countsub] = Convert.ToString((dgv.Rows[count].Cells[countsub]).Value);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        private void cbbChartType_Click(object sender, EventArgs e)
        {

        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            try
            {
                // The chart's printing manager prints the chart image, not the grid.
                PrintingManager pm = chart1.Printing;
                // Passing true shows the print dialog before printing.
                pm.Print(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 全部取消 单击响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_NotSelect_Click(object sender, EventArgs e)
        {
            // Unchecks every device, so the next search has no device condition.
            for (int i = 0; i < lst_Equip.Items.Count; i++) lst_Equip.Items[i].Checked = false;
        }

        /// <summary>
        /// 全部选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_selectAll_Click(object sender, EventArgs e)
        {
            // Checks every device, so the next search ORs all their identifiers together.
            for (int i = 0; i < lst_Equip.Items.Count; i++) lst_Equip.Items[i].Checked = true;
        }

        /// <summary>
        /// Disposes the designer container, which holds the context menu and the image list, before
        /// the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Passed to the context menu and image list constructors so that Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TreeView treeView1;
        private SplitContainer splitContainer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lab_findInfo;
        private ImageList imageList1;
        private PrintDocument printDocument1;
        private Label label1;
        private ToolStripStatusLabel lab_calcValue;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Chart chart1;
        private ToolStrip tsCurveOptions;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cbbChartType;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 取消缩放ToolStripMenuItem;
        private ToolStripButton btn_Recover;
        /// <summary>
        /// The load, chart and report code address this grid's columns by number, DevName through
        /// DataFlag at indexes 0–9.
        /// </summary>
        private DataGridView dgvHistory;
        private SplitContainer splitContainer3;
        private ListView lst_Equip;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private Label label2;
        private Panel panel1;
        private Button btn_Report;
        private Button btn_Find;
        private TextBox txt_Contex;
        private DateTimePicker dpEnd;
        private Label label5;
        private Label label4;
        private DateTimePicker dpStart;
        private Label label3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_Print;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 打印图表ToolStripMenuItem;
        /// <summary>
        /// DataFilter positions and shows this label during a search.
        /// </summary>
        private Label lab_LoadStatus;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btn_NotSelect;
        private Button btn_selectAll;
        private ColumnHeader columnHeader1;
        private CheckBox chk_showCharts;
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

        /// <summary>
        /// Creates and lays out every control and applies texts and sizes from the form's
        /// resources. It wires the handlers for the search, report, select-all and clear buttons,
        /// tree selection and the chart type box, plus zoom reset and chart print on both the tool
        /// strip and the chart's context menu. The grid is read-only, selects whole rows and gets
        /// ten columns in the order the code indexes them. btn_Find is the AcceptButton, so Enter
        /// starts a search.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHistroyData));
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer3 = new SplitContainer();
            this.lst_Equip = new ListView();
            this.columnHeader9 = new ColumnHeader();
            this.columnHeader10 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btn_NotSelect = new Button();
            this.btn_selectAll = new Button();
            this.label2 = new Label();
            this.treeView1 = new TreeView();
            this.label1 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.lab_LoadStatus = new Label();
            this.dgvHistory = new DataGridView();
            this.DevName = new DataGridViewTextBoxColumn();
            this.RecDateTime = new DataGridViewTextBoxColumn();
            this.DevType = new DataGridViewTextBoxColumn();
            this.DevAddress = new DataGridViewTextBoxColumn();
            this.DevLocation = new DataGridViewTextBoxColumn();
            this.TempValue = new DataGridViewTextBoxColumn();
            this.HumiValue = new DataGridViewTextBoxColumn();
            this.TempAlarmRange = new DataGridViewTextBoxColumn();
            this.HumiAlarmRange = new DataGridViewTextBoxColumn();
            this.DataFlag = new DataGridViewTextBoxColumn();
            this.tabPage2 = new TabPage();
            this.chart1 = new Chart();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.取消缩放ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.打印图表ToolStripMenuItem = new ToolStripMenuItem();
            this.tsCurveOptions = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.cbbChartType = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btn_Recover = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btn_Print = new ToolStripButton();
            this.imageList1 = new ImageList(this.components);
            this.panel1 = new Panel();
            this.chk_showCharts = new CheckBox();
            this.btn_Report = new Button();
            this.btn_Find = new Button();
            this.txt_Contex = new TextBox();
            this.dpEnd = new DateTimePicker();
            this.label5 = new Label();
            this.label4 = new Label();
            this.dpStart = new DateTimePicker();
            this.label3 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.lab_findInfo = new ToolStripStatusLabel();
            this.lab_calcValue = new ToolStripStatusLabel();
            this.printDocument1 = new PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.tsCurveOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            resources.ApplyResources(this.splitContainer3.Panel1, "splitContainer3.Panel1");
            this.splitContainer3.Panel1.Controls.Add(this.lst_Equip);
            this.splitContainer3.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer3.Panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
            this.splitContainer3.Panel2.Controls.Add(this.treeView1);
            this.splitContainer3.Panel2.Controls.Add(this.label1);
            // 
            // lst_Equip
            // 
            resources.ApplyResources(this.lst_Equip, "lst_Equip");
            this.lst_Equip.CheckBoxes = true;
            this.lst_Equip.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader1});
            this.lst_Equip.FullRowSelect = true;
            this.lst_Equip.GridLines = true;
            this.lst_Equip.HideSelection = false;
            this.lst_Equip.Name = "lst_Equip";
            this.lst_Equip.UseCompatibleStateImageBehavior = false;
            this.lst_Equip.View = View.Details;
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
            this.btn_NotSelect.Click += new EventHandler(this.btn_NotSelect_Click);
            // 
            // btn_selectAll
            // 
            resources.ApplyResources(this.btn_selectAll, "btn_selectAll");
            this.btn_selectAll.Name = "btn_selectAll";
            this.btn_selectAll.UseVisualStyleBackColor = true;
            this.btn_selectAll.Click += new EventHandler(this.btn_selectAll_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Gray;
            this.label2.ForeColor = Color.Cornsilk;
            this.label2.Name = "label2";
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Gray;
            this.label1.ForeColor = Color.Cornsilk;
            this.label1.Name = "label1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.lab_LoadStatus);
            this.tabPage1.Controls.Add(this.dgvHistory);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lab_LoadStatus
            // 
            resources.ApplyResources(this.lab_LoadStatus, "lab_LoadStatus");
            this.lab_LoadStatus.BackColor = Color.Gray;
            this.lab_LoadStatus.BorderStyle = BorderStyle.FixedSingle;
            this.lab_LoadStatus.ForeColor = Color.White;
            this.lab_LoadStatus.Name = "lab_LoadStatus";
            // 
            // dgvHistory
            // 
            resources.ApplyResources(this.dgvHistory, "dgvHistory");
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(205, 234, 188);
            this.dgvHistory.AlternatingRowsDefaultCellStyle = alternatingStyle;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvHistory.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.Columns.AddRange(new DataGridViewColumn[] {
            this.DevName,
            this.RecDateTime,
            this.DevType,
            this.DevAddress,
            this.DevLocation,
            this.TempValue,
            this.HumiValue,
            this.TempAlarmRange,
            this.HumiAlarmRange,
            this.DataFlag});
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvHistory.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvHistory.RowTemplate.Height = 23;
            this.dgvHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgvHistory_RowPostPaint);
            // 
            // DevName
            // 
            resources.ApplyResources(this.DevName, "DevName");
            this.DevName.Name = "DevName";
            this.DevName.ReadOnly = true;
            // 
            // RecDateTime
            // 
            resources.ApplyResources(this.RecDateTime, "RecDateTime");
            this.RecDateTime.Name = "RecDateTime";
            this.RecDateTime.ReadOnly = true;
            // 
            // DevType
            // 
            resources.ApplyResources(this.DevType, "DevType");
            this.DevType.Name = "DevType";
            this.DevType.ReadOnly = true;
            // 
            // DevAddress
            // 
            resources.ApplyResources(this.DevAddress, "DevAddress");
            this.DevAddress.Name = "DevAddress";
            this.DevAddress.ReadOnly = true;
            // 
            // DevLocation
            // 
            resources.ApplyResources(this.DevLocation, "DevLocation");
            this.DevLocation.Name = "DevLocation";
            this.DevLocation.ReadOnly = true;
            // 
            // TempValue
            // 
            resources.ApplyResources(this.TempValue, "TempValue");
            this.TempValue.Name = "TempValue";
            this.TempValue.ReadOnly = true;
            // 
            // HumiValue
            // 
            resources.ApplyResources(this.HumiValue, "HumiValue");
            this.HumiValue.Name = "HumiValue";
            this.HumiValue.ReadOnly = true;
            // 
            // TempAlarmRange
            // 
            resources.ApplyResources(this.TempAlarmRange, "TempAlarmRange");
            this.TempAlarmRange.Name = "TempAlarmRange";
            this.TempAlarmRange.ReadOnly = true;
            // 
            // HumiAlarmRange
            // 
            resources.ApplyResources(this.HumiAlarmRange, "HumiAlarmRange");
            this.HumiAlarmRange.Name = "HumiAlarmRange";
            this.HumiAlarmRange.ReadOnly = true;
            // 
            // DataFlag
            // 
            resources.ApplyResources(this.DataFlag, "DataFlag");
            this.DataFlag.Name = "DataFlag";
            this.DataFlag.ReadOnly = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.chart1);
            this.tabPage2.Controls.Add(this.tsCurveOptions);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.ContextMenuStrip = this.contextMenuStrip2;
            this.chart1.Name = "chart1";
            // 
            // contextMenuStrip2
            // 
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            this.contextMenuStrip2.ImageScalingSize = new Size(40, 40);
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
            this.取消缩放ToolStripMenuItem,
            this.toolStripSeparator4,
            this.打印图表ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // 取消缩放ToolStripMenuItem
            // 
            resources.ApplyResources(this.取消缩放ToolStripMenuItem, "取消缩放ToolStripMenuItem");
            this.取消缩放ToolStripMenuItem.Image = global::EasyMonitor.Properties.Resources._27;
            this.取消缩放ToolStripMenuItem.Name = "取消缩放ToolStripMenuItem";
            this.取消缩放ToolStripMenuItem.Click += new EventHandler(this.tsmRecover_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // 打印图表ToolStripMenuItem
            // 
            resources.ApplyResources(this.打印图表ToolStripMenuItem, "打印图表ToolStripMenuItem");
            this.打印图表ToolStripMenuItem.Name = "打印图表ToolStripMenuItem";
            this.打印图表ToolStripMenuItem.Click += new EventHandler(this.btn_Print_Click);
            // 
            // tsCurveOptions
            // 
            resources.ApplyResources(this.tsCurveOptions, "tsCurveOptions");
            this.tsCurveOptions.BackColor = Color.White;
            this.tsCurveOptions.GripStyle = ToolStripGripStyle.Hidden;
            this.tsCurveOptions.ImageScalingSize = new Size(40, 40);
            this.tsCurveOptions.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.cbbChartType,
            this.toolStripSeparator2,
            this.btn_Recover,
            this.toolStripSeparator3,
            this.btn_Print});
            this.tsCurveOptions.Name = "tsCurveOptions";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // cbbChartType
            // 
            resources.ApplyResources(this.cbbChartType, "cbbChartType");
            this.cbbChartType.BackColor = SystemColors.Info;
            this.cbbChartType.Items.AddRange(new object[] {
            resources.GetString("cbbChartType.Items"),
            resources.GetString("cbbChartType.Items1"),
            resources.GetString("cbbChartType.Items2")});
            this.cbbChartType.Name = "cbbChartType";
            this.cbbChartType.SelectedIndexChanged += new EventHandler(this.cbbChartType_SelectedIndexChanged);
            this.cbbChartType.Click += new EventHandler(this.cbbChartType_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // btn_Recover
            // 
            resources.ApplyResources(this.btn_Recover, "btn_Recover");
            this.btn_Recover.Image = global::EasyMonitor.Properties.Resources._27;
            this.btn_Recover.Name = "btn_Recover";
            this.btn_Recover.Click += new EventHandler(this.tsmRecover_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // btn_Print
            // 
            resources.ApplyResources(this.btn_Print, "btn_Print");
            this.btn_Print.Image = global::EasyMonitor.Properties.Resources._00004;
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Click += new EventHandler(this.btn_Print_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "chart.png");
            this.imageList1.Images.SetKeyName(1, "datalist.png");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = Color.FromArgb(205, 234, 188);
            this.panel1.Controls.Add(this.chk_showCharts);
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
            // chk_showCharts
            // 
            resources.ApplyResources(this.chk_showCharts, "chk_showCharts");
            this.chk_showCharts.Name = "chk_showCharts";
            this.chk_showCharts.UseVisualStyleBackColor = true;
            // 
            // btn_Report
            // 
            resources.ApplyResources(this.btn_Report, "btn_Report");
            this.btn_Report.Image = global::EasyMonitor.Properties.Resources._4538;
            this.btn_Report.Name = "btn_Report";
            this.btn_Report.UseVisualStyleBackColor = true;
            this.btn_Report.Click += new EventHandler(this.btn_Report_Click);
            // 
            // btn_Find
            // 
            resources.ApplyResources(this.btn_Find, "btn_Find");
            this.btn_Find.Image = global::EasyMonitor.Properties.Resources._00046;
            this.btn_Find.Name = "btn_Find";
            this.btn_Find.UseVisualStyleBackColor = true;
            this.btn_Find.Click += new EventHandler(this.btn_Find_Click);
            // 
            // txt_Contex
            // 
            resources.ApplyResources(this.txt_Contex, "txt_Contex");
            this.txt_Contex.Name = "txt_Contex";
            // 
            // dpEnd
            // 
            resources.ApplyResources(this.dpEnd, "dpEnd");
            this.dpEnd.Format = DateTimePickerFormat.Custom;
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
            this.dpStart.Format = DateTimePickerFormat.Custom;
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
            this.statusStrip1.ImageScalingSize = new Size(40, 40);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lab_findInfo,
            this.lab_calcValue});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lab_findInfo
            // 
            resources.ApplyResources(this.lab_findInfo, "lab_findInfo");
            this.lab_findInfo.ForeColor = Color.Maroon;
            this.lab_findInfo.Name = "lab_findInfo";
            // 
            // lab_calcValue
            // 
            resources.ApplyResources(this.lab_calcValue, "lab_calcValue");
            this.lab_calcValue.ForeColor = Color.Maroon;
            this.lab_calcValue.Name = "lab_calcValue";
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // FrmHistroyData
            // 
            this.AcceptButton = this.btn_Find;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FrmHistroyData";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.tsCurveOptions.ResumeLayout(false);
            this.tsCurveOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
