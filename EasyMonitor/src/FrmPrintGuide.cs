/*
 * Runs a wizard that prints the monitored devices either as a paginated table of readings or as
 * the background map with each device box drawn on it. ShowDialog receives the device list, sets
 * up the shared page settings, fills the column list and shows the form modally. Indx holds the
 * current step; the Next and Back/Cancel handlers change it and IndexSelect shows the panel and
 * button labels for that step. PrintDoc's PrintPage handler draws the chosen output, and Rowindex
 * carries the table position from one page to the next, so the print and preview paths reset it to
 * 0 before starting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using Tools;

namespace EasyMonitor
{
    /// <summary>
    /// 打印机向导
    /// </summary>
    public partial class FrmPrintGuide : Form
    {
        public FrmPrintGuide()
        {
            // The designer places the panels from resources; the lines below move all three step
            // panels to the same point so they overlap, and IndexSelect then switches which one is
            // visible.
            InitializeComponent();
            this.Step1.Left = 134;
            this.Step1.Top = 49;
            this.Step2.Left = 134;
            this.Step2.Top = 49;
            this.Step2_1.Left = 134;
            this.Step2_1.Top = 49;
            // Only the first step, choosing table or map, is visible when the form opens.
            this.Step2.Visible = false;
            this.Step2_1.Visible = false;
            this.Step1.Visible = true;
        }

        /// <summary>
        /// 打印对象
        /// </summary>
        private PageSettings PageSetting = new PageSettings();
        /// <summary>
        /// 行高
        /// </summary>
        private Font fongHeight = new Font("宋体", 10);
        /// <summary>
        /// 当前向导索引
        /// </summary>
        private int Indx = 0;
        /// <summary>
        /// 监控设备
        /// </summary>
        private IList<MyControl> CurControls = new List<MyControl>();
        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog(IList<MyControl> Controls)
        {
            // PageSettings margins are in hundredths of an inch, so 20 is 0.2 inch on each side;
            // they are reset on every call, so changes made in page setup during an earlier
            // showing do not carry over.
            this.PageSetting.Margins.Bottom = 20;
            this.PageSetting.Margins.Left = 20;
            this.PageSetting.Margins.Right = 20;
            this.PageSetting.Margins.Top = 20;

            // PrintDoc is given the same PageSettings object that the page setup button edits
            // later.
            PrintDoc.DefaultPageSettings = this.PageSetting;
            // The caller's list is kept, not snapshotted, so the values printed are the ones
            // present in the list at the moment printing or preview runs.
            this.CurControls = Controls;
            // The column list is rebuilt on each showing, so checked states and edited widths go
            // back to their defaults.
            this.InitListViewItem();
            // Returns whatever DialogResult the wizard sets; IndexSelect and the Cancel handler
            // set Cancel to close it.
            return base.ShowDialog();
        }

        /// <summary>
        /// 初始化项目列表
        /// </summary>
        private void InitListViewItem()
        {
            // 项目顺序与 PrintDocMap_PrintPage 读取的 Items[0..10] 一致，第二列为打印列宽
            string[] names = { "设备名称", "设备位置", "温度值", "湿度值", "温度最小值", "温度最大值", "湿度最小值", "湿度最大值", "温度平均值", "湿度平均值", "报警次数" };
            // Clearing prevents duplicate rows when the dialog is shown again; the print handler
            // reads Items[0] to Items[10] by position, so exactly eleven rows must exist.
            this.lst_PrintItem.Items.Clear();
            for (int i = 0; i < names.Length; i++)
            {
                ListViewItem item = new ListViewItem(Lauguage.Lan.GetEn(names[i]));
                // Default widths are 100 for the name, 70 for the location and 65 for every other
                // column, in the print units the handler adds to its x position.
                item.SubItems.Add(i == 0 ? "100" : (i == 1 ? "70" : "65"));
                // Every column starts checked, so a table printed without changes shows all eleven
                // columns.
                item.Checked = true;
                this.lst_PrintItem.Items.Add(item);
            }
        }

        /// <summary>
        /// 步骤选择
        /// </summary>
        private void IndexSelect()
        {
            // Steps: 0 picks the output type, 1 shows the column or map options, 2 is reached
            // after a successful print and shows the column panel with the finish label, 3 closes
            // the form. Example for the table path: Next at 0 goes to 1; Next at 1 prints and goes
            // to 2; Next at 2 matches the finish label and goes to 3.
            switch (this.Indx)
            {
                case 0:
                    this.btn_Cancel.Text = Lauguage.Lan.GetEn("取消(&C)");
                    this.btn_Next.Text = Lauguage.Lan.GetEn("下一步(&N)");
                    this.Step1.Visible = true;
                    this.Step2.Visible = false;
                    this.Step2_1.Visible = false;
                    // Step 0 always restores the Cancel and Next captions, since Back from step 1
                    // arrives here with the Back and Print captions still set.
                    this.lab_Title.Text = Lauguage.Lan.GetEn("请选择需要打印的类型");
                    break;
                case 1:
                    this.lab_Title.Text = Lauguage.Lan.GetEn("请选择需要打印的项目");
                    // rdo_Dev selects the table options panel; otherwise the map is printed and
                    // its fit/zoom panel is shown.
                    if (rdo_Dev.Checked)
                    {
                        this.btn_Cancel.Text = Lauguage.Lan.GetEn("上一步(&B)");
                        this.btn_Next.Text = Lauguage.Lan.GetEn("开始打印(&P)");
                        this.Step1.Visible = false;
                        this.Step2.Visible = true;
                        this.Step2_1.Visible = false;
                    }
                    else
                    {
                        this.btn_Cancel.Text = Lauguage.Lan.GetEn("上一步(&B)");
                        this.btn_Next.Text = Lauguage.Lan.GetEn("开始打印(&P)");
                        this.Step1.Visible = false;
                        this.Step2.Visible = false;
                        this.Step2_1.Visible = true;
                    }
                    break;
                case 2:
                    // Step 2 shows the column panel whichever output type was chosen, with Next
                    // relabelled so btn_Next_Click recognises it as the finish step.
                    this.btn_Cancel.Text = Lauguage.Lan.GetEn("上一步(&B)");
                    this.btn_Next.Text = Lauguage.Lan.GetEn("完成(&Ok)");
                    this.Step1.Visible = false;
                    this.Step2.Visible = true;
                    this.Step2_1.Visible = false;
                    break;
                case 3:
                    // Setting DialogResult on a modal form closes it, so finishing the wizard also
                    // returns Cancel to the caller.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Above step 0 the button works as Back; at step 0 it closes the form.
            if (this.Indx > 0)
            {
                this.Indx--;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            // Re-applies the panels and captions for the new step; at step 0 with Cancel set this
            // runs just before the form closes.
            IndexSelect();
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Next_Click(object sender, EventArgs e)
        {
            // The finish step is detected by comparing the button caption with the translated
            // finish text, which only matches because IndexSelect sets that exact text at step 2.
            if (this.btn_Next.Text == Lauguage.Lan.GetEn("完成(&Ok)"))
            {
                this.Indx++;
            }
            else
            {
                // From step 0 Next only advances; from any other step it prints.
                if (this.Indx == 0)
                {
                    this.Indx++;
                }
                else
                {
                    using (PrintDialog Prn = new PrintDialog())
                    {
                        // The settings are re-applied in case page setup was opened since the last
                        // assignment.
                        PrintDoc.DefaultPageSettings = this.PageSetting;
                        // If the print dialog is cancelled, Indx is unchanged and the wizard stays
                        // on the same step.
                        if (Prn.ShowDialog() == DialogResult.OK)
                        {
                            // Copies the printer chosen in the dialog so Print goes to that
                            // printer.
                            this.PrintDoc.PrinterSettings = Prn.PrinterSettings;
                            // Table rows restart at the first device; without this a second print
                            // would start where the previous one stopped.
                            this.Rowindex = 0;
                            // 预览后 Mono 的预览控件仍留作打印控制器，打印前换回标准打印
                            this.PrintDoc.PrintController = new StandardPrintController();
                            // Print raises PrintPage once per page, repeating while the handler
                            // sets HasMorePages.
                            this.PrintDoc.Print();
                            // The step advances only after a print was started from the dialog.
                            this.Indx++;
                        }
                    }
                }
            }
            // Runs after every branch, including a cancelled print dialog, so the captions always
            // match Indx.
            IndexSelect();
        }

        /// <summary>
        /// 全选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_All_Click(object sender, EventArgs e)
        {
            // Checked states are read only at print time, so this takes effect on the next print
            // or preview.
            for (int i = 0; i < this.lst_PrintItem.Items.Count; i++)
            {
                this.lst_PrintItem.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// 全不选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Not_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.lst_PrintItem.Items.Count; i++)
            {
                // With every column unchecked the table prints only the header line and the rule
                // under it.
                this.lst_PrintItem.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// 反选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Xor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.lst_PrintItem.Items.Count; i++)
            {
                // Toggles each row independently, so checked columns become unchecked and the rest
                // become checked.
                this.lst_PrintItem.Items[i].Checked = !this.lst_PrintItem.Items[i].Checked;
            }
        }

        /// <summary>
        /// 打印设置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_PrintSeting_Click(object sender, EventArgs e)
        {
            // Both page setup buttons share this handler; the dialog edits the form's PageSettings
            // object directly.
            using (PageSetupDialog pageDlg = new PageSetupDialog())
            {
                pageDlg.PageSettings = this.PageSetting;
                // The dialog result is not checked; PageSetting is handed to PrintDoc again either
                // way.
                pageDlg.ShowDialog();
                this.PrintDoc.DefaultPageSettings = this.PageSetting;
            }
        }
        
        /// <summary>
        /// 视图按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_View_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Index in CurControls of the next device row to print; it persists between PrintPage
        /// calls so each page continues where the last one ended, and must be set to 0 before each
        /// print or preview.
        /// </summary>
        int Rowindex = 0;
        #region 打印设备表格
        /// <summary>
        /// 打印表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintDocMap_PrintPage(object sender, PrintPageEventArgs e)
        {
            // leftmargin and topmargin start at the page margins and then act as moving cursors:
            // leftmargin steps across columns and topmargin moves down past the header.
            Int32 leftmargin = 0;
            Int32 topmargin = 0;
            float yPos = 0;
            float linesPerPage = 0;
            // Counts the rows drawn on the current page, while Rowindex counts rows across the
            // whole job.
            int x = 0;

            leftmargin = e.PageSettings.Margins.Left;
            topmargin = e.PageSettings.Margins.Top;

            #region 通信数据表
            //计算一页能容纳多少数据行
            linesPerPage = ((float)e.MarginBounds.Height) / (fongHeight.GetHeight(e.Graphics) + 10);
            // Example: with a margin height of 1060 and a font height of 15, linesPerPage is 1060
            // / 25 = 42.4, so the row loop draws 43 rows.
            if (rdo_Dev.Checked)
            {

                //打印页眉信息
                Int32 _x = leftmargin;
                Font keyword = new Font("宋体", 10);
                
                // The total is the full device count, not the rows on this page, and the line is
                // repeated on every page because each PrintPage call draws it.
                e.Graphics.DrawString(Lauguage.Lan.GetEn("打印时间: ") + DateTime.Now.ToString() + Lauguage.Lan.GetEn("  总共: ") + this.CurControls.Count.ToString() + Lauguage.Lan.GetEn(" 条记录"), keyword, Brushes.Black, leftmargin, topmargin);
                // Headings go 30 units below the time line; rows are later placed relative to this
                // new topmargin.
                topmargin += 30;
                //打印表头信息
                if (lst_PrintItem.Items[0].Checked)
                {
                    // Only checked columns are drawn and only they advance leftmargin, so
                    // unchecked columns take no space. Example: with only the name and temperature
                    // checked and a left margin of 20, the name starts at 20 and the temperature
                    // at 120.
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("设备名称"), keyword, Brushes.Black, leftmargin, topmargin);
                    // The width comes from the row's second column, as edited through
                    // numericUpDown1.
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[0].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[1].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("设备位置"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[1].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[2].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("温度值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[2].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[3].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("湿度值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[3].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[4].Checked)
                {
                    e.Graphics.DrawString((Lauguage.Lan.GetEn("温度最小值")), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[4].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[5].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("温度最大值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[5].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[6].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("湿度最小值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[6].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[7].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("湿度最大值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[7].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[8].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("温度平均值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[8].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[9].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("湿度平均值"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[9].SubItems[1].Text);
                }
                if (lst_PrintItem.Items[10].Checked)
                {
                    e.Graphics.DrawString(Lauguage.Lan.GetEn("报警次数"), keyword, Brushes.Black, leftmargin, topmargin);
                    leftmargin += Convert.ToInt32(lst_PrintItem.Items[10].SubItems[1].Text);
                }

                // A rule 2 units thick spans the margin width 5 units above the headings,
                // separating them from the time line.
                e.Graphics.DrawLine(new Pen(Brushes.Black, 2), e.MarginBounds.Left, topmargin - 5, e.MarginBounds.Width + e.MarginBounds.Left, topmargin - 5);

                //绘制表格数据
                while (x < linesPerPage && Rowindex < CurControls.Count)
                {
                    // Rows stop at page capacity or at the end of the list, whichever comes first.
                    String TsUnit = "℃";
                    // TempUnit true selects the Fahrenheit sign; only the suffix changes, and the
                    // value is printed as stored.
                    if (CurControls[Rowindex].ModuleInfo.TempUnit)
                    {
                        TsUnit = "℉";
                    }

                    // Each row starts again at the page's left margin, since the previous row
                    // moved the cursor right.
                    leftmargin = e.PageSettings.Margins.Left;
                    // Example: top margin 20 becomes 50 after the header; with a font height of
                    // 15, row 0 sits at 70 and row 1 at 90. Rows step by height plus 5 while
                    // linesPerPage divided by height plus 10, so the computed capacity does not
                    // overfill the page.
                    yPos = topmargin + (x * (fongHeight.GetHeight(e.Graphics) + 5) + 20);
                    if (lst_PrintItem.Items[0].Checked)
                    {
                        // Cells are drawn in the same column order and with the same width steps
                        // as the headings, so each value lines up under its heading.
                        e.Graphics.DrawString(CurControls[Rowindex].ModuleInfo.DevName, keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[0].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[1].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].ModuleInfo.DevLocation, keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[1].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[2].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].TempValue.ToString() + TsUnit, keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[2].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[3].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].HumiValue.ToString() + "%rh", keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[3].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[4].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].MinTempValue.ToString() + TsUnit, keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[4].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[5].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].MaxTempValue.ToString() + TsUnit, keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[5].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[6].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].MinHumiValue.ToString() + "%rh", keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[6].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[7].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].MaxHumiValue.ToString() + "%rh", keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[7].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[8].Checked)
                    {
                        // The "00.00" format gives at least two integer digits and two decimals,
                        // so 5.5 prints as 05.50.
                        e.Graphics.DrawString(CurControls[Rowindex].AvgTempValue.ToString("00.00") + TsUnit, keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[8].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[9].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].AvgHumiValue.ToString("00.00") + "%rh", keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[9].SubItems[1].Text);
                    }
                    if (lst_PrintItem.Items[10].Checked)
                    {
                        e.Graphics.DrawString(CurControls[Rowindex].AlarmCount.ToString(), keyword, Brushes.Black, leftmargin, yPos);
                        leftmargin += Convert.ToInt32(lst_PrintItem.Items[10].SubItems[1].Text);
                    }

                    x++;
                    Rowindex++;
                }
                // Example: 100 devices at 43 rows per page print as pages of 43, 43 and 14, with
                // HasMorePages false after the third.
                if (Rowindex < CurControls.Count)
                    e.HasMorePages = true;
                else
                    e.HasMorePages = false;

            }
            #endregion
            else
            {
                #region 监控地图表
                // In fit mode the map is stretched to the margin area; otherwise the full map is
                // drawn at the zoom percentage.
                if (rdo_Fix.Checked)
                {
                    #region 打印底图大小正好匹配打印机页眉大小
                    // The map bytes come from Program.Param.BackImage; when they are null the
                    // message is shown and the handler returns with nothing drawn on the page.
                    Image MapData = GetImageData(Program.Param.BackImage);
                    if (MapData == null)
                    {
                        MessageBox.Show(Lauguage.Lan.GetEn("未设置地图信息！请重新设置地图！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The bitmap matches the map's own pixel size, so device boxes lying beyond it
                    // are clipped.
                    Bitmap B = new Bitmap(MapData.Width , MapData.Height);
                    Graphics gr = Graphics.FromImage(B);
                    gr.TranslateTransform(-leftmargin, -topmargin);
                    // The map is drawn at the margin offset, which the transform above cancels so
                    // it starts at the bitmap origin. Device boxes below add the same offset, so
                    // they stay aligned with the map.
                    gr.DrawImage(MapData, leftmargin, topmargin, MapData.Width, MapData.Height);

                    //重新绘制监控区域
                    if (chk_PrintDev.Checked)
                    {

                        Int32 YPOS;
                        for (int i = 0; i < this.CurControls.Count; i++)
                        {
                            // Device positions are offset by the same margins as the map, keeping
                            // each box where it sits relative to the map.
                            Int32 Xpos = this.CurControls[i].ModuleInfo.Xpos + leftmargin;
                            Int32 Ypos = this.CurControls[i].ModuleInfo.Ypos + topmargin;
                            String TsUnit = "℃";
                            if (this.CurControls[i].ModuleInfo.TempUnit)
                            {
                                TsUnit = "℉";
                            }
                            // The brush first fills the box with its back colour and is then
                            // recoloured below for the text.
                            SolidBrush _TextColor = new SolidBrush(this.CurControls[i].ModuleInfo.BackColor);
                            Pen BorderPen = new Pen(this.CurControls[i].ModuleInfo.BorderColor, this.CurControls[i].ModuleInfo.BorderWidth);
                            Pen BackPen = new Pen(this.CurControls[i].ModuleInfo.BackColor);
                            gr.FillRectangle(_TextColor, Xpos, Ypos, this.CurControls[i].ModuleInfo.Width, this.CurControls[i].ModuleInfo.Height);//显示位图
                            gr.DrawRectangle(BorderPen, Xpos, Ypos, this.CurControls[i].ModuleInfo.Width, this.CurControls[i].ModuleInfo.Height);
                            _TextColor.Color = this.CurControls[i].ModuleInfo.NormalColor;
                            // While the static MyControl.RunStatus is true the box shows its
                            // temperature and humidity readings; otherwise it shows the device
                            // name.
                            if (MyControl.RunStatus)
                            {
                                Font ff = new Font(this.CurControls[i].ModuleInfo.Font, this.CurControls[i].ModuleInfo.FontSize);
                                Size m = TextRenderer.MeasureText(this.CurControls[i].TempValue.ToString(), ff);//获取显示样式大小
                                // YPOS is used as the text's x coordinate. Example: module Xpos
                                // 100 with margin 20 gives Xpos 120; with width 80, 120 + (120 +
                                // 80 - 140) / 2 = 150, using integer division.
                                YPOS = Xpos + (Xpos + this.CurControls[i].ModuleInfo.Width - (Xpos + leftmargin)) / 2;
                                #region 绘制设备监控值
                                // The vertical position works out to Ypos + (Height - topmargin) /
                                // 2; with Ypos 70, height 60 and margin 20 that is 70 + 20 = 90.
                                gr.DrawString(this.CurControls[i].TempValue.ToString() + TsUnit, ff, _TextColor, YPOS, Ypos + ((Ypos + this.CurControls[i].ModuleInfo.Height) - (Ypos + topmargin)) / 2);
                                // The humidity text is measured without its percent sign, and that
                                // height sets the gap to the second line.
                                m = TextRenderer.MeasureText(this.CurControls[i].HumiValue.ToString(), ff);
                                // The humidity line is placed one text height below the
                                // temperature line's vertical position.
                                gr.DrawString(this.CurControls[i].HumiValue.ToString() + "%", ff, _TextColor, YPOS, Ypos + ((Ypos + this.CurControls[i].ModuleInfo.Height) - (Ypos + topmargin)) / 2 + m.Height);
                                #endregion
                            }
                            else
                            {
                                Font ff = new Font(this.CurControls[i].ModuleInfo.Font, this.CurControls[i].ModuleInfo.FontSize);
                                Size m = TextRenderer.MeasureText(this.CurControls[i].ModuleInfo.DevName, ff);//获取显示样式大小
                                // The name uses the same centring expression as the readings, with
                                // no allowance for the measured text size.
                                gr.DrawString(this.CurControls[i].ModuleInfo.DevName, ff, _TextColor, Xpos + ((Xpos + this.CurControls[i].ModuleInfo.Width) - (Xpos + leftmargin)) / 2, Ypos + ((Ypos + this.CurControls[i].ModuleInfo.Height) - (Ypos + topmargin)) / 2);
                            }
                        }
                    }
                    // The bitmap is stretched to the full margin rectangle, so the map's aspect
                    // ratio is not kept.
                    e.Graphics.DrawImage(B, leftmargin, topmargin, e.MarginBounds.Width, e.MarginBounds.Height);
                    #endregion
                }
                else
                {
                    #region 打印整张底图
                    // This mode prints the map at the num_Zoom percentage: a 1000 by 800 bitmap at
                    // zoom 50 is drawn as 500 by 400.
                    Image MapData = GetImageData(Program.Param.BackImage);
                    if (MapData == null)
                    {
                        MessageBox.Show(Lauguage.Lan.GetEn("未设置地图信息！请重新设置地图！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // With no transform the map is drawn offset by the margins inside a bitmap of
                    // its own size, so its last leftmargin columns and topmargin rows fall outside
                    // the bitmap.
                    Bitmap B = new Bitmap(MapData.Width , MapData.Height);
                    Graphics gr = Graphics.FromImage(B);
                    gr.DrawImage(MapData, leftmargin, topmargin, MapData.Width, MapData.Height);

                    //重新绘制监控区域
                    if (chk_PrintDev.Checked)
                    {
                        for (int i = 0; i < this.CurControls.Count; i++)
                        {
                            // Boxes are offset by the margins as the map is, so they keep their
                            // place on it.
                            Int32 Xpos = this.CurControls[i].ModuleInfo.Xpos + leftmargin;
                            Int32 Ypos = this.CurControls[i].ModuleInfo.Ypos + topmargin;
                            String TsUnit = "℃";
                            if (this.CurControls[i].ModuleInfo.TempUnit)
                            {
                                TsUnit = "℉";
                            }
                            SolidBrush _TextColor = new SolidBrush(this.CurControls[i].ModuleInfo.BackColor);
                            Pen BorderPen = new Pen(this.CurControls[i].ModuleInfo.BorderColor, this.CurControls[i].ModuleInfo.BorderWidth);
                            Pen BackPen = new Pen(this.CurControls[i].ModuleInfo.BackColor);
                            gr.FillRectangle(_TextColor, Xpos, Ypos, this.CurControls[i].ModuleInfo.Width, this.CurControls[i].ModuleInfo.Height);//显示位图
                            gr.DrawRectangle(BorderPen, Xpos, Ypos, this.CurControls[i].ModuleInfo.Width, this.CurControls[i].ModuleInfo.Height);
                            _TextColor.Color = this.CurControls[i].ModuleInfo.NormalColor;
                            // Same choice as in fit mode: readings while running, otherwise the
                            // device name.
                            if (MyControl.RunStatus)
                            {
                                Font ff = new Font(this.CurControls[i].ModuleInfo.Font, this.CurControls[i].ModuleInfo.FontSize);
                                Size m = TextRenderer.MeasureText(this.CurControls[i].TempValue.ToString(), ff);//获取显示样式大小
                                // This centring also subtracts the measured text width. Example:
                                // Xpos 120, width 80, margin 20 and text width 30 give 120 + (80 -
                                // 20 - 30) / 2 = 135.
                                Int32 YPOS = Xpos + (Xpos + this.CurControls[i].ModuleInfo.Width - (Xpos + leftmargin) - m.Width) / 2;
                                #region 绘制设备监控值
                                // Vertical centring likewise subtracts the measured text height,
                                // placing the temperature half a text height above the box centre.
                                gr.DrawString(this.CurControls[i].TempValue.ToString() + TsUnit, ff, _TextColor, YPOS, Ypos + (Ypos + this.CurControls[i].ModuleInfo.Height - (Ypos + topmargin) - m.Height) / 2);
                                m = TextRenderer.MeasureText(this.CurControls[i].HumiValue.ToString(), ff);
                                // The humidity line sits half a text height below the centre,
                                // directly beneath the temperature line.
                                gr.DrawString(this.CurControls[i].HumiValue.ToString() + "%", ff, _TextColor, YPOS, Ypos + ((Ypos + this.CurControls[i].ModuleInfo.Height) - (Ypos + topmargin)) / 2 + m.Height / 2);
                                #endregion
                            }
                            else
                            {
                                Font ff = new Font(this.CurControls[i].ModuleInfo.Font, this.CurControls[i].ModuleInfo.FontSize);
                                Size m = TextRenderer.MeasureText(this.CurControls[i].ModuleInfo.DevName, ff);//获取显示样式大小
                                // The name is centred on both axes using its measured size.
                                gr.DrawString(this.CurControls[i].ModuleInfo.DevName, ff, _TextColor, Xpos + (Xpos + this.CurControls[i].ModuleInfo.Width - (Xpos + leftmargin) - m.Width) / 2, Ypos + (Ypos + this.CurControls[i].ModuleInfo.Height - (Ypos + topmargin) - m.Height) / 2);
                            }
                        }
                    }

                    //打印图表信息
                    e.Graphics.DrawImage(B, leftmargin, topmargin, (int)(B.Width * (float)this.num_Zoom.Value * 0.01), (int)(B.Height * (float)this.num_Zoom.Value * 0.01));
                    #endregion
                }
                #endregion
            }
        }

        /// <summary>
        /// 从字节流转换到图片流
        /// </summary>
        /// <param name="bytes">图片的字节流</param>
        /// <returns>Image图片</returns>
        public Image GetImageData(byte[] bytes)
        {
            // Null bytes give null, which both map branches report with a message before
            // returning.
            if (bytes == null) return null;
            // 把字节流转换到内存流
            MemoryStream ms = new MemoryStream(bytes);
            // The stream is not disposed here; GDI+ images created from a stream need that stream
            // to stay open for the image's lifetime.
            Image img = Image.FromStream(ms);
            return img;
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_View1_Click(object sender, EventArgs e)
        {
            // Both preview buttons use this handler, and the preview form receives the same
            // PrintDoc, so it renders through PrintDocMap_PrintPage.
            using (FrmPrint Frm = new FrmPrint())
            {
                try
                {
                    // The row index is reset so the preview starts at the first device, as
                    // printing does.
                    this.Rowindex = 0;
                    Frm.ShowDialog(this.PrintDoc);
                }
                catch (Exception ex)
                {
                    // Any exception while the preview is shown is reported in a message box
                    // instead of closing the wizard.
                    MessageBox.Show(ex.Message, Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
        /// <summary>
        /// 点击选择项目事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lst_PrintItem_Click(object sender, EventArgs e)
        {
            // Clicks that select no row do nothing; otherwise the row's width is loaded into
            // numericUpDown1 for editing.
            if (this.lst_PrintItem.SelectedItems.Count <= 0) return;
            // Setting Value raises ValueChanged, which writes the same value straight back into
            // the selected row.
            numericUpDown1.Value = decimal.Parse(this.lst_PrintItem.SelectedItems[0].SubItems[1].Text);
        }

        /// <summary>
        /// 更改列宽事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // With no row selected a width change is not stored anywhere.
            if (this.lst_PrintItem.SelectedItems.Count <= 0) return;
            // The new width is stored as text in the second column, where the print handler parses
            // it with Convert.ToInt32.
            this.lst_PrintItem.SelectedItems[0].SubItems[1].Text = numericUpDown1.Value.ToString();
        }
    }
}
