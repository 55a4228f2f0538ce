namespace DaliCommunication.Adapter.Lan
{
    /// <summary>
    /// What ClientTcp hands to its EventClientTcp handlers as sender: the kind of event and its
    /// bytes (received data, or the ASCII text of an error).
    /// </summary>
    public class ClientTcpEvent
    {
        public ClientTcp.EventType eventType;
        public object data;
    }
}
