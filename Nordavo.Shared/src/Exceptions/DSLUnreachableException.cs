/*
 * Declares DSLUnreachableException, which adds nothing to Exception beyond its own type, so
 * callers can catch this condition separately; each constructor passes its arguments straight to
 * the base.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class DSLUnreachableException : Exception
    {
        public DSLUnreachableException()
        {
        }

        public DSLUnreachableException(string message)
            : base(message)
        {
        }

        public DSLUnreachableException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DSLUnreachableException(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
