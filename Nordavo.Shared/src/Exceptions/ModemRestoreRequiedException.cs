/*
 * Declares ModemRestoreRequiedException, an Exception subtype carrying nothing but its type,
 * message and optional inner exception, all handled by the base constructors it forwards to.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class ModemRestoreRequiedException : Exception
    {
        public ModemRestoreRequiedException()
        {
        }

        public ModemRestoreRequiedException(string message)
            : base(message)
        {
        }

        public ModemRestoreRequiedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ModemRestoreRequiedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
