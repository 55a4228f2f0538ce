/*
 * Wraps one DaliEvent and the direction it travelled so it can be logged as an Element. A static
 * descriptor list declares the two data items "item" and "direction". FillDataItemDiscriptorList
 * adds them to a caller's list, GetDataItemStringObject turns each descriptor name back into text,
 * and ToString renders a one-line arrow form.
 */
using System.Text;

using Common;


namespace DaliCommunication.Adapter
{
  public class AdapterLog_DaliEvent : Element
  {
    /// <summary>
    /// Shared by all instances; it is built once by InitClass and then handed to callers'
    /// descriptor lists.
    /// </summary>
    private static DataItemDiscriptorList dataItemList;

    public DaliEvent item;
    public CommunicationDirection direction;

    public static void InitClass()
    {
      if (dataItemList == null)
      {
        dataItemList = new DataItemDiscriptorList();
        dataItemList.list.Add(new DataItemDiscriptor("item"));
        dataItemList.list.Add(new DataItemDiscriptor("direction"));
      }
    }

    /// <summary>
    /// Leaves item null and direction at its default value, so GetDataItemStringObject returns null
    /// for "item".
    /// </summary>
    public AdapterLog_DaliEvent()
    {
      this.name = "DaliEvent";
      this.xmlName = "AdapterLog_DaliEvent";
    }

    public AdapterLog_DaliEvent(DaliEvent item, CommunicationDirection direction)
    {
      this.name = "DaliEvent";
      this.xmlName = "AdapterLog_DaliEvent";
      this.item = item;
      this.direction = direction;
    }

    /// <summary>
    /// Adds this class's two descriptors only for nested depths 1 to deepMax; at depth 0 or beyond
    /// deepMax, only the base class contributes.
    /// </summary>
    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
    {
      if (deep <= deepMax)
      {
        if (deep > 0)
        {
          if (dataItemList == null)
          {
            // Builds the shared list on demand if InitClass has not run yet.
            InitClass();
          }
          list.AddList(dataItemList);
        }
      }
      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
    }

    /// <summary>
    /// Returns null for "item" when no event is held; any other unknown name is passed to the base
    /// class.
    /// </summary>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {
      switch (discriptor.Name)
      {
        case "item":
          if (item != null)
          {
            return new StringObject(item.ToString());
          }
          break;

        case "direction":
          return new StringObject(direction.ToString());

        default:
          return base.GetDataItemStringObject(discriptor);
      }

      return null;
    }

    /// <summary>
    /// Send renders as "&lt;-- [event]" and Receive as "--&gt; [event]"; Nothing returns "???" at
    /// once, without the item.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      switch (direction)
      {
        case CommunicationDirection.Nothing:
          sb.Append("???");
          return sb.ToString();

        case CommunicationDirection.Send:
          sb.Append("<-- [");
          break;

        case CommunicationDirection.Receive:
          sb.Append("--> [");
          break;
      }

      sb.Append(item.ToString());
      sb.Append("]");

      return sb.ToString();
    }
  }
}
