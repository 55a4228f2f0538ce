namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Stands for the units read from a file: it has no device and is never online.
    /// </summary>
    public class Adapter_File : Adapter_Base
    {
        public string fileName;

        public Adapter_File(string fileName)
        {
            xmlName = "Adapter_File";
            name = "File";
            this.fileName = fileName;
        }
    }
}
