namespace EasyMonitor
{
    partial class FrmSeniorPaste
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSeniorPaste));
            this.chk_Addr = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.chk_RregAddr = new System.Windows.Forms.CheckBox();
            this.chk_WregAddr = new System.Windows.Forms.CheckBox();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.num_CopyCount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.num_CopyCount)).BeginInit();
            this.SuspendLayout();
            // 
            // chk_Addr
            // 
            resources.ApplyResources(this.chk_Addr, "chk_Addr");
            this.chk_Addr.Name = "chk_Addr";
            this.chk_Addr.UseVisualStyleBackColor = true;
            this.chk_Addr.CheckedChanged += new System.EventHandler(this.chk_Addr_CheckedChanged);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // chk_RregAddr
            // 
            resources.ApplyResources(this.chk_RregAddr, "chk_RregAddr");
            this.chk_RregAddr.Name = "chk_RregAddr";
            this.chk_RregAddr.UseVisualStyleBackColor = true;
            this.chk_RregAddr.CheckedChanged += new System.EventHandler(this.chk_RregAddr_CheckedChanged);
            // 
            // chk_WregAddr
            // 
            resources.ApplyResources(this.chk_WregAddr, "chk_WregAddr");
            this.chk_WregAddr.Name = "chk_WregAddr";
            this.chk_WregAddr.UseVisualStyleBackColor = true;
            this.chk_WregAddr.CheckedChanged += new System.EventHandler(this.chk_WregAddr_CheckedChanged);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // num_CopyCount
            // 
            resources.ApplyResources(this.num_CopyCount, "num_CopyCount");
            this.num_CopyCount.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.num_CopyCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_CopyCount.Name = "num_CopyCount";
            this.num_CopyCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // FrmSeniorPaste
            // 
            this.AcceptButton = this.btn_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.num_CopyCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.chk_WregAddr);
            this.Controls.Add(this.chk_RregAddr);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.chk_Addr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSeniorPaste";
            ((System.ComponentModel.ISupportInitialize)(this.num_CopyCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chk_Addr;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.CheckBox chk_RregAddr;
        private System.Windows.Forms.CheckBox chk_WregAddr;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown num_CopyCount;
    }
}
