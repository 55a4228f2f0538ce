using System;
using System.Globalization;

namespace Common
{
    public enum TypeValidState
    {
        Clear,
        Valid,
        Invalid,
        Port,
    }

    /// <summary>
    /// How a DALI reply answered a query.
    /// </summary>
    public enum TypeReply
    {
        Value,
        ValueError,
        ValueOutOfRange,
    }

    /// <summary>
    /// A value with a validity state. Wert sets the value alone, ValidWert sets it and makes it
    /// valid; a change sends the data item's change message as ValidBase does.
    /// </summary>
    public class ValidValue<T> : ValidBase where T : IConvertible, IEquatable<T>
    {
        public T wert;

        public ValidValue() { }

        public ValidValue(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }

        public T Wert
        {
            get { return wert; }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(wert, value))
                {
                    wert = value;
                    SendChangeMessage();
                }
            }
        }

        public T ValidWert
        {
            get { return wert; }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(wert, value) || validState != TypeValidState.Valid)
                {
                    wert = value;
                    validState = TypeValidState.Valid;
                    SendChangeMessage();
                }
            }
        }

        /// <summary>
        /// Takes value and state of another item; an invalid source clears this one.
        /// </summary>
        protected void SetFrom(ValidValue<T> source)
        {
            if (source != null && source.Valid)
                ValidWert = source.wert;
            else
                Clear();
        }

        public override bool Copy(ValidBase parVb)
        {
            ValidValue<T> source = parVb as ValidValue<T>;
            if (source == null)
                return false;
            SetFrom(source);
            return true;
        }

        public override double ToDouble()
        {
            return Convert.ToDouble(wert, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Convert.ToString(wert, CultureInfo.CurrentCulture);
        }

        public string ToString(string format)
        {
            return ((IFormattable)wert).ToString(format, CultureInfo.CurrentCulture);
        }

        public override StringObject ToStringObject()
        {
            return new StringObject(ToString(), Valid);
        }

        /// <summary>
        /// A valid value is written as an attribute under the item's name; one without a data
        /// item has no name to be stored under and is neither written nor read.
        /// </summary>
        public override bool WriteXml(System.Xml.XmlWriter writer)
        {
            if (!Valid || DataItem == null)
                return false;
            writer.WriteAttributeString(Name, Convert.ToString(wert, CultureInfo.InvariantCulture));
            return true;
        }

        public override bool ReadXml(System.Xml.XmlReader reader)
        {
            string text = DataItem == null ? null : reader.GetAttribute(Name);
            if (text == null)
                return false;
            ValidWert = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }
    }

    public class ValidByte : ValidValue<byte>
    {
        public ValidByte() { }
        public ValidByte(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
        public ValidByte SetValidByte { set { SetFrom(value); } }
    }

    public class ValidInt16 : ValidValue<Int16>
    {
        public ValidInt16() { }
        public ValidInt16(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
    }

    public class ValidInt32 : ValidValue<Int32>
    {
        public ValidInt32() { }
        public ValidInt32(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
    }

    public class ValidUInt16 : ValidValue<UInt16>
    {
        public ValidUInt16() { }
        public ValidUInt16(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
        public ValidUInt16 SetValidUInt16 { set { SetFrom(value); } }

        /// <summary>
        /// XY shows the value as a colour coordinate (value / 65535, four places), ColourTemperature
        /// a Mired value in kelvin ("4000 K" for 250); otherwise, and for Mired 0, the plain value.
        /// </summary>
        public string ToString(TypeDataItemFormat format)
        {
            if (format == TypeDataItemFormat.XY)
                return Math.Round(wert / 65535.0, 4).ToString(CultureInfo.CurrentCulture);
            if (format == TypeDataItemFormat.ColourTemperature && wert > 0)
                return Math.Round(1000000.0 / wert).ToString(CultureInfo.CurrentCulture) + " K";
            return ToString();
        }
    }

    public class ValidUInt32 : ValidValue<UInt32>
    {
        public ValidUInt32() { }
        public ValidUInt32(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
    }

    public class ValidUInt64 : ValidValue<UInt64>
    {
        public ValidUInt64() { }
        public ValidUInt64(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
    }

    public class ValidBool : ValidValue<bool>
    {
        public ValidBool() { }
        public ValidBool(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
    }

    public class ValidDouble : ValidValue<double>
    {
        public ValidDouble() { }
        public ValidDouble(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { }
    }

    /// <summary>
    /// A text with a validity state: Text sets the text alone, ValidText sets it and makes it valid.
    /// </summary>
    public class ValidString : ValidValue<string>
    {
        public ValidString() { wert = string.Empty; }
        public ValidString(DataItemDiscriptor dataItem, Element element) : base(dataItem, element) { wert = string.Empty; }

        public string Text { get { return Wert; } set { Wert = value; } }
        public string ValidText { get { return ValidWert; } set { ValidWert = value; } }
        public ValidString SetValidString { set { SetFrom(value); } }

        public override string ToString()
        {
            return wert;
        }
    }
}
