/*
 * Runs a program with arguments; the second overload adds elevation, captured output and a
 * timeout.
 */
namespace CommonUtils.OsExecute
{
    public interface IOsExecute
    {
        int Run(string sourceFile, string args);
        int Run(string sourceFile, string args, bool elevate, out string output, int timeout = 0);
    }
}
