using System.Drawing;
using System.Windows.Forms;

namespace EasyMonitor
{
    /// <summary>
    /// Progress window while data loads. FrmHistroyData calls ShowDialog(msg), then loads on the
    /// same thread and calls Close, so ShowDialog(msg) shows the window without blocking.
    /// </summary>
    public class FrmLoadDataPro : Form
    {
        private Label lab_Msg;
        private ProgressBar progressBar1;

        public FrmLoadDataPro()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows msg modelessly, paints it at once and returns DialogResult.None.
        /// </summary>
        public DialogResult ShowDialog(string msg)
        {
            lab_Msg.Text = msg;
            Show();
            Refresh();
            return DialogResult.None;
        }

        private void InitializeComponent()
        {
            lab_Msg = new Label();
            progressBar1 = new ProgressBar();
            SuspendLayout();
            lab_Msg.SetBounds(12, 12, 296, 20);
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.SetBounds(12, 40, 296, 20);
            Controls.Add(lab_Msg);
            Controls.Add(progressBar1);
            ClientSize = new Size(320, 72);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Name = "FrmLoadDataPro";
            ResumeLayout(false);
        }
    }
}
