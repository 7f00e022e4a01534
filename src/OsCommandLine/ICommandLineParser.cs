/*
 * Result codes and the public contract of the command-line parser. Callers register switches and
 * values, call Parse on the argument array, then query set state and values. Each step reports
 * through a return code rather than exceptions.
 */
namespace CommonUtils.OsCommandLine
{
    /// <summary>
    /// SUCCESS is 0; every other member names a failure reason.
    /// </summary>
    public enum CommandLineParserReturnCode : int
    {
        SUCCESS,
        ERROR,
        PARAM_ALREADY_EXIST,
        PARAM_NOT_SET,
        PARAM_WRONG_TYPE,
        PARAM_INVALID,
        ID_ALREADY_EXIST,
        ID_EMPTY,
        ID_NOT_EXIST,
        ERROR_PARSING,
        EMPTY,
    };

    public interface ICommandLineParser
    {
        CommandLineParserReturnCode AddSwitch(string id, string parameters, string description);

        CommandLineParserReturnCode AddValue(string id, string parameters, string description);

        CommandLineParserReturnCode GetValue(string id, out string value);

        CommandLineParserReturnCode Help();

        void InitCommandLineParser(string programName, string programDescription, string programVersion);

        CommandLineParserReturnCode IsSwitchSet(string id, out bool isSet);

        CommandLineParserReturnCode IsValueSet(string id, out bool isSet);

        CommandLineParserReturnCode Parse(string[] cmdLineArgs);
    }
}
