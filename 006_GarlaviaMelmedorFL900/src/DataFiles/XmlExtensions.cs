/*
 * Converts device file-log bodies to and from XML text with XmlSerializer. FromXml reads any class
 * implementing IFileBody from a string, and each ToXml overload writes one concrete body type,
 * picked by the static type of the receiver. A new serializer is built on every call, and the
 * methods share no state.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Modbus.Garlavia.NBL.FileLog;

namespace Garlavia.Melmedor.FL900.DataFiles
{
    public static class XmlExtensions
    {
        /// <summary>
        /// T must be named at the call (xml.FromXml&lt;T&gt;()). XmlSerializer reports malformed
        /// XML as InvalidOperationException.
        /// </summary>
        public static T FromXml<T>(this string xml) where T : class, IFileBody
        {
            // The serializer is built for T, so the root element of the text must match T's XML
            // mapping.
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)ser.Deserialize(reader);
            }
        }

        public static string ToXml(this TFloDarBody record, IFormatProvider formatProvider)
        {
            // Serializing to a StringWriter gives text whose XML declaration names utf-16, the
            // StringWriter's encoding, whatever encoding the string is later saved with. The
            // formatProvider is only handed to the StringWriter.
            XmlSerializer ser = new XmlSerializer(typeof(TFloDarBody));
            using (StringWriter writer = new StringWriter(formatProvider))
            {
                using (XmlWriter.Create(writer))
                {
                    // Writes straight to the StringWriter, so the whole document is already in it
                    // when ToString runs.
                    ser.Serialize(writer, record);
                    return writer.ToString();
                }
            }
        }

        public static string ToXml(this TFloToteBody record, IFormatProvider formatProvider)
        {
            // Same steps as the TFloDarBody overload, for TFloToteBody.
            XmlSerializer ser = new XmlSerializer(typeof(TFloToteBody));
            using (StringWriter writer = new StringWriter(formatProvider))
            {
                using (XmlWriter.Create(writer))
                {
                    ser.Serialize(writer, record);
                    return writer.ToString();
                }
            }
        }

        public static string ToXml(this TAV9000Body record, IFormatProvider formatProvider)
        {
            // Same steps as the TFloDarBody overload, for TAV9000Body.
            XmlSerializer ser = new XmlSerializer(typeof(TAV9000Body));
            using (StringWriter writer = new StringWriter(formatProvider))
            {
                using (XmlWriter.Create(writer))
                {
                    ser.Serialize(writer, record);
                    return writer.ToString();
                }
            }
        }

        public static string ToXml(this TIM9001Body record, IFormatProvider formatProvider)
        {
            // Same steps as the TFloDarBody overload, for TIM9001Body.
            XmlSerializer ser = new XmlSerializer(typeof(TIM9001Body));
            using (StringWriter writer = new StringWriter(formatProvider))
            {
                using (XmlWriter.Create(writer))
                {
                    ser.Serialize(writer, record);
                    return writer.ToString();
                }
            }
        }

        public static string ToXml(this US9000Body record, IFormatProvider formatProvider)
        {
            // Same steps as the TFloDarBody overload, for US9000Body.
            XmlSerializer ser = new XmlSerializer(typeof(US9000Body));
            using (StringWriter writer = new StringWriter(formatProvider))
            {
                using (XmlWriter.Create(writer))
                {
                    ser.Serialize(writer, record);
                    return writer.ToString();
                }
            }
        }
    }
}
