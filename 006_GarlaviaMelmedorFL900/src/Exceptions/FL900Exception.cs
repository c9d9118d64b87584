/*
 * Exception type for FL900 instrument errors; it passes a user message and a separate diagnostic
 * message to the application's base exception.
 */
using System;
using System.Runtime.Serialization;


namespace Garlavia.Melmedor.FL900.Exceptions
{
    [Serializable]
    public class FL900Exception : Infrastructure.Exceptions.AppException
    {
        public FL900Exception() : base("FL900 Exception", "FL900 instrument general exception.")
        {
        }

        public FL900Exception(string message, string diagnosticMessage) : base(message, diagnosticMessage)
        {
        }

        public FL900Exception(string message, string diagnosticMessage, Exception innerException)
            : base(message, diagnosticMessage, innerException)
        {
        }

        /// <summary>
        /// Lets a [Serializable] exception be rebuilt from serialized data.
        /// </summary>
        protected FL900Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
