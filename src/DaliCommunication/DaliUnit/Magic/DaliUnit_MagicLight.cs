/*
 * Defines a unit with one DALI port; the constructor names it and calls BaseInit, which runs the
 * base setup before building the ports.
 */
using Common;

namespace DaliCommunication.DaliUnit.Magic
{
    /// <summary>
    /// The Magic unit: one DALI port, no relays.
    /// </summary>
    public class DaliUnit_MagicLight : DaliUnit_BaseExtended
    {
        public override byte PortSize { get { return 1; } }

        public DaliUnit_MagicLight()
        {
            xmlName = "DaliUnitMagic";
            name = "Magic";
            BaseInit();
        }

        public override void BaseInit()
        {
            base.BaseInit();
            // PortSize is 1 here, so the container holds only port 0, named "Port A".
            daliPortContainer = new DaliPortContainer(PortSize);
            Add(daliPortContainer, TypeMessageFilter.Nothing);
        }
    }
}
