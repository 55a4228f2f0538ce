/*
 * Keeps the list of DALI units and fills it from two sources: adapter scans in ReadDevices, and
 * XML files read through ReadFile, which calls back into GetContainerElement for each unit
 * element. It also writes either the whole list or a single unit to XML. It extends the shared
 * Element container, so Add and Delete go through overrides. Add tells OnDaliUnitAdd subscribers
 * about each new unit. Delete shuts down a unit's adapter before the base removal. The
 * readAdapterFile field is shared state: ReadFile sets it, GetContainerElement consumes it, and
 * ReadFile clears it when the read ends.
 */
using System;
using System.Text;
using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
  public class DaliUnitContainer : Element
  {
    /// <summary>
    /// Set by ReadFile for one read only. GetContainerElement gives it to the first unit it creates
    /// and then sets it to null, so later units from the same file get no file adapter.
    /// </summary>
    private Adapter_File readAdapterFile;
    /// <summary>
    /// Combines the FeatureAccessRight of every online unit with bitwise OR. With no units, or none
    /// online, the result is AccessRight.None.
    /// </summary>
    public AccessRight AccessRightMaxActual
    {
      get
      {
        AccessRight ret = AccessRight.None;

        // Any exception during the scan is swallowed, and the rights collected so far are
        // returned.
        try
        {
          if (container != null)
          {
            foreach (DaliUnit_Base daliUnit in container)
            {
              if (daliUnit.IsOnline() == true)
              {
                ret |= daliUnit.daliUnitProperties.FeatureAccessRight;
              }
            }
          }
        }
        catch
        {
        }
        return ret;
      }
    }

    private AccessRight AccessRightMaxEver
    {
      get
      {
        return AccessRight.None;
      }
    }

    private bool flagUpdateUsbDevices = false;
    private bool flagUpdateLanDevices = false;

    private event DaliUnitAddEventHandler m_OnDaliUnitAdd;
    /// <summary>
    /// Raised from Add before the base class stores the unit, so a handler sees a unit that is not
    /// yet in the container. Only items that are DaliUnit_Base raise it.
    /// </summary>
    public event DaliUnitAddEventHandler OnDaliUnitAdd
    {
      add { m_OnDaliUnitAdd += value; }
      remove { m_OnDaliUnitAdd -= value; }
    }

    public DaliUnitContainer()
    {
      xmlName = "DaliUnitContainer";
      name = "DaliUnitContainer";
      generateToStringMessageWithCountChange = true;
    }

    /// <summary>
    /// Terminates each unit and detaches its adapter, but leaves the units in the container;
    /// DaliUnitCenter.RemoveAll clears the list afterwards.
    /// </summary>
    public void Terminate()
    {
      if (container != null)
      {
        foreach (DaliUnit_Base daliUnit in container)
        {
          daliUnit.Terminate();
          daliUnit.RemoveAdapter();
        }
      }
    }

    /// <summary>
    /// Only ReadDevices checks this flag, to decide whether to send a "deviceCount" change message;
    /// Add and Delete ignore it.
    /// </summary>
    [System.ComponentModel.DefaultValue(false)]
    public bool GenerateValueChangedOnCountChanged { get; set; }

    public override int Add(Element item, TypeMessageFilter messageFilter, Common.StringContainer changeMessageFilter)
    {
      if (m_OnDaliUnitAdd != null)
      {
        DaliUnit_Base addUnit = item as DaliUnit_Base;
        if (addUnit != null)
        {
          m_OnDaliUnitAdd(addUnit);
        }
      }
      return base.Add(item, messageFilter, changeMessageFilter);
    }

    /// <summary>
    /// For a unit, its adapter is closed and terminated, then the unit itself is terminated, and
    /// only then is it removed by the base class. Other element types go straight to the base
    /// removal.
    /// </summary>
    public override int Delete(Element item, bool flagSendMessage, bool blockToStringMessage, bool parLastSurvive)
    {
      DaliUnit_Base daliUnit = null;

      daliUnit = item as DaliUnit_Base;
      if (daliUnit != null)
      {
        if (daliUnit.adapter != null)
        {
          daliUnit.adapter.Close();
          daliUnit.adapter.AdapterTerminate();
        }
        daliUnit.Terminate();
      }

      return base.Delete(item, flagSendMessage, blockToStringMessage, parLastSurvive);
    }

    /// <summary>
    /// The "no device" text appears only when the container list is null. An empty list gives the
    /// count format with 0.
    /// </summary>
    public override string ToString()
    {
      if (container != null)
      {
        return string.Format(Resource.GetString("IDS_L_NumberOfDevices"), container.Count.ToString());
      }
      return Resource.GetString("IDS_L_NoDeviceExisting");

    }

    /// <summary>
    /// Units whose serial number is not marked valid are skipped. The comparison ignores case, so
    /// "00ab" matches "00AB".
    /// </summary>
    public bool ExistSerialNumber(string serialNumber)
    {

      if (container != null)
      {
        foreach (DaliUnit_Base daliUnit in container)
        {
          if ((daliUnit.DaliUnitSerialNumber.Valid == true) && (string.Compare(daliUnit.DaliUnitSerialNumber.Text, serialNumber, true) == 0))
          {
            return true;
          }
        }

      }
      return false;
    }

    /// <summary>
    /// Walks the list by index and returns the first unit with a valid serial number matching
    /// case-insensitively, or null if there is none.
    /// </summary>
    public DaliUnit_Base GetDaliUnitBySerialNumber(string serialNumber)
    {
      if (container != null)
      {
        for (int i = 0; i < this.Count; i++)
        {
          DaliUnit_Base daliUnit = GetElement(i) as DaliUnit_Base;
          if ((daliUnit.DaliUnitSerialNumber.Valid == true) && (string.Compare(daliUnit.DaliUnitSerialNumber.Text, serialNumber, true) == 0))
          {
            return daliUnit;
          }
        }

      }
      return null;
    }

    /// <summary>
    /// Like the one-argument overload, but a match must also have no adapter, or an adapter whose
    /// XmlName equals parAdapterXmlName. So a unit with no adapter attached is still found.
    /// </summary>
    public DaliUnit_Base GetDaliUnitBySerialNumber(string serialNumber, string parAdapterXmlName)
    {
      if (container != null)
      {
        foreach (DaliUnit_Base daliUnit in container)
        {
          if ((daliUnit.DaliUnitSerialNumber.Valid == true) && (string.Compare(daliUnit.DaliUnitSerialNumber.Text, serialNumber, true) == 0))
          {
            if ((daliUnit.adapter == null) || (daliUnit.adapter.XmlName == parAdapterXmlName))
            {
              return daliUnit;
            }
          }
        }

      }
      return null;
    }


    /// <summary>
    /// A null unit writes the whole container through the inherited WriteXml. A single unit is
    /// wrapped in the container's own element, so the output keeps the same outer element either
    /// way.
    /// </summary>
    public void WriteXml(XmlWriter writer, DaliUnit_Base daliUnit)
    {

      if (daliUnit == null)
      {
        WriteXml(writer);
        return;
      }

      writer.Xml.WriteStartElement(xmlName);
      daliUnit.WriteXml(writer);
      writer.Xml.WriteEndElement();
    }

    public override bool ReadXml(XmlReader reader)
    {
      return base.ReadXml(reader);
    }

    /// <summary>
    /// Factory used while reading XML: maps each known element name to a new unit type. An unknown
    /// name returns null and nothing is added.
    /// </summary>
    public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
    {
      DaliUnit_Base daliUnit = null;
      switch (xmlName)
      {
        case "DaliUnitMagic":
          daliUnit = new DaliUnit.Magic.DaliUnit_MagicLight();
          break;

        case "DaliUnitProfessional_4P_4R":
          daliUnit = new DaliUnit.Professional.DaliUnit_ProfessionalLight_4P_4R();
          break;

        case "DaliUnit_Configuration":
          daliUnit = new DaliUnit_Configuration();
          break;
      }
      if (daliUnit != null)
      {
        // A fresh GUID is set only when makeGuid is true and the unit has a guid item.
        if ((makeGuid == true) && (daliUnit.guid != null))
        {
          daliUnit.guid.ValidText = System.Guid.NewGuid().ToString();
        }
        if (readAdapterFile != null)
        {
          daliUnit.SetAdapter(readAdapterFile);
          readAdapterFile = null;
        }
        // Units loaded from a file start with sending commands and configuration commands both
        // switched off. this.Add then raises OnDaliUnitAdd.
        daliUnit.optionData.sendCommandsAllowed.ValidWert = false;
        daliUnit.optionData.sendConfigurationCommandsAllowed.ValidWert = false;
        this.Add(daliUnit);
      }

      return daliUnit;

    }
    /// <summary>
    /// The reader's underlying XML stream is closed in the finally block, so it is released even
    /// when reading throws.
    /// </summary>
    public bool ReadFile(string fileName)
    {
      XmlReader xmlReader = new XmlReader(fileName);
      bool ret;
      try
      {
        ret = ReadFile(xmlReader, fileName);
      }
      finally
      {
        xmlReader.Xml.Close();
      }
      return ret;
    }

    public bool ReadFile(XmlReader reader, string fileName)
    {
      // Must be set before ReadXml, because GetContainerElement reads it while the elements are
      // being created.
      readAdapterFile = new Adapter_File(fileName);
      GuidConnectionContainer guidConnectionContainer = new GuidConnectionContainer();
      // The GuidConnectionContainer travels with the reader as its Tag. Reconnect runs only after
      // the whole document is read, so links by GUID can be resolved once every element exists.
      reader.Tag = guidConnectionContainer;
      bool ret;
      try
      {
        ret = ReadXml(reader);
        guidConnectionContainer.Reconnect();
      }
      finally
      {
        // Cleared even on failure, so a later GetContainerElement call made outside a file read
        // does not attach a stale file adapter.
        readAdapterFile = null;
      }
      return ret;
    }

    public void ReadDevices(AdapterDevice parDeviceToScan, bool enableLan)

    {
      // Uses no window handle, adds no handler, does not reuse known units and does not open
      // adapters.
      ReadDevices(parDeviceToScan, IntPtr.Zero, false, enableLan, false, false);
    }
    public void ReadDevices(AdapterDevice parDeviceToScan, IntPtr formHandle, bool addHandler, bool enableLan, bool connectVirtualUnits, bool autoOpenAdapter)
    {

      bool flagChange = false;
      // LAN search runs only when the "useLan" option is set, the caller allows LAN, and the scan
      // mask includes AdapterDevice.Professional.
      if ((Options.GetOptionBool("useLan") == true) && (enableLan) && ((parDeviceToScan & AdapterDevice.Professional) != 0))
      {
        SearchLanDevices();
      }

      foreach (Adapter_BaseScan adapterScan in Adapter_Base.ScanDevices(parDeviceToScan, formHandle, false))
      {
        // Looks up a known unit with the same serial number that has no adapter or an
        // "Adapter_USB" adapter.
        DaliUnit_Base knownUnit = GetDaliUnitBySerialNumber(adapterScan.serial, "Adapter_USB");
        // The known unit already has an adapter of the scanned kind, so only its title is
        // refreshed and no new unit is created.
        if ((knownUnit != null) && ((knownUnit.adapter != null) && (knownUnit.adapter.XmlName == adapterScan.adapter)))
        {
          knownUnit.adapter.ReadDeviceTitel(true, adapterScan, false);
        }
        else
        {
          DaliUnit_Base daliUnit = null;
          // A known unit is reused only when connectVirtualUnits is true. Otherwise a new unit
          // with the same serial number is created next to it.
          if ((knownUnit != null) && (connectVirtualUnits == true))
          {
            daliUnit = knownUnit;
          }
          else
          {
            // CreateDaliUnit returns null for unsupported unit types, and such scan entries are
            // skipped.
            daliUnit = DaliUnit_Helper.CreateDaliUnit(adapterScan.unitType);
            if (daliUnit != null)
            {
              daliUnit.daliUnitProperties.serialNumber.ValidText = adapterScan.serial;
            }
          }

          if (daliUnit != null)
          {
            Adapter_Base adapter = Adapter_Base.ConnectToDevice(adapterScan, addHandler);
            daliUnit.SetAdapter(adapter);

            adapter.ReadDeviceTitel(true, adapterScan, autoOpenAdapter);
            // A reused unit is already in the list, so only newly created units are added and mark
            // the count as changed.
            if (!Contains(daliUnit))
            {
              this.Add(daliUnit);
              flagChange = true;
            }

            daliUnit.SendChangeMessage("toString");
            // With autoOpenAdapter set, an offline unit is opened and a unit already online is
            // told to go online.
            if (autoOpenAdapter == true)
            {
              if (daliUnit.IsOnline() == false)
              {
                daliUnit.Open();
              }
              else
              {
                daliUnit.GoOnline();
              }
            }
          }
        }
      }

      if (flagUpdateLanDevices == true)
      {
        flagUpdateLanDevices = false;
      }

      if (flagChange && GenerateValueChangedOnCountChanged)
      {
        SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, "deviceCount"));
      }
    }
    public void CloseAllDevices(DaliUnit_Base parDontCloseDevice)
    {
      for (int i = this.Count; i >= 0; i--)
      {
        DaliUnit_Base daliUnit = GetElement(i) as DaliUnit_Base;
        if ((daliUnit != null) && (daliUnit != parDontCloseDevice))
        {
          daliUnit.Close();
        }
      }
    }

    public void SearchLanDevices()
    {
    }

    /// <summary>
    /// Ignores both arguments. It only sends an "access" change message, because a new feature
    /// value changes what AccessRightMaxActual returns.
    /// </summary>
    public void UpdateFeature(DaliUnit_Base daliUnit, ulong feature)
    {
      this.SendChangeMessage("access");
    }

    /// <summary>
    /// Like UpdateFeature, this ignores its argument and only signals an "access" change.
    /// </summary>
    public void GoOffline(DaliUnit_Base daliUnit)
    {
      this.SendChangeMessage("access");
    }
  }
}
