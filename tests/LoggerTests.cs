/*
 * Checks that trace entries carry their level as the category prefix. A listener writes into a
 * StringWriter, and both a parse of an argument without a prefix and a direct Logger call add
 * entries to it. The listener is removed in finally so that later tests do not write into it.
 */
using CommonUtils.OsCommandLine;
using CommonUtils.OsDebugLog;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CommonUtils.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void EntriesReachTraceListenersWithTheirLevel()
        {
            StringWriter log = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                // No logger is supplied here, yet the parser reports the bad argument at Error
                // level.
                new CommandLineParser().Parse(new[] { "plain" });
                Logger.Instance.Log(LogLevel.Debug, new InvalidOperationException("broken pipe"));
                // Flush pushes any buffered listener output into the StringWriter before it is
                // read.
                Trace.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            string text = log.ToString();
            Assert.Contains("Error: Invalid parameter: \"plain\"", text);
            Assert.Contains("Debug: System.InvalidOperationException: broken pipe", text);
        }
    }
}
