namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Which way a logged packet went: Send is from the library to the adapter.
    /// </summary>
    public enum CommunicationDirection
    {
        Nothing,
        Send,
        Receive
    }

    /// <summary>
    /// The command in byte 0 of a disk packet.
    /// </summary>
    public enum TypeDiskCommand : byte
    {
        Query = 0,
        Data = 1,
        QuerySize = 2,
        Size = 3,
        Error = 0xFF
    }

    /// <summary>
    /// The command in byte 0 of a configuration packet.
    /// </summary>
    public enum TypeConfigurationCommand : byte
    {
        Query = 0,
        Data = 1,
        QuerySize = 2,
        Size = 3,
        Stop = 4,
        ReadAndStart = 5,
        PersistentVariable = 6,
        Error = 0xFF
    }
}
