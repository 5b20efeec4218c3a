/*
 * Loads seven days of history records for one device, groups them in a tree by year, month and day
 * or by year, month and week, and lists the selected range in a table with a summary in the status
 * bar. ShowHistroyData runs the query into FindDataItem, fills the table and tree, starts the
 * embedded map page and then shows the form as a modal dialog. Selecting a tree node filters
 * FindDataItem in memory into PageDataItem and refills the table, and export writes PageDataItem
 * to a tab-separated file. Track playback is driven by a timer that walks the table rows and hands
 * each row's coordinates and readings to a script function of the map page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Module;
using EasyMonitor;
using System.IO;
using Lauguage;
using System.Collections;
using Newtonsoft.Json;

namespace EasyMonitor
{
    public partial class FrmTravelingTrack : Form
    {

        /// <summary>
        /// Sorter attached to listView1 in the constructor; its SortColumn and Order are switched
        /// by listView1_ColumnClick.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Set by ShowHistroyData; timer1_Tick checks it for the GPS type before writing the status
        /// label.
        /// </summary>
        Module.DeviceModel.DeviceType EquipmentType;
        int CurPage;
        int PageCount;
        int Pages;
        string lastLon = string.Empty;
        string lastlat = string.Empty;
        /// <summary>
        /// The full result of the last query, copied from FindDataItem; menu_Export_Click tests it
        /// for null before exporting.
        /// </summary>
        IList<HistoryDataInfo> CurHistoryDataItem = new List<HistoryDataInfo>();
        /// <summary>
        /// Records returned by the database query, and the only source the tree builders and the
        /// Get…Data filters read from.
        /// </summary>
        IList<HistoryDataInfo> FindDataItem = new List<HistoryDataInfo>();
        /// <summary>
        /// Records now shown in the table; replaced on each tree selection and written out by
        /// export.
        /// </summary>
        IList<HistoryDataInfo> PageDataItem = new List<HistoryDataInfo>();

        /// <summary>
        /// The constructor must run before ShowHistroyData, because it wires the sorter and
        /// column-click handler and starts loading the map page whose script functions are invoked
        /// later.
        /// </summary>
        public FrmTravelingTrack()
        {
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            listView1.ListViewItemSorter = lvwColumnSorter;
            listView1.ColumnClick += new ColumnClickEventHandler(listView1_ColumnClick);
            // Loads the HTML page from the application folder; InitMap, DrawMap, zoomIn and
            // zoomOut called through RunWebBrowerScript are functions of this page.
            webBrowser1.Url = new Uri(Application.StartupPath+@"\baidu.htm");               
         }
        /// <summary>
        /// 点击列头排序，再次点击同一列反向排序
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Same column while ascending flips to descending; a click on the same column while
            // descending takes the else branch and returns to ascending, so repeated clicks
            // alternate.
            if (e.Column == lvwColumnSorter.SortColumn && lvwColumnSorter.Order == SortOrder.Ascending)
            {
                lvwColumnSorter.Order = SortOrder.Descending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            listView1.Sort();
        }
        /// <summary>
        /// Text of the root tree node; both grouping modes use it.
        /// </summary>
        string LAN_TITLE = "历史记录";
        string LAN_PRINT_TIME = "打印时间";
       /// <summary>
       /// 显示历史记录数据
       /// </summary>
       /// <param name="DevKey"></param>
        public void  ShowHistroyData(string DevKey, Module.DeviceModel.DeviceType type)
        {
            // Stored before the query so playback can later check the device type.
            EquipmentType = type;
            string StrFind = string.Empty;
            // The wait form is shown while the query runs and is closed on both the success and
            // the error path.
            FrmWait frmWait = new FrmWait();
           
            try
            {
                frmWait.Show();
                // Lets the wait form paint before the blocking database call.
                Application.DoEvents();
                // Single quotes are doubled so a quote inside DevKey stays within the SQL string
                // literal; a null key becomes an empty string.
                string Key = (DevKey ?? string.Empty).Replace("'", "''");
                // Type 0 uses #-delimited date literals, any other type uses cast(... as
                // datetime); both cover now minus seven days up to now, formatted by ConvterTime.
                if (Program.Param.DataBaseType == 0)
                {
                    //默认读取7天历史记录
                    StrFind = "DevKey='" + Key + "' and (DateTime>=#" + ConvterTime(DateTime.Now.AddDays(-7)) + 
                        "# and DateTime<=#" + ConvterTime(DateTime.Now)+"#)" ;
                }
                else
                {
                    StrFind = "DevKey='" + Key + "' and DateTime between cast('" + ConvterTime(DateTime.Now.AddDays(-7)) + "' as datetime) and cast('" + ConvterTime(DateTime.Now) + "' as datetime) ";
                }
                
                 DataCentre.BLLHistoryData bll = new DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                 FindDataItem  = bll.GetModelList(StrFind);
                if (CurHistoryDataItem != null)
                {
                    // The same list instance becomes the full set, the displayed set and the table
                    // content, so the table first shows every queried record.
                    CurHistoryDataItem = FindDataItem;
                    PageDataItem = CurHistoryDataItem;
                    InitPage(CurHistoryDataItem);
                   // ClassMode is true by default, matching the day item checked in the context
                   // menu.
                   if (ClassMode)
                   {
                    LoadDataToDate();
                   }
                   else
                   {
                       LoadDataToWeek();
                   }
                }
                Application.DoEvents();
                // Passes checkBox2's state as the string "True" or "False" to the page's InitMap
                // function.
                RunWebBrowerScript("InitMap", checkBox2.Checked.ToString());

                frmWait.Close();
                // ShowDialog blocks until the form closes, so the caller's call to this method
                // returns only after the user closes the window.
                this.ShowDialog();
            }
            catch (Exception err)
            {
                // Any exception is logged through Program.ErrorDlg with its message, source and
                // stack trace, and the form is then not shown.
                ErrorInfo NewErr = new ErrorInfo();
                NewErr.SubName = "InitAuthority";
                NewErr.ErrDateTime = System.DateTime.Now;
                NewErr.Point = err.Message;
                NewErr.Contex = err.Source + "\n\r";
                NewErr.Contex += err.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(NewErr);
                frmWait.Close();
            }
        }

       /// <summary>
       /// Builds the root, year and month levels like LoadDataToDate, but LoadMonthToWeek adds week
       /// nodes under each month instead of day nodes.
       /// </summary>
       private void LoadDataToWeek()
       {
           TreeNode Year;
           TreeNode Par;
           int year;

           Year = new TreeNode();
           year = 0;
           treeView1.Nodes.Clear();
           // With no records the tree stays empty, without even a root node.
           if (this.FindDataItem == null || this.FindDataItem.Count == 0) return;

           Par = new TreeNode();
           Par.Text = LAN_TITLE;//按时间分类
           for (int i = 0; i < this.FindDataItem.Count; i++)
           {
               // A new year node starts whenever the year differs from the previous record's, so
               // records ordered by date give one node per year.
               if (year != FindDataItem[i].DateTime.Year)
               {
                   Year = new TreeNode();
                   year = FindDataItem[i].DateTime.Year;
                   Year.Text = year.ToString()+Lan.GetEn("年");
                   Year.Tag = year.ToString();
                   // The node's Tag must hold the year before this call, because LoadMonthToWeek
                   // matches records against it.
                   LoadMonthToWeek(Year);
                   Par.Nodes.Add(Year);
               }
           }
           treeView1.Nodes.Add(Par);
       }
       /// <summary>
       /// 加载月节点(按周排序)
       /// </summary>
       /// <param name="Node"></param>
       private void LoadMonthToWeek(TreeNode Node)
       {
           int month;            
           TreeNode Month;
           month = 0;
           for (int i = 0; i < FindDataItem.Count; i++)
           {
               // Scans every record but only those whose year equals the parent's Tag; a month
               // node is added each time the month changes from the last matching record.
               if (Node.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString()  )
               {
                   if (month != FindDataItem[i].DateTime.Month)
                   {
                       Month = new TreeNode();
                       month = FindDataItem[i].DateTime.Month;
                       Month.Text = month.ToString()+Lan.GetEn("月");
                       Month.Tag = month.ToString();
                       Node.Nodes.Add(Month);
                       // The month node is added to its parent first, because LoadWeeks reads the
                       // year from Node.Parent.Tag.
                       LoadWeeks(Month, month);
                   }
               }
           }
       }
       /// <summary>
       /// 加载周(按周排序)
       /// </summary>
       /// <param name="Node"></param>
       private void LoadWeeks(TreeNode Node, int month)
       {
           int Weeks;
           TreeNode Week;
           Weeks = 0;
         

           for (int i = 0; i < FindDataItem.Count; i++)
           {
               // A record belongs here when both its month and the year from the parent node
               // match.
               if (Node.Tag.ToString() == FindDataItem[i].DateTime.Month.ToString()  && Node.Parent.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString() )
               {
                   // weekofyear is recomputed per record; a week node is added each time the week
                   // number changes among the matching records.
                   if (Weeks != weekofyear(FindDataItem[i].DateTime))
                   {
                       Week = new TreeNode();
                       Weeks = weekofyear(FindDataItem[i].DateTime);
                       Week.Text = Lan.GetEn("第") + Weeks.ToString() + Lan.GetEn("周");
                       // The Tag holds only the week number; GetWeekData later combines it with
                       // the year from the grandparent node.
                       Week.Tag = Weeks.ToString();
                       Node.Nodes.Add(Week);
                   }
               }
           }
       }
       /// <summary>
       /// 转换日期
       /// </summary>
       /// <param name="t"></param>
       /// <returns></returns>
       string   ConvterTime(DateTime t)
        {
           // Builds "yyyy-MM-dd HH:mm:ss" with two-digit time parts; for example 5 March 2024 at
           // 9:07:03 gives "2024-03-05 09:07:03", the form both SQL variants embed.
           StringBuilder str = new StringBuilder();
            str.Append(t.Date.ToString("yyyy-MM-dd"));
            str.Append(" ");
            str.Append(t.Hour.ToString("00"));
            str.Append(":");
            str.Append(t.Minute.ToString("00"));
            str.Append(":");
            str.Append(t.Second.ToString("00"));
            return str.ToString();

        }

        /// <summary>
        /// 获取星期
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private string getWeek(DateTime date)
        {
            string week = string.Empty;
            // Maps each of the seven DayOfWeek values to a bracketed localized day name.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    week = Lan.GetEn("[星期一]");
                    break;
                case DayOfWeek.Tuesday:
                    week = Lan.GetEn("[星期二]");
                    break;
                case DayOfWeek.Wednesday:
                    week = Lan.GetEn("[星期三]");
                    break;
                case DayOfWeek.Thursday:
                    week = Lan.GetEn("[星期四]");
                    break;
                case DayOfWeek.Friday:
                    week = Lan.GetEn("[星期五]");
                    break;
                case DayOfWeek.Saturday:
                    week = Lan.GetEn("[星期六]");
                    break;
                case DayOfWeek.Sunday:
                    week = Lan.GetEn("[星期日]");
                    break;
            }
            return week;
        }

        /// <summary>
        /// 加载年
        /// </summary>
        private void LoadDataToDate()
        {
            // Builds a three-level date tree under a single root: year, then month from LoadMonth,
            // then day from LoadDay.
            TreeNode Year;
            TreeNode Par;
            int year;

            Year = new TreeNode();
            year=0;
            treeView1.Nodes.Clear();
            if (this.FindDataItem == null || this.FindDataItem.Count== 0) return;

            Par = new TreeNode();
            Par.Text = LAN_TITLE;//按时间分类
            for (int i = 0; i < this.FindDataItem.Count; i++)
            {
                if (year != FindDataItem[i].DateTime.Year)
                {
                    Year = new TreeNode();
                    year = FindDataItem[i].DateTime.Year;
                    Year.Text = year.ToString() + Lan.GetEn("年");
                    Year.Tag = year.ToString();
                    // Called before the year node is attached to the root; LoadMonth only needs
                    // the Tag, while LoadDay later reads the parent chain.
                    LoadMonth(Year);
                    Par.Nodes.Add(Year);
                }
            }
            treeView1.Nodes.Add(Par);
        }
        /// <summary>
        /// 加载月节点
        /// </summary>
        /// <param name="Node"></param>
        private void LoadMonth(TreeNode Node)
        {
            int month;            
            TreeNode Month;
            month = 0;
            for (int i = 0; i < FindDataItem.Count; i++)
            {
                if (Node.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString()  )
                {
                    if (month != FindDataItem[i].DateTime.Month)
                    {
                        Month = new TreeNode();
                        month = FindDataItem[i].DateTime.Month;
                        Month.Text = month.ToString() + Lan.GetEn("月");
                        Month.Tag = month.ToString();
                        Node.Nodes.Add(Month);
                        LoadDay(Month);
                    }
                }
            }
        }
        /// <summary>
        ///加载日节点
        /// </summary>
        /// <param name="Node"></param>
        private void LoadDay(TreeNode Node)
        {
            int day;
            TreeNode Day;
            day = 0;

            for (int i = 0; i < FindDataItem.Count; i++)
            {
                // Day nodes are matched on month Tag and the parent year Tag, so the same month of
                // two different years stays apart.
                if (Node.Tag.ToString() == FindDataItem[i].DateTime.Month.ToString() && Node.Parent.Tag.ToString() == FindDataItem[i].DateTime.Year.ToString())
                {
                    // A new day node is added each time the day changes from the last matching
                    // record; its Tag is the day number without padding, such as "7".
                    if (day != FindDataItem[i].DateTime.Day)
                    {
                        DateTime t = Convert.ToDateTime(FindDataItem[i].DateTime.Year.ToString()+"-"+FindDataItem[i].DateTime.Month.ToString() + "-"+FindDataItem[i].DateTime.Day.ToString());
                     
                        Day = new TreeNode();
                        day = FindDataItem[i].DateTime.Day;
                        Day.Text = day.ToString() + Lan.GetEn("日 ");
                        Day.Tag = day.ToString();
                        Node.Nodes.Add(Day);
                    }
                }
            }
        }
       /// <summary>
        /// 前一页
       /// </summary>
       /// <param name="item"></param>
       /// <param name="curpage"></param>
        private void BackPage(IList<HistoryDataInfo> item, int curpage )
        {
            // Page numbers start at 1; the requested page is stored in CurPage before the rows are
            // drawn.
            if (curpage < 1) return;
            if (item == null) return;
            CurPage = curpage;
            // For page 3 with PageCount 20 the rows shown are indexes 40 through 59, with the
            // upper bound cut to item.Count on the last page.
            int page_min = (CurPage - 1) * PageCount;
            int page_max = page_min + PageCount;
            if (page_max > item.Count) page_max = item.Count;

            listView1.Items.Clear();
            for (int i = page_min; i < page_max; i++)
            {
                ListViewItem LvItem = new ListViewItem();
                LvItem.Text = item[i].DevName;
                LvItem.SubItems.Add(item[i].DevType);
                LvItem.SubItems.Add(item[i].Address);
                LvItem.SubItems.Add(item[i].DevLocation);
                LvItem.SubItems.Add(item[i].TempValue.ToString()+item[i].TempUnit);
                LvItem.SubItems.Add(item[i].HumiValue .ToString()+"%rh"); 
                LvItem.SubItems.Add(item[i].DateTime.Date.ToShortDateString());
                LvItem.SubItems.Add(item[i].Time.ToString());
                listView1.Items.Add(LvItem);

            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="item"></param>
        /// <param name="curpage"></param>
        private void NextPage(IList<HistoryDataInfo> item, int curpage)
        {       
            // Lists every item from the start, with the same sub-item layout as BackPage.
            listView1.Items.Clear();
            for (int i = 0; i < item.Count; i++)
            {
                ListViewItem LvItem = new ListViewItem();
                LvItem.Text = item[i].DevName;
                LvItem.SubItems.Add(item[i].DevType);
                LvItem.SubItems.Add(item[i].Address);
                LvItem.SubItems.Add(item[i].DevLocation);
                LvItem.SubItems.Add(item[i].TempValue.ToString() + item[i].TempUnit);
                LvItem.SubItems.Add(item[i].HumiValue.ToString() + "%rh");
                LvItem.SubItems.Add(item[i].DateTime.Date.ToShortDateString());
                LvItem.SubItems.Add(item[i].Time.ToString());
                listView1.Items.Add(LvItem);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="item"></param>
        private void InitPage(IList<HistoryDataInfo> item)
        {
            // A null list returns before the table is cleared, so the previous rows stay visible.
            if (item == null) return;
            listView1.Items.Clear();
            for (int i = 0; i < item.Count; i++)
            {
                // Sub-item order must follow the list's column order; timer1_Tick reads longitude
                // at sub-item 2, latitude at 3, temperature at 5 and humidity at 6.
                ListViewItem LvItem = new ListViewItem();
                LvItem.Text = item[i].DevName;
                LvItem.SubItems.Add(item[i].Address);
                LvItem.SubItems.Add(item[i].Longitude);
                LvItem.SubItems.Add(item[i].Latitude);
                LvItem.SubItems.Add(item[i].Speed);
                LvItem.SubItems.Add(item[i].TempValue.ToString() + item[i].TempUnit);
                LvItem.SubItems.Add(item[i].HumiValue.ToString() + "%rh");
                LvItem.SubItems.Add(item[i].DateTime.Date.ToShortDateString());
                LvItem.SubItems.Add(item[i].Time);
                listView1.Items.Add(LvItem);
            }
            // Recomputes the status-bar summary for the same list that was just shown.
            ShowItemInfo(item);
        }
        private void ShowItemInfo(IList<HistoryDataInfo> Data)
        {
            int CurCount=0;
            float TempMax=0, TempMin=0, TempAvg=0,HumiMax=0,HumiMin=0,HumiAvg=0;
            double SumTemp=0,SumHumi=0;
            // An empty list returns before lab_findInfo is written, so the previous summary text
            // remains.
            if (Data.Count <= 0) return;

            CurCount = Data.Count;
            // Minimum and maximum are seeded from the first record so negative readings compare
            // correctly.
            TempMax = Data[0].TempValue;
            TempMin = Data[0].TempValue;
            HumiMax = Data[0].HumiValue;
            HumiMin = Data[0].HumiValue;
            for (int i = 0; i < CurCount; i++)
            {
                if (Data[i].TempValue > TempMax) TempMax = Data[i].TempValue;
                if (Data[i].TempValue < TempMin) TempMin = Data[i].TempValue;
                if (Data[i].HumiValue > HumiMax) HumiMax = Data[i].HumiValue;
                if (Data[i].HumiValue < HumiMin) HumiMin = Data[i].HumiValue;
                SumTemp += Data[i].TempValue;
                SumHumi += Data[i].HumiValue;
            }            

            // Sums are kept in double and divided by the record count; for readings 20.0, 21.0 and
            // 22.5 the average is 21.1666…, shown as "21.2".
            TempAvg = (float)(SumTemp / CurCount);
            HumiAvg = (float)(SumHumi / CurCount);

            

            // The "00.0" format pads to two integer digits and one decimal, so 5 is shown as
            // "05.0".
            lab_findInfo.Text = Lauguage.Lan.GetEn("共找到") + Data.Count.ToString() + Lauguage.Lan.GetEn("条记录    最小温度值: ") + TempMin.ToString("00.0") + Lauguage.Lan.GetEn("   最大温度值: ") + TempMax.ToString("00.0") + Lauguage.Lan.GetEn("   平均温度值: ") + TempAvg.ToString("00.0")
                 +Lauguage.Lan.GetEn("   最小湿度值: ") + HumiMin.ToString("00.0") + Lauguage.Lan.GetEn("   最大湿度值: ") + HumiMax.ToString("00.0") + Lauguage.Lan.GetEn("   平均湿度值: ") + HumiAvg.ToString("00.0");
        }
   
        /// <summary>
        /// 当前日期在一年中的周数
        /// </summary>
        /// <param name="dtime"></param>
        /// <returns></returns>
        int weekofyear(DateTime dtime)
        {
            // Counts how many of the day numbers dtyear+1, dtyear+8, dtyear+15, … are at or below
            // the date's day of the year.
            int weekofyear = 0;
            DateTime year = DateTime.Parse(dtime.Year.ToString() + "-1-1");
             
            DayOfWeek dtyear = year.DayOfWeek;
            //从一年的第一天来算有几周
            for (int i = (int)dtyear + 1; i <= dtime.DayOfYear; i += 7)
            {
                weekofyear += 1;
            }
            return weekofyear;
        }
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DateTime t, t2;
            // The node level picks the time range: 0 is the root, 1 a year, 2 a month, and 3 a day
            // or a week depending on ClassMode.
            if (ClassMode)
            {
                switch (e.Node.Level)
                {
                    case 0:
                        // The root restores the full query result without another database call.
                        CurHistoryDataItem = FindDataItem;
                        PageDataItem = CurHistoryDataItem;
                        InitPage(PageDataItem);
                        break;
                    case 1:
                        // A year Tag such as "2024" gives the range 2024-01-01 00:00:00 through
                        // 2024-12-31 23:59:59.
                        t = Convert.ToDateTime(e.Node.Tag.ToString() + "-01-01 00:00:00");
                        t2 = Convert.ToDateTime(e.Node.Tag.ToString() + "-12-31 23:59:59");
                        PageDataItem = GetDataInfo(t, t2);
                        InitPage(PageDataItem);
                        break;
                    case 2:
                        t = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-01 00:00:00");
                        // The month end comes from GetDays; for year "2024" and month "2" the end
                        // string is "2024-2-29 23:59:59".
                        t2 = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-" + GetDays(e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString()).ToString() + " 23:59:59");
                        PageDataItem = GetDataInfo(t, t2);
                        InitPage(PageDataItem);
                        break;
                    case 3:
                        // The day's range is built from the grandparent year, the parent month and
                        // the node's own day Tag.
                        t = Convert.ToDateTime(e.Node.Parent.Parent.Tag.ToString() + "-" + e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + " 00:00:00");
                        t2 = Convert.ToDateTime(e.Node.Parent.Parent.Tag.ToString() + "-" + e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + " 23:59:59");
                        PageDataItem = GetDataInfo(t, t2);
                        InitPage(PageDataItem);
                        break;
                }
            }
            else
            {
                switch (e.Node.Level)
                {
                    case 0:
                        CurHistoryDataItem = FindDataItem;
                        PageDataItem = CurHistoryDataItem;
                        InitPage(PageDataItem);
                        break;
                    case 1:
                        // In week mode the year level filters on the year number instead of a date
                        // range.
                        PageDataItem = GetYearData(Convert.ToInt16(e.Node.Tag));
                        InitPage(PageDataItem);
                        break;
                    case 2:
                        t = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-01 00:00:00");
                        t2 = Convert.ToDateTime(e.Node.Parent.Tag.ToString() + "-" + e.Node.Tag.ToString() + "-" + GetDays(e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString()).ToString() + " 23:59:59");
                        PageDataItem = GetDataInfo(t, t2);
                        InitPage(PageDataItem);
                        break;
                    case 3:
                        // Week nodes are matched by week number and by the year from the
                        // grandparent node, the same values LoadWeeks used to build them.
                        PageDataItem = GetWeekData(Convert.ToInt16(e.Node.Tag), e.Node);
                        InitPage(PageDataItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the records of FindDataItem whose year equals year, in their original order.
        /// </summary>
        private IList<HistoryDataInfo> GetYearData(int year)
        {
            IList<HistoryDataInfo> DevItem = new List<HistoryDataInfo>();
            for (int j = 0; j < FindDataItem.Count; j++)
            {
                if (FindDataItem[j].DateTime.Year == year)
                {
                    DevItem.Add(FindDataItem[j]);
                }
            }          

            return DevItem;            
        }
        private IList<HistoryDataInfo> GetWeekData(int week, TreeNode Node)
        {
            IList<HistoryDataInfo> DevItem = new List<HistoryDataInfo>();
            for (int j = 0; j < FindDataItem.Count; j++)
            {
                // weekofyear is recomputed for each record so the match uses the same numbering as
                // the week nodes.
                if (weekofyear(FindDataItem[j].DateTime) == week && FindDataItem[j].DateTime.Year==Convert.ToInt16(Node.Parent.Parent.Tag))
                {
                    DevItem.Add(FindDataItem[j]);
                }
            }

            return DevItem;
        }

        /// <summary>
        /// Gets the month length as the day span from the first of the month to the first of the
        /// next; for 2024 and 2 that is 29, for 2023 and 12 it is 31, since AddMonths crosses the
        /// year.
        /// </summary>
        private int GetDays(string Year, string Month)
        {
             DateTime TimeMonth=new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month),1);
             DateTime TimeMonth2 = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), 1);
             TimeMonth2 = TimeMonth2.AddMonths(1);
             TimeSpan ts = TimeMonth2 - TimeMonth;
            return ts.Days;
        }
        private IList<HistoryDataInfo> GetDataInfo(DateTime t, DateTime t2)
        {
             IList<HistoryDataInfo> DevItem = new List<HistoryDataInfo>();
            for (int j = 0; j < FindDataItem.Count; j++)
            {
                // Both bounds are inclusive; the callers pass 00:00:00 and 23:59:59 of the first
                // and last day.
                if (FindDataItem[j].DateTime >= t && FindDataItem[j].DateTime <= t2)
                {
                    DevItem.Add(FindDataItem[j]);
                }
            }

            return DevItem;
        }
        /// <summary>
        /// 经纬度(度分格式)转换为百度坐标
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="olon"></param>
        /// <param name="olat"></param>
        /// <returns></returns>
        bool getLatLonConver(string lon, string lat, out string olon, out string olat)
        {
            olat = string.Empty;
            olon = string.Empty;
            // Each input needs at least five characters, the degree digits plus minute digits.
            if (lon.Length < 5 || lat.Length < 5) return false;
            try
            {
                float lon_f = 0;
                // A decimal point at index 4 means two degree digits, otherwise three; "8230.00"
                // gives 82 + 30/60 = 82.5 and "11623.45" gives 116 + 23.45/60 ≈ 116.391.
                if (lon.IndexOf('.') ==4)
                {
                     lon_f = Convert.ToSingle(lon.Substring(0, 2)) + Convert.ToSingle(lon.Substring(2, lon.Length - 2)) / 60;
                }
                else
                {
                     lon_f = Convert.ToSingle(lon.Substring(0, 3)) + Convert.ToSingle(lon.Substring(3, lon.Length - 3)) / 60;
                }
               
                // Latitude always takes two degree digits; "3954.00" gives 39 + 54/60 = 39.9.
                float lat_f = Convert.ToSingle(lat.Substring(0,2)) + Convert.ToSingle(lat.Substring(2,lat.Length-2))/60;

                Uri Target = new Uri("http://api.map.baidu.com/ag/coord/convert?from=0&to=4&x=" + lon_f.ToString() + "&y=" + lat_f.ToString());
                System.Net.WebClient MyWebClient = new System.Net.WebClient();
                byte[] receivedData = MyWebClient.DownloadData(Target);
                string StrResult = Encoding.ASCII.GetString(receivedData);
                char[] sep = { ':',',','"'};
                // The reply is split on colons, commas and double quotes and must yield exactly 16
                // pieces; piece 3 must be "0", and pieces 8 and 14 are Base64-decoded into the
                // longitude and latitude.
                string[] strArr = StrResult.Split(sep);
                if (strArr.Length == 16)
                {
                    if (strArr[3] == "0")
                    {
                        olon = Encoding.ASCII.GetString(Convert.FromBase64String(strArr[8]));
                        olat = Encoding.ASCII.GetString(Convert.FromBase64String(strArr[14]));
                        return true;
                    }
                }
                // Any other reply shape or status returns false with both outputs empty, as do
                // exceptions in the catch below.
                olon = string.Empty;
                olat = string.Empty;
                return false;
               
            }
            catch
            {
                olon = string.Empty;
                olat = string.Empty;
                return false;
            }
        }
        private bool GetGSP300(string lat, string lng, out string outLat, out string outLng)
        {
            outLat = string.Empty;
            outLng = string.Empty;
            try
            {
                Uri Target = new Uri(string.Format("http://api.map.baidu.com/geoconv/v1/?coords={0},{1}&from=1&to=5&ak={2}", lat, lng, "YOUR_BAIDU_AK"));
                string StrResult;
                System.Net.WebClient MyWebClient = new System.Net.WebClient();
                byte[] receivedData = MyWebClient.DownloadData(Target);
                StrResult = Encoding.ASCII.GetString(receivedData);
                // The JSON reply is read into Gsp; status 0 is treated as success and the first
                // result's x and y become the outputs.
                Gsp Str = JsonConvert.DeserializeObject<Gsp>(StrResult);
                if (Str.status == 0)
                {
                    outLat = Str.result[0].x.ToString();
                    outLng = Str.result[0].y.ToString();
                    return true;
                }
               
            }
            catch
            {
               
            } 
            // A non-zero status, or any exception from the request or parsing, ends here with both
            // outputs left empty.
            return false;
        }
        private void btn_Play_Click(object sender, EventArgs e)
        {
            // The button's own caption holds the play state: the start caption starts playback,
            // any other caption stops it.
            if (btn_Play.Text == Lan.GetEn("轨迹回放"))
            {
                RunWebBrowerScript("InitMap", checkBox2.Checked.ToString());
                btn_Play.Text = Lan.GetEn("停止回放");
                // One table row is drawn on the map each second; the map tab is selected so the
                // track is visible.
                timer1.Interval = 1000;
                timer1.Start();
                tabControl1.SelectedIndex = 1;
            }
            else
            {
                btn_Play.Text = Lan.GetEn("轨迹回放");                
                timer1.Stop();
                // Stopping resets the position, so the next start begins at the top of the table
                // again.
                PlayIndex = 0;
            }
        }

        /// <summary>
        /// Index of the table row drawn on the current tick; shared by the play button and the
        /// timer.
        /// </summary>
        int PlayIndex=0;

        private void Play()
        {                       
        }

        /// <summary>
        /// 轨迹回放定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The index is increased before the row is read, so starting from 0 the first tick
            // draws the row at index 1.
            PlayIndex++;
            // An empty table stops playback and restores the start caption.
            if (listView1.Items.Count <= 0)
            {
                btn_Play.Text = Lan.GetEn("轨迹回放");
                PlayIndex = 0;
                timer1.Stop();
                return;
            }
            // Past the last row the timer stops and the user is asked to replay; either answer
            // sets PlayIndex to 0, and the code below then draws row 0.
            if (PlayIndex >= listView1.Items.Count)
            {
                timer1.Stop();
                toolStripStatusLabel1.Text = string.Empty;
                if (MessageBox.Show(Lan.GetEn("轨迹回放完毕！需要重新播放吗？"), Lan.GetEn("完成"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    btn_Play.Text = Lan.GetEn("轨迹回放");
                    PlayIndex = 0;
                }
                else
                {
                    PlayIndex = 0;
                    timer1.Start();
                }
            }
            string lon = string.Empty;
            string lat = string.Empty;
            ListViewItem LvItem = listView1.Items[PlayIndex];
            // The popup text takes the device name, temperature and humidity from sub-items 5 and
            // 6 of the row, the layout InitPage writes.
            string info = string.Format(Lan.GetEn("<P>设备名称：{0}</P><P>温度值：{1}   湿度值：{2}</P>"), LvItem.Text, LvItem.SubItems[5].Text, LvItem.SubItems[6].Text);
            // DrawMap gets one semicolon-separated string: longitude, latitude, popup HTML, then
            // the two checkbox states as "True" or "False".
            string param = string.Format("{0};{1};{2};{3};{4}", LvItem.SubItems[2].Text, LvItem.SubItems[3].Text, info, checkBox2.Checked.ToString(), checkBox3.Checked.ToString());
            RunWebBrowerScript("DrawMap", param);
            if (EquipmentType == Module.DeviceModel.DeviceType.GPS)
            {
                toolStripStatusLabel1.Text = lon + ";" + lat;
            }
        }
        /// <summary>
        /// 执行webConrol Java函数
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private string RunWebBrowerScript(string fun, string param)
        {
            object result = "";

            try
            {
                // The argument travels as a one-element object array; the script's return value is
                // turned into a string.
                result = webBrowser1.Document.InvokeScript(fun, new[] { param });

                if (result != null)
                {
                    // Callers ignore the returned string; any exception is swallowed, so both a
                    // failed call and a script without a return value give "".
                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                // avoid exception
                return "";
            }
        }

      private  void menu_class_sub_week_Click(object sender, EventArgs e)
        {
            // Switches to week grouping: the menu checks are kept mutually exclusive, ClassMode
            // tells treeView1_AfterSelect how to read level 3, and the tree is rebuilt and
            // expanded.
            menu_class_sub_week.Checked = true;
            menu_class_sub_day.Checked = false;
            ClassMode = false;
            LoadDataToWeek();
            treeView1.ExpandAll();
        }

      private void menu_class_sub_day_Click(object sender, EventArgs e)
      {
          menu_class_sub_week.Checked = false;
          menu_class_sub_day.Checked = true;
          // Day grouping is the default mode; the tree is rebuilt from FindDataItem without a new
          // query.
          ClassMode = true;
          LoadDataToDate();
          treeView1.ExpandAll();
      }

      private void menu_Export_Click(object sender, EventArgs e)
      {
          try
          {
              // The null check is on CurHistoryDataItem, while the data written is PageDataItem,
              // the range selected in the tree.
              if (CurHistoryDataItem == null) return;
              SaveFileDialog saveFile = new SaveFileDialog();
              // The filter offers .xls or .txt, but ExportHistoryData always writes the same
              // tab-separated text whichever extension is chosen.
              saveFile.Filter = Lan.GetEn("Excel文件|*.xls|文本文件|*.txt");

              if (saveFile.ShowDialog() == DialogResult.OK)
              {
                  ExportHistoryData(PageDataItem, saveFile.FileName);
              }
          }
          catch (Exception err)
          {
              // Exceptions from the dialog are shown in a message box; errors while writing are
              // logged inside ExportHistoryData.
              MessageBox.Show(err.Message, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
      }
      /// <summary>
      /// 导出历史数据
      /// </summary>
      /// <param name="item"></param>
      /// <param name="filename"></param>
      public void ExportHistoryData(IList<HistoryDataInfo> item, string fileName)
      {
          int i;
          FrmExport Frm=null;
          // FileMode.Create replaces an existing file of the same name.
          FileStream ofs = new FileStream(fileName, FileMode.Create);
          // Text is written in the GB2312 code page so the Chinese headings and names keep their
          // characters.
          StreamWriter sw = new StreamWriter(ofs, Encoding.GetEncoding("GB2312"));                    
          try
          {
              sw.WriteLine(Lan.GetEn("导出时间")+DateTime.Now.ToString());
              sw.WriteLine(lab_findInfo.Text);
              // Eight headings are written, leaving out columnHeader3, the fifth list column; this
              // matches the eight fields per row below, which hold no speed value.
              sw.WriteLine( columnHeader1.Text + "\t" + columnHeader6.Text + "\t" + columnHeader7.Text +"\t" + columnHeader2.Text + "\t" + columnHeader5.Text + "\t" + columnHeader4.Text + "\t" + columnHeader8.Text + "\t" + columnHeader9.Text);
                
              i = item.Count;

              Frm = new FrmExport();
              // Progress runs from 0 to item.Count - 1, the index of the row last written.
              Frm.Max = item.Count;
              Frm.Show();
              Application.DoEvents();
              for (int j = 0; j < i; j++)
              {
                  sw.WriteLine(item[j].DevName + "\t" + item[j].Address + "\t"  + item[j].Longitude+ "\t" + item[j].Latitude + "\t"+ item[j].TempValue.ToString() + item[j].TempUnit + "\t" + item[j].HumiValue.ToString() + "%rh" + "\t" + item[j].DateTime.Date.ToShortDateString() + "\t" + item[j].Time);
                  Frm.Progress = j;
              }
              // The writer is flushed and closed before Process.Start, so the file is complete
              // when the associated program opens it.
              sw.Flush();
              sw.Close();
              ofs.Close();
              Frm.Close();
              
              try
              {
                  // Opens the file with the program registered for its extension; a failure only
                  // shows a message after the file has been written.
                  Process.Start(fileName);
              }
              catch
              {
                  MessageBox.Show(Lan.GetEn("未找到Office组件打开文件失败!"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);    
              }  
          }
          catch (Exception err)
          {
              // The streams and the progress form are closed before the error is logged through
              // Program.ErrorDlg.
              ofs.Close();
              Frm.Close();
              sw.Close();
              ErrorInfo NewErr = new ErrorInfo();
              NewErr.SubName = "ExportHistoryData";
              NewErr.ErrDateTime = System.DateTime.Now;
              NewErr.Point = err.Message;
              NewErr.Contex = err.Source + "\n\r";
              NewErr.Contex += err.StackTrace;
              Program.ErrorDlg.InsertErrorInfo(NewErr);
          }
      }

      private void checkBox2_CheckedChanged(object sender, EventArgs e)
      {
          // Toggling checkBox2 re-runs InitMap with the new state, the same call made at load and
          // at playback start.
          RunWebBrowerScript("InitMap",checkBox2.Checked.ToString());
      }
      /// <summary>
      /// True groups the tree by day, false by week; read by ShowHistroyData and
      /// treeView1_AfterSelect.
      /// </summary>
      bool ClassMode = true;
      private void btn_zoomIn_Click(object sender, EventArgs e)
      {
           // Calls the page's zoomIn function with no arguments through the one-parameter
           // overload.
           RunWebBrowerScript("zoomIn");
      }

     
      private void btn_zoomOut_Click(object sender, EventArgs e)
      {
          RunWebBrowerScript("zoomOut");
      }
      private string RunWebBrowerScript(string fun)
      {
          object result = "";

          try
          {
              // The same as the two-parameter overload but without arguments, for functions such
              // as zoomIn and zoomOut; exceptions again yield "".
              result = webBrowser1.Document.InvokeScript(fun);

              if (result != null)
              {
                  return result.ToString();
              }
              else
              {
                  return "";
              }
          }
          catch
          {
              // avoid exception
              return "";
          }
      }

      /// <summary>
      /// checkBox3's state takes effect only through the DrawMap parameter built on each timer
      /// tick.
      /// </summary>
      private void checkBox3_CheckedChanged(object sender, EventArgs e)
      {

      }

      private delegate void delegatePlay();
        
    }
}
