/*
 * Plain data records for parsed options: a base that holds the id, alias list, description and set
 * flag, and a subclass that adds the captured value.
 */
namespace CommonUtils.OsCommandLine
{
    public class CommandLineParameter
    {
        public string Description;
        public string Id;
        public bool IsSet;
        public string[] Parameters;
    }

    public class CommandLineSwitch : CommandLineParameter
    {
    }

    public class CommandLineValue : CommandLineParameter
    {
        public string Value = string.Empty;
    }
}
