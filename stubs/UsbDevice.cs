// STAND-IN: this project is not the adapter's real USB driver. It stands in for the DALI adapter
// hardware and its USB driver so that the library can be built and tested without devices.
using System;
using System.Collections.Concurrent;

namespace UsbAdapterDriver
{
    /// <summary>
    /// An open handle to one attached adapter: reports written go to the device, its answers are
    /// read back in order. Removed fires once when the device is unplugged while open.
    /// </summary>
    public class UsbDevice
    {
        private readonly SimulatedAdapter adapter;
        private readonly BlockingCollection<byte[]> input = new BlockingCollection<byte[]>();

        public event EventHandler Removed;

        internal UsbDevice(SimulatedAdapter adapter)
        {
            this.adapter = adapter;
        }

        /// <summary>
        /// Opens the device at this path; null when no such device is attached.
        /// </summary>
        public static UsbDevice Open(string path)
        {
            SimulatedAdapter adapter = UsbDeviceList.FindByPath(path);
            return adapter == null ? null : adapter.OpenHandle();
        }

        public bool IsOpen
        {
            get { return !input.IsAddingCompleted; }
        }

        /// <summary>
        /// Hands one report to the device; false when the handle is closed or the device is gone.
        /// </summary>
        public bool Write(byte[] report)
        {
            if (!IsOpen || report == null || report.Length == 0)
                return false;
            adapter.Receive(this, report);
            return true;
        }

        /// <summary>
        /// The next report from the device, or null after the time-out or when closed.
        /// </summary>
        public byte[] Read(int timeoutMs)
        {
            byte[] report;
            try
            {
                if (input.TryTake(out report, timeoutMs))
                    return report;
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            return null;
        }

        public void Close()
        {
            if (IsOpen)
            {
                input.CompleteAdding();
                adapter.CloseHandle(this);
            }
        }

        internal void Deliver(byte[] report)
        {
            try
            {
                input.Add(report);
            }
            catch (InvalidOperationException)
            {
            }
        }

        internal void Unplugged()
        {
            Close();
            EventHandler handler = Removed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
