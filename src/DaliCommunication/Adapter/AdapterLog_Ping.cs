/*
 * Records one ping exchange with the adapter, a single byte plus its direction, for the log.
 * InitClass builds the static "item"/"direction" descriptor list once, and
 * FillDataItemDiscriptorList contributes it within the depth window. GetDataItemStringObject
 * returns the raw byte or the direction for those names. InitClass must run before lists are
 * filled, or the shared list is still null.
 */
namespace DaliCommunication.Adapter
{
    using Common;
    using System.Linq;
    using System.Text;

    public class AdapterLog_Ping : Element
    {
        /// <summary>
        /// Shared by every instance; stays null until InitClass runs, and the null check there
        /// keeps later calls from rebuilding it.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;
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

        public AdapterLog_Ping(byte item, CommunicationDirection direction)
        {
            this.name = "Ping";
            this.xmlName = "AdapterLog_Ping";
            this.item = item;
            this.direction = direction;
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Only depths from 1 to deepMax add these columns; the base class is consulted at
            // every depth.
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
                        // Unlike the "item" column of the configuration entry, this returns just
                        // the byte, without direction arrows or brackets.
                        return new StringObject(this.item.ToString());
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

            // Nothing yields "???" alone; Send and Receive open with an arrow and bracket, so a
            // received 7 reads "--> [7]".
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

            ret.Append(this.item);
            ret.Append("]");
            return ret.ToString();
        }
    }
}
