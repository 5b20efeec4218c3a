/*
 * Modal keypad that builds a number as a string of key characters in a fixed buffer and returns it
 * as an integer through Value. ShowDialog(max, min) is the entry point, since it sets the write
 * index, sign slot and dot flag that the key handlers rely on, and stores the range that OK
 * checks. OK joins the sign and characters, parses them as a float and checks the range. Only then
 * does it truncate to an int and close with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tools
{
    /// <summary>
    /// Keypad dialog. NumberBuff[1] holds the sign, and keys fill slots 3..9. The display is
    /// rebuilt from the buffer on every press.
    /// </summary>
    public class InputNumber : Form
    {
        /// <summary>
        /// Index 0 is never used, and index 2 is never written by any handler, so it stays null and
        /// adds nothing to a join.
        /// </summary>
        string[] NumberBuff = new string[10];
        private float m_MaxValue;
        private float m_MinValue;
        /// <summary>
        /// Only a successful OK sets this, so after Cancel it keeps whatever it held before.
        /// </summary>
        private int m_Value;
        /// <summary>
        /// Index of the last filled slot. After ShowDialog, 2 means nothing entered. Every handler
        /// checks it is below 9 before pre-incrementing, so it never exceeds 9.
        /// </summary>
        private int m_Index;
        private bool m_Dot;
        private Label label1;
        private System.ComponentModel.IContainer components = null;
        private Button btn_1;
        private Button btn_2;
        private Button btn_4;
        private Button btn_3;
        private Button btn_8;
        private Button btn_7;
        private Button btn_6;
        private Button btn_5;
        private Button btn_Cancel;
        private Button btn_dot;
        private Button btn_0;
        private Button btn_9;
        private Button btn_OK;
        private Button btn_Clear;
        private Button btn_N;
        private Label labMax;
        private Label labMin;

        public InputNumber()
        {
        
            InitializeComponent();
        }
        public DialogResult ShowDialog(float max ,float min)
        {
            labMax.Text = "Max:" + max.ToString();
            labMin.Text ="Min:"+ min.ToString();
            // The index, the sign slot and the dot flag are reset for each new entry.
            m_Index = 2;
            NumberBuff[1] = "";
            m_Dot = false;
            m_MaxValue = max;
            m_MinValue = min;
            // Blocks until a handler sets DialogResult. Read Value only when this returns
            // DialogResult.OK.
            return base.ShowDialog();
        }
        
        /// <summary>
        /// The setter moves the bound that btn_OK_Click checks but does not update labMax.
        /// ShowDialog(max, min) overwrites it.
        /// </summary>
        public float MaxValue
        {
            get{return m_MaxValue;}
            set { m_MaxValue = value; }
        }
        public float MinValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; }
        }
        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        /// <summary>
        /// Every digit button routes here and supplies its character through Tag, so a new digit
        /// button needs its Tag set.
        /// </summary>
        private void btn_8_Click(object sender, EventArgs e)
        {
            string str = string.Empty; ;
            // Pre-increment stores at the next slot, so at most 7
            // characters are kept (slots 3..9).
            if (m_Index < 9)
            {
                NumberBuff[++m_Index] = ((Button)sender).Tag.ToString();
                for (int a = 2; a < m_Index + 1; a++)
                {
                    str += NumberBuff[a];
                }
                label1.Text = str;
            }
        }

        /// <summary>
        /// Old characters stay in the buffer and are overwritten by the next presses. The sign slot
        /// is kept.
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            m_Index = 2;
            m_Dot = false;
            label1.Text = "0";
        }

        private void btn_dot_Click(object sender, EventArgs e)
        {
            string str = string.Empty;
            if (m_Index > 0)
            {
                // Allows only one decimal point per entry.
                if (m_Dot == false)
                {
                    if (m_Index < 9)
                    {
                        // A dot may be the first key, giving an entry such as ".5".
                        NumberBuff[++m_Index] = ".";
                        for (int a = 1; a < m_Index + 1; a++)
                        {
                            str += NumberBuff[a];
                        }
                        label1.Text = str;
                        m_Dot = true;
                    }

                }
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on the modal form closes it and makes ShowDialog return Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            float valP = 0;
            string str = string.Empty;
            // Starts at slot 1 so the sign is included.
            for (int a = 1; a < m_Index + 1; a++)
            {
                str += NumberBuff[a];
            }
            // The parse below reads label1.Text, so this assignment must come first.
            label1.Text = str;


            if (string.IsNullOrEmpty(str))
            {
                // With no keys pressed the join is empty. The dialog stays open showing 0.
                label1.Text = "0";
            }
            else
            {
                // A sign with no digits, such as "-", fails to parse. The display resets to 0, but
                // the buffer and index are kept, so later keys append to the same entry.
                if (!float.TryParse(label1.Text, out valP))
                {
                    label1.Text = "0";
                    return;
                }
                // Out of range keeps the dialog open and shows a message. The next key press
                // rebuilds the display.
                if (valP > m_MaxValue)
                {
                    label1.Text = "超出最大值";

                }
                else if (valP < m_MinValue)
                {
                    label1.Text = "小于最小值";
                }
                else
                {
                    // The range check runs on the float before truncation. With min 0, -0.5 passes
                    // and becomes 0. 12.7 becomes 12.
                    m_Value = (int)valP;
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Toggles the sign slot, so it works before or after the digits are entered.
        /// </summary>
        private void btn_N_Click(object sender, EventArgs e)
        {
            string str = string.Empty;
            if (NumberBuff[1] == "-") NumberBuff[1] = "";
            else NumberBuff[1] = "-";

            for (int a = 1; a < m_Index + 1; a++)
            {
                str += NumberBuff[a];
            }
            label1.Text = str;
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
        /// All ten digit buttons share btn_8_Click and differ only in Tag. AcceptButton makes Enter
        /// run btn_OK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btn_1 = new System.Windows.Forms.Button();
            this.btn_2 = new System.Windows.Forms.Button();
            this.btn_4 = new System.Windows.Forms.Button();
            this.btn_3 = new System.Windows.Forms.Button();
            this.btn_8 = new System.Windows.Forms.Button();
            this.btn_7 = new System.Windows.Forms.Button();
            this.btn_6 = new System.Windows.Forms.Button();
            this.btn_5 = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_dot = new System.Windows.Forms.Button();
            this.btn_0 = new System.Windows.Forms.Button();
            this.btn_9 = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.btn_N = new System.Windows.Forms.Button();
            this.labMax = new System.Windows.Forms.Label();
            this.labMin = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Lime;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "0";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_1
            // 
            this.btn_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_1.Location = new System.Drawing.Point(3, 46);
            this.btn_1.Name = "btn_1";
            this.btn_1.Size = new System.Drawing.Size(34, 32);
            this.btn_1.TabIndex = 1;
            this.btn_1.Tag = "1";
            this.btn_1.Text = "1";
            this.btn_1.UseVisualStyleBackColor = false;
            this.btn_1.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_2
            // 
            this.btn_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_2.Location = new System.Drawing.Point(43, 46);
            this.btn_2.Name = "btn_2";
            this.btn_2.Size = new System.Drawing.Size(34, 32);
            this.btn_2.TabIndex = 2;
            this.btn_2.Tag = "2";
            this.btn_2.Text = "2";
            this.btn_2.UseVisualStyleBackColor = false;
            this.btn_2.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_4
            // 
            this.btn_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_4.Location = new System.Drawing.Point(122, 46);
            this.btn_4.Name = "btn_4";
            this.btn_4.Size = new System.Drawing.Size(34, 32);
            this.btn_4.TabIndex = 4;
            this.btn_4.Tag = "4";
            this.btn_4.Text = "4";
            this.btn_4.UseVisualStyleBackColor = false;
            this.btn_4.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_3
            // 
            this.btn_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_3.Location = new System.Drawing.Point(82, 46);
            this.btn_3.Name = "btn_3";
            this.btn_3.Size = new System.Drawing.Size(34, 32);
            this.btn_3.TabIndex = 3;
            this.btn_3.Tag = "3";
            this.btn_3.Text = "3";
            this.btn_3.UseVisualStyleBackColor = false;
            this.btn_3.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_8
            // 
            this.btn_8.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_8.Location = new System.Drawing.Point(122, 84);
            this.btn_8.Name = "btn_8";
            this.btn_8.Size = new System.Drawing.Size(34, 32);
            this.btn_8.TabIndex = 8;
            this.btn_8.Tag = "8";
            this.btn_8.Text = "8";
            this.btn_8.UseVisualStyleBackColor = false;
            this.btn_8.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_7
            // 
            this.btn_7.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_7.Location = new System.Drawing.Point(82, 84);
            this.btn_7.Name = "btn_7";
            this.btn_7.Size = new System.Drawing.Size(34, 32);
            this.btn_7.TabIndex = 7;
            this.btn_7.Tag = "7";
            this.btn_7.Text = "7";
            this.btn_7.UseVisualStyleBackColor = false;
            this.btn_7.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_6
            // 
            this.btn_6.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_6.Location = new System.Drawing.Point(43, 84);
            this.btn_6.Name = "btn_6";
            this.btn_6.Size = new System.Drawing.Size(34, 32);
            this.btn_6.TabIndex = 6;
            this.btn_6.Tag = "6";
            this.btn_6.Text = "6";
            this.btn_6.UseVisualStyleBackColor = false;
            this.btn_6.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_5
            // 
            this.btn_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_5.Location = new System.Drawing.Point(3, 84);
            this.btn_5.Name = "btn_5";
            this.btn_5.Size = new System.Drawing.Size(34, 32);
            this.btn_5.TabIndex = 5;
            this.btn_5.Tag = "5";
            this.btn_5.Text = "5";
            this.btn_5.UseVisualStyleBackColor = false;
            this.btn_5.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_Cancel.Location = new System.Drawing.Point(43, 160);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(55, 32);
            this.btn_Cancel.TabIndex = 12;
            this.btn_Cancel.Text = "退出";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_dot
            // 
            this.btn_dot.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_dot.Location = new System.Drawing.Point(82, 122);
            this.btn_dot.Name = "btn_dot";
            this.btn_dot.Size = new System.Drawing.Size(34, 32);
            this.btn_dot.TabIndex = 11;
            this.btn_dot.Tag = ".";
            this.btn_dot.Text = ".";
            this.btn_dot.UseVisualStyleBackColor = false;
            this.btn_dot.Click += new System.EventHandler(this.btn_dot_Click);
            // 
            // btn_0
            // 
            this.btn_0.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_0.Location = new System.Drawing.Point(43, 122);
            this.btn_0.Name = "btn_0";
            this.btn_0.Size = new System.Drawing.Size(34, 32);
            this.btn_0.TabIndex = 10;
            this.btn_0.Tag = "0";
            this.btn_0.Text = "0";
            this.btn_0.UseVisualStyleBackColor = false;
            this.btn_0.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_9
            // 
            this.btn_9.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_9.Location = new System.Drawing.Point(3, 122);
            this.btn_9.Name = "btn_9";
            this.btn_9.Size = new System.Drawing.Size(34, 32);
            this.btn_9.TabIndex = 9;
            this.btn_9.Tag = "9";
            this.btn_9.Text = "9";
            this.btn_9.UseVisualStyleBackColor = false;
            this.btn_9.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_OK.Location = new System.Drawing.Point(102, 160);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(55, 32);
            this.btn_OK.TabIndex = 13;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Clear
            // 
            this.btn_Clear.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_Clear.Location = new System.Drawing.Point(122, 122);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(34, 32);
            this.btn_Clear.TabIndex = 14;
            this.btn_Clear.Text = "C";
            this.btn_Clear.UseVisualStyleBackColor = false;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // btn_N
            // 
            this.btn_N.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_N.Location = new System.Drawing.Point(3, 160);
            this.btn_N.Name = "btn_N";
            this.btn_N.Size = new System.Drawing.Size(34, 32);
            this.btn_N.TabIndex = 15;
            this.btn_N.Text = "-/+";
            this.btn_N.UseVisualStyleBackColor = false;
            this.btn_N.Click += new System.EventHandler(this.btn_N_Click);
            // 
            // labMax
            // 
            this.labMax.AutoSize = true;
            this.labMax.BackColor = System.Drawing.Color.Black;
            this.labMax.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMax.ForeColor = System.Drawing.Color.Lime;
            this.labMax.Location = new System.Drawing.Point(8, 9);
            this.labMax.Name = "labMax";
            this.labMax.Size = new System.Drawing.Size(65, 12);
            this.labMax.TabIndex = 16;
            this.labMax.Text = "Max:123456";
            // 
            // labMin
            // 
            this.labMin.AutoSize = true;
            this.labMin.BackColor = System.Drawing.Color.Black;
            this.labMin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMin.ForeColor = System.Drawing.Color.Lime;
            this.labMin.Location = new System.Drawing.Point(8, 23);
            this.labMin.Name = "labMin";
            this.labMin.Size = new System.Drawing.Size(65, 12);
            this.labMin.TabIndex = 17;
            this.labMin.Text = "Min:123465";
            // 
            // InputNumber
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(160, 197);
            this.Controls.Add(this.labMin);
            this.Controls.Add(this.labMax);
            this.Controls.Add(this.btn_N);
            this.Controls.Add(this.btn_Clear);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_dot);
            this.Controls.Add(this.btn_0);
            this.Controls.Add(this.btn_9);
            this.Controls.Add(this.btn_8);
            this.Controls.Add(this.btn_7);
            this.Controls.Add(this.btn_6);
            this.Controls.Add(this.btn_5);
            this.Controls.Add(this.btn_4);
            this.Controls.Add(this.btn_3);
            this.Controls.Add(this.btn_2);
            this.Controls.Add(this.btn_1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InputNumber";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数值输入";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
