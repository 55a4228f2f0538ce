/*
 * Attaches simulated adapters by setting an environment variable that UsbDeviceList reads. Units
 * are then built through Adapter_Base scanning and DaliUnit_Helper, and the tests check reading,
 * opening, closing, titles, properties, spy traffic and unplugging, plus the device-title
 * container and the device data catalogue. Dispose removes every unit from DaliUnitCenter, clears
 * the variable and reads the device list again, so each test starts with nothing attached.
 * ScanTests reuses Attach and OpenUnit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using DaliCommunication;
using DaliCommunication.Adapter;
using DaliCommunication.DaliUnit.Magic;
using DaliCommunication.DaliUnit.Professional;
using UsbAdapterDriver;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Units, adapters and ports against simulated adapters (stubs/), device titles and the GTIN
    /// catalogue. One class, so the tests that attach adapters never run side by side.
    /// </summary>
    public class UnitTests : IDisposable
    {
        internal const string ProSerial = "00000000000A0001";
        internal const string MagicSerial = "00000000000B0002";
        /// <summary>
        /// Entries are separated by ';', each as kind:serial with an optional :title. The test of
        /// ReadDevices shows the Professional titled "Hall", while the untitled Magic shows
        /// "Magic".
        /// </summary>
        internal const string Both = "Professional:" + ProSerial + ":Hall;Magic:" + MagicSerial;

        public UnitTests()
        {
            // As a program does at its start: the language first, so the editors load their texts.
            ResourceManager.Language = "en";
        }

        public void Dispose()
        {
            DaliUnitCenter.RemoveAll();
            Environment.SetEnvironmentVariable(UsbDeviceList.EnvironmentVariable, null);
            UsbDeviceList.GetDevices();
        }

        /// <summary>
        /// Only sets the variable; the adapters are seen at the next scan or device read.
        /// </summary>
        internal static void Attach(string setting)
        {
            Environment.SetEnvironmentVariable(UsbDeviceList.EnvironmentVariable, setting);
        }

        /// <summary>
        /// A unit for the attached adapter of this kind, not opened.
        /// </summary>
        static DaliUnit_Base UnitFor(AdapterDevice kind)
        {
            // Single makes the test fail unless exactly one adapter of this kind is attached.
            Adapter_BaseScan scan = Adapter_Base.ScanDevices(kind, IntPtr.Zero, false).Single();
            DaliUnit_Base unit = DaliUnit_Helper.CreateDaliUnit(scan.unitType);
            unit.SetAdapter(Adapter_Base.ConnectToDevice(scan, true));
            return unit;
        }

        /// <summary>
        /// A unit for the attached adapter of this kind, opened, with the open-time read done: its
        /// last option (daylight saving) has arrived. Only J18 takes Open's result callback, which
        /// is lost when the sender thread finishes the read before Open has started its timer.
        /// </summary>
        internal static DaliUnit_Base OpenUnit(AdapterDevice kind)
        {
            DaliUnit_Base unit = UnitFor(kind);
            Assert.True(unit.Open());
            // Waits on the daylight option instead of an Open callback, because of the
            // lost-callback race described above.
            Wait.For(() => unit.daliUnitProperties.daylightSavingTimeEnabled.Valid);
            return unit;
        }

        [Fact]
        public void J16_ReadDevicesMakesAUnitPerAttachedAdapter()
        {
            // With nothing attached, ReadDevices adds no unit.
            Attach(null);
            DaliUnitCenter.ReadDevices(AdapterDevice.Professional | AdapterDevice.Magic, false, false, true);
            Assert.Equal(0, DaliUnitCenter.daliUnitContainer.Count);

            Attach(Both);
            List<DaliUnit_Base> added = new List<DaliUnit_Base>();
            DaliUnitAddEventHandler onAdd = u => added.Add(u);
            DaliUnitCenter.daliUnitContainer.OnDaliUnitAdd += onAdd;
            try
            {
                DaliUnitCenter.ReadDevices(AdapterDevice.Professional | AdapterDevice.Magic, false, false, true);
                DaliUnitContainer units = DaliUnitCenter.daliUnitContainer;
                // The lower-case serial still finds the unit.
                DaliUnit_Base pro = units.GetDaliUnitBySerialNumber(ProSerial.ToLowerInvariant());
                DaliUnit_Base magic = units.GetDaliUnitBySerialNumber(MagicSerial);
                Assert.IsType<DaliUnit_ProfessionalLight_4P_4R>(pro);
                Assert.IsType<DaliUnit_MagicLight>(magic);
                Assert.Equal(new[] { pro, magic }.OrderBy(u => u.name), added.OrderBy(u => u.name));
                Assert.Equal("Hall", pro.titel.Text);
                Assert.Equal("Magic", magic.titel.Text);
                Assert.True(pro.IsOnline() && magic.IsOnline());
                Assert.Equal((AccessRight)0x1F, units.AccessRightMaxActual);

                // Reading again with the same adapters adds no unit and raises no further add
                // event.
                DaliUnitCenter.ReadDevices(AdapterDevice.Professional | AdapterDevice.Magic, false, false, true);
                Assert.Equal(2, units.Count);
                Assert.Equal(2, added.Count);

                // Removing a unit takes it offline and closes its handle on the simulated adapter.
                DaliUnitCenter.RemoveDaliUnit(pro);
                Assert.False(pro.IsOnline());
                Assert.Equal(0, UsbDeviceList.FindAdapter(ProSerial).OpenHandleCount);
                Assert.Equal(1, units.Count);
                DaliUnitCenter.RemoveAll();
                Assert.Equal(0, units.Count);
                Assert.Equal(0, UsbDeviceList.FindAdapter(MagicSerial).OpenHandleCount);
            }
            finally
            {
                DaliUnitCenter.daliUnitContainer.OnDaliUnitAdd -= onAdd;
            }
        }

        [Fact]
        public void ReadDevicesTakesOnlyTheKindsInTheMask()
        {
            Attach(Both);
            DaliUnitCenter.ReadDevices(AdapterDevice.Magic, false, false, false);
            DaliUnit_Base magic = DaliUnitCenter.daliUnitContainer.GetDaliUnitBySerialNumber(MagicSerial);
            Assert.Equal(1, DaliUnitCenter.daliUnitContainer.Count);
            Assert.IsType<DaliUnit_MagicLight>(magic);
            // Not opened: the title was read with a device opened only for that.
            Assert.Equal("Magic", magic.titel.Text);
            Assert.False(magic.IsOnline());
            Assert.Equal(0, UsbDeviceList.FindAdapter(MagicSerial).OpenHandleCount);
        }

        [Fact]
        public void J18_OpenWriteDiagnosticsTitleAndClose()
        {
            Attach(Both);
            DaliUnit_Base unit = UnitFor(AdapterDevice.Professional);
            bool? result = null;
            // Open's callback reports true once the open-time read is done.
            Assert.True(unit.Open((u, r) => result = r));
            Wait.For(() => result.HasValue);
            Assert.True(result.Value);
            Assert.True(unit.IsOnline());

            string file = Path.GetTempFileName();
            unit.WriteDiagnosticFile(file);
            string text = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("GTIN               : 4008321478948", text);
            Assert.Contains("Serial             : " + ProSerial, text);
            Assert.Contains("Firmware version   : 3.5", text);
            Assert.Contains("Hardware Id        : 1", text);
            Assert.Contains("Product Id         : 2", text);
            Assert.Contains("Line voltage       : True", text);
            Assert.Contains("Spy                : off", text);

            DataItemDiscriptor titel = new DataItemDiscriptor("titel");
            string value = "  Hall   East ", error = null;
            // CheckDataItem trims the title and collapses inner runs of spaces: "  Hall   East "
            // becomes "Hall East".
            Assert.True(unit.CheckDataItem("titel", titel, ref value, ref error));
            Assert.Equal("Hall East", value);
            value = " Hall  East";
            // SetDataItem normalises the same way and writes to the device. The wait holds until
            // the adapter and the unit both show "Hall East".
            Assert.True(unit.SetDataItem("titel", titel, ref value, ref error));
            Wait.For(() => UsbDeviceList.FindAdapter(ProSerial).Title == "Hall East" && unit.titel.Text == "Hall East");

            unit.Close();
            Assert.False(unit.IsOnline());
            value = "Other";
            // A closed unit refuses to set its title.
            Assert.False(unit.SetDataItem("titel", titel, ref value, ref error));

            // A unit with no adapter is offline and cannot open or report line voltage.
            DaliUnit_Base bare = new DaliUnit_MagicLight();
            Assert.False(bare.IsOnline());
            Assert.False(bare.Open(null));
            Assert.False(bare.IsDaliVoltageOk());
        }

        [Fact]
        public void DeviceRefusesATitleTooLongAndTheUnitKeepsItsOwn()
        {
            Attach(Both);
            DaliUnit_Base unit = OpenUnit(AdapterDevice.Magic);
            Assert.True(unit.adapter.ReadDeviceTitel(true, null, false));
            // The 40-character title is refused, and the unit's title stays "Magic".
            Assert.False(unit.adapter.WriteDeviceTitel(new string('x', 40), true));
            Assert.Equal("Magic", unit.titel.Text);
            unit.Close();
        }

        [Fact]
        public void UnpluggedAdapterTakesItsUnitOffline()
        {
            Attach(Both);
            DaliUnit_Base unit = OpenUnit(AdapterDevice.Professional);
            Assert.True(unit.IsDaliVoltageOk());
            // Switching off line voltage on port 2 is enough for IsDaliVoltageOk to turn false.
            UsbDeviceList.FindAdapter(ProSerial).SetLineVoltage(2, false);
            Wait.For(() => !unit.IsDaliVoltageOk());

            // Re-attaching only the Magic leaves the Professional unplugged. A scan finds one
            // adapter, and the Professional unit goes offline and cannot open again.
            Attach("Magic:" + MagicSerial);
            Assert.Single(Adapter_Base.ScanDevices(AdapterDevice.Professional | AdapterDevice.Magic, IntPtr.Zero, false));
            Assert.False(unit.IsOnline());
            Assert.False(unit.Open());
        }

        [Fact]
        public void TextMessagesFromTheAdapterReachTheUnit()
        {
            Attach(Both);
            DaliUnit_Base unit = OpenUnit(AdapterDevice.Magic);
            string received = null;
            unit.OnReceiveTextMessage += t => received = t;
            UsbDeviceList.FindAdapter(MagicSerial).SendTextMessage("boot ok");
            Wait.For(() => received == "boot ok");
            unit.Close();
        }

        [Fact]
        public void J19_PropertiesFromTheDeviceSpyModeAndDaylightSaving()
        {
            Attach(Both);
            DaliUnit_Base unit = OpenUnit(AdapterDevice.Professional);
            DaliUnitProperties properties = unit.daliUnitProperties;
            Assert.Equal("3.05.0.0", properties.Version);
            Assert.Equal(ProSerial, properties.serialNumber.Text);
            Assert.Equal(DaliUnitProperties.ConGtinProfessional, properties.gtin.Text);
            Assert.Equal("DALI Professional", properties.ProductTitle);
            Assert.Equal(0x1FUL, properties.Feature.Wert);
            Assert.Equal("127.0.0.1", properties.ipAddress.Text);
            Assert.True(properties.daylightSavingTimeEnabled.Valid && properties.daylightSavingTimeEnabled.Wert);

            properties.SetSpyMode(2);
            Wait.For(() => properties.SpyEnabled);
            // Asserted on the simulated adapter's stored option as well, so this checks the write
            // reached the device.
            properties.SetDaylightSavingTime(false);
            Wait.For(() => !properties.daylightSavingTimeEnabled.Wert);
            Assert.Equal(1, UsbDeviceList.FindAdapter(ProSerial).GetOption(13)[0]);
            unit.Close();

            // A unit-less properties object fed a Serial event with every byte 0xFF shows all-F
            // text but marks the serial not valid.
            DaliUnitProperties loose = new DaliUnitProperties(DaliUnitProperties.ConGtinMagic, 2, 3);
            DaliEvent serial = new DaliEvent(TypeDaliEventType.Serial);
            serial.time = 0xFFFFFFFF;
            serial.bitSize = serial.b2 = serial.b1 = serial.b0 = 0xFF;
            loose.SetReceiveDaliEvent(serial);
            Assert.Equal("FFFFFFFFFFFFFFFF", loose.serialNumber.Text);
            Assert.False(loose.serialNumber.Valid);
        }

        [Fact]
        public void J20_WithTheSpyOnTheUnitsDaliItemsFillFromTheBus()
        {
            Attach(Both);
            DaliUnit_Base unit = OpenUnit(AdapterDevice.Professional);
            unit.daliUnitProperties.SetSpyMode(2);
            Wait.For(() => unit.daliUnitProperties.SpyEnabled);
            DaliPort port = (DaliPort)unit.daliPortContainer.GetElement(1);
            // RESET twice back to back, then broadcast level 128.
            foreach (ushort bytes in new ushort[] { 0xFF20, 0xFF20, 0xFE80 })
            {
                // The high byte goes to b1 and the low byte to b0: 0xFE80 gives b1 0xFE and b0
                // 0x80.
                DaliEvent frame = new DaliEvent(TypeDaliEventType.TwoByte) { bitSize = 16, b1 = (byte)(bytes >> 8), b0 = (byte)bytes };
                Assert.True(port.SendDaliEvent(frame, null));
            }
            Wait.For(() => unit.daliItemContainer.Count >= 3);
            unit.Close();
            DaliItem[] items = Enumerable.Range(0, unit.daliItemContainer.Count).Select(i => (DaliItem)unit.daliItemContainer.GetElement(i)).ToArray();
            // The second of two identical back-to-back frames is marked twice; the level frame
            // keeps 0x80 as its low byte.
            Assert.Equal(new[] { TypeTwice.No, TypeTwice.Yes, TypeTwice.No }, items.Select(item => item.twice).ToArray());
            Assert.Equal(0x80, items[2].lowByte);
        }

        [Fact]
        public void OptionsOfAClosedAdapterTimeOutAndClearTheValue()
        {
            Attach(Both);
            DaliUnit_Base unit = OpenUnit(AdapterDevice.Magic);
            unit.Close();
            // After Close, setting an option times out and clears Valid, and SpyOn is false.
            Assert.True(unit.daliUnitProperties.daylightSavingTimeEnabled.Valid);
            unit.daliUnitProperties.SetDaylightSavingTime(true);
            Assert.False(unit.daliUnitProperties.daylightSavingTimeEnabled.Valid);
            Assert.False(unit.daliUnitProperties.SpyOn());
            // Null when the reply names another option (13 for 2) or is too short to hold a value.
            Assert.Null(Adapter_Base.HelperGetParameterOption(2, new byte[] { 0x03, 13, 1, 0 }));
            Assert.Null(Adapter_Base.HelperGetParameterOption(13, new byte[] { 0x04, 13 }));
        }

        [Fact]
        public void J22_DeviceTitelInItsContainer()
        {
            DeviceTitelContainer container = new DeviceTitelContainer();
            DeviceTitel hall = new DeviceTitel(TypeDeviceTitelClass.ControlGear, 0, 5, "Hall");
            container.Add(hall);
            // Port 0, address 5 reads "A6" through PortAddressString but "A5" in ToString.
            Assert.Equal("A6", hall.PortAddressString);
            Assert.Equal("EVG: Hall, A5", hall.ToString());
            Assert.Equal(2, hall.GetDescriptionLevel());
            hall.xGtin.ValidText = "4008321478948";
            hall.xSerialNumber.ValidText = "0A";
            // Adding GTIN and serial number raises the description level from 2 to 4.
            Assert.Equal(4, hall.GetDescriptionLevel());
            DeviceTitel same = new DeviceTitel(TypeDeviceTitelClass.ControlGear, "4008321478948");
            same.xSerialNumber.ValidText = "0a";
            // Matched on GTIN and serial, with the serial case ignored ("0A" and "0a").
            Assert.True(hall.Compare(same));

            // The clone gets the suffix appended to its title and no valid port.
            DeviceTitel copy = (DeviceTitel)hall.MakeClone(" (2)");
            Assert.Equal("Hall (2)", copy.titel.Text);
            Assert.False(copy.port.Valid);
            container.Add(copy);
            // " HALL " is refused because, once trimmed and with case ignored, "Hall" is already
            // taken in the same class; the clone keeps its title.
            Assert.False(copy.ChangeTitel(" HALL "));
            Assert.Equal("Hall (2)", copy.titel.Text);

            container.Add(new DeviceTitel(TypeDeviceTitelClass.Scene, 1, 2, "Evening"));
            // Values with no data item (random address, serialNumberInvalid) are not stored.
            hall.randomAddress.ValidWert = 0x123456;
            copy.ClearDescription(false);
            string path = Path.GetTempFileName();
            Common.XmlWriter writer = new Common.XmlWriter(path);
            container.WriteXml(writer);
            writer.Xml.Close();
            DeviceTitelContainer read = new DeviceTitelContainer();
            Common.XmlReader reader = new Common.XmlReader(path);
            Assert.True(read.ReadXml(reader));
            reader.Xml.Close();
            File.Delete(path);
            // All three entries come back, with the Scene class, the "0A" serial and the cleared
            // serial number as written.
            Assert.Equal(3, read.Count);
            Assert.Equal("Hall", ((DeviceTitel)read.GetElement(0)).titel.Text);
            Assert.Equal("0A", ((DeviceTitel)read.GetElement(0)).xSerialNumber.Text);
            Assert.Equal("Hall (2)", ((DeviceTitel)read.GetElement(1)).titel.Text);
            Assert.False(((DeviceTitel)read.GetElement(1)).dpSerialNumber.Valid);
            Assert.Equal(TypeDeviceTitelClass.Scene, ((DeviceTitel)read.GetElement(2)).deviceTitelClass);
            Assert.Equal("Coupler", new DeviceTitel(TypeDeviceTitelClass.InputCoupler).TitelBase);
        }

        [Fact]
        public void ChangeTitelRefusesOnlyATitleTakenInTheSameClass()
        {
            DeviceTitelContainer container = new DeviceTitelContainer();
            DeviceTitel gear = new DeviceTitel(TypeDeviceTitelClass.ControlGear, 0, 1, "Door");
            DeviceTitel coupler = new DeviceTitel(TypeDeviceTitelClass.InputCoupler, 0, 2, "Window");
            container.Add(gear);
            container.Add(coupler);
            // "door" is accepted for the coupler because "Door" belongs to another class. Renaming
            // the gear to its own title also succeeds.
            Assert.True(coupler.ChangeTitel("door"));
            Assert.Equal("door", coupler.titel.Text);
            Assert.True(gear.ChangeTitel("Door"));
            // A title outside any container cannot be changed.
            Assert.False(new DeviceTitel(TypeDeviceTitelClass.ControlGear).ChangeTitel("Free"));
        }

        [Fact]
        public void J23_DeviceDataProviderAnswersItsExamples()
        {
            DeviceDataProvider provider = DeviceDataProviderCenter.deviceDataProvider;
            Assert.Equal("32", provider.GetInfoAsString("channelSize", DeviceDataProvider.Gtin_DaliPro_EcuGateway, (byte)3));
            Assert.Equal("Encoder", provider.GetInfoAsString("titelBase", DeviceDataProvider.Gtin_DaliPro_EcuGateway, DeviceDataProvider.Gtin_Ecu_Glastouch_6TR, (byte)8));
            Assert.Equal(Const.T_CompanyName + " device", provider.GetInfoAsString("productName", "4008321478948"));
            // An unknown GTIN gives null rather than a default name.
            Assert.Null(provider.GetInfoAsString("productName", "MASK"));
            Assert.Equal("Gateway", provider.GetList()[DeviceDataProvider.Gtin_DaliPro_EcuGateway].category);
        }
    }
}
