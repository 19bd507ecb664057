/*
 * Hands out one shared Logger per name, cached in a dictionary under a lock so concurrent callers
 * get the same instance. Each Logger appends a line to its file holding a millisecond time stamp,
 * the level and the text.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NortaLor.Loger
{
    /// <summary>
    /// One logger per name; each appends time-stamped lines to Log\&lt;name&gt;.log under the
    /// program's folder.
    /// </summary>
    public static class LogFactory
    {
        private static readonly Dictionary<string, Logger> loggers = new Dictionary<string, Logger>();

        public static Logger GetLogger(string name)
        {
            lock (loggers)
            {
                Logger logger;
                if (!loggers.TryGetValue(name, out logger))
                {
                    // The file is not touched here; the Log folder is created on the first write.
                    logger = new Logger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", name + ".log"));
                    loggers.Add(name, logger);
                }
                return logger;
            }
        }
    }

    public class Logger
    {
        private readonly string file;

        public Logger(string file)
        {
            this.file = file;
        }

        public void Error(string text)
        {
            Write("ERROR", text);
        }

        public void Debug(string text)
        {
            Write("DEBUG", text);
        }

        private void Write(string level, string text)
        {
            // Locking on the logger makes writes to the same file from different threads happen
            // one at a time, so lines do not interleave.
            lock (this)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + text + Environment.NewLine);
            }
        }
    }
}
