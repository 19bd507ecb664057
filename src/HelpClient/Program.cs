/*
 * Runs PharmacySelefHelpClient as the application's main form on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace NORTATRO.PELDEZA.Self.HelpClient
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new PharmacySelefHelpClient());
        }
    }
}
