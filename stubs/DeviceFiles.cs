using System;
using System.IO;

namespace NORTATRO.PELDEZA.Drive
{
    /// <summary>
    /// Stand-in support: the devices are simulated by files in the devices folder, named by the
    /// environment variable PELDEZA_DEVICES, else "devices" under the current directory.
    /// </summary>
    public static class DeviceFiles
    {
        public static string PathOf(string name)
        {
            string folder = Environment.GetEnvironmentVariable("PELDEZA_DEVICES");
            return Path.Combine(string.IsNullOrEmpty(folder) ? Path.Combine(Environment.CurrentDirectory, "devices") : folder, name);
        }

        /// <summary>
        /// The file's text, and the file is deleted (the card is taken out); null with no file.
        /// </summary>
        public static string Take(string name)
        {
            string path = PathOf(name);
            try
            {
                string text = File.ReadAllText(path);
                File.Delete(path);
                return text.Trim();
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
        }

        public static void Append(string name, string line)
        {
            string path = PathOf(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.AppendAllText(path, line + Environment.NewLine);
        }
    }
}
