/*
 * Log severity levels and a logger contract that accepts either a text message or an exception.
 */
using System;

namespace CommonUtils.OsDebugLog
{
    public enum LogLevel { None, Standard, Verbose, Debug, Error };

    public interface ILogger
    {
        void Log(LogLevel level, string msg);
        void Log(LogLevel level, Exception ex);
    }
}
