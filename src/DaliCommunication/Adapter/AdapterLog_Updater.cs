/*
 * Log entry for an updater message whose single byte is a message code. GetItemText turns codes 0
 * to 6 into names. Both the "item" data item and ToString use that name, so the two views stay
 * consistent.
 */
using System.Text;

using Common;


namespace DaliCommunication.Adapter
{
  public class AdapterLog_Updater : Element
  {
    private static DataItemDiscriptorList dataItemList;

    public byte item;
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
    /// Leaves item at 0, which reads as "Info".
    /// </summary>
    public AdapterLog_Updater()
    {
      this.name = "Updater";
      this.xmlName = "AdapterLog_Updater";
    }

    public AdapterLog_Updater(byte item, CommunicationDirection direction)
    {
      this.name = "Updater";
      this.xmlName = "AdapterLog_Updater";
      this.item = item;
      this.direction = direction;
    }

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
    /// "item" always yields a name, or "???" for an unknown code, and never the raw byte.
    /// </summary>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {
      switch (discriptor.Name)
      {
        case "item":
          return new StringObject(GetItemText());

        case "direction":
          return new StringObject(direction.ToString());

        default:
          return base.GetDataItemStringObject(discriptor);
      }
    }

    /// <summary>
    /// Example: Receive with item 2 gives "--&gt; [Checksum]"; direction Nothing gives "???".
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

      sb.Append(GetItemText());
      sb.Append("]");

      return sb.ToString();
    }

    /// <summary>
    /// Codes 0 to 6 map to fixed names; any code from 7 to 255 maps to "???".
    /// </summary>
    private string GetItemText()
    {
      switch (item)
      {
        case 0:
          return "Info";

        case 1:
          return "Data";

        case 2:
          return "Checksum";

        case 3:
          return "Error";

        case 4:
          return "QueryInfo";

        case 5:
          return "QueryData";

        case 6:
          return "Update";
      }

      return "???";

    }
  }
}
