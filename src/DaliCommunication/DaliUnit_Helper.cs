/*
 * Maps a scanned unit type to a new unit object. The two Magic types give a Magic light unit, the
 * three Professional types give a 4P_4R Professional unit, and any other type gives null, which
 * ReadDevices skips.
 */
namespace DaliCommunication
{
  public static class DaliUnit_Helper
  {
    public static DaliUnit_Base CreateDaliUnit(DaliUnit_Base.Unit_Type unitType)
    {
      DaliUnit_Base daliUnit = null;
      switch (unitType)
      {
        case DaliUnit_Base.Unit_Type.CnDaliMagic:
        case DaliUnit_Base.Unit_Type.Magic:
          daliUnit = new DaliUnit.Magic.DaliUnit_MagicLight();
          break;

        case DaliUnit_Base.Unit_Type.CnDaliProCont4Osr:
        case DaliUnit_Base.Unit_Type.CnDaliProCont4Rtc:
        case DaliUnit_Base.Unit_Type.Professional:
          daliUnit = new DaliUnit.Professional.DaliUnit_ProfessionalLight_4P_4R();
          break;
      }
      return daliUnit;
    }
  }
}
