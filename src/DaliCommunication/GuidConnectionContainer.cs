namespace DaliCommunication
{
    /// <summary>
    /// Shared through the reader's Tag while a units file is read; Reconnect runs once the whole
    /// file is read. No element of the units file links to another by guid, so there is nothing
    /// to reconnect.
    /// </summary>
    public class GuidConnectionContainer
    {
        public void Reconnect()
        {
        }
    }
}
