/*
 * Summarizes one data item across several captured sources, with each Capture call folding one
 * source in. Integer values widen wertMin/wertMax, doubles widen the double bounds, and strings
 * are kept while they agree case-insensitively. An invalid source turns the summary Invalid until
 * Clear. Each Capture method that handles its input increments Count once, valid or not. The State
 * getter turns the stored Set and SetDouble into Value/Range or ValueDouble/RangeDouble from the
 * bounds, and the ToString and ToStringObject variants render that derived state.
 */
using System;

namespace Common
{
    [Serializable]
    public class ValueRange
    {
        //====================================================================================
        public enum TypeValueRangeState
        {
            /// <summary>
            /// Set and SetDouble exist only as stored states. State never returns them, reporting
            /// Value/Range or ValueDouble/RangeDouble instead.
            /// </summary>
            Clear, Invalid, Set, Range, Value, IndifferentText, ValidText, SetDouble, RangeDouble, ValueDouble, ValueColour, Unknown
        }
        protected TypeValueRangeState state = TypeValueRangeState.Clear;
        public TypeValueRangeState State
        {
            get
            {
                if (state == TypeValueRangeState.Set)
                {
                    // Example: captures 3 and 7 leave Set with bounds 3 and 7, read as Range,
                    // while a single capture of 5 reads as Value.
                    if (wertMin == wertMax)
                    {
                        return TypeValueRangeState.Value;
                    }
                    return TypeValueRangeState.Range;
                }
                else if (state == TypeValueRangeState.SetDouble)
                {
                    if (wertMinDouble == wertMaxDouble)
                    {
                        return TypeValueRangeState.ValueDouble;
                    }
                    return TypeValueRangeState.RangeDouble;
                }
                return state;
            }
            set { state = value; }
        }
        /// <summary>
        /// These public fields are written directly by the Capture methods and the copy
        /// constructor. The integer bounds serve Set, the double bounds SetDouble, and text
        /// ValidText.
        /// </summary>
        public uint wertMin = 0;
        public uint wertMax = 0;
        //----------------------
        public double wertMinDouble = 0;
        public double wertMaxDouble = 0;
        //-----------------------------
        public string text = "";
        protected int count = 0;
        public int Count  //Wieviel mal schon captured (Also Anzahl der gewählten Elemente)
        {
            get { return count; }
            set { count = value; }
        }
        //==================================================================
        public ValueRange() { }
        /// <summary>
        /// Copies the integer and double bounds, the text and the count. A Value or Range source is
        /// stored as Set, a ValueDouble or RangeDouble one as SetDouble, so the getter keeps
        /// deriving them from the copied bounds.
        /// </summary>
        public ValueRange(ValueRange valueRange)
        {
            wertMin = valueRange.wertMin;
            wertMax = valueRange.wertMax;
            wertMinDouble = valueRange.wertMinDouble;
            wertMaxDouble = valueRange.wertMaxDouble;
            text = valueRange.text;
            count = valueRange.Count;

            if ((valueRange.State == TypeValueRangeState.Range) || (valueRange.State == TypeValueRangeState.Value))
            {
                state = TypeValueRangeState.Set;
            }
            else if ((valueRange.State == TypeValueRangeState.RangeDouble) || (valueRange.State == TypeValueRangeState.ValueDouble))
            {
                state = TypeValueRangeState.SetDouble;
            }
            else
            {
                state = valueRange.State;
            }
        }

        /// <summary>
        /// Double bounds and text are not reset here, but the first double or string capture from
        /// Clear overwrites them.
        /// </summary>
        public void Clear()
        {
            state = TypeValueRangeState.Clear;
            wertMin = 0;
            wertMax = 0;
            count = 0;
        }
        public void SetInvalid()
        {
            state = TypeValueRangeState.Invalid;
        }


