/*
 * Represents a control unit as a node in an Element tree that owns its child elements and reaches
 * the hardware through an adapter that can be swapped. DaliUnit_Base creates its children in
 * BaseInit, which its own constructor does not call. It attaches and detaches the adapter and
 * passes online and offline changes to the port container, the properties and the disk manager.
 * Open lets the adapter connect, then reports the outcome later through
 * InternOpenParameterReadFinished or a one-second timeout, whichever claims the shared timer
 * first. The other classes add XML output variants, a configuration unit that initialises itself,
 * and a property-grid row keyed by GTIN.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
   /// <summary>
   /// Base for all unit kinds. Child containers stay null until BaseInit runs, and the adapter
   /// stays null until SetAdapter, so most members check for null before use.
   /// </summary>
   public class DaliUnit_Base : Element
   {

    // Types of Daliunits

    public enum Unit_Type
    {
        /// <summary>
        /// Every member has an explicit value. The underlying type is int, which is why one member
        /// can hold a value wider than a byte.
        /// </summary>
        None = 0x00,
        Magic = 0x49,
        CnDaliMagic = 0x01,
        ProfessionalMini = 0x4001,
        Professional = 0x48,
        CnDaliProCont4Osr = 0x02,
        CnDaliProCont4Rtc = 0x03,
    };

      /// <summary>
      /// Set only through SetAdapter and cleared by RemoveAdapter or RemoveAdapterForReuse.
      /// IsOnline, Open, Close and the title handling all do nothing or return false while it is
      /// null.
      /// </summary>
      public Adapter_Base adapter = null;
      /// <summary>
      /// Nothing in this class creates it, so ports exist only where it is assigned from outside.
      /// SetAdapter and RemoveAdapter pass the current adapter on to it.
      /// </summary>
      public DaliPortContainer daliPortContainer = null;
      public DaliItemContainer daliItemContainer = null;
      internal DaliItemGenerator daliItemGenerator = new DaliItemGenerator();
      public DaliUnitProperties daliUnitProperties = null;
      public DataChangeLog dataChangeLog = null;
      public OptionData optionData = null;
      public DiskManager diskManager = null;
      /// <summary>
      /// Shared by Open, DlgOpenResultTimeOut and InternOpenParameterReadFinished. The first two
      /// set and clear it, and both completion paths read it.
      /// </summary>
      DaliUnitOpenResultEventHandler dlgDaliUnitOpenResult  = null;
      /// <summary>
      /// A one-shot timer that is non-null only while an open result is still pending. Whichever
      /// completion path swaps it to null owns the report.
      /// </summary>
      System.Threading.Timer openResultTimeOut = null;
      
      /// <summary>
      /// Both sizes default to 0 here, so a unit that does not override them reports no ports and
      /// no relays.
      /// </summary>
      public virtual byte PortSize { get { return 0; } }
      public virtual byte RelaySize { get { return 0; } }

      /// <summary>
      /// Falls back to a new ValidString on every call when no properties exist, so writes to that
      /// instance are not kept.
      /// </summary>
      public ValidString DaliUnitSerialNumber
      {
          get
          {
              if (daliUnitProperties != null)
                  return daliUnitProperties.serialNumber;
              else
                  return new ValidString();
          }
      }
      event TextMessageReceiveEventHandler onReceiveTextMessage;
      /// <summary>
      /// The add and remove accessors wrap the private delegate, so only ReceiveTextMessage can
      /// raise the event.
      /// </summary>
      public event TextMessageReceiveEventHandler OnReceiveTextMessage
      {
          add { onReceiveTextMessage += value; }
          remove { onReceiveTextMessage -= value; }
      }

      /// <summary>
      /// Builds the child elements and registers each with Add. The item container is added with
      /// TypeMessageFilter.Nothing, while the others use the default filter.
      /// </summary>
      public virtual void BaseInit()
      {
          daliUnitProperties = new DaliUnitProperties(this);
          Add(daliUnitProperties);

          daliItemContainer = new DaliItemContainer();
          Add(daliItemContainer, TypeMessageFilter.Nothing);

          dataChangeLog = new DataChangeLog();
          Add(dataChangeLog);
          optionData = new OptionData(this);
          Add(optionData);
          diskManager = new DiskManager(this);
          Add(diskManager);
          // Set after the children are added, so the count-change flag applies from here on.
          this.generateToStringMessageWithCountChange = true;
      }

      public DaliUnit_Base()
      {
          xmlName = "DaliUnit_Base";
          name = xmlName;
      }


      // Start the execution of the event list ( Magic and Professional )
      public virtual bool StartEventListPlayer()
      {
          return true;
      }

      // Stop the execution of the event list ( Magic and Professional )
      public virtual bool StopEventListPlayer(string parPassword, ref bool parPasswordRequired)
      {
          parPasswordRequired = false;
          return true;
      }

      /// <summary>
      /// The default reports TypeResult.Ok at once and ignores the password flag. A null callback
      /// is allowed.
      /// </summary>
      public virtual void ApplicationStop(bool parPasswordDialogEnable, object parTag, UserProcessResultEventHandler dlgProcessResult)
      {
          if (dlgProcessResult != null)
          {
              dlgProcessResult(TypeResult.Ok, parTag);
          }
      }

      public virtual bool ApplicationIsStopped()
      {
          return true;
      }


      public bool Open()
      {
          return Open(null);
      }

        /// <summary>
        /// Returns true at once when already online, and in that case the callback is never
        /// invoked. Otherwise the result is whatever adapter.Open returns, and the callback later
        /// receives true or false.
        /// </summary>
        public bool Open(DaliUnitOpenResultEventHandler parDlgDaliUnitOpenResult)
        {
            bool done = false;
            if ( IsOnline() )
            {
                return true;
            }

            if (adapter != null)
            {
                // The callback and its timer are in place before the adapter opens, since the
                // adapter's open-time read may finish before adapter.Open returns.
                dlgDaliUnitOpenResult = parDlgDaliUnitOpenResult;
                if (dlgDaliUnitOpenResult != null)
                {
                    // Due in 1000 ms with an infinite period, so it fires at most once. With no
                    // callback, no timer is created and neither completion path reports anything.
                    openResultTimeOut = new System.Threading.Timer(new System.Threading.TimerCallback(DlgOpenResultTimeOut), null, 1000, System.Threading.Timeout.Infinite);
                }
                done = adapter.Open();
                if (!done)
                {
                    // A failed adapter open clears the callback and its timer, so a late
                    // InternOpenParameterReadFinished cannot report against this attempt.
                    if (openResultTimeOut != null)
                    {
                        openResultTimeOut.Dispose();
                        openResultTimeOut = null;
                    }
                    dlgDaliUnitOpenResult = null;
                }
            }
            return done;
        }
        /// <summary>
        /// Runs on a thread-pool thread, since System.Threading.Timer is used, so the callback does
        /// not run on the UI thread. The timer is taken atomically, so only one of this and
        /// InternOpenParameterReadFinished finds it and reports.
        /// </summary>
        private void DlgOpenResultTimeOut(object state)
        {
            // The atomic swap makes sure the timeout and a finished read cannot both report.
            // Whoever gets the non-null timer disposes it and reports.
            System.Threading.Timer timer = Interlocked.Exchange(ref openResultTimeOut, null);
            if (timer != null)
            {
                timer.Dispose();
                if (dlgDaliUnitOpenResult != null)
                    dlgDaliUnitOpenResult(this, false);
            }
        }
        /// <summary>
        /// Called when the adapter's open-time parameter read completes. If the timer is still
        /// pending, it reports success; if the timeout already fired, it does nothing.
        /// </summary>
        public void InternOpenParameterReadFinished()
        {
            System.Threading.Timer timer = Interlocked.Exchange(ref openResultTimeOut, null);
            if (timer != null)
            {
                timer.Dispose();

                if (dlgDaliUnitOpenResult != null)
                    dlgDaliUnitOpenResult(this, true);
            }
        }

      /// <summary>
      /// Closes only the adapter. The adapter stays attached, so Open can be called again.
      /// </summary>
      public void Close()
      {
          if (adapter != null)
          {
              adapter.Close();
          }
      }


      // fill data item discriptor list, used for property window or XML
      public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
      {
          base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
      }

      // get property object
      public override StringObject GetDataItemStringObject(DataItemDiscriptor parDiscriptor)
      {
          return base.GetDataItemStringObject(parDiscriptor);
      }

      // check properties, format user text into value and in format for XML
      public override bool CheckDataItem(string parName, DataItemDiscriptor parDiscriptor, ref string parValueString, ref string parError)
      {
          // Option data is checked first. Any descriptor it returns an object for is validated
          // there, even if the name is titel.
          bool result = false;
          if (Options.PropOptionData.GetDataItemStringObject(parDiscriptor) != null)
          {
              result = Options.PropOptionData.CheckDataItem(parName, parDiscriptor, ref parValueString, ref parError);
          }
          else if (parName == "titel")
          {
              // Hauptnamen akzeptieren, wenn das Gerät reagiert hat. (Online).
              if (adapter != null && IsOnline() && parValueString != null && parValueString != string.Empty)
              {
                  // The cleaned value is written back through the ref parameter, so the caller
                  // receives the adjusted text.
                  parValueString = StringUtil.CleanUpDaliUnitTitle(parValueString, "Syrovio");
                  result = true;
              }
          }
          else
          {
              result = base.CheckDataItem(parName, parDiscriptor, ref parValueString, ref parError);
          }
          return result;
      }

      // set properties, format user text into value and format for XML
      public override bool SetDataItem(string parName, DataItemDiscriptor parDiscriptor, ref string parValueString, ref string parError)
      {
          bool done = false;

          // Uses the same dispatch order as CheckDataItem: option data, then the title, then the
          // base class.
          if (Common.Options.PropOptionData.GetDataItemStringObject(parDiscriptor) != null)
          {
              done = Common.Options.PropOptionData.SetDataItem(parName, parDiscriptor, ref parValueString, ref parError);
          }
          else if (parName == "titel")
          {
              // Hauptnamen akzeptieren, wenn das Gerät reagiert hat. (Online).
              if (adapter != null && IsOnline() && parValueString != null && parValueString != string.Empty)
              {
                  parValueString = StringUtil.CleanUpDaliUnitTitle(parValueString, "Syrovio");
                  // The title is not stored locally here. The result is the adapter's write
                  // result, so offline, empty or failed writes return false.
                  done = adapter.WriteDeviceTitel(parValueString, false);
              }
          }
          else
          {
              done = base.SetDataItem(parName, parDiscriptor, ref parValueString, ref parError);
          }
          return done;
      }

      /// <summary>
      /// Online requires the adapter's flag to be both valid and true. An unknown state counts as
      /// offline.
      /// </summary>
      public bool IsOnline()
      {
          bool result = false;
          if (adapter != null)
              result = adapter.isOnline.Valid && adapter.isOnline.Wert;
          return result;
      }

      /// <summary>
      /// Returns false when offline. Each DaliPort must report a voltage that is valid and true,
      /// and children of other types are skipped.
      /// </summary>
      public virtual bool IsDaliVoltageOk()
      {
          if (!IsOnline())
              return false;
          for (int i = 0; i < daliPortContainer.Count; i++)
          {
              DaliPort daliPort = daliPortContainer.GetElement(i) as DaliPort;
              if (daliPort != null)
              {
                  if (!daliPort.daliVoltage.Valid || !daliPort.daliVoltage.Wert)
                      return false;
              }
          }
          return true;
      }

      /// <summary>
      /// Replaces any current adapter, which is closed, removed and terminated first. Passing null
      /// only detaches.
      /// </summary>
      public virtual void SetAdapter(Adapter_Base adapter)
      {
          if (this.adapter != null)
              RemoveAdapter();
          if (adapter != null)
          {
              Add(adapter, TypeMessageFilter.OnlyChangeElement);

              // The new adapter is registered and linked to the unit and its ports before the
              // field is assigned, so this.adapter is still null during these calls.
              adapter.SetDaliUnit(this);

              if (daliPortContainer != null)
              {
                  daliPortContainer.SetAdapter(adapter);
              }

              // The unit title is copied from the adapter, or cleared when the adapter has none.
              if (adapter.titel.Valid)
                  titel.ValidText = adapter.titel.Text;
              else
                  titel.Clear();
          }
          this.adapter = adapter;
      }

      // entfernt den Adapter
      public void RemoveAdapter()
      {
          if (adapter != null)
          {
              // Order matters: close the connection, remove the adapter from the children,
              // terminate it, then unlink the ports.
              adapter.Close();
              Delete(adapter);
              adapter.AdapterTerminate();
              if (daliPortContainer != null)
              {
                  daliPortContainer.SetAdapter(null);
              }
              adapter = null;
          }
      }

      /// <summary>
      /// Unlike RemoveAdapter, this neither closes nor terminates the adapter. The caller gets it
      /// back still open and can attach it elsewhere. Returns null when no adapter was set.
      /// </summary>
      public Adapter_Base RemoveAdapterForReuse()
      {
          Adapter_Base tmpAdapter = adapter;
          if (adapter != null)
          {
              Delete(adapter);
              if (daliPortContainer != null)
              {
                  daliPortContainer.SetAdapter(null);
              }
              adapter = null;
          }
          return tmpAdapter;
      }

      /// <summary>
      /// Raises OnReceiveTextMessage. With no subscribers the text is dropped.
      /// </summary>
      public virtual void ReceiveTextMessage(string text)
      {
          if (onReceiveTextMessage != null)
          {
              onReceiveTextMessage(text);
          }
      }


      /// <summary>
      /// Ports go first, then after a 10 ms pause the properties and the disk manager. Each step is
      /// skipped when its element is null.
      /// </summary>
      public virtual void GoOnline()
      {
          if (daliPortContainer != null)
              daliPortContainer.GoOnline();
          Thread.Sleep(10);
          if (daliUnitProperties != null)
              daliUnitProperties.GoOnline();
          if (diskManager != null)
              diskManager.GoOnline();
      }

      /// <summary>
      /// Runs in roughly reverse order to GoOnline: properties, then ports, then the owning
      /// DaliUnitContainer, looked up by XML name, is told this unit went offline.
      /// </summary>
      public virtual void GoOffline()
      {
          if (daliUnitProperties != null)
              daliUnitProperties.GoOffline();
          if (daliPortContainer != null)
              daliPortContainer.GoOffline();
          DaliUnitContainer daliUnitContainer = 
              UserGetElementByXmlName("DaliUnitContainer") as DaliUnitContainer;
          if (daliUnitContainer != null)
              daliUnitContainer.GoOffline(this);
      }



      /// <summary>
      /// Resets the port container by calling its GoOnline, then clears the adapter's buffer.
      /// </summary>
      public virtual void ClearCommunication()
      {
          if (daliPortContainer != null)
              daliPortContainer.GoOnline();
          if (adapter != null)
          {
              adapter.ClearBuffer();
          }
      }

      /// <summary>
      /// Like Close, but also terminates the option data. The adapter stays attached.
      /// </summary>
      public virtual void Terminate()
      {
          if (adapter != null)
              adapter.Close();
          if (optionData != null)
              optionData.Terminate();
      }

      /// <summary>
      /// These capacities are defaults for subclasses to override. Nothing in this class enforces
      /// them.
      /// </summary>
      public virtual int VolatileVariableCount
      {
          get { return 200; }
      }
      public virtual int PersitentVariableCount
      {
          get { return 100; }
      }
      public virtual int EventListCount
      {
          get { return 200; }
      }

      public virtual int StepCount
      {
          get { return 3000; }
      }



      // this == DaliUnitHandling

      public override void WriteXml(XmlWriter writer)
      {
          // A unit with no adapter writes nothing at all, not even an empty element.
          if (adapter != null)
          {
              writer.Xml.WriteStartElement(xmlName);

              // SubData
              daliUnitProperties.WriteXml(writer);

              writer.Xml.WriteEndElement();
          }
      }

      /// <summary>
      /// Two units are equal when name, serial number text and the adapter reference all match. For
      /// example, two units with no adapter and no properties compare equal if their names match,
      /// because both serials are empty ValidStrings.
      /// </summary>
      public override bool Equals(Object obj)
      {
          if (obj is DaliUnit_Base)
          {
              DaliUnit_Base daliUnit_Base = (DaliUnit_Base)obj;
              return  daliUnit_Base.name == name &&  
                      daliUnit_Base.DaliUnitSerialNumber.Text == DaliUnitSerialNumber.Text &&
                      daliUnit_Base.adapter == adapter;
          }
          else
          {
              return base.Equals(obj);
          }
      }

      public override int GetHashCode()
      {
          return base.GetHashCode();
      }


        /// <summary>
        /// Writes a plain-text report of the unit's properties, one "label : value" line each. A
        /// field that is invalid or empty is written as "?".
        /// </summary>
        public void WriteDiagnosticFile(string fileName)
        {
            TextWriter tw;

            try
            {
                // Any failure while removing the old file is ignored. File.CreateText then
                // overwrites the file if it still exists, or throws if it cannot.
                if (File.Exists(fileName))
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                    File.Delete(fileName);
                }
            }
            catch { }

            string valueText;
            tw = File.CreateText(fileName);
            try
            {
                // With no properties, the file is created but left empty.
                if (this.daliUnitProperties != null)
                {
                    valueText = "";
                    if (daliUnitProperties.gtin.Valid)
                        valueText = daliUnitProperties.gtin.Text;

                    tw.WriteLine(String.Format("GTIN               : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));

                    valueText = "";
                    if (daliUnitProperties.serialNumber.Valid)
                        valueText = daliUnitProperties.serialNumber.Text;

                    tw.WriteLine(String.Format("Serial             : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));
                    valueText = "";

                    if (daliUnitProperties.versionMajor.Valid && daliUnitProperties.versionMinor.Valid)
                        valueText = daliUnitProperties.versionMajor.Wert.ToString() + "." + daliUnitProperties.versionMinor.Wert.ToString();

                    tw.WriteLine(String.Format("Firmware version   : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));
                    valueText = "";

                    if (daliUnitProperties.hardwareId.Valid)
                        valueText = daliUnitProperties.hardwareId.Wert.ToString();

                    tw.WriteLine(String.Format("Hardware Id        : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));
                    valueText = "";

                    if (daliUnitProperties.productId.Valid)
                        valueText = daliUnitProperties.productId.Wert.ToString();

                    tw.WriteLine(String.Format("Product Id         : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));
                    valueText = "";

                    if (daliUnitProperties.lineVoltage.Valid)
                        valueText = daliUnitProperties.lineVoltage.ToString();

                    tw.WriteLine(String.Format("Line voltage       : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));
                    valueText = "";
                    // Spy codes 0, 1 and 2 map to text. Any other value, like an invalid field,
                    // prints "?".
                    if (daliUnitProperties.spy.Valid)
                    {
                        switch (daliUnitProperties.spy.Wert)
                        {
                            case 0: valueText = "off"; break;

                            case 1: valueText = "only signal"; break;

                            case 2: valueText = "on"; break;

                            default: valueText = "?"; break;
                        }
                    }

                    tw.WriteLine(String.Format("Spy                : {0}", (valueText != null && valueText.Length > 0) ? valueText : "?"));
                }
            }
            finally
            {
                // The finally block closes the writer even when one of the property reads throws.
                if (tw != null)
                    tw.Dispose();
            }
        }
   }
}



namespace DaliCommunication
{

    /// <summary>
    /// Adds a device-title container and a protocol container to the base children. Unlike the
    /// base, it always writes XML whether or not an adapter is set.
    /// </summary>
    public class DaliUnit_BaseExtended : DaliUnit_Base
    {
        public DeviceTitelContainer deviceTitelContainer = null;
        public ProtocolContainer protocolContainer = null;

        /// <summary>
        /// Only flagDontProtocolContainer is read in this class. When it is set, WriteXml leaves
        /// out the protocol.
        /// </summary>
        public bool flagDontStoreControlGearGroupContainer = false;
        public bool flagDontProtocolContainer = false;

        public virtual bool RtcSupported { get { return false; } }

        /// <summary>
        /// Calls base.BaseInit first so the base children come before the title and protocol
        /// containers in the child order.
        /// </summary>
        public override void BaseInit()
        {
            base.BaseInit();
            deviceTitelContainer = new DeviceTitelContainer();
            Add(deviceTitelContainer, TypeMessageFilter.Nothing);
            protocolContainer = new ProtocolContainer();
            Add(protocolContainer, TypeMessageFilter.Nothing);
        }


        public override void GoOnline()
        {
            base.GoOnline();
        }

        public override void GoOffline()
        {
            base.GoOffline();
        }

        /// <summary>
        /// Element layout: optional titel attribute, then properties, device titles and, unless
        /// suppressed, the protocol. All three must exist, so BaseInit must have run before
        /// writing.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {  // this == DaliUnitHandling
            writer.Xml.WriteStartElement(xmlName);
            if ( titel != null && titel.Valid )
            {
                writer.Xml.WriteAttributeString("titel", titel.Text);
            }

            // SubData
            daliUnitProperties.WriteXml(writer);
            // DeviceTitel
            deviceTitelContainer.WriteXml(writer);
            if (!flagDontProtocolContainer)
            {
                 protocolContainer.WriteXml(writer);
            }
            writer.Xml.WriteEndElement();
        }


        /// <summary>
        /// Reads only the titel attribute. The title keeps its previous state when the attribute is
        /// missing.
        /// </summary>
        public override void ReadAttributeXml(XmlReader reader)
        {
            if (reader != null && titel != null)
            {
                string titelText = string.Empty;
                if (reader.Xml.ReadAttrString("titel", ref titelText))
                {
                    titel.ValidText = titelText;
                }
            }
        }

        /// <summary>
        /// Returns the first user of the element that is a DaliUnit_BaseExtended, or null when the
        /// element is null or has no such user.
        /// </summary>
        public static DaliUnit_BaseExtended SearchDaliUnit(Element parElement)
        {
            DaliUnit_BaseExtended daliUnit = null;
            if (parElement != null)
            {
                for (int i = 0; i < parElement.UserCount; i++)
                {
                    daliUnit = parElement.UserGetElement(i) as DaliUnit_BaseExtended;
                    if (daliUnit != null)
                        break;
                }
            }
            return daliUnit;
        }

        /// <summary>
        /// Empty by default. Subclasses that support firmware handling override it.
        /// </summary>
        public virtual void OpenFirmwareDialog(bool parFlagExtended)
        {
        }
    }
}



namespace DaliCommunication
{

    /// <summary>
    /// A unit that needs no adapter to hold configuration data. Its constructor runs BaseInit
    /// itself.
    /// </summary>
    public class DaliUnit_Configuration : DaliUnit_Base
    {
        public override void BaseInit()
        {
            base.BaseInit();
            // Replaced after base.BaseInit, so the title starts as a fresh ValidString.
            titel = new ValidString();
        }

        public DaliUnit_Configuration()
        {
            xmlName = "DaliUnit_Configuration";
            name = xmlName;
            BaseInit();
        }

        public override string ToString()
        {
            return Resource.GetString("IDS_ConfigurationData");
        }

        /// <summary>
        /// Unlike the base, it writes even without an adapter and adds the titel attribute when the
        /// title is valid.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {  // this == DaliUnitHandling
            writer.Xml.WriteStartElement(xmlName);
            if (titel != null && titel.Valid)
            {
                writer.Xml.WriteAttributeString("titel", titel.Text);
            }

            // SubData
            daliUnitProperties.WriteXml(writer);

            writer.Xml.WriteEndElement();
        }

        public override void ReadAttributeXml(XmlReader reader)
        {
            if (reader != null && titel != null)
            {
                string titelText = string.Empty;
                if (reader.Xml.ReadAttrString("titel", ref titelText))
                {
                    titel.ValidText = titelText;
                }
            }
        }
    }
}


namespace DaliCommunication
{
    /// <summary>
    /// A plain holder whose string fields default to empty, never null.
    /// </summary>
    public class DeviceDataInfo
    {
        public string gtin = "";
        public string subGtin = "";
        public string shortName = "";
        public string category = "";
    };

    /// <summary>
    /// String keys that can be used as property identifiers.
    /// </summary>
    public class ConstPropertyId
    {
        public const string Type = "type";
        public const string ProductName = "productName";
        public const string ProductComment = "productComment";
        public const string TitelBase = "titelBase";
        public const string ShortName = "shortName";
        public const string Category = "category";
        public const string DeviceSize = "deviceSize";
        public const string ExistSubGtin = "existSubGtin";
        public const string ChannelSize = "channelSize";
        public const string PlugAndPlayType = "plugAndPlayType";
    };

    public class ConstCategoryId
    {
        public const string PushButtonCoupler = "PushButtonCoupler";
        public const string SensorCoupler = "SensorCoupler";
        public const string Gateway = "Gateway";
        public const string GlassTouch = "GlassTouch";
    };

    /// <summary>
    /// One row of device data: a property id and its value for a GTIN. It is further qualified by
    /// device index, number or sub-GTIN depending on the constructor used.
    /// </summary>
    public class DeviceDataProviderItem : ElementDataItems
    {
        /// <summary>
        /// Shared by all instances and built once by InitClass on first use.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;
        public string xGtin = null;
        /// <summary>
        /// 0xFF means not set. GetDataItemStringObject then returns null, so the grid shows nothing
        /// for that field.
        /// </summary>
        public byte deviceIndex = 0xFF;
        public byte number = 0xFF;
        /// <summary>
        /// null means not set, the same way as for xGtin and the property fields.
        /// </summary>
        public string subGtin = null;
        public string propertyId = null;
        public string propertyValue = null;

        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                // The toString descriptor has no case of its own in GetDataItemStringObject and
                // falls through to the base class.
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("xGtin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("subGtin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceIndex", 150));
                dataItemList.list.Add(new DataItemDiscriptor("number", 70));
                dataItemList.list.Add(new DataItemDiscriptor("propertyId", 150));
                dataItemList.list.Add(new DataItemDiscriptor("propertyValue", 150));
            }
        }

        /// <summary>
        /// Every constructor calls this first, so the shared descriptor list exists before any
        /// instance is shown.
        /// </summary>
        public void Init()
        {
            xmlName = "DeviceDataProviderItem";
            name = xmlName;
            if (dataItemList == null)
                InitClass();
        }

        public DeviceDataProviderItem(string xGtin, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem(string xGtin, byte deviceIndex, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.deviceIndex = deviceIndex;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }


        public DeviceDataProviderItem(string xGtin, byte deviceIndex, byte number, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.deviceIndex = deviceIndex;
            this.number = number;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem(string xGtin, string subGtin, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.subGtin = subGtin;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem(string xGtin, string subGtin, byte number, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.subGtin = subGtin;
            this.number = number;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }


        public DeviceDataProviderItem()
        {
            Init();
        }


        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Adds this row's descriptors only for a depth between 1 and deepMax. With deep = 0 or
            // deep = 3 and deepMax = 2, only the base descriptors are added.
            if (deep <= deepMax && deep > 0 )
            {
                list.AddList(dataItemList);
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "xGtin":
                    if( xGtin != null )
                        return new StringObject(xGtin, true);
                break;

                case "deviceIndex":
                     if( deviceIndex != 0xFF )
                        return new StringObject(deviceIndex.ToString(), true);
                break;

                case "subGtin":
                    if( subGtin != null )
                        return new StringObject(subGtin, true);
                break;

                case "number":
                    if (number != 0xFF)
                        return new StringObject(number.ToString(), true);
                break;

                case "propertyId":
                    if( propertyId != null )
                        return new StringObject(propertyId, true);
                break;

                case "propertyValue":
                    if( propertyValue != null )
                        return new StringObject(propertyValue, true);
                break;
                default:
                    return base.GetDataItemStringObject(discriptor);
            }
            // Reached only for a known field that is unset, so an unset value gives null rather
            // than the base class result.
            return null;
        }

        /// <summary>
        /// Formats as "propertyId, propertyValue (xGtin)". A null part adds no text, so with no
        /// GTIN it ends in "()".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder builder = new StringBuilder();

            builder.Append(propertyId);
            builder.Append(", ");
            builder.Append(propertyValue);
            builder.Append(" (");
            builder.Append(xGtin);
            builder.Append(")");

            return builder.ToString();
        }
    }
}
