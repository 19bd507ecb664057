using System.Windows.Forms;

namespace NORTATRO.PELDEZA.Self.solvofen
{
    partial class FrmReportMessge
    {
        /// <summary>
        /// 退出 disposes the form inside its own dialog loop. Under Mono that leaves the forms the
        /// dialog disabled (the main screen) disabled for good, so the dialog is ended first, as
        /// closing it would.
        /// </summary>
        protected override void DestroyHandle()
        {
            if (Modal && DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }
            base.DestroyHandle();
        }
    }
}
