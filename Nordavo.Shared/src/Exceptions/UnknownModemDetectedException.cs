/*
 * Declares UnknownModemDetectedException with the standard set of forwarding constructors and no
 * state of its own; everything is stored by Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Nordavo.Shared.Exceptions
{
    /// <summary>
    /// Генерирует исключение при обрабоке моделей модема.
    /// </summary>
    [Serializable]
    public class UnknownModemDetectedException : Exception
    {
        /// <summary>
        /// Конструктор с параметрами по умолчанию.
        /// </summary>
        public UnknownModemDetectedException()
        {
        }

        /// <summary>
        /// The message is kept by the base class and returned by Message.
        /// </summary>
        public UnknownModemDetectedException(string message)
            : base(message)
        {
        }

        public UnknownModemDetectedException(string message,
                                      Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor for the Serializable attribute; the base class restores
        /// message and inner exception, and there are no added fields to read.
        /// </summary>
        protected UnknownModemDetectedException(SerializationInfo info,
                                     StreamingContext context)
            : base(info, context)
        {
        }
    }
}
