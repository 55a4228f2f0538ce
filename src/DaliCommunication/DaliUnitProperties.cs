/*
 * Holds the identity and capability data of one DALI unit: version, serial number, GTIN, feature
 * bits, spy mode, line voltage, IP address and daylight-saving flag. Each value is a
 * validity-tracking item registered in dataItems. Values arrive in two ways. SetReceiveDaliEvent
 * decodes events reported by the device. The option callbacks started by GoOnline and
 * SetDaylightSavingTime handle the rest. Derived properties turn the GTIN and major version into a
 * product title and memory sizes. The spy and daylight methods send commands through the owning
 * unit's first port or its adapter, and do nothing when there is no unit or adapter.
 */
using System;
using System.Text;
using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
  public class DaliUnitProperties : ElementDataItems
  {
    /// <summary>
    /// GTIN texts, compared against gtin.Text as decoded from the device's Gtin event.
    /// </summary>
    public const string ConGtinProfessional = "4008321478948";
    public const string ConGtinProfessionalRtc = "4008321710871";
    public const string ConGtinMagic = "4008321582768";

    public DaliUnit_Base daliUnit;
    public ValidUInt16 versionMinor;
    public ValidUInt16 versionMajor;
    public ValidString serialNumber;
    public ValidUInt64 feature;
    public ValidString gtin;
    public ValidUInt16 hardwareId;
    public ValidUInt16 productId;
    public ValidByte spy;
    public ValidBool lineVoltage;
    public ValidBool daylightSavingTimeEnabled;
    public ValidString ipAddress;
    /// <summary>
    /// Static and built once by InitClass, then shared by every instance. It also lists the
    /// computed entries firmwareVersion and gtinInfo, which have no backing field.
    /// </summary>
    public static DataItemDiscriptorList dataItemList;

    /// <summary>
    /// Unknown or invalid GTINs give "???".
    /// </summary>
    public string ProductTitle
    {
      get
      {
        if (gtin.Valid == true)
        {
          switch (gtin.Text)
          {
            case ConGtinProfessional:
              return "DALI Professional";
            case ConGtinProfessionalRtc:
              return "DALI Professional RTC";
            case ConGtinMagic:
              return "Magic";
          }
        }
        return "???";
      }
    }

    public string Version
    {
      get
      {
        StringBuilder sb = new StringBuilder();
        if (versionMajor.Valid == true)
        {
          sb.Append(versionMajor.Wert.ToString());
        }
        else
        {
          sb.Append("?");
        }
        sb.Append(".");
        if (versionMinor.Valid == true)
        {
          sb.Append(versionMinor.Wert.ToString("00"));
        }
        else
        {
          sb.Append("??");
        }
        sb.Append(".");
        sb.Append("0");
        sb.Append(".");
        sb.Append("0");
        return sb.ToString();
      }
    }
    /// <summary>
    /// Empty unless both major and minor are valid.
    /// </summary>
    public string VersionShort
    {
      get
      {
        string ret = string.Empty;
        if ((versionMajor.Valid == true) && (versionMinor.Valid == true))
        {
          ret = versionMajor.ToString() + "." + versionMinor.ToString("00");
        }
        return ret;

      }
    }
    /// <summary>
    /// Reinterprets the feature bits directly as AccessRight flags, without checking whether the
    /// value is valid.
    /// </summary>
    public AccessRight FeatureAccessRight
    {
      get
      {
        return (AccessRight)feature.Wert;
      }
    }

    public ValidUInt64 Feature
    {
      get
      {
        return feature;
      }
    }

    /// <summary>
    /// True only for spy value 2 ("On"). Value 1 ("Only Signal") counts as not enabled.
    /// </summary>
    public bool SpyEnabled
    {
      get
      {
        if (spy.Wert == 2)
        {
          return true;
        }
        return false;
      }
    }

    public bool IsSupportRtc
    {
      get
      {
        if (gtin.Valid == true)
        {
          if (gtin.Text == ConGtinProfessionalRtc)
          {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Professional major version 2 gives 1000 and version 3 gives 2000. Any other Professional
    /// major version, and any other GTIN apart from RTC, falls through to 0. RTC gives 2000 for
    /// every version.
    /// </summary>
    public int VolatileVariableCount
    {
      get
      {
        if ((gtin.Valid == true) && (versionMajor.Valid == true))
        {
          switch (gtin.Text)
          {
            case ConGtinProfessional:
              switch (versionMajor.Wert)
              {
                case 2:
                  return 1000;
                case 3:
                  return 2000;
              }
              break;
            case ConGtinProfessionalRtc:
              return 2000;
          }
        }
        return 0;
      }
    }

    /// <summary>
    /// Same rules as VolatileVariableCount, at one tenth of the sizes: 100 or 200 for Professional,
    /// 200 for RTC, otherwise 0.
    /// </summary>
    public int PersitentVariableCount
    {
      get
      {
        if ((gtin.Valid == true) && (versionMajor.Valid == true))
        {
          switch (gtin.Text)
          {
            case ConGtinProfessional:
              switch (versionMajor.Wert)
              {
                case 2:
                  return 100;
                case 3:
                  return 200;
              }
              break;
            case ConGtinProfessionalRtc:
              return 200;
          }
        }
        return 0;
      }
    }

    /// <summary>
    /// Unlike the variable counts, every GTIN except RTC shares the Professional branch here, so
    /// Magic with major version 2 also gets 200. RTC always gets 400, and any major version other
    /// than 2 or 3 gives 0.
    /// </summary>
    public int EventListCount
    {
      get
      {
        if ((gtin.Valid == true) && (versionMajor.Valid == true))
        {
          switch (gtin.Text)
          {
            case ConGtinProfessional:
            default:
              switch (versionMajor.Wert)
              {
                case 2:
                  return 200;
                case 3:
                  return 400;
              }
              break;
            case ConGtinProfessionalRtc:
              return 400;
          }
        }
        return 0;
      }
    }

    /// <summary>
    /// Returns 6000 whenever GTIN and major version are both valid, whatever their values, and 0
    /// otherwise.
    /// </summary>
    public virtual int StepCount
    {
      get
      {
        if ((gtin.Valid == true) && (versionMajor.Valid == true))
        {
          switch (gtin.Text)
          {
            default:
              return 6000; ;
          }
        }
        return 0;
      }
    }

    /// <summary>
    /// Fills the shared descriptor list only on first use. Later calls leave it unchanged.
    /// </summary>
    public void InitClass()
    {

      if (dataItemList == null)
      {
        DataItemDiscriptor discriptor = null;

        dataItemList = new DataItemDiscriptorList();

        dataItemList.AddItem("versionMinor");
        dataItemList.AddItem("versionMajor");
        dataItemList.AddItem("feature");
        dataItemList.AddItem("hardwareId");
        dataItemList.AddItem("productId");
        dataItemList.AddItem("spy");
        dataItemList.AddItem("lineVoltage");
        dataItemList.AddItem("ipAddress");
        dataItemList.AddItem("daylightSavingTimeEnabled");

        discriptor = new DataItemDiscriptor("firmwareVersion", "IDS_P_FirmwareVersion", "IDS_C_Default", true);
        dataItemList.list.Add(discriptor);

        discriptor = new DataItemDiscriptor("serialNumber", "IDS_P_SerialNumber", "IDS_C_Default", true);
        dataItemList.list.Add(discriptor);

        discriptor = new DataItemDiscriptor("gtin", "IDS_P_Gtin", "IDS_C_Default", true);
        dataItemList.list.Add(discriptor);

        discriptor = new DataItemDiscriptor("gtinInfo", "IDS_P_GtinInfo", "IDS_C_Default", true);
        dataItemList.list.Add(discriptor);

      }
    }
    /// <summary>
    /// Builds the class list if needed, then creates each value item and registers it in dataItems.
    /// Every constructor runs this before any property is read.
    /// </summary>
    public void Init()
    {
      xmlName = "DaliUnitProperties";
      name = "Properties";

      if (dataItemList == null)
      {
        InitClass();
      }

      versionMinor = new ValidUInt16(new DataItemDiscriptor("versionMinor"), this);
      dataItems.Add(versionMinor);

      versionMajor = new ValidUInt16(new DataItemDiscriptor("versionMajor"), this);
      dataItems.Add(versionMajor);

      serialNumber = new ValidString(new DataItemDiscriptor("serialNumber"), this);
      dataItems.Add(serialNumber);

      feature = new ValidUInt64(new DataItemDiscriptor("feature"), this);
      dataItems.Add(feature);

      gtin = new ValidString(new DataItemDiscriptor("gtin"), this);
      dataItems.Add(gtin);

      hardwareId = new ValidUInt16(new DataItemDiscriptor("hardwareId"), this);
      dataItems.Add(hardwareId);

      productId = new ValidUInt16(new DataItemDiscriptor("productId"), this);
      dataItems.Add(productId);

      spy = new ValidByte(new DataItemDiscriptor("spy"), this);
      dataItems.Add(spy);

      lineVoltage = new ValidBool(new DataItemDiscriptor("lineVoltage"), this);
      dataItems.Add(lineVoltage);

      ipAddress = new ValidString(new DataItemDiscriptor("ipAddress"), this);
      dataItems.Add(ipAddress);

      daylightSavingTimeEnabled = new ValidBool(new DataItemDiscriptor("daylightSavingTimeEnabled"), this);
      dataItems.Add(daylightSavingTimeEnabled);

    }
    public DaliUnitProperties(DaliUnit_Base daliUnit)
    {
      this.daliUnit = daliUnit;
      Init();
    }

    /// <summary>
    /// Builds properties with no owning unit, so the spy, daylight and GoOnline methods do nothing
    /// on the result. Only the GTIN and version are set, which is enough for the derived counts.
    /// </summary>
    public DaliUnitProperties(string parGtin, UInt16 parVersionMajor, UInt16 parVersionMinor)
    {
      Init();
      SimulateDaliUnit(parGtin, parVersionMajor, parVersionMinor);
    }

    /// <summary>
    /// Checks the class's own descriptor list first and falls back to the base lookup only when the
    /// name is not found there.
    /// </summary>
    public override DataItemDiscriptor GetDataItemDiscriptorByName(string parName)
    {
      DataItemDiscriptor ret = dataItemList.GetDataItemByName(parName);
      if (ret != null)
      {
        return ret;
      }
      return base.GetDataItemDiscriptorByName(parName);
    }

    /// <summary>
    /// Adds this class's descriptors only when deep is greater than 0 and at most deepMax. Outside
    /// that range nothing is added, not even from the base class.
    /// </summary>
    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
    {
      if ((deep <= deepMax) && (deep > 0))
      {
        list.AddList(dataItemList);

        base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
      }
    }
    /// <summary>
    /// Gives display text for the computed entries and for spy and feature. An invalid feature
    /// breaks out of the switch and returns null. firmwareVersion is marked with whether both
    /// version parts are valid.
    /// </summary>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {

      switch (discriptor.Name)
      {
        case "spy":
          switch (spy.Wert)
          {
            case 1:
              return new StringObject("Only Signal");
            case 2:
              return new StringObject("On");
            default:
              return new StringObject("Off");
          }
        case "feature":
          if (feature.Valid == true)
          {
            return new StringObject("0x" + feature.ToString("X8"));
          }
          break;

        case "gtinInfo":
          return new StringObject(ProductTitle);

        case "firmwareVersion":
          return new StringObject(Version, (versionMajor.Valid && versionMinor.Valid));

        default:
          return base.GetDataItemStringObject(discriptor);

      }
      return null;
    }
    /// <summary>
    /// Marks the GTIN and both version parts as valid, as if the device had reported them.
    /// </summary>
    public void SimulateDaliUnit(string parGtin, UInt16 parVersionMajor, UInt16 parVersionMinor)
    {
      gtin.ValidText = parGtin;
      versionMajor.ValidWert = parVersionMajor;
      versionMinor.ValidWert = parVersionMinor;
    }
    /// <summary>
    /// Sends through the first port of the owning unit and returns that send's result; it returns
    /// false when there is no unit or port. The spy field changes only when the device later
    /// reports a spy event.
    /// </summary>
    public bool SpyOn()
    {
      if (daliUnit != null)
      {
        DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
        if (daliPort != null)
        {
          DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOn);
          return daliPort.SendDaliEvent(daliEvent, null);
        }
      }
      return false;
    }

    public bool SpyOnlySignal()
    {
      if (daliUnit != null)
      {
        DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
        if (daliPort != null)
        {
          DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOnlySignal);
          return daliPort.SendDaliEvent(daliEvent, null);
        }
      }
      return false;
    }

    public bool SpyOff()
    {
      if (daliUnit != null)
      {
        DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
        if (daliPort != null)
        {
          DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOff);
          return daliPort.SendDaliEvent(daliEvent, null);
        }
      }
      return false;
    }

    /// <summary>
    /// Uses the same encoding as the spy field (0 off, 1 only signal, 2 on). Any other value is
    /// ignored.
    /// </summary>
    public void SetSpyMode(byte parMode)
    {
      switch (parMode)
      {
        case 0:
          SpyOff();
          break;
        case 1:
          SpyOnlySignal();
          break;
        case 2:
          SpyOn();
          break;
      }
    }

    /// <summary>
    /// Enabling sends 0 and disabling sends 1, matching DlgDaylightSavingTimeResult, which reads 1
    /// as disabled. The reply arrives later through the callback, and this method returns false in
    /// every case.
    /// </summary>
    public bool SetDaylightSavingTime(bool parEnable)
    {
      if ((daliUnit != null) && (daliUnit.adapter != null))
      {
        byte[] data = new byte[1];
        if (parEnable)
        {
          data[0] = 0;
        }
        else
        {
          data[0] = 1;
        }

        byte[] option = Adapter_Base.HelperSetParameterOption(13, data);
        daliUnit.adapter.OptionSendBuffered(option, DlgDaylightSavingTimeResult, null);
      }
      return false;
    }

    /// <summary>
    /// A reply value of 1 means disabled and any other value means enabled. When the option cannot
    /// be parsed from the reply, the flag is cleared.
    /// </summary>
    private void DlgDaylightSavingTimeResult(byte[] data, object tag, bool timeOut)
    {
      byte[] ret = Adapter_Base.HelperGetParameterOption(13, data);
      if (ret != null)
      {
        if (ret[0] == 1)
        {
          daylightSavingTimeEnabled.ValidWert = false;
        }
        else
        {
          daylightSavingTimeEnabled.ValidWert = true;
        }
      }
      else
      {
        daylightSavingTimeEnabled.Clear();
      }
    }
    /// <summary>
    /// Queries option 2, which DlgIpAddressResult parses, and option 13, which
    /// DlgDaylightSavingTimeResult parses. Both replies are handled asynchronously.
    /// </summary>
    public void GoOnline()
    {
      byte[] option = null;

      if ((daliUnit != null) && (daliUnit.adapter != null))
      {

        option = Adapter_Base.HelperQueryParameterOption(2);
        daliUnit.adapter.OptionSendBuffered(option, DlgIpAddressResult, null);

        option = Adapter_Base.HelperQueryParameterOption(13);
        daliUnit.adapter.OptionSendBuffered(option, DlgDaylightSavingTimeResult, null);


      }
    }

    private void DlgIpAddressResult(byte[] data, object tag, bool timeOut)
    {
      byte[] ret = Adapter_Base.HelperGetParameterOption(2, data);
      if (ret != null)
      {
        ipAddress.ValidText = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
      }
    }

    public void GoOffline()
    {
    }

    /// <summary>
    /// Decodes one device event into the matching field. Any exception is swallowed, so a bad event
    /// leaves the fields partly updated.
    /// </summary>
    public void SetReceiveDaliEvent(DaliEvent daliEvent)
    {
      try
      {
        string serialText = "";
        switch (daliEvent.type)
        {
          case TypeDaliEventType.SpyOn:
            spy.ValidWert = 2;
            break;

          case TypeDaliEventType.SpyOnlySignal:
            spy.ValidWert = 1;
            break;

          case TypeDaliEventType.SpyOff:
            spy.ValidWert = 0;
            break;

          case TypeDaliEventType.LineVoltageOn:
            lineVoltage.ValidWert = true;
            break;

          case TypeDaliEventType.LineVoltageOff:
            lineVoltage.ValidWert = false;
            break;

          case TypeDaliEventType.Version:
            versionMinor.Wert = 0;
            versionMajor.Wert = 0;
            hardwareId.Wert = 0;
            productId.Wert = 0;
            // Each part is 16 bits. For example, b0=5 and b1=0 give minor 5, and b2=3 and
            // bitSize=0 give major 3.
            versionMinor.ValidWert = (UInt16)(daliEvent.b0 + (daliEvent.b1 << 8));
            versionMajor.ValidWert = (UInt16)(daliEvent.b2 + (daliEvent.bitSize << 8));
            try
            {
              UInt32 hardwareIdValue;
              hardwareIdValue = (daliEvent.time & 0x000000FF) + ((daliEvent.time & 0x0000FF00) >> 8);
              if (hardwareIdValue != 0)
              {
                hardwareId.ValidWert = (UInt16)hardwareIdValue;
              }
            }
            catch
            {
            }
            try
            {
              UInt32 productIdValue;
              productIdValue = ((daliEvent.time & 0x00FF0000) >> 16) + ((daliEvent.time & 0xFF000000) >> 24);
              if (productIdValue != 0)
              {
                productId.ValidWert = (UInt16)productIdValue;
              }
            }
            catch
            {
            }
            break;

          // Builds 16 hex digits from the high byte of time down to b0. Example: time 0x0012AB00
          // with bitSize, b2, b1, b0 all 0xFF gives "0012AB00FFFFFFFF". The serial is valid
          // because 0x12 is neither 0x00 nor 0xFF.
          case TypeDaliEventType.Serial:
            {
              bool valid = false;
              serialText += FormatByte((byte)((daliEvent.time & 0xFF000000) >> 24), ref valid);
              serialText += FormatByte((byte)((daliEvent.time & 0x00FF0000) >> 16), ref valid);
              serialText += FormatByte((byte)((daliEvent.time & 0x0000FF00) >> 8), ref valid);
              serialText += FormatByte((byte)(daliEvent.time & 0x000000FF), ref valid);
              serialText += FormatByte(daliEvent.bitSize, ref valid);
              serialText += FormatByte(daliEvent.b2, ref valid);
              serialText += FormatByte(daliEvent.b1, ref valid);
              serialText += FormatByte(daliEvent.b0, ref valid);
              serialNumber.Text = serialText;
              serialNumber.Valid = valid;
            }
            break;

          // A 48-bit number is formed from the low 16 bits of time (high part) and bitSize, b2,
          // b1, b0 (low 32 bits). It is stored as decimal text so it can be compared with the
          // ConGtin constants.
          case TypeDaliEventType.Gtin:
            {
              UInt64 gtinValue;
              UInt32 gtinLowBits;

              gtinLowBits = daliEvent.b0;
              gtinLowBits |= ((UInt32)daliEvent.b1) << 8;
              gtinLowBits |= ((UInt32)daliEvent.b2) << 16;
              gtinLowBits |= ((UInt32)daliEvent.bitSize) << 24;
              gtinValue = (((UInt64)(daliEvent.time & 0x0000FFFF)) << 32) | gtinLowBits;
              gtin.ValidText = gtinValue.ToString();
            }
            break;

          // The full 32-bit time forms the upper half and bitSize, b2, b1, b0 the lower half of
          // the 64-bit feature value.
          case TypeDaliEventType.Feature:
            ulong featureValue = ((ulong)daliEvent.time) << 32;
            featureValue |= ((ulong)daliEvent.bitSize) << 24;
            featureValue |= ((ulong)daliEvent.b2) << 16;
            featureValue |= ((ulong)daliEvent.b1) << 8;
            featureValue |= daliEvent.b0;
            feature.ValidWert = featureValue;

            // The owning container is told about the change so it can send an "access" change
            // message.
            if (daliUnit != null)
            {
              DaliUnitContainer daliUnitContainer = daliUnit.UserGetElementByXmlName("DaliUnitContainer") as DaliUnitContainer;
              if (daliUnitContainer != null)
              {
                daliUnitContainer.UpdateFeature(daliUnit, featureValue);
              }
            }
            break;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Once set, valid stays true. It becomes true when a byte is neither 0x00 nor 0xFF, so a
    /// serial made only of 00 and FF bytes is invalid.
    /// </summary>
    private string FormatByte(byte val, ref bool valid)
    {
      valid = valid || (val != 0) && (val != 0xFF);
      return val.ToString("X2");
    }
  }
}
