using System;
using System.IO;
using System.Linq;

namespace NORTATRO.PELDEZA.Drive.ElectronicHealthCard
{
    /// <summary>
    /// Stand-in for the electronic health-code platform: the file "ehcodes" of the devices folder
    /// holds one "code cardNo" line per issued code; a code is good for one lookup.
    /// </summary>
    public class ElectronicHealthCard
    {
        private static readonly object codesLock = new object();

        /// <summary>
        /// The card number the code stands for, "" for an unknown code.
        /// </summary>
        public string getCardNo(string code)
        {
            lock (codesLock)
            {
                string path = DeviceFiles.PathOf("ehcodes");
                if (!File.Exists(path))
                {
                    return string.Empty;
                }
                var lines = File.ReadAllLines(path).ToList();
                int index = lines.FindIndex(l => Fields(l).FirstOrDefault() == code);
                if (index < 0)
                {
                    return string.Empty;
                }
                string cardNo = Fields(lines[index]).Skip(1).FirstOrDefault() ?? string.Empty;
                lines.RemoveAt(index);
                File.WriteAllLines(path, lines);
                return cardNo;
            }
        }

        private static string[] Fields(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Uploads a check-in (appended to "ehc-upload.log"); 1 when uploaded.
        /// </summary>
        public int asynQRcodeStaticVerify(string input, ref string output)
        {
            DeviceFiles.Append("ehc-upload.log", input);
            output = "ok";
            return 1;
        }
    }
}
