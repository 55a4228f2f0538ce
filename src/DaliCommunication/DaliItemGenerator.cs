/*
 * Turns decoded DALI bus events into DaliItem records one at a time, keeping a little state
 * between calls so each item can be read in the context of the frame before it. MakeDaliItem
 * attaches backward frames and reply events to the last query command. It marks a forward frame
 * that repeats the previous one as a second transmission, and carries a device type enabled by
 * Cmd_272 over to the following command. It also converts the bus tick count into a wall-clock
 * time. Events must be fed in bus order; Clear drops the pairing state, and the two time setters
 * decide how the clock anchor is taken.
 */
#region # using *.*

using System;

#endregion

namespace DaliCommunication
{
    public class DaliItemGenerator
    {
        /// <summary>
        /// Device type handed to the next command's analysis; 0xFF means none is enabled.
        /// </summary>
        private byte enableDeviceTyp = 0xFF;

        /// <summary>
        /// Largest nonzero event delta for which a one-byte or error frame still counts as the
        /// answer to the preceding query.
        /// </summary>
        private const byte locConReplyDelta = 26;
        /// <summary>
        /// Largest nonzero event delta for which a forward frame can count as a repeat of the
        /// previous one.
        /// </summary>
        private const byte locConTwiceDelta = 244;

        /// <summary>
        /// Last command, signal or non-timeout reply item; lastDaliItem_reply records that a reply
        /// event has already been attached to it.
        /// </summary>
        private DaliItem lastDaliItem = null;
        private bool lastDaliItem_reply;

        /// <summary>
        /// Drift factor on elapsed bus ticks: each 1000 ticks since the anchor gain about 3 more
        /// before conversion to milliseconds.
        /// </summary>
        private const double locConCorrection = 0.00316;

        /// <summary>
        /// Wall-clock time of bus tick zero and the tick of the item that set it; the default
        /// DateTime value means no anchor has been taken yet.
        /// </summary>
        private DateTime absoluteTimeStart;
        private uint timeStart;
        private bool useAbsoluteTimeStart;

        /// <summary>
        /// When set, anchors use userDateTime instead of DateTime.Now, and items that would
        /// otherwise take the current time are left unchanged.
        /// </summary>
        private bool flagUseUserDateTime = false;
        private DateTime userDateTime;

        #region # // ----- Konstruktoren und Destruktoren -----

        public DaliItemGenerator()
        {
            useAbsoluteTimeStart = true;
        }

        #endregion

        #region # // ----- Eigene Methoden (public) -----

        /// <summary>
        /// Resets only reply and repeat pairing; the enabled device type and the time anchor stay
        /// as they are.
        /// </summary>
        public void Clear()
        {
            lastDaliItem = null;
            lastDaliItem_reply = false;
        }

        // übergibt den aktuellen Timer
        public void SetAbsoluteTimeStart(DateTime parDateTime, bool flagUseDateTime)
        {
            // Passing the default DateTime lets the first stamped item set the anchor from the
            // clock.
            absoluteTimeStart = parDateTime;
            useAbsoluteTimeStart = flagUseDateTime;
        }

        // übergibt den aktuellen Timer der Systemzeit
        public void SetUserTimeStart(DateTime parDateTime, bool parFlagUseUserDateTime)
        {
            // Clearing the anchor makes the next stamped item re-anchor on userDateTime; passing
            // false also switches absolute stamping off.
            flagUseUserDateTime = parFlagUseUserDateTime;
            userDateTime = parDateTime;
            useAbsoluteTimeStart = parFlagUseUserDateTime;
            absoluteTimeStart = new DateTime();
        }