        /// <summary>
        /// parBigEndianByteSize 0 reads the whole array little-endian. Otherwise exactly that many
        /// bytes are read, most significant first.
        /// </summary>
        public void CaptureByteArray(byte[] parArray, byte parBigEndianByteSize)
        {
            if ((parArray != null) && (parArray.Length > 0))
            {
                uint momentWert = 0;

                if (parBigEndianByteSize == 0)
                {
                    for (int i = 0; i < parArray.Length; i++)
                    {
                        // Example: {0x34, 0x12} gives 0x1234.
                        momentWert |= (uint)parArray[i] << (i * 8);
                    }
                }
                else
                {
                    for (int i = 0; i < parBigEndianByteSize; i++)
                    {
                        // Shifting before each byte pads a short array with zeros at the low end,
                        // so {0x12} with size 2 gives 0x1200. Bytes past the size are ignored.
                        momentWert = momentWert << 8;
                        if (i < parArray.Length)
                        {
                            momentWert |= parArray[i];
                        }
                    }
                }
                ///------------------------------------------------------
                if (state == TypeValueRangeState.Clear)
                {
                    wertMin = momentWert;
                    wertMax = momentWert;
                    state = TypeValueRangeState.Set;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    // Once Invalid, captures no longer move the bounds or the state; only Clear or
                    // the State setter leaves Invalid.
                    if (wertMin > momentWert) wertMin = momentWert;
                    if (wertMax < momentWert) wertMax = momentWert;
                }

            }
            else
            {
                // A null or empty array marks the whole summary Invalid, yet it still counts as a
                // capture below.
                SetInvalid();
            }

            count++;

        }

        //==================================================================

        public void CaptureValidXxx(ValidBase parValidBase)
        {
            // Dispatches by runtime type. Null or an unlisted type changes nothing, not even
            // Count. ValidByte and ValidUInt16 take the plain min/max path, not the bit-map one.
            if ((parValidBase as ValidBool) != null)
            {
                CaptureValidBool(parValidBase as ValidBool);
            }
            else if ((parValidBase as ValidByte) != null)
            {
                CaptureValidByte(parValidBase as ValidByte);
            }
            else if ((parValidBase as ValidUInt16) != null)
            {
                CaptureValidUInt16(parValidBase as ValidUInt16);
            }
            else if ((parValidBase as ValidUInt32) != null)
            {
                CaptureValidUInt32(parValidBase as ValidUInt32);
            }
            else if ((parValidBase as ValidString) != null)
            {
                CaptureValidString(parValidBase as ValidString );
            }
            else if ((parValidBase as ValidDouble) != null)
            {
                CaptureValidDouble(parValidBase as ValidDouble);
            }
        }

        public void CaptureValidBool(ValidBool validBool)
        {
            if (validBool.Valid)
            {

                if (state == TypeValueRangeState.Clear)
                {
                    // Booleans count as 0 and 1. For false, the bounds keep the zeros set by
                    // construction or Clear.
                    if (validBool.Wert)
                    {
                        wertMin = 1;
                        wertMax = 1;
                    }
                    state = TypeValueRangeState.Set;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    if (validBool.Wert)
                    {
                        // Min stays as it was and max becomes 1. A later false pulls min to 0, so
                        // true then false reads as Range 0...1.
                        wertMin = wertMin & 0x01;
                        wertMax = wertMax | 0x01;
                    }
                    else
                    {
                        wertMin = 0;
                    }
                }

            }
            else
            {
                SetInvalid();
            }

            count++;

        }

        public void CaptureValidByte(ValidByte validByte)
        {
            // Only this capture accepts null, and it treats null like an invalid value.
            if (validByte != null)
            {
                if (validByte.Valid)
                {
                    if (state == TypeValueRangeState.Clear)
                    {
                        wertMin = validByte.Wert;
                        wertMax = validByte.Wert;
                        state = TypeValueRangeState.Set;
                    }
                    else if (state != TypeValueRangeState.Invalid)
                    {
                        if (wertMin > validByte.Wert) wertMin = validByte.Wert;
                        if (wertMax < validByte.Wert) wertMax = validByte.Wert;
                    }
                }
                else
                {
                    state = TypeValueRangeState.Invalid;
                }
            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }
            count++;
        }

        public void CaptureValidByteBitMap(ValidByte validByte)
        {
            if (validByte.Valid)
            {
                if (state == TypeValueRangeState.Clear)
                {
                    wertMin = validByte.Wert;
                    wertMax = validByte.Wert;
                    state = TypeValueRangeState.Set;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    // Bit-map merge: min keeps the bits set in every value, and max the bits set
                    // in any. Example: 0x05 then 0x03 gives min 0x01 and max 0x07, read as Range,
                    // while equal values stay Value.
                    wertMin = wertMin & validByte.Wert;
                    wertMax = wertMax | validByte.Wert;
                }
            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }

            count++;
        }

