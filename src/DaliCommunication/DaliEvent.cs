using System.Text;

namespace DaliCommunication
{
    /// <summary>
    /// What a DaliEvent carries: a bus frame seen or sent (by its size), an answer to a sent
    /// frame, or a report of the adapter itself (spy mode, line voltage, device data).
    /// </summary>
    public enum TypeDaliEventType
    {
        Nothing,
        /// <summary>An 8-bit backward frame seen on the bus (b0).</summary>
        OneByte,
        /// <summary>A 16-bit forward frame: b1 is the address byte, b0 the command or level.</summary>
        TwoByte,
        /// <summary>A 24-bit forward frame: b2 is the first byte on the bus, b0 the last.</summary>
        ThreeByte,
        /// <summary>A 16-bit frame with the vendor bit set.</summary>
        Osram,
        RS232,
        /// <summary>The answer byte (b0) the adapter received for a frame it sent.</summary>
        Reply,
        /// <summary>No answer came for a frame the adapter sent.</summary>
        ReplyTimeOut,
        /// <summary>The answer for a frame the adapter sent was no valid frame.</summary>
        ReplyError,
        /// <summary>A frame with a bit or timing error (bitSize bits were received).</summary>
        Error,
        /// <summary>A frame of bitSize bits that is none of the known sizes.</summary>
        Unknown,
        Flags,
        SpyOn,
        SpyOnlySignal,
        SpyOff,
        LineVoltageOn,
        LineVoltageOff,
        /// <summary>Device data: minor b0 + b1, major b2 + bitSize, hardware and product id in time.</summary>
        Version,
        /// <summary>Device data: serial number bytes in time, bitSize, b2, b1, b0 (highest first).</summary>
        Serial,
        /// <summary>Device data: GTIN, low 16 bits of time above bitSize, b2, b1, b0.</summary>
        Gtin,
        /// <summary>Device data: feature bits, time the upper 32 bits, bitSize, b2, b1, b0 the lower.</summary>
        Feature
    }

    /// <summary>
    /// One event between adapter and library: a bus frame with its capture time (in capture clock
    /// units) and the time since the event before, or an adapter report packed into the same fields.
    /// </summary>
    public class DaliEvent
    {
        public TypeDaliEventType type;
        public uint time;
        public uint delta;
        public byte bitSize;
        public byte b0;
        public byte b1;
        public byte b2;
        /// <summary>The frame ended with a valid stop condition.</summary>
        public bool FlagStopBit;

        public DaliEvent()
        {
        }

        public DaliEvent(TypeDaliEventType type)
        {
            this.type = type;
        }

        /// <summary>
        /// The type, the frame bytes in bus order (first byte first) as hex, time and delta; for
        /// example "TwoByte FF 20 (time 100, delta 5)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(type);

            switch (type)
            {
                case TypeDaliEventType.OneByte:
                case TypeDaliEventType.Reply:
                case TypeDaliEventType.ReplyError:
                case TypeDaliEventType.RS232:
                    sb.AppendFormat(" {0:X2}", b0);
                    break;

                case TypeDaliEventType.TwoByte:
                case TypeDaliEventType.Osram:
                    sb.AppendFormat(" {0:X2} {1:X2}", b1, b0);
                    break;

                case TypeDaliEventType.ThreeByte:
                    sb.AppendFormat(" {0:X2} {1:X2} {2:X2}", b2, b1, b0);
                    break;

                case TypeDaliEventType.Error:
                case TypeDaliEventType.Unknown:
                    sb.AppendFormat(" {0} bit {1:X2} {2:X2} {3:X2}", bitSize, b2, b1, b0);
                    break;

                case TypeDaliEventType.Version:
                case TypeDaliEventType.Serial:
                case TypeDaliEventType.Gtin:
                case TypeDaliEventType.Feature:
                    // Device data uses every field as payload.
                    sb.AppendFormat(" {0:X8} {1:X2} {2:X2} {3:X2} {4:X2}", time, bitSize, b2, b1, b0);
                    return sb.ToString();

                default:
                    break;
            }

            sb.AppendFormat(" (time {0}, delta {1})", time, delta);
            return sb.ToString();
        }
    }
}
