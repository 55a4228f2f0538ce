using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Holds the DeviceTitel elements of a unit and keeps their titles unique per device class.
    /// </summary>
    public class DeviceTitelContainer : Element
    {
        public DeviceTitelContainer()
        {
            xmlName = "DeviceTitelContainer";
            name = "DeviceTitelContainer";
            generateToStringMessageWithCountChange = true;
        }

        /// <summary>
        /// Refuses the title when another DeviceTitel here of the same class already holds it
        /// (DeviceTitel.DlgCheckTitelCompare), otherwise sets it.
        /// </summary>
        public bool ChangeTitel(DeviceTitel deviceTitel, string newTitel)
        {
            for (int i = 0; i < Count; i++)
            {
                Element other = GetElement(i);
                if (other != deviceTitel && deviceTitel.DlgCheckTitelCompare(other, deviceTitel, newTitel))
                {
                    return false;
                }
            }
            deviceTitel.titel.ValidText = newTitel;
            return true;
        }

        /// <summary>
        /// Every DeviceTitel read from XML is a new element of this container.
        /// </summary>
        public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            if (xmlName != "DeviceTitel")
            {
                return null;
            }
            DeviceTitel deviceTitel = new DeviceTitel();
            Add(deviceTitel);
            return deviceTitel;
        }
    }
}
