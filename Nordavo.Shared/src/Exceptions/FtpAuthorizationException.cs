/*
 * Declares FtpAuthorizationException, a plain Exception subtype whose four constructors only
 * forward message, inner exception or serialization data to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class FtpAuthorizationException : Exception
    {
        public FtpAuthorizationException()
        {
        }

        public FtpAuthorizationException(string message)
            : base(message)
        {
        }

        public FtpAuthorizationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected FtpAuthorizationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
