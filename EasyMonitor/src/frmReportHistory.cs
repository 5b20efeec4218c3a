/*
 * Shows a caller's history table in a local report viewer and passes four threshold values to it
 * as report parameters. The constructor only stores the table, the thresholds and the chart flag.
 * The Load handler restricts export for non-administrators, picks an embedded layout, swaps the
 * designer's data source for the given table, sets the parameters and renders. Errors during load
 * are shown in a message box and not rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Reporting.WinForms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// Report preview for a history table. The table is shown as given, and the layout depends on
    /// the language and the chart flag.
    /// </summary>
    public class frmReportHistory : Form
    {
        /// <summary>
        /// The thresholds are kept as floats and turned into text with ToString at load, so the
        /// report gets values formatted by the current culture.
        /// </summary>
        private float TempTop;
        private float TempBut;
        private float HumiTop;
        private float HumiBut;
        private bool bshowCharts;
        private ReportViewer reptView_History;
        private BindingSource HistoryDataBindingSource;
        private dsHistory dsHistory;
        /// <summary>
        /// The constructor replaces this empty table with the caller's table by reference, so later
        /// changes to that table show up in it.
        /// </summary>
        DataTable dtHumiture = new DataTable();
        private IContainer components = null;

        public frmReportHistory(DataTable dt, float tempTop, float tempBut, float humiTop, float humiBut,bool showcharts)
        {
            InitializeComponent();

            TempBut = tempBut;
            TempTop = tempTop;
            HumiBut = humiBut;
            HumiTop = humiTop;
            dtHumiture = dt;
            bshowCharts = showcharts;
        }

        private void frmReportHistory_Load(object sender, EventArgs e)
        {
            try
            {
                // A new dataset is built on each load to hold the caller's table, separate from
                // the designer's dsHistory field.
                dsHistory _ds = new dsHistory();

                ReportParameter tempTop = new ReportParameter("TEMP_TOP", TempTop.ToString());
                ReportParameter tempBut = new ReportParameter("TEMP_BUT", TempBut.ToString());
                ReportParameter humiTop = new ReportParameter("HUMI_TOP", HumiTop.ToString());
                ReportParameter humiBut = new ReportParameter("HUMI_BUT", HumiBut.ToString());

                // Administrators skip both restrictions, so DataExport is only consulted for other
                // users.
                if (!Program.UserInfo.Master)
                {
                    foreach (RenderingExtension ex in reptView_History.LocalReport.ListRenderingExtensions())
                    {
                        if (ex.Name == "Excel" || ex.Name == "WORD")
                        {
                            // Excel and Word are hidden through a private field found by name. If
                            // that field is absent, fi is null and both formats stay offered.
                            FieldInfo fi = ex.GetType().GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance);
                            if (fi != null)
                            {
                                fi.SetValue(ex, false);
                            }
                        }
                    }
                    // For a non-administrator the export button hides only when DataExport is
                    // false; otherwise the export formats that were not hidden stay offered.
                    if (!Program.UserInfo.DataExport)
                    {
                        reptView_History.ShowExportButton = false;
                    }
                }

                string rptPath = "EasyMonitor.Report.rpt_History.rdlc"; 
                string rptNotChartPath = "EasyMonitor.Report.rpt_HistoryNotCharts.rdlc";
                // Language 1 picks the English layouts; any other value keeps the default ones.
                if (Program.Param.Language == 1)
                {
                    rptPath = "EasyMonitor.Report.rpt_HistoryEn.rdlc"; 
                    rptNotChartPath = "EasyMonitor.Report.rpt_HistoryNotChartsEn.rdlc"; 
                }
                if (bshowCharts)
                {
                    reptView_History.LocalReport.ReportEmbeddedResource = rptPath;
                }
                else
                {
                    reptView_History.LocalReport.ReportEmbeddedResource = rptNotChartPath;
                }
                // This drops the designer's source bound to the empty dsHistory, so only one
                // source named dsHistoryData remains.
                reptView_History.LocalReport.DataSources.Clear();

                // Clearing the typed tables makes the caller's table the only one, so Tables[0]
                // below is that table.
                _ds.Tables.Clear();
                // A DataTable can belong to only one DataSet. If dt already has one, Add throws
                // and the message box shows the error.
                _ds.Tables.Add(dtHumiture);
                reptView_History.LocalReport.DataSources.Add(new ReportDataSource("dsHistoryData", _ds.Tables[0]));    
                // Parameters are set after the layout and data source are chosen, so they apply to
                // the selected report definition.
                reptView_History.LocalReport.SetParameters(new ReportParameter[] { tempTop, tempBut, humiTop, humiBut });
                // Renders the chosen layout with the new source and parameters; before this call
                // the viewer still holds the designer's setup.
                reptView_History.RefreshReport();

            }
            catch(Exception err)
            {
                // Any exception above is caught here and not rethrown, such as a missing resource
                // or a table that already belongs to another dataset.
                MessageBox.Show(err.Message, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the binding source, before the base form
        /// cleanup.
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
        /// Binds a default source named dsHistoryData and the charted layout; the Load handler
        /// replaces both before rendering.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmReportHistory));
            ReportDataSource reportDataSource1 = new ReportDataSource();
            this.HistoryDataBindingSource = new BindingSource(this.components);
            this.dsHistory = new dsHistory();
            this.reptView_History = new ReportViewer();
            ((ISupportInitialize)(this.HistoryDataBindingSource)).BeginInit();
            ((ISupportInitialize)(this.dsHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // HistoryDataBindingSource
            // 
            this.HistoryDataBindingSource.DataMember = "HistoryData";
            this.HistoryDataBindingSource.DataSource = this.dsHistory;
            // 
            // dsHistory
            // 
            this.dsHistory.DataSetName = "dsHistory";
            this.dsHistory.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // reptView_History
            // 
            resources.ApplyResources(this.reptView_History, "reptView_History");
            reportDataSource1.Name = "dsHistoryData";
            reportDataSource1.Value = this.HistoryDataBindingSource;
            this.reptView_History.LocalReport.DataSources.Add(reportDataSource1);
            this.reptView_History.LocalReport.ReportEmbeddedResource = "EasyMonitor.Report.rpt_History.rdlc";
            this.reptView_History.Name = "reptView_History";
            // 
            // frmReportHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.reptView_History);
            this.Name = "frmReportHistory";
            this.Load += new EventHandler(this.frmReportHistory_Load);
            ((ISupportInitialize)(this.HistoryDataBindingSource)).EndInit();
            ((ISupportInitialize)(this.dsHistory)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
