/*
 * For every data item in a descriptor list, walks an Element tree depth-first and lets each
 * element scan that item, reporting progress and a final result. The position is itemIndex into
 * the list, plus a chain of ScanManager_ListChain links from the root element down to the element
 * being scanned. Start enters NextStep, which loops over ScanStep results. When an element is
 * done, NextElement moves the chain to the next element, and once the last item is walked,
 * Finished reports ok. Sequence replies return through DaliSequenceResultHandler, which resumes
 * the loop.
 */
using System;

using Common;


namespace DaliCommunication
{
  public class ScanManager_List : ScanManager_Base
  {
    public DataItemDiscriptorList list;
    public ScanResultEventHandler dlgResult;
    public int itemIndex;
    /// <summary>
    /// Root link of the walk; deeper links hang from it via chainDown, and the deepest one is the
    /// element being scanned.
    /// </summary>
    private ScanManager_ListChain chain;
    public Progress progress;
    public byte progressChannel;
    public bool flagCancel;
    public CancelProgressEventHandler dlgCancelProgressEventHandler;
    public byte port;
    public ScanManager_List subScan;
    public int ItemIndex
    {
      get
      {
        return itemIndex;
      }
      set
      {
        itemIndex = value;
      }
    }

    public Element ActualElement
    {
      get
      {
        return ActualChainItem.element;
      }
    }

    public int ContainerIndex
    {
      get
      {
        return ActualChainItem.containerIndex;
      }
      set
      {
        ActualChainItem.containerIndex = value;
      }
    }

    /// <summary>
    /// Follows chainDown from the root to the last link; returns null only while no chain exists.
    /// </summary>
    public ScanManager_ListChain ActualChainItem
    {
      get
      {
        if (chain == null)
        {
          return null;
        }

        ScanManager_ListChain chainItem = chain;

        while (true)
        {
          if (chainItem.chainDown == null)
          {
            return chainItem;
          }

          chainItem = chainItem.chainDown;
        }
      }
    }

    /// <summary>
    /// Sets only the list; with no chain or port, Start reports failure.
    /// </summary>
    public ScanManager_List(DataItemDiscriptorList list)
    {
      this.list = list;
    }

    public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ErrorContainer parErrorContainer, ScanResultEventHandler dlgResult)
    {
      this.list = list;
      chain = new ScanManager_ListChain(element);
      this.daliPort = daliPort;
      errorContainer = parErrorContainer;
      this.dlgResult = dlgResult;
      this.progress = null;
      this.progressChannel = 0;
      if (this.dlgResult != null)
      {
        existUserResultHandler = true;
      }
    }

    /// <summary>
    /// Resets the walk to a new root chain. With both a progress object and a list, it subscribes
    /// to cancellation and sizes the progress channel as items times containers plus one; for
    /// example, 3 items over an element with 4 children gives 13 steps.
    /// </summary>
    public void Init(DataItemDiscriptorList list, Element element, DaliPort daliPort, ErrorContainer parErrorContainer, ScanResultEventHandler dlgResult, Progress progress, byte progressChannel, bool propDontScanPlugPlayTypeZero, GetProgressChannelItemCountEventHandler parDlgGetProgressChannelItemCount)
    {
      this.list = list;
      chain = new ScanManager_ListChain(element);
      this.daliPort = daliPort;
      errorContainer = parErrorContainer;
      this.dlgResult = dlgResult;
      this.progress = progress;
      this.progressChannel = progressChannel;
      this.flagDontScanPlugPlayTypeZero = propDontScanPlugPlayTypeZero;
      if (this.dlgResult != null)
      {
        existUserResultHandler = true;
      }
      if ((this.progress != null) && (list != null))
      {
        if (this.dlgCancelProgressEventHandler == null)
        {
          this.dlgCancelProgressEventHandler = DlgCancelProgress;
        }

        // Registered here and removed again in Finished; the handler only sets flagCancel, which
        // NextStep checks.
        this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
        int containerCount = element.Count;
        // The callback, when given, supplies the container count for this channel in place of the
        // root's child count.
        if (parDlgGetProgressChannelItemCount != null)
        {
          containerCount = parDlgGetProgressChannelItemCount.Invoke(this.progressChannel);
        }
        this.progress.SetStepCount(this.progressChannel, (uint)((list.Count * containerCount) + 1));
      }
    }

