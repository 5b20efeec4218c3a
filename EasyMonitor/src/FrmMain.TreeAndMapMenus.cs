/*
 * Handles the main form's map editing and its menu and toolbar commands. It builds the class tree
 * from the database, drags and resizes the map panel with the mouse, places, selects, aligns,
 * sizes and moves device controls, and opens and saves configuration files. It also changes
 * settings, starts and stops running, opens the history and alarm windows and sorts the event
 * lists. The mouse handlers share drag state: MouseDown records the press point and panel size,
 * MouseMove reads them, and MouseUp clears the flags. Most commands find device controls by
 * scanning panel_Main.Controls and work through static MyControl state such as SelectedItem,
 * SelectMainName, RunStatus, Modified and LOCK. Program.Param.Controls is kept next to the panel's
 * children, so adding and clearing touch both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tools;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region Treelist 菜单
        #region Group ORG 树形菜单
        /// <summary>
        /// Builds a node for each record whose sParentID is '0' and fills in its subtree by
        /// recursion. Root is reassigned on every pass, so on return it holds the node of the last
        /// such record. If the list is null or empty, Root keeps whatever the caller passed. Any
        /// exception, including one thrown deep inside RecursionSub, is caught here and written to
        /// the error log rather than rethrown.
        /// </summary>
        private void LoadTreeData(ref TreeNode Root)
        {
            try
            {
                // The Class field is replaced on each call, and RecursionSub reads that same
                // field, so RecursionSub must only run after this assignment.
                Class = new DataCentre.BLLClass(Program.Param.DataBaseType, Program.Param.ConnectionString);
                // The filter is passed as condition text: records with parent ID '0' form the top
                // level of the tree.
                IList<Module.Class> clist = Class.GetModelList("sParentID='0'");
                if (clist != null)
                {
                    for (int i = 0; i < clist.Count; i++)
                    {
                        // The Text of each node is the record's name and its Tag is the record's
                        // sID, which RecursionSub uses as the parent key for the next level.
                        Root = new TreeNode();
                        Root.Text = clist[i].sName;
                        Root.Tag = clist[i].sID;
                        RecursionSub(Root);
                    }
                }
            }
            catch (Exception e)
            {
                Module.ErrorInfo einfo = new Module.ErrorInfo();
                einfo.SubName = "LoadTreeData";
                einfo.ErrDateTime = DateTime.Now;
                einfo.Point = e.Message;
                einfo.Contex = e.Source + "\n\r";
                einfo.Contex += e.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(einfo);
            }
        }
        /// <summary>
        /// Depth-first fill: for each record whose sParentID equals Node.Tag, it adds a child node
        /// and recurses into it. The recursion goes as deep as the data does and has no visited
        /// check, so the parent links must form a tree. It has no try/catch of its own; any failure
        /// goes up to LoadTreeData.
        /// </summary>
        private void RecursionSub(TreeNode Node)
        {
            // Single quotes in the tag are doubled so that an ID containing ' stays inside the
            // quoted literal of the filter text; for example, an ID of a'b becomes
            // sParentID='a''b'.
            IList<Module.Class> clist = Class.GetModelList("sParentID='" + Node.Tag.ToString().Replace("'", "''") + "'");
            if (clist != null)
            {
                for (int i = 0; i < clist.Count; i++)
                {
                    // The child is added under Node before the recursion, so the subtree is built
                    // into the live node and each level is attached as soon as it is read.
                    TreeNode subnode = Node.Nodes.Add(clist[i].sName);
                    subnode.Text = clist[i].sName;
                    subnode.Tag = clist[i].sID;
                    RecursionSub(subnode);
                }
            }
        }
        #endregion
        #endregion
        #region Map编辑菜单
        /// <summary>
        /// Does three jobs on every mouse move over the map panel. It shows the edit-mode status
        /// text, picks a resize or move handle while no drag is under way, and applies the drag
        /// while the button is held. It then copies any size change into Program.Param. Dragging is
        /// not gated by RunStatus; only the status text is.
        /// </summary>
        private void panel_Main_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The status line with panel size and cursor position is shown only while not
                // running and not in display mode.
                if (!Tools.MyControl.RunStatus)
                {
                    if(!Program.Param.DisPlayMode)
                    {
                        lab_Status.Text = "Edit      Size：" + panel_Main.Width.ToString() + " * " + panel_Main.Height.ToString() + "     X: " + e.X.ToString() + "   Y: " + e.Y.ToString();
                    }
                }
                // The handle is chosen only until the first drag step sets m_MouseDowned. After
                // that, m_Direction stays fixed for the whole drag, even when the pointer leaves
                // the handle zone, until MouseUp clears it.
                if (!m_MouseDowned)
                {
                    // Each handle is a strip about 5 pixels wide at the middle of one edge,
                    // computed with integer division. For a panel 800 wide, (795)/2 = 397 and
                    // (805)/2 = 402, so the top handle covers X 397 to 401 with Y up to 5.
                    // Anywhere outside the four strips means a whole-panel move.
                    if (e.Location.X >= (panel_Main.Width - 5) / 2 && e.Location.X < (panel_Main.Width + 5) / 2 && e.Location.Y <= 5)
                    {
                        panel_Main.Cursor = Cursors.SizeNS;
                        m_Direction = "UP";
                    }
                    else if (e.Location.X >= (panel_Main.Width - 5) / 2 && e.Location.X < (panel_Main.Width + 5) / 2 && e.Location.Y > panel_Main.Height - 5)
                    {
                        panel_Main.Cursor = Cursors.SizeNS;
                        m_Direction = "DOWN";
                    }
                    else if (e.Location.X <= 5 && e.Location.Y >= (panel_Main.Height - 5) / 2 && e.Location.Y <= (panel_Main.Height + 5) / 2)
                    {
                        panel_Main.Cursor = Cursors.SizeWE;
                        m_Direction = "LEFT";
                    }
                    else if (e.Location.X >= panel_Main.Width - 5 && e.Location.Y >= (panel_Main.Height - 5) / 2 && e.Location.Y <= (panel_Main.Height + 5) / 2)
                    {
                        panel_Main.Cursor = Cursors.SizeWE;
                        m_Direction = "RIGHT";
                    }
                    else
                    {
                        panel_Main.Cursor = Cursors.SizeAll;
                        m_Direction = "NORMAL";
                    }
                }
                // m_MouseDown is set in panel_Main_MouseDown and cleared in MouseUp. e.Location is
                // relative to the panel, which itself moves during UP, LEFT and NORMAL drags.
                if (m_MouseDown)
                {
                    switch (m_Direction)
                    {
                        case "UP":
                            // Moving Top by the pointer offset and growing Height by the same
                            // amount keeps the bottom edge still. Example: press at Y=3, move up
                            // 10 px, so e.Y=-7; Top drops by 10 and Height grows by 10. That puts
                            // the edge back under the pointer, so the next offset starts near zero
                            // again.
                            panel_Main.Top += e.Location.Y - m_Point.Y;
                            panel_Main.Height += m_Point.Y - e.Location.Y;
                            m_MouseDowned = true;
                            break;
                        case "DOWN":
                            // The top does not move here, so the height is computed in absolute
                            // terms from the height recorded at MouseDown. Example: press at Y=598
                            // on a 600-high panel, pointer now at Y=650, giving 650-598+600 = 652.
                            panel_Main.Height = e.Location.Y - m_Point.Y + m_HeightTemp;
                            m_MouseDowned = true;
                            break;
                        case "LEFT":
                            // Same rule as UP, applied horizontally: the right edge stays put
                            // while the left edge follows the pointer.
                            panel_Main.Left += e.Location.X - m_Point.X;
                            panel_Main.Width += m_Point.X - e.Location.X;
                            m_MouseDowned = true;
                            break;
                        case "RIGHT":
                            // Absolute width from the width at MouseDown, as in the DOWN case.
                            panel_Main.Width = e.Location.X - m_Point.X + m_WidthTemp;
                            m_MouseDowned = true;
                            break;
                        case "NORMAL":
                            // A whole-panel move shifts both Left and Top by the pointer's offset
                            // from the press point; the size is unchanged.
                            panel_Main.Left += e.Location.X - m_Point.X;
                            panel_Main.Top += e.Location.Y - m_Point.Y;
                            m_MouseDowned = true;
                            break;
                    }
                }
                // Runs on every move, not only during a drag, but it only writes and marks the map
                // modified when the size really differs from the stored map size.
                if (Program.Param.MapHeight != panel_Main.Height || Program.Param.MapWidth != panel_Main.Width)
                {
                    Program.Param.MapHeight = panel_Main.Height;
                    Program.Param.MapWidth = panel_Main.Width;
                    Tools.MyControl.Modified = true;
                }
            }
            catch (Exception ex)
            {
                Module.ErrorInfo einfo = new Module.ErrorInfo();
                einfo.SubName = "panel_Main_MouseMove";
                einfo.ErrDateTime = DateTime.Now;
                einfo.Point = ex.Message;
                einfo.Contex = ex.Source + "\n\r";
                einfo.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(einfo);
            }
        }
        /// <summary>
        /// Rebuilds the device-name list and the key list side by side from the panel's device
        /// controls, so index i in both lists refers to the same control.
        /// </summary>
        private void tool_Reset_Click(object sender, EventArgs e)
        {
            try
            {
                cmb_FindObject.Items.Clear();
                tool_Key.Items.Clear();
                foreach (Control item in panel_Main.Controls)
                {
                    Type t = item.GetType();
                    // The exact-type test skips any control whose runtime type is a subclass of
                    // MyControl; the same test is used in every scan in this file.
                    if (t == typeof(Tools.MyControl))
                    {
                        Tools.MyControl obj = (Tools.MyControl)item;
                        cmb_FindObject.Items.Add(obj.ModuleInfo.DevName);
                        tool_Key.Items.Add(obj.ModuleInfo.Key);
                    }
                }
                // Both lists get the same number of items, so selecting index 0 in both keeps them
                // aligned. With no devices, both stay empty and unselected.
                if (cmb_FindObject.Items.Count > 0)
                {
                    cmb_FindObject.SelectedIndex = 0;
                    tool_Key.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Module.ErrorInfo einfo = new Module.ErrorInfo();
                einfo.SubName = "tool_Reset_Click";
                einfo.ErrDateTime = DateTime.Now;
                einfo.Point = ex.Message;
                einfo.Contex = ex.Source + "\n\r";
                einfo.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(einfo);
            }
        }
        /// <summary>
        /// Marks every device control on the panel as selected, then redraws.
        /// </summary>
        private void menu_SelectAll_Click(object sender, EventArgs e)
        {
            foreach (Control item in panel_Main.Controls)
            {
                Type t = item.GetType();
                if (t == typeof(Tools.MyControl))
                {
                    Tools.MyControl obj = (Tools.MyControl)item;
                    obj.Selected = true;
                }
            }
            RefreshControls();
        }
        /// <summary>
        /// Clears the whole map after the optional settings password check and a Yes/No
        /// confirmation. Any answer other than OK in the check dialog, or No in the confirmation,
        /// leaves everything as it was.
        /// </summary>
        private void menu_DeleteAll_Click(object sender, EventArgs e)
        {
            if(Program.Param.SettingCheckout)
            {
                using (FrmCheckout dig = new FrmCheckout())
                {
                    if (dig.ShowDialog() != DialogResult.OK) return;
                }
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn(LAN_MSG_DELETE_ALL), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Both the panel's child controls and the device table in Program.Param are
                // cleared together, so the map and the saved model stay in step.
                panel_Main.Controls.Clear();
                Program.Param.Controls.Clear();
                InsterSysEvents(LAN_EV_CONFIG,"Delete all Controls");
                InsertSysLog(Lauguage.Lan.GetEn("清除所有设备"));
                m_StartPoint = 0;
            }
        }
        #endregion

        /// <summary>
        /// Needs the EditDev right and does nothing at all without it. Opens the property view of
        /// every device whose Key equals the key box text, so if two devices share a key, both
        /// open.
        /// </summary>
        private void tool_Property_Click(object sender, EventArgs e)
        {
            if (Program.UserInfo.EditDev)
            {
                foreach (Control item in panel_Main.Controls)
                {
                    Type t = item.GetType();
                    if (t == typeof(Tools.MyControl))
                    {
                        Tools.MyControl obj = (Tools.MyControl)item;
                        if (obj.ModuleInfo.Key == tool_Key.Text)
                        {
                            obj.ShowProperty();
                        }
                    }
                }
            }    
        }

        /// <summary>
        /// FocusName is a static on MyControl, so the focused key is shared by all device controls.
        /// SetControlsPoint and the flash counter are set before RefreshControls, which redraws
        /// with them.
        /// </summary>
        private void tool_Find_Click(object sender, EventArgs e)
        {
            Tools.MyControl.FocusName = tool_Key.Text;
            SetControlsPoint(Tools.MyControl.FocusName);
            FlashCNT = FlashTime*2;
            RefreshControls();
        }

        /// <summary>
        /// Records the chosen path in Program.Param.ConfigPath and saves there. meu_Save_Click
        /// writes to Program.DefaultPath instead, and Save As does not change DefaultPath.
        /// </summary>
        private void menu_SaveAs_Click(object sender, EventArgs e)
        {
            if(Program.Param.SettingCheckout)
            {
                using (FrmCheckout dig = new FrmCheckout())
                {
                    if (dig.ShowDialog() != DialogResult.OK) return;
                }
            }
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Lauguage.Lan.GetEn("配置文件|*.cfg");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Program.Param.ConfigPath = dlg.FileName;
                    SaveFile(dlg.FileName);
                }
            }    
        }

        /// <summary>
        /// Starts a panel drag, and in edit mode it may also place a new control. A right click
        /// first cancels any pending placement, so a right click never creates a control. The press
        /// point and the panel size are stored last, for panel_Main_MouseMove to read.
        /// </summary>
        private void panel_Main_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                SelControl = false;
                panel_Main.Cursor = Cursors.Default;
            }
            if (!Tools.MyControl.RunStatus)
            {
                // Every press in edit mode empties the shared selection list before
                // RefreshControls redraws.
                Tools.MyControl.SelectedItem.Clear();
                if (SelControl)
                {
                    // The new control's position is the click point in panel coordinates, and its
                    // type is the one armed by menu_NewControls_Click.
                    Module.ModuleInfo info = new Module.ModuleInfo();
                    info.Type = SelControlType;
                    info.Xpos = e.X;
                    info.Ypos = e.Y;
                    info.Language = Program.Param.Language;
                    CreateControl(info);
                    // DevType and TypeName are set after CreateControl has already run with this
                    // info. The table entry is keyed by info.Key as it stands after that call.
                    info.DevType = Module.DeviceModel.DeviceType.Label;
                    info.TypeName = Module.DeviceModel.DeviceType.Label.ToString();
                    // Only the armed type is reset; SelControl and the cross cursor stay as they
                    // were.
                    SelControlType = 0;
                    Program.Param.Controls.Add(info.Key, info);
                }
                RefreshControls();
            }
            // These fields are set even while running, so the panel can still be dragged in run
            // mode.
            m_MouseDown = true;
            m_HeightTemp = panel_Main.Height;
            m_WidthTemp = panel_Main.Width;
            m_Point = e.Location;
        }

        #region 菜单
        /// <summary>
        /// Saves to Program.DefaultPath after the optional settings password check, then writes a
        /// system log entry.
        /// </summary>
        private void meu_Save_Click(object sender, EventArgs e)
        {
            if(Program.Param.SettingCheckout)
            {
                using (FrmCheckout dig = new FrmCheckout())
                {
                    if (dig.ShowDialog() != DialogResult.OK) return;
                }
            }
            SaveFile(Program.DefaultPath);
            InsertSysLog(Lauguage.Lan.GetEn("保存配置文件"));
        }

        /// <summary>
        /// The check mark and the collapsed state of Panel2 are kept as opposites: checked means
        /// the lower panel is shown.
        /// </summary>
        private void menu_SystemInfo_Click(object sender, EventArgs e)
        {
            menu_SystemInfo.Checked = !menu_SystemInfo.Checked;
            splitContainer1.Panel2Collapsed = !menu_SystemInfo.Checked;
        }

        private void menu_Status_Click(object sender, EventArgs e)
        {
            menu_Status.Checked = !menu_Status.Checked;
            status_Main.Visible = menu_Status.Checked;
        }

        /// <summary>
        /// A single check mark controls both tool strips.
        /// </summary>
        private void menu_Tools_Click(object sender, EventArgs e)
        {
            menu_Tools.Checked = !menu_Tools.Checked;
            tool_Main.Visible = menu_Tools.Checked;
            toolStrip1.Visible = menu_Tools.Checked;
        }
        #endregion
        #region New Controls
        /// <summary>
        /// 新添加的几种设备
        /// </summary>
        private void menu_NewControls_Click(object sender, EventArgs e)
        {
            // Tag 0 cancels placement, and tags 1 to 4 arm it with a cross cursor. SelControlType
            // takes the tag in every case, so a tag outside 0 to 4 changes the type without
            // touching the cursor or SelControl. A null Tag converts to 0; non-numeric text
            // throws.
            int tag = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
            switch (tag)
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
            }
            SelControlType = tag;
        }
        #endregion

        /// <summary>
        /// Aligns the selected controls to the reference control named by SelectMainName. Tag 1
        /// aligns left edges, 2 right edges, 3 top edges and 4 bottom edges. At least two entries
        /// must be in SelectedItem, but the loops act on each control's own Selected flag. Only
        /// ModuleInfo values change here; RefreshControls runs afterwards whenever SelectedItem is
        /// not null, even if nothing moved.
        /// </summary>
        private void memu_UpAlign_Click(object sender, EventArgs e)
        {
            // These defaults of 10 are used as the reference when no control's Key matches
            // SelectMainName.
            int RefX = 10;
            int RefY = 10;
            int RefW = 10;
            int RefH = 10;
            // The cast requires a ToolStripMenuItem sender; tool_Left_Click is the same logic for
            // toolbar buttons.
            int tag = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
            if (Tools.MyControl.SelectedItem != null)
            {
                if (Tools.MyControl.SelectedItem.Count > 1)
                {
                    foreach (Control item in panel_Main.Controls)
                    {
                        Type t = item.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl obj = (Tools.MyControl)item;
                            if (obj.ModuleInfo.Key == Tools.MyControl.SelectMainName)
                            {
                                RefX = obj.ModuleInfo.Xpos;
                                RefY = obj.ModuleInfo.Ypos;
                                RefW = obj.ModuleInfo.Width;
                                RefH = obj.ModuleInfo.Height;
                                break;
                            }
                        }
                    }
                    switch (tag)
                    {
                        case 1:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Xpos = RefX;
                                    }
                                }
                            }
                            break;
                        case 2:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        // Right alignment: with a reference X=100 and W=80, and an
                                        // item 50 wide, X becomes 130, so both right edges end at
                                        // 180. The reference control itself gets 100+80-80 = 100
                                        // and does not move.
                                        obj.ModuleInfo.Xpos = RefX + RefW - obj.ModuleInfo.Width;
                                    }
                                }
                            }
                            break;
                        case 3:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Ypos = RefY;
                                    }
                                }
                            }
                            break;
                        case 4:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        // The bottom edge is matched the same way: Y = RefY + RefH
                                        // - own height.
                                        obj.ModuleInfo.Ypos = RefY + RefH - obj.ModuleInfo.Height;
                                    }
                                }
                            }
                            break;
                    }
                }
                RefreshControls();
            }
        }

        /// <summary>
        /// Copies the reference control's size to the selected controls. Tag 1 copies the height, 2
        /// the width and 3 both. Unlike the alignment handlers, this search has no break, so if
        /// several controls share the SelectMainName key, the last one found sets the reference.
        /// With no match, the size falls back to 10 by 10.
        /// </summary>
        private void menu_HightSame_Click(object sender, EventArgs e)
        {
            int RefW = 10;
            int RefH = 10;
            int tag = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
            if (Tools.MyControl.SelectedItem != null)
            {
                if (Tools.MyControl.SelectedItem.Count > 1)
                {
                    foreach (Control item in panel_Main.Controls)
                    {
                        Type t = item.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl obj = (Tools.MyControl)item;
                            if (obj.ModuleInfo.Key == Tools.MyControl.SelectMainName)
                            {
                                RefW = obj.ModuleInfo.Width;
                                RefH = obj.ModuleInfo.Height;
                            }
                        }
                    }
                    switch (tag)
                    {
                        case 1:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Height = RefH;
                                    }
                                }
                            }
                            break;
                        case 2:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Width = RefW;
                                    }
                                }
                            }
                            break;
                        case 3:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Width = RefW;
                                        obj.ModuleInfo.Height = RefH;
                                    }
                                }
                            }
                            break;
                    }
                }
                RefreshControls();
            }
        }

        #region ToolBar
        /// <summary>
        /// Toolbar version of memu_UpAlign_Click with the same tag meanings and the same worked
        /// right and bottom alignment. The sender must be a ToolStripButton, or the cast throws
        /// before anything changes.
        /// </summary>
        private void tool_Left_Click(object sender, EventArgs e)
        {
            int RefX = 10;
            int RefY = 10;
            int RefW = 10;
            int RefH = 10;
            int tag = Convert.ToInt32(((ToolStripButton)sender).Tag);
            if (Tools.MyControl.SelectedItem != null)
            {
                if (Tools.MyControl.SelectedItem.Count > 1)
                {
                    foreach (Control item in panel_Main.Controls)
                    {
                        Type t = item.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl obj = (Tools.MyControl)item;
                            if (Tools.MyControl.SelectMainName == obj.ModuleInfo.Key)
                            {
                                RefX = obj.ModuleInfo.Xpos;
                                RefY = obj.ModuleInfo.Ypos;
                                RefW = obj.ModuleInfo.Width;
                                RefH = obj.ModuleInfo.Height;
                                break;
                            }
                        }
                    }
                    switch (tag)
                    {
                        case 1:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Xpos = RefX;
                                    }
                                }
                            }
                            break;
                        case 2:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Xpos = RefX + RefW - obj.ModuleInfo.Width;
                                    }
                                }
                            }
                            break;
                        case 3:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Ypos = RefY;
                                    }
                                }
                            }
                            break;
                        case 4:
                            foreach (Control item in panel_Main.Controls)
                            {
                                Type t = item.GetType();
                                if (t == typeof(Tools.MyControl))
                                {
                                    Tools.MyControl obj = (Tools.MyControl)item;
                                    if (obj.Selected)
                                    {
                                        obj.ModuleInfo.Ypos = RefY + RefH - obj.ModuleInfo.Height;
                                    }
                                }
                            }
                            break;
                    }
                }
                RefreshControls();
            }
        }
        #endregion
        /// <summary>
        /// Ends the drag. Clearing m_MouseDowned lets MouseMove choose a handle again. This resets
        /// the form's cursor, while panel_Main.Cursor is set again on the next MouseMove.
        /// </summary>
        private void panel_Main_MouseUp(object sender, MouseEventArgs e)
        {
            m_MouseDown = false;
            m_MouseDowned = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Centres the map in Panel1 on each axis where it is smaller, and pins that axis to 0
        /// where it is not. Example: Panel1 1000 wide and a map 800 wide give Left = 100.
        /// </summary>
        private void panel_Main_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (panel_Main.Width < splitContainer1.Panel1.Width)
            {
                panel_Main.Left = (splitContainer1.Panel1.Width - panel_Main.Width) / 2;
            }
            else
            { panel_Main.Left = 0; }
            if (panel_Main.Height < splitContainer1.Panel1.Height)
            {
                panel_Main.Top = (splitContainer1.Panel1.Height - panel_Main.Height) / 2;
            }
            else
            { panel_Main.Top = 0; }
        }

        private void menu_Property_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            // Node tags are compared as strings against each control's Key; a device node's
            // NodeTag gives its ID (the device Key).
            if (treeView1.SelectedNode.Tag == null) return;
            // A group node built by LoadTreeData holds the record sID directly, while a device
            // node holds a NodeTag. Either way the value is compared through ToString. Unlike
            // tool_Property_Click, there is no EditDev check here, and every matching control
            // opens.
            object tag = treeView1.SelectedNode.Tag is NodeTag ? ((NodeTag)treeView1.SelectedNode.Tag).ID : treeView1.SelectedNode.Tag;
            foreach (Control item in panel_Main.Controls)
            {
                Type t = item.GetType();
                if (t == typeof(Tools.MyControl))
                {
                    Tools.MyControl obj = (Tools.MyControl)item;
                    if (obj.ModuleInfo.Key == tag.ToString())
                    {
                        obj.ShowProperty();
                    }
                }
            }
        }

        /// <summary>
        /// tool_lock.Checked is kept as the opposite of LOCK. Only the change from LOCK true to
        /// false asks for confirmation, and answering No leaves both unchanged; the change back is
        /// immediate.
        /// </summary>
        private void tool_lock_Click(object sender, EventArgs e)
        {
            if (Tools.MyControl.LOCK)
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("锁定后地图上的设备无法移动，但可通过此按钮解锁。确定执行吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Tools.MyControl.LOCK = false;
                    tool_lock.Checked = true;
                }
            }
            else
            {
                Tools.MyControl.LOCK = true;
                tool_lock.Checked = false;
            }
        }

        /// <summary>
        /// Modal, and disposed when the using block ends.
        /// </summary>
        private void menu_About_Click(object sender, EventArgs e)
        {
            using (FrmAboutBox dlg = new FrmAboutBox())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps one cached history window, created again only when there is none or it has been
        /// disposed (a window shown with Show is disposed when the user closes it). An existing
        /// visible window is brought to the front instead of being opened twice, and it is
        /// maximized in both cases.
        /// </summary>
        private void menu_sub_Data_Click(object sender, EventArgs e)
        {
            if (HistroryFrm == null || HistroryFrm.IsDisposed) HistroryFrm = new FrmHistroyData();
            if (!HistroryFrm.Visible)
            {
                HistroryFrm.Show();
            }
            else
            {
                HistroryFrm.Activate();
            }
            HistroryFrm.WindowState = FormWindowState.Maximized;
        }

        private void menu_sub_AlarmData_Click(object sender, EventArgs e)
        {
            // Same single-window rule as menu_sub_Data_Click, for the alarm window.
            if (AlarmFrm == null || AlarmFrm.IsDisposed) AlarmFrm = new FrmAlarmData();
            if (!AlarmFrm.Visible)
            {
                AlarmFrm.Show();
            }
            else
            {
                AlarmFrm.Activate();
            }
            AlarmFrm.WindowState = FormWindowState.Maximized;
        }
        #region event
        /// <summary>
        /// Clicking the column that is already sorted flips its order; any other column starts
        /// ascending. listAlarm_ColumnClick uses the same lvwColumnSorter object, so the column and
        /// order state is shared: sorting column 2 ascending here and then clicking column 2 in the
        /// alarm list gives descending there.
        /// </summary>
        private void listEvents_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // InitSystem replaces the sorter the constructor attached and only a login attaches
            // it again, so without a login (AutoRun) the list is given the current one here.
            listEvents.ListViewItemSorter = lvwColumnSorter;
            listEvents.Sort();
        }

        private void listAlarm_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // The current sorter, as in listEvents_ColumnClick (also without a login).
            listAlarm.ListViewItemSorter = lvwColumnSorter;
            listAlarm.Sort();
        }
        #endregion

        #region Data
        /// <summary>
        /// Shows history for the selected device node in a fresh window, disposed at the end of the
        /// using block. For a tag that is not a NodeTag, the cast throws; for a null tag, reading
        /// ID throws. The empty catch swallows both, so nothing is shown.
        /// </summary>
        private void menu_Data_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            using (FrmHistroyData dlg = new FrmHistroyData())
            {
                try
                {
                    NodeTag node = (NodeTag)treeView1.SelectedNode.Tag;
                    dlg.ShowHistroyData(node.ID);
                }
                catch { }
            }
        }
        #endregion

        /// <summary>
        /// Opening is refused while running. Otherwise it runs the optional password check and
        /// offers to save unsaved changes first. Cancelling the Save dialog in that step still goes
        /// on to the Open dialog, and cancelling the Open dialog leaves the current map loaded.
        /// </summary>
        private void menu_Open_Click(object sender, EventArgs e)
        {
            if (Tools.MyControl.RunStatus)
            {
                MessageBox.Show(Lauguage.Lan.GetEn("系统正在运行不能打开配置文件，请先停止运行！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (Program.Param.SettingCheckout)
                {
                    using (FrmCheckout dig = new FrmCheckout())
                    {
                        if (dig.ShowDialog() != DialogResult.OK) return;
                    }
                }
                if (Tools.MyControl.Modified)
                {
                    if (MessageBox.Show(Lauguage.Lan.GetEn(LAN_MSG_SAVE), "Open", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // With no default path yet, the save goes through a Save dialog; otherwise
                        // it overwrites the default file.
                        if (String.IsNullOrEmpty(Program.DefaultPath))
                        {
                            using (SaveFileDialog dlgsave = new SaveFileDialog())
                            {
                                dlgsave.Filter = Lauguage.Lan.GetEn("配置文件|*.cfg");
                                if (dlgsave.ShowDialog() == DialogResult.OK)
                                {
                                    SaveFile(dlgsave.FileName);
                                }
                            }
                        }
                        else
                        {
                            SaveFile(Program.DefaultPath);
                        }
                    }
                }
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = Lauguage.Lan.GetEn("配置文件|*.cfg");
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // DefaultPath is set before OpenFile and is stored in the registry after
                        // it. The tree is rebuilt last so it reflects the newly loaded devices.
                        Program.DefaultPath = dlg.FileName;
                        OpenFile(dlg.FileName);
                        SaveRegistry(Program.DefaultPath);
                        InitTreeList();
                    }
                }
            }
        }

        /// <summary>
        /// After the settings dialog returns OK, the new settings are pushed into the static
        /// MyControl fields and the serial port is opened if Scan485 is set. The map is then sized
        /// to the background image and centred with the same rule as panel_Main_MouseDoubleClick.
        /// Device positions and the tree are refreshed last. Any result other than OK changes
        /// nothing.
        /// </summary>
        private void menu_Config_Click(object sender, EventArgs e)
        {
            if(Program.Param.SettingCheckout)
            {
                using (FrmCheckout dig = new FrmCheckout())
                {
                    if (dig.ShowDialog() != DialogResult.OK) return;
                }
            }
            using (FrmConfig dig = new FrmConfig())
            {
                if (dig.ShowDialog() == DialogResult.OK)
                {
                    Tools.MyControl.Modified = true;
                    Tools.MyControl.Password = Program.Param.Password;
                    Tools.MyControl.Verification = Program.Param.SettingCheckout;
                    if (Program.Param.Scan485)
                    {
                        OpenComm();
                    }
                    BackImage = GetImageData(Program.Param.BackImage);
                    // With an image, the panel takes the image's pixel size; without one, the
                    // panel's background image is cleared and its size is kept.
                    if (BackImage != null)
                    {
                        panel_Main.Width = BackImage.Width;
                        panel_Main.Height = BackImage.Height;
                    }
                    else
                    { panel_Main.BackgroundImage = null; }
                    if (panel_Main.Width < splitContainer1.Panel1.Width)
                    {
                        panel_Main.Left = (splitContainer1.Panel1.Width - panel_Main.Width) / 2;
                    }
                    else
                    { panel_Main.Left = 0; }
                    if (panel_Main.Height < splitContainer1.Panel1.Height)
                    {
                        panel_Main.Top = (splitContainer1.Panel1.Height - panel_Main.Height) / 2;
                    }
                    else
                    { panel_Main.Top = 0; }
                    ResetControlsPoint();
                    InitTreeList();
                }
            }
        }
        #region SeepBut
        /// <summary>
        /// Switches the split layout orientation and runs InitUI. splitContainer2's orientation is
        /// set after InitUI, then the two layout buttons trade visibility.
        /// </summary>
        private void pic_1_Click(object sender, EventArgs e)
        {
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            InitUI();
            pic_1.Visible = false;
            pic_0.Visible = true;
            splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        }

        /// <summary>
        /// Same toggle as menu_SystemInfo_Click, keeping the menu check and Panel2 in step.
        /// </summary>
        private void pic_0_Click(object sender, EventArgs e)
        {
            menu_SystemInfo.Checked = !menu_SystemInfo.Checked;
            splitContainer1.Panel2Collapsed = !menu_SystemInfo.Checked;
        }
        #endregion

        /// <summary>
        /// InitUI runs on every resize. The guide panel is centred only while the device table is
        /// empty.
        /// </summary>
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            InitUI();            
            if (Program.Param.Controls.Count <= 0)
            {
                p_Guide.Left = (SP_List.Panel1.Width - p_Guide.Width) / 2;
                p_Guide.Top = (SP_List.Panel1.Height - p_Guide.Height) / 2;
            }
        }

        /// <summary>
        /// Needs the ConfigSys right; without it, a warning is shown and nothing starts.
        /// </summary>
        private void tool_Start_Click(object sender, EventArgs e)
        {
            if (!Program.UserInfo.ConfigSys)
            {
                MessageBox.Show(Lauguage.Lan.GetEn("权限不足如果要继续此操作请切换用户，或向管理员申请权限！"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                RunStatus();
        }
        /// <summary>
        /// Needs the ConfigSys right as well. It also asks for confirmation, and answering No keeps
        /// the system running.
        /// </summary>
        private void tool_Stop_Click(object sender, EventArgs e)
        {
            if (!Program.UserInfo.ConfigSys)
            {
                MessageBox.Show(Lauguage.Lan.GetEn("权限不足如果要继续此操作请切换用户，或向管理员申请权限！"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn(LAN_MSG_STOP), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No) return;
                StopStatus();
            }
        }

        /// <summary>
        /// Moves each selected control with the step given by the menu item's Tag; one selected
        /// entry is enough here, unlike the alignment commands. The Tag is converted again for each
        /// control, so a non-numeric tag throws on the first selected control.
        /// </summary>
        private void menu_MoveRight_Click(object sender, EventArgs e)
        {
            if (Tools.MyControl.SelectedItem != null)
            {
                if (Tools.MyControl.SelectedItem.Count > 0)
                {
                    foreach (Control item in panel_Main.Controls)
                    {
                        Type t = item.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl obj = (Tools.MyControl)item;
                            if (obj.Selected)
                            {
                                obj.MoveSelected(Convert.ToInt32(((ToolStripMenuItem)sender).Tag));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toolbar twin of menu_MoveRight_Click; the sender must be a ToolStripButton.
        /// </summary>
        private void tool_MoveLeft_Click(object sender, EventArgs e)
        {
            if (Tools.MyControl.SelectedItem != null)
            {
                if (Tools.MyControl.SelectedItem.Count > 0)
                {
                    foreach (Control item in panel_Main.Controls)
                    {
                        Type t = item.GetType();
                        if (t == typeof(Tools.MyControl))
                        {
                            Tools.MyControl obj = (Tools.MyControl)item;
                            if (obj.Selected)
                            {
                                obj.MoveSelected(Convert.ToInt32(((ToolStripButton)sender).Tag));
                            }
                        }
                    }
                }
            }
        }
    }
}
