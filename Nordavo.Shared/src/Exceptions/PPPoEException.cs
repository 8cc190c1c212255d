/*
 * Declares PPPoEException, an Exception subtype with no added state; every constructor hands its
 * arguments unchanged to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class PPPoEException : Exception
    {
        public PPPoEException()
        {
        }

        public PPPoEException(string message)
            : base(message)
        {
        }

        public PPPoEException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected PPPoEException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
