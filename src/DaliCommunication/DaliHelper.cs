namespace DaliCommunication
{
    /// <summary>
    /// Small DALI text helpers.
    /// </summary>
    public static class DaliHelper
    {
        /// <summary>
        /// The port's letter: port 0 is "A", port 1 "B" and so on; a short address is appended by
        /// the caller, e.g. "A5".
        /// </summary>
        public static string PortToString(byte port)
        {
            return ((char)('A' + port)).ToString();
        }
    }
}
