/*
 * Declares EthernetConfigurationException as a separate Exception type with no extra fields, so a
 * catch block can single it out.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    [Serializable]
    public class EthernetConfigurationException : Exception
    {
        public EthernetConfigurationException()
        {
        }

        public EthernetConfigurationException(string message)
            : base(message)
        {
        }

        public EthernetConfigurationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Used when a serialized instance is read back; the base class restores the message and
        /// inner exception.
        /// </summary>
        protected EthernetConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
