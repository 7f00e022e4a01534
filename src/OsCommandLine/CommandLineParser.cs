/*
 * Registers command-line switches and values under unique ids, each with one or more '|'-separated
 * aliases, then checks an argument array against them and answers queries afterwards. Add calls
 * must come before Parse, because Parse only resolves aliases already stored in m_switchesValues.
 * It marks matched entries set and, for values, stores the following argument. IsSwitchSet,
 * IsValueSet, GetValue and the details getters read that shared dictionary after parsing. Help
 * prints it as a usage table once the program name, description and version are set. Failures are
 * logged and returned as CommandLineParserReturnCode values.
 */
using CommonUtils.OsDebugLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CommonUtils.OsCommandLine
{
    public class CommandLineParser : ICommandLineParser
    {
        /// <summary>
        /// An argument needs its '-' or '/' prefix plus at least one alias character.
        /// </summary>
        private const int MIN_ARGUMENT_SIZE = 2;
        /// <summary>
        /// Width of the alias column in Help output; alias text longer than this is cut off.
        /// </summary>
        private const int PARAMS_PLACEHOLDER_SIZE = 30;
        /// <summary>
        /// Whitespace characters that may not appear inside an alias, checked together with '-' and
        /// '/'.
        /// </summary>
        private const string WHITESPACE_CHARACTERS = " \t\n\r\f\v";
        /// <summary>
        /// Every registered switch or value, keyed by its id; the aliases live inside each entry
        /// and are searched linearly.
        /// </summary>
        private Dictionary<string, CommandLineParameter> m_switchesValues;

        /// <summary>
        /// Help refuses to print while this, ProgramName or ProgramVersion is empty.
        /// </summary>
        public string ProgramDescription { get; set; } = string.Empty;

        public string ProgramName { get; set; } = string.Empty;

        public string ProgramVersion { get; set; } = string.Empty;

        public CommandLineParser()
        {
            m_switchesValues = new Dictionary<string, CommandLineParameter>();
        }

        /// <summary>
        /// Registers a flag that takes no argument. parameters is a '|'-separated alias list such
        /// as "v|verbose", validated by AddSwitchValue.
        /// </summary>
        public CommandLineParserReturnCode AddSwitch(string id, string parameters, string description)
        {
            CommandLineParserReturnCode ret;
            CommandLineSwitch commandLineSwitch = new CommandLineSwitch();
            commandLineSwitch.Id = id;
            commandLineSwitch.Description = description;
            ret = AddSwitchValue(parameters, commandLineSwitch);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to add switch, error code: " + ret.ToString());
                return ret;
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Same registration as AddSwitch, but Parse makes this entry consume the argument that
        /// follows its alias.
        /// </summary>
        public CommandLineParserReturnCode AddValue(string id, string parameters, string description)
        {
            CommandLineParserReturnCode ret;
            CommandLineValue commandLineValue = new CommandLineValue();
            commandLineValue.Id = id;
            commandLineValue.Description = description;
            ret = AddSwitchValue(parameters, commandLineValue);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to add value, error code: " + ret.ToString());
                return ret;
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Hands back the stored entry itself, so changes made through it affect the parser. On
        /// failure the out value is an empty CommandLineParameter rather than null.
        /// </summary>
        public CommandLineParserReturnCode GetSwitchDetails(string id, out CommandLineParameter commandLineSwitch)
        {
            commandLineSwitch = null;
            return GetParameterDetails<CommandLineSwitch>(id, out commandLineSwitch);
        }

        /// <summary>
        /// Succeeds only after Parse has marked the value set. An unknown id gives ID_NOT_EXIST, a
        /// switch id gives PARAM_WRONG_TYPE and an unset value gives PARAM_NOT_SET; value stays
        /// empty on every failure.
        /// </summary>
        public CommandLineParserReturnCode GetValue(string id, out string value)
        {
            value = string.Empty;
            CommandLineParserReturnCode ret;
            ret = IsValueSet(id, out bool isSet);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to check if id \"" + id + "\" is set");
                return ret;
            }
            else if (isSet)
            {
                if (!(m_switchesValues[id] is CommandLineValue commandLineValue))
                {
                    Logger.Instance.Log(LogLevel.Error, "Error converting to CommandLineValue");
                    return CommandLineParserReturnCode.ERROR;
                }

                value = commandLineValue.Value;
            }
            else
            {
                Logger.Instance.Log(LogLevel.Error, "\"" + id + "\" is not set");
                return CommandLineParserReturnCode.PARAM_NOT_SET;
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Value counterpart of GetSwitchDetails, with the same reference and failure behaviour.
        /// </summary>
        public CommandLineParserReturnCode GetValueDetails(string id, out CommandLineParameter commandLineValue)
        {
            commandLineValue = null;
            return GetParameterDetails<CommandLineValue>(id, out commandLineValue);
        }

        /// <summary>
        /// Writes usage to the console. It returns EMPTY until name, description and version are
        /// non-empty and at least one entry is registered.
        /// </summary>
        public CommandLineParserReturnCode Help()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (ProgramName == string.Empty)
            {
                Logger.Instance.Log(LogLevel.Error, "Program name is empty");
                return CommandLineParserReturnCode.EMPTY;
            }

            if (ProgramDescription == string.Empty)
            {
                Logger.Instance.Log(LogLevel.Error, "Program description is empty");
                return CommandLineParserReturnCode.EMPTY;
            }

            if (ProgramVersion == string.Empty)
            {
                Logger.Instance.Log(LogLevel.Error, "Program version is empty");
                return CommandLineParserReturnCode.EMPTY;
            }

            if (m_switchesValues.Count == 0)
            {
                Logger.Instance.Log(LogLevel.Error, "No switches/values were configured");
                return CommandLineParserReturnCode.EMPTY;
            }

            stringBuilder.Append(ProgramName + " " + ProgramVersion + "\n\n");
            stringBuilder.Append("Description:\n" + ProgramDescription + "\n\n");
            stringBuilder.Append("Options:\n");

            // Builds one line per entry: the indented aliases, padded to a fixed column, then a
            // tab and the description.
            foreach (var pair in m_switchesValues)
            {
                StringBuilder tempStringBuilder = new StringBuilder("  ");
                foreach (string parameter in pair.Value.Parameters)
                {
                    tempStringBuilder.Append("-" + parameter + ",");
                }

                // Drops the trailing comma left by the loop. Registration guarantees at least one
                // alias, so the text always ends in a comma here.
                tempStringBuilder = new StringBuilder(tempStringBuilder.ToString().Substring(0, tempStringBuilder.Length - 1));
                if (pair.Value is CommandLineValue)
                {
                    tempStringBuilder.Append(" <value>");
                }

                // Example: a value with aliases v and verbose gives "  -v,-verbose <value>" (21
                // characters), which is padded with 9 spaces to 30.
                string str = new string(' ', PARAMS_PLACEHOLDER_SIZE);
                char[] formattedStr = str.ToCharArray();
                for (int i = 0; i < tempStringBuilder.Length && i < str.Length; i++)
                {
                    formattedStr[i] = tempStringBuilder[i];
                }

                str = new string(formattedStr);
                stringBuilder.Append(str + "\t" + pair.Value.Description + "\n");
            }

            Console.WriteLine(stringBuilder);

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Sets the three properties Help requires without checking them.
        /// </summary>
        public void InitCommandLineParser(string programName, string programDescription, string programVersion)
        {
            ProgramName = programName;
            ProgramDescription = programDescription;
            ProgramVersion = programVersion;
        }

        /// <summary>
        /// Reports whether Parse met any alias of this switch. An unknown id gives ID_NOT_EXIST,
        /// and an id naming a value gives PARAM_WRONG_TYPE.
        /// </summary>
        public CommandLineParserReturnCode IsSwitchSet(string id, out bool isSet)
        {
            isSet = false;
            CommandLineParserReturnCode ret;
            ret = IsParameterSet<CommandLineSwitch>(id, out isSet);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to check if id \"" + id + "\" is set");
                return ret;
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Value counterpart of IsSwitchSet; an id naming a switch gives PARAM_WRONG_TYPE.
        /// </summary>
        public CommandLineParserReturnCode IsValueSet(string id, out bool isSet)
        {
            isSet = false;
            CommandLineParserReturnCode ret;
            ret = IsParameterSet<CommandLineValue>(id, out isSet);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to check if id \"" + id + "\" is set");
                return ret;
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Walks the arguments left to right and stops at the first error, leaving earlier entries
        /// marked set. Example: {"-v", "out.txt", "/s"} with v a value and s a switch stores
        /// "out.txt" (i goes 0 to 2), then marks s (i goes 2 to 3).
        /// </summary>
        public CommandLineParserReturnCode Parse(string[] cmdLineArgs)
        {
            int numberOfArgs = cmdLineArgs.Length;
            
            for (int i = 0; i < numberOfArgs; )
            {
                CommandLineParserReturnCode ret;
                string param = cmdLineArgs[i];
            
                // && binds tighter than ||, so this rejects anything shorter than 2 characters or
                // not starting with a prefix: "x", "-" and "file" all give PARAM_INVALID.
                if (param.Length < MIN_ARGUMENT_SIZE || param[0] != '/' && param[0] != '-')
                {
                    Logger.Instance.Log(LogLevel.Error, "Invalid parameter: \"" + param + "\"");
                    return CommandLineParserReturnCode.PARAM_INVALID;
                }

                // Only one prefix character is removed, so "--v" looks up "-v", which no alias can
                // match because ParseParameters forbids '-'.
                param = param.Substring(1);
                // An unknown alias comes back as PARAM_NOT_SET.
                ret = FindCommandLineParameter(param, out CommandLineParameter commandLineParameter);
                if (ret != CommandLineParserReturnCode.SUCCESS)
                {
                    Logger.Instance.Log(LogLevel.Error, "Failed to find parameter \"" + param + "\"");
                    return ret;
                }

                if (commandLineParameter == null)
                {
                    Logger.Instance.Log(LogLevel.Error, "commandLineParameter is null");
                    return CommandLineParserReturnCode.ERROR;
                }

                commandLineParameter.IsSet = true;
                if (commandLineParameter is CommandLineValue)
                {
                    // IndexOfAny(...) != 0 means the next argument does not begin with '-' or '/'.
                    // So a value cannot start with either character, and a missing or prefixed
                    // next argument gives ERROR_PARSING.
                    if (i + 1 < numberOfArgs && cmdLineArgs[i + 1].IndexOfAny(new[] { '-', '/' }) != 0)
                    {
                        if (!(commandLineParameter is CommandLineValue commandLineValue))
                        {
                            Logger.Instance.Log(LogLevel.Error, "Failed to convert to CommandLineValue");
                            return CommandLineParserReturnCode.ERROR;
                        }

                        commandLineValue.Value = cmdLineArgs[i + 1];
                        // Consumes the alias and its value together.
                        i += 2;
                    }
                    else
                    {
                        Logger.Instance.Log(LogLevel.Error, "There is no value for parameter: \"" + param + "\"");
                        return CommandLineParserReturnCode.ERROR_PARSING;
                    }
                }
                else
                {
                    ++i;
                }
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Checks in order for a non-empty id, an unused id, a well-formed alias list and no alias
        /// already taken. The entry is stored only after all of these pass, so a failed add leaves
        /// the dictionary unchanged.
        /// </summary>
        private CommandLineParserReturnCode AddSwitchValue(string parametersStr, CommandLineParameter commandLineParameter)
        {
            CommandLineParserReturnCode ret;
            if (commandLineParameter.Id == string.Empty)
            {
                Logger.Instance.Log(LogLevel.Error, "id cannot be empty");
                return CommandLineParserReturnCode.ID_EMPTY;
            }
            else if (m_switchesValues.ContainsKey(commandLineParameter.Id))
            {
                Logger.Instance.Log(LogLevel.Error, "Id \"" + commandLineParameter.Id + "\" already exist");
                return CommandLineParserReturnCode.ID_ALREADY_EXIST;
            }
            
            ret = ParseParameters(parametersStr, out commandLineParameter.Parameters);
            if (ret != CommandLineParserReturnCode.SUCCESS)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to parse parameters, error code: " + ret.ToString());
                return ret;
            }

            foreach (string parameter in commandLineParameter.Parameters)
            {
                // Keeps every alias unique across switches and values, so the first-match lookup
                // that Parse relies on is unambiguous.
                if (FindCommandLineParameter(parameter, out CommandLineParameter existingParameter) == CommandLineParserReturnCode.SUCCESS)
                {
                    Logger.Instance.Log(LogLevel.Error, "Parameter \"" + parameter + "\" already exist");
                    return CommandLineParserReturnCode.PARAM_ALREADY_EXIST;
                }
            }

            m_switchesValues.Add(commandLineParameter.Id, commandLineParameter);
            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Linear search for the entry whose aliases contain parameter, using case-sensitive
        /// ordinal string equality. It returns PARAM_NOT_SET and leaves the out value null when
        /// nothing matches.
        /// </summary>
        private CommandLineParserReturnCode FindCommandLineParameter(string parameter, out CommandLineParameter commandLineParameter)
        {
            commandLineParameter = null;
            foreach (var pair in m_switchesValues)
            {
                if (pair.Value.Parameters.Contains(parameter))
                {
                    commandLineParameter = pair.Value;
                    return CommandLineParserReturnCode.SUCCESS;
                }
            }

            return CommandLineParserReturnCode.PARAM_NOT_SET;
        }

        /// <summary>
        /// T selects CommandLineSwitch or CommandLineValue. An entry of the other kind gives
        /// PARAM_WRONG_TYPE and an unknown id gives ID_NOT_EXIST; in both cases the out value is a
        /// fresh empty CommandLineParameter.
        /// </summary>
        private CommandLineParserReturnCode GetParameterDetails<T>(string id, out CommandLineParameter commandLineParameter)
        {
            commandLineParameter = new CommandLineParameter();
            if (m_switchesValues.ContainsKey(id))
            {
                CommandLineParameter currentCommandLineParameter = m_switchesValues[id];
                if (currentCommandLineParameter is T)
                {
                    commandLineParameter = currentCommandLineParameter;
                }
                else
                {
                    Logger.Instance.Log(LogLevel.Error, "Parameter is of wrong type");
                    return CommandLineParserReturnCode.PARAM_WRONG_TYPE;
                }
            }
            else
            {
                Logger.Instance.Log(LogLevel.Error, "ID \"" + id + "\" doesn't exist");
                return CommandLineParserReturnCode.ID_NOT_EXIST;
            }

            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Runs the same id and type checks as GetParameterDetails, then copies the entry's IsSet
        /// flag, which only Parse sets to true.
        /// </summary>
        private CommandLineParserReturnCode IsParameterSet<T>(string id, out bool isSet)
        {
            isSet = false;
            if (!m_switchesValues.ContainsKey(id))
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to find \"" + id + "\" in m_switchesValues");
                return CommandLineParserReturnCode.ID_NOT_EXIST;
            }
            
            if (!(m_switchesValues[id] is T))
            {
                Logger.Instance.Log(LogLevel.Error, "Parameter is of wrong type");
                return CommandLineParserReturnCode.PARAM_WRONG_TYPE;
            }

            isSet = m_switchesValues[id].IsSet;
            return CommandLineParserReturnCode.SUCCESS;
        }

        /// <summary>
        /// Splits on '|' and trims each alias, e.g. " v | verbose " gives ["v", "verbose"]. An
        /// empty string yields a single empty element and fails with ERROR_PARSING.
        /// </summary>
        private CommandLineParserReturnCode ParseParameters(string parametersStr, out string[] parameters)
        {
            parameters = parametersStr.Split('|');
            int size = parameters.Length;
            if (size == 0 || parameters[0] == string.Empty)
            {
                Logger.Instance.Log(LogLevel.Error, "Failed to get parameters from \"" + parametersStr + "\"");
                return CommandLineParserReturnCode.ERROR_PARSING;
            }

            for (int i = 0; i < size; ++i)
            {
                // Trimming first allows spaces around '|', while '-', '/' or whitespace left
                // inside an alias still fails below.
                parameters[i] = parameters[i].Trim();
                string unexpectedCharacters = "-/" + WHITESPACE_CHARACTERS;
                if(parameters[i].IndexOfAny(unexpectedCharacters.ToCharArray()) != -1)
                {
                    Logger.Instance.Log(LogLevel.Error, "parameter \"" + parameters[i] + "\" contains space");
                    return CommandLineParserReturnCode.ERROR_PARSING;
                }
            }

            return CommandLineParserReturnCode.SUCCESS;
        }
    }
}
