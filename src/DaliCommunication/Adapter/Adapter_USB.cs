using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Common;
using UsbAdapterDriver;

namespace DaliCommunication.Adapter
{
    /// <summary>
    /// An adapter on USB. It writes reports to the device through the driver and reads its
    /// answers on a reader thread; options, queued title writes and DALI sequences go out one at
    /// a time on a sender thread. Reports to the device (byte 0): 0x01 identify, 0x02 read title,
    /// 0x03 write title, 0x04 option, 0x05 DALI event (port code b0 b1 b2 bitSize time), 0x06
    /// sequence step (port id(2) bitSize b0 b1 b2 flags: 1 answer expected, 2 vendor frame); from
    /// the device: 0x80 DALI event (port code b0 b1 b2 bitSize time delta; a bus frame carries the
    /// adapter's capture clock and the time since the frame before), 0x81 end of identify, 0x82
    /// title, 0x83 write result, 0x84 option answer, 0x85 text message, 0x86 step result (port
    /// id(2) status reply; status 0 sent, 1 no answer, 2 refused).
    /// </summary>
    public class Adapter_USB : Adapter_Base
    {
        /// <summary>
        /// The USB ids of the adapters; the product id is also the unit type number.
        /// </summary>
        public static readonly AdapterUsbData[] usbDataTable =
        {
            new AdapterUsbData(0x1209, 0x48, AdapterDevice.Professional),
            new AdapterUsbData(0x1209, 0x49, AdapterDevice.Magic),
        };

        /// <summary>
        /// The device's code for each kind of DaliEvent it knows.
        /// </summary>
        private static readonly Dictionary<TypeDaliEventType, byte> eventCodes = new Dictionary<TypeDaliEventType, byte>
        {
            { TypeDaliEventType.OneByte, 0x01 }, { TypeDaliEventType.TwoByte, 0x02 }, { TypeDaliEventType.ThreeByte, 0x03 },
            { TypeDaliEventType.SpyOff, 0x10 }, { TypeDaliEventType.SpyOnlySignal, 0x11 }, { TypeDaliEventType.SpyOn, 0x12 },
            { TypeDaliEventType.LineVoltageOff, 0x20 }, { TypeDaliEventType.LineVoltageOn, 0x21 },
            { TypeDaliEventType.Version, 0x30 }, { TypeDaliEventType.Serial, 0x31 }, { TypeDaliEventType.Gtin, 0x32 },
            { TypeDaliEventType.Feature, 0x33 },
        };

        private const int AnswerTimeOut = 1000;
        private static readonly HashSet<string> openSerials = new HashSet<string>();

        private string path;
        private readonly string serial;
        private readonly bool addHandler;
        private bool terminated;
        private UsbDevice device;
        private ThreadEx reader;
        private ThreadEx sender;
        private readonly object deviceLock = new object();
        private readonly object requestLock = new object();
        private readonly object answerLock = new object();
        private readonly object queueLock = new object();
        private byte expectedAnswer;
        private byte[] answer;
        private readonly Queue<Action> queue = new Queue<Action>();
        private readonly List<KeyValuePair<byte, DaliSequence>> sequences = new List<KeyValuePair<byte, DaliSequence>>();
        private ushort stepId;

        public Adapter_USB(Adapter_BaseScan scan, bool addHandler)
        {
            xmlName = "Adapter_USB";
            name = "USB-HID";
            path = scan.connectData as string;
            serial = scan.serial;
            this.addHandler = addHandler;
        }

        public static IEnumerable<Adapter_BaseScan> ScanUsbDevices(AdapterDevice parDeviceToScan, bool parOnlyFree)
        {
            foreach (UsbDeviceInfo info in UsbDeviceList.GetDevices())
            {
                foreach (AdapterUsbData usbData in usbDataTable)
                {
                    if (usbData.vendorId == info.VendorId && usbData.productId == info.ProductId
                        && (parDeviceToScan & usbData.deviceType) != 0 && !(parOnlyFree && IsOpenSerial(info.SerialNumber)))
                    {
                        Adapter_BaseScan scan = new Adapter_BaseScan();
                        scan.name = info.ProductString;
                        scan.adapter = "Adapter_USB";
                        scan.connectionType = "USB-HID";
                        scan.serial = info.SerialNumber;
                        scan.unitType = (DaliUnit_Base.Unit_Type)info.ProductId;
                        scan.connectData = info.Path;
                        yield return scan;
                    }
                }
            }
        }

