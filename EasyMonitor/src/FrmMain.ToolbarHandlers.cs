/*
 * Handles the main monitoring form's toolbar, menu, keyboard, tree, tray and tab events, turning
 * user actions into changes on the device controls in panel_Main and in the shared
 * Program.Param.Controls collection. Most handlers find their targets by scanning
 * panel_Main.Controls for Tools.MyControl instances and testing the static
 * Tools.MyControl.SelectedItem, Selected, ListSelected or ModuleInfo fields. Editing actions
 * (delete, scan, new device, start/stop) first pass through an FrmCheckout dialog when
 * Program.Param.SettingCheckout is set, and return if that dialog is not confirmed.
 * Program.Param.DisPlayMode switches several handlers between a free-layout design panel and a
 * paged list view. Adding or removing devices updates the panel, Program.Param.Controls and the
 * tree, and logs or queues remote work.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using Tools;
using Module;
using System.Collections;
namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 工具栏工具大小统一功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool_HightSame_Click(object sender, EventArgs e)
        {
            // The button's Tag picks the mode: 1 copies height, 2 copies width, 3 copies both. wid
            // and hei start at 10 so that, if no control matches SelectMainName, the selected
            // controls are set to 10 in the chosen dimension(s).
            int wid = 10, hei = 10, type = Convert.ToInt32(((ToolStripButton)sender).Tag);
            if (Tools.MyControl.SelectedItem!=null)
            {
            // Only runs with two or more selected controls, since with one there is nothing to
            // match it against.
            if (Tools.MyControl.SelectedItem.Count > 1)
            {
                // First pass finds the reference control, the one whose ModuleInfo.Key equals the
                // static SelectMainName, and takes its size; the break stops at the first match.
                foreach (object o in panel_Main.Controls)
                {
                    Type t = o.GetType();
                    if (t == typeof(Tools.MyControl))
                    {
                        Tools.MyControl mycontrol = (Tools.MyControl)o;
                        if (mycontrol.ModuleInfo.Key == Tools.MyControl.SelectMainName)
                        {
                            wid = mycontrol.ModuleInfo.Width;
                            hei = mycontrol.ModuleInfo.Height;
                            break;
                        }
                    }
                }

                // Second pass writes the reference size into every selected control. For example,
                // with a reference of 80x40 and type 1, each selected control keeps its width and
                // gets height 40; type 3 would make every selected control 80x40.
                switch (type)
                {
                    case 1://HightSame
                        foreach (object o in panel_Main.Controls)
                        {
                            Type t = o.GetType();
                            if (t == typeof(Tools.MyControl))
                            {
                                Tools.MyControl mycontrol = (Tools.MyControl)o;
                                if (mycontrol.Selected)
                                {
                                    mycontrol.ModuleInfo.Height = hei;
                                }
                            }

                        }

                        break;
                    case 2:
                        foreach (object o in panel_Main.Controls)
                        {
                            Type t = o.GetType();
                            if (t == typeof(Tools.MyControl))
                            {
                                Tools.MyControl mycontrol = (Tools.MyControl)o;
                                if (mycontrol.Selected)
                                {
                                    mycontrol.ModuleInfo.Width = wid;
                                }
                            }

                        }
                        break;
                    case 3://all
                        foreach (object o in panel_Main.Controls)
                        {
                            Type t = o.GetType();
                            if (t == typeof(Tools.MyControl))
                            {
                                Tools.MyControl mycontrol = (Tools.MyControl)o;
                                if (mycontrol.Selected)
                                {
                                    mycontrol.ModuleInfo.Width = wid;
                                    mycontrol.ModuleInfo.Height = hei;
                                }
                            }

                        }
                        break;
                }

            }
            // Redraws the panel so the new sizes show. This runs whenever SelectedItem is not
            // null, including when fewer than two controls were selected and nothing changed.
            RefreshControls();
            }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard shortcuts for the form: Space and Page Down step to the next alarm, Delete
            // triggers the delete button, arrows move either the selected controls or the whole
            // panel, and Escape leaves full screen.
            switch (e.KeyCode)
            {
                // Same as Page Down's alarm step, but without changing the list page.
                case Keys.Space:
                    NextAlarm();
                    break;
                case Keys.Delete:
                    // Goes through the button so the checkout and confirmation logic in
                    // tool_Delete_Click is shared.
                    tool_Delete.PerformClick();
                    break;
                // Arrow keys pass a direction code to both MoveSelected and MovePanel: 1 up, 2
                // down, 3 left, 4 right. A null SelectedItem returns at once without moving
                // anything.
                case Keys.Up:
                    if (Tools.MyControl.SelectedItem==null)
                    {
                        return;
                    }
                    // With at least one selected control, each selected control moves itself; with
                    // none, the whole panel view moves instead.
                    if (Tools.MyControl.SelectedItem.Count!=0)
                    {
                    foreach (object o in panel_Main.Controls)
                    {
                        Type t = o.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl mycontrol = (Tools.MyControl)o;
                            if (mycontrol.Selected)
                            {
                                mycontrol.MoveSelected(1);
                            }
                        }
                    }
                    }
                    else
                    {
                        MovePanel(1);
                    }
                    break;
                case Keys.Down:
                    if (Tools.MyControl.SelectedItem == null)
                    {
                        return;
                    }
                    if (Tools.MyControl.SelectedItem.Count != 0)
                    {
                        foreach (object o in panel_Main.Controls)
                        {
                            Type t = o.GetType();
                            if (t == typeof(Tools.MyControl))
                            {
                                Tools.MyControl mycontrol = (Tools.MyControl)o;
                                if (mycontrol.Selected)
                                {
                                    mycontrol.MoveSelected(2);
                                }
                            }
                        }
                    }
                    else
                    {
                        MovePanel(2);
                    }
                    break;
                case Keys.Left:
                    if (Tools.MyControl.SelectedItem == null)
                    {
                        return;
                    }
                    if (Tools.MyControl.SelectedItem.Count != 0)
                    {
                        foreach (object o in panel_Main.Controls)
                        {
                            Type t = o.GetType();
                            if (t == typeof(Tools.MyControl))
                            {
                                Tools.MyControl mycontrol = (Tools.MyControl)o;
                                if (mycontrol.Selected)
                                {
                                    mycontrol.MoveSelected(3);
                                }
                            }
                        }
                    }
                    else
                    {
                        MovePanel(3);
                    }
                    break;
                case Keys.Right:
                    if (Tools.MyControl.SelectedItem == null)
                    {
                        return;
                    }
                    if (Tools.MyControl.SelectedItem.Count != 0)
                    {
                        foreach (object o in panel_Main.Controls)
                        {
                            Type t = o.GetType();
                            if (t == typeof(Tools.MyControl))
                            {
                                Tools.MyControl mycontrol = (Tools.MyControl)o;
                                if (mycontrol.Selected)
                                {
                                    mycontrol.MoveSelected(4);
                                }
                            }
                        }
                    }
                    else
                    {
                        MovePanel(4);
                    }
                    break;
                // Undoes full screen by restoring the sizable border, the status bar, both tool
                // strips, the menu and the collapsed right-hand panel, then clears the flag. Does
                // nothing when not in full screen.
                case Keys.Escape:
                    if (FullScreen)
                    {
                        FormBorderStyle = FormBorderStyle.Sizable;
                        status_Main.Visible = true;                       
                        toolStrip1.Visible = true;
                        tool_Main.Visible = true;
                        menu_Main.Visible = true;
                        splitContainer1.Panel2Collapsed = false;
                        FullScreen = false;
                    }
                    break;
                // Keys.Next is Page Down. Besides stepping to the next alarm, in display mode it
                // scrolls the list one row forward while more than a page of devices remains below
                // m_StartPoint. For example, with 30 devices and 12 per page, m_StartPoint stops
                // at 18, since 30 - 18 = 12 is not greater than 12.
                case Keys.Next:
                    NextAlarm();
                    if (Program.Param.DisPlayMode)
                    {
                        if (m_DevCount - m_StartPoint > m_PageCount)
                        {
                            m_StartPoint++;
                        }
                        Pic_Bitmap.Refresh();
                    }
                    break;
                // Keys.Prior is Page Up: in display mode it scrolls back one row, never below 0,
                // then steps to the previous alarm.
                case Keys.Prior:
                    if (Program.Param.DisPlayMode)
                    {
                        if (m_StartPoint > 0)
                        {
                            m_StartPoint--;
                        }
                        Pic_Bitmap.Refresh();
                    }
                    BackAlarm();
                    break;
                // These keys are listed but deliberately do nothing.
                case Keys.IMEConvert:
                    break;
                case Keys.IMENonconvert:
                    break;
                case Keys.IMEAccept:
                    break;
                case Keys.IMEModeChange:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
             

            }
        }

        /// <summary>
        /// Deletes devices after an optional checkout. In design mode every selected control is
        /// removed after a single confirmation; in display mode only the first control marked
        /// ListSelected is considered, with its own confirmation. Any exception is shown in a
        /// message box.
        /// </summary>
        private void tool_Delete_Click(object sender, EventArgs e)
        {
            try
            {
        
                if (Program.Param.SettingCheckout)
                {
                    using (FrmCheckout frm = new FrmCheckout())
                    {
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
             
                }
                // Design mode path; it needs SelectedItem to be non-null, otherwise the
                // dereference throws and is reported by the catch below.
                if (!Program.Param.DisPlayMode)
                {
                    if (Tools.MyControl.SelectedItem.Count > 0)
                    {
                        if (MessageBox.Show(Lauguage.Lan.GetEn(LAN_MSG_DELETE), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // Iterates over an ArrayList copy because controls are removed from
                            // panel_Main.Controls inside the loop, which would break enumeration
                            // of the live collection.
                            foreach (object o in new ArrayList(panel_Main.Controls))
                            {

                                Type t = o.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl mycon = (Tools.MyControl)o;
                                    if (mycon.Selected)
                                    {
                                        // Removal happens under the lock on
                                        // Program.Param.Controls, the same object other code can
                                        // lock while reading the device set, so the three removals
                                        // appear together.
                                        lock (Program.Param.Controls)
                                        {
                                            // Each device is dropped from three places: the static
                                            // Items list by DevName, the panel, and
                                            // Program.Param.Controls by Key.
                                            Tools.MyControl.Items.Remove(mycon.ModuleInfo.DevName);
                                            panel_Main.Controls.Remove(mycon);
                                            Program.Param.Controls.Remove(mycon.ModuleInfo.Key);
                                            // DeleteRemoteEquipment runs on a pool thread with a
                                            // query string built from QYID, the control's Key and
                                            // its StartRegisterAddr as the channel, so the UI does
                                            // not wait on the remote delete.
                                            ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteRemoteEquipment), string.Format("strQYID={0}&strEquipID={1}&intChannel={2}", Program.Param.QYID, mycon.ModuleInfo.Key, mycon.ModuleInfo.StartRegisterAddr));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Display mode path: this loop enumerates the live collection, and the break
                    // after the first ListSelected control ends it right after any removal, so
                    // enumeration never continues over the changed collection.
                    foreach (object o in panel_Main.Controls)
                    {

                        Type t = o.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl mycon = (Tools.MyControl)o;
                            if (mycon.ListSelected)
                            {
                                if (MessageBox.Show(Lauguage.Lan.GetEn("确定要删除设备 ")  + mycon.ModuleInfo.DevName, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                {
                                    lock (Program.Param.Controls)
                                    {
                                        Tools.MyControl.Items.Remove(mycon.ModuleInfo.DevName);
                                        panel_Main.Controls.Remove(mycon);
                                        Program.Param.Controls.Remove(mycon.ModuleInfo.Key);
                                        ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteRemoteEquipment), string.Format("strQYID={0}&strEquipID={1}&intChannel={2}", Program.Param.QYID, mycon.ModuleInfo.Key, mycon.ModuleInfo.StartRegisterAddr));
                                    }
                                }
                                // Breaks whether or not the user confirmed, so at most one device
                                // is offered for deletion per press.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void tool_ShowNumber_Click(object sender, EventArgs e)
        {
            // The Tag sets the drawing tool: 0 returns to the normal pointer and ends placement, 1
            // to 5 switch to a cross cursor and arm placement. SelControlType stores n in every
            // case, including Tag values outside 0..5 that leave cursor and SelControl unchanged.
            int n = Convert.ToInt32(((ToolStripButton)sender).Tag);
            switch (n)
            {
                case 0:
                    panel_Main.Cursor = Cursors.Default;
                    SelControl = false;
                    break;
                case 1:
                    panel_Main.Cursor = Cursors.Cross;
                    SelControl = true;
                    break;
                case 2:
                    panel_Main.Cursor = Cursors.Cross;
                    SelControl = true;
                    break;
                case 3:
                    panel_Main.Cursor = Cursors.Cross;
                    SelControl = true;
                    break;
                case 4:
                    panel_Main.Cursor = Cursors.Cross;
                    SelControl = true;
                    break;
                case 5:
                    panel_Main.Cursor = Cursors.Cross;
                    SelControl = true;
                    break;
            }
            SelControlType = n;
        }

        private void splitContainer1_Panel1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Acknowledges all alarms at once: empties the pending alarm list, rewinds the alarm
        /// index, stops the sound, hides the alarm pane and ends the sound loop.
        /// </summary>
        private void pane_Alarm_DoubleClick(object sender, EventArgs e)
        {
            AlarmSortedList.Clear();
            AlarmIndex = 0;
            OnPlaySound(false);
            pane_Alarm.Visible = false;
            m_PlayLoop = false;
        }

        /// <summary>
        /// Paints the layout background at its native size from the top-left corner and mirrors it
        /// into the navigation thumbnail. Without an image, a centered red message is drawn
        /// instead.
        /// </summary>
        private void panel_Main_Paint(object sender, PaintEventArgs e)
        {
            if (BackImage != null)
            {
                e.Graphics.DrawImage(BackImage, 0, 0, BackImage.Width, BackImage.Height);
                pic_Nav.Image = BackImage;
            }
            else
            {
                Font SetFont = new Font(Lauguage.Lan.GetEn(LAN_LOADMAP_ERROR), 20);
                // Text is measured with the same font so the centering offset is exact: x = (panel
                // width - text width) / 2.
                Size size = TextRenderer.MeasureText(Lauguage.Lan.GetEn(LAN_LOADMAP_ERROR), SetFont);
                e.Graphics.DrawString(Lauguage.Lan.GetEn(LAN_LOADMAP_ERROR), SetFont, Brushes.Red, (panel_Main.Width - size.Width) / 2, (panel_Main.Height - size.Height) / 2);
            }
            // Four 5x5 red markers are drawn at the middle of the top, left, right and bottom
            // edges. For a panel 805 wide, the top marker starts at (805 - 5) / 2 = 400, covering
            // pixels 400..404.
            e.Graphics.FillRectangle(Brushes.Red, (panel_Main.Width - 5) / 2, 0, 5, 5);
            e.Graphics.FillRectangle(Brushes.Red, 0, (panel_Main.Height - 5) / 2, 5, 5);
            e.Graphics.FillRectangle(Brushes.Red, panel_Main.Width-5, (panel_Main.Height - 5) / 2, 5, 5);
            e.Graphics.FillRectangle(Brushes.Red, (panel_Main.Width - 5) / 2, panel_Main.Height-5, 5, 5);
        }

        /// <summary>
        /// Switches the interface to language 0. Returns early if that language is already active,
        /// so the tree and form are only rebuilt on a real change.
        /// </summary>
        private void menu_Chian_Click(object sender, EventArgs e)
        {
            if (Program.Param.Language == 0)
            {
                return;
            }
            Program.Param.Language = 0;
            menu_Chian.CheckState = CheckState.Checked;
            menu_English.CheckState = CheckState.Unchecked;
            // The tree is rebuilt before the form is reloaded, so both pick up the new
            // Program.Param.Language value.
            InitTreeList();
            ReLoadFrm();
        }

        /// <summary>
        /// Mirror of menu_Chian_Click for language 1, with the check marks swapped.
        /// </summary>
        private void menu_English_Click(object sender, EventArgs e)
        {
            if (Program.Param.Language == 1)
            {
                return;
            }
            Program.Param.Language = 1;
            menu_Chian.CheckState = CheckState.Unchecked;
            menu_English.CheckState = CheckState.Checked;
            InitTreeList();
            ReLoadFrm();
        }

        private void menu_Print_Click(object sender, EventArgs e)
        {
            using (FrmPrintGuide frm = new FrmPrintGuide())
            {
                // Uses the dialog's ShowDialog overload that takes the current device controls
                // from GetControls.
                frm.ShowDialog(GetControls());
            }
        }

        private void menu_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmb_FindObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps tool_Key on the same index as the search combo, so both lists must hold their
            // items in the same order.
            tool_Key.SelectedIndex = cmb_FindObject.SelectedIndex;
        }

        /// <summary>
        /// Opens the property editor for the device whose Key equals the double-clicked node's
        /// NodeTag.ID. It needs the EditDev permission and only reacts to nodes whose Module is 2.
        /// Any exception is caught and discarded, so a failure leaves no trace.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode != null)
                {
                    object nodeTag = treeView1.SelectedNode.Tag;
                    if (Program.UserInfo.EditDev)
                    {
                        if (nodeTag.GetType() == typeof(NodeTag))
                        {
                            if (((NodeTag)nodeTag).Module == 2)
                            {
                                foreach (object o in panel_Main.Controls)
                                {
                                    Type t = o.GetType();
                                    if (t == typeof(Tools.MyControl))
                                    {
                                        Tools.MyControl mycontrol = (Tools.MyControl)o;
                                        if (mycontrol.ModuleInfo.Key == ((NodeTag)nodeTag).ID)
                                        {
                                            mycontrol.ShowProperty();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Looks up the stored image bytes for a node id in Program.Param.NodeInfos. A missing id
        /// yields an empty array rather than null.
        /// </summary>
        private byte[] getNodeImage(string id)
        {
                if (Program.Param.NodeInfos.ContainsKey(id))
                {
                    return Program.Param.NodeInfos[id].Image;
                }
                else
                {
                    return new byte[0];
                }
        }

        /// <summary>
        /// Second double-click route, matching controls by DevName against the node Tag's text
        /// instead of by Key. Nodes with no selection or no Tag return early, and errors are
        /// recorded through Program.ErrorDlg with the handler name and stack trace.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {        
            if (treeView1.SelectedNode == null) return;
            if (treeView1.SelectedNode.Tag == null) return;
            try
            {
                foreach (object o in panel_Main.Controls)
                {
                    Type t = o.GetType();
                    if (t == typeof(Tools.MyControl))
                    {
                        Tools.MyControl mycontrol = (Tools.MyControl)o;
                        // Every control whose DevName matches gets its property editor, so
                        // duplicate names open one editor per match.
                        if (mycontrol.ModuleInfo.DevName == treeView1.SelectedNode.Tag.ToString())
                        {
                            mycontrol.ShowProperty();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                ErrorInfo info = new ErrorInfo();
                info.SubName = "treeView1_NodeMouseDoubleClick";
                info.ErrDateTime = DateTime.Now;
                info.Point = err.Message;
                info.Contex = err.Source + "\n\r";
                info.Contex += err.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(info);
            }
        }

        /// <summary>
        /// Toggles between the tray and the window. Minimizing saves the current state in
        /// LastWindowState, so restoring returns to a maximized or normal window as it was. The
        /// balloon tip shows for 3000 ms.
        /// </summary>
        private void NotifIcon_Click(object sender, EventArgs e)
        {
            if (WindowState!= FormWindowState.Minimized)
            {
                LastWindowState = WindowState;
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                NotifIcon.Visible = true;
                NotifIcon.ShowBalloonTip(3000, "Note", "EasyMonitor Running in the background", ToolTipIcon.Info);
            }
            else
            {
                WindowState = LastWindowState;
                ShowInTaskbar = true;
                NotifIcon.Visible = false;
            }
        }

        /// <summary>
        /// Copies the current configuration file into a ConfigBak folder under the application's
        /// startup path. If the layout was changed, it first asks whether to save: Yes saves, No
        /// backs up the file as last saved, and Cancel aborts.
        /// </summary>
        private void menu_BackUpConfig_Click(object sender, EventArgs e)
        {
            // Starts at No so that, when nothing was modified, no prompt appears and the existing
            // file at DefaultPath is copied as is.
            DialogResult result = DialogResult.No;
            string sourcePath = Program.DefaultPath;
            string bakupDir = Application.StartupPath + "\\ConfigBak";
            if (!Directory.Exists(bakupDir))
            {
                Directory.CreateDirectory(bakupDir);
            }
            if (Tools.MyControl.Modified)
            {
                result = MessageBox.Show(Lauguage.Lan.GetEn("配置文件已经修改是否要保存后备份？"), "Info", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            switch (result)
            {
                case DialogResult.Yes:
                    // With no current path, the user picks a file to save to, and that file
                    // becomes the backup source. If the save dialog is cancelled, sourcePath stays
                    // at the empty DefaultPath and the method returns before copying.
                    if (string.IsNullOrEmpty(Program.DefaultPath))
                    {
                        using (SaveFileDialog dlg = new SaveFileDialog())
                        {
                            dlg.Filter = Lauguage.Lan.GetEn("配置文件|*.cfg");
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                SaveFile(dlg.FileName);
                                sourcePath = dlg.FileName;
                            }
                        }
                    }
                    else
                    {
                        SaveFile(Program.DefaultPath);
                    }
                    break;
                case DialogResult.Cancel:
                    return;
            }
            // The backup name joins the date and time parts without zero padding. For example,
            // month 1 and day 12 give the digits "112", just as month 11 and day 2 do.
            bakupDir += "\\" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + ".cfg";
            if (string.IsNullOrEmpty(sourcePath))
            {
                return;
            }
            // File.Copy is called without overwrite, so an existing file with the same name makes
            // it throw.
            File.Copy(sourcePath, bakupDir);
            InsertSysLog(Lauguage.Lan.GetEn("备份配文件") + bakupDir);
            MessageBox.Show("Backup Success path:" + bakupDir, "info", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Scans for devices after an optional checkout. Controls are rebuilt with InitControls
        /// only when the scan dialog returns OK.
        /// </summary>
        private void tool_Scan_Click(object sender, EventArgs e)
        {
            if (Program.Param.SettingCheckout)
            {
                using (FrmCheckout frm = new FrmCheckout())
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            using (FrmScanDrv frm = new FrmScanDrv())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitControls();
                }
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            TileHorizontal();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            VerticalArrangement();
        }

        /// <summary>
        /// Starts adding a device after an optional checkout. Design mode arms placement with a
        /// cross cursor, as the drawing buttons do. Display mode goes straight to the batch dialog
        /// by clicking tool_NewMulti, whose handler repeats the checkout test, so with
        /// SettingCheckout set the checkout dialog appears again there.
        /// </summary>
        private void tool_NewDev_Click(object sender, EventArgs e)
        {
            if (Program.Param.SettingCheckout)
            {
                using (FrmCheckout frm = new FrmCheckout())
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            if (!Program.Param.DisPlayMode)
            {
                panel_Main.Cursor = Cursors.Cross;
                SelControl = true;
            }
            else
            {
                tool_NewMulti.PerformClick();
            }  
        }

        /// <summary>
        /// Creates one or more devices from a single DevProperty dialog. Each new device gets a
        /// copy of the template's settings, its own bus address, and a staggered position on the
        /// panel. Multi-channel types expand into one control per channel. Errors are logged
        /// through Program.ErrorDlg, and controls added before the error are kept.
        /// </summary>
        private void tool_NewMulti_Click(object sender, EventArgs e)
        {
            try
            {

                if (Program.Param.SettingCheckout)
                {
                    using (FrmCheckout frm = new FrmCheckout())
                    {
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                using (DevProperty frm = new DevProperty())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        int x = 0, y = 0, count, address = 0;
                        // Clears the current selection so the new controls do not join an older
                        // multi-selection.
                        Tools.MyControl.SelectedItem.Clear();
                        count = frm.DevCount;
                        // Finds the first address. For the two JMBDYB types in comm mode 0 it is
                        // the last part of a four-part dotted IP address, so an address ending in
                        // .20 gives 20. Other forms leave it at 0. Any other device type uses the
                        // dialog's Address.
                        if (frm.GetModuleInfo.DevType == DeviceModel.DeviceType.JMBDYB || frm.GetModuleInfo.DevType==DeviceModel.DeviceType.JMBDYBLINE)
                        {
                            if (frm.GetModuleInfo.DevCommMode == 0)
                            {
                                string[] temp = frm.GetModuleInfo.IPAddress.Split('.');
                                if (temp.Length == 4)
                                {
                                    address = Convert.ToInt32(temp[3]);
                                }
                            }
                            else
                            {
                                address = 0;
                            }
                        }
                        else
                        {
                            address = frm.GetModuleInfo.Address;
                        }
                        ModuleInfo module = frm.GetModuleInfo;
                        for (int i = 0; i < count; i++)
                        {
                            // These four types are multi-channel: the template's StartRegisterAddr
                            // is used as the channel count, and each channel becomes its own
                            // control with StartRegisterAddr set to its channel index. A count of
                            // 0 creates no controls but still advances the address.
                            if (module.DevType == DeviceModel.DeviceType.HWSR0310 || module.DevType == DeviceModel.DeviceType.HWSR03 || module.DevType == DeviceModel.DeviceType.HWS21 || module.DevType == DeviceModel.DeviceType.R20)
                            {
                                string key = string.Empty;
                                for (int j = 0; j <module.StartRegisterAddr; j++)
                                {
                                    ModuleInfo info = new ModuleInfo();
                                    // The first channel's generated Key becomes ParentID for every
                                    // channel of that device, including the first one, which
                                    // therefore points to itself.
                                    if (j == 0)
                                    {
                                        key = info.Key;
                                    }
                                    info.IPAddress = module.IPAddress;
                                    info.PassWord = module.PassWord;
                                    info.ParentID = key;
                                    info.Address = (ushort)address;
                                    info.AlarmFlash = module.AlarmFlash;
                                    info.AlarmFrq = module.AlarmFrq;
                                    info.BackColor = module.BackColor;
                                    info.BorderColor = module.BorderColor;
                                    info.BorderWidth = module.BorderWidth;
                                    info.BuzzerEn = module.BuzzerEn;
                                    info.DelayOutput = module.DelayOutput;
                                    info.DevLocation = module.DevLocation;
                                    // Channel names follow "name-address#channel". For example,
                                    // with template name "Room", address 5 and three channels, the
                                    // controls are Room-5#0, Room-5#1 and Room-5#2, and the next
                                    // device starts at Room-6#0.
                                    info.DevName = string.Format("{0}-{1}#{2}", module.DevName, info.Address.ToString(), j);
                                    info.DevType = module.DevType;
                                    info.Graphics_Mode = module.Graphics_Mode;
                                    info.Enable = module.Enable;
                                    info.EnableAlarm = module.EnableAlarm;
                                    info.AlarmDelay = module.AlarmDelay;
                                    info.Font = module.Font;
                                    info.FontSize = module.FontSize;
                                    info.Graphics = module.Graphics;
                                    info.Height = module.Height;
                                    info.HumiAdjust = module.HumiAdjust;
                                    info.HumiAvgValue = module.HumiAvgValue;
                                    info.HumiButAlarmValue = module.HumiButAlarmValue;
                                    info.HumiButEn = module.HumiButEn;
                                    info.HumiFillColor = module.HumiFillColor;
                                    info.HumiTopAlarmValue = module.HumiTopAlarmValue;
                                    info.HumiTopEn = module.HumiTopEn;
                                    info.IPAddress = module.IPAddress;
                                    info.MaxAlarm = module.MaxAlarm;
                                    info.MaxAlarmColor = module.MaxAlarmColor;
                                    info.MaxValue = module.MaxValue;
                                    info.MinAlarm = module.MinAlarm;
                                    info.MinAlarmColor = module.MinAlarmColor;
                                    info.MinValue = module.MinValue;
                                    info.NormalColor = module.NormalColor;
                                    info.Port = module.Port;
                                    info.ResetTime = module.ResetTime;
                                    info.SaveAlarm = module.SaveAlarm;
                                    info.SaveData = module.SaveData;
                                    info.ShowBorder = module.ShowBorder;
                                    info.ShowValue = module.ShowValue;
                                    info.StartRegisterAddr =(ushort)j;
                                    info.TempAdjust = module.TempAdjust;
                                    info.TempAvgValue = module.TempAvgValue;
                                    info.TempButAlarmValue = module.TempButAlarmValue;
                                    info.TempButEn = module.TempButEn;
                                    info.TempFillColor = module.TempFillColor;
                                    info.TempMaxValue = module.TempMaxValue;
                                    info.TempMinValue = module.TempMinValue;
                                    info.TempTopAlarmValue = module.TempTopAlarmValue;
                                    info.TempTopEn = module.TempTopEn;
                                    info.Type = module.Type;
                                    info.TypeName = module.TypeName;
                                    info.Width = module.Width;
                                    info.AlarmMode = module.AlarmMode;
                                    info.Graphics_Mode = module.Graphics_Mode;
                                    // Position is taken before the step, so the first control sits
                                    // at y = 0.
                                    info.Xpos = x;
                                    info.Ypos = y;
                                    info.AlarmMode = module.AlarmMode;
                                    info.SendAlarmCount = module.SendAlarmCount;
                                    info.NormalSaveFrq = module.NormalSaveFrq;
                                    info.AlarmSaveFrq = module.AlarmSaveFrq;
                                    info.SaveMode = module.SaveMode;
                                    info.DevCommMode = module.DevCommMode;
                                    info.PassWord = module.PassWord;
                                    info.ParentID = key;
                                    info.ClassName = string.Empty;
                                    // Each new control is placed 10 px lower than the previous
                                    // one. When the next one would run past the panel bottom, a
                                    // new column starts at x + Width. For example, with panel
                                    // height 100 and control height 40, the controls sit at y = 0,
                                    // 10, ..., 60, and then the next column starts at y = 0.
                                    y += 10;
                                    if (y + info.Height > panel_Main.Height)
                                    {
                                        y = 0;
                                        x += info.Width;
                                    }
                                    // The control is created, registered under its Key in
                                    // Program.Param.Controls, logged and redrawn one at a time, so
                                    // the panel refreshes once per control.
                                    CreateControl(info);
                                  
                                    Program.Param.Controls.Add(info.Key, info);
                                    panel_Main.Cursor = Cursors.Default;
                                    InsertSysLog(Lauguage.Lan.GetEn("添加设备") + info.DevName);
                                    RefreshControls();
                                }
                                // All channels of one device share an address, and the address
                                // advances once per device.
                                address++;
                            }
                            else
                            {
                                // Single-channel types become one control per device, copying the
                                // template's StartRegisterAddr and ParentID unchanged.
                                ModuleInfo info = new ModuleInfo();
                                info.Address = (ushort)address;
                                info.AlarmFlash = module.AlarmFlash;
                                info.AlarmFrq = module.AlarmFrq;
                                info.BackColor = module.BackColor;
                                info.BorderColor = module.BorderColor;
                                info.BorderWidth = module.BorderWidth;
                                info.BuzzerEn = module.BuzzerEn;
                                info.DelayOutput = module.DelayOutput;
                                info.DevLocation = module.DevLocation;
                                // The name is the template name followed directly by the address,
                                // so "Dev" at address 7 becomes "Dev7".
                                info.DevName = module.DevName + info.Address.ToString();
                                info.DevType = module.DevType;
                                info.Graphics_Mode = module.Graphics_Mode;
                                info.Enable = module.Enable;
                                info.EnableAlarm = module.EnableAlarm;
                                info.AlarmDelay = module.AlarmDelay;
                                info.Font = module.Font;
                                info.FontSize = module.FontSize;
                                info.Graphics = module.Graphics;
                                info.Height = module.Height;
                                info.HumiAdjust = module.HumiAdjust;
                                info.HumiAvgValue = module.HumiAvgValue;
                                info.HumiButAlarmValue = module.HumiButAlarmValue;
                                info.HumiButEn = module.HumiButEn;
                                info.HumiFillColor = module.HumiFillColor;
                                info.HumiTopAlarmValue = module.HumiTopAlarmValue;
                                info.HumiTopEn = module.HumiTopEn;
                                info.IPAddress = module.IPAddress;
                                info.MaxAlarm = module.MaxAlarm;
                                info.MaxAlarmColor = module.MaxAlarmColor;
                                info.MaxValue = module.MaxValue;
                                info.MinAlarm = module.MinAlarm;
                                info.MinAlarmColor = module.MinAlarmColor;
                                info.MinValue = module.MinValue;
                                info.NormalColor = module.NormalColor;
                                info.Port = module.Port;
                                info.ResetTime = module.ResetTime;
                                info.SaveAlarm = module.SaveAlarm;
                                info.SaveData = module.SaveData;
                                info.ShowBorder = module.ShowBorder;
                                info.ShowValue = module.ShowValue;
                                info.StartRegisterAddr = module.StartRegisterAddr;
                                info.TempAdjust = module.TempAdjust;
                                info.TempAvgValue = module.TempAvgValue;
                                info.TempButAlarmValue = module.TempButAlarmValue;
                                info.TempButEn = module.TempButEn;
                                info.TempFillColor = module.TempFillColor;
                                info.TempMaxValue = module.TempMaxValue;
                                info.TempMinValue = module.TempMinValue;
                                info.TempTopAlarmValue = module.TempTopAlarmValue;
                                info.TempTopEn = module.TempTopEn;
                                info.Type = module.Type;
                                info.TypeName = module.TypeName;
                                info.Width = module.Width;
                                info.AlarmMode = module.AlarmMode;
                                info.Graphics_Mode = module.Graphics_Mode;
                                info.Xpos = x;
                                info.Ypos = y;
                                info.AlarmMode = module.AlarmMode;
                                info.SendAlarmCount = module.SendAlarmCount;
                                info.NormalSaveFrq = module.NormalSaveFrq;
                                info.AlarmSaveFrq = module.AlarmSaveFrq;
                                info.SaveMode = module.SaveMode;
                                info.DevCommMode = module.DevCommMode;
                                info.PassWord = module.PassWord;
                                info.ParentID = module.ParentID;
                                info.ClassName = string.Empty;
                                // Only JMBDYB in comm mode 0 (not JMBDYBLINE) rewrites the last IP
                                // part to the current address, so a batch gets consecutive IP
                                // addresses that match their addresses.
                                if (info.DevType == DeviceModel.DeviceType.JMBDYB)
                                {
                                    if (info.DevCommMode == 0)
                                    {
                                        string[] temp = info.IPAddress.Split('.');
                                        if (temp.Length == 4)
                                        {
                                            info.IPAddress = temp[0].ToString() + "." + temp[1].ToString() + "." + temp[2].ToString() + "." + address.ToString();
                                        }
                                    }
                                }
                  
                                y += 10;
                                // Unlike the multi-channel branch, the address advances here,
                                // before the column check.
                                address++;
                                if (y + info.Height > panel_Main.Height)
                                {
                                    y = 0;
                                    x += info.Width;
                                }
                                CreateControl(info);
                                Program.Param.Controls.Add(info.Key, info);
                                panel_Main.Cursor = Cursors.Default;
                                InsertSysLog(Lauguage.Lan.GetEn("添加设备") + info.DevName);
                                RefreshControls();
                            }
                        }
                        // After the whole batch, the tree is rebuilt once and the layout is marked
                        // modified, which is what later makes the backup handler prompt to save.
                        InitTreeList();
                        Tools.MyControl.Modified = true;
                    }
                }
            }
            catch (Exception err)
            {
                ErrorInfo info = new ErrorInfo();
                info.SubName = "tool_NewMulti_Click";
                info.ErrDateTime = DateTime.Now;
                info.Point = err.Message;
                info.Contex = err.Source + "\n\r";
                info.Contex += err.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(info);
            }
        }

        /// <summary>
        /// Starts or stops monitoring. It needs the ConfigSys permission, and the current mode is
        /// read from menu_Start's text.
        /// </summary>
        private void menu_Start_Click(object sender, EventArgs e)
        {
            if (!Program.UserInfo.ConfigSys)
            {
                MessageBox.Show(Lauguage.Lan.GetEn("权限不足如果要继续此操作请切换用户，或向管理员申请权限！"),Lauguage.Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Compares against the same localized string that the stop branch writes back, so the
            // two texts must stay identical for the toggle to work.
            if (menu_Start.Text == Lauguage.Lan.GetEn("启动"))
            {
                if (Program.Param.SettingCheckout)
                {
                    using (FrmCheckout frm = new FrmCheckout())
                    {
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                // Starting needs only the checkout. Stopping below also asks for confirmation and
                // then restores the start label itself.
                RunStatus();            
            }
            else
            {
                if (Program.Param.SettingCheckout)
                {
                    using (FrmCheckout frm = new FrmCheckout())
                    {
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                if (MessageBox.Show(Lauguage.Lan.GetEn(LAN_MSG_STOP), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }                 
                StopStatus();
                menu_Start.Text = Lauguage.Lan.GetEn("启动");
            }
        }

        private void panel_Main_Click(object sender, EventArgs e)
        {
           
            // Clicking empty panel space clears the static focus name held by Tools.MyControl.
            Tools.MyControl.FocusName = string.Empty;
        }

    

        /// <summary>
        /// Opening tab 1 or tab 2 clears that tab's flash flag and sets its icon to a fixed image
        /// index (2 for tab 1, 1 for tab 2).
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                m_Flash_Alarm = false;
                tabControl1.TabPages[1].ImageIndex = 2;
            }
            if (tabControl1.SelectedIndex == 2)
            {
                m_Flash_Event = false;
                tabControl1.TabPages[2].ImageIndex = 1;
            }

        }

    
    }
}
