using Common;

namespace DaliCommunication
{
    /// <summary>
    /// The unit's access to the adapter's disk (its configuration memory). The disk is read on
    /// demand; no disk command is written yet, so going online has nothing to read.
    /// </summary>
    public class DiskManager : Element
    {
        public DaliUnit_Base daliUnit;

        public DiskManager(DaliUnit_Base daliUnit)
        {
            xmlName = "DiskManager";
            name = "DiskManager";
            this.daliUnit = daliUnit;
        }

        public void GoOnline()
        {
        }
    }
}
