/*
 * Tests for ErrorContainer and ErrorItem: how errors and warnings are collected, skipped as
 * duplicates, merged and written as log lines through ProtocolCenter, and the HTML report dialog
 * built from them. LogLines points the static ProtocolCenter log at a fresh temporary file, runs
 * the work and returns the lines without their time stamp. OpenReport runs OpenResultDialog on a
 * second thread while an STA thread pumps messages, then reads the dialog's title, button text and
 * report and closes it. The "Logbook" collection makes xUnit run these tests one after another
 * with LogbookTests, because all of them share ProtocolCenter.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Forms;
using Xunit;

namespace Tests
{
    [Collection("Logbook")]
    public class ErrorReportTests
    {
        /// <summary>
        /// A test element with a title and two ValidByte items, "port" and "shortAddress". J5
        /// expects these values in the report's Port and Address columns, for example 1 and 12.
        /// </summary>
        private class Device : ElementDataItems
        {
            public Device(string title, byte port, byte address)
            {
                titel.Text = title;
                var p = new ValidByte(new DataItemDiscriptor("port"), this) { ValidWert = port };
                var a = new ValidByte(new DataItemDiscriptor("shortAddress"), this) { ValidWert = address };
                dataItems.Add(p);
                dataItems.Add(a);
            }
        }

        /// <summary>
        /// Runs work on a new STA thread, which WinForms needs. An exception is rethrown wrapped so
        /// the test shows it. A thread still running after 30 seconds fails the test.
        /// </summary>
        private static T OnUiThread<T>(Func<T> work)
        {
            T result = default(T);
            Exception error = null;
            var thread = new Thread(() => { try { result = work(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000));
            if (error != null)
                throw new Exception("UI thread failed", error);
            return result;
        }

        private static string[] LogLines(Action work)
        {
            // Each call gets its own GUID folder, so lines from other runs or tests can't mix in.
            string file = Path.Combine(Path.GetTempPath(), "errortest_" + Guid.NewGuid().ToString("N"), "log.csv");
            ProtocolCenter.LogFile = file;
            work();
            ProtocolCenter.Terminate();
            // If nothing was logged, the file may not exist, and the result is then empty.
            string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            // Moves the log to another file in the same folder, so logging done after this call
            // can't add to the file just read.
            ProtocolCenter.LogFile = Path.Combine(Path.GetDirectoryName(file), "next.csv");
            // Drops everything up to the first ';' and the space after it, so "<time>; ERROR;
            // Hall; Open" becomes "ERROR; Hall; Open".
            return lines.Select(l => l.Substring(l.IndexOf(';') + 2)).ToArray();
        }

        [Fact]
        public void J4_ErrorContainerCollectsMergesAndLogs()
        {
            var hall = new Device("Hall", 1, 2);
            var errors = new ErrorContainer(true);
            var other = new ErrorContainer();
            string[] lines = LogLines(() =>
            {
                // The expected first line shows the text twice, with the last argument in
                // parentheses: "Timeout - Timeout (Room 1)".
                errors.AddError("", "Timeout", hall, "Room 1");
                // An error with the same text already exists, so nothing is added. This adds up to
                // 5 entries: Timeout, Open, Maybe, Lost, Slow.
                errors.AddErrorIfNotExist("", "Timeout", hall);
                errors.AddErrorIfNotExist("", "Open", hall);
                errors.AddErrorIfNotExist("", "Open", hall);
                errors.AddWarningIfNotExist("IDS_Maybe", "Maybe", hall);
                errors.AddWarningIfNotExist("IDS_Maybe", "Maybe", hall);
                other.AddError("Lost", null);
                other.AddWarning("Slow", null);
                errors.AddErrorContainer(other);
            });
            Assert.Equal(5, errors.Count);
            Assert.True(errors.ExistError());
            Assert.Equal("Timeout, Open, Maybe, Lost, Slow", errors.ToString());
            // Seven adds and one merge give only four lines: the repeated Open and Maybe and the
            // warning Slow write nothing.
            Assert.Equal(new[] {
                "ERROR; Hall; Timeout - Timeout (Room 1)",
                "ERROR; Hall; Open",
                "WARNING; Hall; Maybe",
                "ERROR; ; Lost" }, lines);
        }

        [Fact]
        public void ErrorItem_TextsSourcesAndReasons()
        {
            // ToString is expected to show the resource text of the id, "Yes", after the fifth
            // argument in brackets. The log line takes its source from the last argument, "panel".
            var item = new ErrorItem(ErrorItem.TypeErrorClass.Info, "IDS_Yes", "yes", null, "Hall", "", "panel");
            Assert.Equal("[Hall] Yes", item.ToString());
            Assert.Equal("", new ErrorItem(ErrorItem.TypeErrorClass.Error, null, null, null, null, null, null).ToString());
            var errors = new ErrorContainer();
            string[] lines = LogLines(() =>
            {
                item.WriteToLogFile();
                new ErrorItem(ErrorItem.TypeErrorClass.Warning, "", "", new Device("", 1, 2), new Device("Lamp", 1, 3), "Hall").WriteToLogFile();
                // The duplicate check depends on the source: "Fault" from "panel" twice counts
                // once, and from "other" it adds a second entry. None of these adds writes a line.
                errors.AddErrorIfNotExist("", "Fault", "panel");
                errors.AddErrorIfNotExist("", "Fault", "panel");
                errors.AddErrorIfNotExist("", "Fault", "other");
            });
            Assert.Equal(2, errors.Count);
            Assert.Equal(new[] { "INFO; panel; Yes - yes (Hall)", "WARNING; Element - Lamp;  - Hall" }, lines);
        }

        private static string OpenReport(ErrorContainer errors, bool deviceInfos, out string title, out string button)
        {
            string[] seen = OnUiThread(() =>
            {
                string[] found = null;
                // CreateControl gives the host a handle, so the dialog can be opened on this
                // thread although OpenResultDialog is called from another one.
                var host = new Form();
                host.CreateControl();
                // A WinForms timer ticks on this thread whenever the loop below pumps messages, so
                // it can reach the modal dialog while that is open.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Waits until the shown dialog has built its report.
                    var dialog = Application.OpenForms.OfType<ErrorContainerResultForm>().FirstOrDefault();
                    if (dialog == null || dialog.ReportHtml == null)
                        return;
                    timer.Stop();
                    // The dialog is expected to have exactly one button. Clicking it closes the
                    // dialog, so OpenResultDialog returns and the caller thread ends.
                    var ok = dialog.Controls.OfType<Button>().Single();
                    found = new[] { dialog.Text, ok.Text, dialog.ReportHtml };
                    ok.PerformClick();
                };
                timer.Start();
                // Called from another thread, so the dialog opens on the host's thread.
                var caller = new Thread(() => errors.OpenResultDialog(host, deviceInfos));
                caller.Start();
                // The caller thread blocks while the dialog is open, so messages are pumped here
                // until it ends.
                while (caller.IsAlive)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                timer.Dispose();
                host.Dispose();
                // When no dialog appeared, the result is three nulls, which the empty-container
                // test checks.
                return found ?? new string[3];
            });
            title = seen[0];
            button = seen[1];
            return seen[2];
        }

        [Fact]
        public void J5_OpenResultDialogShowsTheHtmlReport()
        {
            var errors = new ErrorContainer();
            // The angle brackets here and the ampersand below check that the report HTML-escapes
            // comment text.
            errors.AddError("", "Lamp <failed>", new Device("Hall", 1, 12));
            errors.AddWarning("Low & slow", null);
            string html = OpenReport(errors, true, out string title, out string button);
            Assert.Equal("Error report", title);
            Assert.Equal("OK", button);
            Assert.StartsWith("<!DOCTYPE html>", html);
            Assert.Contains("<h2>Errors and warnings</h2>", html);
            Assert.Contains("<tr><th style=\"text-align:left\">Typ</th><th style=\"text-align:left\">Device</th><th style=\"text-align:left\">Port</th><th style=\"text-align:left\">Address</th><th style=\"text-align:left\">Comment</th></tr>", html);
            Assert.Contains("<tr><td>Error</td><td>Hall</td><td style=\"text-align:center\">1</td><td style=\"text-align:center\">12</td><td>Lamp &lt;failed&gt;</td></tr>", html);
            Assert.Contains("<tr><td>Warning</td><td></td><td style=\"text-align:center\"></td><td style=\"text-align:center\"></td><td>Low &amp; slow</td></tr>", html);
        }

        [Fact]
        public void ErrorContainer_ReportWithoutDeviceColumnsAndEmptyContainer()
        {
            var errors = new ErrorContainer();
            // With deviceInfos false, the report rows have three cells and no Port or Address
            // columns.
            errors.AddWarning("w", null, null, "", "");
            string html = OpenReport(errors, false, out _, out _);
            Assert.Contains("<tr><td>Warning</td><td></td><td></td></tr>", html);
            Assert.DoesNotContain(">Port<", html);
            // Nothing to show: no dialog.
            Assert.Null(OpenReport(new ErrorContainer(), true, out string title, out _));
            Assert.Null(title);
        }
    }
}
