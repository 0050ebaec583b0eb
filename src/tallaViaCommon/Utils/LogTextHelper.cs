/*
 * Formats one log line from local time, class.method and message, and either appends it to a file
 * for the current day or writes it to the console.
 */
using System;
using System.IO;

namespace tallaViaCommon.Utils
{
    public static class LogTextHelper
    {
        private static readonly object Lock = new object();

        /// <summary>
        /// 写日志到 logDir/yyyy-MM-dd.log
        /// </summary>
        public static void WriteLog(string logDir, string className, string methodName, string message)
        {
            // The lock serialises writes from threads of this process, so lines from concurrent
            // callers don't interleave; other processes aren't covered.
            lock (Lock)
            {
                // Runs on every call and does nothing if the directory already exists.
                Directory.CreateDirectory(logDir);
                File.AppendAllText(Path.Combine(logDir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), Line(className, methodName, message) + Environment.NewLine);
            }
        }

        /// <summary>
        /// 写日志到控制台
        /// </summary>
        public static void WriteLine(string className, string methodName, string message)
        {
            Console.WriteLine(Line(className, methodName, message));
        }

        private static string Line(string className, string methodName, string message)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + className + "." + methodName + ": " + message;
        }
    }
}
