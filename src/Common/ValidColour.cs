/*
 * Holds a colour whose meaning depends on a mode byte: xy chromaticity, a Mired colour
 * temperature, six primary values or six RGB bytes, each kept in its own validity-tracking
 * component. Init builds every component from the parent's data item and element, so a constructor
 * must set those two before calling it. ValidColourMode, SetXY and SetValidColour mark the colour
 * valid and may call SendChangeMessage, while ColourMode and SetMired change state without a
 * message. The ToString overloads choose text by validity state first and mode second.
 */
using System;
using System.IO.Ports;
using System.Timers;

namespace Common
{
    public class ValidColour : ValidBase
    {
        /// <summary>
        /// xy through RGB take the byte values 0 to 3; Nothing (0xff) is the mode Clear stores when
        /// no colour is set.
        /// </summary>
        public enum TypeColourMode : byte { xy, Mired, Primary, RGB, Nothing = 0xff };

        /// <summary>
        /// Stored as a raw byte, so any value can appear here, including ones that match no
        /// TypeColourMode member; ToString then falls through to its default branch.
        /// </summary>
        byte colourMode;
        /// <summary>
        /// Chromaticity coordinates scaled from 0..1 onto 0..65535 by SetXY.
        /// </summary>
        public ValidUInt16 x;
        public ValidUInt16 y;
        public ValidUInt16 Mired;
        /// <summary>
        /// Both arrays hold six entries, created in Init and indexed 0..5 by the copy and clear
        /// loops.
        /// </summary>
        public ValidByte[] rgb;
        public ValidUInt16[] primary;

        /// <summary>
        /// Reading or writing the mode here leaves the validity state alone and sends no change
        /// message.
        /// </summary>
        public byte ColourMode
        {
            get { return (this.colourMode); }
            set { this.colourMode = value; }
        }

        public byte ValidColourMode
        {
            // A change message goes out only if the mode differs or the colour was not yet Valid;
            // for example, writing xy twice in a row to a valid colour notifies once.
            set
            {
                bool send = false;
                if ((this.colourMode != value) || (this.validState != TypeValidState.Valid))
                    send = true;
                this.colourMode = value;
                this.validState = TypeValidState.Valid;
                if (send) SendChangeMessage();
            }
        }


        public ValidColour SetValidColour
        {
            set
            {
                // The target is reset first, so when the source is not valid the result stays
                // cleared and this setter sends no message.
                Clear();
                if (value.Valid)
                {
                    switch (value.colourMode)
                    {
                        case (byte)TypeColourMode.xy:
                            {
                                this.x.SetValidUInt16 = value.x;
                                this.y.SetValidUInt16 = value.y;
                            }
                            break;
                        case (byte)TypeColourMode.Mired:
                            {
                                this.Mired.SetValidUInt16 = value.Mired;
                            }
                            break;
                        case (byte)TypeColourMode.Primary:
                            {
                                // Copies all six primary entries from the source; the source
                                // arrays come from its own Init, so they also have six.
                                for (int i = 0; i < 6; i++)
                                {
                                    this.primary[i].SetValidUInt16 = value.primary[i];
                                }
                            }
                            break;
                        case (byte)TypeColourMode.RGB:
                            {
                                for (int i = 0; i < 6; i++)
                                {
                                    this.rgb[i].SetValidByte = value.rgb[i];
                                }
                            }
                            break;
                    }
                    // Clear left the mode at Nothing, so copying any other mode always counts as a
                    // change and sends a message.
                    this.ValidColourMode = value.ColourMode;
                }
            }
        }

        public void Init()
        {
            // Each component shares the parent's data item and element, which are whatever the
            // fields hold when Init runs.
            this.x = new ValidUInt16(dataItem, element);
            this.y = new ValidUInt16(dataItem, element);
            this.Mired = new ValidUInt16(dataItem, element);
            this.rgb = new ValidByte[6];
            for (byte i = 0; i < 6; i++)
                this.rgb[i] = new ValidByte(dataItem, element);
            this.primary = new ValidUInt16[6];
            for (byte i = 0; i < 6; i++)
                this.primary[i] = new ValidUInt16(dataItem, element);
        }

        public ValidColour()
        {
            Init();
        }

        public ValidColour(DataItemDiscriptor dataItem, Element element)
        {
            // These assignments must come before Init, otherwise the components would be built
            // with the earlier field values.
            this.dataItem = dataItem;
            this.element = element;
            Init();
        }

        public override StringObject ToStringObject()
        {
            return new StringObject(this.ToString(), this.Valid);
        }

        public override StringObject ToStringObject(DataItemDiscriptor discriptor)
        {
            return new StringObject(this.ToString(discriptor), this.Valid);
        }

        public override string ToString()
        {
            // The state is checked before the mode, so a colour that is Clear, Invalid or Port
            // never reaches the mode-specific text.
            switch (this.validState)
            {
                case TypeValidState.Clear:
                    {
                        return ("");
                    }
                case TypeValidState.Valid:
                    {
                        switch (this.colourMode)
                        {
                            case (byte)TypeColourMode.xy:
                                {
                                    // Example: x and y values of 32767 and 16383 give "32767 -
                                    // 16383"; if either part is not valid the text is "? xy".
                                    if (x.Valid && y.Valid)
                                        return (this.x.Wert + " - " + this.y.Wert);
                                    return ("? xy");
                                }
                            case (byte)TypeColourMode.Mired:
                                {
                                    if (Mired.Valid)
                                        return (Mired.ToString() + " Mired");
                                    return ("? Mired");
                                }
                            case (byte)TypeColourMode.Primary:
                                {
                                    // Primary and RGB modes only return a label, not their
                                    // component values.
                                    return ("primary");
                                }
                            case (byte)TypeColourMode.RGB:
                                {
                                    return ("rgb");
                                }
                            default:
                                {
                                    return ("-");
                                }
                        }
                    }
                case TypeValidState.Invalid:
                    {
                        return ("??");
                    }
                case TypeValidState.Port:
                    {
                        return ("Ports!");
                    }
            }

            // Reached only for a validity state that none of the cases above lists.
            return ("");
        }

