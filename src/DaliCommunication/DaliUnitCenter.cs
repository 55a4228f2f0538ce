using System;
using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
  public class DaliUnitCenter
  {
    /// <summary>
    /// One shared device list for the whole program.
    /// </summary>
    public static DaliUnitContainer daliUnitContainer = new DaliUnitContainer();

    /// <summary>
    /// Registers handlers when connecting adapters and passes no window handle.
    /// </summary>
    public static void ReadDevices(AdapterDevice parDeviceToScan, bool enableLan, bool connectVirtualUnits, bool autoOpenAdapter)
    {

      daliUnitContainer.ReadDevices(parDeviceToScan, IntPtr.Zero, true, enableLan, connectVirtualUnits, autoOpenAdapter);
    }

    public static void ReadDevices(AdapterDevice parDeviceToScan, bool enableLan)
    {

      daliUnitContainer.ReadDevices(parDeviceToScan, enableLan);
    }

    /// <summary>
    /// The LAN search is turned off for this overload.
    /// </summary>
    public static void ReadDevices(AdapterDevice parDeviceToScan)
    {

      daliUnitContainer.ReadDevices(parDeviceToScan, false);
    }

    public static int AddDaliUnit(DaliUnit_Base daliUnit)
    {
      return daliUnitContainer.Add(daliUnit);
    }

    public static int RemoveDaliUnit(DaliUnit_Base daliUnit)
    {
      return daliUnitContainer.Delete(daliUnit);
    }

    public static void Terminate()
    {
      daliUnitContainer.Terminate();
    }

    /// <summary>
    /// Terminate runs first and removes every unit's adapter. Clear then empties the list directly,
    /// without going through Delete.
    /// </summary>
    public static void RemoveAll()
    {
      daliUnitContainer.Terminate();
      if (daliUnitContainer.container != null)
      {
        daliUnitContainer.container.Clear();
      }
    }

    public bool ReadFile(string fileName)
    {
      return daliUnitContainer.ReadFile(fileName);

    }

    public static void WriteXml(XmlWriter writer, DaliUnit_Base daliUnit)
    {
      daliUnitContainer.WriteXml(writer, daliUnit);
    }

    /// <summary>
    /// When Data is not a DaliUnit_Base, the whole list is written. A failed write is reported as
    /// an error in the protocol.
    /// </summary>
    public static void WriteSyrovioXml(XmlWriter writer, XmlFileItemWrite parInfo)
    {
      try
      {
        DaliUnit_Base daliUnit = null;

        if (parInfo.Data != null)
        {
          daliUnit = parInfo.Data as DaliUnit_Base;
        }

        daliUnitContainer.WriteXml(writer, daliUnit);
      }
      catch (Exception e)
      {
        ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.FILE, e);
      }
    }
    /// <summary>
    /// When Data is null the file name is empty, and when it is not a string the file name is null.
    /// A failed read is reported as an error in the protocol.
    /// </summary>
    public static void ReadSyrovioXml(XmlReader reader, XmlFileItemRead parInfo)
    {

      try
      {
        string fileName = "";

        if (parInfo.Data != null)
        {
          fileName = parInfo.Data as string;
        }

        daliUnitContainer.ReadFile(reader, fileName);
      }
      catch (Exception e)
      {
        ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.FILE, e);
      }
    }
  }


}
