/*
 * Tests CommandLineParser only through its public calls. A shared helper declares a verbose switch
 * and a file value, and each test then parses argument arrays or reads results and compares the
 * CommandLineParserReturnCode it gets back. The tests fix the order of calls: initialise, declare,
 * parse, then read. They also fix the codes returned for empty or duplicate ids, malformed names,
 * unknown or incomplete arguments, lookups of the wrong type and unset values. Help output is
 * captured by redirecting Console.Out.
 */
using CommonUtils.OsCommandLine;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CommonUtils.Tests
{
    public class CommandLineParserTests
    {
        /// <summary>
        /// Every call builds a fresh parser, so no parsed state carries over from one case to the
        /// next.
        /// </summary>
        private static CommandLineParser CreateParser()
        {
            CommandLineParser parser = new CommandLineParser();
            parser.InitCommandLineParser("tool", "Does things", "1.2");
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.AddSwitch("verbose", "v|verbose", "Verbose output"));
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.AddValue("file", "f | file", "File to read"));
            return parser;
        }

        [Fact]
        public void ParseSetsSwitchesAndValues()
        {
            CommandLineParser parser = CreateParser();
            // "quiet" is declared but never passed, so reading it must still succeed and report
            // false.
            parser.AddSwitch("quiet", "q", "Quiet");

            // A "/" prefix and a "-" prefix are both accepted, and the value is taken from the
            // argument after its name.
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.Parse(new[] { "/verbose", "-f", "in.txt" }));

            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.IsSwitchSet("verbose", out bool verboseSet));
            Assert.True(verboseSet);
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.IsSwitchSet("quiet", out bool quietSet));
            Assert.False(quietSet);
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.IsValueSet("file", out bool fileSet));
            Assert.True(fileSet);
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.GetValue("file", out string value));
            Assert.Equal("in.txt", value);

            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.GetSwitchDetails("verbose", out CommandLineParameter switchDetails));
            Assert.Equal(new[] { "v", "verbose" }, switchDetails.Parameters);
            Assert.Equal("Verbose output", switchDetails.Description);
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.GetValueDetails("file", out CommandLineParameter valueDetails));
            Assert.Equal(new[] { "f", "file" }, valueDetails.Parameters);
            // GetValueDetails returns the base type, and the cast shows that value entries carry
            // the parsed text.
            Assert.Equal("in.txt", ((CommandLineValue)valueDetails).Value);

            CommandLineParser emptyValue = CreateParser();
            // An empty argument after -f counts as a given value, not as a missing one.
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, emptyValue.Parse(new[] { "-f", "" }));
            Assert.Equal(CommandLineParserReturnCode.SUCCESS, emptyValue.GetValue("file", out string empty));
            Assert.Equal(string.Empty, empty);
        }

        [Fact]
        public void DeclaringRejectsBadIdsAndParameters()
        {
            CommandLineParser parser = CreateParser();

            Assert.Equal(CommandLineParserReturnCode.ID_EMPTY, parser.AddSwitch("", "x", "X"));
            // Switches and values share one set of ids, so a value cannot reuse the switch id
            // "verbose".
            Assert.Equal(CommandLineParserReturnCode.ID_ALREADY_EXIST, parser.AddValue("verbose", "x", "X"));
            // A single name that overlaps an existing one ("file") rejects the whole declaration.
            Assert.Equal(CommandLineParserReturnCode.PARAM_ALREADY_EXIST, parser.AddSwitch("other", "x|file", "X"));
            Assert.Equal(CommandLineParserReturnCode.ERROR_PARSING, parser.AddSwitch("spaced", "a b", "X"));
            Assert.Equal(CommandLineParserReturnCode.ERROR_PARSING, parser.AddSwitch("dashed", "-a", "X"));
            Assert.Equal(CommandLineParserReturnCode.ERROR_PARSING, parser.AddValue("none", "", "X"));

            // The rejected "other" was never added.
            Assert.Equal(CommandLineParserReturnCode.ID_NOT_EXIST, parser.IsSwitchSet("other", out _));
        }

        [Fact]
        public void ParseRejectsBadArguments()
        {
            // Arguments without a prefix, and a bare prefix, are PARAM_INVALID, while an unknown
            // name is PARAM_NOT_SET.
            Assert.Equal(CommandLineParserReturnCode.PARAM_INVALID, CreateParser().Parse(new[] { "verbose" }));
            Assert.Equal(CommandLineParserReturnCode.PARAM_INVALID, CreateParser().Parse(new[] { "-" }));
            Assert.Equal(CommandLineParserReturnCode.PARAM_NOT_SET, CreateParser().Parse(new[] { "-unknown" }));
            // A value name must be followed by a value that is not itself an option.
            Assert.Equal(CommandLineParserReturnCode.ERROR_PARSING, CreateParser().Parse(new[] { "-file" }));
            Assert.Equal(CommandLineParserReturnCode.ERROR_PARSING, CreateParser().Parse(new[] { "-file", "-v" }));
        }

        [Fact]
        public void ReadingRejectsUnknownWrongTypeAndUnsetIds()
        {
            CommandLineParser parser = CreateParser();

            Assert.Equal(CommandLineParserReturnCode.ID_NOT_EXIST, parser.IsSwitchSet("nope", out _));
            Assert.Equal(CommandLineParserReturnCode.ID_NOT_EXIST, parser.GetSwitchDetails("nope", out _));
            Assert.Equal(CommandLineParserReturnCode.PARAM_WRONG_TYPE, parser.IsSwitchSet("file", out _));
            Assert.Equal(CommandLineParserReturnCode.PARAM_WRONG_TYPE, parser.GetValue("verbose", out _));
            Assert.Equal(CommandLineParserReturnCode.PARAM_WRONG_TYPE, parser.GetSwitchDetails("file", out _));
            // An unset value still yields an empty string, not null, alongside PARAM_NOT_SET.
            Assert.Equal(CommandLineParserReturnCode.PARAM_NOT_SET, parser.GetValue("file", out string value));
            Assert.Equal(string.Empty, value);
        }

        [Fact]
        public void HelpWritesEveryOptionAndRefusesEmptyParts()
        {
            CommandLineParser parser = CreateParser();
            // Console.Out is restored in finally so that a failing Help cannot leave later output
            // going into the StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(CommandLineParserReturnCode.SUCCESS, parser.Help());
            }
            finally
            {
                Console.SetOut(console);
            }

            string help = output.ToString();
            // The header is the name and version, then a Description block and an Options block,
            // separated by blank lines with "\n" breaks.
            Assert.StartsWith("tool 1.2\n\nDescription:\nDoes things\n\nOptions:\n", help);
            Assert.Contains("-v,-verbose", help);
            Assert.Contains("Verbose output", help);
            // Names are each prefixed with "-" and joined by commas, and value options add "
            // <value>".
            Assert.Contains("-f,-file <value>", help);
            Assert.Contains("File to read", help);
            Assert.DoesNotContain("\0", help);
            // Option lines begin with two spaces and a dash, one line per declared option. Their
            // tabs must sit at the same column: "-v,-verbose" is 11 characters and "-f,-file
            // <value>" is 16, so the shorter line needs 5 more characters before its tab.
            string[] options = help.Split('\n').Where(line => line.StartsWith("  -")).ToArray();
            Assert.Equal(2, options.Length);
            Assert.All(options, line => Assert.Equal(options[0].IndexOf('\t'), line.IndexOf('\t')));

            // Re-initialising with the name, the description or the version left empty makes Help
            // return EMPTY, even though options are declared.
            foreach (string[] parts in new[] { new[] { "", "d", "1" }, new[] { "n", "", "1" }, new[] { "n", "d", "" } })
            {
                CommandLineParser incomplete = CreateParser();
                incomplete.InitCommandLineParser(parts[0], parts[1], parts[2]);
                Assert.Equal(CommandLineParserReturnCode.EMPTY, incomplete.Help());
            }

            // With every text filled in but no options declared, Help still returns EMPTY.
            CommandLineParser undeclared = new CommandLineParser();
            undeclared.InitCommandLineParser("tool", "Does things", "1.2");
            Assert.Equal(CommandLineParserReturnCode.EMPTY, undeclared.Help());
        }
    }
}
