using System.IO;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Stand-in for the Windows Script Host's shortcut object.
    /// </summary>
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }

        void Save();
    }

    /// <summary>
    /// Stand-in for the Windows Script Host's shell.
    /// </summary>
    public class WshShell
    {
        public object CreateShortcut(string path)
        {
            return new Shortcut { FullName = path };
        }

        private class Shortcut : IWshShortcut
        {
            public string FullName { get; set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public int WindowStyle { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }

            /// <summary>
            /// Writes a small text file at the shortcut's path naming its target.
            /// </summary>
            public void Save()
            {
                File.WriteAllText(FullName, "[Shortcut]\nTarget=" + TargetPath + "\nWorkingDirectory=" + WorkingDirectory + "\n");
            }
        }
    }
}