        public string ToString(DataItemDiscriptor discriptor)
        {
            TypeDataItemFormat format = TypeDataItemFormat.Nothing;
            switch (this.validState)
            {
                case TypeValidState.Clear:
                    {
                        return ("");
                    }
                case TypeValidState.Valid:
                    {
                        switch (this.colourMode)
                        {
                            case (byte)TypeColourMode.xy:
                                {
                                    if (x.Valid && y.Valid)
                                    {
                                        // Only a descriptor with the RealColour format switches
                                        // the components to XY formatting; a null descriptor or
                                        // any other format keeps TypeDataItemFormat.Nothing.
                                        if (discriptor != null && discriptor.TypeDataItemFormat == TypeDataItemFormat.RealColour)
                                            format = TypeDataItemFormat.XY;
                                        return (this.x.ToString(format) + " - " + this.y.ToString(format));
                                    }
                                    return ("? xy");
                                }
                            case (byte)TypeColourMode.Mired:
                                {
                                    if (discriptor != null && discriptor.TypeDataItemFormat == TypeDataItemFormat.RealColour)
                                        format = TypeDataItemFormat.ColourTemperature;
                                    // Unlike the parameterless ToString, this branch does not
                                    // check Mired.Valid and leaves that to the component's own
                                    // formatting.
                                    return (this.Mired.ToString(format));
                                }
                            case (byte)TypeColourMode.Primary:
                                {
                                    return ("primary");
                                }
                            case (byte)TypeColourMode.RGB:
                                {
                                    return ("rgb");
                                }
                            default:
                                {
                                    return ("-");
                                }
                        }
                    }
                case TypeValidState.Invalid:
                    {
                        return ("??");
                    }
                case TypeValidState.Port:
                    {
                        return ("Ports!");
                    }
            }

            return ("");
        }


        public string ToString(string format)
        {
            switch (this.validState)
            {
                case TypeValidState.Clear:
                    {
                        return ("");
                    }
                case TypeValidState.Valid:
                    {
                        // In the Valid state this formats only the Mired component, whatever the
                        // current mode is.
                        return (this.Mired.ToString(format));
                    }
                case TypeValidState.Invalid:
                    {
                        return ("??");
                    }
                case TypeValidState.Port:
                    {
                        return ("Ports!");
                    }
            }
            return ("");
        }

        public void ClearSetReplay(TypeReply replyType, byte replyValue)
        {
            // The state is set to Clear first, so reply types that match no case leave the colour
            // Clear and send no message.
            this.validState = TypeValidState.Clear;
            switch (replyType)
            {
                case TypeReply.Value:
                    {
                        this.validState = TypeValidState.Valid;
                        // The reply byte is taken as the mode without a range check against
                        // TypeColourMode.
                        this.colourMode = replyValue;
                        SendChangeMessage();
                        break;
                    }
                case TypeReply.ValueOutOfRange:
                case TypeReply.ValueError:
                    {
                        this.validState = TypeValidState.Invalid;
                        // Mode 0 has the same byte value as xy, but the Invalid state keeps
                        // ToString from reading it as a mode.
                        this.colourMode = 0;
                        SendChangeMessage();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void Clear()
        {
            this.colourMode = (byte)TypeColourMode.Nothing;
            // Components are reset through Wert and Valid directly rather than their Valid
            // setters.
            this.Mired.Wert = 0;
            this.Mired.Valid = false;
            this.x.Wert = 0;
            this.x.Valid = false;
            this.y.Wert = 0;
            this.y.Valid = false;
            for (int i = 0; i < 6; i++)
            {
                this.primary[i].Wert = 0;
                this.primary[i].Valid = false;
            }
            for (int i = 0; i < 6; i++)
            {
                this.rgb[i].Wert = 0;
                this.rgb[i].Valid = false;
            }
            // The base reset runs after the components are cleared.
            base.Clear();
        }

        /// <summary>
        /// Like SetXY, this marks the whole colour as valid, but the mode change sends no change message.
        /// </summary>
        public void SetMired(UInt16 parMired)
        {
            this.colourMode = (byte)TypeColourMode.Mired;
            // Unlike SetXY, no range check is made; any 16-bit value is accepted.
            this.Mired.ValidWert = parMired;
            this.validState = TypeValidState.Valid;
        }

        public bool SetXY(double param_x, double param_y)
        {
            // Both coordinates must lie in 0..1 and their sum must not exceed 1; a rejected call
            // leaves the colour as it was.
            if (param_x < 0d || param_x > 1d || param_y < 0d || param_y > 1d || (param_x + param_y) > 1d)
                return (false);
            // The cast truncates toward zero: 0.5 becomes 32767.5 and is stored as 32767, and 0.25
            // becomes 16383.75, stored as 16383.
            this.x.ValidWert = (UInt16)(param_x * 65535);
            this.y.ValidWert = (UInt16)(param_y * 65535);
            // Setting the mode last means the message is sent after both coordinates already hold
            // their new values.
            this.ValidColourMode = (byte)TypeColourMode.xy;
            return (true);
        }

        public void CaptureToValidRangeColour(ValueRange_Colour validRange_Colour)
        {
            // The range object receives this instance itself, so it reads the live components
            // rather than a snapshot.
            validRange_Colour.CaptureValidColour(this);
        }
    }
}
