// STAND-IN: this project is not the adapter's real USB driver. It stands in for the DALI adapter
// hardware and its USB driver so that the library can be built and tested without devices.
// The environment variable DALI_ADAPTER_STUB attaches simulated adapters; unset, none are attached.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UsbAdapterDriver
{
    /// <summary>
    /// What the driver tells about one attached USB device.
    /// </summary>
    public class UsbDeviceInfo
    {
        public int VendorId;
        public int ProductId;
        public string SerialNumber;
        public string ProductString;
        public string Path;
    }

    /// <summary>
    /// Lists the attached adapters. The simulated ones come from the environment variable
    /// DALI_ADAPTER_STUB: entries "type:serial[:title]" separated by ';', type "Professional" or
    /// "Magic", serial up to 16 hex digits (stored as 16 upper-case digits), e.g.
    /// "Professional:00000000000A0001;Magic:00000000000B0002:Hall". The variable is read again on
    /// every call; an adapter keeps its state while it stays listed and is unplugged when not.
    /// </summary>
    public static class UsbDeviceList
    {
        public const string EnvironmentVariable = "DALI_ADAPTER_STUB";

        private static readonly Dictionary<string, SimulatedAdapter> attached = new Dictionary<string, SimulatedAdapter>();
        private static readonly object locker = new object();

        public static List<UsbDeviceInfo> GetDevices()
        {
            List<UsbDeviceInfo> result = new List<UsbDeviceInfo>();
            lock (locker)
            {
                Sync();
                foreach (SimulatedAdapter adapter in attached.Values)
                {
                    result.Add(adapter.Info);
                }
            }
            return result;
        }

        /// <summary>
        /// The attached simulated adapter with this serial (any case), or null.
        /// </summary>
        public static SimulatedAdapter FindAdapter(string serial)
        {
            lock (locker)
            {
                Sync();
                SimulatedAdapter adapter;
                attached.TryGetValue(NormalizeSerial(serial) ?? "", out adapter);
                return adapter;
            }
        }

        internal static SimulatedAdapter FindByPath(string path)
        {
            lock (locker)
            {
                Sync();
                foreach (SimulatedAdapter adapter in attached.Values)
                {
                    if (adapter.Info.Path == path)
                        return adapter;
                }
                return null;
            }
        }

        private static void Sync()
        {
            Dictionary<string, SimulatedAdapter> listed = new Dictionary<string, SimulatedAdapter>();
            string setting = Environment.GetEnvironmentVariable(EnvironmentVariable) ?? "";
            foreach (string entry in setting.Split(';'))
            {
                string[] parts = entry.Trim().Split(':');
                if (parts.Length < 2)
                    continue;
                SimulatedAdapterType type;
                string serial = NormalizeSerial(parts[1]);
                if (!Enum.TryParse(parts[0].Trim(), true, out type) || !Enum.IsDefined(typeof(SimulatedAdapterType), type) || serial == null || listed.ContainsKey(serial))
                    continue;
                SimulatedAdapter adapter;
                if (!attached.TryGetValue(serial, out adapter) || adapter.Type != type)
                    adapter = new SimulatedAdapter(type, serial, parts.Length > 2 ? parts[2].Trim() : type.ToString());
                listed.Add(serial, adapter);
            }
            foreach (KeyValuePair<string, SimulatedAdapter> old in attached)
            {
                SimulatedAdapter adapter;
                if (!listed.TryGetValue(old.Key, out adapter) || adapter != old.Value)
                    old.Value.Unplug();
            }
            attached.Clear();
            foreach (KeyValuePair<string, SimulatedAdapter> item in listed)
                attached.Add(item.Key, item.Value);
        }

        private static string NormalizeSerial(string text)
        {
            ulong value;
            if (text == null || text.Trim().Length == 0 || text.Trim().Length > 16
                || !ulong.TryParse(text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                return null;
            return value.ToString("X16");
        }
    }
}
