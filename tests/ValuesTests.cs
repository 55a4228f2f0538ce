/*
 * Exercises the progress tracker, value ranges, data item editors, time texts and options through
 * their public calls. Each test builds the objects it needs, drives them with entered texts or
 * captured values, and asserts the rewritten text, the stored value or the reported state. Editor
 * tests go through a small Items container, so each entry takes the same path a real element uses:
 * CheckDataItem, then SetDataItem, then GetDataItemStringObject to read it back. The options tests
 * share static state in Options and the queue in ChangeMessageCenter, so each test puts back what
 * it changed or drains the queue itself.
 */
using System.Globalization;
using System.Threading;
using Common;
using Xunit;
using State = Common.ValueRange.TypeValueRangeState;
using Res = Common.DataItemEditor_Number.TypeResolution;

namespace Tests
{
    public class ValuesTests
    {
        /// <summary>
        /// Element container that lets a test add its own data items directly to the inherited
        /// dataItems list and get the same item back, typed.
        /// </summary>
        class Items : ElementDataItems
        {
            public T Add<T>(T item) where T : ValidBase
            {
                dataItems.Add(item);
                return item;
            }
        }

        /// <summary>
        /// Runs before each test, because xUnit makes a new instance for every fact.
        /// </summary>
        public ValuesTests()
        {
            // Invariant culture makes numbers parse and print with a dot, as in "1.5...2.5" and
            // "12.3" below.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // English makes the translated texts such as "Yes", "No" and "Maybe" match the
            // expected strings.
            ResourceManager.Language = "en";
        }

        /// <summary>
        /// Builds a T through its (descriptor, container) constructor, with the given editor
        /// attached, and adds it to items. Activator throws if T has no such constructor.
        /// </summary>
        static T Item<T>(Items items, string name, DataItemEditor_Base editor) where T : ValidBase
        {
            var discriptor = new DataItemDiscriptor(name) { DataItemEditor = editor };
            return items.Add((T)System.Activator.CreateInstance(typeof(T), discriptor, items));
        }

        /// <summary>
        /// Enters a text the way a user would. The check and the set must both succeed. The text
        /// the editor rewrote through ref is returned, so a caller can assert clamping, e.g. "250"
        /// becoming "200 lx".
        /// </summary>
        static string Enter(Items items, string name, string text)
        {
            string error = null;
            Assert.True(items.CheckDataItem(name, null, ref text, ref error));
            Assert.True(items.SetDataItem(name, null, ref text, ref error));
            return text;
        }

        /// <summary>
        /// Looks the item up by name and formats its current value with its editor, which is the
        /// text a view would show.
        /// </summary>
        static string Shown(Items items, string name)
        {
            return items.GetDataItemStringObject(items.GetParameterByName(name).DataItem).Text;
        }


        [Fact]
        public void J6_ProgressChannelsStepsAndCancel()
        {
            var progress = new Progress();
            // Two channels, the first with ten steps and the second with five.
            progress.SetSize(2);
            progress.SetStepCount(0, 10);
            progress.SetStepCount(1, 5);
            progress.Start();
            // After Start the tracker counts as busy until Finished.
            Assert.False(progress.IsFree());
            progress.SetStep(0, 3);
            progress.SetStep(1, 1);
            // Partial steps on both channels give a combined value between 0 and 100.
            Assert.Equal(26, progress.progressValue.Wert);
            progress.Finished();
            // Finished forces the value to 100 and frees the tracker.
            Assert.Equal(100, progress.progressValue.Wert);
            Assert.True(progress.IsFree());

            int calls = 0;
            // The handler may run on a timer thread, so the count is increased atomically.
            progress.OnCancelProgress += inAnyCase => Interlocked.Increment(ref calls);
            // CancelAction calls the handlers once straight away.
            progress.CancelAction();
            Assert.Equal(1, calls);
            // A second call arrives later with no further action. After it, timeOutTimer has been
            // released.
            Wait.For(() => calls >= 2);
            Assert.Equal(2, calls);
            Assert.Null(progress.timeOutTimer);

            // A cancel whose work finishes in time leaves the next cancel its own time-out.
            progress.Start();
            progress.CancelAction();
            progress.Finished();
            progress.Start();
            progress.CancelAction();
            // Two immediate calls come from the two cancels, which brings the count from 2 to 4.
            // The fifth call comes from the second cancel's own time-out.
            Assert.Equal(4, calls);
            Wait.For(() => calls >= 5);
            Assert.Equal(100, progress.progressValue.Wert);
        }

