using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
    /// <summary>
    /// The DaliPorts of a unit, numbered from 0.
    /// </summary>
    public class DaliPortContainer : Element
    {
        public DaliPortContainer(byte portSize)
        {
            xmlName = "DaliPortContainer";
            name = "Ports";
            for (byte i = 0; i < portSize; i++)
            {
                Add(new DaliPort(i));
            }
        }

        public void SetAdapter(Adapter_Base adapter)
        {
            for (int i = 0; i < Count; i++)
            {
                ((DaliPort)GetElement(i)).adapter = adapter;
            }
        }

        /// <summary>
        /// The ports keep no pending traffic, so going online has nothing to reset; the line
        /// voltages arrive with the adapter's device data.
        /// </summary>
        public void GoOnline()
        {
        }

        public void GoOffline()
        {
            for (int i = 0; i < Count; i++)
            {
                ((DaliPort)GetElement(i)).GoOffline();
            }
        }
    }
}
