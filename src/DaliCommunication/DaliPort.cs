using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
    /// <summary>
    /// One DALI line of a unit: sends DaliEvents through the unit's adapter and keeps the line's
    /// bus voltage as the adapter reports it.
    /// </summary>
    public class DaliPort : Element
    {
        public byte port;
        public Adapter_Base adapter;
        public ValidBool daliVoltage;

        public DaliPort(byte port)
        {
            xmlName = "DaliPort";
            name = "Port " + DaliHelper.PortToString(port);
            this.port = port;
            daliVoltage = new ValidBool(new DataItemDiscriptor("daliVoltage"), this);
        }

        /// <summary>
        /// False without an adapter or when the adapter cannot send the event.
        /// </summary>
        public bool SendDaliEvent(DaliEvent daliEvent, object tag)
        {
            return adapter != null && adapter.SendDaliEvent(port, daliEvent, tag);
        }

        /// <summary>
        /// Hands the sequence to the adapter, which sends its steps on this line and tells the
        /// outcome to the sequence's dlgResult. False at once without an open adapter.
        /// </summary>
        public bool SendSequence(DaliSequence sequence)
        {
            return adapter != null && adapter.SendSequence(port, sequence);
        }

        /// <summary>
        /// An event the adapter received on this line. A bus frame (the kinds before SpyOn:
        /// frames, replies, time-outs, errors) becomes a DaliItem made by the unit's generator and
        /// is added to its daliItemContainer.
        /// </summary>
        public void ReceiveDaliEvent(DaliEvent daliEvent)
        {
            DaliUnit_Base unit = adapter == null ? null : adapter.daliUnit;
            if (daliEvent.type == TypeDaliEventType.LineVoltageOn)
                daliVoltage.ValidWert = true;
            else if (daliEvent.type == TypeDaliEventType.LineVoltageOff)
                daliVoltage.ValidWert = false;
            else if (daliEvent.type < TypeDaliEventType.SpyOn && unit != null && unit.daliItemContainer != null)
                unit.daliItemContainer.Add(unit.daliItemGenerator.MakeDaliItem(daliEvent));
        }

        /// <summary>
        /// Offline the bus voltage is unknown.
        /// </summary>
        public void GoOffline()
        {
            daliVoltage.Clear();
        }
    }
}
