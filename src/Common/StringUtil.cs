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
            int value = StringToInt(text);
            return (value >= byte.MinValue && value <= byte.MaxValue) ? (byte)value : (byte)0;
        }

        /// <summary>
        /// A decimal int, or hexadecimal after "0x"; text that is no int gives 0.
        /// </summary>
        public static int StringToInt(string text)
        {
            int value;
            TryStringToInt(text, out value);
            return value;
        }

        /// <summary>
        /// A number as the current culture writes it (as numbers are shown), else as the invariant
        /// culture writes it. A unit after a space is left out ("200 lx" gives 200), as the editors
        /// show numbers with their unit; text that is no number gives 0.
        /// </summary>
        public static double StringToDouble(string text)
        {
            double value;
            if (text == null)
                return 0;
            text = text.Trim();
            int space = text.IndexOf(' ');
            if (space > 0)
                text = text.Substring(0, space);
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Minutes as hours and minutes, e.g. 90 gives "01:30".
        /// </summary>
        public static string NumberToTimeString(uint minutes)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", minutes / 60, minutes % 60);
        }

        /// <summary>
        /// Reads "h:mm" (minutes below 60) or a plain minute count; false for other text and for a
        /// negative time.
        /// </summary>
        public static bool TimeStringToNumber(string text, ref uint minutes)
        {
            int signedMinutes = 0;
            if (!TimeStringToNumberMinutes(text, ref signedMinutes) || signedMinutes < 0)
                return false;
            minutes = (uint)signedMinutes;
            return true;
        }

        /// <summary>
        /// Signed minutes as hours and minutes, e.g. -90 gives "-01:30"; with withSign a time of
        /// zero or more gets a "+" as well.
        /// </summary>
        public static string NumberMinutesToTimeString(int minutes, bool withSign)
        {
            string sign = minutes < 0 ? "-" : (withSign ? "+" : "");
            return sign + NumberToTimeString((uint)System.Math.Abs((long)minutes));
        }

        /// <summary>
        /// Reads an optionally signed "h:mm" (minutes below 60) or plain minute count; false for
        /// other text, and minutes is then left unchanged.
        /// </summary>
        public static bool TimeStringToNumberMinutes(string text, ref int minutes)
        {
            if (text == null)
                return false;
            text = text.Trim();
            int sign = 1;
            if (text.StartsWith("-") || text.StartsWith("+"))
            {
                if (text[0] == '-')
                    sign = -1;
                text = text.Substring(1).Trim();
            }
            string[] parts = text.Split(':');
            int hours = 0;
            int mins;
            if (parts.Length > 2 || !int.TryParse(parts[parts.Length - 1], NumberStyles.None, CultureInfo.InvariantCulture, out mins))
                return false;
            if (parts.Length == 2)
            {
                if (!int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out hours) || mins >= 60)
                    return false;
            }
            minutes = sign * (hours * 60 + mins);
            return true;
        }

        /// <summary>
        /// Tidies a text: parRemoveSpaces drops every white space, parTrim cuts it at both ends,
        /// parSingleSpaces turns each run of white space or control characters into one space and
        /// parOnlyNameCharacters keeps only letters, digits, spaces, '-' and '_'. Null gives "".
        /// </summary>
        public static string Cleanup(string text, bool parRemoveSpaces, bool parTrim, bool parSingleSpaces, bool parOnlyNameCharacters)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            bool lastWasSpace = false;
            foreach (char c in text ?? string.Empty)
            {
                bool space = char.IsWhiteSpace(c) || char.IsControl(c);
                if ((space && parRemoveSpaces) || (space && parSingleSpaces && lastWasSpace)
                    || (parOnlyNameCharacters && !space && !char.IsLetterOrDigit(c) && c != '-' && c != '_'))
                    continue;
                result.Append(space && parSingleSpaces ? ' ' : c);
                lastWasSpace = space;
            }
            return parTrim ? result.ToString().Trim() : result.ToString();
        }

        /// <summary>
        /// A unit title as the adapter stores it: trimmed, white space runs made single spaces;
        /// parDefaultTitle when nothing is left.
        /// </summary>
        public static string CleanUpDaliUnitTitle(string text, string parDefaultTitle)
        {
            string result = Cleanup(text, false, true, true, false);
            return result.Length > 0 ? result : parDefaultTitle;
        }

        /// <summary>
        /// The title of a copy: the text with the copy extension appended, e.g. "Hall" and
        /// " (2)" give "Hall (2)".
        /// </summary>
        public static string MakeCopyString(string text, string parCopyExtension)
        {
            return (text ?? string.Empty) + parCopyExtension;
        }

        /// <summary>
        /// Reads a decimal int, or hexadecimal after "0x"; false (and 0) for text that is no int.
        /// </summary>
        public static bool TryStringToInt(string text, out int value)
        {
            value = 0;
            if (text == null)
                return false;
            text = text.Trim();
            if (text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase))
                return int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }
}
