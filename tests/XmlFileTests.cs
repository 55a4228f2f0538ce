/*
 * Writes DALI units to a temporary XML file and reads them back, checking their types, serial
 * numbers, titles and the state of their adapters and options. Units come from simulated adapters
 * attached by UnitTests, whose Dispose also clears the global unit list, so each test starts from
 * empty. Write builds a file with a given writer action and closes it. ReadWithItem reads it back
 * through the same entry point a file item uses, and Units takes a snapshot of the global
 * container in order. Writes may cover one unit or the whole list, depending on the item's Data.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using DaliCommunication;
using DaliCommunication.Adapter;
using DaliCommunication.DaliUnit.Magic;
using DaliCommunication.DaliUnit.Professional;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Units to and from XML files, with simulated adapters (stubs/) for the units written.
    /// </summary>
    public class XmlFileTests : IDisposable
    {
        const string ProSerial = UnitTests.ProSerial, MagicSerial = UnitTests.MagicSerial;
        /// <summary>
        /// GetTempFileName creates an empty file, and Dispose deletes it again.
        /// </summary>
        readonly string file = Path.GetTempFileName();
        // Sets the language as a program does; its Dispose removes the units and the adapters.
        readonly UnitTests unitTests = new UnitTests();

        public void Dispose()
        {
            unitTests.Dispose();
            File.Delete(file);
        }

        void Write(Action<Common.XmlWriter> write)
        {
            Common.XmlWriter writer = new Common.XmlWriter(file);
            write(writer);
            // Closing the writer completes the file before anything reads it.
            writer.Xml.Close();
        }

        void ReadWithItem()
        {
            Common.XmlReader reader = new Common.XmlReader(file);
            // The file name passed as the item's Data becomes the fileName of the file adapter on
            // a read unit.
            DaliUnitCenter.ReadSyrovioXml(reader, new XmlFileItemRead { Data = file });
            reader.Xml.Close();
        }

        static DaliUnit_Base[] Units()
        {
            DaliUnitContainer units = DaliUnitCenter.daliUnitContainer;
            // Copies the global container into an array in its current order.
            return Enumerable.Range(0, units.Count).Select(i => (DaliUnit_Base)units.GetElement(i)).ToArray();
        }

        [Fact]
        public void J17_UnitsToAFileAndBack()
        {
            UnitTests.Attach(UnitTests.Both);
            // The two simulated adapters each report one unit.
            DaliUnitCenter.ReadDevices(AdapterDevice.Professional | AdapterDevice.Magic, false, false, true);
            DaliUnit_Base[] written = Units();
            Assert.Equal(2, written.Length);
            Write(w => DaliUnitCenter.WriteXml(w, null));
            DaliUnitCenter.RemoveAll();

            Assert.True(new DaliUnitCenter().ReadFile(file));
            DaliUnit_Base[] read = Units();
            Assert.Equal(written.Select(u => u.GetType()), read.Select(u => u.GetType()));
            Assert.Equal(written.Select(u => u.DaliUnitSerialNumber.Text), read.Select(u => u.DaliUnitSerialNumber.Text));
            // Serials are compared in upper case, after sorting, against the stub serials.
            Assert.Equal(new[] { ProSerial, MagicSerial }, read.Select(u => u.DaliUnitSerialNumber.Text.ToUpperInvariant()).OrderBy(s => s));
            Assert.Equal(written.Select(u => u.titel.Text), read.Select(u => u.titel.Text));
            Assert.Contains("Hall", read.Select(u => u.titel.Text));
            // Only the first unit read gets a file adapter, and the second has none.
            Assert.Equal(file, Assert.IsType<Adapter_File>(read[0].adapter).fileName);
            Assert.Null(read[1].adapter);
            Assert.All(read, u => Assert.False(u.IsOnline()));
            // Units read from a file are offline, and they may send neither commands nor
            // configuration commands.
            Assert.All(read, u => Assert.False(u.optionData.sendCommandsAllowed.ValidWert));
            Assert.All(read, u => Assert.False(u.optionData.sendConfigurationCommandsAllowed.ValidWert));

            // One unit as the item's Data: only that unit is written, and it reads back alone.
            DaliUnit_Base magic = read.Single(u => u is DaliUnit_MagicLight);
            Write(w => DaliUnitCenter.WriteSyrovioXml(w, new XmlFileItemWrite { Data = magic }));
            DaliUnitCenter.RemoveAll();
            ReadWithItem();
            DaliUnit_Base single = Units().Single();
            Assert.IsType<DaliUnit_MagicLight>(single);
            Assert.Equal(MagicSerial, single.DaliUnitSerialNumber.Text);
            Assert.Equal(file, ((Adapter_File)single.adapter).fileName);

            // A write that fails is an error in the protocol.
            int before = ProtocolCenter.protocolContainer.Count;
            // Closing the writer's XML first makes the write fail. The failure shows up as a new
            // entry at the old count, with category ERROR.
            Write(w => { w.Xml.Close(); DaliUnitCenter.WriteSyrovioXml(w, new XmlFileItemWrite()); });
            Assert.Equal(LogbookTypes.RaiseCategory.ERROR, Assert.IsType<ProtocolItem>(ProtocolCenter.protocolContainer.GetElement(before)).protocolType);
        }

        [Fact]
        public void ConfigurationKeepsItsTitleAndAnUntitledUnitKeepsItsOwn()
        {
            DaliUnit_Configuration configuration = new DaliUnit_Configuration();
            configuration.titel.ValidText = "Stairs";
            DaliUnit_ProfessionalLight_4P_4R untitled = new DaliUnit_ProfessionalLight_4P_4R();
            untitled.titel.Clear();
            DaliUnitCenter.AddDaliUnit(configuration);
            DaliUnitCenter.AddDaliUnit(untitled);
            // Data that is not a unit writes the whole list.
            Write(w => DaliUnitCenter.WriteSyrovioXml(w, new XmlFileItemWrite { Data = "all" }));
            // A unit with a cleared title writes no empty titel attribute.
            Assert.DoesNotContain("titel=\"\"", File.ReadAllText(file));
            DaliUnitCenter.RemoveAll();

            ReadWithItem();
            DaliUnit_Base[] read = Units();
            Assert.Equal("Stairs", Assert.IsType<DaliUnit_Configuration>(read[0]).titel.Text);
            DaliUnit_Base fresh = new DaliUnit_ProfessionalLight_4P_4R();
            // On reading, the untitled unit gets the same title, and the same validity, as a
            // freshly made unit.
            Assert.Equal(fresh.titel.Valid, read[1].titel.Valid);
            Assert.Equal(fresh.titel.Text, read[1].titel.Text);
        }

        [Fact]
        public void UnknownUnitsAreSkippedAndAFileThatIsNotXmlReadsNothing()
        {
            // The unknown element, with its child, is skipped, and the Magic unit after it is
            // still read.
            File.WriteAllText(file, "<DaliUnitContainer><DaliUnitFuture titel=\"x\"><Inner/></DaliUnitFuture>"
                + "<DaliUnitMagic titel=\"Porch\"/></DaliUnitContainer>");
            ReadWithItem();
            Assert.Equal("Porch", Assert.IsType<DaliUnit_MagicLight>(Units().Single()).titel.Text);
            DaliUnitCenter.RemoveAll();

            // A file that is not XML leaves the list empty, and the call returns normally.
            File.WriteAllText(file, "serial;title\n1;Hall\n");
            ReadWithItem();
            Assert.Equal(0, DaliUnitCenter.daliUnitContainer.Count);
        }
    }
}
