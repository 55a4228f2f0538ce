/*
 * Log entry that pairs a DaliSequenceStep with its communication direction. It exposes the same
 * "item" and "direction" data items as the other adapter log entries and renders the same
 * arrow-style text.
 */
using System.Windows.Forms;
using System.Text;

using Common;


namespace DaliCommunication.Adapter
{
  public class AdapterLog_DaliSequenceStep : Element
  {
    /// <summary>
    /// Static list filled by InitClass. FillDataItemDiscriptorList adds it as it stands, so
    /// InitClass must have run before descriptors are collected.
    /// </summary>
    private static DataItemDiscriptorList dataItemList;

    public DaliSequenceStep item;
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
    /// This is the only constructor, so every instance carries a step and a direction chosen by the
    /// caller.
    /// </summary>
    public AdapterLog_DaliSequenceStep(DaliSequenceStep item, CommunicationDirection direction)
    {
      this.name = "SequenceStep";
      this.xmlName = "AdapterLog_DaliSequenceStep";
      this.item = item;
      this.direction = direction;
    }

    /// <summary>
    /// Contributes "item" and "direction" only when 0 &lt; deep &lt;= deepMax; the base data items
    /// are appended afterwards in every case.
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
    /// A null step yields null for "item"; other names fall through to the base class.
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
    /// Renders "&lt;-- [step]" for Send, "--&gt; [step]" for Receive, and "???" for Nothing.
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
