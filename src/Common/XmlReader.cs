namespace Common
{
    /// <summary>
    /// The program's XML reader: System.Xml's reader in Xml, and a Tag that the reading code
    /// shares (a guid connection container while a file is read).
    /// </summary>
    public class XmlReader
    {
        public System.Xml.XmlReader Xml;
        public object Tag;

        public XmlReader(string fileName)
        {
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            Xml = System.Xml.XmlReader.Create(fileName, settings);
        }
    }
}
