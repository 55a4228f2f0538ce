/*
 * Exercises the DALI side of the library with hand-built events. DaliItemGenerator turns each
 * DaliEvent into a DaliItem: it pairs replies and timeouts with their command, marks commands sent
 * twice, carries an enabled device type and maps capture times to wall-clock time. Further tests
 * check the text of adapter log entries, the ValidDaliEventType value and ClientTcp over a
 * loopback socket. The generator keeps state between calls, so the order and delta of the frames
 * fed to it decide each result. Every test that relies on that state starts from a fresh
 * generator.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Common;
using DaliCommunication;
using DaliCommunication.Adapter;
using DaliCommunication.Adapter.Lan;
using Xunit;

namespace Tests
{
    public class BusTests
    {
        /// <summary>
        /// Builds an event from bytes given in bus order, with 8 bits per byte: the last byte goes
        /// to b0, the one before it to b1 and the first of three to b2. For example, Frame(100,
        /// 0x0B, 0x90) gives a two-byte event with b1 0x0B, b0 0x90, bitSize 16 and delta 100. The
        /// capture time is left unset.
        /// </summary>
        private static DaliEvent Frame(uint delta, params byte[] bytes)
        {
            var e = new DaliEvent(bytes.Length == 1 ? TypeDaliEventType.OneByte
                : bytes.Length == 2 ? TypeDaliEventType.TwoByte : TypeDaliEventType.ThreeByte);
            e.bitSize = (byte)(8 * bytes.Length);
            e.delta = delta;
            e.b0 = bytes[bytes.Length - 1];
            if (bytes.Length > 1) e.b1 = bytes[bytes.Length - 2];
            if (bytes.Length > 2) e.b2 = bytes[0];
            return e;
        }

        [Fact]
        public void MakeDaliItemPairsRepliesMarksTwiceAndEnablesDeviceType()
        {
            var gen = new DaliItemGenerator();
            // 0x0B is address 5 shifted left with the low selector bit set, so 0x90 is taken as a
            // command, and the asserted command number is that byte, 144.
            DaliItem query = gen.MakeDaliItem(Frame(100, 0x0B, 0x90));   // address 5: QUERY STATUS
            Assert.Equal((TypeCmdNr)144, query.cmdNr);
            // A one-byte frame 26 units after the query is taken as its answer, and the two items
            // point at each other. The limits test shows that 27 units is already too late.
            DaliItem reply = gen.MakeDaliItem(Frame(26, 0x04));
            Assert.Equal(TypDaliItemGroup.Reply, reply.group);
            Assert.Same(query, reply.commandItem);
            Assert.Same(reply, query.replyItem);
            Assert.Null(gen.MakeDaliItem(Frame(5, 0x05)).commandItem);     // a reply after a reply

            DaliItem first = gen.MakeDaliItem(Frame(300, 0xFF, 0x2A));     // STORE DTR AS MAX LEVEL
            // Two identical frames 244 units apart: only the second is marked as the repeat.
            DaliItem second = gen.MakeDaliItem(Frame(244, 0xFF, 0x2A));
            Assert.Equal(TypeTwice.No, first.twice);
            Assert.Equal(TypeTwice.Yes, second.twice);

            // 0xC1 0x06 is read as command 272 and enables device type 6 for what follows. 50
            // units later, 0xF1 carries type 6 and counts as a query. The same frame 300 units
            // after that carries 0xFF, meaning no device type.
            Assert.Equal(TypeCmdNr.Cmd_272, gen.MakeDaliItem(Frame(300, 0xC1, 0x06)).cmdNr);
            DaliItem extended = gen.MakeDaliItem(Frame(50, 0xFF, 0xF1));    // LED: QUERY FAILURE STATUS
            Assert.Equal(6, extended.cmdDeviceType);
            Assert.True(extended.IsQuery);
            Assert.Equal(0xFF, gen.MakeDaliItem(Frame(300, 0xFF, 0xF1)).cmdDeviceType);
        }

        [Theory]
        [InlineData(new byte[] { 0xFE, 0x80 }, -2)]         // broadcast level 128
        [InlineData(new byte[] { 0xCB, 0x00 }, -3)]         // reserved special byte
        [InlineData(new byte[] { 0xB0, 0x00 }, -3)]
        [InlineData(new byte[] { 0xA5, 0x00, 0xFF }, 10258)]
        [InlineData(new byte[] { 0x0B, 0x00, 0x90 }, 10144)]
        public void DailAnalyseNumbersFramesAsTheStandard(byte[] frame, int cmdNr)
        {
            // Each case runs on a fresh generator, so no earlier frame can pair with it, repeat it
            // or enable a device type for it.
            Assert.Equal((TypeCmdNr)cmdNr, new DaliItemGenerator().MakeDaliItem(Frame(1, frame)).cmdNr);
        }

        [Fact]
        public void PairingAndTwiceFollowTheirLimits()
        {
            var gen = new DaliItemGenerator();
            // The query is followed 27 units later by a one-byte frame. That is one unit more than
            // the 26 that paired in the first test, so the frame stays unpaired.
            gen.MakeDaliItem(Frame(100, 0xFF, 0xA0));
            Assert.Null(gen.MakeDaliItem(Frame(27, 0xFE)).commandItem);    // too late for the query

            gen.MakeDaliItem(Frame(100, 0xFF, 0x05));                       // no query: no pairing
            Assert.Null(gen.MakeDaliItem(Frame(3, 0xFE)).commandItem);

            DaliItem query = gen.MakeDaliItem(Frame(100, 0xFF, 0xF1));     // 241 without a device type
            Assert.False(query.IsQuery);
            Assert.True(gen.MakeDaliItem(Frame(100, 0xFF, 0xFF)).IsQuery); // 255 always asks

            gen.MakeDaliItem(Frame(300, 0x0B, 0x20));                       // RESET to address 5 ...
            // Both RESETs differ only in their address. The second is asserted as TypeTwice.Type,
            // not Yes.
            Assert.Equal(TypeTwice.Type, gen.MakeDaliItem(Frame(20, 0xFF, 0x20)).twice); // ... then broadcast
            gen.MakeDaliItem(Frame(300, 0xFF, 0x20));
            // At 245 units apart the repeated RESET is marked No, whereas 244 units marked the
            // repeated STORE DTR AS MAX LEVEL as Yes.
            Assert.Equal(TypeTwice.No, gen.MakeDaliItem(Frame(245, 0xFF, 0x20)).twice);
            gen.MakeDaliItem(Frame(300, 0xFF, 0x05));                       // RECALL MAX is sent once
            Assert.Equal(TypeTwice.No, gen.MakeDaliItem(Frame(20, 0xFF, 0x05)).twice);
        }

        [Fact]
        public void AdapterRepliesPairOnceAndTimeOutsKeepTheCommand()
        {
            var gen = new DaliItemGenerator();
            DaliItem command = gen.MakeDaliItem(Frame(100, 0xFF, 0x91));
            // A ReplyTimeOut event stands for the missing answer and is paired with the command
            // before it.
            DaliItem timeOut = gen.MakeDaliItem(new DaliEvent(TypeDaliEventType.ReplyTimeOut));
            Assert.True(timeOut.replyTimeout);
            Assert.Same(command, timeOut.commandItem);
            // An adapter Reply after the timeout finds no open command, so a command takes at most
            // one answer.
            Assert.Null(gen.MakeDaliItem(new DaliEvent(TypeDaliEventType.Reply)).commandItem);
        }

        [Fact]
        public void UserTimeAnchorsTheFirstItemAndCorrectsDrift()
        {
            var gen = new DaliItemGenerator();
            var start = new DateTime(2024, 5, 1, 12, 0, 0);
            // With the user time start set, the first item's capture time, here 500, maps to the
            // start itself.
            gen.SetUserTimeStart(start, true);
            DaliEvent a = Frame(1, 0xFF, 0x05), b = Frame(1, 0xFF, 0x00);
            a.time = 500;
            b.time = 1500;
            Assert.Equal(start, gen.MakeDaliItem(a).absoluteTime);
            // b is 1000 capture units after a. The asserted offset is 10,030 ms from the start,
            // not just 1000 units of 10 ms.
            Assert.Equal(start.AddMilliseconds(10030), gen.MakeDaliItem(b).absoluteTime);

            // A capture clock past 429,496,729 units still maps the first item to the start.
            var late = new DaliItemGenerator();
            late.SetUserTimeStart(start, true);
            // 500,000,000 is past 429,496,729, the largest value that can be multiplied by 10
            // within a 32-bit unsigned integer.
            a.time = 500000000;
            Assert.Equal(start, late.MakeDaliItem(a).absoluteTime);
        }

        [Fact]
        public void ValidDaliEventType_SettersDifferInStateAndMessage()
        {
            var room = new Room("room");
            var received = new List<string>();
            // This listener records only message names and is connected to the room that owns the
            // value.
            new MessageListenerHelper(null, m => received.Add(m.name), TypeMessageFilter.All, null, "bus").Connect(room);
            var value = new ValidDaliEventType(new DataItemDiscriptor("spy"), room);
            // Setting Wert sends no message: nothing arrives after the following Action.
            value.Wert = TypeDaliEventType.SpyOn;
            ChangeMessageCenter.Action();
            Assert.Empty(received);
            // ValidUnchangedWert stores the value but leaves Valid false, and it still sends a
            // message named after the descriptor.
            value.ValidUnchangedWert = TypeDaliEventType.SpyOff;
            Assert.False(value.Valid);
            ChangeMessageCenter.Action();
            Assert.Equal(new[] { "spy" }, received);
            // SetValidDaliEventType takes over the other value's validity. ValidWert made that
            // value valid, and its text is the enum name.
            value.SetValidDaliEventType = new ValidDaliEventType { ValidWert = TypeDaliEventType.Gtin };
            Assert.True(value.Valid);
            Assert.Equal("Gtin", value.ToStringObject().Text);
        }

        private static string Item(Element log, string name)
        {
            // Returns the text of the element's named data item, or null when the element has no
            // item of that name.
            return log.GetDataItemStringObject(new DataItemDiscriptor(name))?.ToString();
        }

        [Fact]
        public void J24_AdapterLogEntriesShowTheirTextAndDataItems()
        {
            AdapterLog_DaliEvent.InitClass();
            var daliEvent = new AdapterLog_DaliEvent(Frame(5, 0xFF, 0x90), CommunicationDirection.Send);
            // Entries print "<--" for Send, "-->" for Receive and no arrow for Nothing, followed
            // by their content in brackets.
            Assert.Equal("<-- [TwoByte FF 90 (time 0, delta 5)]", daliEvent.ToString());
            Assert.Equal("Send", Item(daliEvent, "direction"));
            var step = new DaliSequenceStep(Frame(0, 0xFE, 0x4F), null) { reply = Frame(3, 0x01) };
            Assert.Equal("--> [TwoByte FE 4F (time 0, delta 0) => OneByte 01 (time 0, delta 3)]",
                new AdapterLog_DaliSequenceStep(step, CommunicationDirection.Receive).ToString());
            Assert.Equal("<-- [5]", new AdapterLog_Ping(5, CommunicationDirection.Send).ToString());
            Assert.Equal("7", Item(new AdapterLog_Tester(7, CommunicationDirection.Send), "item"));
            Assert.Equal("--> [hello]", new AdapterLog_TextMesssage("hello", CommunicationDirection.Receive).ToString());
            Assert.Equal("Checksum", Item(new AdapterLog_Updater(2, CommunicationDirection.Receive), "item"));
            Assert.Equal("???", new AdapterLog_Updater(9, CommunicationDirection.Nothing).ToString());

            // After the command byte, the package holds a 4-byte little-endian address (00 10 00
            // 00 = 4096) and a 2-byte little-endian size (40 00 = 64), as the expected text shows.
            byte[] package = { (byte)TypeDiskCommand.Query, 0x00, 0x10, 0x00, 0x00, 0x40, 0x00 };
            var disk = new AdapterLog_Disk(package, CommunicationDirection.Send);
            Assert.Equal("<-- [Read - Address: 4096, Size: 64]", Item(disk, "item"));
            // An empty package has no command byte and prints Error.
            Assert.Equal("--> [Error]", new AdapterLog_Disk(new byte[0], CommunicationDirection.Receive).ToString());

            package[0] = (byte)TypeConfigurationCommand.Data;
            // The same package with its first byte changed to a configuration command reads the
            // same address and size.
            var config = new AdapterLog_Configuration(package, CommunicationDirection.Receive);
            Assert.Equal("--> [Data - Address: 4096, Size: 64]", Item(config, "item"));
            Assert.Equal("Receive", Item(config, "direction"));
            Assert.Equal("<-- [Error]", new AdapterLog_Configuration(new byte[0], CommunicationDirection.Send).ToString());
        }

        [Fact]
        public void LogEntriesNameSizesVariablesAndUnknownCommands()
        {
            // 0xFFFE0003 prints as variable 3, taken from its low 16 bits, and value -2, taken
            // from its high 16 bits read as signed.
            var variable = new AdapterLog_Configuration(TypeConfigurationCommand.PersistentVariable, 0xFFFE0003, 0, CommunicationDirection.Send);
            Assert.Equal("<-- [Variable: 3, Value: -2]", variable.ToString());
            // The size bytes 00 01, read little-endian, give 0x0100 = 256.
            var size = new AdapterLog_Disk(new byte[] { (byte)TypeDiskCommand.Size, 0x00, 0x01 }, CommunicationDirection.Receive);
            Assert.Equal("--> [Size: 256 byte]", size.ToString());
            // 0x7E is not a known configuration command, so it prints Error.
            Assert.Equal("--> [Error]", new AdapterLog_Configuration(new byte[] { 0x7E }, CommunicationDirection.Receive).ToString());
            Assert.Equal("<-- []", new AdapterLog_TextMesssage(null, CommunicationDirection.Send).ToString());
        }

        /// <summary>
        /// Reads exactly count bytes. NetworkStream.Read may return fewer bytes than asked, so it
        /// loops; a 0 return means the peer closed and fails the test, and the stream's ReadTimeout
        /// bounds each read.
        /// </summary>
        private static byte[] Read(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            for (int n = 0, got; n < count; n += got)
                Assert.NotEqual(0, got = stream.Read(buffer, n, count - n));
            return buffer;
        }

        [Fact]
        public void J25_ClientTcpSendsReceivesAndCloses()
        {
            // Port 0 lets the system pick a free port, which is then read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new ClientTcp();
            var received = new List<byte>();
            // The handler may run on another thread, so the list is locked both here and wherever
            // it is checked.
            client.EventClientTcp += (sender, e) =>
            {
                var ev = (ClientTcpEvent)sender;
                if (ev.eventType == ClientTcp.EventType.dataReceived)
                    lock (received) received.AddRange((byte[])ev.data);
            };
            try
            {
                Assert.True(client.Open("127.0.0.1", port));
                using (TcpClient remote = listener.AcceptTcpClient())
                {
                    NetworkStream stream = remote.GetStream();
                    stream.ReadTimeout = 5000;
                    // A string goes out as its bytes: "AB" arrives as 0x41 0x42.
                    Assert.True(client.Send("AB", false));
                    Assert.Equal(new byte[] { 0x41, 0x42 }, Read(stream, 2));
                    // The count 2 sends only the first two of the three bytes.
                    Assert.True(client.Send(new byte[] { 1, 2, 3 }, 2, true));
                    Assert.Equal(new byte[] { 1, 2 }, Read(stream, 2));

                    stream.Write(new byte[] { 9, 8, 7 }, 0, 3);
                    // TCP may hand the three bytes on in more than one piece.
                    Wait.For(() => { lock (received) return received.Count >= 3; });
                    lock (received) Assert.Equal(new byte[] { 9, 8, 7 }, received.ToArray());
                }
                // Close runs here and again in finally, so a second Close on a closed client must
                // not throw.
                client.Close();
                Assert.False(client.IsConnected());
            }
            finally
            {
                client.Close();
                listener.Stop();
            }

            // A listener that is started and stopped at once leaves a port with nothing listening,
            // so Open must fail on it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int unused = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.False(new ClientTcp().Open("127.0.0.1", unused));
        }

        [Fact]
        public void ClientTcpCloseRightAfterManyQueuedSendsReturns()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new ClientTcp();
            try
            {
                Assert.True(client.Open("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                using (TcpClient remote = listener.AcceptTcpClient())
                {
                    // Fifty sends are queued before Close, which must still return while data may
                    // be waiting.
                    for (int i = 0; i < 50; i++)
                        Assert.True(client.Send("queued " + i, false));
                    // Close runs on its own thread, so a hang fails here instead of stopping the run.
                    var close = new System.Threading.Thread(client.Close) { IsBackground = true };
                    close.Start();
                    // Join with a 5 s limit bounds the wait, and the background flag lets the run
                    // end even if Close never returns.
                    Assert.True(close.Join(5000));
                    Assert.False(client.IsConnected());
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
