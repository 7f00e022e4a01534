/*
 * Forwards messages and exceptions to System.Diagnostics.Trace with the level name as the
 * category, so every registered trace listener receives them.
 */
using System;
using System.Diagnostics;

namespace CommonUtils.OsDebugLog
{
    public class Logger : ILogger
    {
        public static Logger Instance { get; } = new Logger();

        public void Log(LogLevel level, string msg)
        {
            Trace.WriteLine(msg, level.ToString());
        }

        public void Log(LogLevel level, Exception ex)
        {
            Trace.WriteLine(ex.ToString(), level.ToString());
        }
    }
}
