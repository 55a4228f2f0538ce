using System;
using System.Globalization;
using System.Text;

namespace Common
{
    /// <summary>
    /// The program's XML writer: System.Xml's writer in Xml, indented, UTF-8.
    /// </summary>
    public class XmlWriter
    {
        public System.Xml.XmlWriter Xml;

        public XmlWriter(string fileName)
        {
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            Xml = System.Xml.XmlWriter.Create(fileName, settings);
        }
    }

    /// <summary>
    /// Typed attribute helpers on System.Xml's writer and reader. A Read... helper leaves the value
    /// at the default given when the attribute is missing or can't be read.
    /// </summary>
    public static class XmlAttributeExtensions
    {
        public static void WriteAttrDateTime(this System.Xml.XmlWriter writer, string name, DateTime value)
        {
            writer.WriteAttributeString(name, value.ToString("o", CultureInfo.InvariantCulture));
        }

        public static bool ReadAttrDateTime(this System.Xml.XmlReader reader, string name, ref DateTime value, DateTime defaultValue)
        {
            string text = reader.GetAttribute(name);
            DateTime result = defaultValue;
            bool ok = text != null && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out result);
            value = ok ? result : defaultValue;
            return ok;
        }

        public static bool ReadAttrString(this System.Xml.XmlReader reader, string name, ref string value)
        {
            return ReadAttrString(reader, name, ref value, value);
        }

        public static bool ReadAttrString(this System.Xml.XmlReader reader, string name, ref string value, string defaultValue)
        {
            string text = reader.GetAttribute(name);
            value = text ?? defaultValue;
            return text != null;
        }

        public static int ReadAttrEnum(this System.Xml.XmlReader reader, string name, Type enumType, int defaultValue)
        {
            string text = reader.GetAttribute(name);
            if (text != null && Enum.IsDefined(enumType, text))
                return (int)Enum.Parse(enumType, text);
            return defaultValue;
        }

        /// <summary>
        /// A byte written in decimal, or in hexadecimal after "0x".
        /// </summary>
        public static bool ReadAttrByteX(this System.Xml.XmlReader reader, string name, ref byte value)
        {
            string text = reader.GetAttribute(name);
            if (text == null)
                return false;
            int number;
            bool ok = StringUtil.TryStringToInt(text, out number) && number >= byte.MinValue && number <= byte.MaxValue;
            value = ok ? (byte)number : (byte)0;
            return ok;
        }
    }
}
