namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Reads little-endian numbers out of a packet. Bytes past the end of the packet count as 0,
    /// so a short or empty packet gives 0 instead of throwing.
    /// </summary>
    public static class Binary
    {
        public static uint GetUInt32(byte[] package, int index)
        {
            return GetBytes(package, index, 4);
        }

        public static ushort GetUInt16(byte[] package, int index)
        {
            return (ushort)GetBytes(package, index, 2);
        }

        private static uint GetBytes(byte[] package, int index, int count)
        {
            uint value = 0;
            for (int i = count - 1; i >= 0; i--)
            {
                value <<= 8;
                int pos = index + i;
                if (package != null && pos >= 0 && pos < package.Length)
                    value |= package[pos];
            }
            return value;
        }
    }
}
