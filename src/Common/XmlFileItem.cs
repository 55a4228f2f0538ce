namespace Common
{
    /// <summary>
    /// What a caller hands to an XML file write: Data is what to write.
    /// </summary>
    public class XmlFileItemWrite
    {
        public object Data;
    }

    /// <summary>
    /// What a caller hands to an XML file read: Data is the file name read from.
    /// </summary>
    public class XmlFileItemRead
    {
        public object Data;
    }
}
