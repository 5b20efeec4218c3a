/*
 * Edits one area node's number, name, address, drug and type in a fixed-size modal dialog. For a
 * new node the caller shows the form directly, and Accept rejects a number already used as a key
 * in Program.Param.NodeInfos and only fills the public string fields. For an existing node,
 * EditNode calls LoadNode first, which remembers the node and locks the number box. Accept then
 * writes the trimmed values straight into that NodeInfo. In both cases the dialog closes through
 * OK only when Accept sets DialogResult.
 */
using System;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace EasyMonitor
{
    /// <summary>
    /// 区域节点设置: number, name, address, drug and type of an area node. The number is the node's
    /// ID and its key in Program.Param.NodeInfos, so it must be new when adding and stays fixed
    /// when editing.
    /// </summary>
    public class FrmNodeSet : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        internal TextBox txt_Number;
        internal TextBox txt_Name;
        internal TextBox txt_Address;
        internal TextBox txt_Drug;
        internal TextBox txt_Type;
        private Button btn_OK;
        private Button btn_Cancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled with trimmed text only when Accept succeeds. For a new node, the caller reads the
        /// entries here after ShowDialog returns OK.
        /// </summary>
        public string NodeNumber, NodeName, Address, Drug, Type;
        // 正在编辑的节点，新建时为 null
        private NodeInfo m_Node;

        public FrmNodeSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the node's values; on OK they are written back into the node.
        /// </summary>
        public DialogResult EditNode(NodeInfo node)
        {
            LoadNode(node);
            return ShowDialog();
        }

        /// <summary>
        /// node must not be null, because its fields are read at once. Setting m_Node switches
        /// Accept into edit mode, which skips the duplicate-number check.
        /// </summary>
        internal void LoadNode(NodeInfo node)
        {
            m_Node = node;
            txt_Number.Text = node.Number;
            txt_Number.ReadOnly = true;
            txt_Name.Text = node.Name;
            txt_Address.Text = node.Address;
            txt_Drug.Text = node.Drug;
            txt_Type.Text = node.Type;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string err = Accept();
            // On an error DialogResult stays unset, so the dialog stays open for the user to
            // correct the entry.
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns null and sets DialogResult OK when the entries are accepted, otherwise the text
        /// to show.
        /// </summary>
        internal string Accept()
        {
            // Trim makes whitespace-only text count as empty.
            if (txt_Number.Text.Trim().Length == 0 || txt_Name.Text.Trim().Length == 0)
            {
                return Lan.GetEn("节点编号和名称不能为空！");
            }
            if (m_Node == null && Program.Param.NodeInfos != null && Program.Param.NodeInfos.ContainsKey(txt_Number.Text.Trim()))
            {
                return Lan.GetEn("节点编号已经存在！");
            }
            NodeNumber = txt_Number.Text.Trim();
            NodeName = txt_Name.Text.Trim();
            Address = txt_Address.Text.Trim();
            Drug = txt_Drug.Text.Trim();
            Type = txt_Type.Text.Trim();
            // Number is not written back. Its box is read-only in edit mode, so the node keeps its
            // key.
            if (m_Node != null)
            {
                m_Node.Name = NodeName;
                m_Node.Address = Address;
                m_Node.Drug = Drug;
                m_Node.Type = Type;
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_Number = new System.Windows.Forms.TextBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.txt_Drug = new System.Windows.Forms.TextBox();
            this.txt_Type = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1 .. label5
            // 
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = Lan.GetEn("节点编号：");
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = Lan.GetEn("节点名称：");
            this.label3.Location = new System.Drawing.Point(15, 78);
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = Lan.GetEn("地址：");
            this.label4.Location = new System.Drawing.Point(15, 108);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = Lan.GetEn("药品：");
            this.label5.Location = new System.Drawing.Point(15, 138);
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.Text = Lan.GetEn("类型：");
            // 
            // txt_Number .. txt_Type
            // 
            this.txt_Number.Location = new System.Drawing.Point(95, 15);
            this.txt_Number.Size = new System.Drawing.Size(200, 21);
            this.txt_Number.Name = "txt_Number";
            this.txt_Name.Location = new System.Drawing.Point(95, 45);
            this.txt_Name.Size = new System.Drawing.Size(200, 21);
            this.txt_Name.Name = "txt_Name";
            this.txt_Address.Location = new System.Drawing.Point(95, 75);
            this.txt_Address.Size = new System.Drawing.Size(200, 21);
            this.txt_Address.Name = "txt_Address";
            this.txt_Drug.Location = new System.Drawing.Point(95, 105);
            this.txt_Drug.Size = new System.Drawing.Size(200, 21);
            this.txt_Drug.Name = "txt_Drug";
            this.txt_Type.Location = new System.Drawing.Point(95, 135);
            this.txt_Type.Size = new System.Drawing.Size(200, 21);
            this.txt_Type.Name = "txt_Type";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(135, 170);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(220, 170);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            // 
            // FrmNodeSet
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(310, 210);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.label4, this.label5, this.txt_Number, this.txt_Name, this.txt_Address, this.txt_Drug, this.txt_Type, this.btn_OK, this.btn_Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNodeSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("区域节点");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
