// Stand-in for Microsoft.Reporting.WinForms (Microsoft.ReportViewer.WinForms.dll). No report
// renderer is rebuilt: the viewer shows the rows of its first data source in a grid when
// RefreshReport is called, so the report screens open and show their data. Only the members the
// program calls are here.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            Controls.Add(grid);
        }

        public LocalReport LocalReport { get; private set; }

        /// <summary>The grid offers no export, so this only records the choice.</summary>
        public bool ShowExportButton { get; set; }

        /// <summary>Shows the rows of the first data source (a DataTable, BindingSource or list).</summary>
        public void RefreshReport()
        {
            grid.DataSource = LocalReport.DataSources.Count > 0 ? LocalReport.DataSources[0].Value : null;
        }
    }

    public class LocalReport
    {
        private readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();

        /// <summary>Name of the embedded .rdlc layout; kept, but no layout is rendered.</summary>
        public string ReportEmbeddedResource { get; set; }

        public Collection<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        /// <summary>The grid lays out no report, so the parameters are taken and not shown.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
        }

        /// <summary>The grid renders to no file format, so there are none.</summary>
        public RenderingExtension[] ListRenderingExtensions()
        {
            return new RenderingExtension[0];
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    public class RenderingExtension
    {
        public string Name { get; private set; }
    }
}
