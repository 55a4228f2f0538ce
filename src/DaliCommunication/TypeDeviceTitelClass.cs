namespace DaliCommunication
{
    /// <summary>
    /// The kind of device a DeviceTitel names. XML stores the number, so the numbers stay fixed.
    /// </summary>
    public enum TypeDeviceTitelClass : byte
    {
        ControlGear = 0,
        InputCoupler = 1,
        InputSubCoupler = 2,
        InputChannel = 3,
        InputRemote = 4,
        OutputRemote = 5,
        TouchPannel = 6,
        DaliUnit = 7,
        DaliUnitRemote = 8,
        MediaDevice = 9,
        Scene = 10,
    }
}
