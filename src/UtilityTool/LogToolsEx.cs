/*
 * Info2File, Warning2File and Error2File differ only in the level and echo switch they pass to
 * Write. Write builds the entry, serializes it, echoes it when asked, then appends it while
 * holding a lock kept for that file path, so threads writing the same file take turns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UtilityTool
{
    /// <summary>
    /// File logger: each call appends one LoggerEntry as a JSON line to Log/&lt;logName&gt;_yyyyMMdd.log
    /// beside the program. The Show* switches only echo the entries of their level to the console.
    /// </summary>
    public static class LogToolsEx
    {
        public static bool ShowDebug = true;
        public static bool ShowInfo = true;
        public static bool ShowWarning = true;
        public static bool ShowError = true;

        /// <summary>
        /// Maps each log file path to its own lock object. Entries are added on first use and never
        /// removed, so one object remains for each distinct log name and day.
        /// </summary>
        private static readonly Dictionary<string, object> fileLocks = new Dictionary<string, object>();

        public static void Info2File(string logName, string format, params object[] args)
        {
            Write(logName, LoggerLevel.Info, ShowInfo, format, args);
        }

        public static void Warning2File(string logName, string format, params object[] args)
        {
            Write(logName, LoggerLevel.Warn, ShowWarning, format, args);
        }

        public static void Error2File(string logName, string format, params object[] args)
        {
            Write(logName, LoggerLevel.Error, ShowError, format, args);
        }

        public static string LogFilePath(string logName)
        {
            // The date is read on every call, so writes after midnight go to a new file. For
            // example, the name "CameraSDK" gives Log/CameraSDK_<yyyyMMdd>.log under the base
            // directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", logName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        private static void Write(string logName, LoggerLevel level, bool show, string format, object[] args)
        {
            LoggerEntry entry = new LoggerEntry();
            entry.level = level.ToString();
            entry.msg = format;
            // With no arguments the format string is logged as it is, so braces in it do no harm.
            // A format that does not match its arguments also falls back to the raw string.
            if (args != null && args.Length > 0)
            {
                try
                {
                    entry.msg = string.Format(format, args);
                }
                catch (FormatException)
                {
                }
            }
            string line = JsonConvert.SerializeObject(entry);
            if (show)
                Console.WriteLine(line);
            string file = LogFilePath(logName);
            object fileLock;
            // The dictionary lock is held only to find or create the lock for this path, so writes
            // to different files do not wait on each other.
            lock (fileLocks)
            {
                if (!fileLocks.TryGetValue(file, out fileLock))
                    fileLocks[file] = fileLock = new object();
            }
            lock (fileLock)
            {
                try
                {
                    // The folder is created on every write in case it was removed. IO and
                    // permission errors are dropped, so a failed write does not reach the caller.
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.AppendAllText(file, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
