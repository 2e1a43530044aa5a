/*
 * An exception type holding a message and, optionally, the exception that caused it.
 */
using System;

namespace Alsator
{
    class UserMessageException : Exception
    {
        public UserMessageException(string msg)
            : base(msg)
        {
        }
        /// <summary>
        /// The cause is kept as InnerException, preserving its stack trace.
        /// </summary>
        public UserMessageException(string msg, Exception innerException)
            : base(msg, innerException)
        {
        }
    }
}
