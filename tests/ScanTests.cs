/*
 * Drives tree scans on a simulated Professional adapter, opened through the UnitTests helpers, and
 * records each visited Probe as "item:name" in a shared, locked list. Each Probe reports
 * NotPossible, reports InUse once, cancels the shared Progress or sends one query, as the test
 * sets, so assertions can check visit order, early stops and result callbacks. HoldSender blocks
 * the adapter's sender thread until the release event is set, so the tests can queue work first
 * and then watch the order it is sent in. Dispose sets release first, then terminates the adapter
 * and clears the simulated device setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common;
using DaliCommunication;
using DaliCommunication.Adapter;
using UsbAdapterDriver;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Scanning an element tree over the ports of a simulated Professional adapter (J21), and the
    /// DALI sequences the scan sends.
    /// </summary>
    public class ScanTests : IDisposable
    {
        /// <summary>
        /// The same serial goes into the attach setting and into UsbDeviceList.FindAdapter, so both
        /// reach the same simulated adapter.
        /// </summary>
        const string Serial = "00000000000C0003";
        readonly DaliUnit_Base unit;
        /// <summary>
        /// Written from scan callbacks, possibly by two port scans at once, so every Add is made
        /// under lock on this list.
        /// </summary>
        readonly List<string> visits = new List<string>();
        /// <summary>
        /// Probes compare their own names against these, so null leaves every element on its normal
        /// path.
        /// </summary>
        string cancelAt, notPossibleAt, inUseAt;
        Progress progress;
        /// <summary>
        /// Manual reset: once set, every held result passes. Dispose also sets it, so a test that
        /// fails before releasing does not leave the sender blocked.
        /// </summary>
        readonly ManualResetEvent release = new ManualResetEvent(false);

        /// <summary>
        /// A tree element that asks one query per visit, or answers as the test sets.
        /// </summary>
        class Probe : Element
        {
            readonly ScanTests test;
            public List<DaliSequence> results = new List<DaliSequence>();
            /// <summary>
            /// Per-probe flag, so InUse is answered only on the first visit and the repeated visit
            /// goes on to send; the second test sees "x:A1" twice.
            /// </summary>
            bool askedInUse;

            public Probe(ScanTests test, string name, params Probe[] children)
            {
                this.test = test;
                this.name = name;
                foreach (Probe child in children)
                    Add(child);
            }

            public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
            {
                lock (test.visits)
                    test.visits.Add(scanManager.GetItemName() + ":" + name);
                // The checks run in order, so NotPossible wins over InUse and cancel for the same
                // name.
                if (name == test.notPossibleAt)
                    return TypeQueryDataItemResult.NotPossible;
                if (name == test.inUseAt && !askedInUse)
                {
                    askedInUse = true;
                    return TypeQueryDataItemResult.InUse;
                }
                // A cancelled step still sends its query; the scan stops before the next element,
                // so cancelling at A1 ends after "x:A1".
                if (name == test.cancelAt)
                    test.progress.CancelAction();
                DaliSequence sequence = new DaliSequence(TypePriority.Third);
                sequence.AddSyrovioCommand(0xFF, 0x90, true, this);
                // A refused send, as without an open adapter, is reported as NotPossible.
                return scanManager.SendSequence(sequence) ? TypeQueryDataItemResult.Run : TypeQueryDataItemResult.NotPossible;
            }

            /// <summary>
            /// Keeps every finished sequence, so a test can count the replies per element across
            /// ports and descriptors.
            /// </summary>
            public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
            {
                lock (results)
                    results.Add(sequence);
                return false;
            }
        }

        public ScanTests()
        {
            ResourceManager.Language = "en";
            // Attaches only the Professional adapter; OpenUnit returns once the open-time read has
            // arrived.
            UnitTests.Attach("Professional:" + Serial);
            unit = UnitTests.OpenUnit(AdapterDevice.Professional);
        }

        public void Dispose()
        {
            // Released before AdapterTerminate, so a result callback still waiting on the event
            // can return.
            release.Set();
            unit.adapter.AdapterTerminate();
            // Clears the setting and reads the device list again, so the adapter does not stay
            // attached for the next test.
            Environment.SetEnvironmentVariable(UsbDeviceList.EnvironmentVariable, null);
            UsbDeviceList.GetDevices();
        }

        DaliPort Port(int i)
        {
            return (DaliPort)unit.daliPortContainer.GetElement(i);
        }

        /// <summary>
        /// Sends a sequence at least as urgent as any other; its result holds the adapter's sender
        /// thread until release is set, then runs then. What is sent meanwhile waits.
        /// </summary>
        void HoldSender(Action then = null)
        {
            // Priority First, so this sequence is taken before anything queued later.
            DaliSequence hold = new DaliSequence(TypePriority.First);
            hold.AddSyrovioCommand(0xFE, 0x4F, false, null);
            // The wait runs inside the result callback, so the sender cannot take the next
            // sequence until release is set.
            hold.dlgResult = (p, r, s) => { release.WaitOne(); then?.Invoke(); };
            Assert.True(Port(1).SendSequence(hold));
        }

        /// <summary>
        /// Six Probes under a plain root: A (A1, A2) and B (B1, B2). Only the Probes record visits,
        /// and the expected depth-first order is A, A1, A2, B, B1, B2.
        /// </summary>
        Element Tree()
        {
            Element root = new Element();
            root.Add(new Probe(this, "A", new Probe(this, "A1"), new Probe(this, "A2")));
            root.Add(new Probe(this, "B", new Probe(this, "B1"), new Probe(this, "B2")));
            return root;
        }

        /// <summary>
        /// Three descriptors. The scan walks the whole tree once per descriptor, so one port gives
        /// 3 × 6 = 18 visits.
        /// </summary>
        static DataItemDiscriptorList Items()
        {
            DataItemDiscriptorList list = new DataItemDiscriptorList();
            foreach (string name in new[] { "x", "y", "z" })
                list.AddItem(name);
            return list;
        }

        /// <summary>
        /// Runs a ScanManager_List over the test tree on port 0 and gives its results.
        /// </summary>
        List<bool> RunList()
        {
            List<bool> results = new List<bool>();
            progress = new Progress();
            ScanManager_List scan = new ScanManager_List(Items(), Tree(), Port(0), (ok, tag) => { lock (results) results.Add(ok); }, progress, 0);
            // The step count is already set at construction, before Start.
            Assert.Equal(7u, progress.progressChannel[0].stepCount);
            scan.Start();
            // Waits for the first result, then sleeps briefly so that a second, unwanted result
            // call would show up in the list.
            Wait.For(() => results.Count > 0);
            Thread.Sleep(50);
            return results;
        }

        [Fact]
        public void J21_ScanListVisitsTheTreeDepthFirstPerDescriptor()
        {
            Assert.Equal(new[] { true }, RunList());
            string[] order = { "A", "A1", "A2", "B", "B1", "B2" };
            // Expected: "x:A" … "x:B2", then the same six for y, then for z; 18 entries.
            Assert.Equal(new[] { "x", "y", "z" }.SelectMany(item => order.Select(n => item + ":" + n)), visits);
            Assert.Equal(100, progress.progressValue.Wert);
            // After a finished scan, Progress no longer holds a cancel function.
            Assert.False(progress.ExistCancelFuntion);
        }

        [Fact]
        public void ScanList_CancelEndsAtTheNextStep_NotPossibleEndsAtOnce_InUseAsksAgain()
        {
            // Cancelling at A1 gives a single false result and stops before A2.
            cancelAt = "A1";
            Assert.Equal(new[] { false }, RunList());
            Assert.Equal(new[] { "x:A", "x:A1" }, visits);

            // Visits are cleared by hand; RunList replaces Progress itself.
            visits.Clear();
            cancelAt = null;
            notPossibleAt = "B";
            inUseAt = "A1";
            Assert.Equal(new[] { false }, RunList());
            // Trace: A; A1 answers InUse and is asked again; A2; B answers NotPossible, and the
            // scan ends with no visit to B1, B2 or the y and z passes.
            Assert.Equal(new[] { "x:A", "x:A1", "x:A1", "x:A2", "x:B" }, visits);
            // Progress is driven to 100 even when the scan ends early.
            Assert.Equal(100, progress.progressValue.Wert);
        }

        [Fact]
        public void ScanManagerPorts_StartsTheMaskedPortsAndReportsOnceAfterAll()
        {
            progress = new Progress();
            // Five channels, each starting at 9 steps, so the assertion at 171 shows which
            // channels the constructor changes.
            progress.SetSize(5);
            for (byte i = 0; i < 5; i++)
                progress.SetStepCount(i, 9);
            List<bool> results = new List<bool>();
            Element tree = Tree();
            // Mask 0b101 picks ports 0 and 2, and the channel function gives 4 steps each. The
            // assertion below expects channels 1 and 3 at 9 + 4 = 13, channels 2 and 4 at 0, and
            // channel 0 left at 9.
            ScanManagerPorts scan = new ScanManagerPorts(Items(), tree, unit.daliPortContainer, 0b101, null,
                (ok, tag) => { lock (results) results.Add(ok); }, progress, 1, false, channel => 4);
            Assert.Equal(new[] { 0, 2 }, scan.scanManagerListContainer.Select(s => s.Port));
            Assert.Equal(new uint[] { 9, 13, 0, 13, 0 }, progress.progressChannel.Select(c => c.stepCount));

            // With the sender held, both port scans are started and queued. A second Start while
            // they run returns false.
            HoldSender();
            Assert.True(scan.Start());
            Assert.False(scan.Start());
            release.Set();
            Wait.For(() => results.Count > 0);
            Thread.Sleep(50);
            Assert.Equal(new[] { true }, results);
            // 2 ports × 3 descriptors × 6 probes = 36 visits, and one combined result.
            Assert.Equal(2 * 3 * 6, visits.Count);
            Probe a1 = (Probe)tree.GetElement(0).GetElement(0);
            // A1 answers once per descriptor per port: 2 × 3 = 6 sequences, each with its first
            // step's reply timed out.
            Assert.Equal(6, a1.results.Count);
            Assert.All(a1.results, s => Assert.Equal(TypeDaliEventType.ReplyTimeOut, s.steps[0].reply.type));
        }

        [Fact]
        public void GearFactoryMode_SendsFiveVendorFramesOnce()
        {
            Probe probe = new Probe(this, "P");
            List<bool> results = new List<bool>();
            // A base manager targeting the probe alone; its result callback fires when the vendor
            // sequence ends.
            ScanManager_Base scan = new ScanManager_Base(probe, Port(1), "item", (ok, tag) => results.Add(ok));
            // The first call returns false and sends the frames. After the result has arrived it
            // returns true, and the sleep shows that no second sequence or result follows.
            Assert.False(scan.IfGearFactoryModeEnabled());
            Wait.For(() => results.Count > 0);
            Assert.True(scan.IfGearFactoryModeEnabled());
            Thread.Sleep(50);
            Assert.Equal(new[] { true }, results);
            DaliSequence sequence = probe.results.Single();
            // Sent at priority Fifth, as five vendor frames with b1 0xFE and no reply expected.
            Assert.Equal(TypePriority.Fifth, sequence.priority);
            Assert.Equal(new byte[] { 0x4F, 0x53, 0x52, 0x41, 0x4D }, sequence.steps.Select(s => s.daliEvent.b0));
            Assert.All(sequence.steps, s => Assert.True(s.daliEvent.type == TypeDaliEventType.Osram && s.daliEvent.b1 == 0xFE && s.reply == null));

            // A refused step ends the sequence, and the scan hears failure.
            UsbDeviceList.FindAdapter(Serial).SetLineVoltage(3, false);
            // Port 3 has had its line voltage switched off, so the frames are refused. The
            // callback gets false, and the probe receives no second sequence.
            scan = new ScanManager_Base(probe, Port(3), "item", (ok, tag) => results.Add(ok));
            scan.IfGearFactoryModeEnabled();
            Wait.For(() => results.Count == 2);
            Assert.False(results[1]);
            Assert.Single(probe.results);
        }

        [Fact]
        public void SendSequence_FalseAtOnceWithoutAnOpenAdapter()
        {
            int heard = 0;
            DaliSequence sequence = new DaliSequence(TypePriority.First);
            sequence.AddSyrovioCommand(0xFE, 0x4F, false, null);
            sequence.dlgResult = (p, r, s) => heard++;
            // A port not bound to an adapter and a manager without a port both refuse at once.
            Assert.False(new DaliPort(0).SendSequence(sequence));
            Assert.False(new ScanManager_Base().SendSequence(sequence));

            List<bool> results = new List<bool>();
            // A list scan with a null port returns false from Start and reports false once through
            // its callback.
            ScanManager_List scan = new ScanManager_List(Items(), Tree(), null, null, (ok, tag) => results.Add(ok));
            Assert.False(scan.Start());
            Assert.Equal(new[] { false }, results);

            // After Close the port refuses as well. dlgResult has never been called, and no Probe
            // was visited.
            unit.Close();
            Assert.False(Port(0).SendSequence(sequence));
            Assert.Equal(0, heard);
            Assert.Empty(visits);
        }

        [Fact]
        public void Adapter_SendsTheMostUrgentWaitingSequenceFirst_AndClosingTellsTheRestNotSent()
        {
            List<string> order = new List<string>();
            Dictionary<string, TypeSequenceResult> outcome = new Dictionary<string, TypeSequenceResult>();
            // Each sequence holds five frames. Its result records the label and the outcome under
            // one lock, because results arrive on the sender thread.
            Func<string, TypePriority, DaliSequence> make = (label, priority) =>
            {
                DaliSequence sequence = new DaliSequence(priority);
                for (int i = 0; i < 5; i++)
                    sequence.AddSyrovioCommand(0xFE, 0x4F, false, null);
                sequence.dlgResult = (p, r, s) => { lock (order) { order.Add(label); outcome[label] = r; } };
                return sequence;
            };
            // Three Fifth-priority sequences are queued behind the hold, then one First. On
            // release, urgent must be sent before c, the last of the three.
            HoldSender();
            foreach (string label in new[] { "a", "b", "c" })
                Assert.True(Port(0).SendSequence(make(label, TypePriority.Fifth)));
            Assert.True(Port(0).SendSequence(make("urgent", TypePriority.First)));
            release.Set();
            Wait.For(() => order.Count == 4);
            Assert.True(order.IndexOf("urgent") < order.IndexOf("c"));
            Assert.All(outcome.Values, r => Assert.Equal(TypeSequenceResult.Ok, r));

            order.Clear();
            // Reset, so the next HoldSender blocks again.
            release.Reset();
            // Closed from the held result, while all 200 are waiting.
            HoldSender(unit.Close);
            for (int i = 0; i < 200; i++)
                Port(2).SendSequence(make("n" + i, TypePriority.Second));
            release.Set();
            Wait.For(() => !unit.IsOnline());
            // Every queued sequence still gets a result callback; the last one, n199, reports
            // NotSent.
            Assert.Equal(200, order.Count);
            Assert.Equal(TypeSequenceResult.NotSent, outcome["n199"]);
        }
    }
}
