using System.Reflection;

namespace Common
{
    /// <summary>
    /// The version text of the running program.
    /// </summary>
    public static class Version
    {
        /// <summary>
        /// Major.Minor of the program's assembly, followed by the build number and, after it, the
        /// revision number when asked for.
        /// </summary>
        public static string GetProgVersion(bool withBuild, bool withRevision)
        {
            System.Version v = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            string text = v.Major + "." + v.Minor;
            if (withBuild)
            {
                text += "." + v.Build;
                if (withRevision)
                    text += "." + v.Revision;
            }
            return text;
        }
    }
}
