/*
 * Shows the patient's name and ID full screen with a countdown, and closes the form when it
 * reaches zero or on a click on the form or either label.
 */
using System;
using System.Windows.Forms;

namespace NORTATRO.PELDEZA.Self.Client.TakeNumber
{
    /// <summary>
    /// The patient the take-number kiosk found for the card; closes on a click or after
    /// ColseTime1 seconds.
    /// </summary>
    public partial class FrmTakeNumberMessge : Form
    {
        /// <summary>
        /// A missing or non-numeric ColseTime1 gives 0, so the first tick closes the form.
        /// </summary>
        private int CloseTime = Util.Extensions.ToInt(Util.GlobalVariables.Self.ColseTime1);

        public FrmTakeNumberMessge(string patiId, string patiName)
        {
            InitializeComponent();
            labInfo.Text = string.Format("姓名：{0}\r\n\r\n患者ID：{1}", patiName, patiId);
            labClose.Text = string.Format("{0}s后将自动关闭，点击也可直接退出", CloseTime);
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            CloseTime--;
            labClose.Text = string.Format("{0}s后将自动关闭，点击也可直接退出", CloseTime);
            // A start value of 3 shows 2, 1, 0 and closes on the third one-second tick.
            if (CloseTime <= 0)
            {
                Close();
            }
        }

        private void FrmTakeNumberMessge_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
