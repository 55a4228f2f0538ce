using System.Globalization;

namespace Common
{
    /// <summary>
    /// Conversions between texts and numbers as the program shows them.
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// A decimal byte, or hexadecimal after "0x"; text that is no byte gives 0.
        /// </summary>
        public static byte StringToByte(string text)
        {
            byte value;
            if (text == null)
                return 0;
            text = text.Trim();
            if (text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase))
                return byte.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : (byte)0;
            return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (byte)0;
        }
    }
}
