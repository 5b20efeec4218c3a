/*
 * Lets the user pick which fields of history records to print and how wide each printed column is,
 * then pages those records through a PrintDocument. ShowDialog(Item) stores the records before the
 * form opens. The ListView holds one row per field in Titles order, with the width in its second
 * cell, and the spinner edits the selected row's width. BeginPrint resets Rowindex, and each
 * PrintPage call draws from Rowindex onward, leaving it where the next page resumes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// 打印向导 for history rows, as FrmAlarmPrintGuide is for alarms: tick the columns and set
    /// their widths, then page setup, preview (FrmPrint) or print.
    /// </summary>
    public class FrmDataPrintGuide : Form
    {
        internal IList<HistoryDataInfo> DataItem = new List<HistoryDataInfo>();
        /// <summary>
        /// Index of the next record to print, shared by all PrintPage calls of one job; resetting
        /// it in BeginPrint lets a preview and a later print each start at the first record.
        /// </summary>
        internal int Rowindex = 0;
        private Font fnt = new Font("宋体", 10);
        /// <summary>
        /// Built when the form is constructed, so every page of every job from this form shows that
        /// same time.
        /// </summary>
        private string LAN_PRINT_TIME = Lan.GetEn("打印时间: ") + DateTime.Now.ToString();
        /// <summary>
        /// Order must match Cell's case numbers, because PrintPage passes each ListView row's Index
        /// as the column number.
        /// </summary>
        private static readonly string[] Titles = { "设备名称", "设备类型", "设备地址", "安装地点", "温度值", "湿度值", "温度范围", "湿度范围", "记录时间" };

        internal ListView lst_PrintItem;
        private NumericUpDown numericUpDown1;
        private Button btn_PrintSeting;
        private Button btn_View;
        private Button btn_Print;
        private PrintDocument PrintDoc;

        public FrmDataPrintGuide()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(IList<HistoryDataInfo> Item)
        {
            DataItem = Item;
            return base.ShowDialog();
        }

        /// <summary>
        /// For values 4 and 5 the "0.0" format rounds to one decimal, e.g. 23.46 gives "23.5"; any
        /// column past 7 falls through to the record time.
        /// </summary>
        private static string Cell(HistoryDataInfo d, int col)
        {
            switch (col)
            {
                case 0: return d.DevName;
                case 1: return d.DevType;
                case 2: return d.Address;
                case 3: return d.DevLocation;
                case 4: return d.TempValue.ToString("0.0");
                case 5: return d.HumiValue.ToString("0.0");
                case 6: return d.TempAlarmRange;
                case 7: return d.HumiAlarmRange;
                default: return d.DateTime.ToString();
            }
        }

        #region "事件"

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Writes the spinner value into the selected row's width cell, which PrintPage reads
            // as that column's spacing.
            if (lst_PrintItem.SelectedItems.Count > 0)
                lst_PrintItem.SelectedItems[0].SubItems[1].Text = numericUpDown1.Value.ToString();
        }

        private void lst_PrintItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting Value here raises ValueChanged, which writes the same width straight back.
            if (lst_PrintItem.SelectedItems.Count > 0)
                numericUpDown1.Value = decimal.Parse(lst_PrintItem.SelectedItems[0].SubItems[1].Text);
        }

        private void btn_PrintSeting_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog PJC = new PageSetupDialog())
            {
                PJC.Document = PrintDoc;
                PJC.ShowDialog();
            }
        }

        private void btn_View_Click(object sender, EventArgs e)
        {
            using (FrmPrint frm = new FrmPrint())
            {
                frm.ShowDialog(PrintDoc);
            }
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            using (PrintDialog pDlg = new PrintDialog())
            {
                pDlg.Document = PrintDoc;
                if (pDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Any logging failure is swallowed by the empty catch, so printing still
                        // goes ahead.
                        DataCentre.BLLSyslog bll = new DataCentre.BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                        // Only non-master users are logged, as in FrmAlarmPrintGuide.
                        if (!Program.UserInfo.Master)
                        {
                            SysLogInfo log = new SysLogInfo();
                            log.OperateDate = DateTime.Now;
                            log.UserName = Program.UserInfo.UserName;
                            log.Operate = Lan.GetEn("打印历史数据");
                            bll.Add(log);
                        }
                    }
                    catch
                    { }
                    // Print raises BeginPrint once, then PrintPage until HasMorePages is false.
                    PrintDoc.Print();
                }
            }
        }

        private void PrintDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            Rowindex = 0;
        }

        /// <summary>
        /// One page: the print time and total, the ticked column titles, then as many rows as fit,
        /// each column as wide as its setting.
        /// </summary>
        internal void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Row pitch is the font height plus 5 units of spacing.
            float lineHeight = fnt.GetHeight(e.Graphics) + 5;
            int top = e.MarginBounds.Top;
            e.Graphics.DrawString(LAN_PRINT_TIME + Lan.GetEn("  总共: ") + DataItem.Count.ToString() + Lan.GetEn(" 条记录"), fnt, Brushes.Black, e.MarginBounds.Left, top);
            top += 30;
            int left = e.MarginBounds.Left;
            foreach (ListViewItem col in lst_PrintItem.CheckedItems)
            {
                e.Graphics.DrawString(col.Text, fnt, Brushes.Black, left, top);
                // Each column starts where the previous one ended; with two ticked columns at 100,
                // the second starts at Left+100.
                left += Convert.ToInt32(col.SubItems[1].Text);
            }
            e.Graphics.DrawLine(new Pen(Brushes.Black, 2), e.MarginBounds.Left, top + lineHeight, e.MarginBounds.Right, top + lineHeight);
            float yPos = top + lineHeight + 5;
            // A row is drawn only if it fits fully above the bottom margin; the header and titles
            // are redrawn on each page.
            while (yPos + lineHeight <= e.MarginBounds.Bottom && Rowindex < DataItem.Count)
            {
                left = e.MarginBounds.Left;
                foreach (ListViewItem col in lst_PrintItem.CheckedItems)
                {
                    // col.Index is the row's position in the full list, not among ticked rows, so
                    // unticked fields are skipped without shifting Cell's mapping.
                    e.Graphics.DrawString(Cell(DataItem[Rowindex], col.Index), fnt, Brushes.Black, left, yPos);
                    left += Convert.ToInt32(col.SubItems[1].Text);
                }
                yPos += lineHeight;
                Rowindex++;
            }
            // Requests another page while records remain, e.g. 120 records with 50 fitting per
            // page gives three pages.
            e.HasMorePages = Rowindex < DataItem.Count;
        }
        #endregion

        #region "组件"
        private void InitializeComponent()
        {
            lst_PrintItem = new ListView();
            numericUpDown1 = new NumericUpDown();
            btn_PrintSeting = new Button();
            btn_View = new Button();
            btn_Print = new Button();
            PrintDoc = new PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
            SuspendLayout();
            lst_PrintItem.CheckBoxes = true;
            lst_PrintItem.View = View.Details;
            lst_PrintItem.FullRowSelect = true;
            lst_PrintItem.GridLines = true;
            lst_PrintItem.HideSelection = false;
            lst_PrintItem.Columns.Add(Lan.GetEn("打印项目"), 150);
            lst_PrintItem.Columns.Add(Lan.GetEn("宽度"), 80);
            for (int i = 0; i < Titles.Length; i++)
            {
                ListViewItem item = new ListViewItem(Lan.GetEn(Titles[i]));
                item.SubItems.Add(i == Titles.Length - 1 ? "150" : "100");
                item.Checked = true;
                lst_PrintItem.Items.Add(item);
            }
            lst_PrintItem.SetBounds(10, 10, 260, 240);
            lst_PrintItem.SelectedIndexChanged += new EventHandler(lst_PrintItem_SelectedIndexChanged);
            numericUpDown1.Maximum = 65535;
            numericUpDown1.Minimum = 1;
            numericUpDown1.Value = 100;
            numericUpDown1.SetBounds(280, 10, 100, 23);
            numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);
            btn_PrintSeting.Text = Lan.GetEn("页面设置");
            btn_PrintSeting.SetBounds(280, 160, 100, 25);
            btn_PrintSeting.Click += new EventHandler(btn_PrintSeting_Click);
            btn_View.Text = Lan.GetEn("打印预览");
            btn_View.SetBounds(280, 192, 100, 25);
            btn_View.Click += new EventHandler(btn_View_Click);
            btn_Print.Text = Lan.GetEn("打印");
            btn_Print.SetBounds(280, 224, 100, 25);
            btn_Print.Click += new EventHandler(btn_Print_Click);
            PrintDoc.BeginPrint += new PrintEventHandler(PrintDoc_BeginPrint);
            PrintDoc.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPage);
            Controls.AddRange(new Control[] { lst_PrintItem, numericUpDown1, btn_PrintSeting, btn_View, btn_Print });
            ClientSize = new Size(390, 260);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmDataPrintGuide";
            Text = Lan.GetEn("打印向导");
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