        [Fact]
        public void ProgressClampsStepsAndPicksStyle()
        {
            var progress = new Progress();
            // The first ActionStart succeeds and sets value 0 and style 1. A second one while it
            // runs is refused.
            Assert.True(progress.ActionStart(null));
            Assert.Equal(0, progress.progressValue.Wert);
            Assert.Equal(1, progress.progressStyle.Wert);
            Assert.False(progress.ActionStart(null));
            // A step past the channel's count is clamped, here from 7 down to 1, and the last step
            // frees the tracker.
            progress.SetStep(0, 7);
            Assert.Equal(1u, progress.progressChannel[0].step);
            Assert.True(progress.IsFree());
            // AddChannel returns the new channel's index, here 1.
            Assert.Equal(1, progress.AddChannel(4));
            progress.SetStep(1, 2);
            // AddStepCount adds to the existing count: 4 + 5 = 9.
            progress.AddStepCount(1, 5);
            Assert.Equal(30, progress.progressValue.Wert);
            // ToString shows the value, then count/step for each channel: channel 0 is 1/1 and
            // channel 1 is 9/2.
            Assert.Equal("30 (1/1, 9/2)", progress.ToString());
            // Shrinking to one channel and clearing leave the tracker free.
            progress.SetSize(1);
            progress.Clear();
            Assert.True(progress.IsFree());
        }


        [Fact]
        public void J7_ValueRanges()
        {
            var range = new ValueRange();
            range.CaptureValidXxx(new ValidByte { ValidWert = 5 });
            range.CaptureValidXxx(new ValidByte { ValidWert = 9 });
            // Text form is "min...max (count)".
            Assert.Equal("5...9 (2)", range.ToString());
            var items = new Items();
            items.Add(new ValidByte(new DataItemDiscriptor("level"), items)).ValidWert = 2;
            // CaptureValueRange adds the named item's value 2 to the existing range, which lowers
            // the minimum and raises the count to 3.
            items.CaptureValueRange("level", ref range, false);
            Assert.Equal("2...9 (3)", range.ToString());

            var texts = new ValueRange();
            texts.CaptureValidString(new ValidString { ValidText = "Hall" });
            // Texts that differ only in case count as the same, and the first spelling is kept.
            texts.CaptureValidString(new ValidString { ValidText = "hall" });
            Assert.Equal("Hall", texts.ToString());
            // The copy constructor keeps the captured text.
            Assert.Equal("Hall", new ValueRange(texts).ToString());
            var doubles = new ValueRange();
            doubles.CaptureValidDouble(new ValidDouble { ValidWert = 1.5 });
            // Capturing into the copy widens the copy's range to 1.5...2.5.
            var copy = new ValueRange(doubles);
            copy.CaptureValidDouble(new ValidDouble { ValidWert = 2.5 });
            Assert.Equal("1.5...2.5 (2)", copy.ToString());
            // A text that really differs turns the range into IndifferentText.
            texts.CaptureValidString(new ValidString { ValidText = "Office" });
            Assert.Equal(State.IndifferentText, texts.State);

            var colours = NewColourRange();
            Rgb(10, 20).CaptureToValidRangeColour(colours);
            Rgb(30, 40).CaptureToValidRangeColour(colours);
            // Two RGB colours share the same mode, so the range's state stays Value.
            Assert.Equal(State.Value, colours.State);
            Assert.Equal("10 (1)", colours.colourData[0].ToString());

            var numbers = new ValueNumberRange();
            numbers.CaptureSetValue(3);
            numbers.CaptureSetValue(7);
            numbers.CaptureNotSupported();
            Assert.Equal(ValueNumberRange.TypeState.Range, numbers.State);
            Assert.Equal(3u, numbers.ValueMin);
            Assert.Equal(7u, numbers.ValueMax);
            // SourceCount counts every capture, including the unsupported one, while
            // QuestSupportCount counts only the two set values.
            Assert.Equal(3, numbers.SourceCount);
            Assert.Equal(2, numbers.QuestSupportCount);
        }

