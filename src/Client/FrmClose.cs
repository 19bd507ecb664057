using System;
using System.Windows.Forms;

namespace NORTATRO.PELDEZA.Self.Client
{
    /// <summary>
    /// Opened from the hidden tap area of the header: 退出 ends the kiosk, 取消 closes the dialog.
    /// </summary>
    public partial class FrmClose : Form
    {
        public FrmClose()
        {
            InitializeComponent();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Ends the whole kiosk process at once, with every reader poller.
            Environment.Exit(0);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
