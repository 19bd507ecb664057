using System;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Model.Self;

namespace NORTATRO.PELDEZA.Self.Client
{
    /// <summary>
    /// The result page of a check-in: the heading rs.Msg and the patient's place in the queue. It
    /// closes on a click or after ColseTime1 seconds, and then disposes frm.
    /// </summary>
    public partial class FrmReportSuccess : Form
    {
        public string CardNo = string.Empty;
        public ReportSuccess rs = new ReportSuccess();
        /// <summary>
        /// The message form this page was opened from. Disposing it ends that form too, so the
        /// kiosk is back at its main screen; one not shown yet is skipped by FrmReportMain.
        /// </summary>
        public Form frm;
        private int CloseTime = Util.Extensions.ToInt(Util.GlobalVariables.Self.ColseTime1);

        public FrmReportSuccess()
        {
            InitializeComponent();
        }

        private void FrmReportSuccess_Load(object sender, EventArgs e)
        {
            labTitle.Text = rs.Msg;
            labInfo.Text = string.Format("姓名：{0}\r\n卡号：{1}\r\n科室：{2}\r\n诊室：{3}\r\n医生：{4}\r\n状态：{5}\r\n前面等待人数：{6}\r\n预计等待时间：{7}分钟",
                rs.Name, rs.CardNo, rs.DepartmentName, rs.RoomName, rs.DoctorName, rs.QueueState, rs.QueueAheadSum, rs.waitTime);
            labClose.Text = string.Format("{0}s后将自动关闭，点击也可直接退出", CloseTime);
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            CloseTime--;
            labClose.Text = string.Format("{0}s后将自动关闭，点击也可直接退出", CloseTime);
            if (CloseTime <= 0)
            {
                Close();
            }
        }

        private void FrmReportSuccess_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmReportSuccess_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerClose.Stop();
            if (frm == null)
            {
                return;
            }
            if (frm.Visible)
            {
                // A message form showing as a dialog is ended first and disposed once hidden: under
                // Mono a dialog disposed inside another dialog's loop never leaves its own loop.
                frm.VisibleChanged += (o, a) => frm.Dispose();
                frm.DialogResult = DialogResult.Cancel;
            }
            else
            {
                frm.Dispose();
            }
        }
    }
}
