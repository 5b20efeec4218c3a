/*
 * Lets the user choose which of ten alarm fields to print, set each column's width, and then
 * preview or print the alarm list passed to ShowDialog. Each row of lst_PrintItem stands for one
 * field. Its check box turns the column on, and its second sub-item holds the width, which
 * numericUpDown1 edits. Page setup, preview and print all share PrintDoc and PageSetting. Preview
 * and print reset Rowindex to 0 before PrintDoc raises PrintPage once per page. Each PrintPage
 * call draws from Rowindex onward, moves it forward, and sets HasMorePages until every row has
 * been drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EasyMonitor
{
    public class FrmAlarmPrintGuide : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rows to print, replaced by ShowDialog(Item); while it stays the initial empty list, a
        /// page shows only the header with a total of 0.
        /// </summary>
        IList<Module.AlarmDataInfo> DataItem = new List<Module.AlarmDataInfo>();
        /// <summary>
        /// One settings object kept for the form's lifetime, so page setup choices carry over to
        /// later previews and prints.
        /// </summary>
        System.Drawing.Printing.PageSettings PageSetting = new System.Drawing.Printing.PageSettings();
        /// <summary>
        /// Used only to measure the line height in PrintPage; text is drawn with a separate font of
        /// the same face and size.
        /// </summary>
        System.Drawing.Font fongHeight = new Font("宋体",10);

        /// <summary>
        /// Index of the next DataItem row to print; it persists between PrintPage calls so each
        /// page resumes where the last one stopped, and it must be reset to 0 before every print or
        /// preview run.
        /// </summary>
        int Rowindex = 0;
        int Indx;
        private Button btn_Print;
        private NumericUpDown numericUpDown1;
        private PictureBox logoPictureBox;
        private Button btn_PrintSeting;
        private Button btn_View;
        private ListView lst_PrintItem;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btn_Xor;
        private Button btn_All;
        private Button btn_Not;
        private Label lab_Title;
        private System.Drawing.Printing.PrintDocument PrintDoc;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Built once when the form is created, so every page header shows that moment rather than
        /// the time of printing.
        /// </summary>
        string LAN_PRINT_TIME = "打印时间: " + DateTime.Now.ToString();

        public FrmAlarmPrintGuide()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's list before showing the form modally, so the print handlers see it.
        /// </summary>
        public DialogResult ShowDialog(IList<Module.AlarmDataInfo> Item)
        {
            DataItem = Item;

            return base.ShowDialog();
        }

        #region "事件"

        private void btn_All_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lst_PrintItem.Items.Count; i++)
            {
                lst_PrintItem.Items[i].Checked = true;
            }
        }

        private void btn_Not_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lst_PrintItem.Items.Count; i++)
            {
                lst_PrintItem.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Inverts each item's check, so checked columns become unchecked and the rest become
        /// checked.
        /// </summary>
        private void btn_Xor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lst_PrintItem.Items.Count; i++)
            {
                lst_PrintItem.Items[i].Checked = !lst_PrintItem.Items[i].Checked;
            }
        }

        /// <summary>
        /// Writes the spinner value into the width sub-item of the first selected row only; with
        /// nothing selected, nothing changes.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (lst_PrintItem.SelectedItems.Count > 0)
                lst_PrintItem.SelectedItems[0].SubItems[1].Text = numericUpDown1.Value.ToString();
        }

        /// <summary>
        /// The dialog edits PageSetting itself, and PageSetting is assigned to PrintDoc whatever
        /// the dialog returned.
        /// </summary>
        private void btn_PrintSeting_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog PJC = new PageSetupDialog())
            {
                PJC.PageSettings = PageSetting;
                PJC.ShowDialog();
                PrintDoc.DefaultPageSettings = PageSetting;
            }
        }

        private void btn_View_Click(object sender, EventArgs e)
        {
            using (FrmPrint frm = new FrmPrint())
            {
                // Reset so the preview starts from the first row even after an earlier print or
                // preview.
                Rowindex = 0;
                frm.ShowDialog(PrintDoc);
            }
        }

        /// <summary>
        /// Adds an operation log entry with the current time and user name, but only when the
        /// user's Master flag is false; any exception is swallowed so a failed log write does not
        /// stop the caller.
        /// </summary>
        private void InsertSysLog(string opt)
        {
            try
            {
                DataCentre.BLLSyslog bll = new DataCentre.BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                Module.SysLogInfo log = new Module.SysLogInfo();
                if (!Program.UserInfo.Master)
                {
                    log.OperateDate = DateTime.Now;
                    log.UserName = Program.UserInfo.UserName;
                    log.Operate = opt;
                    bll.Add(log);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Only when the printer dialog returns OK does it log the action, copy the chosen printer
        /// settings, reset Rowindex and start printing.
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {
            using (PrintDialog pDlg = new PrintDialog())
            {
                PrintDoc.DefaultPageSettings = PageSetting;
                if (pDlg.ShowDialog() == DialogResult.OK)
                {
                    InsertSysLog(Lauguage.Lan.GetEn("打印报警数据"));
                    PrintDoc.PrinterSettings = pDlg.PrinterSettings;
                    Rowindex = 0;
                    this.PrintDoc.Print();
                }
            }
        }

        /// <summary>
        /// Draws one page: a header line with print time and record count, the titles of the
        /// checked columns, a rule, then up to linesPerPage data rows starting at Rowindex.
        /// </summary>
        private void PrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float yPos = 0;
            int LeftMargin;//左边界
            int TopMargin;//上边界
            int Count = 0;

            try
            {                
                //设置打印边距
                LeftMargin = e.PageSettings.Margins.Left;//左边界
                TopMargin = e.PageSettings.Margins.Top;//顶边界

                //打印每行至整页底边空行，计算出一面行数
                float linesPerPage = e.MarginBounds.Height / (fongHeight.GetHeight(e.Graphics) + 10);
                int Left = LeftMargin;
                Font fnt = new Font("宋体", 10);

                //打印报表表头                
                e.Graphics.DrawString(LAN_PRINT_TIME + Lauguage.Lan.GetEn("  总共: ") + DataItem.Count.ToString() + Lauguage.Lan.GetEn(" 条记录"), fnt, Brushes.Black, LeftMargin, TopMargin);
                // The column titles go 30 below the header line.
                TopMargin += 30;
                // List items 0 to 9 map by position to the fields drawn below (0 DevName through 9
                // HandlingTime). Only checked columns move x right by their width, so unchecked
                // ones take no space. With items 0 and 2 checked at widths 100 and 150, the titles
                // sit at Left and Left+100.
                if (lst_PrintItem.Items[0].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[0].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[0].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[1].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[1].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[1].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[2].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[2].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[2].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[3].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[3].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[3].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[4].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[4].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[4].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[5].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[5].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[5].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[6].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[6].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[6].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[7].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[7].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[7].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[8].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[8].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[8].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[9].Checked)
                {
                    e.Graphics.DrawString(lst_PrintItem.Items[9].Text, fnt, Brushes.Black, LeftMargin, TopMargin);
                    LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[9].SubItems[1].Text);
                }
                
                // The rule is drawn 5 above the title row, across the full margin width.
                e.Graphics.DrawLine(new Pen(Brushes.Black,2), e.MarginBounds.Left, TopMargin - 5, e.MarginBounds.Width + e.MarginBounds.Left, TopMargin - 5);
                //循环打印当前页                                
                while (Count < linesPerPage && Rowindex < DataItem.Count)
                {
                    //设置打印起始边距
                    LeftMargin = e.PageSettings.Margins.Left;

                    //计算打印行位置
                    yPos = TopMargin + (Count * (fongHeight.GetHeight(e.Graphics) + 5)) + 20;
                    // Each row's yPos is TopMargin + Count*(lineHeight+5) + 20. With a top margin
                    // of 100 (TopMargin becomes 130) and a line height of 14, rows fall at 150,
                    // 169, 188, and so on.
                    if (lst_PrintItem.Items[0].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].DevName, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[0].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[1].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].DevType, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[1].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[2].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].DevAddress, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[2].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[3].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].DevLocation, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[3].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[4].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].DataValue.ToString(), fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[4].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[5].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].AlarmType, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[5].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[6].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].DateTime.ToString(), fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[6].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[7].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].HandlingMethod, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[7].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[8].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].HandlingUser, fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[8].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[9].Checked)
                    {
                        e.Graphics.DrawString(DataItem[Rowindex].HandlingTime.ToString(), fnt, Brushes.Black, LeftMargin, yPos);
                        LeftMargin += System.Convert.ToInt32(lst_PrintItem.Items[9].SubItems[1].Text);
                    }
                    // Count restarts on every page, while Rowindex carries across pages. After the
                    // loop, HasMorePages stays true while rows remain, so the next call resumes at
                    // Rowindex.
                    Count ++;
                    Rowindex ++;
                }

                //判断打印数据是否已经打印完成。
                if (Rowindex >= DataItem.Count)
                    e.HasMorePages = false;
                else
                    e.HasMorePages = true;
            }
            catch (Exception ex)
            {
                // 记录错误
                Module.ErrorInfo info = new Module.ErrorInfo();
                // On any exception the error is logged through Program.ErrorDlg, HasMorePages
                // keeps its default false, and printing stops after this page.
                info.SubName = "DataBackUp";
                info.ErrDateTime = DateTime.Now;
                info.Point = ex.Message;
                info.Contex = ex.Source + "\n\r";
                info.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(info);
            }
        }

        /// <summary>
        /// Copies the selected row's width into the spinner. decimal.Parse throws on non-numeric
        /// text, and values outside 1 to 65535 are rejected by the NumericUpDown.
        /// </summary>
        private void lst_PrintItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lst_PrintItem.SelectedItems.Count > 0)
                numericUpDown1.Value = decimal.Parse(lst_PrintItem.SelectedItems[0].SubItems[1].Text);
        }
        #endregion

        #region "组件"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the form's resources, including the ten list items with their
        /// captions and starting widths. Sets the spinner range to 1 to 65535 with a start value of
        /// 100, and wires every handler, including PrintPage.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlarmPrintGuide));
            this.btn_Print = new System.Windows.Forms.Button();

            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.btn_PrintSeting = new System.Windows.Forms.Button();
            this.btn_View = new System.Windows.Forms.Button();
            this.lst_PrintItem = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btn_Xor = new System.Windows.Forms.Button();
            this.btn_All = new System.Windows.Forms.Button();
            this.btn_Not = new System.Windows.Forms.Button();
            this.lab_Title = new System.Windows.Forms.Label();
            this.PrintDoc = new System.Drawing.Printing.PrintDocument();
            this.label1 = new System.Windows.Forms.Label();

            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Print
            // 
            resources.ApplyResources(this.btn_Print, "btn_Print");
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 

            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = decimal.Parse("65535");
            this.numericUpDown1.Minimum = decimal.Parse("1");
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = decimal.Parse("100");
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // btn_PrintSeting
            // 
            resources.ApplyResources(this.btn_PrintSeting, "btn_PrintSeting");
            this.btn_PrintSeting.Name = "btn_PrintSeting";
            this.btn_PrintSeting.UseVisualStyleBackColor = true;
            this.btn_PrintSeting.Click += new System.EventHandler(this.btn_PrintSeting_Click);
            // 
            // btn_View
            // 
            resources.ApplyResources(this.btn_View, "btn_View");
            this.btn_View.Name = "btn_View";
            this.btn_View.UseVisualStyleBackColor = true;
            this.btn_View.Click += new System.EventHandler(this.btn_View_Click);
            // 
            // lst_PrintItem
            // 
            resources.ApplyResources(this.lst_PrintItem, "lst_PrintItem");
            this.lst_PrintItem.CheckBoxes = true;
            this.lst_PrintItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lst_PrintItem.FullRowSelect = true;
            this.lst_PrintItem.GridLines = true;
            this.lst_PrintItem.HideSelection = false;
            this.lst_PrintItem.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lst_PrintItem.Items9")))});
            this.lst_PrintItem.Name = "lst_PrintItem";
            this.lst_PrintItem.UseCompatibleStateImageBehavior = false;
            this.lst_PrintItem.View = System.Windows.Forms.View.Details;
            this.lst_PrintItem.SelectedIndexChanged += new System.EventHandler(this.lst_PrintItem_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // btn_Xor
            // 
            resources.ApplyResources(this.btn_Xor, "btn_Xor");
            this.btn_Xor.Name = "btn_Xor";
            this.btn_Xor.UseVisualStyleBackColor = true;
            this.btn_Xor.Click += new System.EventHandler(this.btn_Xor_Click);
            // 
            // btn_All
            // 
            resources.ApplyResources(this.btn_All, "btn_All");
            this.btn_All.Name = "btn_All";
            this.btn_All.UseVisualStyleBackColor = true;
            this.btn_All.Click += new System.EventHandler(this.btn_All_Click);
            // 
            // btn_Not
            // 
            resources.ApplyResources(this.btn_Not, "btn_Not");
            this.btn_Not.Name = "btn_Not";
            this.btn_Not.UseVisualStyleBackColor = true;
            this.btn_Not.Click += new System.EventHandler(this.btn_Not_Click);
            // 
            // lab_Title
            // 
            resources.ApplyResources(this.lab_Title, "lab_Title");
            this.lab_Title.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lab_Title.Name = "lab_Title";
            // 
            // PrintDoc 
            // 
            this.PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // FrmAlarmPrintGuide
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Print);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.btn_PrintSeting);
            this.Controls.Add(this.btn_View);
            this.Controls.Add(this.lst_PrintItem);
            this.Controls.Add(this.btn_Xor);
            this.Controls.Add(this.btn_All);
            this.Controls.Add(this.btn_Not);
            this.Controls.Add(this.lab_Title);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlarmPrintGuide";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
