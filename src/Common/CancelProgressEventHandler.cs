namespace Common
{
    /// <summary>
    /// Called when a process that reports through a Progress should stop; inAnyCase asks it to stop
    /// even if it would rather finish its current step.
    /// </summary>
    public delegate void CancelProgressEventHandler(bool inAnyCase);
}
