/*
 * Records one configuration exchange with the adapter for the log, built either from explicit
 * values or by decoding a raw package, and renders it as text. A static descriptor list, created
 * once by InitClass, names two columns, "item" and "direction". FillDataItemDiscriptorList hands
 * that shared list out, and GetDataItemStringObject answers those names, with ToString supplying
 * the "item" text. InitClass has to run before descriptor lists are filled, since the static list
 * stays null until then.
 */
namespace DaliCommunication.Adapter
{
    using System;
    using System.Linq;
    using System.Text;
    using Common;

    public class AdapterLog_Configuration : Element
    {
        /// <summary>
        /// Shared by every instance and built once; null until InitClass runs.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;
        public TypeConfigurationCommand command;
        public UInt32 address;
        public UInt16 size;
        public CommunicationDirection direction;

        public static void InitClass()
        {
            // The null check makes repeated InitClass calls harmless: the list is built only on
            // the first call.
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("item"));
                dataItemList.list.Add(new DataItemDiscriptor("direction"));
            }
        }

        public AdapterLog_Configuration(TypeConfigurationCommand command, UInt32 address, ushort size, CommunicationDirection direction)
        {
            this.name = "Configuration";
            this.xmlName = "AdapterLog_Configuration";
            this.command = command;
            this.address = address;
            this.size = size;
            this.direction = direction;
        }

        public AdapterLog_Configuration(byte[] package, CommunicationDirection direction)
        {
            this.name = "Configuration";
            this.xmlName = "AdapterLog_Configuration";
            // Error is the fallback kept when the first byte cannot be read, for example on an
            // empty or null package.
            this.command = TypeConfigurationCommand.Error;

            try
            {
                // Package layout: byte 0 is the command, bytes 1 to 4 the address, bytes 5 and 6
                // the size. Casting an unknown byte does not throw; it yields an unnamed value
                // that ToString reports as Error.
                this.command = (TypeConfigurationCommand)package[0];
            }
            catch { }

            this.address = Binary.GetUInt32(package, 1);
            this.size = Binary.GetUInt16(package, 5);
            this.direction = direction;
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // The shared columns are added only while the depth is between 1 and deepMax
            // inclusive; the base call still runs at every depth.
            if (deep <= deepMax && deep > 0)
                list.AddList(dataItemList);

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "item":
                    {
                        return new StringObject(this.ToString());
                    }
                case "direction":
                    {
                        return new StringObject(this.direction.ToString());
                    }
                default:
                    {
                        return base.GetDataItemStringObject(discriptor);
                    }
            }
        }

        public override string ToString()
        {
            var ret = new System.Text.StringBuilder();

            // A Nothing direction ends the text at once as "???"; a value matched by no case adds
            // no prefix and carries on.
            switch (this.direction)
            {
                case CommunicationDirection.Nothing:
                    {
                        ret.Append("???");
                        return ret.ToString();
                    }
                case CommunicationDirection.Send:
                    {
                        ret.Append("<-- [");
                        break;
                    }
                case CommunicationDirection.Receive:
                    {
                        ret.Append("--> [");
                        break;
                    }
            }

            // Data and Query fall through to the address and size suffix below; every other
            // command returns its own closed text here.
            switch (command)
            {
                case TypeConfigurationCommand.Data:
                    {
                        ret.Append("Data - ");
                        break;
                    }
                case TypeConfigurationCommand.Query:
                    {
                        ret.Append("Read - ");
                        break;
                    }
                case TypeConfigurationCommand.Size:
                    {
                        // For Size the byte count is taken from the address field, not from size.
                        ret.Append("Size: ");
                        ret.Append(this.address);
                        ret.Append(" byte]");
                        return ret.ToString();
                    }
                case TypeConfigurationCommand.QuerySize:
                    {
                        ret.Append("Query Size]");
                        return ret.ToString();
                    }
                case TypeConfigurationCommand.Stop:
                    {
                        ret.Append("Stop]");
                        return ret.ToString();
                    }
                case TypeConfigurationCommand.ReadAndStart:
                    {
                        ret.Append("Read & Start]");
                        return ret.ToString();
                    }
                case TypeConfigurationCommand.PersistentVariable:
                    {
                        ret.Append("Variable: ");
                        // The address packs two 16-bit halves: the low half is the variable
                        // number, the high half a signed value. For 0xFFFE0005 this prints
                        // "Variable: 5, Value: -2".
                        ret.Append(((ushort)(0xFFFF & this.address)));
                        ret.Append(", Value: ");
                        ret.Append(((short)((0xFFFF0000 & this.address) >> 16)));
                        ret.Append("]");
                        return ret.ToString();
                    }
                default:
                    {
                        ret.Append("Error]");
                        return ret.ToString();
                    }
            }

            // Reached only for Data and Query, e.g. "<-- [Data - Address: 256, Size: 16]".
            ret.Append("Address: ");
            ret.Append(this.address);

            ret.Append(", Size: ");
            ret.Append(this.size);

            ret.Append("]");
            return ret.ToString();
        }
    }
}
