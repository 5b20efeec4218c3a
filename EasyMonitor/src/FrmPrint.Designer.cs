using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    partial class FrmPrint
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.TrackBar trackBar1;
        private ToolStrip toolStrip1;
        private ToolStripButton tool_max;
        private ToolStripButton tool_min;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tool_BackPage;
        private ToolStripButton tool_NextPage;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrint));
            this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tool_max = new System.Windows.Forms.ToolStripButton();
            this.tool_min = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_BackPage = new System.Windows.Forms.ToolStripButton();
            this.tool_NextPage = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // printPreviewControl1
            // 
            this.printPreviewControl1.AutoZoom = false;
            resources.ApplyResources(this.printPreviewControl1, "printPreviewControl1");
            this.printPreviewControl1.Document = this.printDocument1;
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.Zoom = 1;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.Maximum = 30;
            this.trackBar1.Minimum = 1;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Value = 10;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_max,
            this.tool_min,
            this.toolStripSeparator1,
            this.tool_BackPage,
            this.tool_NextPage});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tool_max
            // 
            this.tool_max.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_max.Image = global::EasyMonitor.Properties.Resources.search_add;
            resources.ApplyResources(this.tool_max, "tool_max");
            this.tool_max.Name = "tool_max";
            this.tool_max.Click += new System.EventHandler(this.tool_max_Click);
            // 
            // tool_min
            // 
            this.tool_min.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_min.Image = global::EasyMonitor.Properties.Resources.search_remove;
            resources.ApplyResources(this.tool_min, "tool_min");
            this.tool_min.Name = "tool_min";
            this.tool_min.Click += new System.EventHandler(this.tool_min_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tool_BackPage
            // 
            this.tool_BackPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_BackPage.Image = global::EasyMonitor.Properties.Resources._00041;
            resources.ApplyResources(this.tool_BackPage, "tool_BackPage");
            this.tool_BackPage.Name = "tool_BackPage";
            this.tool_BackPage.Click += new System.EventHandler(this.tool_BackPage_Click);
            // 
            // tool_NextPage
            // 
            this.tool_NextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_NextPage.Image = global::EasyMonitor.Properties.Resources._00039;
            resources.ApplyResources(this.tool_NextPage, "tool_NextPage");
            this.tool_NextPage.Name = "tool_NextPage";
            this.tool_NextPage.Click += new System.EventHandler(this.tool_NextPage_Click);
            // 
            // FrmPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.printPreviewControl1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.trackBar1);
            this.Name = "FrmPrint";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
