/*
 * Keeps one DeviceDataProvider in a static field shared by all callers.
 */
using Common;

namespace DaliCommunication
{
    public class DeviceDataProviderCenter
    {
        public static DeviceDataProvider deviceDataProvider = new DeviceDataProvider();
    }
}
