namespace Common
{
    /// <summary>
    /// Child element of a unit that stands for its log of data changes.
    /// </summary>
    public class DataChangeLog : Element
    {
        public DataChangeLog()
        {
            xmlName = Const.XML_DataChangeLog;
            name = Const.Name_DataChangeLog;
        }
    }
}
