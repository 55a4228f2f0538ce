/*
 * Holds a TypeDaliEventType value together with a validity state from ValidBase. The setters
 * differ in whether they mark the value valid, and all of them except Wert send a change message.
 */
using Common;


namespace DaliCommunication
{
  public class ValidDaliEventType : ValidBase
  {
    private TypeDaliEventType wert;

    public TypeDaliEventType Wert
    {
      get
      {
        return wert;
      }
      set
      {
        wert = value;
      }
    }

    /// <summary>
    /// Write-only: stores the value, marks it Valid and notifies listeners.
    /// </summary>
    public TypeDaliEventType ValidWert
    {
      set
      {
        wert = value;
        validState = TypeValidState.Valid;
        SendChangeMessage();
      }
    }

    /// <summary>
    /// Keeps the current validity state but still notifies listeners.
    /// </summary>
    public TypeDaliEventType ValidUnchangedWert
    {
      get
      {
        return wert;
      }
      set
      {
        wert = value;
        SendChangeMessage();
      }
    }

    /// <summary>
    /// Copies value and validity from another instance, then notifies once; a null source throws on
    /// the first access.
    /// </summary>
    public ValidDaliEventType SetValidDaliEventType
    {
      set
      {
        wert = value.wert;
        validState = value.validState;
        SendChangeMessage();
      }
    }

    /// <summary>
    /// Pairs the value's enum text with the current validity flag.
    /// </summary>
    public override StringObject ToStringObject()
    {
      return new StringObject(ToString(), Valid);
    }

    public override string ToString()
    {
      return wert.ToString();
    }

    public ValidDaliEventType(DataItemDiscriptor dataItem, Element element)
    {
      this.dataItem = dataItem;
      this.element = element;
    }

    public ValidDaliEventType()
    {
    }
  }
}
