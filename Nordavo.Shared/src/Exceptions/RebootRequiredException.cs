/*
 * Declares RebootRequiredException, a distinct Exception type with no fields; its constructors
 * forward message, inner exception or serialization data to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class RebootRequiredException : Exception
    {
        public RebootRequiredException()
        {
        }

        public RebootRequiredException(string message)
            : base(message)
        {
        }

        public RebootRequiredException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected RebootRequiredException(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        { }

    }
}
