using System;
using System.Windows.Forms;

namespace NORTATRO.PELDEZA.Self.Client
{
    /// <summary>
    /// The "printing" popup: shows its text, or the printing notice when the text is empty, and
    /// hides itself three seconds after each Show, so the same instance can be shown again.
    /// </summary>
    public partial class FrmShowMsg : Form
    {
        public FrmShowMsg(string msg)
        {
            InitializeComponent();
            labMsg.Text = string.IsNullOrEmpty(msg) ? "正在打印，请稍候…" : msg;
        }

        private void FrmShowMsg_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                timerHide.Stop();
                timerHide.Start();
            }
        }

        private void timerHide_Tick(object sender, EventArgs e)
        {
            timerHide.Stop();
            Hide();
        }
    }
}
