/*
 * An exception carrying two messages: a localized Message for display and a DiagnosticMessage
 * intended for logs. Message falls back to the diagnostic text when the localized one is empty.
 * The diagnostic text is written and read back during serialization. ToString builds the type,
 * message and stack-trace chain from diagnostic texts rather than localized ones.
 */
namespace Garlavia.Melmedor.Infrastructure.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Globalization;

    [Serializable]
    public class AppException : Exception
    {
        /// <summary>
        /// This property contains the non UI localized exception message. It is useful for detailied 
        /// diagnostic logging that can be understood by possibly many people throughout the world.
        /// </summary>
        public string DiagnosticMessage
        {
            get; set;
        }

        /// <summary>
        /// Message property overrides the base exception Message property to display the message for this present(current) language
        /// </summary>
        public override string Message
        {
            get
            {
                // An empty localized message falls back to the diagnostic text.
                if(!String.IsNullOrEmpty(base.Message))
                {
                    return base.Message;
                }

                return DiagnosticMessage;
            }
        }

        /// <summary>
        /// Pairs the localized default message with the same resource looked up in en-US, so the
        /// diagnostic text stays in one language whatever the UI culture is.
        /// </summary>
        public AppException()
            : this(Properties.Resources.Infrastructure_Exceptions_AppException_DefaultMessage,
            Properties.Resources.ResourceManager.GetString("Infrastructure_Exceptions_AppException_DefaultMessage", CultureInfo.GetCultureInfo("en-US")))
        {
        }

        public AppException(string message, string diagnosticMessage)
            : this(message, diagnosticMessage, null)
        {

        }

        public AppException(string message, string diagnosticMessage, Exception innerException)
            : base(message, innerException)
        {
            DiagnosticMessage = diagnosticMessage;
        }

        protected AppException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the value GetObjectData stores under the same key; the two key strings must
            // stay identical.
            DiagnosticMessage = info.GetString("DiagnosticMessage");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DiagnosticMessage", DiagnosticMessage);
        }


        public override string ToString()
        {
            // Starts from DiagnosticMessage rather than Message, so the logged text is not
            // localized.
            string s = GetType().FullName + ": " + DiagnosticMessage;
            string text = this.StackTrace ?? String.Empty;
            for(Exception innerException = InnerException; innerException != null; innerException = innerException.InnerException)
            {
                s += " ---> ";
                s = s + innerException.GetType().FullName + ": ";
                // An inner AppException contributes its DiagnosticMessage; any other inner
                // exception contributes its Message.
                if(!(innerException is AppException))
                {
                    s = s + GetType().FullName + ": " + innerException.Message;
                }
                else
                {
                    s += (innerException as AppException).DiagnosticMessage;
                }

                // Each inner trace plus an end marker is put in front of the text gathered so far,
                // so with outer, inner1 and inner2 the result reads inner2, inner1, then the outer
                // trace.
                text = string.Concat(new string[]
					{
						(innerException.StackTrace ?? string.Empty) + "   --- End of inner exception stack trace ---",
						Environment.NewLine,
						text
					});
            }

            s += Environment.NewLine;
            s += text;
            return s;
        }
    }
}
