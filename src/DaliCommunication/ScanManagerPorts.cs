/*
 * Runs one list scan per selected DALI port side by side and reports one combined result. Init
 * creates a ScanManager_List for each port whose bit is set in portMask and points each at
 * DlgScanResultEventHandler. Start launches them all and sets a countdown, which the handler
 * decrements. The user's dlgResult therefore fires once, after the last port reports, with ok true
 * only if no port reported failure.
 */
using System;
using System.Collections.Generic;

using Common;

namespace DaliCommunication
{
  public class ScanManagerPorts
  {
    public ScanResultEventHandler dlgResult;
    public bool resultOk;
    /// <summary>
    /// Number of port scans still outstanding; while it is nonzero, Start refuses to begin another
    /// run.
    /// </summary>
    private byte scanCount;
    public ErrorContainer errorContainer;

    public List<ScanManager_List> scanManagerListContainer = new List<ScanManager_List>();

    public ScanManagerPorts(DataItemDiscriptorList list, Element element, DaliPortContainer daliPortContainer, uint portMask, ScanResultEventHandler dlgResult, Progress progress, byte progressChannelOffset)
    {
      Init(list, element, daliPortContainer, portMask, null, dlgResult, progress, progressChannelOffset, false, null);
    }

    public ScanManagerPorts(DataItemDiscriptorList list, Element element, DaliPortContainer daliPortContainer, uint portMask, ErrorContainer parErrorContainer, ScanResultEventHandler dlgResult, Progress progress, byte progressChannelOffset, bool propDontScanPlugPlayTypeZero, GetProgressChannelItemCountEventHandler parDlgGetProgressChannelItemCount)
    {
      Init(list, element, daliPortContainer, portMask, parErrorContainer, dlgResult, progress, progressChannelOffset, propDontScanPlugPlayTypeZero, parDlgGetProgressChannelItemCount);
    }

    public void Init(DataItemDiscriptorList list, Element element, DaliPortContainer daliPortContainer, uint portMask, ErrorContainer parErrorContainer, ScanResultEventHandler dlgResult, Progress progress, byte progressChannelOffset, bool propDontScanPlugPlayTypeZero, GetProgressChannelItemCountEventHandler parDlgGetProgressChannelItemCount)
    {
      if (daliPortContainer != null)
      {
        this.dlgResult = dlgResult;
        if (progress != null)
        {
          // Progress gets one channel per port, shifted by progressChannelOffset; for example,
          // offset 2 with 3 ports sizes it to 5.
          progress.SetSize((byte)(progressChannelOffset + daliPortContainer.Count));
        }

        for (byte i = 0; i < daliPortContainer.Count; i++)
        {
          // Bit i of portMask selects port i. Example: portMask 0b101 scans ports 0 and 2 and sets
          // port 1's progress channel to zero steps.
          if ((portMask & (((1<<i)))) != 0)
          {
            DaliPort daliPort = (DaliPort)daliPortContainer.GetElement(i);
            ScanManager_List scanManagerList = new ScanManager_List(list, element, daliPort, parErrorContainer, DlgScanResultEventHandler, progress, (byte)(progressChannelOffset + i), propDontScanPlugPlayTypeZero, parDlgGetProgressChannelItemCount);
            if (dlgResult != null)
            {
              // Marks the sub-scan as having a result consumer, which makes its StoreResultNow
              // true.
              scanManagerList.existUserResultHandler = true;
            }
            scanManagerListContainer.Add(scanManagerList);
          }
          else if (progress != null)
          {
            progress.SetStepCount((byte)(progressChannelOffset + i), 0);
          }
        }
      }
    }

    /// <summary>
    /// Any failure latches resultOk to false until the next Start. Calls arriving while the count
    /// is already zero are ignored.
    /// </summary>
    public void DlgScanResultEventHandler(bool ok, object tag)
    {
      if (!ok)
      {
        resultOk = false;
      }
      if (scanCount > 0)
      {
        scanCount--;
        if (scanCount == 0)
        {
          if (dlgResult != null)
          {
            dlgResult(resultOk, tag);
          }
        }
      }
    }

    public bool Start()
    {
      if (scanCount > 0)
      {
        return false;
      }
      else
      {
        resultOk = true;
	      // The count is set before any scan starts, so a port that reports back during its own
	      // Start call still decrements it. With no selected ports, the count stays zero, nothing
	      // starts, Start returns false and dlgResult is not called.
	      scanCount = (byte)scanManagerListContainer.Count;

       	bool ok = false;
      	foreach (ScanManager_List scanManagerList in scanManagerListContainer)
      	{
       		// Every port is started, even after one fails to start; the result is true if at least
       		// one started.
       		ok |= scanManagerList.Start();
      	}

      	return ok;
		}
    }
  }
}
