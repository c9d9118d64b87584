/*
 * Converts file-log record bodies to and from XML strings with XmlSerializer. FromXml is generic
 * over any class implementing IRecordBodyBase. Each ToXml overload handles one concrete body type
 * and writes into a StringWriter built with the caller's format provider. Nothing is cached, so
 * every call builds a new serializer.
 */
namespace Garlavia.Melmedor.FS950.DataFiles
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using global::Modbus.Garlavia.FS950.FileLog;

    public static class XmlExtensions
    {
        /// <summary>
        /// The constraint limits deserialization to record body types. The caller picks T, and it
        /// must match the root element in the XML.
        /// </summary>
        public static T FromXml<T>(string xml)
            where T : class, IRecordBodyBase
        {
            var serializer = new XmlSerializer(typeof(T));
            // StringReader throws ArgumentNullException when xml is null, before any parsing
            // starts.
            using (var stringReader = new StringReader(xml))
            {
                using (var xmlReader = XmlReader.Create(stringReader))
                {
                    // Deserialize throws InvalidOperationException when the XML is malformed or
                    // its root does not match T.
                    return (T)serializer.Deserialize(xmlReader);
                }
            }
        }

        public static string ToXml(this FloDarRecordBody record, IFormatProvider formatProvider)
        {
            var serializer = new XmlSerializer(typeof(FloDarRecordBody));
            // The format provider becomes the StringWriter's FormatProvider.
            using (var stringWriter = new StringWriter(formatProvider))
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter))
                {
                    // Serializing into a StringWriter makes the XML declaration report utf-16,
                    // because that is the writer's encoding.
                    serializer.Serialize(stringWriter, record);
                    // The text is read before the using blocks dispose the writer.
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// This follows the FloDarRecordBody overload; only the serialized type changes.
        /// </summary>
        public static string ToXml(this FloTote3RecordBody record, IFormatProvider formatProvider)
        {
            var serializer = new XmlSerializer(typeof(FloTote3RecordBody));
            using (var stringWriter = new StringWriter(formatProvider))
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter))
                {
                    serializer.Serialize(stringWriter, record);
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Same pattern again, for Av9000RecordBody.
        /// </summary>
        public static string ToXml(this Av9000RecordBody record, IFormatProvider formatProvider)
        {
            var serializer = new XmlSerializer(typeof(Av9000RecordBody));
            using (var stringWriter = new StringWriter(formatProvider))
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter))
                {
                    serializer.Serialize(stringWriter, record);
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Same pattern, for BL9000RecordBody.
        /// </summary>
        public static string ToXml(this BL9000RecordBody record, IFormatProvider formatProvider)
        {
            var serializer = new XmlSerializer(typeof(BL9000RecordBody));
            using (var stringWriter = new StringWriter(formatProvider))
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter))
                {
                    serializer.Serialize(stringWriter, record);
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Same pattern, for Us9000RecordBody.
        /// </summary>
        public static string ToXml(this Us9000RecordBody record, IFormatProvider formatProvider)
        {
            var serializer = new XmlSerializer(typeof(Us9000RecordBody));
            using (var stringWriter = new StringWriter(formatProvider))
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter))
                {
                    serializer.Serialize(stringWriter, record);
                    return stringWriter.ToString();
                }
            }
        }
    }
}