        private static bool IsOpenSerial(string serial)
        {
            lock (openSerials)
                return openSerials.Contains(serial);
        }

        private bool Online
        {
            get { return isOnline.Valid && isOnline.Wert; }
        }

        /// <summary>
        /// Opens the device and reads its device data (version, serial, GTIN, feature, line
        /// voltages, spy mode), which go to the unit; then the unit goes online on the sender
        /// thread and hears InternOpenParameterReadFinished once the options it asked for are
        /// answered.
        /// </summary>
        public override bool Open()
        {
            if (Online)
                return true;
            if (terminated || !OpenDevice())
                return false;
            if (Request(new byte[] { 0x01 }, 0x81) == null)
            {
                CloseDevice();
                return false;
            }
            isOnline.ValidWert = true;
            ThreadEx.StartThread(ref sender, SenderStep);
            Enqueue(OpenParameterRead);
            return true;
        }

        private void OpenParameterRead()
        {
            DaliUnit_Base unit = daliUnit;
            if (unit == null)
                return;
            unit.GoOnline();
            Enqueue(unit.InternOpenParameterReadFinished);
        }

        /// <summary>
        /// Sends nothing more: what waits in the queue is dropped, the device is closed and an
        /// online unit goes offline.
        /// </summary>
        public override void Close()
        {
            bool wasOnline = Online;
            ThreadEx.StopThread(ref sender, queueLock, Timeout.Infinite);
            ClearBuffer();
            CloseDevice();
            if (wasOnline)
            {
                isOnline.ValidWert = false;
                if (daliUnit != null)
                    daliUnit.GoOffline();
            }
        }

        public override void AdapterTerminate()
        {
            terminated = true;
            Close();
        }

        /// <summary>
        /// Waiting sequences are dropped too; each tells its dlgResult NotSent.
        /// </summary>
        public override void ClearBuffer()
        {
            List<KeyValuePair<byte, DaliSequence>> dropped;
            lock (queueLock)
            {
                queue.Clear();
                dropped = new List<KeyValuePair<byte, DaliSequence>>(sequences);
                sequences.Clear();
            }
            foreach (KeyValuePair<byte, DaliSequence> item in dropped)
            {
                if (item.Value.dlgResult != null)
                    item.Value.dlgResult(item.Key, TypeSequenceResult.NotSent, item.Value);
            }
        }

        public override bool ReadDeviceTitel(bool parHandOnToUnit, Adapter_BaseScan scan, bool parKeepOpen)
        {
            if (scan != null && scan.connectData is string)
                path = (string)scan.connectData;
            bool openedHere = device == null;
            if (terminated || !OpenDevice())
                return false;
            byte[] titelAnswer = Request(new byte[] { 0x02 }, 0x82);
            if (titelAnswer != null)
                HandOnTitel(Encoding.UTF8.GetString(titelAnswer, 1, titelAnswer.Length - 1), parHandOnToUnit);
            if (openedHere && !parKeepOpen && !Online)
                CloseDevice();
            return titelAnswer != null;
        }

        public override bool WriteDeviceTitel(string parTitel, bool parWaitForAnswer)
        {
            if (!Online || parTitel == null)
                return false;
            if (parWaitForAnswer)
                return WriteTitel(parTitel);
            Enqueue(() => WriteTitel(parTitel));
            return true;
        }

        private bool WriteTitel(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            byte[] report = new byte[bytes.Length + 1];
            report[0] = 0x03;
            Array.Copy(bytes, 0, report, 1, bytes.Length);
            byte[] result = Request(report, 0x83);
            bool done = result != null && result.Length > 1 && result[1] == 1;
            if (done)
                HandOnTitel(text, true);
            return done;
        }

