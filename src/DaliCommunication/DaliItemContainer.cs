using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Holds the DaliItems a unit captured from the bus.
    /// </summary>
    public class DaliItemContainer : Element
    {
        public DaliItemContainer()
        {
            xmlName = "DaliItemContainer";
            name = "DaliItems";
        }
    }
}
