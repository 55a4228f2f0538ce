/*
 * Tests for ProtocolCenter, ProtocolItem and AppLogbook. ProtocolCenter keeps every entry in its
 * static protocolContainer and writes a line to its LogFile only for entries logged to a file.
 * These tests also cover the XML round trip of a ProtocolContainer, item equality, and how
 * AppLogbook passes entries to per-category listeners in the static raised array and to its own
 * file. A log line has the form "<time>; CATEGORY; <source>; text - additional". The tests share
 * this static state, so each one points LogFile back at a temporary file or removes its handlers
 * in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common;
using Xunit;

namespace Tests
{
    /// <summary>Logbook tests; they share ProtocolCenter and the static AppLogbook.raised.</summary>
    [Collection("Logbook")]
    public class LogbookTests
    {
        /// <summary>
        /// Gives a path in a new GUID folder but does not create the folder. Some tests create it
        /// first; the others expect ProtocolCenter to make it.
        /// </summary>
        private static string TempFile(string name)
        {
            return Path.Combine(Path.GetTempPath(), "logbooktest_" + Guid.NewGuid().ToString("N"), name);
        }

        [Fact]
        public void J1_ProtocolCenterAddWritesFileItemsAndKeepsAllInContainer()
        {
            string file = TempFile("log.csv");
            ProtocolCenter.LogFile = file;
            // The container is static and still holds entries from earlier tests, so the new items
            // are read from index "before" on.
            int before = ProtocolCenter.protocolContainer.Count;
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.FILE, "text", "more");
            // MESSAGE_ONLY stores the entry without a file line, and its id is stored as the
            // resource text "Entry", so the file has a single line.
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.INFO, LogbookTypes.Logging.MESSAGE_ONLY, "IDS_Entry");
            ProtocolCenter.Terminate();

            var items = Enumerable.Range(before, 2).Select(i => (ProtocolItem)ProtocolCenter.protocolContainer.GetElement(i)).ToList();
            Assert.Equal(new[] { "text", "Entry" }, items.Select(i => i.text));
            Assert.Equal(LogbookTypes.RaiseCategory.INFO, items[1].protocolType);
            string[] lines = File.ReadAllLines(file);
            Assert.Single(lines);
            Assert.EndsWith("; ERROR; ; text - more", lines[0]);
            // The first field of the line is expected to parse as a date.
            Assert.True(DateTime.TryParse(lines[0].Split(';')[0], out _));

            // The container with its items goes to XML and comes back with the same entries.
            string xml = TempFile("protocol.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(xml));
            var container = new ProtocolContainer();
            container.Add(new ProtocolItem(LogbookTypes.RaiseCategory.WARNING, LogbookTypes.Logging.FILE, "src", "first", "extra"));
            container.Add(new ProtocolItem(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.NONE, null, "second"));
            var writer = new Common.XmlWriter(xml);
            container.WriteXml(writer);
            // The XML writer is closed before reading, so the file is complete.
            writer.Xml.Close();
            var read = new ProtocolContainer();
            var reader = new Common.XmlReader(xml);
            Assert.True(read.ReadXml(reader));
            reader.Xml.Close();
            Assert.Equal(2, read.Count);
            var a = (ProtocolItem)read.GetElement(0);
            var b = (ProtocolItem)read.GetElement(1);
            Assert.Equal(new[] { "first", "extra", "src" }, new[] { a.text, a.textAdditional, a.source });
            Assert.Equal(LogbookTypes.RaiseCategory.WARNING, a.protocolType);
            Assert.Equal("second", b.text);
            Assert.Equal(LogbookTypes.RaiseCategory.ERROR, b.protocolType);
            // Time stamps are compared through ToString, so only as precisely as the default date
            // format, which stops at seconds.
            Assert.Equal(((ProtocolItem)container.GetElement(0)).timeStamp.ToString(), a.timeStamp.ToString());
        }

        [Fact]
        public void ProtocolCenter_AutoSetLogfileNameMakesItsFolderAndLogsTheStart()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Const.T_CompanyName);
            // Only a folder that this test created is removed afterwards.
            bool existed = Directory.Exists(folder);
            try
            {
                ProtocolCenter.AutoSetLogfileName();
                ProtocolCenter.Terminate();
                // The log folder is expected to be named "Log" under the company folder, with the
                // log file directly inside it.
                Assert.StartsWith(folder, ProtocolCenter.LogFilePath);
                Assert.Equal("Log", Path.GetFileName(ProtocolCenter.LogFilePath));
                Assert.Equal(ProtocolCenter.LogFilePath, Path.GetDirectoryName(ProtocolCenter.LogFile));
                string line = File.ReadAllLines(ProtocolCenter.LogFile).Single();
                Assert.Contains("; INFO; ; Starting ", line);
            }
            finally
            {
                ProtocolCenter.LogFile = TempFile("log.csv");
                // The folder is in the user's home: another run there may be writing into it.
                if (!existed && Directory.Exists(folder))
                {
                    try { Directory.Delete(folder, true); }
                    catch (IOException) { }
                }
            }
        }

        [Fact]
        public void J2_LogReachesCategoryAndAllListenersAndTheFile()
        {
            string file = TempFile("app.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var warnings = new List<string>();
            var all = new List<string>();
            var done = new ManualResetEvent(false);
            Raised onWarning = (t, c, l, text, spec) => { lock (warnings) warnings.Add(text); };
            // The lists are locked, and the test waits on this event for "boom", the last entry,
            // because listener calls need not come on the test thread.
            Raised onAll = (t, c, l, text, spec) => { lock (all) { all.Add(c + ":" + text); if (text == "boom") done.Set(); } };
            // raised is indexed by category. The ALL slot is expected to receive entries of every
            // category: INFO, WARNING and ERROR below.
            AppLogbook.raised[(int)LogbookTypes.RaiseCategory.WARNING] += onWarning;
            AppLogbook.raised[(int)LogbookTypes.RaiseCategory.ALL] += onAll;
            var logbook = new AppLogbook();
            try
            {
                // Logged before Initialize, so it reaches the listeners but not the file, which
                // ends with two lines.
                logbook.Log("before init");
                logbook.Initialize(file);
                // The id is formatted with the argument 3, which gives "Number of devices: 3" for
                // listeners and the file alike.
                logbook.Log("IDS_L_NumberOfDevices", LogbookTypes.RaiseCategory.WARNING, LogbookTypes.Logging.MESSAGE_FILE, new object[] { 3 });
                // An exception is expected as ERROR with "EXEPTION" in the source field and its
                // message as the text.
                logbook.Log(new Exception("boom"));
                Assert.True(done.WaitOne(5000));
                logbook.Dispose();
            }
            finally
            {
                AppLogbook.raised[(int)LogbookTypes.RaiseCategory.WARNING] -= onWarning;
                AppLogbook.raised[(int)LogbookTypes.RaiseCategory.ALL] -= onAll;
            }

            Assert.Contains("Number of devices: 3", warnings);
            Assert.Contains("INFO:before init", all);
            Assert.Contains("WARNING:Number of devices: 3", all);
            Assert.Contains("ERROR:boom", all);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("; WARNING; ; Number of devices: 3", lines[0]);
            Assert.EndsWith("; ERROR; EXEPTION; boom", lines[1]);

            // In another language the file still gets the English text of the id.
            var texts = ((ResourceManager)typeof(Resource).GetField("manager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).texts;
            texts["deu"] = new Dictionary<string, string> { { "IDS_Yes", "Ja" } };
            string language = ResourceManager.Language;
            try
            {
                ResourceManager.Language = "de-DE";
                // Initializing again on the same file starts it over: only the new line is
                // expected in it.
                logbook.Initialize(file);
                logbook.Log("IDS_Yes", LogbookTypes.Logging.FILE);
                logbook.Dispose();
            }
            finally
            {
                texts.Remove("deu");
                ResourceManager.Language = language;
            }
            Assert.EndsWith("; INFO; ; Yes", File.ReadAllLines(file).Single());
        }

        [Fact]
        public void AppLogbook_DisposeWritesTheRestAndInitializeAgainRestarts()
        {
            string first = TempFile("a.csv"), second = TempFile("b.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(first));
            Directory.CreateDirectory(Path.GetDirectoryName(second));
            var logbook = new AppLogbook();
            logbook.Initialize(first);
            // All 200 entries are expected in the file once Dispose returns.
            for (int i = 0; i < 200; i++)
                logbook.Log("line " + i, LogbookTypes.RaiseCategory.DEBUG, LogbookTypes.Logging.FILE);
            logbook.Dispose();
            Assert.Equal(200, File.ReadAllLines(first).Length);

            var seen = new ManualResetEvent(false);
            Raised onFatal = (t, c, l, text, spec) => { if (text == "again") seen.Set(); };
            AppLogbook.raised[(int)LogbookTypes.RaiseCategory.FATAL] += onFatal;
            try
            {
                // A disposed logbook can be initialized again with a new file.
                logbook.Initialize(second);
                logbook.Log("again", LogbookTypes.RaiseCategory.FATAL);
                Assert.True(seen.WaitOne(5000));
                logbook.Dispose();
            }
            finally
            {
                AppLogbook.raised[(int)LogbookTypes.RaiseCategory.FATAL] -= onFatal;
            }
            Assert.EndsWith("; FATAL; ; again", File.ReadAllLines(second).Single());
        }

        [Fact]
        public void ProtocolCenter_QuitNotificationsCopiesAndFailures()
        {
            EventHandler quit = (o, e) => { };
            // Given an INFO entry, the quit handler is not kept, while the WARNING entry below
            // keeps it. The additional id is stored as its resource text.
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.INFO, LogbookTypes.Logging.NONE, "IDS_Entry", "IDS_Entry", quit);
            var info = (ProtocolItem)ProtocolCenter.protocolContainer.GetElement(ProtocolCenter.protocolContainer.Count - 1);
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.WARNING, LogbookTypes.Logging.NONE, "x", null, quit);
            var warning = (ProtocolItem)ProtocolCenter.protocolContainer.GetElement(ProtocolCenter.protocolContainer.Count - 1);
            Assert.Null(info.quitNotifications);
            Assert.Equal(new[] { quit }, warning.quitNotifications);
            Assert.Equal("Entry", info.textAdditional);

            // Texts compare without case, source is ignored, the category counts.
            var item = new ProtocolItem(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.FILE, "a", "Text", "More");
            // The logging target differs here (FILE and NONE) and the items still count as equal.
            Assert.True(item.isEqual(new ProtocolItem(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.NONE, "b", "TEXT", "more")));
            Assert.False(item.isEqual(new ProtocolItem(LogbookTypes.RaiseCategory.WARNING, LogbookTypes.Logging.FILE, "a", "Text", "More")));
            Assert.False(item.isEqual(null));

            // A log folder that can't be made costs the file line, not the entry.
            string blocker = TempFile("file");
            Directory.CreateDirectory(Path.GetDirectoryName(blocker));
            File.WriteAllText(blocker, "");
            ProtocolCenter.LogFile = Path.Combine(blocker, "log.csv");
            int count = ProtocolCenter.protocolContainer.Count;
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.FILE, "lost line");
            Assert.Equal(count + 1, ProtocolCenter.protocolContainer.Count);
            // Points the log back at a writable temporary file, so later tests don't use the
            // blocked path.
            ProtocolCenter.LogFile = TempFile("log.csv");
        }
    }
}
