/*
 * Exception that passes only a caller-supplied message to the base Exception.
 */
using System;

namespace CommonUtils.OsCommandLine
{
    public class MissingArgumentException : Exception
    {
        public MissingArgumentException(string message) : base(message)
        {
        }
    }
}
