/*
 * Wraps a native printer library, TxWJPrnMod.dll loaded from the Help folder, as static P/Invoke
 * entry points, with ANSI marshalling for every string argument. GetPrinterStatus is the only
 * composed operation: it opens the first printer index that accepts type 1, reads its status, and
 * closes the printer again, so callers need no open or close of their own.
 */
using System;

namespace NORTATRO.PELDEZA.Self.Help
{
    public class WJPrinter
    {
        /// <summary>
        /// Returns whether the printer of the given type at the given index opened;
        /// GetPrinterStatus relies on this result to stop its search.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool TxOpenPrinter(int type, int idx);

        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern IntPtr TxGetStatus();
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int TxGetStatus2();
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxClosePrinter();
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxInit();
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxOutputString(string strTmp);
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxNewline();
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxOutputStringLn(string strTmp);
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxResetFont();
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool TxPrintImage(string path);
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxSetupSerial(int attr);
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool TxPrintBarcode(int type, ref byte strTmp);
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void TxDoFunction(int func, int param1, int param2);
        [System.Runtime.InteropServices.DllImport(@"Help\TxWJPrnMod.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool TxWritePrinter(string buffer, int fuc);


        /// <summary>
        /// If none of the sixteen indexes opens, TxGetStatus and ClosePrinter still run and their
        /// result is returned as is.
        /// </summary>
        public int GetPrinterStatus()
        {
            IntPtr status;
            // Tries type 1 on indexes 0 through 15 and stops at the first that opens, so the
            // status read below is that printer's.
            for (int port = 0; port < 16; port++)
            {
                if (TxOpenPrinter(1, port))
                {
                    break;
                }
            }
            status = TxGetStatus();
            ClosePrinter();
            // The pointer-sized status is narrowed to int; only its value is used, and nothing is
            // read through it.
            return (int)status;
        }

        /// <summary>
        /// Always reports true, because TxClosePrinter returns nothing to check.
        /// </summary>
        public bool ClosePrinter()
        {
            TxClosePrinter();
            return true;
        }
    }
}