        /// <summary>
        /// Gives each component slot its own ValueRange before any colour is captured into it.
        /// </summary>
        static ValueRange_Colour NewColourRange()
        {
            var range = new ValueRange_Colour();
            for (int i = 0; i < range.colourData.Length; i++)
                range.colourData[i] = new ValueRange();
            return range;
        }

        /// <summary>
        /// Sets only the first two RGB components and marks the colour as RGB. The third component
        /// is left as constructed.
        /// </summary>
        static ValidColour Rgb(byte red, byte green)
        {
            var colour = new ValidColour();
            colour.rgb[0].ValidWert = red;
            colour.rgb[1].ValidWert = green;
            colour.ValidColourMode = (byte)ValidColour.TypeColourMode.RGB;
            return colour;
        }

        [Fact]
        public void ColourRangeCapturesComponentsWhileModesDifferAndInvalidSticks()
        {
            var range = NewColourRange();
            var mired = new ValidColour();
            mired.SetMired(250);
            mired.CaptureToValidRangeColour(range);
            Rgb(10, 20).CaptureToValidRangeColour(range);
            // The mode range spans the numbers of the two different modes, captured from two
            // colours.
            Assert.Equal("1...3 (2)", range.ToString());
            // Once the modes differ, component 0 collects both the mired value 250 and the red
            // value 10.
            Assert.Equal("10...250 (2)", range.colourData[0].ToString());
            // A default colour is invalid. It makes the whole range Invalid, and that state holds
            // while the count keeps rising.
            new ValidColour().CaptureToValidRangeColour(range);
            Assert.Equal("Invalid (3)", range.ToString());
        }

        [Fact]
        public void NumberRangeCountsNotExistAndStartsOverAfterClear()
        {
            var numbers = new ValueNumberRange();
            // CaptureNotExist counts as a source but sets no value.
            numbers.CaptureNotExist();
            numbers.CaptureSetValue(4);
            numbers.CaptureSetValue(4);
            // The same value twice keeps the state at Value rather than Range.
            Assert.Equal(ValueNumberRange.TypeState.Value, numbers.State);
            Assert.Equal(3, numbers.SourceCount);
            // QuestCount counts the two set values and not the missing one.
            Assert.Equal(2, numbers.QuestCount);
            numbers.Clear();
            Assert.Equal(ValueNumberRange.TypeState.Clear, numbers.State);
            // After Clear the next capture starts a new range, so the minimum is 9 and not 4.
            numbers.CaptureSetValue(9);
            Assert.Equal(9u, numbers.ValueMin);
            Assert.Equal(ValueNumberRange.TypeState.Value, numbers.State);
        }


