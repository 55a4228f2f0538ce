/*
 * Log entry for a single tester byte and its direction. It is exposed through the shared Element
 * data-item mechanism and printed as the raw decimal byte in arrow form.
 */
using System.Text;

using Common;


namespace DaliCommunication.Adapter
{
  public class AdapterLog_Tester : Element
  {
    /// <summary>
    /// Static descriptor list built by InitClass and shared by all instances.
    /// </summary>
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

    public AdapterLog_Tester(byte item, CommunicationDirection direction)
    {
      this.name = "Tester";
      this.xmlName = "AdapterLog_Tester";
      this.item = item;
      this.direction = direction;
    }

    /// <summary>
    /// Descriptors are added only when 0 &lt; deep &lt;= deepMax; base data items are added in
    /// every case.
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
    /// "item" is the byte's decimal text, so it is never null.
    /// </summary>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {
      switch (discriptor.Name)
      {
        case "item":
          return new StringObject(this.item.ToString());

        case "direction":
          return new StringObject(direction.ToString());

        default:
          return base.GetDataItemStringObject(discriptor);
      }
    }

    /// <summary>
    /// Example: Receive with item 7 gives "--&gt; [7]"; direction Nothing gives "???" regardless of
    /// the item.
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

      sb.Append(this.item);
      sb.Append("]");

      return sb.ToString();
    }
  }
}
