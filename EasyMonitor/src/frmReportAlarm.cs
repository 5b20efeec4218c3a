using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 报警报表: the alarm rows FrmAlarmData passes (its grid as a table), shown as given in a
    /// read-only grid with the record count in the title.
    /// </summary>
    public class frmReportAlarm : Form
    {
        internal DataGridView dgvReport;

        public frmReportAlarm(DataTable dt)
        {
            InitializeComponent();
            dgvReport.DataSource = dt;
            Text = Lan.GetEn("报警报表") + "  " + string.Format(Lan.GetEn("总共: {0} 条记录"), dt.Rows.Count);
        }

        private void InitializeComponent()
        {
            dgvReport = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(dgvReport)).BeginInit();
            SuspendLayout();
            dgvReport.Dock = DockStyle.Fill;
            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AllowUserToDeleteRows = false;
            Controls.Add(dgvReport);
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "frmReportAlarm";
            ((System.ComponentModel.ISupportInitialize)(dgvReport)).EndInit();
            ResumeLayout(false);
        }
    }
}
