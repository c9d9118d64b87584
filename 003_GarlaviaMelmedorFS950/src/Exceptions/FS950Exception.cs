/*
 * Application exception for the FS950 instrument that passes a user message and a separate
 * diagnostic message to AppException, with default texts when none are given.
 */
using System;
using System.Runtime.Serialization;


namespace Garlavia.Melmedor.FS950.Exceptions
{
    [Serializable]
    public class FS950Exception : Infrastructure.Exceptions.AppException
    {
        public FS950Exception() : base("FS950 Exception", "FS950 instrument general exception.")
        {
        }

        public FS950Exception(string message, string diagnosticMessage) : base(message, diagnosticMessage)
        {
        }

        public FS950Exception(string message, string diagnosticMessage, Exception innerException)
            : base(message, diagnosticMessage, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, as [Serializable] requires.
        /// </summary>
        protected FS950Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
