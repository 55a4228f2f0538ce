/*
 * Holds one adapter found by a scan as plain fields; connectData is untyped, so readers must cast
 * it.
 */
namespace DaliCommunication.Adapter
{
    public class Adapter_BaseScan
    {
        public string name = "";
        public string adapter = "";
        public string connectionType = "";
        public string serial = "";
        public DaliUnit_Base.Unit_Type unitType;
        public object connectData;
    }
}