        /// <summary>
        /// False when offline or for an event kind the device does not know.
        /// </summary>
        public override bool SendDaliEvent(byte port, DaliEvent daliEvent, object tag)
        {
            byte code;
            UsbDevice usbDevice = device;
            if (!Online || usbDevice == null || daliEvent == null || !eventCodes.TryGetValue(daliEvent.type, out code))
                return false;
            uint time = daliEvent.time;
            return usbDevice.Write(new byte[] { 0x05, port, code, daliEvent.b0, daliEvent.b1, daliEvent.b2, daliEvent.bitSize,
                (byte)time, (byte)(time >> 8), (byte)(time >> 16), (byte)(time >> 24) });
        }

        public override bool OptionSendBuffered(byte[] option, OptionResultEventHandler dlgResult, object tag)
        {
            if (!Online || option == null)
                return base.OptionSendBuffered(option, dlgResult, tag);
            Enqueue(() =>
            {
                byte[] report = new byte[option.Length + 1];
                report[0] = 0x04;
                Array.Copy(option, 0, report, 1, option.Length);
                byte[] result = Request(report, 0x84);
                byte[] data = null;
                if (result != null)
                {
                    data = new byte[result.Length - 1];
                    Array.Copy(result, 1, data, 0, data.Length);
                }
                if (dlgResult != null)
                    dlgResult(data, tag, result == null);
            });
            return true;
        }

        /// <summary>
        /// Queues the sequence; false when offline.
        /// </summary>
        public override bool SendSequence(byte port, DaliSequence sequence)
        {
            if (!Online || sequence == null)
                return false;
            lock (queueLock)
                sequences.Add(new KeyValuePair<byte, DaliSequence>(port, sequence));
            Enqueue(SendNextSequence);
            return true;
        }

        /// <summary>
        /// Sends the most urgent waiting sequence (of equal ones the earliest) step by step,
        /// stopping at a step the device refuses or does not report, and tells its dlgResult.
        /// </summary>
        private void SendNextSequence()
        {
            KeyValuePair<byte, DaliSequence> next;
            lock (queueLock)
            {
                if (sequences.Count == 0)
                    return;
                int best = 0;
                for (int i = 1; i < sequences.Count; i++)
                {
                    if (sequences[i].Value.priority < sequences[best].Value.priority)
                        best = i;
                }
                next = sequences[best];
                sequences.RemoveAt(best);
            }
            TypeSequenceResult result = TypeSequenceResult.Ok;
            foreach (DaliSequenceStep step in next.Value.steps)
            {
                result = SendStep(next.Key, step);
                if (result != TypeSequenceResult.Ok)
                    break;
            }
            if (next.Value.dlgResult != null)
                next.Value.dlgResult(next.Key, result, next.Value);
        }

        /// <summary>
        /// A query's answer goes into the step's reply (ReplyTimeOut when none came).
        /// </summary>
        private TypeSequenceResult SendStep(byte port, DaliSequenceStep step)
        {
            DaliEvent frame = step.daliEvent;
            ushort id = ++stepId;
            byte flags = (byte)((step.answerExpected ? 1 : 0) | (frame.type == TypeDaliEventType.Osram ? 2 : 0));
            byte[] result = Request(new byte[] { 0x06, port, (byte)id, (byte)(id >> 8), frame.bitSize, frame.b0, frame.b1, frame.b2, flags }, 0x86);
            if (result == null || result.Length < 6 || result[1] != port || result[2] != (byte)id || result[3] != (byte)(id >> 8))
                return TypeSequenceResult.TimeOut;
            if (result[4] == 2)
                return TypeSequenceResult.Refused;
            if (result[4] == 1)
            {
                step.reply = new DaliEvent(TypeDaliEventType.ReplyTimeOut);
            }
            else if (step.answerExpected)
            {
                step.reply = new DaliEvent(TypeDaliEventType.Reply);
                step.reply.b0 = result[5];
            }
            return TypeSequenceResult.Ok;
        }

