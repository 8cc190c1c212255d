/*
 * Declares ModemAuthorizationException, which only forwards its constructors to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    /// <summary>
    /// Generates an exception in the auth process.
    /// </summary>
    [Serializable]
    public class ModemAuthorizationException : Exception
    {
        public ModemAuthorizationException()
        {
        }

        public ModemAuthorizationException(string message)
            : base(message)
        {
        }

        public ModemAuthorizationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor paired with the Serializable attribute; the base class reads
        /// back the message and inner exception, and there is no extra state to restore.
        /// </summary>
        protected ModemAuthorizationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
