/*
 * Handles the configuration form's database cleanup, upload QR code, equipment-location tree, mail
 * and backup toggles, and alarm presets. InitNodes rebuilds the location tree in treeView3 from
 * Program.Param.NodeInfos and Program.Param.Controls. It nests location nodes by ParentID under a
 * fixed "$0" group and hangs each equipment item under the node whose ID equals its ClassName, or
 * under NormalNode when ClassName is empty. Each tree item carries a NodeTag whose Module is 0 for
 * the "$0" group, 1 for a location and 2 for equipment, and the handlers branch on that value.
 * Moves, deletes and resets write straight into those shared collections, and alarm presets in
 * Program.Param.AlarmPresets are redrawn into lst_AlarmPresets by InitAlarmPresets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DataCentre;
using System.IO;
using Module;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;
using System.Collections;

namespace EasyMonitor
{
    public partial class FrmConfig : Form
    {
        #region --- 备份数据库 ---

        /// <summary>
        /// Asks for confirmation, then removes duplicate rows from the alarm table and the history
        /// table, each with its own business object built from the same database type and
        /// connection string.
        /// </summary>
        private void btn_DataSync_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lauguage.Lan.GetEn("确定要同步数据库吗？确认前建议备份数据库！"), Lauguage.Lan.GetEn("更新"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                // The wait form is shown and DoEvents is called so it paints before the two
                // deletions block the UI thread; it is closed only after both have returned.
                FrmWait Wait = new FrmWait();
                Wait.Show(Lauguage.Lan.GetEn("正在同步数据，请稍后......"));
                Application.DoEvents();
                BLLAlarmData alarmData = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                BLLHistoryData sampleData = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                alarmData.DeleteTheDuplicates();
                sampleData.DeleteTheDuplicates();
                Wait.Close();
            }
        }
        #endregion
        #region --- 同步节点 ---
        /// <summary>
        /// Opens the registration dialog and, on OK, copies the returned QYID and upload password
        /// into the text boxes and encodes them as a QR code in pictureBox1, which the save and
        /// print buttons later read.
        /// </summary>
        private void btn_reguploaduser_Click(object sender, EventArgs e)
        {
            using (FrmRegisteredUser frmUser = new FrmRegisteredUser())
            {
                if (frmUser.ShowDialog() == DialogResult.OK)
                {
                    txt_QYID.Text = frmUser.QYID;
                    txt_UploadCode.Text = frmUser.UploadPassowrd;
                    ThoughtWorks.QRCode.Codec.QRCodeEncoder qrEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
                    // Scale 3 sets how many pixels each QR module takes in the bitmap, so a larger
                    // value gives a bigger printed code.
                    qrEncoder.QRCodeScale = 3;
                    //将输入内容生成为二维码图片。 
                    Bitmap img = qrEncoder.Encode(string.Format("{0}:{1}:{2}", txt_QYID.Text, txt_UploadCode.Text, "VELDETRO"));
                    pictureBox1.Image = (Image)img;
                }
            }
        }
        private void button4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the QR bitmap currently in pictureBox1 to the chosen file; a code must have been
        /// generated first, or Image is null when Save is called.
        /// </summary>
        private void btn_SaveCode_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog Save = new SaveFileDialog())
            {
                Save.Filter = Lauguage.Lan.GetEn("BMP文件 |*.bmp");
                if (Save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    pictureBox1.Image.Save(Save.FileName);
                }
            }
        }
        /// <summary>
        /// Copies the chosen printer settings into PrintDoc before Print, so the page goes to the
        /// printer picked in the dialog rather than the default one.
        /// </summary>
        private void btn_PrintCode_Click(object sender, EventArgs e)
        {
            using (PrintDialog dp = new PrintDialog())
            {
                if (dp.ShowDialog() == DialogResult.OK)
                {
                    PrintDoc.PrinterSettings = dp.PrinterSettings;
                    PrintDoc.Print();
                }
            }
        }

        /// <summary>
        /// Draws the QR image at (100, 100) on the page; HasMorePages is left false, so exactly one
        /// page prints.
        /// </summary>
        private void PrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(pictureBox1.Image, 100, 100);
        }

        #endregion
        #region --- 设备选项 ---

        /// <summary>
        /// Stores the chosen picture in the NodeInfos entry for the selected tree item, keyed by
        /// its tag ID, and previews the file by path in pictureBox2.
        /// </summary>
        private void btn_SetPic_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                // The filter pairs four labels with patterns, so the dialog offers one image type
                // at a time.
                open.Filter = "JPG File|*.jpg|PNG File|*.png|Bmp File | *.bmp |Gif File | *.gif";
                if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The selected item needs a NodeTag whose ID exists in NodeInfos; the button
                    // is enabled only for Module 0 and 1 items by treeView3_AfterSelect.
                    Program.Param.NodeInfos[((NodeTag)treeView3.SelectedNode.Tag).ID].Image = GetPictureData(open.FileName);
                    pictureBox2.ImageLocation = open.FileName;
                }
            }
        }

        /// <summary>
        /// Adds a child location under the selected item once FrmNodeSet returns OK, both as a tree
        /// item and as a NodeInfo in Program.Param.NodeInfos.
        /// </summary>
        private void btn_NewNode_Click(object sender, EventArgs e)
        {
            if (treeView3.SelectedNode == null) return;
            try
            {
                // The two fixed labels, the tree root and the unassigned-equipment group, cannot
                // receive children; for them the click does nothing.
                if (treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("未分配设备") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("未分配设备") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("系统设备分布") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("系统设备分布"))
                {
                    using (FrmNodeSet frm = new FrmNodeSet())
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            NodeInfo node = new NodeInfo();
                            TreeNode sNode = new TreeNode();
                            // The tree item's tag is built from the number typed in the dialog
                            // with Module 1, so it is treated as a location by the other handlers.
                            NodeTag tag = new NodeTag(frm.NodeNumber, 1);
                            sNode.Text = frm.NodeName;
                            sNode.Tag = tag;
                            treeView3.SelectedNode.Nodes.Add(sNode);
                            // A selected item without a tag is given one before its ID is read, so
                            // node.ParentID never comes from a null tag.
                            if (treeView3.SelectedNode.Tag == null)
                            {
                                NodeTag ptag = new NodeTag(node.ID, 1);
                                treeView3.SelectedNode.Tag = ptag;
                            }
                            node.ParentID = ((NodeTag)treeView3.SelectedNode.Tag).ID;
                            node.Name = frm.NodeName;
                            node.Number = frm.NodeNumber;
                            node.Address = frm.Address;
                            node.Drug = frm.Drug;
                            node.Type = frm.Type;
                            // Add throws if a NodeInfo with the same ID is already in the sorted
                            // list; the empty catch then leaves the tree item added but no
                            // NodeInfo stored.
                            Program.Param.NodeInfos.Add(node.ID, node);
                            treeView3.ExpandAll();
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Edits only location items (Module 1), passing the stored NodeInfo to
        /// FrmNodeSet.EditNode, then renames the item and rebuilds the whole tree from the
        /// collections.
        /// </summary>
        private void btn_EditNode_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeView3.SelectedNode != null)
                {
                    // A selected item without a tag, such as the root label, makes this cast
                    // throw, and the empty catch turns the click into a no-op.
                    if (((NodeTag)treeView3.SelectedNode.Tag).Module == 1)
                    {
                        if (treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("未分配设备") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("未分配设备") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("系统设备分布") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("系统设备分布"))
                        {
                            using (FrmNodeSet frm = new FrmNodeSet())
                            {
                                if (frm.EditNode(Program.Param.NodeInfos[((NodeTag)treeView3.SelectedNode.Tag).ID]) == DialogResult.OK)
                                {
                                    treeView3.SelectedNode.Text = frm.NodeName;
                                    InitNodes();
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Deletes the selected item after a Yes and drops its NodeInfos entry by tag ID.
        /// </summary>
        private void btn_DelNode_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeView3.SelectedNode == null) return;
                if (treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("未分配设备") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("未分配设备") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("系统设备分布") && treeView3.SelectedNode.Text != Lauguage.Lan.GetEn("系统设备分布"))
                {
                    if (MessageBox.Show(Lauguage.Lan.GetEn("确定要删除节点吗？如果节点下存在设备则会被返回到未分配设备！"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        Program.Param.NodeInfos.Remove(((NodeTag)treeView3.SelectedNode.Tag).ID);
                        // For a location, each direct child is passed to SetDevNodePoing with an
                        // empty parent ID and a clone is moved under NormalNode. The loop runs
                        // before Remove so the children are still reachable.
                        if (((NodeTag)treeView3.SelectedNode.Tag).Module == 1)
                        {
                            for (int i = 0; i < treeView3.SelectedNode.Nodes.Count; i++)
                            {
                                SetDevNodePoing(((NodeTag)treeView3.SelectedNode.Nodes[i].Tag).ID, string.Empty, treeView3.SelectedNode.FullPath);
                                NormalNode.Nodes.Add((TreeNode)treeView3.SelectedNode.Nodes[i].Clone());
                            }
                        }
                        treeView3.SelectedNode.Remove();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Reassigns one equipment item in Program.Param.Controls: ClassName becomes parentID, and
        /// an empty string marks it unassigned, which InitEquipment(NormalNode, string.Empty) picks
        /// up.
        /// </summary>
        private void SetDevNodePoing(string id, string parentID, string location)
        {
            if (chk_DropLocation.Checked)
            {
                // When chk_DropLocation is checked the first 12 characters of the tree path are
                // dropped and the rest is stored as DevLocation, e.g. a 20-character FullPath
                // keeps its last 8; a path shorter than 12 makes Substring throw.
                location = location.Substring(12, location.Length - 12);
                Program.Param.Controls[id].DevLocation = location;
            }
            Program.Param.Controls[id].ClassName = parentID;
        }
        /// <summary>
        /// Accepts a drag over the tree only when it carries a TreeNode, and then only as a move.
        /// </summary>
        private void treeView3_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode))) e.Effect = DragDropEffects.Move; else e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Starts a move drag only for equipment items (Module 2); an untagged item starts a drag
        /// with no allowed effect, so it can never be dropped.
        /// </summary>
        private void treeView3_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                TreeNode node = (TreeNode)e.Item;
                // Toggles the dragged item's parent; an item with no parent, such as the root,
                // throws here and the empty catch ends the drag before it starts.
                node.Parent.Toggle();
                if (node.Tag != null)
                {
                    if (((NodeTag)node.Tag).Module == 2)
                    {
                        DoDragDrop(e.Item, DragDropEffects.Move);
                    }
                }
                else
                {
                    DoDragDrop(e.Item, DragDropEffects.None);
                }
            }
            catch { }
        }
        /// <summary>
        /// Drops an equipment item onto a location (Module 1): a clone is inserted into the
        /// target's children, the item's ClassName and location are updated, and the original is
        /// removed.
        /// </summary>
        private void treeView3_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // e.X and e.Y are screen coordinates, so they are converted to tree client
                // coordinates before the hit test.
                TreeNode node = treeView3.GetNodeAt(((TreeView)sender).PointToClient(new Point(e.X, e.Y)));
                if (node != null)
                {
                    if (((NodeTag)node.Tag).Module == 1)
                    {
                        TreeNode move = (TreeNode)e.Data.GetData(typeof(TreeNode));
                        move.Parent.Expand();
                        // The insert position is the target's own index among its siblings. If
                        // that index is past the end of the target's children, Insert throws and
                        // the empty catch leaves the drop undone.
                        node.Nodes.Insert(node.Index, (TreeNode)move.Clone());
                        SetDevNodePoing(((NodeTag)move.Tag).ID, ((NodeTag)node.Tag).ID, node.FullPath);
                        move.Remove();
                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// Double-clicking an equipment item sends it back to the unassigned group: its ClassName
        /// is cleared, a clone goes under NormalNode and the original item is removed.
        /// </summary>
        private void treeView3_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (treeView3.SelectedNode != null)
                {
                    if (((NodeTag)treeView3.SelectedNode.Tag).Module == 2)
                    {
                        SetDevNodePoing(((NodeTag)treeView3.SelectedNode.Tag).ID, string.Empty, NormalNode.FullPath);
                        NormalNode.Nodes.Add((TreeNode)treeView3.SelectedNode.Clone());
                        treeView3.SelectedNode.Remove();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds treeView3 from scratch. The untagged root holds NormalNode with all equipment
        /// whose ClassName is empty, followed by the "$0" group built by InitNodeSub.
        /// </summary>
        private void InitNodes()
        {
            TreeNode sNode = new TreeNode();
            // NodeInfos is created empty on first use so the loops below and later lookups by key
            // never meet a null list.
            if (Program.Param.NodeInfos == null) Program.Param.NodeInfos = new SortedList<string, NodeInfo>();
            treeView3.Nodes.Clear();
            // NormalNode is replaced on every rebuild, and the delete and double-click handlers
            // add returned equipment under it.
            NormalNode = new TreeNode(Lauguage.Lan.GetEn("未分配设备"));
            NormalNode.Nodes.Clear();
            sNode.Text = Lauguage.Lan.GetEn("系统设备分布");
            InitEquipment(NormalNode, string.Empty);
            sNode.Nodes.Add(NormalNode);
            InitNodeSub(sNode);
            treeView3.Nodes.Add(sNode);
            treeView3.ExpandAll();
        }
        /// <summary>
        /// Adds one Module 2 item for every control whose ClassName equals parentID, tagged with
        /// the control's Key and shown with image index 3. An empty parentID collects the
        /// unassigned equipment.
        /// </summary>
        private void InitEquipment(TreeNode Node, string parentID)
        {
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                if (Program.Param.Controls.Values[i].ClassName == parentID)
                {
                    NodeTag tag = new NodeTag(Program.Param.Controls.Values[i].Key, 2);
                    TreeNode eNode = new TreeNode();
                    eNode.Text = Program.Param.Controls.Values[i].DevName;
                    eNode.Tag = tag;
                    eNode.ImageIndex = 3;
                    eNode.SelectedImageIndex = 3;
                    Node.Nodes.Add(eNode);
                }
            }
        }
        /// <summary>
        /// Adds the "$0" group (Module 0) and, under it, every location whose ParentID is "$0".
        /// Each location is filled first with its sub-locations and then with its equipment.
        /// </summary>
        private void InitNodeSub(TreeNode Node)
        {
            TreeNode DefaultNode = new TreeNode(Lauguage.Lan.GetEn("设备分布"));
            DefaultNode.Tag = new NodeTag("$0", 0);
            Node.Nodes.Add(DefaultNode);
            for (int i = 0; i < Program.Param.NodeInfos.Count; i++)
            {
                // SortedList.Values follows key order, so sibling locations appear sorted by ID
                // rather than by insertion.
                if (Program.Param.NodeInfos.Values[i].ParentID == "$0")
                {
                    TreeNode sNode = new TreeNode();
                    NodeTag tag = new NodeTag(Program.Param.NodeInfos.Values[i].ID, 1);
                    sNode.Text = Program.Param.NodeInfos.Values[i].Name;
                    sNode.Tag = tag;
                    RecursionNode(sNode, Program.Param.NodeInfos.Values[i].ID);
                    InitEquipment(sNode, Program.Param.NodeInfos.Values[i].ID);
                    DefaultNode.Nodes.Add(sNode);
                }
            }
        }
        /// <summary>
        /// Depth-first build of the sub-locations of parentID. For each child it adds its equipment
        /// first, then its own sub-locations, so the ParentID links must form a tree or the
        /// recursion never ends.
        /// </summary>
        private void RecursionNode(TreeNode node, string parentID)
        {
            for (int i = 0; i < Program.Param.NodeInfos.Count; i++)
            {
                if (Program.Param.NodeInfos.Values[i].ParentID == parentID)
                {
                    TreeNode sNode = new TreeNode();
                    NodeTag tag = new NodeTag(Program.Param.NodeInfos.Values[i].ID, 1);
                    sNode.Text = Program.Param.NodeInfos.Values[i].Name;
                    sNode.Tag = tag;
                    InitEquipment(sNode, Program.Param.NodeInfos.Values[i].ID);
                    node.Nodes.Add(sNode);
                    RecursionNode(sNode, Program.Param.NodeInfos.Values[i].ID);
                }
            }
        }
        /// <summary>
        /// Disables the four node buttons, then re-enables them for the "$0" group and for
        /// locations, and shows the stored picture of the selected location, or of the parent
        /// location for equipment.
        /// </summary>
        private void treeView3_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                btn_SetPic.Enabled = false;
                btn_NewNode.Enabled = false;
                btn_EditNode.Enabled = false;
                btn_DelNode.Enabled = false;
                Image img = null;
                if (treeView3.SelectedNode != null && treeView3.SelectedNode.Tag != null)
                {
                    switch (((NodeTag)treeView3.SelectedNode.Tag).Module)
                    {
                        case 0:
                            btn_SetPic.Enabled = true;
                            btn_NewNode.Enabled = true;
                            btn_EditNode.Enabled = true;
                            btn_DelNode.Enabled = true;
                            // The "$0" group is looked up in NodeInfos like any location; if no
                            // entry has that key the indexer throws, and the empty catch leaves
                            // the buttons enabled and the picture unchanged.
                            img = GetImageData(Program.Param.NodeInfos[((NodeTag)treeView3.SelectedNode.Tag).ID].Image);
                            break;
                        case 1:
                            btn_SetPic.Enabled = true;
                            btn_NewNode.Enabled = true;
                            btn_EditNode.Enabled = true;
                            btn_DelNode.Enabled = true;
                            img = GetImageData(Program.Param.NodeInfos[((NodeTag)treeView3.SelectedNode.Tag).ID].Image);
                            break;
                        case 2:
                            // Equipment has no picture of its own, so the picture of the parent
                            // location is shown; equipment under NormalNode has an untagged
                            // parent, and that cast throws into the empty catch.
                            img = GetImageData(Program.Param.NodeInfos[((NodeTag)treeView3.SelectedNode.Parent.Tag).ID].Image);
                            break;
                    }
                    if (img == null)
                    {
                        pictureBox2.Image = null;
                    }
                    else
                    {
                        pictureBox2.Image = img;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// After confirmation, clears ClassName on every control so all equipment is unassigned,
        /// then rebuilds the tree, which puts everything under NormalNode.
        /// </summary>
        private void btn_DevReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lauguage.Lan.GetEn("设备复位后将全部返回到未分配的设备确定吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                for (int i = 0; i < Program.Param.Controls.Count; i++)
                {
                    Program.Param.Controls.Values[i].ClassName = string.Empty;
                }
                InitNodes();
            }
        }
        #endregion
        #region --- 邮件设置 ---
        /// <summary>
        /// When the default account box is checked, every custom SMTP field and the test button are
        /// disabled; unchecking enables them all again.
        /// </summary>
        private void chk_DefaultAccount_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_DefaultAccount.Checked)
            {
                txt_mailpassword.Enabled = false;
                txt_email.Enabled = false;
                num_smtpaddress.Enabled = false;
                txt_smtp.Enabled = false;
                txtmailaddress.Enabled = false;
                btn_testemail.Enabled = false;
            }
            else
            {
                txt_mailpassword.Enabled = true;
                txt_email.Enabled = true;
                num_smtpaddress.Enabled = true;
                txt_smtp.Enabled = true;
                txtmailaddress.Enabled = true;
                btn_testemail.Enabled = true;
            }
        }
        #endregion
        #region --- 备份配置 ---

        /// <summary>
        /// Reads chk_EnableBAK: turning backup on with comboBox1 at index 1 shows a notice and
        /// unchecks it again, otherwise the time boxes default to 23:0:0.
        /// </summary>
        private void chk_AutoBakData_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_EnableBAK.Checked)
            {
                if (comboBox1.SelectedIndex == 1)
                {
                    MessageBox.Show(Lauguage.Lan.GetEn("系统不支持SQL的自动备份，请使用SQL自带管理器进行设置。"), Lauguage.Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    chk_EnableBAK.Checked = false;
                }
                else
                {
                    cmb_Hour.Text = "23";
                    cmb_Minute.Text = "0";
                    cmb_Second.Text = "0";
                }
            }
        }
        /// <summary>
        /// The backup settings panel is usable only while backup is enabled.
        /// </summary>
        private void chk_EnableBAK_CheckedChanged(object sender, EventArgs e)
        {
            panel3.Enabled = chk_EnableBAK.Checked;
        }

        private void btn_selpath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Folder = new FolderBrowserDialog())
            {
                if (Folder.ShowDialog() == DialogResult.OK)
                {
                    txt_Path.Text = Folder.SelectedPath;
                }
            }
        }
        #endregion

        private void button3_Click(object sender, EventArgs e)
        {

        }

        #region --- 报警预设 ---

        /// <summary>
        /// The button has two modes read from its own text. In save mode it validates the name and
        /// appends a new preset, then switches to new mode and locks the name box. In new mode it
        /// switches back and clears the name for the next entry.
        /// </summary>
        private void btn_alarm_save_Click(object sender, EventArgs e)
        {
            if (btn_alarm_save.Text == Lauguage.Lan.GetEn("保存"))
            {
                if (!(txt_AlarmSetName.Text.Length > 0))
                {
                    MessageBox.Show(Lauguage.Lan.GetEn("请输入预设报警名称！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txt_AlarmSetName.Focus();
                }
                else
                {
                    if (Program.Param.AlarmPresets == null) Program.Param.AlarmPresets = new List<AlarmPresets>();
                    // Names must be unique by exact, case-sensitive string comparison, because
                    // edit and delete find presets by the name shown in the list.
                    for (int i = 0; i < Program.Param.AlarmPresets.Count; i++)
                    {
                        if (Program.Param.AlarmPresets[i].Name == txt_AlarmSetName.Text)
                        {
                            MessageBox.Show(Lauguage.Lan.GetEn("预设报警名称已经存在，请重新输入！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txt_AlarmSetName.SelectAll();
                            txt_AlarmSetName.Focus();
                            return;
                        }
                    }
                    AlarmPresets alarm = new AlarmPresets();
                    alarm.Name = txt_AlarmSetName.Text;
                    // NumericUpDown values are decimal and are narrowed to float for storage, so
                    // high-precision values may round.
                    alarm.HumiButAlarm = (float)num_HumiBut.Value;
                    alarm.HumiTopAlarm = (float)num_HumiTop.Value;
                    alarm.TempButAlarm = (float)num_TempBut.Value;
                    alarm.TempTopAlarm = (float)num_TempTop.Value;
                    alarm.HumiButEn = chk_HumiBut.Checked;
                    alarm.HumiTopEn = chk_HumiTop.Checked;
                    alarm.TempButEn = chk_TempBut.Checked;
                    alarm.TempTopEn = chk_TempTop.Checked;
                    Program.Param.AlarmPresets.Add(alarm);
                    ListViewItem item = new ListViewItem();
                    item.Text = alarm.Name;
                    // Columns are added in a fixed order, temperature top and bottom, then
                    // humidity top and bottom, each followed by its on/off text, matching
                    // InitAlarmPresets.
                    item.SubItems.Add(alarm.TempTopAlarm.ToString());
                    if (alarm.TempTopEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    item.SubItems.Add(alarm.TempButAlarm.ToString());
                    if (alarm.TempButEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    item.SubItems.Add(alarm.HumiTopAlarm.ToString());
                    if (alarm.HumiTopEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    item.SubItems.Add(alarm.HumiButAlarm.ToString());
                    if (alarm.HumiButEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    lst_AlarmPresets.Items.Add(item);
                    btn_alarm_save.Text = Lauguage.Lan.GetEn("新建");
                    txt_AlarmSetName.Enabled = false;
                }
            }
            else
            {
                btn_alarm_save.Text = Lauguage.Lan.GetEn("保存");
                txt_AlarmSetName.Enabled = true;
                txt_AlarmSetName.Clear();
                txt_AlarmSetName.Focus();
            }
        }
        /// <summary>
        /// Applies the current limit and enable controls to every checked preset, matching by name;
        /// the name itself cannot change here. The list is then redrawn from AlarmPresets.
        /// </summary>
        private void btn_alarm_edit_Click(object sender, EventArgs e)
        {
            if (Program.Param.AlarmPresets == null) Program.Param.AlarmPresets = new List<AlarmPresets>();
            if (lst_AlarmPresets.CheckedItems != null && lst_AlarmPresets.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("确定要修改选中的项？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    for (int i = 0; i < lst_AlarmPresets.CheckedItems.Count; i++)
                    {
                        for (int ii = 0; ii < Program.Param.AlarmPresets.Count; ii++)
                        {
                            if (Program.Param.AlarmPresets[ii].Name == lst_AlarmPresets.CheckedItems[i].Text)
                            {
                                Program.Param.AlarmPresets[ii].HumiButAlarm =     (float)num_HumiBut.Value;
                                Program.Param.AlarmPresets[ii].HumiTopAlarm =     (float)num_HumiTop.Value;
                                Program.Param.AlarmPresets[ii].TempButAlarm =     (float)num_TempBut.Value;
                                Program.Param.AlarmPresets[ii].TempTopAlarm =     (float)num_TempTop.Value;
                                Program.Param.AlarmPresets[ii].HumiButEn = chk_HumiBut.Checked;
                                Program.Param.AlarmPresets[ii].HumiTopEn = chk_HumiTop.Checked;
                                Program.Param.AlarmPresets[ii].TempButEn = chk_TempBut.Checked;
                                Program.Param.AlarmPresets[ii].TempTopEn = chk_TempTop.Checked;
                                // Only the first preset with a matching name is changed; save
                                // keeps names unique, so there is at most one.
                                break;
                            }
                        }
                    }
                    InitAlarmPresets();
                }
            }
        }
        /// <summary>
        /// Removes, for each checked row, the first preset with that name. The list view is redrawn
        /// only after the loop, so CheckedItems stays stable while the loop runs.
        /// </summary>
        private void btn_alarm_delete_Click(object sender, EventArgs e)
        {
            if (lst_AlarmPresets.CheckedItems != null && lst_AlarmPresets.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("确定要删除选中的项？"), Lauguage.Lan.GetEn ("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    for (int i = 0; i < lst_AlarmPresets.CheckedItems.Count; i++)
                    {
                        for (int ii = 0; ii < Program.Param.AlarmPresets.Count; ii++)
                        {
                            if (Program.Param.AlarmPresets[ii].Name == lst_AlarmPresets.CheckedItems[i].Text)
                            {
                                Program.Param.AlarmPresets.RemoveAt(ii);
                                break;
                            }
                        }
                    }
                    InitAlarmPresets();
                }
            }
        }
        /// <summary>
        /// Redraws lst_AlarmPresets from Program.Param.AlarmPresets with the same column layout as
        /// the save handler. A null or empty list is replaced by a new empty list and the view is
        /// cleared.
        /// </summary>
        private void InitAlarmPresets()
        {
            if (Program.Param.AlarmPresets == null || !(Program.Param.AlarmPresets.Count > 0))
            {
                Program.Param.AlarmPresets = new List<AlarmPresets>();
                lst_AlarmPresets.Items.Clear();
            }
            else
            {
                lst_AlarmPresets.Items.Clear();
                for (int i = 0; i < Program.Param.AlarmPresets.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = Program.Param.AlarmPresets[i].Name;
                    item.SubItems.Add(Program.Param.AlarmPresets[i].TempTopAlarm.ToString());
                    if (Program.Param.AlarmPresets[i].TempTopEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    item.SubItems.Add(Program.Param.AlarmPresets[i].TempButAlarm.ToString());
                    if (Program.Param.AlarmPresets[i].TempButEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    item.SubItems.Add(Program.Param.AlarmPresets[i].HumiTopAlarm.ToString());
                    if (Program.Param.AlarmPresets[i].HumiTopEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    item.SubItems.Add(Program.Param.AlarmPresets[i].HumiButAlarm.ToString());
                    if (Program.Param.AlarmPresets[i].HumiButEn)
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("开启"));
                    }
                    else
                    {
                        item.SubItems.Add(Lauguage.Lan.GetEn("关闭"));
                    }
                    lst_AlarmPresets.Items.Add(item);
                }
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created non-control components; child controls are
            // released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