        private void Enqueue(Action action)
        {
            lock (queueLock)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queueLock);
            }
        }

        private void SenderStep(object threadEx)
        {
            Action action = null;
            lock (queueLock)
            {
                if (queue.Count == 0 && !((ThreadEx)threadEx).Terminate)
                    Monitor.Wait(queueLock, 500);
                if (queue.Count > 0 && !((ThreadEx)threadEx).Terminate)
                    action = queue.Dequeue();
            }
            if (action != null)
                action();
        }

        private bool OpenDevice()
        {
            lock (deviceLock)
            {
                if (device != null)
                    return true;
                device = path == null ? null : UsbDevice.Open(path);
                if (device == null)
                    return false;
                if (addHandler)
                    device.Removed += DeviceRemoved;
                lock (openSerials)
                    openSerials.Add(serial);
                ThreadEx.StartThread(ref reader, ReaderStep);
                return true;
            }
        }

        private void CloseDevice()
        {
            UsbDevice closing;
            ThreadEx closingReader;
            lock (deviceLock)
            {
                closing = device;
                device = null;
                closingReader = reader;
                reader = null;
            }
            if (closing == null)
                return;
            closing.Removed -= DeviceRemoved;
            closing.Close();
            lock (openSerials)
                openSerials.Remove(serial);
            lock (answerLock)
                Monitor.PulseAll(answerLock);
            ThreadEx.StopThread(ref closingReader, answerLock, Timeout.Infinite);
        }

        private void DeviceRemoved(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes a report and waits for the device's answer with this first byte; null when the
        /// device is closed or does not answer in time.
        /// </summary>
        private byte[] Request(byte[] report, byte answerCode)
        {
            lock (requestLock)
            {
                UsbDevice usbDevice = device;
                lock (answerLock)
                {
                    expectedAnswer = answerCode;
                    answer = null;
                }
                if (usbDevice == null || !usbDevice.Write(report))
                    return null;
                DateTime end = DateTime.Now.AddMilliseconds(AnswerTimeOut);
                lock (answerLock)
                {
                    int left;
                    while (answer == null && device == usbDevice && (left = (int)(end - DateTime.Now).TotalMilliseconds) > 0)
                        Monitor.Wait(answerLock, left);
                    expectedAnswer = 0;
                    return answer;
                }
            }
        }

        private void ReaderStep(object threadEx)
        {
            UsbDevice usbDevice = device;
            byte[] report = usbDevice == null ? null : usbDevice.Read(100);
            if (report == null)
            {
                if (usbDevice == null || !usbDevice.IsOpen)
                    ((ThreadEx)threadEx).Terminate = true;
                return;
            }
            switch (report[0])
            {
                case 0x80:
                    DaliEvent daliEvent = ToDaliEvent(report);
                    if (daliEvent != null)
                        HandOnDaliEvent(report[1], daliEvent);
                    break;
                case 0x85:
                    if (daliUnit != null)
                        daliUnit.ReceiveTextMessage(Encoding.UTF8.GetString(report, 1, report.Length - 1));
                    break;
                default:
                    lock (answerLock)
                    {
                        if (report[0] == expectedAnswer)
                        {
                            answer = report;
                            Monitor.PulseAll(answerLock);
                        }
                    }
                    break;
            }
        }

        private static DaliEvent ToDaliEvent(byte[] report)
        {
            if (report.Length < 11)
                return null;
            foreach (KeyValuePair<TypeDaliEventType, byte> code in eventCodes)
            {
                if (code.Value == report[2])
                {
                    DaliEvent daliEvent = new DaliEvent(code.Key);
                    daliEvent.b0 = report[3];
                    daliEvent.b1 = report[4];
                    daliEvent.b2 = report[5];
                    daliEvent.bitSize = report[6];
                    daliEvent.time = Binary.GetUInt32(report, 7);
                    daliEvent.delta = Binary.GetUInt32(report, 11);
                    return daliEvent;
                }
            }
            return null;
        }
    }
}
