/*
 * Handles the main form's menu, tree and paint events for a monitor that shows devices either as a
 * drawn list or on a map. Selecting a tree node turns its NodeTag into ParentID, and that ID then
 * drives loadequipment or EquipmentToMap. Pic_Bitmap_Paint reloads the list for ParentID on every
 * repaint and draws a header row plus one page of device rows, starting at m_StartPoint and sized
 * by m_PageCount. btn_Down_Click moves to the next page. m_Firsh_Flag flips on every paint, so
 * alarm rows alternate colours as repaints happen. The other handlers open dialogs, suspend
 * alarms, log out, or switch sleep prevention on and off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tools;
using System.Data.SqlClient;
using Lauguage;
namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region 系统事件
        /// <summary>
        /// Opens the task settings dialog modally and wires its UpdateDev and StartSaveEvent events
        /// to this form's handlers for as long as it is open.
        /// </summary>
        private void menu_task_setting_Click(object sender, EventArgs e)//任务设置
        {
            using (FrmMasterHost fmh = new FrmMasterHost())
            {
                // Subscribing before ShowDialog lets device updates and save requests made inside
                // the dialog reach this form while it is still open.
                fmh.UpdateDev += new EventHandler(Mh_UpdateDev);
                fmh.StartSaveEvent += new FrmMasterHost.delStartSaveEvent(download_StartSaveEvent);
                if (fmh.ShowDialog() == DialogResult.OK)
                {
                }
                // After the dialog closes, the UpdateDev handler is detached so the disposed
                // dialog keeps no reference to this form's handler.
                fmh.UpdateDev -= new EventHandler(Mh_UpdateDev);
                // Copies the current Host433 setting into MyControl, so edits made in the dialog
                // take effect whatever DialogResult was returned.
                Tools.MyControl.Host433 = Program.Param.GetHost433;
            }
        }

        /// <summary>
        /// Turns the selected tree node into a ParentID and reloads the devices for it: through
        /// loadequipment when DisPlayMode is true, and through EquipmentToMap with the node's image
        /// otherwise.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)//结果树
        {
            // Both branches resolve ParentID by the same rules and differ only in the loading call
            // and in the focus and centering step at the end of the second branch.
            if (Program.Param.DisPlayMode)
            {
                object tag = treeView1.SelectedNode.Tag;
            
                // A Module 1 node supplies its own ID. A Module 0 node is used only when its ID is
                // "$0" or "$1"; any other Module 0 ID leaves ParentID unchanged and loads nothing.
                if (tag.GetType() == typeof(NodeTag))
                {
                    if (((NodeTag)tag).Module == 1)
                    {
                        ParentID = ((NodeTag)tag).ID;
                        loadequipment(ParentID, false);
                    }
                    else if (((NodeTag)tag).Module == 0)
                    {
                        if (((NodeTag)tag).ID == "$0")
                        {
                            ParentID = "$0";
                            loadequipment(ParentID, false);
                        }
                        else if (((NodeTag)tag).ID == "$1")
                        {
                            ParentID = "$1";
                            loadequipment(ParentID, false);
                        }
                    }
                    else if (((NodeTag)tag).Module == 2)
                    {

                        // A Module 2 node is resolved through its parent's tag, using the same
                        // Module 1 and Module 0 rules, so picking it loads the same devices as
                        // picking its parent.
                        tag = treeView1.SelectedNode.Parent.Tag;
                        if (tag.GetType() == typeof(NodeTag))
                        {
                            if (((NodeTag)tag).Module == 1)
                            {
                                ParentID = ((NodeTag)tag).ID;
                                loadequipment(ParentID, false);
                            }
                            else if (((NodeTag)tag).Module == 0)
                            {
                                if (((NodeTag)tag).ID == "$0")
                                {
                                    ParentID = "$0";
                                    loadequipment(ParentID, false);
                                }
                                else if (((NodeTag)tag).ID == "$1")
                                {
                                    ParentID = "$1";
                                    loadequipment(ParentID, false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A tag that is not a NodeTag is only acted on when its text is "root", which
                    // selects every device by setting ParentID to "all".
                    if (tag.ToString() == "root")
                    {
                        ParentID = "all";
                        loadequipment(ParentID, false);
                    }
                }
            }
            else
            {
                // In this mode ParentID is resolved as in the branch above, but the devices are
                // loaded through EquipmentToMap with the image that getNodeImage returns for the
                // resolved ID.
                object tag = treeView1.SelectedNode.Tag;
                if (tag.GetType() == typeof(NodeTag))
                {
                    if (((NodeTag)tag).Module == 1)
                    {
                        ParentID = ((NodeTag)tag).ID;
                        EquipmentToMap(ParentID, getNodeImage(ParentID));
                    }
                    else if (((NodeTag)tag).Module == 0)
                    {
                        if (((NodeTag)tag).ID == "$0")
                        {
                            ParentID = "$0";
                            EquipmentToMap(ParentID, getNodeImage(ParentID));
                        }
                        else if (((NodeTag)tag).ID == "$1")
                        {
                            ParentID = "$1";
                            EquipmentToMap(ParentID, getNodeImage(ParentID));
                        }
                    }
                    else if (((NodeTag)tag).Module == 2)
                    {

                        tag = treeView1.SelectedNode.Parent.Tag;
                        if (tag.GetType() == typeof(NodeTag))
                        {
                            if (((NodeTag)tag).Module == 1)
                            {
                                ParentID = ((NodeTag)tag).ID;
                                EquipmentToMap(ParentID, getNodeImage(ParentID));
                            }
                            else if (((NodeTag)tag).Module == 0)
                            {
                                if (((NodeTag)tag).ID == "$0")
                                {
                                    ParentID = "$0";
                                    EquipmentToMap(ParentID, getNodeImage(ParentID));
                                }
                                else if (((NodeTag)tag).ID == "$1")
                                {
                                    ParentID = "$1";
                                    EquipmentToMap(ParentID, getNodeImage(ParentID));
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (tag.ToString() == "root")
                    {
                        ParentID = "all";
                        EquipmentToMap(ParentID, getNodeImage(ParentID));
                    }
                }

                // Only this focus and centering step is wrapped in try. Its exceptions are written
                // to the error log, while exceptions from the loading code above propagate to the
                // caller.
                try
                {
                    // The tag is read again because the Module 2 case above overwrote the tag
                    // variable with the parent's tag.
                    tag = treeView1.SelectedNode.Tag;
                    if (tag.GetType() == typeof(NodeTag))
                    {
                        if (((NodeTag)tag).Module == 2)
                        {
                            // For a Module 2 node, its ID becomes the focused control. The
                            // controls are refreshed and positioned on it, and FlashCNT is set to
                            // twice FlashTime to start its flashing.
                            MyControl.FocusName = ((NodeTag)tag).ID;
                            RefreshControls();
                            SetControlsPoint(MyControl.FocusName);
                            FlashCNT = FlashTime * 2;
                        }
                        else if (((NodeTag)tag).Module == 1)
                        {
                            // For a Module 1 node, panel_Main is centred in the left split panel
                            // along any axis where it is smaller, and pinned to 0 where it is not.
                            // Example: a panel 400 wide in a panel area 1000 wide gets Left =
                            // (1000 - 400) / 2 = 300.
                            if (panel_Main.Width < splitContainer1.Panel1.Width)
                            {
                                panel_Main.Left = (splitContainer1.Panel1.Width - panel_Main.Width) / 2;
                            }
                            else
                            {
                                panel_Main.Left = 0;
                            }
                            if (panel_Main.Height < splitContainer1.Panel1.Height)
                            {
                                panel_Main.Top = (splitContainer1.Panel1.Height - panel_Main.Height) / 2;
                            }
                            else
                            {
                                panel_Main.Top = 0;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Records the handler name, the time, the message, and the source followed by
                    // the stack trace, then passes the record to Program.ErrorDlg.
                    Module.ErrorInfo err = new Module.ErrorInfo();
                    err.SubName = "treeView1_AfterSelect";
                    err.ErrDateTime = DateTime.Now;
                    err.Point = ex.Message;
                    err.Contex = ex.Source + "\n\r";
                    err.Contex += ex.StackTrace;
                    Program.ErrorDlg.InsertErrorInfo(err);
                }
            }
        }

        #endregion

        #region 菜单

        /// <summary>
        /// The number of minutes comes from the clicked item's Tag rather than from a constant, so
        /// any menu item whose Tag holds a minute count can share this handler.
        /// </summary>
        private void 暂停报警1分钟ToolStripMenuItem_Click(object sender, EventArgs e)//暂停报警1分钟
        {
            // Convert.ToInt16 throws if the Tag is missing text or is not a number that fits in 16
            // bits.
            int min = Convert.ToInt16(((ToolStripMenuItem)sender).Tag);

            m_SuspendAlarm = true;
            // The suspension ends at the current time plus the minutes; clicking again replaces
            // the end time rather than adding to it.
            m_m_SuspendAlarmTime = DateTime.Now.AddMinutes(min);
            // PlaySound(false) is called right away, so any sound already playing is switched off
            // instead of running until the next alarm check.
            PlaySound(false);
            InsertSysLog(Lan.GetEn("暂停报警") + min.ToString() + Lan.GetEn("分钟"));
        }

        #endregion

        private void menu_DataEdit_Click(object sender, EventArgs e)
        {
            using (FrmHistroyDataEdit frm = new FrmHistroyDataEdit())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// After the user confirms, logs the user out: the login tool is shown again, the main
        /// menus, toolbars and panel are disabled, and the user's name, edit right and authority
        /// are reset before the logout is written to the system log.
        /// </summary>
        private void menu_ShutDown_Click(object sender, EventArgs e)//注销
        {
            if (System.Windows.Forms.MessageBox.Show(Lan.GetEn("注销当前用户？"), Lan.GetEn("注销"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                tool_Login.Visible = true;

                menu_Main.Enabled = false;
                tool_Main.Enabled = false;
                toolStrip1.Enabled = false;
                menu_Panel.Enabled = false;
                menu_Tree.Enabled = false;
                panel1.Enabled = false;
                // MyControl.LOCK and EditDev are cleared together with the user details, so that
                // no editing state from the previous user carries over to the next login.
                MyControl.LOCK = false;
                Program.UserInfo.EditDev = false;
                Program.UserInfo.UserName = Lan.GetEn("未登录");
                Program.UserInfo.Authority = "000000000000000000";
                InsertSysLog(Lan.GetEn("用户注销"));
            }
        }

        /// <summary>
        /// Returns Contex unchanged when its measured width in 10-point 宋体 is less than len pixels.
        /// Otherwise it shortens the text and appends "...".
        /// </summary>
        private string GetDrawStringFormat(string Contex, int len)
        {
            Font fon = new Font("宋体", 10, FontStyle.Regular);
            Size s = System.Windows.Forms.TextRenderer.MeasureText(Contex, fon);
            if (len > s.Width)
            {
                return Contex;
            }
            else
            {
                // The average character width is estimated from the measured width divided by the
                // character count. The number of characters to drop is the excess width divided by
                // that average, plus 3 more to make room for the ellipsis.
                int charwidth = s.Width / Contex.Length;
                // Example: 10 characters measuring 100 px with len 70 give charwidth 10 and (100 -
                // 70) / 10 = 3. The kept length is 10 - 3 - 3 = 4, so the result is the first 4
                // characters plus "...". Math.Max stops the length from going negative when len is
                // very small.
                string result = Contex.Substring(0, Math.Max(0, Contex.Length - ((s.Width - len) / charwidth) - 3));
                return result + "...";
            }
        }

        /// <summary>
        /// Draws the device list: a gradient background, a header band with the visible field
        /// names, then one 30-pixel row per device for the current page. Each row has a status
        /// colour, a status dot, the field values, a selection border and a current-line marker,
        /// and a dotted red box is drawn under the mouse.
        /// </summary>
        private void Pic_Bitmap_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush txtBrush;
            // Rows are filled realwidth + 10 wide, that is 5 pixels past the control's width, so
            // each row reaches the right edge.
            int realwidth = Pic_Bitmap.Width - 5;
            // Each row is ListHeight tall and rows are spaced ListHeight + 5 = 35 pixels apart.
            // That spacing is used for paging, for snapping the mouse highlight, and for stepping
            // nowtop.
            int ListHeight = 30;//基本高度
            // The first row starts at y = 35, just below the 30-pixel header band.
            int nowtop = 35;
            // Header text starts 25 pixels in. The rows start at 5 and then add 20 for the status
            // dot, so row values line up under the header names.
            int now_left = 25;//从25开始
            string gl;
            string lx = "%rh";
            Font fon = new Font("宋体", 10, FontStyle.Regular);
            Brush BlackBrush = Brushes.Black; //文字笔刷

            Rectangle rabk = new System.Drawing.Rectangle(0, 0, Pic_Bitmap.Width, ListHeight);

            try
            { 
                // The device list is reloaded for the current ParentID on every repaint, so
                // m_DevList and the counts below always describe what is being drawn.
                loadequipment(ParentID, true);
                // m_BaseDrawList_Left shifts every column in both the header and the rows.
                now_left += m_BaseDrawList_Left;
                m_DevCount = m_DevList.Count;
                // The number of rows that fit on a page is the height below the header divided by
                // the row pitch. Example: Height 380 gives (380 - 30) / 35 = 10 rows.
                m_PageCount = (Pic_Bitmap.Height - 30) / (ListHeight + 5);
                // The whole control is painted with a vertical black-to-sea-green gradient first,
                // and then the header band is painted over its top 30 pixels.
                txtBrush = new System.Drawing.Drawing2D.LinearGradientBrush(Pic_Bitmap.ClientRectangle, Color.Black, Color.LightSeaGreen, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(txtBrush, Pic_Bitmap.ClientRectangle);
                txtBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rabk, Color.White, Color.CadetBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(txtBrush, rabk);
                // For each field in turn, a visible field draws its name truncated to the field's
                // width at y = 8 and moves now_left right by that width. The order of these blocks
                // sets the column order and has to match the order of the row values below.
                if (Program.Param.FieldSetting.Name != null)               
                {
                    if (Program.Param.FieldSetting.Name.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.Name.Name, Program.Param.FieldSetting.Name.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.Name.Width;
                    }
                }
                if (Program.Param.FieldSetting.Address != null)
                {
                    if (Program.Param.FieldSetting.Address.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.Address.Name, Program.Param.FieldSetting.Address.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.Address.Width;
                    }
                }
                if (Program.Param.FieldSetting.Location != null)
                {
                    if (Program.Param.FieldSetting.Location.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.Location.Name, Program.Param.FieldSetting.Location.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.Location.Width;
                    }
                }
                if (Program.Param.FieldSetting.DevType != null)
                {
                    if (Program.Param.FieldSetting.DevType.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.DevType.Name, Program.Param.FieldSetting.DevType.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.DevType.Width;
                    }
                }
                if (Program.Param.FieldSetting.TempValue != null)
                {
                    if (Program.Param.FieldSetting.TempValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.TempValue.Name, Program.Param.FieldSetting.TempValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.TempValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.HumiValue != null)
                {
                    if (Program.Param.FieldSetting.HumiValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.HumiValue.Name, Program.Param.FieldSetting.HumiValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.HumiValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.TempRange != null)
                {
                    if (Program.Param.FieldSetting.TempRange.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.TempRange.Name, Program.Param.FieldSetting.TempRange.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.TempRange.Width;
                    }
                }
                if (Program.Param.FieldSetting.HumiRange != null)
                {
                    if (Program.Param.FieldSetting.HumiRange.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.HumiRange.Name, Program.Param.FieldSetting.HumiRange.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.HumiRange.Width;
                    }
                }
                if (Program.Param.FieldSetting.TempMinValue != null)
                {
                    if (Program.Param.FieldSetting.TempMinValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.TempMinValue.Name, Program.Param.FieldSetting.TempMinValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.TempMinValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.TempMaxValue != null)
                {
                    if (Program.Param.FieldSetting.TempMaxValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.TempMaxValue.Name, Program.Param.FieldSetting.TempMaxValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.TempMaxValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.TempAvgValue != null)
                {
                    if (Program.Param.FieldSetting.TempAvgValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.TempAvgValue.Name, Program.Param.FieldSetting.TempAvgValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.TempAvgValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.HumiMinValue != null)
                {
                    if (Program.Param.FieldSetting.HumiMinValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.HumiMinValue.Name, Program.Param.FieldSetting.HumiMinValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.HumiMinValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.HumiMaxValue != null)
                {
                    if (Program.Param.FieldSetting.HumiMaxValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.HumiMaxValue.Name, Program.Param.FieldSetting.HumiMaxValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.HumiMaxValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.HumiAvgValue != null)
                {
                    if (Program.Param.FieldSetting.HumiAvgValue.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.HumiAvgValue.Name, Program.Param.FieldSetting.HumiAvgValue.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.HumiAvgValue.Width;
                    }
                }
                if (Program.Param.FieldSetting.AlarmCount != null)
                {
                    if (Program.Param.FieldSetting.AlarmCount.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.AlarmCount.Name, Program.Param.FieldSetting.AlarmCount.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.AlarmCount.Width;
                    }
                }
                if (Program.Param.FieldSetting.Status != null)
                {
                    if (Program.Param.FieldSetting.Status.Visible)
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(Program.Param.FieldSetting.Status.Name, Program.Param.FieldSetting.Status.Width), fon, BlackBrush, now_left, 8);
                        now_left += Program.Param.FieldSetting.Status.Width;
                    }
                }
                // With no devices only the header is drawn. Because this return leaves the method
                // before the last line, m_Firsh_Flag is not flipped on that paint.
                if (m_DevCount <= 0) return;
                // The page is capped at the device count, and maxcount below also caps the last
                // index. Example: 25 devices, a page of 10 and m_StartPoint 20 draw indexes 20 to
                // 24.
                if (m_PageCount > m_DevCount) m_PageCount = m_DevCount;
                // The mouse Y is snapped down to the top of a 35-pixel slot. Example: Y = 100
                // gives (100 / 35) * 35 = 70, so the hover box is drawn at 70.
                int Over = (m_MousePointY / (ListHeight + 5)) * (ListHeight + 5);
                int maxcount = m_PageCount + m_StartPoint;
                if (maxcount > m_DevCount) maxcount = m_DevCount;
                // nowtop starts at 35 for the first row on the page whatever m_StartPoint is, so
                // paging changes which devices are drawn and not where the rows appear.
                for (int i = m_StartPoint; i < maxcount; i++)
                {
                    // now_left is reset at the start of every row, so each row begins at the same
                    // left offset as the one above it.
                    now_left = 5;
                    now_left += m_BaseDrawList_Left;
                    // The status text picks the row colour and dot. For the normal, sensor-error
                    // and alarm texts this happens only while MyControl.RunStatus is true. The
                    // offline and invalid-product texts, and any other status, use the offline
                    // colour with a grey dot.
                    if (m_DevList[i].GetInfo.DevStatus == Lan.GetEn("正常") && MyControl.RunStatus)  //列表正常色
                    {
                        e.Graphics.FillRectangle(new SolidBrush(Program.Param.ListNormalColor), 0, nowtop, realwidth + 10, ListHeight);
                        e.Graphics.FillEllipse(Brushes.LawnGreen, now_left + 5, nowtop + 8, 15, 15);
                    }
                    else if (m_DevList[i].GetInfo.DevStatus == Lan.GetEn("传感器错误") && MyControl.RunStatus)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(Program.Param.ListSensorErrorColor), 0, nowtop, realwidth + 10, ListHeight);
                        e.Graphics.FillEllipse(Brushes.DimGray, now_left + 5, nowtop + 8, 15, 15);
                    }
                    else if (m_DevList[i].GetInfo.DevStatus == Lan.GetEn("离线") || m_DevList[i].GetInfo.DevStatus == Lan.GetEn("非法产品"))
                    {
                        e.Graphics.FillRectangle(new SolidBrush(Program.Param.ListOffLineColor), 0, nowtop, realwidth + 10, ListHeight);
                        e.Graphics.FillEllipse(Brushes.DimGray, now_left + 5, nowtop + 8, 15, 15);
                    }
                    else if (m_DevList[i].GetInfo.DevStatus == Lan.GetEn("报警") && MyControl.RunStatus)  //列表报警色
                    {
                        // Alarm rows keep the alarm background, and the dot alternates between red
                        // and blue with m_Firsh_Flag on each repaint.
                        if (!m_Firsh_Flag)
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Program.Param.ListAlarmColor), 0, nowtop, realwidth + 10, ListHeight);
                            e.Graphics.FillEllipse(Brushes.Red, now_left + 5, nowtop + 8, 15, 15);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Program.Param.ListAlarmColor), 0, nowtop, realwidth + 10, ListHeight);
                            e.Graphics.FillEllipse(Brushes.Blue, now_left + 5, nowtop + 8, 15, 15);
                        }
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(Program.Param.ListOffLineColor), 0, nowtop, realwidth + 10, ListHeight);
                        e.Graphics.FillEllipse(Brushes.DimGray, now_left + 5, nowtop + 8, 15, 15);
                    }
                    // Skips past the 15-pixel status dot and its margin.
                    now_left += 20;
                    
                    #region 绘制文本
                    if (Program.Param.FieldSetting.Name.Visible)//名称宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].GetInfo.DevName, Program.Param.FieldSetting.Name.Width), fon, BlackBrush, new PointF(now_left, nowtop + 10));
                        now_left += Program.Param.FieldSetting.Name.Width;
                    }
                    if (Program.Param.FieldSetting.Address.Visible)//地址宽度
                    {
                        // For the two DeviceType values in this condition, the Address column
                        // shows the device's IPAddress; for every other type it shows the numeric
                        // Address.
                        if (m_DevList[i].GetInfo.DevType != Module.DeviceModel.DeviceType.温度湿度以太网记录仪 && m_DevList[i].GetInfo.DevType != Module.DeviceModel.DeviceType.冷冻冷藏型温度记录仪)
                        {
                            e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].GetInfo.Address.ToString(), Program.Param.FieldSetting.Address.Width), fon, BlackBrush, now_left, nowtop + 10);
                            now_left += Program.Param.FieldSetting.Address.Width;
                        }
                        else
                        {
                            e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].GetInfo.IPAddress, Program.Param.FieldSetting.Address.Width), fon, BlackBrush, now_left, nowtop + 10);
                            now_left += Program.Param.FieldSetting.Address.Width;
                        }
                    }
                    if (Program.Param.FieldSetting.Location.Visible)//位置宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].GetInfo.DevLocation, Program.Param.FieldSetting.Location.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.Location.Width;
                    }
                    if (Program.Param.FieldSetting.DevType != null)
                    {
                        if (Program.Param.FieldSetting.DevType.Visible)//类型宽度
                        {
                            e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].GetInfo.TypeName, Program.Param.FieldSetting.DevType.Width), fon, BlackBrush, now_left, nowtop + 10);
                            now_left += Program.Param.FieldSetting.DevType.Width;
                        }
                    }
                    if (Program.Param.FieldSetting.TempValue.Visible)//温度值宽度
                    {
                        SolidBrush sTempBrush = new SolidBrush(Color.Black);
                        string UP_DOWN = string.Empty; 

                        // When both alarm flags are set, the high-alarm colour and "↑" win because
                        // they are checked second.
                        if (m_DevList[i].TempButAlarm)
                        {
                            sTempBrush.Color = m_DevList[i].GetInfo.MinAlarmColor;
                            UP_DOWN = "↓";
                        }
                        if (m_DevList[i].TempTopAlarm)
                        {
                            sTempBrush.Color = m_DevList[i].GetInfo.MaxAlarmColor;
                            UP_DOWN = "↑";
                        }
                        
                        // TempUnit true selects the ℉ suffix and false selects ℃. Only the suffix
                        // changes; the value is printed as stored, with one decimal.
                        if (m_DevList[i].ModuleInfo.TempUnit) //温度单位选择
                        {
                            gl = "℉";
                        }
                        else
                        {
                            gl = "℃";
                        }

                        // The alarm colour is used only on the paints where m_Firsh_Flag is set,
                        // and black on the others, so an out-of-range value flashes. The arrow
                        // shows on both.
                        if (m_Firsh_Flag && (m_DevList[i].TempTopAlarm || m_DevList[i].TempButAlarm))
                        { 
                            e.Graphics.DrawString(GetDrawStringFormat(UP_DOWN + m_DevList[i].TempValue.ToString("0.0") + gl, Program.Param.FieldSetting.TempValue.Width), fon, sTempBrush, now_left, nowtop + 10);
                        }
                        else
                        {
                            e.Graphics.DrawString(GetDrawStringFormat(UP_DOWN + m_DevList[i].TempValue.ToString("0.0") + gl, Program.Param.FieldSetting.TempValue.Width), fon, Brushes.Black, now_left, nowtop + 10);
                        }
                        now_left += Program.Param.FieldSetting.TempValue.Width;
                    }
                    if (Program.Param.FieldSetting.HumiValue.Visible)//湿度值宽度
                    {
                        SolidBrush sHumiBrush = new SolidBrush(Color.Black);
                        string UP_DOWN = string.Empty;
                         if (m_DevList[i].HumiButAlarm)
                        {
                            sHumiBrush.Color = m_DevList[i].GetInfo.MinAlarmColor;
                            UP_DOWN = "↓";
                        }
                        if (m_DevList[i].HumiTopAlarm)
                        {
                            sHumiBrush.Color = m_DevList[i].GetInfo.MaxAlarmColor;
                            UP_DOWN = "↑";
                        }
                        // The refrigerated and frozen recorder type shows its second value with ℃.
                        // Every other type shows %rh.
                        if (m_DevList[i].ModuleInfo.DevType == Module.DeviceModel.DeviceType.冷冻冷藏型温度记录仪) lx = "℃"; else lx = "%rh";
                        if (m_Firsh_Flag && (m_DevList[i].HumiButAlarm || m_DevList[i].HumiTopAlarm))
                        {
                            e.Graphics.DrawString(GetDrawStringFormat(UP_DOWN + m_DevList[i].HumiValue.ToString("0.0") + lx, Program.Param.FieldSetting.HumiValue.Width), fon, sHumiBrush, now_left, nowtop + 10);
                        }
                        else
                        {
                            // When it is not flashing, a device whose sensor type is not the
                            // temperature-and-humidity one shows the placeholder "--.- %rh"
                            // instead of a number. The flashing alarm branch above always prints
                            // the value.
                            if (m_DevList[i].GetSensorType == Module.DeviceModel.SensorType.温度湿度)
                            {
                                e.Graphics.DrawString(GetDrawStringFormat(UP_DOWN + m_DevList[i].HumiValue.ToString("0.0") + lx, Program.Param.FieldSetting.HumiValue.Width), fon, Brushes.Black, now_left, nowtop + 10);
                            }
                            else
                            {
                                e.Graphics.DrawString(GetDrawStringFormat("--.- %rh", Program.Param.FieldSetting.HumiValue.Width), fon, Brushes.Black, now_left, nowtop + 10);
                            }
                        }
                        now_left += Program.Param.FieldSetting.HumiValue.Width; 
                    }
                    if (Program.Param.FieldSetting.TempRange.Visible)//温度范围宽度
                    {
                        // The lower limit is formatted with one decimal, while the upper limit
                        // uses the default ToString, so the two ends can show different precision.
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].ModuleInfo.TempButAlarmValue.ToString("0.0") + "-" + m_DevList[i].ModuleInfo.TempTopAlarmValue.ToString(), Program.Param.FieldSetting.TempRange.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.TempRange.Width;
                    }
                    if (Program.Param.FieldSetting.HumiRange.Visible)//湿度范围宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].ModuleInfo.HumiButAlarmValue.ToString("0.0") + "-" + m_DevList[i].ModuleInfo.HumiTopAlarmValue.ToString(), Program.Param.FieldSetting.HumiRange.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.HumiRange.Width;
                    }
                    if (Program.Param.FieldSetting.TempMinValue.Visible)//温度最小值宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].MinTempValue.ToString("0.0"), Program.Param.FieldSetting.TempMinValue.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.TempMinValue.Width;
                    }
                    if (Program.Param.FieldSetting.TempMaxValue.Visible)//温度最大值宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].MaxTempValue.ToString("0.0"), Program.Param.FieldSetting.TempMaxValue.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.TempMaxValue.Width;
                    }
                    if (Program.Param.FieldSetting.TempAvgValue.Visible)//温度平均值宽度
                    {
                        // Averages use two decimals where the other readings use one.
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].AvgTempValue.ToString("0.00"), Program.Param.FieldSetting.TempAvgValue.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.TempAvgValue.Width;
                    }
                    if (Program.Param.FieldSetting.HumiMinValue.Visible)//湿度最小值宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].MinHumiValue.ToString("0.0"), Program.Param.FieldSetting.HumiMinValue.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.HumiMinValue.Width;
                    }
                    if (Program.Param.FieldSetting.HumiMaxValue.Visible)//湿度最大值宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].MaxHumiValue.ToString("0.0"), Program.Param.FieldSetting.HumiMaxValue.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.HumiMaxValue.Width;
                    }
                    if (Program.Param.FieldSetting.HumiAvgValue.Visible)//湿度平均值宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].AvgHumiValue.ToString("0.00"), Program.Param.FieldSetting.HumiAvgValue.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.HumiAvgValue.Width;
                    }
                    if (Program.Param.FieldSetting.AlarmCount.Visible)//报警次数宽度
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].AlarmCount.ToString(), Program.Param.FieldSetting.AlarmCount.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.AlarmCount.Width;
                    }
                    if (Program.Param.FieldSetting.Status.Visible)//状态
                    {
                        e.Graphics.DrawString(GetDrawStringFormat(m_DevList[i].GetInfo.DevStatus, Program.Param.FieldSetting.Status.Width), fon, BlackBrush, now_left, nowtop + 10);
                        now_left += Program.Param.FieldSetting.Status.Width;
                    }
                    #endregion

                    // Selected devices get a dotted yellow border and others a solid
                    // light-sky-blue one, drawn after the text so it lies on top.
                    if (!m_DevList[i].ListSelected )
                    {
                        e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.LightSkyBlue), 1), 0, nowtop, realwidth + 10, ListHeight);
                    }
                    else
                    {
                        Pen red = new Pen(Brushes.Yellow);
                        red.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        e.Graphics.DrawRectangle(red, 0, nowtop, realwidth + 10, ListHeight);
                    }

                    // The row at m_LineIndex gets a 5-pixel violet bar on its left edge. It is
                    // drawn only if that index falls within the current page.
                    if (m_LineIndex == i)
                    {
                        e.Graphics.FillRectangle(Brushes.BlueViolet, 0, nowtop, 5, ListHeight);
                    }
                    // Moves down one row pitch: 30 for the row plus a 5-pixel gap.
                    nowtop += ListHeight + 5;
                }
                // The hover box is drawn only while the mouse is over the control. Over > 0
                // excludes the header slot, and the upper bound is (35 × m_DevCount) + 1 pixels.
                if (m_MouseEnter && Over > 0 && Over < ((ListHeight + 5) * m_DevCount) + 1)
                {
                    Pen red = new Pen(Brushes.Red); //红色笔刷
                    red.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;//红色虚线
                    e.Graphics.DrawRectangle(red, 0, Over, realwidth + 10, ListHeight);
                }
                // Flips the flash phase once per full paint, so alarm rows and values alternate
                // appearance on each repaint.
                m_Firsh_Flag = !m_Firsh_Flag ? true : false;   //闪烁对换
            }
            catch { }
        }
        /// <summary>
        /// Moves to the next page only when more devices remain after m_StartPoint than fit on one
        /// page. Example: 25 devices, page 10, start 10: 15 &gt; 10, so start becomes 20; from 20,
        /// 5 &gt; 10 is false, so it stays.
        /// </summary>
        private void btn_Down_Click(object sender, EventArgs e)
        {
            if ((m_DevCount - m_StartPoint) > m_PageCount)
            {
                m_StartPoint += m_PageCount;
            }
            // Refresh repaints immediately, and Pic_Bitmap_Paint reloads the list and draws from
            // the new m_StartPoint.
            Pic_Bitmap.Refresh();
        }

        #region 系统功能菜单
        /// <summary>
        /// 软件注册 
        /// </summary>
        private void menu_regedit_Click(object sender, EventArgs e)
        {
            // Launches licenseMaster.exe from the application's startup folder. Any exception
            // while starting it shows the reinstall message instead.
            try
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "\\licenseMaster.exe");//打开注册程序 
            }
            catch
            {
                MessageBox.Show(Lan.GetEn("软件出现错误请重新安装!"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 一些功能方法
        /// <summary>
        /// Toggles sleep prevention. Turning it on passes the current state of the display item to
        /// PreventSleep, while turning it off calls ResotreSleep whatever the display item shows.
        /// </summary>
        private void tool_Sub_DisableSleep_Click(object sender, EventArgs e)
        {
            // The check mark is changed here by hand, and it records the state for the next click.
            if (tool_Sub_DisableSleep.Checked)
            {
                tool_Sub_DisableSleep.Checked = false;
                ResotreSleep();
            }
            else
            {
                // PreventSleep is called before the item is checked, so a failure there leaves the
                // item unchecked.
                PreventSleep(tool_Sub_DisableDisplay.Checked);
                tool_Sub_DisableSleep.Checked = true;
            }
        }

        /// <summary>
        /// Toggles keeping the display on. Unchecking it calls ResotreSleep, which is the same call
        /// the sleep item uses, even while the sleep item stays checked.
        /// </summary>
        private void tool_Sub_DisableDisplay_Click(object sender, EventArgs e)
        {
            if (tool_Sub_DisableDisplay.Checked)
            {
                tool_Sub_DisableDisplay.Checked = false;
                ResotreSleep();
            }
            else
            {
                // The item is checked before the call, so PreventSleep always receives true on
                // this path.
                tool_Sub_DisableDisplay.Checked = true;
                PreventSleep(tool_Sub_DisableDisplay.Checked);
            }
        }

        #endregion

        private void menu_first_Click(object sender, EventArgs e)
        { 
        }
        
        /// <summary>
        /// Keeps a single equipment chart window. A new one is created only when none exists or the
        /// previous one was disposed after closing.
        /// </summary>
        private void menu_EquipChart_Click(object sender, EventArgs e)
        {
            if (EquipChartFrm == null || EquipChartFrm.IsDisposed)
                EquipChartFrm = new FrmEquipChart();
            // A hidden window is shown; a visible one is brought to the front instead of being
            // opened a second time.
            if (!EquipChartFrm.Visible)
            {
                EquipChartFrm.Show();
            }
            else
            {
                EquipChartFrm.Activate();
            }
            // Runs on both paths, so the window is maximized every time this menu is used.
            EquipChartFrm.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Releases the designer-created components when called through Dispose, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can be null when the form holds no designer components, so it is checked
            // before being disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
