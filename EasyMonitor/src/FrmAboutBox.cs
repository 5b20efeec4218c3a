/*
 * A fixed-size modal about dialog. Its labels are filled once in the constructor, and its single
 * button closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 关于。Product name and copyright come from the assembly's attributes, the version from
    /// Program.Ver.
    /// </summary>
    public class FrmAboutBox : Form
    {
        private Label lab_Product;
        private Label lab_Version;
        private Label lab_Copyright;
        private Button btn_OK;
        private System.ComponentModel.IContainer components = null;

        public FrmAboutBox()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            lab_Product.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute))).Product;
            lab_Version.Text = Lan.GetEn("版本：") + Program.Ver;
            lab_Copyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute))).Copyright;
            // Built from the label text, so it must follow the assignment above.
            this.Text = Lan.GetEn("关于") + " " + lab_Product.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Esc each close the dialog with
        /// OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_Product = new System.Windows.Forms.Label();
            this.lab_Version = new System.Windows.Forms.Label();
            this.lab_Copyright = new System.Windows.Forms.Label();
            this.btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_Product
            // 
            this.lab_Product.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lab_Product.Location = new System.Drawing.Point(20, 20);
            this.lab_Product.Size = new System.Drawing.Size(280, 20);
            // 
            // lab_Version
            // 
            this.lab_Version.Location = new System.Drawing.Point(20, 50);
            this.lab_Version.Size = new System.Drawing.Size(280, 20);
            // 
            // lab_Copyright
            // 
            this.lab_Copyright.Location = new System.Drawing.Point(20, 80);
            this.lab_Copyright.Size = new System.Drawing.Size(280, 20);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(225, 115);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            // 
            // FrmAboutBox
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_OK;
            this.ClientSize = new System.Drawing.Size(320, 155);
            this.Controls.Add(this.lab_Product);
            this.Controls.Add(this.lab_Version);
            this.Controls.Add(this.lab_Copyright);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
