using System;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// What an item stands for on the bus: a forward frame (Command), an event frame of an input
    /// device (Signal), an answer (Reply), a bad frame (Error), an adapter report (Info).
    /// </summary>
    public enum TypDaliItemGroup
    {
        Nothing,
        Command,
        Signal,
        Reply,
        Error,
        Info,
        Other
    }

    /// <summary>
    /// The kind of event an item was made from.
    /// </summary>
    public enum TypDaliItemTyp
    {
        Unknown,
        Backward8,
        Forward16,
        Forward24,
        Vendor,
        RS232,
        Reply,
        ReplyTimeOut,
        ReplyError,
        Error,
        Flags,
        Spy,
        LineVoltage,
        Version,
        Serial,
        Gtin,
        Feature
    }

    /// <summary>
    /// No: a single send. Yes: the repeat of the same frame. Type: the repeat of the same command
    /// with another address byte.
    /// </summary>
    public enum TypeTwice
    {
        No,
        Yes,
        Type
    }

    /// <summary>
    /// The command number as IEC 62386-102 numbers it: 0-255 the standard commands, 256-276 the
    /// special commands; 24-bit frames count 10000 plus that number. The negative values mark
    /// frames without a command number.
    /// </summary>
    public enum TypeCmdNr
    {
        Reserved = -3,
        ArcPower = -2,
        Unknown = -1,
        Cmd_272 = 272
    }

    /// <summary>
    /// One captured bus item made from a DaliEvent. Forward frames are decoded into a command
    /// number (DailAnalyse); an answer is paired to its command (CreateReplyDaliItem). An element,
    /// so that a unit's DaliItemContainer can hold the captured items.
    /// </summary>
    public class DaliItem : Element
    {
        public TypDaliItemTyp type;
        public TypDaliItemGroup group;

        public uint time;
        public uint delta;
        public DateTime absoluteTime;

        public byte bitSize;
        /// <summary>The last byte of the frame (command, level or answer).</summary>
        public byte lowByte;
        /// <summary>The byte before lowByte: the address byte of a 16-bit frame.</summary>
        public byte highByte;
        /// <summary>The first byte of a 24-bit frame.</summary>
        public byte thirdByte;
        public bool vendorBit;

        public TypeTwice twice = TypeTwice.No;
        public TypeCmdNr cmdNr = TypeCmdNr.Unknown;
        /// <summary>The device type enabled by command 272 before this command; 0xFF for none.</summary>
        public byte cmdDeviceType = 0xFF;

        public bool replyTimeout;
        /// <summary>For a reply: the command it answers.</summary>
        public DaliItem commandItem;
        /// <summary>For a command: the reply paired to it.</summary>
        public DaliItem replyItem;

        /// <summary>Standard commands (102) that are queries, as pairs from-to.</summary>
        private static readonly int[] queries16 = { 144, 168, 170, 170, 176, 197, 255, 255, 260, 260, 268, 269, 275, 275 };
        /// <summary>Standard commands (102) that shall be received twice within 100 ms.</summary>
        private static readonly int[] twice16 = { 32, 37, 42, 48, 64, 129, 258, 259 };
        /// <summary>The same for 24-bit frames, numbered without the 10000.</summary>
        private static readonly int[] queries24 = { 144, 162, 194, 197, 260, 260, 268, 269, 275, 275 };
        private static readonly int[] twice24 = { 12, 13, 32, 33, 39, 42, 128, 129, 258, 259 };

        /// <summary>
        /// Application extended commands 224-254 by device type (index), as IEC 62386-202 to 209
        /// define them: queries and the configuration commands that are sent twice.
        /// </summary>
        private static readonly int[][] extendedQueries =
        {
            null,
            new[] { 241, 253 },
            new[] { 241, 243, 250, 253 },
            new[] { 240, 251 },
            new[] { 238, 250 },
            new[] { 238, 242 },
            new[] { 237, 254 },
            new[] { 240, 247, 249, 250 },
            new[] { 247, 252 }
        };
        private static readonly int[][] extendedTwice =
        {
            null,
            new[] { 232, 239 },
            null,
            new[] { 224, 226 },
            new[] { 224, 225 },
            new[] { 224, 230 },
            new[] { 224, 228 },
            new[] { 224, 229 },
            new[] { 240, 246 }
        };

        public DaliItem(DaliEvent daliEvent)
        {
            name = Const.Name_DaliItem;
            xmlName = Const.XML_DaliItem;
            time = daliEvent.time;
            delta = daliEvent.delta;
            bitSize = daliEvent.bitSize;
            lowByte = daliEvent.b0;
            highByte = daliEvent.b1;
            thirdByte = daliEvent.b2;
            vendorBit = daliEvent.type == TypeDaliEventType.Osram;
            replyTimeout = daliEvent.type == TypeDaliEventType.ReplyTimeOut;

            switch (daliEvent.type)
            {
                case TypeDaliEventType.TwoByte:
                    SetKind(TypDaliItemTyp.Forward16, TypDaliItemGroup.Command);
                    break;
                case TypeDaliEventType.Osram:
                    SetKind(TypDaliItemTyp.Vendor, TypDaliItemGroup.Command);
                    break;
                case TypeDaliEventType.ThreeByte:
                    // An even first byte (selector bit clear) is an event message, not a command.
                    SetKind(TypDaliItemTyp.Forward24, (thirdByte & 0x01) != 0 ? TypDaliItemGroup.Command : TypDaliItemGroup.Signal);
                    break;
                case TypeDaliEventType.OneByte:
                    SetKind(TypDaliItemTyp.Backward8, TypDaliItemGroup.Reply);
                    break;
                case TypeDaliEventType.Reply:
                    SetKind(TypDaliItemTyp.Reply, TypDaliItemGroup.Reply);
                    break;
                case TypeDaliEventType.ReplyTimeOut:
                    SetKind(TypDaliItemTyp.ReplyTimeOut, TypDaliItemGroup.Reply);
                    break;
                case TypeDaliEventType.ReplyError:
                    SetKind(TypDaliItemTyp.ReplyError, TypDaliItemGroup.Reply);
                    break;
                case TypeDaliEventType.Error:
                    SetKind(TypDaliItemTyp.Error, TypDaliItemGroup.Error);
                    break;
                case TypeDaliEventType.Flags:
                    SetKind(TypDaliItemTyp.Flags, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.SpyOn:
                case TypeDaliEventType.SpyOnlySignal:
                case TypeDaliEventType.SpyOff:
                    SetKind(TypDaliItemTyp.Spy, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.LineVoltageOn:
                case TypeDaliEventType.LineVoltageOff:
                    SetKind(TypDaliItemTyp.LineVoltage, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.Version:
                    SetKind(TypDaliItemTyp.Version, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.Serial:
                    SetKind(TypDaliItemTyp.Serial, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.Gtin:
                    SetKind(TypDaliItemTyp.Gtin, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.Feature:
                    SetKind(TypDaliItemTyp.Feature, TypDaliItemGroup.Info);
                    break;
                case TypeDaliEventType.RS232:
                    SetKind(TypDaliItemTyp.RS232, TypDaliItemGroup.Other);
                    break;
                default:
                    SetKind(TypDaliItemTyp.Unknown, TypDaliItemGroup.Other);
                    break;
            }
        }

        private void SetKind(TypDaliItemTyp type, TypDaliItemGroup group)
        {
            this.type = type;
            this.group = group;
        }

        /// <summary>
        /// Makes the item for the answer to this command and pairs the two.
        /// </summary>
        public DaliItem CreateReplyDaliItem(DaliEvent daliEvent)
        {
            DaliItem reply = new DaliItem(daliEvent);
            reply.group = TypDaliItemGroup.Reply;
            reply.commandItem = this;
            replyItem = reply;
            return reply;
        }

        /// <summary>
        /// Sets cmdNr from the frame. A first byte with the selector bit set carries a standard
        /// command (short address 0AAAAAA1, group 100GGGG1, broadcast 1111 11x1); the odd bytes
        /// 0xA1-0xC9 are the special commands 256-276. With the selector bit clear the frame is a
        /// direct arc power level. Vendor frames get no number.
        /// </summary>
        public void DailAnalyse()
        {
            cmdNr = TypeCmdNr.Unknown;
            if (type == TypDaliItemTyp.Forward16)
            {
                cmdNr = (TypeCmdNr)CommandNumber(highByte, lowByte);
            }
            else if (type == TypDaliItemTyp.Forward24 && (thirdByte & 0x01) != 0)
            {
                int nr = CommandNumber(thirdByte, lowByte);
                cmdNr = nr >= 0 ? (TypeCmdNr)(10000 + nr) : (TypeCmdNr)nr;
            }
        }

        private static int CommandNumber(byte first, byte second)
        {
            bool selector = (first & 0x01) != 0;
            if (first <= 0x9F || first >= 0xFC)
            {
                return selector ? second : (int)TypeCmdNr.ArcPower;
            }
            if (selector && first <= 0xC9)
            {
                return 256 + (first - 0xA1) / 2;
            }
            return (int)TypeCmdNr.Reserved;
        }

        /// <summary>A command that the addressed device answers.</summary>
        public bool IsQuery
        {
            get { return Lookup(queries16, queries24, extendedQueries); }
        }

        /// <summary>A command that the standard sends twice.</summary>
        public bool IsTwice
        {
            get { return Lookup(twice16, twice24, extendedTwice); }
        }

        private bool Lookup(int[] ranges16, int[] ranges24, int[][] extended)
        {
            int nr = (int)cmdNr;
            if (nr >= 10000)
            {
                return InRanges(nr - 10000, ranges24);
            }
            if (nr >= 224 && nr <= 254)
            {
                return cmdDeviceType < extended.Length && InRanges(nr, extended[cmdDeviceType]);
            }
            return InRanges(nr, ranges16);
        }

        private static bool InRanges(int nr, int[] ranges)
        {
            if (ranges == null)
                return false;
            for (int i = 0; i + 1 < ranges.Length; i += 2)
            {
                if (nr >= ranges[i] && nr <= ranges[i + 1])
                    return true;
            }
            return false;
        }
    }
}
