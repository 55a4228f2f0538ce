/*
 * Pairs a USB vendor and product id with the adapter device type they identify; the Simulator
 * default on deviceType is always replaced, since the only constructor sets it.
 */
namespace DaliCommunication.Adapter
{
    public class AdapterUsbData
    {
        public int vendorId;
        public int productId;

        public AdapterDevice deviceType = AdapterDevice.Simulator;

        public AdapterUsbData(int parVendorId, int parProductId, AdapterDevice parDeviceType)
        {
            this.vendorId = parVendorId;
            this.productId = parProductId;

            this.deviceType = parDeviceType;
        }
    }
}
