/*
 * Declares a help switch, a verbose switch and a file value, parses the process arguments, and
 * exits with 1 when parsing fails. Help stops the run early and prints the usage text. Otherwise
 * it prints the verbose flag, and prints the file only when one was given. The parser must be
 * initialised and its options declared before Parse, and results can only be read after it.
 */
using CommonUtils.OsCommandLine;
using System;
using System.Diagnostics;

namespace CommonUtils.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The true argument sends trace output to standard error, so Trace entries such as the
            // parser's error messages appear beside the program's own error text.
            Trace.Listeners.Add(new ConsoleTraceListener(true));

            CommandLineParser parser = new CommandLineParser();
            parser.InitCommandLineParser("Example", "Shows how CommandLineParser reads a command line", "1.0");
            parser.AddSwitch("help", "h|help|?", "Show this help");
            parser.AddSwitch("verbose", "v|verbose", "Verbose output");
            parser.AddValue("file", "f|file", "File to read");

            CommandLineParserReturnCode ret = parser.Parse(args);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Console.Error.WriteLine("Failed to parse the command line, error code: " + ret.ToString());
                return 1;
            }

            // The return code is not checked here because "help" was declared above.
            parser.IsSwitchSet("help", out bool isHelpSet);
            if (isHelpSet)
            {
                // Help fails when the name, description or version is empty, and that failure
                // becomes exit code 1.
                return parser.Help() == CommandLineParserReturnCode.SUCCESS ? 0 : 1;
            }

            parser.IsSwitchSet("verbose", out bool isVerboseSet);
            Console.WriteLine("verbose: " + isVerboseSet);
            parser.IsValueSet("file", out bool isFileSet);
            // The && means GetValue is only called once the value is known to be set.
            if (isFileSet && parser.GetValue("file", out string file) == CommandLineParserReturnCode.SUCCESS)
            {
                Console.WriteLine("file: " + file);
            }

            return 0;
        }
    }
}
