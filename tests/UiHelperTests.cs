/*
 * Runs WinForms helpers on a dedicated STA thread with a shown form: TextOutControl writing,
 * appending and trimming, a write and a visibility change from a worker thread, and IDS_ key
 * replacement across labels, buttons, tool strips, drop-downs and menus. The thread's observations
 * are kept in locals and asserted only after Join, on the test thread. The test then checks a
 * context menu item built from a key and a ResourceManager whose table comes from a registered
 * factory. The static Language is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Xunit;

namespace Tests
{
    public class UiHelperTests
    {
        [Fact]
        public void J14_TextOutInvokeMenuAndResourceHelpers()
        {
            string[] lines = null, texts = null;
            bool panelVisible = true;
            var form = new Form();
            var text = new TextOutControl { MaxCharakter = 10 };
            var panel = new Panel();
            var label = new Label { Text = "IDS_OK" };
            var button = new Button { Text = "Yes" };
            var strip = new ToolStrip();
            var drop = new ToolStripDropDownButton("IDS_Maybe");
            drop.DropDownItems.Add("IDS_Unknown");
            strip.Items.Add(new ToolStripButton("IDS_Yes") { ToolTipText = "IDS_No" });
            strip.Items.Add(drop);
            var menuBar = new MenuStrip();
            menuBar.Items.Add("IDS_OK");
            panel.Controls.Add(label);
            form.Controls.AddRange(new Control[] { text, panel, button, strip, menuBar });

            // WinForms controls need an STA thread, so the UI work runs on its own thread rather
            // than on the test runner's thread.
            var ui = new Thread(() =>
            {
                form.Show();
                text.TextOut("first");
                text.TextAdd(" line");
                // The worker writes and hides the panel from another thread.
                var worker = new Thread(() =>
                {
                    text.TextOut("second");
                    InvokeUtil.SetSaveVisible(panel, false);
                });
                worker.Start();
                // The UI thread pumps messages until the worker ends. Any call the helpers marshal
                // to this thread is processed, where a plain Join would leave it waiting.
                while (worker.IsAlive)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // The text is read from the control's first child and split on CRLF.
                lines = text.Controls[0].Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                panelVisible = panel.Visible;
                // Past MaxCharakter (at least 1000) the older half goes before the new line.
                text.Clear();
                text.TextOut(new string('a', 1001));
                // Worked: 1001 'a' characters exceed the limit, so only the last 501 are kept,
                // then CRLF, then "end".
                text.TextOut("end");
                lines = lines.Concat(new[] { text.Controls[0].Text }).ToArray();
                // Walks the whole form. Keys in texts, tooltips, drop-down items and menu items
                // are replaced, and a plain "Yes" stays as it is.
                ResourceHelper.RecurseThroughText(form);
                texts = new[] { label.Text, button.Text, strip.Items[0].Text, strip.Items[0].ToolTipText, drop.Text, drop.DropDownItems[0].Text, menuBar.Items[0].Text };
                form.Close();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Fails instead of hanging if the UI thread never finishes within 30 seconds.
            Assert.True(ui.Join(30000));
            Assert.Equal(new[] { "first line", "second" }, lines.Take(2));
            Assert.Equal(new string('a', 501) + "\r\nend", lines[2]);
            Assert.False(panelVisible);

            Assert.Equal(new[] { "OK", "Yes", "Yes", "No", "Maybe", "Unknown", "OK" }, texts);

            var menu = MenueUtil.MakeContextMenuStrip();
            object clicked = null;
            // The key becomes the item's Name, its translation the Text, and 42 the Tag handed to
            // the click handler.
            MenueUtil.AddContextMenuItem(menu, "IDS_Yes", 42, (s, e) => clicked = ((ToolStripItem)s).Tag);
            var item = (ToolStripMenuItem)menu.Items[0];
            item.PerformClick();
            Assert.Equal(new object[] { "Yes", "IDS_Yes", 42 }, new object[] { item.Text, item.Name, clicked });

            // A registered factory's table serves the chosen language, by key and by wording.
            Resource.GetString("IDS_Yes");
            // The factory fills a "deu" table and runs when the manager is constructed. Removing
            // it right after keeps other managers from getting the table.
            Factory german = rm => rm.texts["deu"] = new Dictionary<string, string> { { "IDS_Yes", "Ja" } };
            ResourceManager.factories.Add(german);
            var manager = new ResourceManager(Const.ResText) { defaultLanguage = "eng" };
            ResourceManager.factories.Remove(german);
            string before = ResourceManager.Language;
            try
            {
                // "de-DE" selects the "deu" table. A key missing there falls back to the "eng"
                // default ("No"), an unknown key comes back as the key itself, and
                // GetObjectFromText maps the wording "Yes" to "Ja".
                ResourceManager.Language = "de-DE";
                Assert.Equal(new object[] { "Ja", "No", "Ja", "IDS_Missing" },
                    new[] { manager.GetObject("IDS_Yes"), manager.GetObject("IDS_No"), manager.GetObjectFromText("Yes"), manager.GetObject("IDS_Missing") });
            }
            finally
            {
                // Language is static, so it is restored even when an assertion fails.
                ResourceManager.Language = before;
            }
        }
    }
}