        /// <summary>
        /// Returns null for Nothing events and unattached reply timeouts, and a null result clears
        /// the pairing state. Flags, unlisted types and unattached Error events return early,
        /// skipping the device-type, timestamp and pairing updates below.
        /// </summary>
        public DaliItem MakeDaliItem(DaliEvent daliEvent)
        {
            DaliItem daliItem = null;

            switch (daliEvent.type)
            {
                case TypeDaliEventType.Nothing:
                    return null;

                case TypeDaliEventType.OneByte:
                    // A one-byte frame arriving soon after a query command is taken as its answer,
                    // not as a standalone item.
                    if (lastDaliItem != null &&
                        daliEvent.delta != 0 &&
                        daliEvent.delta <= locConReplyDelta &&
                        lastDaliItem.IsQuery &&
                        lastDaliItem.group == TypDaliItemGroup.Command)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                        break;
                    }

                    daliItem = new DaliItem(daliEvent);
                    break;

                case TypeDaliEventType.Reply:
                case TypeDaliEventType.ReplyTimeOut:
                case TypeDaliEventType.ReplyError:
                    // Only the first reply event after a command is attached to it; later ones
                    // stand alone.
                    if (lastDaliItem != null && !lastDaliItem_reply)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                        lastDaliItem_reply = true;
                        break;
                    }

                    // A timeout with nothing to attach to yields no item, which resets
                    // lastDaliItem further down.
                    if (daliEvent.type == TypeDaliEventType.ReplyTimeOut)
                    {
                        break;
                    }

                    daliItem = new DaliItem(daliEvent);
                    lastDaliItem_reply = false;
                    break;

                case TypeDaliEventType.TwoByte:
                case TypeDaliEventType.Osram:
                    daliItem = new DaliItem(daliEvent);
                    // Repeat test: the previous frame must be a command that needs sending twice,
                    // not itself a repeat, within locConTwiceDelta, with the same low byte and
                    // vendor bit.
                    if (lastDaliItem != null &&
                        daliEvent.delta != 0 &&
                        daliEvent.delta <= locConTwiceDelta &&
                        lastDaliItem.twice == TypeTwice.No &&
                        lastDaliItem.IsTwice &&
                        lastDaliItem.lowByte == daliItem.lowByte &&
                        lastDaliItem.vendorBit == daliItem.vendorBit)
                    {
                        // Same high byte means a true repeat; a different one is marked Type only
                        // if the earlier command number lies in 0..255.
                        if (lastDaliItem.highByte == daliItem.highByte)
                        {
                            daliItem.twice = TypeTwice.Yes;
                        }
                        else
                        {
                            if (((int)lastDaliItem.cmdNr) >= 0 && ((int)lastDaliItem.cmdNr) <= 255)
                            {
                                daliItem.twice = TypeTwice.Type;
                            }
                        }
                    }
                    break;

                case TypeDaliEventType.ThreeByte:
                    enableDeviceTyp = 0xFF;
                    daliItem = new DaliItem(daliEvent);
                    if (lastDaliItem != null &&
                        daliEvent.delta != 0 &&
                        daliEvent.delta <= locConTwiceDelta &&
                        lastDaliItem.twice == TypeTwice.No &&
                        lastDaliItem.IsTwice &&
                        lastDaliItem.lowByte == daliItem.lowByte &&
                        lastDaliItem.thirdByte == daliItem.thirdByte)
                    {
                        if (lastDaliItem.highByte == daliItem.highByte)
                        {
                            daliItem.twice = TypeTwice.Yes;
                        }
                        else
                        {
                            // Same scheme for 24-bit frames: the third byte replaces the vendor
                            // bit and the Type range is 10012..10197.
                            if (((int)lastDaliItem.cmdNr) >= 10012 && ((int)lastDaliItem.cmdNr) <= 10197)
                            {
                                daliItem.twice = TypeTwice.Type;
                            }
                        }
                    }
                    break;

                case TypeDaliEventType.RS232:
                    daliItem = new DaliItem(daliEvent);
                    break;

                case TypeDaliEventType.Error:
                    enableDeviceTyp = 0xFF;
                    if (lastDaliItem != null &&
                        daliEvent.delta != 0 &&
                        daliEvent.delta <= locConReplyDelta &&
                        lastDaliItem.IsQuery &&
                        lastDaliItem.group == TypDaliItemGroup.Command)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                        break;
                    }
                    // Returned directly, so this item is neither timestamped nor kept as
                    // lastDaliItem.
                    return new DaliItem(daliEvent);

