// STAND-IN: this project is not the adapter's real USB driver. It stands in for the DALI adapter
// hardware and its USB driver so that the library can be built and tested without devices.
using System;
using System.Collections.Generic;
using System.Text;

namespace UsbAdapterDriver
{
    /// <summary>
    /// The kinds of adapter the stand-in can simulate; the number is the USB product id.
    /// </summary>
    public enum SimulatedAdapterType
    {
        Professional = 0x48,
        Magic = 0x49,
    }

    /// <summary>
    /// One simulated adapter: its device data, stored title, options, spy mode and port line
    /// voltages, answering the reports written to it from that state.
    /// Reports to the device (byte 0): 0x01 identify; 0x02 read title; 0x03 write title (UTF-8);
    /// 0x04 option (0x01 query id | 0x02 set id length data); 0x05 DALI event (port code b0 b1 b2
    /// bitSize time as 4 bytes little-endian); 0x06 sequence step (port id as 2 bytes bitSize b0 b1
    /// b2 flags, flag 1 = answer expected).
    /// Reports from the device: 0x80 DALI event (port code b0 b1 b2 bitSize time delta, each 4
    /// bytes little-endian; a reported bus frame carries this adapter's capture clock in 10 ms
    /// units and the time since the frame before), 0x81 end of identify, 0x82 title,
    /// 0x83 write result (1 = stored), 0x84 option answer (0x03 id length data | 0x04 id), 0x85 text
    /// message, 0x86 step result (port id status reply; status 0 sent, 1 no answer, 2 refused).
    /// Event codes: 0x01-0x03 one to three byte frames, 0x10 spy off, 0x11 spy signal only,
    /// 0x12 spy on, 0x20/0x21 line voltage off/on, 0x30 version, 0x31 serial, 0x32 GTIN,
    /// 0x33 feature.
    /// </summary>
    public class SimulatedAdapter
    {
        public const int VendorId = 0x1209;
        public const int TitleMaxBytes = 32;

        public readonly SimulatedAdapterType Type;
        public readonly string Serial;
        public readonly UsbDeviceInfo Info;
        public readonly int PortCount;
        public readonly ushort VersionMajor;
        public readonly ushort VersionMinor;
        public readonly ushort HardwareId;
        public readonly ushort ProductId;
        public readonly ulong Gtin;
        public readonly ulong Feature;

        public string Title { get; private set; }
        public byte SpyMode { get; private set; }
        private readonly Dictionary<byte, byte[]> options = new Dictionary<byte, byte[]>();
        private readonly bool[] lineVoltage;
        private readonly List<UsbDevice> handles = new List<UsbDevice>();
        private readonly object locker = new object();
        /// <summary>
        /// The capture clock. The bus carries one frame at a time: a frame starts no earlier than
        /// FrameUnits (frame and settling time) after the one before.
        /// </summary>
        private readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        private const uint FrameUnits = 3;
        private uint lastFrameTime;

        internal SimulatedAdapter(SimulatedAdapterType type, string serial, string title)
        {
            Type = type;
            Serial = serial;
            Title = title;
            Info = new UsbDeviceInfo { VendorId = VendorId, ProductId = (int)type, SerialNumber = serial, ProductString = "DALI " + type, Path = "stub-usb:" + serial };
            if (type == SimulatedAdapterType.Professional)
            {
                PortCount = 4; VersionMajor = 3; VersionMinor = 5; HardwareId = 1; ProductId = 2;
                Gtin = 4008321478948; Feature = 0x1F;
            }
            else
            {
                PortCount = 1; VersionMajor = 2; VersionMinor = 3; HardwareId = 3; ProductId = 1;
                Gtin = 4008321582768; Feature = 0x03;
            }
            lineVoltage = new bool[PortCount];
            for (int i = 0; i < PortCount; i++)
                lineVoltage[i] = true;
            options[2] = new byte[] { 127, 0, 0, 1 };
            options[13] = new byte[] { 0 };
        }

        /// <summary>
        /// The stored value of option 2 (IP address) or 13 (daylight saving, 0 = on, 1 = off).
        /// </summary>
        public byte[] GetOption(byte id)
        {
            lock (locker)
                return options.ContainsKey(id) ? (byte[])options[id].Clone() : null;
        }

        public int OpenHandleCount
        {
            get { lock (locker) return handles.Count; }
        }

        /// <summary>
        /// Switches the bus voltage of a port; open handles get the line voltage event.
        /// </summary>
        public void SetLineVoltage(int port, bool on)
        {
            lock (locker)
                lineVoltage[port] = on;
            Post(Event((byte)port, (byte)(on ? 0x21 : 0x20), 0, 0, 0, 0, 0));
        }

        /// <summary>
        /// The device prints a text message; every open handle receives it.
        /// </summary>
        public void SendTextMessage(string text)
        {
            Post(Concat(0x85, Encoding.UTF8.GetBytes(text)));
        }

        internal UsbDevice OpenHandle()
        {
            UsbDevice handle = new UsbDevice(this);
            lock (locker)
                handles.Add(handle);
            return handle;
        }

        internal void CloseHandle(UsbDevice handle)
        {
            lock (locker)
                handles.Remove(handle);
        }

        internal void Unplug()
        {
            UsbDevice[] open;
            lock (locker)
                open = handles.ToArray();
            foreach (UsbDevice handle in open)
                handle.Unplugged();
        }

        private void Post(byte[] report)
        {
            UsbDevice[] open;
            lock (locker)
                open = handles.ToArray();
            foreach (UsbDevice handle in open)
                handle.Deliver(report);
        }