        public void CaptureValidUInt16(ValidUInt16 validUInt16)
        {
            if (validUInt16.Valid)
            {

                if (state == TypeValueRangeState.Clear)
                {
                    wertMin = validUInt16.Wert;
                    wertMax = validUInt16.Wert;
                    state = TypeValueRangeState.Set;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    if (wertMin > validUInt16.Wert) wertMin = validUInt16.Wert;
                    if (wertMax < validUInt16.Wert) wertMax = validUInt16.Wert;
                }

            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }
            count++;
        }

        public void CaptureValidUInt16BitMap(ValidUInt16 validUInt16)
        {
            if (validUInt16.Valid)
            {

                if (state == TypeValueRangeState.Clear)
                {
                    wertMin = validUInt16.Wert;
                    wertMax = validUInt16.Wert;
                    state = TypeValueRangeState.Set;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    // Same AND/OR merge as CaptureValidByteBitMap, over 16-bit values.
                    wertMin = wertMin & validUInt16.Wert;
                    wertMax = wertMax | validUInt16.Wert;
                }

            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }
            count++;

        }

        public void CaptureValidUInt32(ValidUInt32 validUInt32)
        {
            if (validUInt32.Valid)
            {

                if (state == TypeValueRangeState.Clear)
                {
                    wertMin = validUInt32.Wert;
                    wertMax = validUInt32.Wert;
                    state = TypeValueRangeState.Set;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    if (wertMin > validUInt32.Wert) wertMin = validUInt32.Wert;
                    if (wertMax < validUInt32.Wert) wertMax = validUInt32.Wert;
                }

            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }
            count++;
        }

        public void CaptureValidString(ValidString validString)
        {
            if (validString.Valid)
            {
                if (state == TypeValueRangeState.Clear)
                {
                    text = validString.Text;
                    state = TypeValueRangeState.ValidText;
                }
                else if (state == TypeValueRangeState.ValidText)
                {
                    // The comparison ignores case, so "On" then "on" stays ValidText holding the
                    // first text. Any mismatch blanks the text, and IndifferentText is then kept
                    // by every later valid string.
                    if (string.Compare(text, validString.Text, true) != 0)
                    {
                        text = "";
                        state = TypeValueRangeState.IndifferentText;
                    }
                }
            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }
            count++;
        }

        public void CaptureValidDouble(ValidDouble validDouble)
        {
            if (validDouble.Valid)
            {

                if (state == TypeValueRangeState.Clear)
                {
                    wertMinDouble = validDouble.Wert;
                    wertMaxDouble = validDouble.Wert;
                    // Stored as SetDouble, so State reports ValueDouble or RangeDouble from the
                    // double bounds.
                    state = TypeValueRangeState.SetDouble;
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    if (wertMinDouble > validDouble.Wert) wertMinDouble = validDouble.Wert;
                    if (wertMaxDouble < validDouble.Wert) wertMaxDouble = validDouble.Wert;
                }

            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }
            count++;
        }

        /// <summary>
        /// Unlike the typed captures, this has no invalid path: every value is folded in unless the
        /// summary is already Invalid.
        /// </summary>
        public void CaptureUInt32(uint parValue)
        {
            ///------------------------------------------------------
            if (state == TypeValueRangeState.Clear)
            {
                wertMin = parValue;
                wertMax = parValue;
                state = TypeValueRangeState.Set;
            }
            else if (state != TypeValueRangeState.Invalid)
            {
                if (wertMin > parValue) wertMin = parValue;
                if (wertMax < parValue) wertMax = parValue;
            }

            count++;
        }
        //===============================================================================================

