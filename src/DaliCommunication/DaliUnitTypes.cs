using System;

namespace DaliCommunication
{
    /// <summary>
    /// The rights a unit's feature value grants, one bit each; the 64-bit feature casts to it.
    /// </summary>
    [Flags]
    public enum AccessRight : ulong
    {
        None = 0,
    }

    /// <summary>
    /// How a user process ended.
    /// </summary>
    public enum TypeResult
    {
        Ok,
        Error,
    }

    public delegate void DaliUnitAddEventHandler(DaliUnit_Base daliUnit);

    /// <summary>
    /// The end of DaliUnit_Base.Open: true once the open-time parameter read has finished, false on
    /// its time-out.
    /// </summary>
    public delegate void DaliUnitOpenResultEventHandler(DaliUnit_Base daliUnit, bool result);

    public delegate void TextMessageReceiveEventHandler(string text);

    public delegate void UserProcessResultEventHandler(TypeResult result, object tag);
}
