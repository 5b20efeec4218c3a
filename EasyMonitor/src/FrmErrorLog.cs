/*
 * Collects error records in a list and shows them in a tool window. InsertErrorInfo appends a
 * record, displays it and may pop the window up. The back and next buttons walk the list through
 * index P, wrapping at either end. When the user closes the window it is only hidden, so the list
 * survives between showings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyMonitor
{
    public class FrmErrorLog : Form
    {
        /// <summary>
        /// Grows for the life of the form and no code here removes entries; hiding instead of
        /// closing keeps it alive.
        /// </summary>
        private IList<Module.ErrorInfo> ErrorList = new List<Module.ErrorInfo>();
        /// <summary>
        /// Index of the record shown by the navigation buttons; it starts at 0 and only back and
        /// next move it.
        /// </summary>
        private int P = 0;
        private TextBox txt_Contex;
        private Button btn_OK;
        private Button btn_Copy;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button btn_Back;
        private Button btn_Next;
        private Label lab_Count;
        private TextBox txt_Sub;
        private TextBox txt_Point;
        private TextBox txt_Time;
        private Label label4;
        private System.ComponentModel.IContainer components = null;

        public FrmErrorLog()
        {
            InitializeComponent();
        }

        public void InsertErrorInfo(Module.ErrorInfo Info)
        {
            ErrorList.Add(Info);

            txt_Contex.Text = Info.Contex;
            txt_Sub.Text = Info.SubName;
            txt_Point.Text = Info.Point;
            txt_Time.Text = Info.ErrDateTime.ToString();
            // The newest record is shown, so its position and the total are both ErrorList.Count.
            lab_Count.Text = string.Format(Lauguage.Lan.GetEn("当前{0} 共{1}条错误信息"), ErrorList.Count, ErrorList.Count);

            // The window appears only when it is hidden and the ShowErrorDlg setting is on; an
            // already visible window just refreshes its fields.
            if (!Visible)
                if (Program.Param.ShowErrorDlg)
                    Show();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            P--;
            // Wraps from the first record to the last, e.g. with 3 records P goes from 0 to -1 and
            // becomes 2.
            if (P < 0)
                P = ErrorList.Count - 1;
            txt_Contex.Text = ErrorList[P].Contex;
            txt_Sub.Text = ErrorList[P].SubName;
            txt_Point.Text = ErrorList[P].Point;
            txt_Time.Text = ErrorList[P].ErrDateTime.ToString();
            // P is zero-based here, so the first record reports position 0.
            lab_Count.Text = string.Format(Lauguage.Lan.GetEn("当前{0} 共{1}条错误信息"), P, ErrorList.Count);
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            P++;
            // Wraps past the end back to the first record, e.g. with 3 records P goes from 2 to 3
            // and becomes 0.
            if (P >= ErrorList.Count)
                P = 0;
            txt_Contex.Text = ErrorList[P].Contex;
            txt_Sub.Text = ErrorList[P].SubName;
            txt_Point.Text = ErrorList[P].Point;
            txt_Time.Text = ErrorList[P].ErrDateTime.ToString();
            lab_Count.Text = string.Format(Lauguage.Lan.GetEn("当前{0} 共{1}条错误信息"), P, ErrorList.Count);
        }

        private void FrmErrorLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled and turned into a hide; other close reasons such as
            // shutdown let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Visible = false;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void btn_Copy_Click(object sender, EventArgs e)
        {
            // Joins the routine name, point and message, separated by bare carriage returns.
            Clipboard.SetText(txt_Sub.Text + "\r" + txt_Point.Text + "\r" + txt_Contex.Text);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmErrorLog));
            txt_Contex = new TextBox();
            btn_OK = new Button();
            btn_Copy = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            lab_Count = new Label();
            txt_Sub = new TextBox();
            txt_Point = new TextBox();
            txt_Time = new TextBox();
            label4 = new Label();
            btn_Next = new Button();
            btn_Back = new Button();
            SuspendLayout();
            // 
            // txt_Contex
            // 
            resources.ApplyResources(txt_Contex, "txt_Contex");
            txt_Contex.Name = "txt_Contex";
            txt_Contex.ReadOnly = true;
            // 
            // btn_OK
            // 
            resources.ApplyResources(btn_OK, "btn_OK");
            btn_OK.Name = "btn_OK";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += new EventHandler(btn_OK_Click);
            // 
            // btn_Copy
            // 
            resources.ApplyResources(btn_Copy, "btn_Copy");
            btn_Copy.Name = "btn_Copy";
            btn_Copy.UseVisualStyleBackColor = true;
            btn_Copy.Click += new EventHandler(btn_Copy_Click);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // lab_Count
            // 
            resources.ApplyResources(lab_Count, "lab_Count");
            lab_Count.Name = "lab_Count";
            // 
            // txt_Sub
            // 
            resources.ApplyResources(txt_Sub, "txt_Sub");
            txt_Sub.Name = "txt_Sub";
            txt_Sub.ReadOnly = true;
            // 
            // txt_Point
            // 
            resources.ApplyResources(txt_Point, "txt_Point");
            txt_Point.Name = "txt_Point";
            txt_Point.ReadOnly = true;
            // 
            // txt_Time
            // 
            resources.ApplyResources(txt_Time, "txt_Time");
            txt_Time.Name = "txt_Time";
            txt_Time.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // btn_Next
            // 
            resources.ApplyResources(btn_Next, "btn_Next");
            btn_Next.Image = EasyMonitor.Properties.Resources._00156;
            btn_Next.Name = "btn_Next";
            btn_Next.UseVisualStyleBackColor = true;
            btn_Next.Click += new EventHandler(btn_Next_Click);
            // 
            // btn_Back
            // 
            resources.ApplyResources(btn_Back, "btn_Back");
            btn_Back.Image = EasyMonitor.Properties.Resources._00155;
            btn_Back.Name = "btn_Back";
            btn_Back.UseVisualStyleBackColor = true;
            btn_Back.Click += new EventHandler(btn_Back_Click);
            // 
            // FrmErrorLog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ButtonFace;
            Controls.Add(txt_Time);
            Controls.Add(label4);
            Controls.Add(txt_Point);
            Controls.Add(txt_Sub);
            Controls.Add(lab_Count);
            Controls.Add(btn_Next);
            Controls.Add(btn_Back);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btn_Copy);
            Controls.Add(btn_OK);
            Controls.Add(txt_Contex);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmErrorLog";
            FormClosing += new FormClosingEventHandler(FrmErrorLog_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
