/*
 * Declares the change message handler and the filter that may drop a message before it is queued.
 * Also declares the message kinds and the filter modes a listener is registered with. Element.Add
 * forwards a child's messages only when the mode is not Nothing.
 */
namespace Common
{
    public delegate void ChangeMessageEventHandler(ChangeMessage message);

    /// <summary>
    /// Answers false to drop a message before it is queued.
    /// </summary>
    public delegate bool ChangeMessageFilterEventHandler(ChangeMessage message);

    public enum TypeMessage
    {
        ChangeValue,
        AddElement,
        RemoveElement,
        ClearContainer,
        ChangeOrder,
        ChangeOrderUp,
        ChangeOrderDown,
    }

    public enum TypeMessageFilter
    {
        Nothing,
        All,
        ChangeMessageFilterPositiv,
        ChangeMessageFilterNegativ,
        OnlyChangeMessageFilterPositiv,
        OnlyChangeMessageFilterNegativ,
        OnlyAddRemove,
        OnlyChangeElement,
    }
}
