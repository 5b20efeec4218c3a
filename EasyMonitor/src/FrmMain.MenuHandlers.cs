/*
 * Handles the main window's menu, toolbar and mouse events, and keeps the device map panel, the
 * owner-drawn device list and the chart in step with the shared configuration in Program.Param.
 * Most menu actions open a modal dialog and then call InitControls to rebuild the device controls,
 * or RefreshControls to redraw them. The list view reads and writes shared fields: m_StartPoint
 * (first visible row), m_DevList (row items), m_LineIndex (row shown in the chart) and the last
 * mouse coordinates. A row index is taken from the Y coordinate in 35-pixel rows, one row less for
 * the header. MouseDown must run before MouseMove drags, because MouseDown sets m_MouseDown and
 * computes m_TitleWidth.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.Reflection;
using System.Diagnostics;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Management;
using Microsoft.Win32;
using System.Security.AccessControl;
using Module;
using Tools;
using HttpUtils;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Opens the alarm configuration dialog, first requiring the checkout dialog to return OK
        /// when Program.Param.SettingCheckout is set.
        /// </summary>
        private void menu_sub_SendAlarm_Click(object sender, EventArgs e)
        {
            if (Program.Param.SettingCheckout)
            {
                // Cancelling or closing the checkout dialog ends the handler without opening the
                // alarm configuration.
                using (FrmCheckout frmChecout = new FrmCheckout())
                {
                    if (frmChecout.ShowDialog() != DialogResult.OK)
                        return;
                }
            }
            using (FrmAlarmConfig dlg = new FrmAlarmConfig())
            {
                // The two update events are wired only around the modal ShowDialog call and
                // unwired right after it, so the form's handlers stay attached only while the
                // dialog is shown.
                dlg.SynDevTelUpdate += SynAlarm_SynTelUpdate;
                dlg.SynDevEmailUpdate += SynAlarm_SynDevEmailUpdate;
                dlg.ShowDialog();
                dlg.SynDevTelUpdate -= SynAlarm_SynTelUpdate;
                dlg.SynDevEmailUpdate -= SynAlarm_SynDevEmailUpdate;
            }
        }

        /// <summary>
        /// Opens the device synchronisation dialog behind the same checkout gate as the alarm
        /// dialog.
        /// </summary>
        private void menu_sub_DevSyn_Click(object sender, EventArgs e)
        {
            if (Program.Param.SettingCheckout)
            {
                using (FrmCheckout frmChecout = new FrmCheckout())
                {
                    if (frmChecout.ShowDialog() != DialogResult.OK)
                        return;
                }
            }
            using (FrmSynDev dlg = new FrmSynDev())
            {
                dlg.SynDevUpdate += SynDev_SynDevUpdate;
                dlg.ShowDialog();
                // UpdateType 1 means the dialog asked for a rebuild; it is set back to 0 before
                // InitControls rebuilds the device controls.
                if (dlg.UpdateType == 1)
                {
                    dlg.UpdateType = 0;
                    InitControls();
                }
                // MyControl.Important is cleared whether or not anything was synchronised.
                MyControl.Important = false;
                dlg.SynDevUpdate -= SynDev_SynDevUpdate;
            }
        }

        /// <summary>
        /// Enables the batch property command only when MyControl.SelectedItem holds more than one
        /// item; with one or none it stays disabled.
        /// </summary>
        private void menu_Panel_Opened(object sender, EventArgs e)
        {
            if (MyControl.SelectedItem.Count > 1)
            {
                menu_DevProperty.Enabled = true;
            }
            else
            {
                menu_DevProperty.Enabled = false;
            }
        }

        /// <summary>
        /// Edits properties on the main selected device, then copies the accepted values to every
        /// selected device control on the map panel.
        /// </summary>
        private void menu_DevProperty_Click(object sender, EventArgs e)
        {
            try
            {
                using (DevProperty dlg = new DevProperty())
                {
                    // The dialog starts from the module keyed by MyControl.SelectMainName, which
                    // serves as the template for the whole selection.
                    ModuleInfo m = Program.Param.Controls[MyControl.SelectMainName];
                    if (dlg.ShowDevProperty(m) == DialogResult.OK)
                    {
                        // Takes the edited copy back from the dialog; only the properties assigned
                        // below are copied, so fields such as DevName, DevLocation and Key keep
                        // each device's own value.
                        m = dlg.GetModuleInfo;
                        foreach (Control c in panel_Main.Controls)
                        {
                            Type t = c.GetType();
                            if (t == typeof(MyControl))
                            {
                                MyControl mc = (MyControl)c;
                                // Unselected controls are left untouched; a selected control takes
                                // each listed property from the template.
                                if (mc.Selected)
                                {
                                    mc.ModuleInfo.SmsAlarm = m.SmsAlarm;
                                    mc.ModuleInfo.EmailAlarm = m.EmailAlarm;
                                    mc.ModuleInfo.AlarmFlash = m.AlarmFlash;
                                    mc.ModuleInfo.AlarmFrq = m.AlarmFrq;
                                    mc.ModuleInfo.BackColor = m.BackColor;
                                    mc.ModuleInfo.BorderColor = m.BorderColor;
                                    mc.ModuleInfo.BorderWidth = m.BorderWidth;
                                    mc.ModuleInfo.BuzzerEn = m.BuzzerEn;
                                    mc.ModuleInfo.DelayOutput = m.DelayOutput;
                                    mc.ModuleInfo.Graphics_Mode = m.Graphics_Mode;
                                    mc.ModuleInfo.Enable = m.Enable;
                                    mc.ModuleInfo.EnableAlarm = m.EnableAlarm;
                                    mc.ModuleInfo.AlarmDelay = m.AlarmDelay;
                                    mc.ModuleInfo.Font = m.Font;
                                    mc.ModuleInfo.FontSize = m.FontSize;
                                    mc.ModuleInfo.Graphics = m.Graphics;
                                    mc.ModuleInfo.Height = m.Height;
                                    mc.ModuleInfo.Width = m.Width;
                                    mc.ModuleInfo.HumiAdjust = m.HumiAdjust;
                                    mc.ModuleInfo.HumiAvgValue = m.HumiAvgValue;
                                    mc.ModuleInfo.HumiButAlarmValue = m.HumiButAlarmValue;
                                    mc.ModuleInfo.HumiButEn = m.HumiButEn;
                                    mc.ModuleInfo.HumiFillColor = m.HumiFillColor;
                                    mc.ModuleInfo.HumiTopAlarmValue = m.HumiTopAlarmValue;
                                    mc.ModuleInfo.HumiTopEn = m.HumiTopEn;
                                    mc.ModuleInfo.MaxAlarm = m.MaxAlarm;
                                    mc.ModuleInfo.MaxAlarmColor = m.MaxAlarmColor;
                                    mc.ModuleInfo.MaxValue = m.MaxValue;
                                    mc.ModuleInfo.MinAlarm = m.MinAlarm;
                                    mc.ModuleInfo.MinAlarmColor = m.MinAlarmColor;
                                    mc.ModuleInfo.MinValue = m.MinValue;
                                    mc.ModuleInfo.NormalColor = m.NormalColor;
                                    mc.ModuleInfo.ResetTime = m.ResetTime;
                                    mc.ModuleInfo.SaveAlarm = m.SaveAlarm;
                                    mc.ModuleInfo.SaveData = m.SaveData;
                                    mc.ModuleInfo.ShowBorder = m.ShowBorder;
                                    mc.ModuleInfo.ShowValue = m.ShowValue;
                                    mc.ModuleInfo.StartRegisterAddr = m.StartRegisterAddr;
                                    mc.ModuleInfo.TempAdjust = m.TempAdjust;
                                    mc.ModuleInfo.TempAvgValue = m.TempAvgValue;
                                    mc.ModuleInfo.TempButAlarmValue = m.TempButAlarmValue;
                                    mc.ModuleInfo.TempButEn = m.TempButEn;
                                    mc.ModuleInfo.TempFillColor = m.TempFillColor;
                                    mc.ModuleInfo.TempMaxValue = m.TempMaxValue;
                                    mc.ModuleInfo.TempMinValue = m.TempMinValue;
                                    mc.ModuleInfo.TempTopAlarmValue = m.TempTopAlarmValue;
                                    mc.ModuleInfo.TempTopEn = m.TempTopEn;
                                    mc.ModuleInfo.AlarmMode = m.AlarmMode;
                                    mc.ModuleInfo.Graphics_Mode = m.Graphics_Mode;
                                    mc.ModuleInfo.TempUnit = m.TempUnit;
                                    mc.ModuleInfo.AxisColor = m.AxisColor;

                                    mc.ModuleInfo.NameBackColor = m.NameBackColor;

                                    mc.ModuleInfo.SendAlarmCount = m.SendAlarmCount;

                                    mc.ModuleInfo.NormalSaveFrq = m.NormalSaveFrq;
                                    mc.ModuleInfo.AlarmMode = m.AlarmMode;
                                    mc.ModuleInfo.SoftAdjust = m.SoftAdjust;

                                    mc.ModuleInfo.NormalSaveFrq = m.NormalSaveFrq;
                                    mc.ModuleInfo.AlarmSaveFrq = m.AlarmSaveFrq;
                                    mc.ModuleInfo.SaveMode = m.SaveMode;

                                    mc.ModuleInfo.DevCommMode = m.DevCommMode;
                                }
                            }
                        }
                        // Redraws once after every selected control has been updated, not once per
                        // control.
                        RefreshControls();
                    }
                }
            }
            catch (Exception EX)
            {
                // Errors are not shown to the user; they are passed to Program.ErrorDlg with the
                // method name, time, message, source and stack trace.
                ErrorInfo EI = new ErrorInfo();
                EI.SubName = "menu_DevProperty_Click";
                EI.ErrDateTime = DateTime.Now;
                EI.Point = EX.Message;
                EI.Contex = EX.Source + "\n\r";
                EI.Contex += EX.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(EI);
            }
        }

        /// <summary>
        /// Inverts the selection of every MyControl on the map panel; other child controls are
        /// skipped by the exact type test.
        /// </summary>
        private void menu_XorSel_Click(object sender, EventArgs e)
        {
            foreach (Control c in panel_Main.Controls)
            {
                Type t = c.GetType();
                if (t == typeof(MyControl))
                {
                    MyControl mc = (MyControl)c;
                    mc.Selected = !mc.Selected;
                }
            }
            RefreshControls();
        }

        /// <summary>
        /// Clears the selection of every MyControl on the map panel and redraws.
        /// </summary>
        private void menu_NotSel_Click(object sender, EventArgs e)
        {
            foreach (Control c in panel_Main.Controls)
            {
                Type t = c.GetType();
                if (t == typeof(MyControl))
                {
                    MyControl mc = (MyControl)c;
                    mc.Selected = false;
                }
            }
            RefreshControls();
        }

        /// <summary>
        /// Selecting a row in the summary list focuses the device named for that row: row 0 is
        /// m_MaxTempName, row 1 m_MinTempName, row 3 m_MaxHumiName, row 4 m_MinHumiName; row 2 and
        /// any other row do nothing.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            switch (e.ItemIndex)
            {
                case 0:
                    // FocusName is set before RefreshControls so the redraw already sees the new
                    // focus, then SetControlsPoint gets the same name and FlashCNT is set to twice
                    // FlashTime.
                    MyControl.FocusName = m_MaxTempName;
                    RefreshControls();
                    SetControlsPoint(m_MaxTempName);
                    FlashCNT = FlashTime * 2;
                    break;
                case 1:
                    MyControl.FocusName = m_MinTempName;
                    RefreshControls();
                    SetControlsPoint(m_MinTempName);
                    FlashCNT = FlashTime * 2;
                    break;
                case 3:
                    MyControl.FocusName = m_MaxHumiName;
                    RefreshControls();
                    SetControlsPoint(m_MaxHumiName);
                    FlashCNT = FlashTime * 2;
                    break;
                case 4:
                    MyControl.FocusName = m_MinHumiName;
                    RefreshControls();
                    SetControlsPoint(m_MinHumiName);
                    FlashCNT = FlashTime * 2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A double-click on the event list removes all its items.
        /// </summary>
        private void listEvents_DoubleClick(object sender, EventArgs e)
        {
            listEvents.Items.Clear();
        }

        /// <summary>
        /// Shows the GPS dialog for the device whose key the right-click handler stored in
        /// menu_gps_map.Tag; the Tag is null for devices without a position, and then nothing
        /// opens.
        /// </summary>
        private void menu_gps_map_Click(object sender, EventArgs e)
        {
            if (menu_gps_map.Tag != null)
            {
                using (FrmGps dlg = new FrmGps())
                {
                    // Position, both temperature and humidity pairs and the last position time are
                    // read from the module in Program.Param.Controls.
                    ModuleInfo mode = Program.Param.Controls[menu_gps_map.Tag.ToString()];
                    dlg.ShowDialog(mode.Longitude, mode.Latitude, mode.TempValue, mode.HumiValue, mode.TempValueB, mode.HumiValueB, mode.LastOrientationTime, menu_gps_map.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the device editor and always rebuilds the device controls afterwards, whatever the
        /// dialog result.
        /// </summary>
        private void menu_dev_edit_Click(object sender, EventArgs e)
        {
            using (FrmDevEdit dlg = new FrmDevEdit())
            {
                dlg.ShowDialog();
                InitControls();
            }
        }

        private void menu_usb_download_Click(object sender, EventArgs e)
        {
            using (FrmUSBDownload dlg = new FrmUSBDownload())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the track history for the device key stored in menu_TravelingTrack.Tag by the
        /// right-click handler.
        /// </summary>
        private void menu_TravelingTrack_Click(object sender, EventArgs e)
        {
            if (menu_TravelingTrack.Tag != null)
            {
                using (FrmTravelingTrack dlg = new FrmTravelingTrack())
                {
                    // The device type is chosen by comparing the menu text with the localized text
                    // that Pic_Bitmap_MouseDown sets for LaxiboxV3 devices; any other text selects
                    // DC_02.
                    if (menu_TravelingTrack.Text == Lauguage.Lan.GetEn("保温箱历史轨迹"))
                    {
                        dlg.ShowHistroyData(menu_TravelingTrack.Tag.ToString(), DeviceModel.DeviceType.LaxiboxV3);
                    }
                    else
                    {
                        dlg.ShowHistroyData(menu_TravelingTrack.Tag.ToString(), DeviceModel.DeviceType.DC_02);
                    }
                }
            }
        }

        /// <summary>
        /// Starts UpdateSystem.exe from the application's startup folder; if the start throws, an
        /// error message box is shown.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "\\UpdateSystem.exe");
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Lauguage.Lan.GetEn("软件出现错误请重新安装!"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tool_zw_Click(object sender, EventArgs e)
        {
            using (FrmAutoDownload dlg = new FrmAutoDownload())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Writes download progress, total first and then the count done, to the console.
        /// </summary>
        void host_DownloadProgress(ulong val, ulong total)
        {
            Console.WriteLine(Lauguage.Lan.GetEn("总数量：{0} 已下载：{1}"), total, val);
        }

        /// <summary>
        /// On completion prints the result code and message, then calls host.Delete and prints
        /// whether the delete succeeded.
        /// </summary>
        void host_Complete(int flag, string msg)
        {
            Console.WriteLine(Lauguage.Lan.GetEn("输出代码:{0} 输出信息:{1}"), flag, msg);
            bool isdelete = host.Delete();
            Console.WriteLine(Lauguage.Lan.GetEn("自动删除数据:{0}"), isdelete);
        }

        /// <summary>
        /// Toggles the lower status area; the arrow glyph on the button doubles as the state flag.
        /// </summary>
        private void labStatusBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (labStatusBtn.Text == "︾")
                {
                    labStatusBtn.Text = "︽";
                    // Setting SplitterDistance to the full height pushes the splitter to the
                    // bottom, leaving the second panel with no height.
                    splitContainer3.SplitterDistance = splitContainer3.Height;
                }
                else
                {
                    labStatusBtn.Text = "︾";
                    // Expanding gives the second panel 259 pixels: for a height of 800 the
                    // splitter goes to 541.
                    splitContainer3.SplitterDistance = splitContainer3.Height - (259);
                }

            }
            catch { }
        }

        /// <summary>
        /// Toggles the map area the same way as labStatusBtn_Click, with a 200-pixel panel when
        /// expanded.
        /// </summary>
        private void labMapBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (labMapBtn.Text == "︾")
                {
                    labMapBtn.Text = "︽";
                    splitContainer2.SplitterDistance = splitContainer2.Height;
                }
                else
                {
                    labMapBtn.Text = "︾";
                    splitContainer2.SplitterDistance = splitContainer2.Height - (200);
                }
            }
            catch { }
        }

        /// <summary>
        /// For a selected tree node whose NodeTag has Module 2, sets both its normal and selected
        /// images to index 13.
        /// </summary>
        private void menu_ResetalarmFlag_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                object tg;
                tg = treeView1.SelectedNode.Tag;
                if (tg.GetType() == typeof(NodeTag))
                {
                    if (((NodeTag)tg).Module == 2)
                    {
                        treeView1.SelectedNode.ImageIndex = 13;
                        treeView1.SelectedNode.SelectedImageIndex = 13;
                    }
                }
            }
        }

        private void menu_UploadData_Click(object sender, EventArgs e)
        {
            using (FrmUplaodData dlg = new FrmUplaodData())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {

                }
            }
        }

        /// <summary>
        /// Pages the list up by m_PageCount rows, stopping at row 0: with a start of 25 and a page
        /// of 10 the start becomes 15, and a start of 8 becomes 0.
        /// </summary>
        private void btn_Up_Click(object sender, EventArgs e)
        {
            if (m_StartPoint > m_PageCount)
            {
                m_StartPoint -= m_PageCount;
            }
            else
            {
                m_StartPoint = 0;
            }
            Pic_Bitmap.Refresh();
        }

        /// <summary>
        /// Switches to the map view and keeps the toolbar and menu check marks in sync; DisPlayMode
        /// false means map mode.
        /// </summary>
        private void menu_ViewMap_Click(object sender, EventArgs e)
        {
            tool_ListViewMode.Checked = false;
            tool_MapViewMode.Checked = true;
            menu_ViewMap.Checked = true;
            menu_ViewList.Checked = false;
            this.panel_Main.Visible = true;
            SP_List.Visible = false;
            Program.Param.DisPlayMode = false;
            // MyControl.Modified is set so the next drawing pass sees the mode change.
            MyControl.Modified = true;
            // The wheel handler is detached because wheel scrolling applies only to the list view.
            Pic_Bitmap.MouseWheel -= Pic_Bitmap_MouseWheel;
        }

        /// <summary>
        /// Switches to the list view, filling the window with SP_List; DisPlayMode true means list
        /// mode and the wheel handler is attached for scrolling.
        /// </summary>
        private void menu_ViewList_Click(object sender, EventArgs e)
        {
            tool_ListViewMode.Checked = true;
            tool_MapViewMode.Checked = false;
            menu_ViewList.Checked = true;
            menu_ViewMap.Checked = false;
            this.panel_Main.Visible = false;
            SP_List.Visible = true;
            SP_List.Dock = DockStyle.Fill;
            Program.Param.DisPlayMode = true;
            MyControl.Modified = true;
            Pic_Bitmap.MouseWheel += Pic_Bitmap_MouseWheel;
            this.lab_AlarmContex.Visible = false;
        }

        /// <summary>
        /// Scrolls the list by one row per wheel notch, whatever the size of Delta.
        /// </summary>
        private void Pic_Bitmap_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                // Scrolling down is allowed only while more than a page of rows lies below the
                // start: with 30 devices and a page of 10 the start can reach 20 but not 21.
                if (m_DevCount - m_StartPoint > m_PageCount)
                {
                    m_StartPoint += 1;
                }
            }
            else
            {
                if (m_StartPoint > 0)
                {
                    m_StartPoint -= 1;
                }
            }
            Pic_Bitmap.Refresh();
        }

        /// <summary>
        /// Records that the mouse is over the list bitmap and moves focus to SP_List.
        /// </summary>
        private void Pic_Bitmap_MouseEnter(object sender, EventArgs e)
        {
            m_MouseEnter = true;
            SP_List.Focus();
        }

        private void Pic_Bitmap_MouseLeave(object sender, EventArgs e)
        {
            m_MouseEnter = false;
        }

        /// <summary>
        /// Stores the mouse position used by the click handlers, shows the page buttons near the
        /// right edge, and drags the list sideways while the left button is held.
        /// </summary>
        private void Pic_Bitmap_MouseMove(object sender, MouseEventArgs e)
        {
            int i;
            m_MousePointY = e.Y;
            m_MousePointX = e.X;

            // The page buttons appear only within 50 pixels of the right edge and more than 50
            // pixels above or below the vertical centre; in the middle band they are hidden.
            if (m_MousePointX > Pic_Bitmap.Width - 50)
            {
                if (m_MousePointY < (Pic_Bitmap.Height / 2) - 50)
                {
                    btn_Up.Top = 40;
                    btn_Up.Left = Pic_Bitmap.Width - 40;
                    btn_Down.Top = btn_Up.Top + 40;
                    btn_Down.Left = btn_Up.Left;
                    btn_Up.Visible = true;
                    btn_Down.Visible = true;
                }
                else if (m_MousePointY > ((Pic_Bitmap.Height / 2) + 50))
                {
                    btn_Up.Top = Pic_Bitmap.Height - 80;
                    btn_Up.Left = Pic_Bitmap.Width - 40;
                    btn_Down.Top = btn_Up.Top + 40;
                    btn_Down.Left = btn_Up.Left;
                    btn_Up.Visible = true;
                    btn_Down.Visible = true;
                }
                else
                {
                    btn_Up.Visible = false;
                    btn_Down.Visible = false;
                }
            }
            else
            {
                btn_Up.Visible = false;
                btn_Down.Visible = false;
            }

            // When the bitmap is wider than the total column width (m_TitleWidth, from MouseDown)
            // no horizontal scrolling is needed and the offset is reset to 0.
            if (Pic_Bitmap.Width > m_TitleWidth)
            {
                m_BaseDrawList_Left = 0;
            }
            else if(m_MouseDown)
            {
                // m_BaseDrawList_Left is 0 or negative; it is the pixel shift of the columns to
                // the left.
                if (!(m_BaseDrawList_Left > 0))
                {
                    // i is the drag distance since the last applied move; negative means the mouse
                    // moved right.
                    i = m_MousePointLastX - m_MousePointX;
                    if (i < 0)
                    {
                        // Dragging right moves the columns right by subtracting i, clamped at 0 so
                        // the first column never leaves the left edge.
                        m_BaseDrawList_Left -= i;
                        m_MousePointLastX = m_MousePointX;
                        if (m_BaseDrawList_Left >= 0) m_BaseDrawList_Left = 0;

                    }
                    else
                    {
                        // Dragging left is allowed only while the column block's right edge is at
                        // or past the bitmap's right edge: with columns 1200 wide, a bitmap 1000
                        // wide and an offset of -150, 1050 >= 1000 so a 30-pixel drag gives -180.
                        if (m_TitleWidth + m_BaseDrawList_Left >= Pic_Bitmap.Width)
                        {
                            m_BaseDrawList_Left -= i;
                            m_MousePointLastX = m_MousePointX;
                            if (m_BaseDrawList_Left >= 0) m_BaseDrawList_Left = 0;

                        }
                        else
                        {
                            // The last X is not updated when the move is refused, so the next move
                            // measures from the last applied position.
                            return;
                        }
                    }
                    Pic_Bitmap.Refresh();
                }
            }
        }

        /// <summary>
        /// Double-clicking a row either opens the device's properties or loads its history into the
        /// chart, depending on which column was clicked.
        /// </summary>
        private void Pic_Bitmap_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Dividing by 35, multiplying and dividing again equals integer division by 35;
                // for Y = 80 and a start of 10 the row is 10 + 2 - 1 = 11, and the header band (Y
                // below 35) with start 0 gives -1, which the range checks reject.
                int idx = m_StartPoint + (m_MousePointY / 35 * 35 / 35);
                idx--;
                // Clicks right of the Name column open the device properties, and only for a user
                // with the EditDev permission.
                if (m_MousePointX > Program.Param.FieldSetting.Name.Width)
                {
                    if (Program.UserInfo.EditDev)
                    {
                        if ((idx < m_DevList.Count) && (idx >= 0))
                        {
                            m_DevList[idx].ShowProperty();
                            MyControl.Modified = true;
                        }
                    }
                }
                else
                {
                    if ((idx < m_DevList.Count) && (idx >= 0))
                    {
                        // The same row as the last chart load only refreshes the title and bitmap,
                        // keeping the chart's existing data.
                        if (idx == m_LineIndex)
                        {
                            chart1.Title = Lauguage.Lan.GetEn("设备名称:") + m_DevList[idx].ModuleInfo.DevName + Lauguage.Lan.GetEn("  设备位置:") + m_DevList[idx].ModuleInfo.DevLocation;
                            chart1.UpdateBmp();
                            m_LineIndex = idx;
                        }
                        else
                        {
                            chart1.Clear();
                            chart1.Title = Lauguage.Lan.GetEn("设备名称:") + m_DevList[idx].ModuleInfo.DevName + Lauguage.Lan.GetEn("  设备位置:") + m_DevList[idx].ModuleInfo.DevLocation;
                            // Each point is dequeued and enqueued again, Count times, so after the
                            // loop the device's queue holds the same points in the same order.
                            Queue<CurvePoint> points = m_DevList[idx].ChartPoint;
                            int count = points.Count;
                            if (points.Count > 0)
                            {
                                for (int i = 0; i < count; i++)
                                {
                                    CurvePoint p = points.Dequeue();
                                    chart1.AddValue(0, p.TempValue);
                                    chart1.AddValue(1, p.HumiValue);
                                    chart1.PushTime(p.Time);
                                    points.Enqueue(p);
                                }
                            }
                            m_LineIndex = idx;
                            chart1.UpdateBmp();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the download dialog; its StartSaveEvent can start a background save of the
        /// downloaded data.
        /// </summary>
        private void menu_DownLoad_Click(object sender, EventArgs e)
        {
            using (FrmDownLoad dlg = new FrmDownLoad())
            {
                dlg.StartSaveEvent += download_StartSaveEvent;
                dlg.ShowDialog();
            }
            MyControl.Important = false;
        }

        /// <summary>
        /// Queues SaveDownloadDataThread on the thread pool only when m_SaveDataStatus is false, so
        /// no second save is queued while it is true.
        /// </summary>
        private void download_StartSaveEvent()
        {
            if (!m_SaveDataStatus)
            {
                ThreadPool.QueueUserWorkItem(SaveDownloadDataThread);
            }
        }

        /// <summary>
        /// A left click selects one list row exclusively: every other row is deselected and the
        /// clicked row's selection is toggled.
        /// </summary>
        private void Pic_Bitmap_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Same row calculation as the double-click handler; an index outside m_DevList
                // leaves every row deselected.
                int idx = m_StartPoint + (m_MousePointY / 35 * 35 / 35);
                idx--;
                for (int i = 0; i < m_DevList.Count; i++)
                {
                    if (i != idx)
                    {
                        m_DevList[i].ListSelected = false;
                    }
                }
                if ((idx < m_DevList.Count) && (idx >= 0))
                {
                    m_DevList[idx].ListSelected = !m_DevList[idx].ListSelected;
                }
            }
        }

        private void Pic_Bitmap_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A left press starts a horizontal drag; a right press sets up the GPS and track context
        /// menu items for the row under the mouse.
        /// </summary>
        private void Pic_Bitmap_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_MouseDown = true;
                m_MousePointLastX = e.X;
                m_MousePointLastY = e.Y;

                // m_TitleWidth is rebuilt on each press as the sum of the widths of the visible
                // columns, so column changes take effect at the next drag.
                m_TitleWidth = 0;
                // A missing field layout is replaced by a new default Field before its columns are
                // read.
                if (Program.Param.FieldSetting == null) Program.Param.FieldSetting = new Field();
                if (Program.Param.FieldSetting.Address.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.Address.Width;
                }
                if (Program.Param.FieldSetting.AlarmCount.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.AlarmCount.Width;
                }
                if (Program.Param.FieldSetting.HumiAvgValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.HumiAvgValue.Width;
                }
                if (Program.Param.FieldSetting.HumiMaxValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.HumiMaxValue.Width;
                }
                if (Program.Param.FieldSetting.HumiMinValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.HumiMinValue.Width;
                }
                if (Program.Param.FieldSetting.HumiRange.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.HumiRange.Width;
                }
                if (Program.Param.FieldSetting.HumiValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.HumiValue.Width;
                }
                if (Program.Param.FieldSetting.Location.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.Location.Width;
                }
                if (Program.Param.FieldSetting.Name.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.Name.Width;
                }
                if (Program.Param.FieldSetting.Status.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.Status.Width;
                }
                if (Program.Param.FieldSetting.TempAvgValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.TempAvgValue.Width;
                }
                if (Program.Param.FieldSetting.TempMaxValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.TempMaxValue.Width;
                }
                if (Program.Param.FieldSetting.TempMinValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.TempMinValue.Width;
                }
                if (Program.Param.FieldSetting.TempRange.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.TempRange.Width;
                }
                if (Program.Param.FieldSetting.TempValue.Visible)
                {
                    m_TitleWidth += Program.Param.FieldSetting.TempValue.Width;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // For a right click the row is taken from the event's Y rather than the stored
                // mouse position.
                int idx = m_StartPoint + (e.Y / 35 * 35 / 35);
                idx--;
                if ((idx < m_DevList.Count) && (idx >= 0))
                {
                    // DC_02 and LaxiboxV3 devices get location and track menus with texts for
                    // their type and their module key in both Tags; that key is what the GPS and
                    // track handlers look up.
                    if (m_DevList[idx].ModuleInfo.DevType == DeviceModel.DeviceType.DC_02)
                    {
                        menu_gps_map.Enabled = true;
                        menu_gps_map.Text = Lauguage.Lan.GetEn("车载记录仪位置");
                        menu_TravelingTrack.Text = Lauguage.Lan.GetEn("车载历史轨迹");
                        menu_TravelingTrack.Enabled = true;
                        menu_gps_map.Tag = m_DevList[idx].ModuleInfo.Key;
                        menu_TravelingTrack.Tag = m_DevList[idx].ModuleInfo.Key;

                    }
                    else if (m_DevList[idx].ModuleInfo.DevType == DeviceModel.DeviceType.LaxiboxV3)
                    {
                        menu_gps_map.Enabled = true;
                        menu_gps_map.Text = Lauguage.Lan.GetEn("保温箱位置");
                        menu_TravelingTrack.Text = Lauguage.Lan.GetEn("保温箱历史轨迹");
                        menu_TravelingTrack.Enabled = true;
                        menu_gps_map.Tag = m_DevList[idx].ModuleInfo.Key;
                        menu_TravelingTrack.Tag = m_DevList[idx].ModuleInfo.Key;
                    }
                    else
                    {
                        // Other device types disable both items and clear their Tags; a click
                        // outside any row leaves both items as they were.
                        menu_gps_map.Enabled = false;
                        menu_TravelingTrack.Enabled = false;
                        menu_gps_map.Tag = null;
                        menu_TravelingTrack.Tag = null;
                    }
                }
            }
        }

        /// <summary>
        /// Releasing any button ends the horizontal drag.
        /// </summary>
        private void Pic_Bitmap_MouseUp(object sender, MouseEventArgs e)
        {
            m_MouseDown = false;
        }

        /// <summary>
        /// Asks for confirmation, then calls Reset on every device control on the map panel and
        /// writes an entry to the system log.
        /// </summary>
        private void tools_ReSet_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lauguage.Lan.GetEn("真的要清除最大值最小值与报警次数吗?"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            foreach (Control c in panel_Main.Controls)
            {
                Type t = c.GetType();
                if (t == typeof(MyControl))
                {
                    MyControl mc = (MyControl)c;
                    mc.Reset();
                }
            }
            this.InsertSysLog(Lauguage.Lan.GetEn("清除最大值最小值与报警次数"));
        }

        /// <summary>
        /// Imports devices from a .cfg file into Program.Param.Controls, skipping any whose key
        /// already exists.
        /// </summary>
        private void menu_ImportDev_Click(object sender, EventArgs e)
        {
            int r = 0;
            try
            {
                // Import is refused while the system is running.
                if (MyControl.RunStatus)
                {
                    System.Windows.Forms.MessageBox.Show(Lauguage.Lan.GetEn("系统正在运行不能打开配置文件，请先停止运行！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = Lauguage.Lan.GetEn("配置文件|*.cfg");
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        Config p = GetConfig(dlg.FileName);
                        if (p != null)
                        {
                            if (p.Controls != null)
                            {
                                for (int i = 0; i < p.Controls.Count; i++)
                                {
                                    // Only new keys are added: if the file holds 5 devices and 2
                                    // keys already exist, 3 are added and r is 3.
                                    if (!(Program.Param.Controls.ContainsKey(p.Controls.Values[i].Key)))
                                    {
                                        ModuleInfo mi = p.Controls.Values[i];
                                        // ClassName is cleared on each imported module before it
                                        // is added.
                                        mi.ClassName = string.Empty;
                                        Program.Param.Controls.Add(p.Controls.Values[i].Key, p.Controls.Values[i]);
                                        r++;
                                    }
                                }
                                // After adding, the controls are rebuilt and the configuration is
                                // saved to Program.DefaultPath; a file whose Controls is null
                                // produces no message at all.
                                InitControls();
                                SaveFile(Program.DefaultPath);
                                System.Windows.Forms.MessageBox.Show(Lauguage.Lan.GetEn("导入已完成，导入数量：") + r.ToString() + Lauguage.Lan.GetEn(" 注：重复ID号设备不会导入！"), Lauguage.Lan.GetEn(Lauguage.Lan.GetEn("导入")), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(Lauguage.Lan.GetEn("导入失败,配置文件错误"), Lauguage.Lan.GetEn("导入"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch
            {
                // On an exception the message shows r, the devices added before the failure; those
                // stay in Program.Param.Controls.
                System.Windows.Forms.MessageBox.Show(Lauguage.Lan.GetEn("导入失败，导入数量：") + r.ToString(), Lauguage.Lan.GetEn("导入"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On a successful login, records the start time, maximizes the window, attaches the shared
        /// column sorter to both lists, applies permissions and hides the login button.
        /// </summary>
        private void tool_Login_Click(object sender, EventArgs e)
        {
            using (FrmLogin dlg = new FrmLogin())
            {
                if (dlg.ShowDialog(true) == DialogResult.OK)
                {
                    this.m_SysStartTime = System.DateTime.Now;
                    WindowState = FormWindowState.Maximized;
                    listAlarm.ListViewItemSorter = lvwColumnSorter;
                    listEvents.ListViewItemSorter = lvwColumnSorter;
                    // The map panel is moved back to the left or top edge only when it is larger
                    // than the area that holds it in that direction.
                    if (this.panel_Main.Width > this.splitContainer1.Panel1.Width)
                    {
                        this.panel_Main.Left = 0;
                    }
                    if (this.panel_Main.Height > this.splitContainer1.Panel1.Height)
                    {
                        this.panel_Main.Top = 0;
                    }
                    MyControl.Modified = false;
                    InitAuthority();
                    tool_Login.Visible = false;

                    InsertSysLog(Lauguage.Lan.GetEn("系统登录"));
                }
            }
        }

        /// <summary>
        /// Clears the TimeOut flag on the module of every device control on the map panel.
        /// </summary>
        private void menu_refresh_Click(object sender, EventArgs e)
        {
            foreach (Control c in panel_Main.Controls)
            {
                System.Type t = c.GetType();
                if (t == typeof(MyControl))
                {
                    MyControl mc = (MyControl)c;
                    mc.ModuleInfo.TimeOut = false;
                }
            }
        }

        private void menu_Syslog_Click(object sender, EventArgs e)
        {
            using (FrmSyslog dlg = new FrmSyslog())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Checks every alarm row.
        /// </summary>
        private void btn_All_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listAlarm.Items.Count; i++)
            {
                listAlarm.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Inverts the check mark on every alarm row.
        /// </summary>
        private void btn_Not_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listAlarm.Items.Count; i++)
            {
                listAlarm.Items[i].Checked = !listAlarm.Items[i].Checked;
            }
        }

        /// <summary>
        /// Unchecks every alarm row.
        /// </summary>
        private void btn_No_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listAlarm.Items.Count; i++)
            {
                listAlarm.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Records a handling method for each checked alarm in the database and removes from the
        /// list each alarm the database call accepts.
        /// </summary>
        private void btn_Handle_Click(object sender, EventArgs e)
        {
            if (listAlarm.CheckedItems.Count > 0)
            {
                using (FrmAlarmHandle dlg = new FrmAlarmHandle())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        DataCentre.BLLAlarmData BLLAD = new DataCentre.BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                        // The loop runs backwards because Remove takes the item out of
                        // CheckedItems; with 3 checked items, removing index 2 leaves indexes 0
                        // and 1 valid.
                        int icount = listAlarm.CheckedItems.Count - 1;
                        for (int i = icount; i >= 0; i--)
                        {
                            // Sub-items 1 to 3 are passed as the alarm key, a float value and a
                            // date; rows that fail AlarmHandle stay in the list and remain
                            // checked.
                            if (BLLAD.AlarmHandle(listAlarm.CheckedItems[i].SubItems[1].Text, System.Convert.ToSingle(listAlarm.CheckedItems[i].SubItems[2].Text), System.Convert.ToDateTime(listAlarm.CheckedItems[i].SubItems[3].Text), Program.UserInfo.UserName, dlg.Method))
                            {
                                listAlarm.CheckedItems[i].Remove();
                            }
                        }
                    }
                }
            }
        }

        private void menu_Compare_Click(object sender, EventArgs e)
        {
            using (FrmCompare dlg = new FrmCompare())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Toggles the chart menu check mark and collapses the chart panel when it is unchecked.
        /// </summary>
        private void menu_chart_Click(object sender, EventArgs e)
        {
            menu_chart.Checked = !menu_chart.Checked;
            SP_List.Panel2Collapsed = !menu_chart.Checked;
        }

        private void menu_Panel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int idx = m_StartPoint + (e.Y / 35 * 35 / 35);
                idx--;
            }
        }
    }
}
