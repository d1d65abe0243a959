/*
 * Exception subclass that adds no data: each constructor hands its message, inner exception or
 * serialized state straight to the matching base Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace DrasaRex.Client.Service.Library
{
    public class AdConfigException : Exception
    {
        public AdConfigException() : base()
        {
        }

        public AdConfigException(string message) : base(message)
        {
        }

        public AdConfigException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt from SerializationInfo during deserialization; any fields
        /// added later would need restoring here too.
        /// </summary>
        protected AdConfigException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