    public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ScanResultEventHandler dlgResult, Progress progress, byte progressChannel)
    {
      this.Init(list, element, daliPort, null, dlgResult, progress, progressChannel, false, null);
    }

    public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ErrorContainer parErrorContainer, ScanResultEventHandler dlgResult, Progress progress, byte progressChannel, bool propDontScanPlugPlayTypeZero, GetProgressChannelItemCountEventHandler parDlgGetProgressChannelItemCount)
    {
      this.Init(list, element, daliPort, parErrorContainer, dlgResult, progress, progressChannel, propDontScanPlugPlayTypeZero, parDlgGetProgressChannelItemCount);
    }

    /// <summary>
    /// Name of the data item currently being walked, or empty once itemIndex has passed the end of
    /// the list.
    /// </summary>
    public override string GetItemName()
    {
      if (list != null && itemIndex < list.Count)
      {
        return list.list[itemIndex].Name;
      }

      return "";
    }

    public override bool GetItemScanOnlyIfInvalid()
    {
      return list != null && itemIndex < list.Count && list.list[itemIndex].ScanOnlyIfInvalid == true;
    }

    /// <summary>
    /// After storing a reply, Run from the next ScanStep means another sequence is in flight, so it
    /// just waits. Otherwise, NextStep(true) advances without asking the current element again,
    /// treating its scan as Ok. A failed sequence ends the whole walk with false.
    /// </summary>
    public override void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence sequence)
    {
      if (result == TypeSequenceResult.Ok)
      {
        // Ergebnis in das aktuelle Element eintragen
        if ((this.ActualElement.SetScanStepResult(this, sequence) == true) && (this.ActualElement.ScanStep(this) == TypeQueryDataItemResult.Run))
        {
          // weitere Abfrage
          return;
        }

        // mit dem nächsten Wert beginnen
        this.NextStep(true);
      }
      else
      {
        this.Finished(false);
      }
    }

    /// <summary>
    /// Resets this port's progress to zero and starts the walk; a missing list, chain or port
    /// reports false through dlgResult at once.
    /// </summary>
    public override bool Start()
    {
      if (list != null && chain != null && daliPort != null)
      {
        if (progress != null)
        {
          progress.SetStep(progressChannel, 0);
        }

        return this.NextStep(false);
      }
      else
      {
        if (dlgResult != null)
        {
          dlgResult(false, tag);
        }

        return false;
      }
    }

    /// <summary>
    /// search true skips asking the current element once and moves on as if it had returned Ok.
    /// NotPossible aborts with failure. Run returns true and waits for the sequence reply. InUse
    /// and unlisted results ask the same element again. Ok resets UserIndex and advances.
    /// </summary>
    public bool NextStep(bool search)
    {
      TypeQueryDataItemResult result = TypeQueryDataItemResult.Ok;

      // Cancellation is checked only here, so it takes effect the next time NextStep runs, not
      // while a sequence is pending.
      if (flagCancel)
      {
        Finished(false);
        return false;
      }
      else
      {
        while (true)
        {
          if (search == false)
          {
            result = this.ActualElement.ScanStep(this);
          }

          search = false;

          switch (result)
          {
            case TypeQueryDataItemResult.NotPossible:
              // Ende der Suche
              this.Finished(false);
              return false;

            case TypeQueryDataItemResult.InUse:
              // kein Zugriff auf Gerät, damit scheint die weitere Abfrage in diesem Block erst einmal beendet zu sein
              // ich möchte aber noch wissen, ob es nicht noch irgendwelche Zeichen gibt, die einen Alternativteilnehmer haben, der abgefragt werden kann
              continue;

            case TypeQueryDataItemResult.Run:
              // die Abfrage für das aktuelle Element ist noch am laufen
              return true;

            case TypeQueryDataItemResult.Ok:
              break;

            default:
              continue;
          }

          // die Abfrage für das aktuelle Element ist in diesem Index fertig, nun den Index für die Folgeabfragen vorbereiten
          this.UserIndex = 0;

          // das Folgeelement im aktuellen Block suchen
          if (this.NextElement() == false)
          {
            // es gibt kein weiteres Element im aktuellen Block, im nächsten Block suchen
            itemIndex++;
            // Past the last data item, the whole walk is done with success.
            if (list.Count <= itemIndex)
            {
              // es gibt keinen nächsten Block, die gesamte Suche ist damit beendet, Ergebnis "ok"
              this.Finished(true);
              return false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Moves the deepest link to its next child; if that level is exhausted, its link is removed
    /// and the parent is tried. If the root is exhausted, the walk restarts at the root for the
    /// next data item, and false is returned when none is left. Example with root children A and B:
    /// item 0 visits the root, A and its subtree, then B, then item 1 starts again at the root.
    /// </summary>
    public bool NextElement()
    {
      ScanManager_ListChain chainItem = ActualChainItem;

      while (true)
      {
        chainItem.containerIndex++;

        // nächste Segment erreicht
        if ((chainItem.element == chain.element) && (progress != null))
        {
          // Progress ticks each time the root's own index moves, not on deeper moves.
          progress.SetStepNext(progressChannel);
        }

        if (chainItem.containerIndex < chainItem.element.Count)
        {
          break;    // das nächste Unterelement ist gefunden
        }

        if (chainItem.chainUp == null)
        {
          // Set to -1 so the next increment starts again at child 0; with all deeper links
          // removed, the root is the actual element again.
          chainItem.containerIndex = -1;
          itemIndex++;
          if (list.Count <= itemIndex)
          {
            return false;    // es gibt kein nächstes Element
          }

          return true;
        }
        else
        {
          chainItem = chainItem.Delete();
        }
      }

      // The found child gets a new link appended, so it becomes the actual element for the next
      // ScanStep.
      chainItem.Add(new ScanManager_ListChain(chainItem.element.GetElement(chainItem.containerIndex)));
      return true;
    }

    /// <summary>
    /// Marks the progress channel finished and drops the cancel subscription only when both exist,
    /// then passes ok and tag to dlgResult.
    /// </summary>
    public void Finished(bool ok)
    {
      if (progress != null && dlgCancelProgressEventHandler != null)
      {
        progress.SetStepFinished(progressChannel);
        progress.OnCancelProgress -= dlgCancelProgressEventHandler;
      }

      if (dlgResult != null)
      {
        dlgResult.Invoke(ok, tag);
      }
    }

    /// <summary>
    /// inAnyCase is ignored; every cancel request sets the flag.
    /// </summary>
    public void DlgCancelProgress(bool inAnyCase)
    {
      flagCancel = true;
    }

  }
}
