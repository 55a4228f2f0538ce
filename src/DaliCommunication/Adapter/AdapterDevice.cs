using System;

namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Kinds of adapter, as flags: a scan mask may name several.
    /// </summary>
    [Flags]
    public enum AdapterDevice
    {
        Simulator = 0x01,
        Magic = 0x02,
        Professional = 0x04,
    }
}