        [Fact]
        public void J9_EditorsCheckSetAndShowDataItems()
        {
            var items = new Items();
            var flag = Item<ValidBool>(items, "flag", new DataItemEditor_Bool());
            // Input is matched without regard to case and rewritten to the editor's own spelling.
            Assert.Equal("Yes", Enter(items, "flag", "YES"));
            Assert.True(flag.Wert);
            Assert.Equal("Yes", Shown(items, "flag"));
            var mixed = new ValueRange();
            mixed.CaptureValidBool(new ValidBool { ValidWert = true });
            mixed.CaptureValidBool(new ValidBool { ValidWert = false });
            // A range that holds both true and false is shown as "Maybe".
            Assert.Equal("Maybe", new DataItemEditor_Bool().ToStringObject(mixed).Text);

            var listText = new DataItemEditor_ListToString();
            listText.AddItem("a", "Alpha");
            listText.AddItem("b", "Beta");
            var text = Item<ValidString>(items, "text", listText);
            // The shown text "Beta" is found without regard to case, and its id "b" is stored.
            Enter(items, "text", "beta");
            Assert.Equal("b", text.Text);
            Assert.Equal("Beta", Shown(items, "text"));
            string unknown = "Gamma", error = null;
            // A text that is not in the list fails both the check and the set, and the stored id
            // stays "b".
            Assert.False(items.CheckDataItem("text", null, ref unknown, ref error));
            Assert.False(items.SetDataItem("text", null, ref unknown, ref error));
            Assert.Equal("b", text.Text);

            var listByte = new DataItemEditor_ListToByte();
            listByte.AddItem(7, "Seven");
            var code = Item<ValidByte>(items, "code", listByte);
            Enter(items, "code", "seven");
            Assert.Equal(7, code.Wert);

            var lux = Item<ValidUInt16>(items, "lux", new DataItemEditor_Number(0, 200, Res.Decimals_0, "lx"));
            // 250 is above the maximum 200, so it is clamped and shown with its unit.
            Assert.Equal("200 lx", Enter(items, "lux", "250"));
            Assert.Equal(200, lux.Wert);
            // The last argument makes the editor write 300 = 0x012C into two bytes, high byte
            // first.
            var wide = new DataItemEditor_Number(0, 65535, Res.Decimals_0, null, 2);
            string entry = "300";
            byte[] array = null;
            Assert.True(wide.SetDataItem(ref entry, ref error, ref array));
            Assert.Equal(new byte[] { 0x01, 0x2C }, array);
            Assert.Equal("300", wide.ToStringObject(array).Text);

            var mired = Item<ValidUInt16>(items, "mired", new DataItemEditor_Number(0, 1000, Res.Mired));
            Enter(items, "mired", "250");
            // A mired value is shown as colour temperature: 1,000,000 / 250 = 4000 K.
            Assert.Equal("4000 K", Shown(items, "mired"));

            var minute = Item<ValidUInt16>(items, "minute", new DataItemEditor_Number(0, 1439, Res.Minute));
            // 25:00 is beyond the maximum 1439 minutes, which is 23 * 60 + 59, so it becomes
            // "23:59".
            Assert.Equal("23:59", Enter(items, "minute", "25:00"));
            Enter(items, "minute", "1:30");
            // Hours are shown with two digits.
            Assert.Equal("01:30", Shown(items, "minute"));

            var weekDay = Item<ValidByte>(items, "weekDay", new DataItemEditor_WeekDay());
            Enter(items, "weekDay", "200");
            // 200 is clamped to 127.
            Assert.Equal(127, weekDay.Wert);

            var start = Item<ValidUInt16>(items, "start", new DataItemEditor_StartTime());
            // 1500 is clamped to 1439 and shown as a plain number.
            Assert.Equal("1439", Enter(items, "start", "1500"));

            var offset = Item<ValidInt16>(items, "offset", new DataItemEditor_OffsetTime());
            // A three-hour offset is clamped to "+02:00".
            Assert.Equal("+02:00", Enter(items, "offset", "3:00"));
            Enter(items, "offset", "-0:45");
            // Negative offsets keep their sign, with two-digit hours.
            Assert.Equal("-00:45", Shown(items, "offset"));

            var file = Item<ValidString>(items, "file", new DataItemEditor_Filename());
            Enter(items, "file", "a.txt");
            Assert.Equal("a.txt", Shown(items, "file"));
            Enter(items, "file", "");
            // An empty file name marks the item invalid.
            Assert.False(file.Valid);

            var colour = Item<ValidUInt32>(items, "colour", new DataItemEditor_RGB());
            // Commas in the entry become "; " in the shown text.
            Assert.Equal("(255; 128; 0)", Enter(items, "colour", "255,128,0"));
            // The components are packed as 255 << 16 | 128 << 8 | 0 = 0xFF8000.
            Assert.Equal(0xFF8000u, colour.Wert);

            var knx = Item<ValidUInt16>(items, "knx", new DataItemEditor_KnxGroupAddress());
            Assert.Equal("1/2/3", Enter(items, "knx", "1/2/3"));
            // The group address packs main << 11 | middle << 8 | sub: 0x800 + 0x200 + 3 = 0x0A03.
            Assert.Equal(0x0A03, knx.Wert);
        }

