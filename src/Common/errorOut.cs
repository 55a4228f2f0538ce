using System;

namespace Common
{
    /// <summary>
    /// Reports an exception that the code catches to the debug output.
    /// </summary>
    public class errorOut
    {
        public enum ShowType
        {
            ErrorDebug,
        }

        public static void Report(Exception e, ShowType showType)
        {
            System.Diagnostics.Debug.WriteLine(showType + ": " + e);
        }
    }
}
