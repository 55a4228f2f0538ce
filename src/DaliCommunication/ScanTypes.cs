namespace DaliCommunication
{
    /// <summary>
    /// The end of a scan: ok when every step succeeded, with the tag the scan was given.
    /// </summary>
    public delegate void ScanResultEventHandler(bool ok, object tag);

    /// <summary>
    /// The number of items a scan walks on this progress channel.
    /// </summary>
    public delegate int GetProgressChannelItemCountEventHandler(byte channel);

    /// <summary>
    /// What an element answers when a scan asks it for its next step.
    /// </summary>
    public enum TypeQueryDataItemResult
    {
        /// <summary>Nothing (more) to ask for this element.</summary>
        Ok,
        /// <summary>A sequence was sent; its result is still to come.</summary>
        Run,
        /// <summary>The device cannot be reached now; ask again.</summary>
        InUse,
        /// <summary>The element cannot be scanned: the scan ends with failure.</summary>
        NotPossible
    }
}
