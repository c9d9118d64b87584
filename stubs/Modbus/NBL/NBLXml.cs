// Part of the replacement of the maker's instrument library MELMEDORModbus (FL900/NBL side), which is not
// available: the one file format of this replacement. Every NBL file (instrument descriptor, program template,
// logs, modem files, site files) is stored as UTF-8 XML: one element per public read/write property, enums by
// their number, lists as repeated <Item> elements; written to a stream, an element is preceded by its length
// (4 bytes). Files written by the maker's own library do not load.
namespace Modbus.Garlavia.NBL
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml.Linq;

    internal static class NBLXml
    {
        public static XElement ToXml(string name, object value)
        {
            var element = new XElement(name);
            if (value == null)
            {
                element.SetAttributeValue("null", "true");
                return element;
            }

            var type = value.GetType();
            if (IsSimple(type))
            {
                element.Value = ToText(value);
            }
            else if (value is byte[])
            {
                element.Value = Convert.ToBase64String((byte[])value);
            }
            else if (value is IList)
            {
                foreach (var item in (IList)value)
                {
                    element.Add(ToXml("Item", item));
                }
            }
            else
            {
                foreach (var property in Properties(type))
                {
                    element.Add(ToXml(property.Name, property.GetValue(value, null)));
                }
            }

            return element;
        }

        /// <summary>
        /// Reads into target the properties found in element. Sub-objects that target holds, and the items of its
        /// arrays of objects where the counts match, are filled in place, so that those who hold them see the values.
        /// </summary>
        public static void Fill(XElement element, object target)
        {
            foreach (var property in Properties(target.GetType()))
            {
                var child = element.Element(property.Name);
                var current = child == null || (string)child.Attribute("null") == "true" ? null : property.GetValue(target, null);
                var items = current as object[];
                var childItems = child == null ? null : child.Elements("Item").ToArray();
                if (current != null && !IsSimple(property.PropertyType) && !(current is IList))
                {
                    Fill(child, current);
                }
                else if (items != null && !IsSimple(property.PropertyType.GetElementType()) && items.Length == childItems.Length && items.All(i => i != null))
                {
                    for (var i = 0; i < items.Length; i++)
                    {
                        Fill(childItems[i], items[i]);
                    }
                }
                else if (child != null)
                {
                    property.SetValue(target, FromXml(child, property.PropertyType), null);
                }
            }
        }

        public static object FromXml(XElement element, Type type)
        {
            if ((string)element.Attribute("null") == "true")
            {
                return null;
            }

            var simple = Nullable.GetUnderlyingType(type) ?? type;
            if (simple.IsEnum)
            {
                return Enum.ToObject(simple, long.Parse(element.Value, CultureInfo.InvariantCulture));
            }

            if (simple == typeof(DateTime))
            {
                return DateTime.Parse(element.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }

            if (IsSimple(simple))
            {
                return Convert.ChangeType(element.Value, simple, CultureInfo.InvariantCulture);
            }

            if (type == typeof(byte[]))
            {
                return Convert.FromBase64String(element.Value);
            }

            if (type.IsArray)
            {
                var items = element.Elements("Item").Select(e => FromXml(e, type.GetElementType())).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }

            var result = Activator.CreateInstance(type);
            if (result is IList)
            {
                var itemType = type.GetGenericArguments()[0];
                foreach (var item in element.Elements("Item"))
                {
                    ((IList)result).Add(FromXml(item, itemType));
                }
            }
            else
            {
                Fill(element, result);
            }

            return result;
        }

        public static byte[] ToBytes(string rootName, object value)
        {
            return Encoding.UTF8.GetBytes(ToXml(rootName, value).ToString());
        }

        /// <summary>Writes the element's length (4 bytes, little endian) and then the element, so several can follow one another.</summary>
        public static void Save(Stream stream, string rootName, object value)
        {
            var bytes = ToBytes(rootName, value);
            stream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads one element written by Save (or a whole file of one element); null when the stream holds none.</summary>
        public static XElement Load(Stream stream)
        {
            var prefix = new byte[4];
            if (stream.Read(prefix, 0, 4) < 4)
            {
                return null;
            }

            if (prefix[0] == (byte)'<')
            {
                // A whole file without the length: the element is the rest of the stream.
                var rest = new MemoryStream();
                rest.Write(prefix, 0, 4);
                stream.CopyTo(rest);
                return Load(rest.ToArray());
            }

            var bytes = new byte[BitConverter.ToInt32(prefix, 0)];
            int read = 0;
            int count;
            while (read < bytes.Length && (count = stream.Read(bytes, read, bytes.Length - read)) > 0)
            {
                read += count;
            }

            return Load(bytes);
        }

        /// <summary>Reads an element from a file's bytes, with or without the length written by Save.</summary>
        public static XElement Load(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            int start = bytes[0] == (byte)'<' ? 0 : 4;
            return XElement.Parse(Encoding.UTF8.GetString(bytes, start, bytes.Length - start));
        }

        private static PropertyInfo[] Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                       .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                       .ToArray();
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        private static string ToText(object value)
        {
            if (value is Enum)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }

            if (value is DateTime)
            {
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }

            if (value is float)
            {
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            }

            if (value is double)
            {
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
