using System.IO;
using System.Text;
using System.Threading;

namespace NORTATRO.PELDEZA.Drive.KMY350X
{
    /// <summary>
    /// Stand-in for the PIN keypad on a serial port: the key presses are the two-hex-digit codes
    /// in the file "keys" of the devices folder, separated by spaces ("31 32 0D" is 1, 2, Enter).
    /// </summary>
    public static class KMY350X_Dev
    {
        private static readonly object keysLock = new object();

        public static bool PortStatus { get; private set; }

        public static bool OpenPort(int port, int baudRate)
        {
            PortStatus = true;
            return true;
        }

        /// <summary>
        /// The keypad's mode (1 plain keys, 2 entry); the stand-in gives the same keys in both.
        /// </summary>
        public static void KeyboardControl(int mode)
        {
        }

        /// <summary>
        /// 0 with the next key's code in keyCode; 1 after 100 ms when no key was pressed.
        /// </summary>
        public static int ScoutKeyPress(StringBuilder keyCode)
        {
            lock (keysLock)
            {
                string path = DeviceFiles.PathOf("keys");
                string[] codes = File.Exists(path) ? File.ReadAllText(path).Split(new[] { ' ', '\r', '\n', '\t' }, System.StringSplitOptions.RemoveEmptyEntries) : new string[0];
                if (codes.Length > 0)
                {
                    keyCode.Append(codes[0]);
                    File.WriteAllText(path, string.Join(" ", codes, 1, codes.Length - 1));
                    return 0;
                }
            }
            Thread.Sleep(100);
            return 1;
        }

        public static void ClosePort()
        {
            PortStatus = false;
        }
    }
}