        public override string ToString()
        {
            // The switch uses State, not the stored field, so Set and SetDouble appear as their
            // derived cases. Example: Range 3..7 after four captures gives "3...7 (4)", while
            // Value shows only wertMin.
            switch (State)
            {
                case TypeValueRangeState.Clear: return "";
                case TypeValueRangeState.Invalid: return "Invalid (" + count.ToString() + ")";
                case TypeValueRangeState.Unknown: return "Unknown (" + count.ToString() + ")";
                case TypeValueRangeState.Value: return wertMin.ToString() + " (" + count.ToString() + ")";
                case TypeValueRangeState.Range: return wertMin.ToString() + "..." + wertMax.ToString() + " (" + count.ToString() + ")";
                case TypeValueRangeState.ValueDouble: return wertMinDouble.ToString() + " (" + count.ToString() + ")";
                case TypeValueRangeState.RangeDouble: return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString() + " (" + count.ToString() + ")";
                // Text states carry no count, and IndifferentText never shows the dropped text.
                case TypeValueRangeState.IndifferentText: return "Indifferent Text";
                case TypeValueRangeState.ValidText: return text;
                default: return "";
            }
        }
        public string ToString(DataItemDiscriptor parDiscriptor)
        {
            switch (State)
            {
                case TypeValueRangeState.Clear: return "";
                case TypeValueRangeState.Invalid: return "Invalid (" + count.ToString() + ")";
                case TypeValueRangeState.Unknown: return "Unknown (" + count.ToString() + ")";
                // Same as ToString() but without the count. Text states and ValueColour fall to
                // the default empty string.
                case TypeValueRangeState.Value: return wertMin.ToString();
                case TypeValueRangeState.Range: return wertMin.ToString() + "..." + wertMax.ToString();
                case TypeValueRangeState.ValueDouble: return wertMinDouble.ToString();
                case TypeValueRangeState.RangeDouble: return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString();
                default: return "";
            }
        }

        public string ToString(bool flagClearForInvalid, bool flagAddCount)
        {
            switch (State)
            {
                case TypeValueRangeState.Clear: return "";
                case TypeValueRangeState.Invalid:
                    {
                        // flagClearForInvalid blanks both Invalid and Unknown before the count
                        // flag is checked. Text states always give "" here.
                        if (flagClearForInvalid) return "";
                        if (flagAddCount) return "Invalid (" + count.ToString() + ")";
                        return "Invalid";
                    }
                case TypeValueRangeState.Unknown:
                    {
                        if (flagClearForInvalid) return "";
                        if (flagAddCount) return "Unknown (" + count.ToString() + ")";
                        return "Unknown";
                    }
                case TypeValueRangeState.Value:
                    {
                        if (flagAddCount) return wertMin.ToString() + " (" + count.ToString() + ")";
                        return wertMin.ToString();
                    }
				case TypeValueRangeState.Range:
                    {
                        if (flagAddCount) return wertMin.ToString() + "..." + wertMax.ToString() + " (" + count.ToString() + ")";
                        return wertMin.ToString() + "..." + wertMax.ToString();
                    }
                case TypeValueRangeState.ValueDouble:
                    {
                        if (flagAddCount) return wertMinDouble.ToString() + " (" + count.ToString() + ")";
                        return wertMinDouble.ToString();
                    }
                case TypeValueRangeState.RangeDouble:
                    {
                        if (flagAddCount) return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString() + " (" + count.ToString() + ")";
                        return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString();
                    }
                default: return "";
            }
        }

        public string ToProzentString()
        {
            switch (State)
            {
                // Only double states get a percent suffix; integer values give "". Example:
                // RangeDouble 10 to 50 gives "10...50 %".
                case TypeValueRangeState.ValueDouble: return wertMinDouble.ToString() + " %";
                case TypeValueRangeState.RangeDouble: return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString() + " %";
                default: return "";
            }
        }

        public StringObject ToStringObject(DataItemDiscriptor parDiscriptor)
        {
            StringObject value = null;

            switch (State)
            {
                // "?" marks Invalid and "!" marks differing texts. Numeric states reuse the
                // count-free ToString(DataItemDiscriptor).
                case TypeValueRangeState.Invalid: value = new StringObject("?"); break;
                case TypeValueRangeState.Value: value = new StringObject(ToString(parDiscriptor)); break;
                case TypeValueRangeState.Range: value = new StringObject(ToString(parDiscriptor)); break;
                case TypeValueRangeState.ValueDouble: value = new StringObject(ToString(parDiscriptor)); break;
                case TypeValueRangeState.RangeDouble: value = new StringObject(ToString(parDiscriptor)); break;
                case TypeValueRangeState.ValidText: value = new StringObject(text); break;
                case TypeValueRangeState.IndifferentText: value = new StringObject("!"); break;
            }
            if (value == null)
            {
                // Clear, Unknown, ValueColour and any unmatched state end up here, with an empty
                // text and false as the second constructor argument.
                value = new StringObject("", false);
            }
            return value;
        }
    }
}