        [Fact]
        public void NumberEditorRulesClampScaleAndByteOrder()
        {
            var level = new DataItemEditor_Number(1, 100, Res.LevelZero, "%");
            string text = "0", error = null;
            // LevelZero allows 0 below the minimum of 1.
            Assert.True(level.CheckDataItem(ref text, ref error));
            Assert.Equal("0 %", text);
            level = new DataItemEditor_Number(1, 100, Res.Level, "%");
            // Plain Level clamps the same "0 %" text up to the minimum of 1.
            Assert.True(level.CheckDataItem(ref text, ref error));
            Assert.Equal("1 %", text);

            var scaled = new DataItemEditor_Number(0, 1000, 0, 0.1, Res.Decimals_1, null);
            // The 0.1 factor shows 123 as 12.3.
            Assert.Equal("12.3", scaled.ToStringObject(new ValidUInt16 { ValidWert = 123 }).Text);
            var range = new ValueRange();
            range.CaptureUInt32(100);
            range.CaptureUInt32(200);
            // A range is scaled at both ends: 100...200 is shown as "10...20".
            Assert.Equal("10...20", scaled.ToStringObject(range).Text);

            // Without a byte-order argument, 300 = 0x012C is written low byte first.
            var little = new DataItemEditor_Number(0, 65535);
            byte[] array = null;
            text = "300";
            Assert.True(little.SetDataItem(ref text, ref error, ref array));
            Assert.Equal(new byte[] { 0x2C, 0x01 }, array);
            Assert.Equal("300", little.ToStringObject(array).Text);
        }

        [Fact]
        public void DimmFunctionShowsArcPowerAsPercent()
        {
            var dimm = new DimmFunction();
            // Arc power 0 to 254 is shown as a percentage on the DALI logarithmic dimming curve.
            var editor = new DataItemEditor_Number(0, 254, dimm, Res.DaliLevel);
            var level = new ValidByte();
            string text = "100 %", error = null;
            Assert.True(editor.SetDataItem(ref text, ref error, level));
            // "100 %" maps to the top arc power, 254.
            Assert.Equal(254, level.Wert);
            Assert.Equal("100 %", editor.ToStringObject(level).Text);
            Assert.Equal(1.0, dimm.ToNumber("0.1"));
            // 10 % lies at arc power 170 on the curve. 0.1 % is level 1, and 0 % is off.
            Assert.Equal(170.0, dimm.ToNumber("10"));
            Assert.Equal(0.0, dimm.ToNumber("0"));
            level.ValidWert = 1;
            Assert.Equal("0.1 %", editor.ToStringObject(level).Text);
            level.ValidWert = 255;
            // 255 is the DALI MASK value and is shown as that word rather than a percentage.
            Assert.Equal("MASK", editor.ToStringObject(level).Text);
        }

        [Fact]
        public void ListEditorsSkipDisabledAndTranslateKeys()
        {
            // With true, the item texts are resource keys and are shown translated.
            var list = new DataItemEditor_ListToString(true);
            list.AddItem("y", "IDS_Yes");
            list.AddItem("n", "IDS_No");
            Assert.Equal("Yes", list.ListGetItem(0));
            Assert.Equal("y", list.GetIdByText("yes"));
            // A disabled item shows as an empty entry and can no longer be found by its text.
            list.ChangeEnable("y", false);
            Assert.Equal(string.Empty, list.ListGetItem(0));
            Assert.Null(list.GetIdByText("Yes"));
            // Formatting by id still works for an item that is enabled.
            Assert.Equal("No", list.ToStringObject(new ValidString { ValidText = "n" }).Text);

            var bytes = new DataItemEditor_ListToByte();
            bytes.AddItem(0, "Off");
            Assert.Equal(0, bytes.GetIdByText("off"));
            // A text that is not in the list gives -1.
            Assert.Equal(-1, bytes.GetIdByText("On"));
            // A byte with no list entry formats to null.
            Assert.Null(bytes.ToStringObject(new byte[] { 5 }));
        }

