// Replaces the file format of the maker's instrument library MELMEDORModbus (FL1500 side), which is not
// available. Every settings, log and file class of this replacement is saved as XML of its public
// properties (System.Xml.Serialization), preceded by its length; this format is the replacement's own.
namespace Modbus.Garlavia.FS950
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>Loads and saves the library's settings, log and file classes as XML.</summary>
    public static class XmlFile
    {
        /// <summary>Writes the value as a 4-byte little-endian length followed by that many bytes of UTF-8 XML.</summary>
        public static void Save(object value, Stream stream)
        {
            byte[] xml = Encoding.UTF8.GetBytes(ToXml(value));
            stream.Write(BitConverter.GetBytes(xml.Length), 0, 4);
            stream.Write(xml, 0, xml.Length);
        }

        /// <summary>Reads one value written by Save and leaves the stream just after it.</summary>
        public static T Load<T>(Stream stream)
        {
            byte[] length = ReadExactly(stream, 4);
            return FromXml<T>(Encoding.UTF8.GetString(ReadExactly(stream, BitConverter.ToInt32(length, 0))));
        }

        public static string ToXml(object value)
        {
            var text = new StringWriter(CultureInfo.InvariantCulture);
            new XmlSerializer(value.GetType()).Serialize(text, value);
            return text.ToString();
        }

        public static T FromXml<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                {
                    throw new EndOfStreamException();
                }

                done += read;
            }

            return buffer;
        }

        /// <summary>Copies every public read/write property of source onto target.</summary>
        public static void CopyProperties<T>(T source, T target)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(target, property.GetValue(source, null), null);
                }
            }
        }

        /// <summary>CRC-16 of the XML of the value, used as a body CRC.</summary>
        public static ushort Crc(object value)
        {
            var stream = new MemoryStream();
            Save(value, stream);
            byte[] data = stream.ToArray();
            return ModbusChecksum.CalculateCrc(data, 0, (uint)data.Length);
        }
    }
}
