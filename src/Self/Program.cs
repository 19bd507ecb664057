using System;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Self.Client.TakeNumber;
using NORTATRO.PELDEZA.Self.solvofen;

namespace NORTATRO.PELDEZA.Self
{
    static class Program
    {
        /// <summary>
        /// Self.exe opens the check-in kiosk; "Self.exe TakeNumber" opens the take-number kiosk.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "TakeNumber")
            {
                Application.Run(new FrmTakeNumberByReadCard());
            }
            else
            {
                Application.Run(new FrmReportMain());
            }
        }
    }
}
