/*
 * Declares FtpNotAvailableException, an Exception subtype with no members of its own; its
 * constructors forward to Exception so it can be thrown and caught by type.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class FtpNotAvailableException : Exception
    {
        public FtpNotAvailableException()
        {
        }

        public FtpNotAvailableException(string message)
            : base(message)
        {
        }

        public FtpNotAvailableException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected FtpNotAvailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