        internal void Receive(UsbDevice from, byte[] report)
        {
            List<byte[]> answers = new List<byte[]>();
            lock (locker)
            {
                switch (report[0])
                {
                    case 0x01:
                        Identify(answers);
                        break;
                    case 0x02:
                        answers.Add(Concat(0x82, Encoding.UTF8.GetBytes(Title)));
                        break;
                    case 0x03:
                        answers.Add(new byte[] { 0x83, WriteTitle(report) });
                        break;
                    case 0x04:
                        answers.Add(Concat(0x84, Option(report)));
                        break;
                    case 0x05:
                        DaliEvent(report, answers);
                        break;
                    case 0x06:
                        answers.Add(SequenceStep(report));
                        break;
                }
            }
            foreach (byte[] answer in answers)
                from.Deliver(answer);
        }

        private void Identify(List<byte[]> answers)
        {
            uint ids = (uint)(HardwareId | (ProductId << 16));
            answers.Add(Event(0, 0x30, (byte)VersionMinor, (byte)(VersionMinor >> 8), (byte)VersionMajor, (byte)(VersionMajor >> 8), ids));
            ulong serial = ulong.Parse(Serial, System.Globalization.NumberStyles.HexNumber);
            answers.Add(Event(0, 0x31, (byte)serial, (byte)(serial >> 8), (byte)(serial >> 16), (byte)(serial >> 24), (uint)(serial >> 32)));
            answers.Add(Event(0, 0x32, (byte)Gtin, (byte)(Gtin >> 8), (byte)(Gtin >> 16), (byte)(Gtin >> 24), (uint)(Gtin >> 32)));
            answers.Add(Event(0, 0x33, (byte)Feature, (byte)(Feature >> 8), (byte)(Feature >> 16), (byte)(Feature >> 24), (uint)(Feature >> 32)));
            for (int port = 0; port < PortCount; port++)
                answers.Add(Event((byte)port, (byte)(lineVoltage[port] ? 0x21 : 0x20), 0, 0, 0, 0, 0));
            answers.Add(Event(0, (byte)(0x10 + SpyMode), 0, 0, 0, 0, 0));
            answers.Add(new byte[] { 0x81 });
        }

        private byte WriteTitle(byte[] report)
        {
            if (report.Length < 2 || report.Length - 1 > TitleMaxBytes)
                return 0;
            Title = Encoding.UTF8.GetString(report, 1, report.Length - 1);
            return 1;
        }

        private byte[] Option(byte[] report)
        {
            if (report.Length >= 3 && options.ContainsKey(report[2]))
            {
                byte id = report[2];
                if (report[1] == 0x02)
                {
                    int length = report.Length > 3 ? report[3] : -1;
                    bool fits = length == options[id].Length && report.Length == 4 + length
                        && (id != 13 || report[4] <= 1);
                    if (!fits)
                        return new byte[] { 0x04, id };
                    options[id] = new byte[length];
                    Array.Copy(report, 4, options[id], 0, length);
                }
                if (report[1] == 0x01 || report[1] == 0x02)
                    return Concat(0x03, Concat(id, Concat((byte)options[id].Length, options[id])));
            }
            return new byte[] { 0x04, report.Length >= 3 ? report[2] : (byte)0 };
        }

        private void DaliEvent(byte[] report, List<byte[]> answers)
        {
            if (report.Length < 11 || report[1] >= PortCount)
                return;
            byte code = report[2];
            if (code >= 0x10 && code <= 0x12)
            {
                SpyMode = (byte)(code - 0x10);
                answers.Add(Concat(0x80, Sub(report, 1)));
            }
            else if (code >= 0x01 && code <= 0x03 && SpyMode == 2 && lineVoltage[report[1]])
            {
                // With the spy on, the adapter reports the frames it puts on the bus.
                uint time = Math.Max((uint)(clock.ElapsedMilliseconds / 10), lastFrameTime + FrameUnits);
                answers.Add(Event(report[1], code, report[3], report[4], report[5], report[6], time, time - lastFrameTime));
                lastFrameTime = time;
            }
        }

        private byte[] SequenceStep(byte[] report)
        {
            if (report.Length < 9)
                return new byte[] { 0x86, 0, 0, 0, 2, 0 };
            byte status;
            if (report[1] >= PortCount || !lineVoltage[report[1]])
                status = 2;
            else
                // The simulated bus holds no DALI devices, so a query gets no answer.
                status = (byte)((report[8] & 1) != 0 ? 1 : 0);
            return new byte[] { 0x86, report[1], report[2], report[3], status, 0 };
        }

        private static byte[] Event(byte port, byte code, byte b0, byte b1, byte b2, byte bitSize, uint time, uint delta = 0)
        {
            return new byte[] { 0x80, port, code, b0, b1, b2, bitSize, (byte)time, (byte)(time >> 8), (byte)(time >> 16), (byte)(time >> 24),
                (byte)delta, (byte)(delta >> 8), (byte)(delta >> 16), (byte)(delta >> 24) };
        }

        private static byte[] Concat(byte first, byte[] rest)
        {
            byte[] result = new byte[rest.Length + 1];
            result[0] = first;
            Array.Copy(rest, 0, result, 1, rest.Length);
            return result;
        }

        private static byte[] Sub(byte[] data, int start)
        {
            byte[] result = new byte[data.Length - start];
            Array.Copy(data, start, result, 0, result.Length);
            return result;
        }
    }
}
