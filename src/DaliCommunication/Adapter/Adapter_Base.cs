using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication.Adapter
{
    /// <summary>
    /// The answer to an option sent with OptionSendBuffered: the option answer bytes (null on
    /// time-out) and the caller's tag.
    /// </summary>
    public delegate void OptionResultEventHandler(byte[] data, object tag, bool timeOut);

    /// <summary>
    /// The link between a unit and its device. The base is never online; subclasses talk to a
    /// device and hand what arrives to the unit. Options are byte strings: a query is 0x01 id, a
    /// set 0x02 id length data, an answer 0x03 id length data (0x04 id when refused).
    /// </summary>
    public class Adapter_Base : Element
    {
        public DaliUnit_Base daliUnit;
        public ValidBool isOnline;

        public Adapter_Base()
        {
            xmlName = "Adapter_Base";
            name = xmlName;
            isOnline = new ValidBool(new DataItemDiscriptor("isOnline"), this);
        }

        /// <summary>
        /// The attached adapters of the kinds in the mask. formHandle is the caller's window; the
        /// driver reports removal by an event, so it is not needed. parOnlyFree leaves out
        /// adapters that are open already.
        /// </summary>
        public static IEnumerable<Adapter_BaseScan> ScanDevices(AdapterDevice parDeviceToScan, IntPtr formHandle, bool parOnlyFree)
        {
            return Adapter_USB.ScanUsbDevices(parDeviceToScan, parOnlyFree);
        }

        /// <summary>
        /// An adapter for a scanned device; null for an adapter kind that is not known. With
        /// addHandler the adapter notices when its device is unplugged.
        /// </summary>
        public static Adapter_Base ConnectToDevice(Adapter_BaseScan scan, bool addHandler)
        {
            if (scan != null && scan.adapter == "Adapter_USB")
            {
                return new Adapter_USB(scan, addHandler);
            }
            return null;
        }

        public void SetDaliUnit(DaliUnit_Base daliUnit)
        {
            this.daliUnit = daliUnit;
        }

        public virtual bool Open()
        {
            return false;
        }

        public virtual void Close()
        {
        }

        /// <summary>
        /// Closes for good: the adapter does not open again.
        /// </summary>
        public virtual void AdapterTerminate()
        {
            Close();
        }

        /// <summary>
        /// Drops what waits to be sent.
        /// </summary>
        public virtual void ClearBuffer()
        {
        }

        /// <summary>
        /// Reads the title stored in the device into titel and, with parHandOnToUnit, into the
        /// unit's title. A device opened only for the read is closed again unless parKeepOpen.
        /// </summary>
        public virtual bool ReadDeviceTitel(bool parHandOnToUnit, Adapter_BaseScan scan, bool parKeepOpen)
        {
            return false;
        }

        /// <summary>
        /// Stores a title in the device; titel and the unit's title follow once the device took
        /// it. Without parWaitForAnswer the write is queued and true means queued.
        /// </summary>
        public virtual bool WriteDeviceTitel(string parTitel, bool parWaitForAnswer)
        {
            return false;
        }

        public virtual bool SendDaliEvent(byte port, DaliEvent daliEvent, object tag)
        {
            return false;
        }

        /// <summary>
        /// Queues a sequence for this port; its dlgResult gets the outcome. False when nothing
        /// can be sent.
        /// </summary>
        public virtual bool SendSequence(byte port, DaliSequence sequence)
        {
            return false;
        }

        /// <summary>
        /// Queues an option; dlgResult gets the answer. When nothing can be sent, dlgResult hears
        /// of a time-out at once and false is returned.
        /// </summary>
        public virtual bool OptionSendBuffered(byte[] option, OptionResultEventHandler dlgResult, object tag)
        {
            if (dlgResult != null)
            {
                dlgResult(null, tag, true);
            }
            return false;
        }

        /// <summary>
        /// A DaliEvent from the device goes to the unit's properties and to the port it came on.
        /// </summary>
        protected void HandOnDaliEvent(byte port, DaliEvent daliEvent)
        {
            DaliUnit_Base unit = daliUnit;
            if (unit == null)
                return;
            if (unit.daliUnitProperties != null)
                unit.daliUnitProperties.SetReceiveDaliEvent(daliEvent);
            DaliPort daliPort = unit.daliPortContainer == null ? null : unit.daliPortContainer.GetElement(port) as DaliPort;
            if (daliPort != null)
                daliPort.ReceiveDaliEvent(daliEvent);
        }

        protected void HandOnTitel(string text, bool parHandOnToUnit)
        {
            titel.ValidText = text;
            if (parHandOnToUnit && daliUnit != null)
                daliUnit.titel.ValidText = text;
        }

        public static byte[] HelperQueryParameterOption(byte id)
        {
            return new byte[] { 0x01, id };
        }

        public static byte[] HelperSetParameterOption(byte id, byte[] data)
        {
            byte[] option = new byte[data.Length + 3];
            option[0] = 0x02;
            option[1] = id;
            option[2] = (byte)data.Length;
            Array.Copy(data, 0, option, 3, data.Length);
            return option;
        }

        /// <summary>
        /// The value bytes of an option answer for this id; null for a time-out, a refusal or an
        /// answer to another option.
        /// </summary>
        public static byte[] HelperGetParameterOption(byte id, byte[] data)
        {
            if (data == null || data.Length < 3 || data[0] != 0x03 || data[1] != id || data.Length < 3 + data[2])
            {
                return null;
            }
            byte[] value = new byte[data[2]];
            Array.Copy(data, 3, value, 0, value.Length);
            return value;
        }
    }
}
