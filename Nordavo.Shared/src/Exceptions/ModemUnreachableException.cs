/*
 * Declares ModemUnreachableException as a distinct Exception type; the four constructors simply
 * pass their arguments to Exception, so it carries no data beyond the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class ModemUnreachableException : Exception
    {
        public ModemUnreachableException()
        {
        }

        public ModemUnreachableException(string message)
            : base(message)
        {
        }

        public ModemUnreachableException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ModemUnreachableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
