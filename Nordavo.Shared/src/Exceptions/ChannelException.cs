/*
 * Declares ChannelException, an Exception subtype that adds no state and only forwards the usual
 * message, inner-exception and serialization constructors to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class ChannelException : Exception
    {
        public ChannelException()
        { }

        public ChannelException(string message)
            : base(message)
        {
        }

        public ChannelException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ChannelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
