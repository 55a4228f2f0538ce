/*
 * Log entry for a free-text message and its direction. Like the other adapter log entries, it
 * publishes "item" and "direction" as data items and renders as an arrow-prefixed bracketed line.
 */
using System.Text;

using Common;


namespace DaliCommunication.Adapter
{
  public class AdapterLog_TextMesssage : Element
  {
    /// <summary>
    /// Shared descriptor list; InitClass creates it only while it is still null, so repeated calls
    /// keep the first list.
    /// </summary>
    private static DataItemDiscriptorList dataItemList;

    public string item;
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
    /// Leaves item null, so the "item" data item is reported as null and ToString prints empty
    /// brackets, for example "--&gt; []".
    /// </summary>
    public AdapterLog_TextMesssage()
    {
      this.name = "TextMesssage";
      this.xmlName = "AdapterLog_TextMesssage";
    }

    public AdapterLog_TextMesssage(string item, CommunicationDirection direction)
    {
      this.name = "TextMesssage";
      this.xmlName = "AdapterLog_TextMesssage";
      this.item = item;
      this.direction = direction;
    }

    /// <summary>
    /// Adds "item" and "direction" only when 0 &lt; deep &lt;= deepMax, before the base data items.
    /// </summary>
    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
    {
      if (deep <= deepMax)
      {
        if (deep > 0)
        {
          list.AddList(dataItemList);
        }
      }
      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
    }

    /// <summary>
    /// Hands the stored string back unchanged; null text gives a null result rather than an empty
    /// StringObject.
    /// </summary>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {
      switch (discriptor.Name)
      {
        case "item":
          if (item != null)
          {
            return new StringObject(item);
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
    /// Example: Send with "Hello" gives "&lt;-- [Hello]".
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

      sb.Append(item);
      sb.Append("]");

      return sb.ToString();
    }
  }
}