        [Fact]
        public void TimeTextsRefuseWrongEntries()
        {
            uint minutes = 7;
            // Minutes over 59, a negative sign and a non-time text are all refused.
            Assert.False(StringUtil.TimeStringToNumber("1:75", ref minutes));
            Assert.False(StringUtil.TimeStringToNumber("-0:30", ref minutes));
            Assert.False(StringUtil.TimeStringToNumber("x", ref minutes));
            // A failed parse leaves the ref value as it was.
            Assert.Equal(7u, minutes);
            // The sign goes in front of the whole time: -90 minutes is "-01:30".
            Assert.Equal("-01:30", StringUtil.NumberMinutesToTimeString(-90, false));
            string text = "soon", error = null;
            var offset = new DataItemEditor_OffsetTime();
            // An unreadable offset is accepted as zero and rewritten to "+00:00".
            Assert.True(offset.CheckDataItem(ref text, ref error));
            Assert.Equal("+00:00", text);
        }


        [Fact]
        public void J15_OptionsReadDefaultsAndSetValues()
        {
            // Defaults are read before anything is set.
            Assert.False(Options.GetOptionBool(OptionID.UseLan));
            Assert.True(Options.GetOptionBool(OptionID.StartWithOne));
            Assert.True(Options.PropOptionData.ExistProperty(OptionID.UseLan, true));
            string text = "Yes", error = null;
            Assert.True(Options.PropOptionData.SetDataItem(OptionID.UseLan, null, ref text, ref error));
            // The option can also be read by a name string.
            Assert.True(Options.GetOptionBool("useLan"));
            text = "No";
            // Sets the option back to No, because Options is static and shared with the other
            // tests.
            Options.PropOptionData.SetDataItem(OptionID.UseLan, null, ref text, ref error);
            Assert.False(Options.GetOptionBool("useLan"));

            text = "60";
            Assert.True(Options.PropOptionData.SetDataItem(OptionID.BackgroundLight, null, ref text, ref error));
            Assert.Equal(60, Options.GetOptionByte(OptionID.BackgroundLight));
            // An unknown name reads as 0 or false rather than failing.
            Assert.Equal(0, Options.GetOptionByte("noSuchOption"));
            Assert.False(Options.GetOptionBool("noSuchOption"));
        }

        [Fact]
        public void OptionDataTellsItsOwnerOfChangesUntilTerminate()
        {
            var owner = new Element();
            var options = new OptionData(owner);
            Assert.True(options.sendCommandsAllowed.Wert);
            Assert.Equal("Yes", options.GetDataItemStringObject(options.sendCommandsAllowed.DataItem).Text);
            // The options' first values were queued when they were made; nobody hears them yet.
            ChangeMessageCenter.Action();
            string received = null;
            // Records the name of each change message the owner's listener receives.
            var helper = new MessageListenerHelper(m => received = m.name);
            helper.Connect(owner);
            options.sendCommandsAllowed.ValidWert = false;
            ChangeMessageCenter.Action();
            ChangeMessageCenter.Action();
            // The message names the option that changed.
            Assert.Equal(OptionID.SendCommandsAllowed, received);
            Assert.False(options.GetOptionBool(OptionID.SendCommandsAllowed));

            received = null;
            // After Terminate, changes no longer reach the owner's listener.
            options.Terminate();
            options.sendConfigurationCommandsAllowed.ValidWert = false;
            ChangeMessageCenter.Action();
            ChangeMessageCenter.Action();
            Assert.Null(received);
            // Disconnects so the listener does not outlive this test.
            helper.Disconnect(owner);
        }
    }
}
