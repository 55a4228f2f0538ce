/*
 * Log entry for a disk transfer: a command, a 32-bit address and a 16-bit size, plus the
 * direction. It is built either from those values or by parsing a raw package. It plugs into the
 * Element data-item scheme like the other adapter logs, but its "item" text is the whole formatted
 * line from ToString, whose layout depends on the command.
 */
using System.Text;

using Common;


namespace DaliCommunication.Adapter
{
  public class AdapterLog_Disk : Element
  {
    private static DataItemDiscriptorList dataItemList;

    public uint address;
    public ushort size;
    public TypeDiskCommand command;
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

    public AdapterLog_Disk(TypeDiskCommand command, uint address, ushort size, CommunicationDirection direction)
    {
      this.name = "Disk";
      this.xmlName = "AdapterLog_Disk";
      this.command = command;
      this.address = address;
      this.size = size;
      this.direction = direction;
    }

    /// <summary>
    /// Package layout read here: byte 0 is the command, bytes 1 to 4 the address and bytes 5 to 6
    /// the size, read via the Binary helpers.
    /// </summary>
    public AdapterLog_Disk(byte[] package, CommunicationDirection direction)
    {
      this.name = "Disk";
      this.xmlName = "AdapterLog_Disk";
      // Preset so that if reading byte 0 throws, the command stays Error; the cast itself accepts
      // any byte value.
      this.command = TypeDiskCommand.Error;
      try
      {
        this.command = (TypeDiskCommand)package[0];
      }
      catch
      {
      }
      this.address = Binary.GetUInt32(package, 1);
      this.size = Binary.GetUInt16(package, 5);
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
    /// Every "item" request returns the formatted ToString text, so this method never falls back to
    /// null for it.
    /// </summary>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {
      switch (discriptor.Name)
      {
        case "item":
          return new StringObject(this.ToString());

        case "direction":
          return new StringObject(direction.ToString());

        default:
          return base.GetDataItemStringObject(discriptor);
      }
    }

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

      // Data and Query continue to the address/size tail. Size reports the address field as a byte
      // count, so address 4096 gives "Size: 4096 byte]". QuerySize and any unlisted command end
      // the text early.
      switch (command)
      {
        case TypeDiskCommand.Data:
          sb.Append("Data - ");
          break;

        case TypeDiskCommand.Query:
          sb.Append("Read - ");
          break;

        case TypeDiskCommand.Size:
          sb.Append("Size: ");
          sb.Append(address);
          sb.Append(" byte]");
          return sb.ToString();

        case TypeDiskCommand.QuerySize:
          sb.Append("Query Size]");
          return sb.ToString();

        default:
          sb.Append("Error]");
          return sb.ToString();
      }

      // Example: Send, Data, address 256, size 32 gives "<-- [Data - Address: 256, Size: 32]".
      sb.Append("Address: ");
      sb.Append(address);
      sb.Append(", Size: ");
      sb.Append(size);
      sb.Append("]");

      return sb.ToString();
    }
  }
}
