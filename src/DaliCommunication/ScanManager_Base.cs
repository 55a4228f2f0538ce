/*
 * Base for scan managers that query data items from an Element over a DaliPort. Start asks the
 * element for a scan step, and the element sends a DaliSequence through SendSequence. The reply
 * comes back to DaliSequenceResultHandler, which stores it with SetScanStepResult and starts again
 * until the element reports no further step. It then reports success or failure to dlgScanResult.
 * userIndex and tag are state the element can keep between steps.
 */
using Common;


namespace DaliCommunication
{
  public class ScanManager_Base
  {
    protected DaliPort daliPort;
    protected Element element;

    protected string dataItemName;
    protected bool scanOnlyIfInvalid;

    /// <summary>
    /// Defaults to false; only the constructors that take it can set it to true.
    /// </summary>
    public bool mistrustExistingValues = false;

    /// <summary>
    /// True when someone consumes the results; StoreResultNow is then true regardless of spy mode.
    /// </summary>
    public bool existUserResultHandler = false;
    protected ScanResultEventHandler dlgScanResult;
    protected object scanResultTag;

    /// <summary>
    /// Records that IfGearFactoryModeEnabled has already sent its command sequence.
    /// </summary>
    public bool syrovioGearFactoryModeEnabled = false;

    protected object tag;
    public ErrorContainer errorContainer;

    public byte userIndex;

    protected bool flagDontScanPlugPlayTypeZero;

    public ScanManager_Base()
    {
    }

    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
    }

    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, ErrorContainer parErrorContainer, ScanResultEventHandler parDlgScanResult)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
      errorContainer = parErrorContainer;
      dlgScanResult = parDlgScanResult;
      if (dlgScanResult != null)
      {
        existUserResultHandler = true;
      }
    }

    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, ScanResultEventHandler parDlgScanResult)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
      dlgScanResult = parDlgScanResult;
      if (dlgScanResult != null)
      {
        existUserResultHandler = true;
      }
    }

    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, ScanResultEventHandler parDlgScanResult, object parScanResultTag)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
      dlgScanResult = parDlgScanResult;
      scanResultTag = parScanResultTag;
      if (dlgScanResult != null)
      {
        existUserResultHandler = true;
      }
    }

    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, bool scanOnlyIfInvalid)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
      this.scanOnlyIfInvalid = scanOnlyIfInvalid;
    }

    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, bool scanOnlyIfInvalid, bool mistrustExistingValues)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
      this.scanOnlyIfInvalid = scanOnlyIfInvalid;
      this.mistrustExistingValues = mistrustExistingValues;
    }

    /// <summary>
    /// Unlike the other constructors that take a handler, this one does not set
    /// existUserResultHandler, so StoreResultNow depends only on the port's spy setting.
    /// </summary>
    public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, bool scanOnlyIfInvalid, bool mistrustExistingValues, ErrorContainer parErrorContainer, ScanResultEventHandler parDlgScanResult)
    {
      this.element = element;
      this.daliPort = daliPort;
      this.dataItemName = dataItemName;
      this.scanOnlyIfInvalid = scanOnlyIfInvalid;
      this.mistrustExistingValues = mistrustExistingValues;
      errorContainer = parErrorContainer;
      dlgScanResult = parDlgScanResult;
    }

    /// <summary>
    /// Results are stored at once when a result handler exists, when any link from port to unit
    /// properties is missing, or when the unit's spy mode is off; the value is false only with spy
    /// mode on and no handler.
    /// </summary>
    public bool StoreResultNow
    {
      get
      {
        if (existUserResultHandler)
        {
          return true;
        }

        return daliPort == null || daliPort.adapter == null || daliPort.adapter.daliUnit == null || !daliPort.adapter.daliUnit.daliUnitProperties.SpyEnabled;
      }
    }

    public byte UserIndex
    {
      get
      {
        return userIndex;
      }
      set
      {
        userIndex = value;
      }
    }

    /// <summary>
    /// Returns -1 when no port is attached.
    /// </summary>
    public int Port
    {
      get
      {
        if (daliPort != null)
        {
          return daliPort.port;
        }

        return -1;
      }
    }

    public object Tag
    {
      get
      {
        return tag;
      }
      set
      {
        tag = value;
      }
    }

    public virtual string GetItemName()
    {
      return dataItemName;
    }

    public virtual bool GetItemScanOnlyIfInvalid()
    {
      return scanOnlyIfInvalid;
    }

    /// <summary>
    /// Ok or Run from the element counts as started; any other result, or a null element, gives
    /// false.
    /// </summary>
    public virtual bool Start()
    {
      if (element != null)
      {
        TypeQueryDataItemResult result = element.ScanStep(this);
        if (result == TypeQueryDataItemResult.Ok || result == TypeQueryDataItemResult.Run)
        {
          return true;
        }
      }

      return false;
    }

    public bool FlagDontScanPlugPlayTypeZero
    {
      get
      {
        return flagDontScanPlugPlayTypeZero;
      }
    }

    /// <summary>
    /// The element drives the loop: while SetScanStepResult returns true, another Start follows.
    /// When it returns false, the scan ends with success. A failed sequence ends it with failure.
    /// </summary>
    public virtual void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence sequence)
    {
      if (result == TypeSequenceResult.Ok)
      {
        // Ergebnis in das aktuelle Element eintragen
        if (element.SetScanStepResult(this, sequence) == true)
        {
          // weitere Abfrage
          Start();
        }
        else
        {
          if (dlgScanResult != null)
          {
            dlgScanResult(true, scanResultTag);
          }
        }
      }
      else
      {
        if (dlgScanResult != null)
        {
          dlgScanResult(false, scanResultTag);
        }
      }
    }

    /// <summary>
    /// Overwrites the sequence's dlgResult so the reply always comes back to this manager; because
    /// the handler is virtual, subclasses receive it. Without a port, nothing is sent and false is
    /// returned.
    /// </summary>
    public bool SendSequence(DaliSequence sequence)
    {
      if (daliPort != null)
      {
        sequence.dlgResult = DaliSequenceResultHandler;
        return daliPort.SendSequence(sequence);
      }

      return false;
    }

    /// <summary>
    /// The first call sends a five-command sequence and returns false. The flag is set without
    /// waiting for a reply, so every later call returns true without sending, unless the public
    /// flag is cleared.
    /// </summary>
    public bool IfGearFactoryModeEnabled()
    {
      if (!syrovioGearFactoryModeEnabled)
      {
        DaliSequence sequence = new DaliSequence(TypePriority.Fifth);
        sequence.AddSyrovioCommand(0xfe, 0x4f, false, null);
        sequence.AddSyrovioCommand(0xfe, 0x53, false, null);
        sequence.AddSyrovioCommand(0xfe, 0x52, false, null);
        sequence.AddSyrovioCommand(0xfe, 0x41, false, null);
        sequence.AddSyrovioCommand(0xfe, 0x4d, false, null);
        SendSequence(sequence);

        syrovioGearFactoryModeEnabled = true;    // erst einmal annehmen! (wegen Latenzzeit)
        return false;
      }

      return true;
    }

    /// <summary>
    /// Status text with a fixed prefix followed by the current item name from the virtual
    /// GetItemName.
    /// </summary>
    public override string ToString()
    {
      return "Aktuell: " + this.GetItemName();
    }
  }
}
