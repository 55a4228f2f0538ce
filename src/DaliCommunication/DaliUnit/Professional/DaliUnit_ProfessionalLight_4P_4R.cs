/*
 * Defines a unit with four DALI ports and four relays; the constructor names it and calls
 * BaseInit, which runs the base setup and then builds the ports.
 */
using Common;

namespace DaliCommunication.DaliUnit.Professional
{
    /// <summary>
    /// The Professional unit: four DALI ports and four relays.
    /// </summary>
    public class DaliUnit_ProfessionalLight_4P_4R : DaliUnit_BaseExtended
    {
        public override byte PortSize { get { return 4; } }
        public override byte RelaySize { get { return 4; } }

        public DaliUnit_ProfessionalLight_4P_4R()
        {
            xmlName = "DaliUnitProfessional_4P_4R";
            name = "Professional";
            BaseInit();
        }

        public override void BaseInit()
        {
            base.BaseInit();
            // PortSize 4 gives ports 0 to 3, named "Port A" to "Port D".
            daliPortContainer = new DaliPortContainer(PortSize);
            Add(daliPortContainer, TypeMessageFilter.Nothing);
        }
    }
}
