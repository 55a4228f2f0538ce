using System;
using System.IO;
using System.Linq;

namespace Common
{
    /// <summary>
    /// Housekeeping of the log folder.
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// Moves the log files of folder into its subfolder prefix and keeps there at most max
        /// files, deleting the oldest. A missing folder is left alone.
        /// </summary>
        public static void OldLogFileAdmin(string folder, string prefix, int max)
        {
            if (!Directory.Exists(folder))
                return;

            string oldFolder = Path.Combine(folder, prefix);
            Directory.CreateDirectory(oldFolder);
            foreach (string file in Directory.GetFiles(folder))
            {
                string target = Path.Combine(oldFolder, Path.GetFileName(file));
                try
                {
                    if (File.Exists(target))
                        File.Delete(target);
                    File.Move(file, target);
                }
                catch (IOException)
                {
                    // A log file still open in another instance stays where it is.
                }
            }

            FileInfo[] old = new DirectoryInfo(oldFolder).GetFiles().OrderBy(f => f.LastWriteTimeUtc).ToArray();
            for (int i = 0; i < old.Length - Math.Max(max, 0); i++)
                old[i].Delete();
        }
    }
}
