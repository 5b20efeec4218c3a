/*
 * Shows a progress bar with a label. A caller should set Max before Progress, because ProgressBar
 * rejects a Value outside its Minimum to Maximum range.
 */
using System;
using System.Windows.Forms;

namespace EasyMonitor
{
    public class FrmExport : Form
    {
        public FrmExport()
        {
            InitializeComponent();
        }

        public int Max
        {
            set
            {
                // Write-only; the value goes straight to the bar's Maximum.
                progress.Maximum = value;
            }
        }

        public int Progress
        {
            set
            {
                // Throws ArgumentOutOfRangeException when the value is outside the bar's range.
                progress.Value = value;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExport));
            label1 = new Label();
            progress = new ProgressBar();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // progress
            // 
            resources.ApplyResources(progress, "progress");
            progress.Name = "progress";
            // 
            // FrmExport
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(progress);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmExport";
            ResumeLayout(false);
            PerformLayout();
        }

        private Label label1;
        private ProgressBar progress;
        private System.ComponentModel.IContainer components = null;
    }
}
