/*
 * Shows a modal dialog where the user checks devices in a list, can narrow the list by name, and
 * can add temperature/humidity limits and a time range. It turns these choices into the text of an
 * SQL WHERE condition. The constructor, the name filter box and the cancel-filter button each fill
 * the list from Program.Param.Controls, using the same rule for the second column. Pressing OK
 * checks the time order, then calls GetSqlString, which reads the list's check marks and both
 * filter check boxes directly. The result is stored in strWhere and the dialog closes; the date
 * literal syntax follows Program.Param.DataBaseType.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Module;
using static Module.DeviceModel;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// Builds a WHERE condition from the checked devices, optional value limits and a time range.
    /// Callers read it through SqlString after the dialog returns OK.
    /// </summary>
    public class FrmFindHistroyData : Form
    {
        private const int RS485 = 1, ETH = 2, ASx585Y = 3, ASx485Y = 4;
        /// <summary>
        /// Stays null until OK passes validation.
        /// </summary>
        private string strWhere;

        /// <summary>
        /// The check box on each row selects a device for GetSqlString, which reads the name from
        /// Text and the address from SubItems[1].
        /// </summary>
        private ListView listView1;
        private Button btn_OK;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        /// <summary>
        /// Limit compared with the TempValue column, using the operator taken from cmb_Comp1.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Its selected text is inserted verbatim as the comparison operator after TempValue.
        /// </summary>
        private ComboBox cmb_Comp1;
        private ColumnHeader columnHeader1;
        private Label label3;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// Value filter switch: while checked, both limits are added to the condition and groupBox1
        /// is enabled.
        /// </summary>
        private CheckBox checkBox2;
        /// <summary>
        /// Time filter switch, checked at start; while checked, the picker range is added to the
        /// condition and OK checks the order of the two pickers.
        /// </summary>
        private CheckBox checkBox1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        /// <summary>
        /// Limit compared with the HumiValue column, using the operator taken from cmb_Comp2.
        /// </summary>
        private NumericUpDown numericUpDown2;
        private Label label4;
        private ComboBox cmb_Comp2;
        private TextBox textBox1;
        /// <summary>
        /// Enabled by any edit of the name filter box and disabled again when clicked.
        /// </summary>
        private Button btn_CancelFilter;
        private Label label5;
        /// <summary>
        /// Released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fills the list with every device in Program.Param.Controls. The same row-building rule
        /// is repeated in textBox1_TextChanged and btn_CancelFilter_Click, so a change to the
        /// second-column rule has to be made in all three places, or filtered rows will show other
        /// addresses than the first list.
        /// </summary>
        public FrmFindHistroyData()
        {
            InitializeComponent();
            // The second column gets IPAddress for some device types and Address for the rest.
            // GetSqlString later compares that text with devaddress.
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = Program.Param.Controls.Values[i].DevName;
                lvi.Tag = Program.Param.Controls.Values[i].Key;

                // ASE1 and ASCSV6COM always use IPAddress; the other three types use it only when
                // DevCommMode is 1.
                if (Program.Param.Controls.Values[i].DevType == DeviceType.ASE1 ||
                    Program.Param.Controls.Values[i].DevType == DeviceType.ASCSV6COM ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AutoDoorCom && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AutoDoorS485 && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AS485 && Program.Param.Controls.Values[i].DevCommMode == 1))
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                }
                else
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                listView1.Items.Add(lvi);
            }

            // The range starts one day back; the end picker keeps its default of now.
            dateTimePicker1.Value = DateTime.Now.AddDays(-1);
            // Called after InitializeComponent so its texts replace the ones applied from
            // resources.
            Language();
        }

        private void Language()
        {
            // Language 0 runs the Chinese texts through Lan.GetEn, 1 sets English literals, and
            // any other value keeps the resource texts.
            switch (Program.Param.Language)
            {
                case 0:
                    columnHeader1.Text = Lan.GetEn("设备名称");
                    columnHeader2.Text = Lan.GetEn("位置");
                    btn_OK.Text = Lan.GetEn("确定(&Ok)");
                    label1.Text = Lan.GetEn("开始时间：");
                    label2.Text = Lan.GetEn("结束时间：");
                    label3.Text = Lan.GetEn("温度值：");
                    checkBox2.Text = Lan.GetEn("值过滤");
                    checkBox1.Text = Lan.GetEn("时间过滤");
                    Text = Lan.GetEn("查找");
                    break;
                case 1:
                    columnHeader1.Text = "Name";
                    columnHeader2.Text = "Location";
                    btn_OK.Text = "Done(&Ok)";
                    label1.Text = "Start Time：";
                    label2.Text = "End Time：";
                    label3.Text = "Value";
                    checkBox2.Text = "Value filter";
                    checkBox1.Text = "Time Filter";
                    Text = "Find";
                    break;
            }
        }

        /// <summary>
        /// Returns the stored field rather than calling GetSqlString again, so later changes to the
        /// form's controls do not change it.
        /// </summary>
        public string SqlString
        {
            get { return strWhere; }
        }

        /// <summary>
        /// Appends up to three parts in a fixed order: device list, value limits, time range.
        /// Value1, Value2, opt1 and opt2 are used only while checkBox2 is checked, and sT and eT
        /// only while checkBox1 is checked.
        /// </summary>
        public string GetSqlString(Single Value1, Single Value2, string opt1, string opt2, DateTime sT, DateTime eT)
        {
            string select = string.Empty;
            StringBuilder sbsql = new StringBuilder();
            // Each checked row adds one bracketed name-and-address pair ending in " or ", so
            // devices A at 3 and B at 7 give "(devname='A' and devaddress='3') or (devname='B' and
            // devaddress='7') or ".
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (listView1.Items[i].Checked)
                {
                    // Single quotes are doubled so an apostrophe in a name or location stays
                    // inside the literal.
                    select = select + "(devname='" + listView1.Items[i].Text.Replace("'", "''") + "' and devaddress='" + listView1.Items[i].SubItems[1].Text.Replace("'", "''") + "') or ";
                }
            }

            if (!string.IsNullOrEmpty(select))
            {
                select = "(" + select;
                // Cutting 3 characters removes the final "or " and leaves a space before the
                // closing bracket.
                select = select.Substring(0, select.Length - 3);
                // For a single device A at 3 the result is "((devname='A' and devaddress='3') )".
                // The outer bracket keeps the or-chain grouped when " and " parts follow.
                select = select + ")";
                sbsql.Append(select);
            }

            // opt1/opt2 are the combo texts inserted as comparison operators. Both limits must
            // hold together.
            if (checkBox2.Checked)
            {
                // With operator texts ">" and "<" and limits 25.5 and 60, this appends " and
                // TempValue>25.5 and HumiValue<60". The else branch writes the same text without
                // the leading " and ".
                if (!string.IsNullOrEmpty(select))
                {
                    sbsql.Append(" and ");
                    sbsql.Append("TempValue" + opt1);
                    // The invariant culture keeps the decimal point, so 25.5 never becomes "25,5"
                    // on a comma locale.
                    sbsql.Append(Value1.ToString(CultureInfo.InvariantCulture));
                    sbsql.Append(" and ");
                    sbsql.Append("HumiValue" + opt2);
                    sbsql.Append(Value2.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    sbsql.Append("TempValue" + opt1);
                    sbsql.Append(Value1.ToString(CultureInfo.InvariantCulture));
                    sbsql.Append(" and ");
                    sbsql.Append("HumiValue" + opt2);
                    sbsql.Append(Value2.ToString(CultureInfo.InvariantCulture));
                }
            }
            // " and " is added only after an earlier clause, so the condition never starts with
            // "and". The time range is added only while the time filter is checked.
            if (sbsql.Length > 0 && checkBox1.Checked)
            {
                // Type 0 uses Access-style #…# date literals and a bracketed [DateTime]; any other
                // type uses cast(... as datetime) with BETWEEN. Both include the end points.
                if (Program.Param.DataBaseType == 0)
                {
                    // Both bounds go through ConvterTime, so they carry whole seconds only, as in
                    // [DateTime]>=#yyyy-MM-dd HH:mm:ss#.
                    sbsql.Append(" and ([DateTime]>=#" + ConvterTime(sT) + "# and [DateTime]<=#" + ConvterTime(eT) + "#)");
                }
                else
                {
                    sbsql.Append(" and DateTime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime) ");
                }
            }
            else if (checkBox1.Checked)
            {
                if (Program.Param.DataBaseType == 0)
                {
                    sbsql.Append("([DateTime]>=#" + ConvterTime(sT) + "# and [DateTime]<=#" + ConvterTime(eT) + "#)");
                }
                else
                {
                    sbsql.Append("DateTime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime) ");
                }
            }
            // An empty string comes back when no row is checked and neither filter is on.
            return sbsql.ToString();
        }

        /// <summary>
        /// Writes "yyyy-MM-dd HH:mm:ss" with 24-hour, zero-padded parts whatever the current
        /// culture, e.g. 9:05:07 gives "09:05:07". Milliseconds are dropped.
        /// </summary>
        private String ConvterTime(DateTime t)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(t.Date.ToString("yyyy-MM-dd"));
            sb.Append(" ");
            sb.Append(t.Hour.ToString("00"));
            sb.Append(":");
            sb.Append(t.Minute.ToString("00"));
            sb.Append(":");
            sb.Append(t.Second.ToString("00"));
            return sb.ToString();
        }

        /// <summary>
        /// Switching the value filter on resets both operators to the first item. The limit
        /// controls are usable only while it is checked.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                cmb_Comp1.SelectedIndex = 0;
                cmb_Comp2.SelectedIndex = 0;
            }
            groupBox1.Enabled = checkBox2.Checked;
        }

        /// <summary>
        /// Disabling groupBox2 disables both pickers inside it. GetSqlString and the OK check test
        /// checkBox1 itself, not the group's state.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Enabled = checkBox1.Checked;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // The order check runs only while the time filter is on. Equal start and end are
            // rejected too.
            if ((dateTimePicker1.Value >= dateTimePicker2.Value) && checkBox1.Checked)
            {
                MessageBox.Show(Lan.GetEn("开始日期不能大于或等于结束日期！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Leaves the dialog open and strWhere unchanged, so the user can correct the
                // range.
                return;
            }

            // The decimal values of the up-down controls are cast to Single before formatting. The
            // combo texts are not empty when they are used, because checking checkBox2 selects
            // index 0 in both combos.
            strWhere = GetSqlString((Single)numericUpDown1.Value, (Single)numericUpDown2.Value, cmb_Comp1.Text, cmb_Comp2.Text, dateTimePicker1.Value, dateTimePicker2.Value);
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each keystroke rebuilds the list from all devices, so check marks set earlier are lost.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            ListViewItem lvi;
            string serachStr = textBox1.Text;

            // The list is cleared first so only matching devices remain; an empty search text
            // matches every device through ComputeStr.
            listView1.Items.Clear();
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                // ComputeStr returns 0 for a name that does not contain the search text, and such
                // devices are skipped.
                if (ComputeStr(Program.Param.Controls.Values[i].DevName, serachStr) < 1)
                    continue;

                lvi = new ListViewItem();
                lvi.Text = Program.Param.Controls.Values[i].DevName;
                lvi.Tag = Program.Param.Controls.Values[i].Key;

                if (Program.Param.Controls.Values[i].DevType == DeviceType.ASE1 ||
                    Program.Param.Controls.Values[i].DevType == DeviceType.ASCSV6COM ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AutoDoorCom && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AutoDoorS485 && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AS485 && Program.Param.Controls.Values[i].DevCommMode == 1))
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                }
                else
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                listView1.Items.Add(lvi);

            }
            // The cancel button stays enabled even when the text is cleared by hand.
            btn_CancelFilter.Enabled = true;
        }

        /// <summary>
        /// Returns 1 when s2 occurs in s1, matched case-sensitively, otherwise 0. Empty s2 matches
        /// every name.
        /// </summary>
        private int ComputeStr(string s1, string s2)
        {
            if (s1.Contains(s2))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        private void btn_CancelFilter_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;
            listView1.Items.Clear();
            textBox1.Clear();
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                lvi = new ListViewItem();
                lvi.Text = Program.Param.Controls.Values[i].DevName;
                lvi.Tag = Program.Param.Controls.Values[i].Key;

                if (Program.Param.Controls.Values[i].DevType == DeviceType.ASE1 ||
                    Program.Param.Controls.Values[i].DevType == DeviceType.ASCSV6COM ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AutoDoorCom && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AutoDoorS485 && Program.Param.Controls.Values[i].DevCommMode == 1) ||
                    (Program.Param.Controls.Values[i].DevType == DeviceType.AS485 && Program.Param.Controls.Values[i].DevCommMode == 1))
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                }
                else
                {
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                listView1.Items.Add(lvi);
            }
            // Must come after textBox1.Clear, whose TextChanged handler enables the button again.
            btn_CancelFilter.Enabled = false;
        }

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, taking texts, positions and the five operator entries
        /// of each combo box from the form's resources. Both limits allow one decimal place from
        /// -32768 to 32768. The time filter starts checked, and btn_OK is the AcceptButton, so
        /// Enter runs the same validation as clicking OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFindHistroyData));
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            btn_OK = new Button();
            dateTimePicker1 = new DateTimePicker();
            dateTimePicker2 = new DateTimePicker();
            numericUpDown1 = new NumericUpDown();
            label1 = new Label();
            label2 = new Label();
            cmb_Comp1 = new ComboBox();
            label3 = new Label();
            groupBox1 = new GroupBox();
            numericUpDown2 = new NumericUpDown();
            label4 = new Label();
            cmb_Comp2 = new ComboBox();
            checkBox2 = new CheckBox();
            groupBox2 = new GroupBox();
            checkBox1 = new CheckBox();
            textBox1 = new TextBox();
            label5 = new Label();
            btn_CancelFilter = new Button();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2)).BeginInit();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(listView1, "listView1");
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader3, columnHeader2 });
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.Name = "listView1";
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(columnHeader3, "columnHeader3");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // btn_OK
            // 
            resources.ApplyResources(btn_OK, "btn_OK");
            btn_OK.Name = "btn_OK";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += new EventHandler(btn_OK_Click);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(dateTimePicker1, "dateTimePicker1");
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Name = "dateTimePicker1";
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(dateTimePicker2, "dateTimePicker2");
            dateTimePicker2.Format = DateTimePickerFormat.Custom;
            dateTimePicker2.Name = "dateTimePicker2";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(numericUpDown1, "numericUpDown1");
            numericUpDown1.DecimalPlaces = 1;
            numericUpDown1.Maximum = new decimal(new int[] { 32768, 0, 0, 0 });
            numericUpDown1.Minimum = new decimal(new int[] { 32768, 0, 0, -2147483648 });
            numericUpDown1.Name = "numericUpDown1";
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
            // cmb_Comp1
            // 
            resources.ApplyResources(cmb_Comp1, "cmb_Comp1");
            cmb_Comp1.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Comp1.FormattingEnabled = true;
            cmb_Comp1.Items.AddRange(new object[] {
                resources.GetString("cmb_Comp1.Items"),
                resources.GetString("cmb_Comp1.Items1"),
                resources.GetString("cmb_Comp1.Items2"),
                resources.GetString("cmb_Comp1.Items3"),
                resources.GetString("cmb_Comp1.Items4")});
            cmb_Comp1.Name = "cmb_Comp1";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(numericUpDown2);
            groupBox1.Controls.Add(cmb_Comp2);
            groupBox1.Controls.Add(numericUpDown1);
            groupBox1.Controls.Add(cmb_Comp1);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(numericUpDown2, "numericUpDown2");
            numericUpDown2.DecimalPlaces = 1;
            numericUpDown2.Maximum = new decimal(new int[] { 32768, 0, 0, 0 });
            numericUpDown2.Minimum = new decimal(new int[] { 32768, 0, 0, -2147483648 });
            numericUpDown2.Name = "numericUpDown2";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // cmb_Comp2
            // 
            resources.ApplyResources(cmb_Comp2, "cmb_Comp2");
            cmb_Comp2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Comp2.FormattingEnabled = true;
            cmb_Comp2.Items.AddRange(new object[] {
                resources.GetString("cmb_Comp2.Items"),
                resources.GetString("cmb_Comp2.Items1"),
                resources.GetString("cmb_Comp2.Items2"),
                resources.GetString("cmb_Comp2.Items3"),
                resources.GetString("cmb_Comp2.Items4")});
            cmb_Comp2.Name = "cmb_Comp2";
            // 
            // checkBox2
            // 
            resources.ApplyResources(checkBox2, "checkBox2");
            checkBox2.Name = "checkBox2";
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += new EventHandler(checkBox2_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(dateTimePicker2);
            groupBox2.Controls.Add(dateTimePicker1);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label1);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(checkBox1, "checkBox1");
            checkBox1.Checked = true;
            checkBox1.CheckState = CheckState.Checked;
            checkBox1.Name = "checkBox1";
            checkBox1.Tag = "时间过滤";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // btn_CancelFilter
            // 
            resources.ApplyResources(btn_CancelFilter, "btn_CancelFilter");
            btn_CancelFilter.Image = EasyMonitor.Properties.Resources.filter;
            btn_CancelFilter.Name = "btn_CancelFilter";
            btn_CancelFilter.UseVisualStyleBackColor = true;
            btn_CancelFilter.Click += new EventHandler(btn_CancelFilter_Click);
            // 
            // FrmFindHistroyData
            // 
            AcceptButton = btn_OK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btn_CancelFilter);
            Controls.Add(textBox1);
            Controls.Add(checkBox2);
            Controls.Add(checkBox1);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(btn_OK);
            Controls.Add(listView1);
            Controls.Add(label5);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmFindHistroyData";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
