/*
 * Defines Room, a test element with two data items, and Wait, a polling helper, then tests the
 * Common library. Elements queue change messages, and ChangeMessageCenter.Action hands them to
 * listeners, with merging, filters, blocking and recall handlers. Other tests cover the element
 * tree with add, delete and lookups, valid values and their messages, an XML write and read-back,
 * and depth-first walking with ElementListChain. KNX address, colour, weekday and container
 * helpers are tested too. The message center is static and shared, so some tests call Action to
 * flush messages from their own setup before they listen, and the assembly attribute keeps tests
 * from running in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Common;
using Xunit;

// The change message center and the logbook are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// An element with two data items, as a program's own ElementDataItems subclass has them.
    /// </summary>
    public class Room : ElementDataItems
    {
        public ValidByte level;
        public ValidString label;

        /// <summary>
        /// Sets both the name and the xml name to the given text. The descriptors "level" and
        /// "label" are the names that change messages and data item lookups use for the two items.
        /// </summary>
        public Room(string xmlName)
        {
            this.xmlName = xmlName;
            name = xmlName;
            level = new ValidByte(new DataItemDiscriptor("level"), this);
            label = new ValidString(new DataItemDiscriptor("label"), this);
            dataItems.Add(level);
            dataItems.Add(label);
        }
    }

    /// <summary>
    /// Waits for what the library's background threads do.
    /// </summary>
    internal static class Wait
    {
        /// <summary>
        /// Polls the condition until it holds, for at most 30 s (CI shares two cores), then asserts it.
        /// </summary>
        public static void For(Func<bool> condition)
        {
            // Checks the condition every 10 ms and returns once it holds. After 30 s it checks
            // once more, so a timeout fails as an assertion instead of hanging.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 30000)
                System.Threading.Thread.Sleep(10);
            Assert.True(condition());
        }
    }

    public class CoreTests
    {
        /// <summary>
        /// Appends every message that passes the filter to the returned list, which fills only when
        /// Action delivers.
        /// </summary>
        private static List<ChangeMessage> Listen(Element element, TypeMessageFilter filter, StringContainer names)
        {
            var received = new List<ChangeMessage>();
            var helper = new MessageListenerHelper(null, m => received.Add(m), filter, names, "test");
            helper.Connect(element);
            return received;
        }

        [Fact]
        public void J3_ElementChangeReachesConnectedListenerOnAction()
        {
            var room = new Room("room");
            var received = new List<string>();
            // SendChangeMessage only queues a message; the listener sees nothing until Action
            // delivers it.
            var helper = new MessageListenerHelper(new Control(), m => received.Add(m.name), true, "test");
            helper.Connect(room);
            room.SendChangeMessage("level");
            Assert.Empty(received);
            ChangeMessageCenter.Action();
            Assert.Equal(new[] { "level" }, received);

            // A transmit delegate that throws stops neither this message nor the next one.
            var other = new Room("other");
            helper.Connect(other);
            // The transmit delegate throws for every message, yet the asserted list shows both
            // queued messages still reach the listener.
            ChangeMessageCenter.dlgTransmittChangeMessage = m => { throw new InvalidOperationException(); };
            try
            {
                room.SendChangeMessage("label");
                other.SendChangeMessage("level");
                ChangeMessageCenter.Action();
            }
            finally
            {
                ChangeMessageCenter.dlgTransmittChangeMessage = null;
            }
            Assert.Equal(new[] { "level", "label", "level" }, received);

            // After Disconnect neither room reaches the listener, so the count stays at 3.
            helper.Disconnect();
            room.SendChangeMessage("label");
            other.SendChangeMessage("label");
            ChangeMessageCenter.Action();
            Assert.Equal(3, received.Count);
        }

        [Fact]
        public void ChangeMessagesOfOneListenerAreMergedIntoOneChainAndRepeatsDropped()
        {
            var room = new Room("room");
            var chains = 0;
            var names = new List<string>();
            // The listener follows each chain through its chain link and counts one call per
            // chain.
            room.changeMessageListener.Add(m => { chains++; for (var c = m; c != null; c = c.chain) names.Add(c.name); }, TypeMessageFilter.All, null, null);
            room.SendChangeMessage("level");
            room.SendChangeMessage("label");
            room.SendChangeMessage("level");
            ChangeMessageCenter.Action();
            // Three sends before one Action arrive as a single chain in first-send order, with the
            // repeated "level" dropped.
            Assert.Equal(1, chains);
            Assert.Equal(new[] { "level", "label" }, names);
        }

        [Fact]
        public void FiltersBlockingAndCenterFilterDropMessages()
        {
            var room = new Room("room");
            // Only messages named "label" pass this filter, and the second listener takes only add
            // and remove messages.
            var onlyLabel = Listen(room, TypeMessageFilter.OnlyChangeMessageFilterPositiv, new StringContainer("label"));
            var addRemove = Listen(room, TypeMessageFilter.OnlyAddRemove, null);
            // A filter judges a merged chain as a whole, so each message gets its own Action.
            room.SendChangeMessage("level");
            ChangeMessageCenter.Action();
            room.SendChangeMessage("label");
            ChangeMessageCenter.Action();
            // Adding a child is what produces the AddElement message.
            room.Add(new Room("child"));
            ChangeMessageCenter.Action();
            Assert.Equal("label", Assert.Single(onlyLabel).name);
            Assert.Equal(TypeMessage.AddElement, Assert.Single(addRemove).type);

            // A message sent while blocking is on is dropped. One that the center filter rejects,
            // here by the name "label", is dropped too, so the label listener still holds a single
            // message.
            ChangeMessageCenter.StartBlockMessages();
            room.SendChangeMessage("label");
            ChangeMessageCenter.StopBlockMessages();
            ChangeMessageCenter.StartFilter(m => m.name != "label");
            room.SendChangeMessage("label");
            ChangeMessageCenter.StopFilter();
            ChangeMessageCenter.Action();
            Assert.Single(onlyLabel);
        }

        [Fact]
        public void ChildMessagesReachParentListenersOnlyWithAFilter()
        {
            var parent = new Room("parent");
            var forwarded = new Room("forwarded");
            var silent = new Room("silent");
            // A child added with a filter forwards its messages to the parent's listeners; one
            // added without a filter does not.
            parent.Add(forwarded, TypeMessageFilter.All);
            parent.Add(silent);
            // Flushes the add messages before the listener is connected.
            ChangeMessageCenter.Action();
            var received = Listen(parent, TypeMessageFilter.All, null);
            forwarded.level.ValidWert = 3;
            silent.level.ValidWert = 3;
            ChangeMessageCenter.Action();
            ChangeMessageCenter.Action();
            var message = Assert.Single(received);
            Assert.Equal("level", message.name);
            // The forwarded message names the child as its element, not the parent.
            Assert.Same(forwarded, message.element);

            // Two changes before one Action are merged into one chain, which goes on whole.
            received.Clear();
            forwarded.level.ValidWert = 4;
            forwarded.label.ValidText = "x";
            ChangeMessageCenter.Action();
            Assert.Equal(new[] { "level", "label" }, received.ConvertAll(m => m.name));
        }

        [Fact]
        public void RecallHandlerFiresAfterDelayDividedByInterval()
        {
            var fired = new List<object>();
            // A delay of three intervals with a tag: nothing has fired after two Actions, and the
            // tag has fired after four.
            ChangeMessageCenter.AddRecallHandler(3 * ChangeMessageCenter.actionTimeInterval, (a, b, c) => fired.Add(a), "tag", null, null);
            // A delay one below the interval: the assertion shows this handler does not fire
            // within the four Actions.
            ChangeMessageCenter.AddRecallHandler(ChangeMessageCenter.actionTimeInterval - 1, (a, b, c) => fired.Add("too short"));
            ChangeMessageCenter.Action();
            ChangeMessageCenter.Action();
            Assert.Empty(fired);
            ChangeMessageCenter.Action();
            ChangeMessageCenter.Action();
            Assert.Equal(new object[] { "tag" }, fired);
        }

        [Fact]
        public void ElementTreeAddDeleteUsersAndLookups()
        {
            var root = new Room("root");
            // With this flag, a change in the child count sends a "toString" message, which the
            // positive filter lets through.
            root.generateToStringMessageWithCountChange = true;
            var received = Listen(root, TypeMessageFilter.ChangeMessageFilterPositiv, new StringContainer("toString"));
            var a = new Room("a");
            var b = new Room("b");
            Assert.Null(root.container);
            // Add returns the child's index: 0, then 1.
            Assert.Equal(0, root.Add(a));
            Assert.Equal(1, root.Add(b));
            var leaf = new Room("leaf");
            b.Add(leaf);
            // Index 2 is past the two direct children, so the result is null. The name lookup
            // below still finds the grandchild "leaf" under b.
            Assert.Null(root.GetElement(2));
            Assert.Same(leaf, root.GetElementByXmlName("leaf", 0));
            // Looking upward, leaf finds root by xml name through its users. Its user 0 is b, the
            // element it was added to.
            Assert.Same(root, leaf.UserGetElementByXmlName("root"));
            Assert.Same(b, leaf.UserGetElement(0));
            // Delete returns the removed child's index, 1, and then -1 once b is gone; b is left
            // with no users.
            Assert.Equal(1, root.Delete(b));
            Assert.Equal(-1, root.Delete(b));
            Assert.Equal(0, b.UserCount);
            // With these three flags, deleting a, which is still at index 0, returns -1.
            Assert.Equal(-1, root.Delete(a, true, false, true));
            ChangeMessageCenter.Action();
            Assert.Contains(received, m => m.name == "toString");
        }

        [Fact]
        public void J8_ValidValueChangeSendsMessageForItsName()
        {
            var room = new Room("room");
            var received = Listen(room, TypeMessageFilter.All, null);
            // Two assignments of 7 and one Text change give exactly one "level" and one "label"
            // message.
            room.level.ValidWert = 7;
            room.level.ValidWert = 7;
            room.label.Text = "hall";
            // Text sets the text but leaves Valid false, and the "label" message is still sent.
            Assert.False(room.label.Valid);
            ChangeMessageCenter.Action();
            Assert.Equal(new[] { "level", "label" }, received.ConvertAll(m => m.name));
            Assert.Equal("7", room.level.ToStringObject().Text);
            // Clear makes the value invalid.
            room.level.Clear();
            Assert.False(room.level.Valid);

            var colour = new ValidColour(new DataItemDiscriptor("colour"), room);
            // Flushes the messages so far, so that only the colour change is checked.
            ChangeMessageCenter.Action();
            received.Clear();
            Assert.True(colour.SetXY(0.5, 0.25));
            Assert.True(colour.Valid);
            // The expected text matches 0.5 and 0.25 of 65535 with the fraction dropped: 32767 and
            // 16383.
            Assert.Equal("32767 - 16383", colour.ToString());
            ChangeMessageCenter.Action();
            Assert.Equal(new[] { "colour" }, received.ConvertAll(m => m.name));
        }

        [Fact]
        public void J10_ElementTreeWrittenToXmlReadsBackTheSameValues()
        {
            // The XML goes to a temp file, and the writer is closed before the reader opens the
            // file.
            string path = Path.GetTempFileName();
            var room = new Room("room");
            room.Add(new Room("lamp"));
            room.Add(new Room("lamp"));
            room.level.ValidWert = 200;
            room.label.ValidText = "Hall <1>";
            ((Room)room.GetElement(0)).level.ValidWert = 5;
            ((Room)room.GetElement(1)).label.ValidText = "Ceiling";
            var writer = new Common.XmlWriter(path);
            room.WriteXml(writer);
            writer.Xml.Close();

            var copy = new Room("room");
            // The copy gets the same two "lamp" children before reading, so the read values have
            // children to go into.
            copy.Add(new Room("lamp"));
            copy.Add(new Room("lamp"));
            var reader = new Common.XmlReader(path);
            Assert.True(copy.ReadXml(reader));
            reader.Xml.Close();
            Assert.Equal(200, copy.level.Wert);
            // Text containing "<" and ">" reads back unchanged.
            Assert.Equal("Hall <1>", copy.label.Text);
            // The n-th child of a name reads into the n-th own child of that name.
            Assert.Equal(5, ((Room)copy.GetElement(0)).level.Wert);
            // Items that were never made valid in the source stay invalid in the copy.
            Assert.False(((Room)copy.GetElement(0)).label.Valid);
            Assert.False(((Room)copy.GetElement(1)).level.Valid);
            Assert.Equal("Ceiling", ((Room)copy.GetElement(1)).label.Text);
            File.Delete(path);
        }

        [Fact]
        public void ElementDataItemsCheckSetAndInvalidate()
        {
            var room = new Room("room");
            room.level.ValidWert = 4;
            room.label.ValidText = "x";
            var range = new ValueRange();
            // With one valid value of 4, the captured range prints "4 (1)".
            room.CaptureValueRange("level", ref range, false);
            Assert.Equal("4 (1)", range.ToString());
            Assert.Equal("4", room.GetDataItemStringObject(new DataItemDiscriptor("level")).Text);
            var names = new StringContainer("level", "other");
            // "level" exists on the room, so it is removed from the names, leaving only "other".
            room.RemoveExistingDataItemDiscriptors(names);
            Assert.Equal(1, names.Count);
            var list = new DataItemDiscriptorList();
            list.AddItem(new DataItemDiscriptor("label"));
            // Only the listed descriptor, "label", is made invalid.
            room.SetInvalid(list, null);
            Assert.False(room.label.Valid);
            Assert.True(room.level.Valid);
            string value = "9", error = null;
            Assert.False(room.SetDataItem("level", null, ref value, ref error));
        }

        [Fact]
        public void J11_ElementListChainWalksThreeLevelsDepthFirst()
        {
            var root = new Room("root");
            var a = new Room("a");
            var b = new Room("b");
            root.Add(a);
            root.Add(b);
            a.Add(new Room("a1"));
            a.Add(new Room("a2"));
            b.Add(new Room("b1"));
            // The loop tries Down on the innermost chain level and records the element it reaches.
            // When Down fails it goes Up, and an Up that fails at the root ends the walk, which
            // gives depth-first order.
            var chain = new ElementListChain(root);
            var seen = new List<string>();
            while (true)
            {
                ElementListChain actual = chain.ActualChainItem;
                if (actual.Down())
                {
                    seen.Add(chain.ActualElement.name);
                }
                else if (!actual.Up())
                {
                    break;
                }
            }
            Assert.Equal(new[] { "a", "a1", "a2", "b", "b1" }, seen);
            Assert.True(chain.SeenAllSubElements());
            // Reset returns the chain to the root alone, before its first element.
            chain.Reset();
            Assert.True(chain.IsOnlyRoot());
            Assert.True(chain.BeforeFirstPosition());

            // Up from the last child of the root reaches the root: nothing is left to enter.
            var single = new ElementListChain(b);
            // Starting on b, Down reaches its only child, b1.
            Assert.True(single.Down());
            Assert.False(single.ActualChainItem.Up());
        }

        [Fact]
        public void J12_KnxColourAndDayOfWeekConversions()
        {
            // "1/2/3" packs main 1 into the top 5 bits, middle 2 into the next 3 and sub 3 into
            // the low byte: 0x0800 + 0x0200 + 3 = 0x0A03.
            ValidUInt16 address = KnxUtil.FromString("1/2/3");
            Assert.Equal(0x0A03, address.Wert);
            Assert.Equal("1/2/3", KnxUtil.ToString(address));
            // Main 40 and middle 9 are out of range and come back as their maxima, 31 and 7.
            Assert.Equal("31/7/255", KnxUtil.ToString(KnxUtil.FromString("40/9/255")));
            // "-" gives an invalid value, which prints as "-" again.
            Assert.False(KnxUtil.FromString("-").Valid);
            Assert.Equal("-", KnxUtil.ToString(KnxUtil.FromString("-")));
            // 0x1203 prints as its high nibble, its next nibble and its low byte: 1.2.3.
            Assert.Equal("1.2.3", KnxUtil.ToAddressString(0x1203));

            Assert.Equal("(255; 128; 0)", ColorStringUtil.ColorToString(ColorStringUtil.StringToColor("(255; 128; 0)")));
            // A text with only two parts gives White.
            Assert.Equal(System.Drawing.Color.White.ToArgb(), ColorStringUtil.StringToColor("1,2").ToArgb());
            // Red, green and blue are packed from high to low: 0xFF8000.
            Assert.Equal(0xFF8000u, ColorStringUtil.StringToLongColorNumber("255,128,0"));
            // The top byte, 0x12, is ignored when printing.
            Assert.Equal("(255; 128; 0)", ColorStringUtil.LongColorNumberToString(0x12FF8000));

            // Sunday maps to 7, and byte 0 maps back to Monday.
            Assert.Equal(7, DayOfWeekHelper.DayOfWeekToByte(DayOfWeek.Sunday));
            Assert.Equal(DayOfWeek.Sunday, DayOfWeekHelper.ByteTDayOfWeek(7));
            Assert.Equal(DayOfWeek.Monday, DayOfWeekHelper.ByteTDayOfWeek(0));
        }

        [Fact]
        public void J13_ContainersCarriersAndRecallItems()
        {
            var tags = new TagDataExpander("a", 2);
            // The expander built from "a" and 2 matches "a" at index 0 but not "2" at index 1, and
            // index 5 gives null.
            Assert.True(tags.Check(0, "a"));
            Assert.False(tags.Check(1, "2"));
            Assert.Null(tags.Get(5));

            var a = new Room("a");
            var b = new Room("b");
            var pairs = new DoubleElementContainer();
            Assert.True(pairs.Add(a, b));
            // b is already paired, so adding it again fails, and so does a null pair; removing b
            // leaves no pairs.
            Assert.False(pairs.Add(b, new Room("c")));
            Assert.False(pairs.Add(null, null));
            pairs.Remove(b);
            Assert.Equal(0, pairs.Count);

            var buttons = new ButtonParameterContainer();
            Assert.Equal(0, buttons.Count);
            buttons.Add("tip", null, null, "tag");
            // A null entry is kept and reads back as null.
            buttons.Add(null);
            Assert.Equal("tag", buttons[0].tag);
            Assert.Null(buttons[1]);

            var carrier = new DragElemenCarrier(a);
            // A null sub-element is ignored.
            carrier.AddSubElement(null);
            Assert.False(carrier.ExistSubElements);
            carrier.AddSubElement(b);
            Assert.True(carrier.ExistSubElements);
            // The carrier, wrapped in a DataObject, yields its main element a from the drag event.
            var drag = new DragEventArgs(new DataObject(carrier), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            Assert.Same(a, DragElemenCarrier.GetElement(drag));

            int calls = 0;
            // With a count of 2 the handler runs only on the second ActionTimer call, which
            // returns true; the third call returns false and does not run it again.
            var recall = new RecallItem(2, (x, y, z) => calls++, null, null, null);
            Assert.False(recall.ActionTimer());
            Assert.True(recall.ActionTimer());
            Assert.False(recall.ActionTimer());
            Assert.Equal(1, calls);
        }
    }
}
