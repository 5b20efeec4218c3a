/*
 * Lets a user keep the shared task list, Program.Param.TaskList, a SortedList of taskInfo keyed by
 * task code. The tree on the left lists every task. Selecting one copies its fields into the
 * editor, and the add, edit, cancel and delete handlers write back into the list directly. Every
 * save builds a fresh taskInfo from the controls, stores it under the typed code, then rebuilds
 * the tree from the list. The add and edit flows each take two presses and disable the other
 * controls in between, so only one flow is open at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Module;

using Lauguage;

namespace EasyMonitor
{
  /// <summary>
  /// Dialog for maintaining Program.Param.TaskList. Add and edit modes are tracked by the button
  /// captions rather than a separate state field, so every caption comparison must use the same
  /// Lan.GetEn text that was assigned.
  /// </summary>
  public  class FrmTask : Form
    {
        /// <summary>
        /// Key of the task being edited, captured when edit mode starts. The record can still be
        /// removed under its old key even if the user retypes the task code.
        /// </summary>
        private string taskID;
        /// <summary>
        /// Created at the start of InitializeComponent and handed to the context menu's
        /// constructor. Dispose checks it for null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls. The task list is first read in the Load handler, when the form
        /// is shown.
        /// </summary>
        public FrmTask()
        {
            //初始化
            this.InitializeComponent();
         
        }

        /// <summary>
        /// Calibration offsets are hidden for users without the Adjust right. The hidden controls
        /// are still read on save: new tasks get the 0 set in the reset, and edited tasks keep
        /// whatever value was loaded from the selected node.
        /// </summary>
        private void FrmTask_Load(object sender, EventArgs e)
        {
            // Runs before any button can be pressed, so the ContainsKey calls in the add and edit
            // handlers find a list rather than null.
            init_TaskList();
            if (!Program.UserInfo.Adjust)
            {
                #region 去除温度采集器校准功能

                // Labels 14 and 15 sit beside the first channel's offsets in groupBox2, and labels
                // 16 and 17 beside the second channel's in groupBox3.
                label14.Visible = false;
                label15.Visible = false;

                label17.Visible = false;

                label16.Visible = false;

                num_RA_1.Visible = false;
                num_RA_2.Visible = false;
                num_TA_1.Visible = false;
                num_TA_2.Visible = false;
                #endregion
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from TaskList under a single root node. Children follow the
        /// SortedList key order, which is the task code, not the task name.
        /// </summary>
        private void init_TaskList()
        {
            // Called after every add, edit and delete, so the tree is always rebuilt from the list
            // rather than patched node by node.
            treeView1.Nodes.Clear();
            // The root gets no Tag and sits at level 0, which is why the selection and delete
            // handlers check for level 1 before casting.
            TreeNode tn = new TreeNode(Lan.GetEn("运输任务"));

            // Creates the list lazily so the ContainsKey, Add and Remove calls elsewhere never see
            // null.
            if (Program.Param.TaskList == null)
                Program.Param.TaskList = new SortedList<string, taskInfo>();
            // Example: a task with code "T2" named "Alpha" and one with code "T1" named "Zulu" are
            // listed Zulu first.
            for (int i = 0; i < Program.Param.TaskList.Count; i++)
            {
                TreeNode tn1 = new TreeNode();
                tn1.Text = Program.Param.TaskList.Values[i].TaskName;
                // Each node holds the taskInfo object itself, which is how selection and delete
                // find the record.
                tn1.Tag = Program.Param.TaskList.Values[i];
                tn.Nodes.Add(tn1);
            }
            this.treeView1.Nodes.Add(tn);
            // Re-enabling here ends the tree lock that add and edit mode set, so after a
            // successful save the tree is usable without pressing Cancel.
            this.treeView1.Enabled = true;
            treeView1.ExpandAll();
        }


        #region 控件事件
        /// <summary>
        /// On save, the checks run in a fixed order: empty name, empty code, then an existing code.
        /// The first failure shows a message and returns focus to the field, and add mode stays
        /// open so the user can correct it.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A first press enters add mode and clears the editor. A second press, when the
            // caption reads the confirm text, validates and stores the task.
            if (btn_OK.Text == Lan.GetEn("新建"))
            {
                // Locks the tree so a selection cannot overwrite the fields being typed.
                this.treeView1.Enabled = false;
                #region 编辑区清空
                // txt_date is not in this list, so it keeps showing the time of the last selected
                // task while a new one is typed.
                txt_CarNumber.Clear();
                txt_Principal.Clear();
                txt_PrincipalTel.Clear();
                txt_T1.Clear();
                txt_T2.Clear();
                txt_T3.Clear();
                txt_T4.Clear();
                txt_TaskName.Clear();
                txt_taskNumber.Clear();


                // Setting a NumericUpDown Value outside its Minimum..Maximum throws
                // ArgumentOutOfRangeException. The ranges applied from resources must therefore
                // admit these defaults: 0 for lows and offsets, 100 for highs.
                this.num_RA_1.Value = 0;
                this.num_RA_2.Value = 0;

                this.num_TA_1.Value = 0;
                this.num_TA_2.Value = 0;

                this.num_RH_1.Value = 100;
                this.num_RH_2.Value = 100;

                this.num_RL_1.Value = 0;
                this.num_RL_2.Value = 0;

                this.num_TH_1.Value = 100;
                this.num_TH_2.Value = 100;

                this.num_TL_1.Value = 0;
                this.num_TL_2.Value = 0;
                #endregion

                // From here the next press of this button takes the save branch below.
                btn_OK.Text = Lan.GetEn("确定");

                // Giving Cancel its cancel caption makes the next Cancel press leave add mode
                // rather than close the form.
                btn_Cancel.Text = Lan.GetEn("取消");

                // Stops edit mode from starting while a new task is open. The save branch and
                // Cancel enable it again.
                btn_edit.Enabled = false;

                txt_TaskName.Focus();
            }
            else
            {
                // Only empty text is rejected. A name made only of spaces passes.
                if (string.IsNullOrEmpty(txt_TaskName.Text))
                {
                    MessageBox.Show(Lan.GetEn("任务名称不能为空，请输入！"), Lan.GetEn("错误"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    txt_TaskName.Focus();

                }
                else if (string.IsNullOrEmpty(txt_taskNumber.Text))
                {
                    MessageBox.Show(Lan.GetEn("任务代码不能为空，请输入！"), Lan.GetEn("错误"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    txt_taskNumber.Focus();
                }
                else if (Program.Param.TaskList.ContainsKey(txt_taskNumber.Text))
                {
                    MessageBox.Show(Lan.GetEn("任务代码不能重复，请重新输入！"), Lan.GetEn("错误"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    txt_taskNumber.Focus();
                    txt_taskNumber.SelectAll();
                }
                else
                {
                    taskInfo ti = new taskInfo();
                    ti.TaskName = txt_TaskName.Text;
                    ti.TaskNumber = txt_taskNumber.Text;
                    ti.Principal = txt_Principal.Text;
                    ti.PrincipalTel = txt_PrincipalTel.Text;
                    ti.CarNumber = txt_CarNumber.Text;
                    // Phones are stored under keys "0" to "3" and read back by Values index. This
                    // works only because these single-character keys sort in box order; a key such
                    // as "10" would sort before "2".
                    ti.Tel.Add("0", txt_T1.Text);
                    ti.Tel.Add("1", txt_T2.Text);
                    ti.Tel.Add("2", txt_T3.Text);
                    ti.Tel.Add("3", txt_T4.Text);


                    // The casts truncate any fraction, for example 2.9 becomes 2.
                    ti.UploadTime_Alarm = (int)num_frq_Alarm.Value;
                    ti.UploadTime_Normal = (int)num_frq.Value;


                    // Relies on a new taskInfo already holding at least two ChannelSetting
                    // entries. Values[1] throws if it holds fewer.
                    ti.ChannelSetting.Values[0].HumiAdjust = (float)num_RA_1.Value;
                    ti.ChannelSetting.Values[0].HumiButAlarm = (float)num_RL_1.Value;
                    ti.ChannelSetting.Values[0].HumiTopAlarm = (float)num_RH_1.Value;
                    ti.ChannelSetting.Values[0].TempAdjust = (float)num_TA_1.Value;
                    ti.ChannelSetting.Values[0].TempButAlarm = (float)num_TL_1.Value;
                    ti.ChannelSetting.Values[0].TempTopAlarm = (float)num_TH_1.Value;

                    ti.ChannelSetting.Values[1].HumiAdjust = (float)num_RA_2.Value;
                    ti.ChannelSetting.Values[1].HumiButAlarm = (float)num_RL_2.Value;
                    ti.ChannelSetting.Values[1].HumiTopAlarm = (float)num_RH_2.Value;
                    ti.ChannelSetting.Values[1].TempAdjust = (float)num_TA_2.Value;
                    ti.ChannelSetting.Values[1].TempButAlarm = (float)num_TL_2.Value;
                    ti.ChannelSetting.Values[1].TempTopAlarm = (float)num_TH_2.Value;

                    // The key is the same text stored in ti.TaskNumber. The delete handler relies
                    // on this when it removes by TaskNumber.
                    Program.Param.TaskList.Add(txt_taskNumber.Text, ti);

                    init_TaskList();

                    // Cancel still shows its cancel caption after a save, so its next press resets
                    // the buttons rather than closing.
                    btn_OK.Text = Lan.GetEn("新建");

                    btn_edit.Enabled = true;
                }

            }

        }
        /// <summary>
        /// Copies the selected task into the editor without changing any mode. Because add and edit
        /// mode disable the tree, this only runs while the form is idle.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only level-1 nodes are tasks. The level-0 root has no Tag to cast.
            if (e.Node.Level == 1)
            {
                // The cast works because init_TaskList puts a taskInfo in the Tag of every level-1
                // node.
                taskInfo tInfo = (taskInfo)e.Node.Tag;
                txt_TaskName.Text = tInfo.TaskName;
                txt_taskNumber.Text = tInfo.TaskNumber;
                txt_Principal.Text = tInfo.Principal;
                txt_PrincipalTel.Text = tInfo.PrincipalTel;
                txt_CarNumber.Text = tInfo.CarNumber;
                // Assumes every stored task has four Tel entries, as both save paths add exactly
                // four.
                this.txt_T1.Text = tInfo.Tel.Values[0];
                this.txt_T2.Text = tInfo.Tel.Values[1];
                this.txt_T3.Text = tInfo.Tel.Values[2];
                this.txt_T4.Text = tInfo.Tel.Values[3];


                // Stored values outside a control's range make these assignments throw, leaving
                // the editor partly filled.
                num_frq_Alarm.Value = tInfo.UploadTime_Alarm;
                num_frq.Value = tInfo.UploadTime_Normal;

                // Converting float to decimal rounds to at most seven significant digits, so a
                // saved 0.1 comes back as 0.1 rather than a longer binary approximation.
                this.num_RA_1.Value = (decimal)tInfo.ChannelSetting.Values[0].HumiAdjust;
                this.num_RL_1.Value = (decimal)tInfo.ChannelSetting.Values[0].HumiButAlarm;
                this.num_RH_1.Value = (decimal)tInfo.ChannelSetting.Values[0].HumiTopAlarm;

                this.num_TA_1.Value = (decimal)tInfo.ChannelSetting.Values[0].TempAdjust;
                this.num_TL_1.Value = (decimal)tInfo.ChannelSetting.Values[0].TempButAlarm;
                this.num_TH_1.Value = (decimal)tInfo.ChannelSetting.Values[0].TempTopAlarm;

                this.num_RA_2.Value = (decimal)tInfo.ChannelSetting.Values[1].HumiAdjust;
                this.num_RL_2.Value = (decimal)tInfo.ChannelSetting.Values[1].HumiButAlarm;
                this.num_RH_2.Value = (decimal)tInfo.ChannelSetting.Values[1].HumiTopAlarm;

                this.num_TA_2.Value = (decimal)tInfo.ChannelSetting.Values[1].TempAdjust;
                this.num_TL_2.Value = (decimal)tInfo.ChannelSetting.Values[1].TempButAlarm;
                this.num_TH_2.Value = (decimal)tInfo.ChannelSetting.Values[1].TempTopAlarm;

                // The box is filled only here, so it shows the selected task's value until another
                // task is picked.
                this.txt_date.Text = tInfo.GetParamTime.ToString();

            }

        }
        /// <summary>
        /// A first press enters edit mode. A second press saves over the record selected when edit
        /// mode began.
        /// </summary>
        private void btn_edit_Click(object sender, EventArgs e)
        {
            // The caption must match the text assigned in this method and in the Cancel handler,
            // or the press falls through to the save branch.
            if (btn_edit.Text == Lan.GetEn("修改"))
            {
                btn_Cancel.Text = Lan.GetEn("取消");
                btn_edit.Text = Lan.GetEn("确定");
                // Add and tree selection are disabled so taskID stays the key of the record shown.
                this.btn_OK.Enabled = false;
                this.treeView1.Enabled = false;
                // The key is read from the text box, not from the node. It is the selected task's
                // code only if the box was not retyped before this press.
                this.taskID = txt_taskNumber.Text;
            }
            else//确定修改
            {
                // A clash only matters when the code was changed. Keeping the same code is handled
                // by the remove-then-add below.
                if (taskID != txt_taskNumber.Text)
                {
                    if (Program.Param.TaskList.ContainsKey(txt_taskNumber.Text))
                    {

                        MessageBox.Show(Lan.GetEn("任务代码不能重复，请重新输入！"), Lan.GetEn("错误"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        txt_taskNumber.Focus();
                        txt_taskNumber.SelectAll();
                        return;
                    }
                }
                // The record is rebuilt from scratch. Any taskInfo member this form does not set
                // takes the value a new taskInfo holds, not the old record's.
                taskInfo ti = new taskInfo();
                ti.TaskName = txt_TaskName.Text;
                ti.TaskNumber = txt_taskNumber.Text;
                ti.Principal = txt_Principal.Text;
                ti.PrincipalTel = txt_PrincipalTel.Text;
                ti.CarNumber = txt_CarNumber.Text;
                // Clears any entries the constructor may have added, so the four Add calls cannot
                // hit a duplicate key.
                ti.Tel.Clear();
                ti.Tel.Add("0", txt_T1.Text);
                ti.Tel.Add("1", txt_T2.Text);
                ti.Tel.Add("2", txt_T3.Text);
                ti.Tel.Add("3", txt_T4.Text);

                ti.UploadTime_Alarm = (int)num_frq_Alarm.Value;
                ti.UploadTime_Normal = (int)num_frq.Value;

                ti.ChannelSetting.Values[0].HumiAdjust = (float)num_RA_1.Value;
                ti.ChannelSetting.Values[0].HumiButAlarm = (float)num_RL_1.Value;
                ti.ChannelSetting.Values[0].HumiTopAlarm = (float)num_RH_1.Value;
                ti.ChannelSetting.Values[0].TempAdjust = (float)num_TA_1.Value;
                ti.ChannelSetting.Values[0].TempButAlarm = (float)num_TL_1.Value;
                ti.ChannelSetting.Values[0].TempTopAlarm = (float)num_TH_1.Value;

                ti.ChannelSetting.Values[1].HumiAdjust = (float)num_RA_2.Value;
                ti.ChannelSetting.Values[1].HumiButAlarm = (float)num_RL_2.Value;
                ti.ChannelSetting.Values[1].HumiTopAlarm = (float)num_RH_2.Value;
                ti.ChannelSetting.Values[1].TempAdjust = (float)num_TA_2.Value;
                ti.ChannelSetting.Values[1].TempButAlarm = (float)num_TL_2.Value;
                ti.ChannelSetting.Values[1].TempTopAlarm = (float)num_TH_2.Value;

                // Removing before adding lets an unchanged code be re-added without SortedList
                // throwing on the duplicate key. A renamed code replaces the old entry in the same
                // way.
                Program.Param.TaskList.Remove(taskID);
                Program.Param.TaskList.Add(ti.TaskNumber, ti);
                // The rebuild re-enables the tree, but the add button stays disabled until Cancel
                // is pressed.
                init_TaskList();
                btn_edit.Text = Lan.GetEn("修改");
            }
        }
        /// <summary>
        /// A first press leaves add or edit mode and re-enables the tree and buttons. Once the
        /// caption has become the return text, the next press closes the dialog.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (btn_Cancel.Text == Lan.GetEn("取消"))
            {
                // The editor fields are not reset, so typed values remain on screen until another
                // task is selected.
                this.treeView1.Enabled = true;
                btn_edit.Enabled = true;
                btn_OK.Enabled = true;
                this.btn_edit.Text = Lan.GetEn("修改");
                this.btn_OK.Text = Lan.GetEn("新建");
                btn_Cancel.Text = Lan.GetEn("返回");
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Deletes only task nodes, after a Yes confirmation. The tree is rebuilt only when the key
        /// was actually present.
        /// </summary>
        private void menu_delete_Click(object sender, EventArgs e)
        {
            // The menu can open with nothing selected, and the root can be the selected node. Both
            // cases do nothing.
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 1)
                {
                    if (MessageBox.Show(Lan.GetEn("确定删除运输配置参数？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Looks the key up through the node's object. Both save paths store each
                        // task under its TaskNumber text, so the two agree.
                        if (Program.Param.TaskList.ContainsKey(((taskInfo)treeView1.SelectedNode.Tag).TaskNumber))
                        {
                            Program.Param.TaskList.Remove(((taskInfo)treeView1.SelectedNode.Tag).TaskNumber);
                            init_TaskList();
                        }

                    }
                }

            }
        }


        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the context menu, then the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the container. The finalizer path skips it
            // and leaves cleanup to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
     
        #region 窗体代码
        private TreeView treeView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menu_delete;

        private GroupBox groupBox1;
        private TextBox txt_CarNumber;
        private Label label2;
        private TextBox txt_TaskName;
        private Label label1;
        private TextBox txt_taskNumber;
        private Label label3;
        private GroupBox groupBox2;
        /// <summary>
        /// Controls ending in _1 live in groupBox2 and map to the first channel entry. Those ending
        /// in _2 live in groupBox3 and map to the second.
        /// </summary>
        private NumericUpDown num_RL_1;
        private Label label12;
        private NumericUpDown num_RH_1;
        private Label label13;
        private NumericUpDown num_TL_1;
        private Label label11;
        private NumericUpDown num_TH_1;
        private Label label10;
        /// <summary>
        /// txt_T1 to txt_T4 are stored under Tel keys "0" to "3" and read back in that order.
        /// </summary>
        private TextBox txt_T4;
        private Label label9;
        private TextBox txt_T3;
        private Label label8;
        private TextBox txt_T2;
        private Label label7;
        private TextBox txt_T1;
        private Label label6;
        private TextBox txt_Principal;
        private Label label4;
        private TextBox txt_PrincipalTel;
        private Label label5;
        private Button btn_Cancel;
        private Button btn_OK;
        private GroupBox groupBox3;
        private NumericUpDown num_RA_2;
        private NumericUpDown num_TA_2;
        private NumericUpDown num_RL_2;
        private NumericUpDown num_RH_2;
        private NumericUpDown num_TL_2;
        private NumericUpDown num_TH_2;
        private NumericUpDown num_RA_1;
        private Label label15;
        private NumericUpDown num_TA_1;
        private Label label14;
        private Button btn_edit;
        private NumericUpDown num_frq_Alarm;
        private Label label22;
        private NumericUpDown num_frq;
        private Label label23;
        private TextBox txt_date;
        private Label label24;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;

        /// <summary>
        /// Texts, positions, sizes and NumericUpDown limits all come from the form's resources
        /// through ApplyResources. This method sets DecimalPlaces = 1 on only the twelve channel
        /// boxes, and the two frequency boxes keep their resource settings. The BeginInit and
        /// EndInit pairs defer each NumericUpDown's range checks until all its resource values are
        /// applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTask));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_date = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.num_frq_Alarm = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.num_frq = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.btn_edit = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.num_RA_2 = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.num_TA_2 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.num_RL_2 = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.num_RH_2 = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.num_TL_2 = new System.Windows.Forms.NumericUpDown();
            this.num_TH_2 = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.num_RA_1 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.num_TA_1 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.num_RL_1 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.num_RH_1 = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.num_TL_1 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.num_TH_1 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.txt_T4 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_T3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_T2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_T1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Principal = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_PrincipalTel = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_taskNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_CarNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_TaskName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_frq_Alarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_frq)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_RA_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TA_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RL_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RH_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TL_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TH_2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_RA_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TA_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RL_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RH_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TL_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TH_1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_delete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // menu_delete
            // 
            resources.ApplyResources(this.menu_delete, "menu_delete");
            this.menu_delete.Name = "menu_delete";
            this.menu_delete.Click += new System.EventHandler(this.menu_delete_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txt_date);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.num_frq_Alarm);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.num_frq);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.btn_edit);
            this.groupBox1.Controls.Add(this.btn_Cancel);
            this.groupBox1.Controls.Add(this.btn_OK);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txt_T4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txt_T3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txt_T2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txt_T1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txt_Principal);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txt_PrincipalTel);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txt_taskNumber);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txt_CarNumber);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txt_TaskName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txt_date
            // 
            resources.ApplyResources(this.txt_date, "txt_date");
            this.txt_date.Name = "txt_date";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // num_frq_Alarm
            // 
            resources.ApplyResources(this.num_frq_Alarm, "num_frq_Alarm");
            this.num_frq_Alarm.Name = "num_frq_Alarm";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // num_frq
            // 
            resources.ApplyResources(this.num_frq, "num_frq");
            this.num_frq.Name = "num_frq";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // btn_edit
            // 
            resources.ApplyResources(this.btn_edit, "btn_edit");
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.num_RA_2);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.num_TA_2);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.num_RL_2);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.num_RH_2);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.num_TL_2);
            this.groupBox3.Controls.Add(this.num_TH_2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // num_RA_2
            // 
            resources.ApplyResources(this.num_RA_2, "num_RA_2");
            this.num_RA_2.DecimalPlaces = 1;
            this.num_RA_2.Name = "num_RA_2";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // num_TA_2
            // 
            resources.ApplyResources(this.num_TA_2, "num_TA_2");
            this.num_TA_2.DecimalPlaces = 1;
            this.num_TA_2.Name = "num_TA_2";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // num_RL_2
            // 
            resources.ApplyResources(this.num_RL_2, "num_RL_2");
            this.num_RL_2.DecimalPlaces = 1;
            this.num_RL_2.Name = "num_RL_2";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // num_RH_2
            // 
            resources.ApplyResources(this.num_RH_2, "num_RH_2");
            this.num_RH_2.DecimalPlaces = 1;
            this.num_RH_2.Name = "num_RH_2";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // num_TL_2
            // 
            resources.ApplyResources(this.num_TL_2, "num_TL_2");
            this.num_TL_2.DecimalPlaces = 1;
            this.num_TL_2.Name = "num_TL_2";
            // 
            // num_TH_2
            // 
            resources.ApplyResources(this.num_TH_2, "num_TH_2");
            this.num_TH_2.DecimalPlaces = 1;
            this.num_TH_2.Name = "num_TH_2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.num_RA_1);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.num_TA_1);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.num_RL_1);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.num_RH_1);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.num_TL_1);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.num_TH_1);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // num_RA_1
            // 
            resources.ApplyResources(this.num_RA_1, "num_RA_1");
            this.num_RA_1.DecimalPlaces = 1;
            this.num_RA_1.Name = "num_RA_1";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // num_TA_1
            // 
            resources.ApplyResources(this.num_TA_1, "num_TA_1");
            this.num_TA_1.DecimalPlaces = 1;
            this.num_TA_1.Name = "num_TA_1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // num_RL_1
            // 
            resources.ApplyResources(this.num_RL_1, "num_RL_1");
            this.num_RL_1.DecimalPlaces = 1;
            this.num_RL_1.Name = "num_RL_1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // num_RH_1
            // 
            resources.ApplyResources(this.num_RH_1, "num_RH_1");
            this.num_RH_1.DecimalPlaces = 1;
            this.num_RH_1.Name = "num_RH_1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // num_TL_1
            // 
            resources.ApplyResources(this.num_TL_1, "num_TL_1");
            this.num_TL_1.DecimalPlaces = 1;
            this.num_TL_1.Name = "num_TL_1";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // num_TH_1
            // 
            resources.ApplyResources(this.num_TH_1, "num_TH_1");
            this.num_TH_1.DecimalPlaces = 1;
            this.num_TH_1.Name = "num_TH_1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txt_T4
            // 
            resources.ApplyResources(this.txt_T4, "txt_T4");
            this.txt_T4.Name = "txt_T4";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txt_T3
            // 
            resources.ApplyResources(this.txt_T3, "txt_T3");
            this.txt_T3.Name = "txt_T3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txt_T2
            // 
            resources.ApplyResources(this.txt_T2, "txt_T2");
            this.txt_T2.Name = "txt_T2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txt_T1
            // 
            resources.ApplyResources(this.txt_T1, "txt_T1");
            this.txt_T1.Name = "txt_T1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txt_Principal
            // 
            resources.ApplyResources(this.txt_Principal, "txt_Principal");
            this.txt_Principal.Name = "txt_Principal";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txt_PrincipalTel
            // 
            resources.ApplyResources(this.txt_PrincipalTel, "txt_PrincipalTel");
            this.txt_PrincipalTel.Name = "txt_PrincipalTel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txt_taskNumber
            // 
            resources.ApplyResources(this.txt_taskNumber, "txt_taskNumber");
            this.txt_taskNumber.Name = "txt_taskNumber";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txt_CarNumber
            // 
            resources.ApplyResources(this.txt_CarNumber, "txt_CarNumber");
            this.txt_CarNumber.Name = "txt_CarNumber";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txt_TaskName
            // 
            resources.ApplyResources(this.txt_TaskName, "txt_TaskName");
            this.txt_TaskName.Name = "txt_TaskName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmTask
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTask";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmTask_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_frq_Alarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_frq)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_RA_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TA_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RL_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RH_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TL_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TH_2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_RA_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TA_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RL_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RH_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TL_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TH_1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