                case TypeDaliEventType.Unknown:
                    enableDeviceTyp = 0xFF;
                    // A 24-bit frame with a stop bit is relabelled ThreeByte on the caller's event
                    // object before the item is built.
                    if (daliEvent.bitSize == 24 && daliEvent.FlagStopBit)
                    {
                        daliEvent.type = TypeDaliEventType.ThreeByte;
                        daliItem = new DaliItem(daliEvent);
                    }
                    daliItem = new DaliItem(daliEvent);
                    break;

                case TypeDaliEventType.Flags:
                    daliItem = new DaliItem(daliEvent);

                    // Flags items take the current time instead of a converted tick count and
                    // never become lastDaliItem.
                    if (!flagUseUserDateTime)
                        daliItem.absoluteTime = DateTime.Now; 

                    return daliItem;

                default:
                    return new DaliItem(daliEvent);
            }

            if (daliItem != null)
            {
                if (daliItem.group == TypDaliItemGroup.Command)
                {
                    // Once a send-twice command is followed by something other than its repeat,
                    // the device type it carried no longer applies.
                    if (lastDaliItem != null &&
                        lastDaliItem.IsTwice &&
                        daliItem.twice == TypeTwice.No)
                    {
                        enableDeviceTyp = 0xFF;
                    }
                    // Set before DailAnalyse runs; cmdNr is examined only after it.
                    daliItem.cmdDeviceType = enableDeviceTyp;
                    daliItem.DailAnalyse();
                    // Cmd_272 enables its low byte as the device type for the following command.
                    if (daliItem.cmdNr == TypeCmdNr.Cmd_272)
                    {
                        enableDeviceTyp = daliItem.lowByte;
                    }
                    else
                    {
                        // A command that needs repeating keeps the enable for its repeat; the
                        // repeat itself and any other command set it back to 0xFF.
                        if (lastDaliItem == null || !daliItem.IsTwice || daliItem.twice != TypeTwice.No)
                        {
                            enableDeviceTyp = 0xFF;
                        }
                    }
                }

                if (useAbsoluteTimeStart)
                {
                    // Version, serial and feature items take the current clock rather than
                    // converted bus time.
                    if (daliItem.type != TypDaliItemTyp.Version &&
                        daliItem.type != TypDaliItemTyp.Serial &&
                        daliItem.type != TypDaliItemTyp.Feature)
                    {
                        int ms = 0;
                        // On the first stamped item after a reset, the anchor is shifted back by
                        // this item's ticks (10 ms each) so that the item maps onto the current or
                        // user time.
                        if (absoluteTimeStart == new DateTime())
                        {
                            if (!flagUseUserDateTime)
                                absoluteTimeStart = DateTime.Now;
                            else
                                absoluteTimeStart = userDateTime;

                            timeStart = daliItem.time;
                            absoluteTimeStart = absoluteTimeStart.AddMilliseconds(-(daliItem.time * 10L));
                        }
                        if (daliItem.time > timeStart)
                        {
                            // Example: anchor tick 500, item tick 100500: ms = (int)(100000 ×
                            // 0.00316) = 316 ticks, so the item lands at anchor + 100816 × 10 ms,
                            // 3.16 s later than uncorrected.
                            ms = (int)((daliItem.time - timeStart) * locConCorrection);
                        }
                        daliItem.absoluteTime = absoluteTimeStart.AddMilliseconds((daliItem.time + ms) * 10);
                    }
                    else
                    {
                        if (!flagUseUserDateTime)
                            daliItem.absoluteTime = DateTime.Now;
                    }
                }
                else
                {
                    // With absolute stamping off, every item carries the default DateTime.
                    daliItem.absoluteTime = new DateTime();
                }
            }

            if (daliItem != null)
            {
                switch (daliItem.group)
                {
                    case TypDaliItemGroup.Command:
                    case TypDaliItemGroup.Signal:
                        lastDaliItem = daliItem;
                        lastDaliItem_reply = false;
                        break;

                    case TypDaliItemGroup.Reply:
                        // A timed-out reply is not kept, so the command stays as lastDaliItem.
                        if (!daliItem.replyTimeout)
                        {
                            lastDaliItem = daliItem;
                        }
                        break;

                    default:
                        break;
                }
            }
            else
            {
                lastDaliItem = null;
                lastDaliItem_reply = false;
            }

            return daliItem;
        }

        #endregion
    }
}
