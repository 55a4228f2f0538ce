/*
 * Runs a console demonstration of the DALI unit classes. It logs to a CSV file in the temp folder
 * and reads the units of the attached adapters. It pumps change messages until each unit has two
 * properties or about five seconds pass, then prints the units. It writes the units to an XML
 * file, removes them, reads the file back and prints the container again. It then lists the
 * protocol entries and shuts down both centers, returning 0 only when the read-back succeeded.
 */
using System;
using System.IO;
using System.Threading;
using Common;
using DaliCommunication;
using DaliCommunication.Adapter;

namespace Example
{
    /// <summary>
    /// Finds the attached adapters, opens their units, prints them and the protocol, and writes
    /// the units to a file and reads it back.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            // The log path is set before the first entry is added.
            ProtocolCenter.LogFile = Path.Combine(Path.GetTempPath(), "Example_Log.csv");
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.INFO, LogbookTypes.Logging.FILE, "Example started");

            DaliUnitCenter.ReadDevices(AdapterDevice.Professional | AdapterDevice.Magic, false, false, true);
            // The later printouts all go through this one reference to the static container.
            DaliUnitContainer units = DaliUnitCenter.daliUnitContainer;
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.INFO, LogbookTypes.Logging.FILE, units.ToString());

            // A program's timer: deliver the change messages until every unit has read its
            // settings (the adapters answer the open-time option queries after Open returns).
            for (int i = 0; i < 500 && !AllPropertiesArrived(units); i++)
            {
                // The loop runs at most 500 rounds of about 10 ms, so roughly five seconds plus
                // delivery time. With no units, AllPropertiesArrived is already true before the
                // first round and no round runs.
                ChangeMessageCenter.Action();
                Thread.Sleep(10);
            }

            Console.WriteLine("Units found:");
            PrintUnits(units);

            string fileName = Path.Combine(Path.GetTempPath(), "Example_Units.xml");
            Common.XmlWriter writer = new Common.XmlWriter(fileName);
            DaliUnitCenter.WriteXml(writer, null);
            // The XML writer is closed here, which flushes the file before ReadFile opens it
            // below.
            writer.Xml.Close();
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.INFO, LogbookTypes.Logging.FILE, "Units written to " + fileName);

            DaliUnitCenter.RemoveAll();
            // ReadFile is an instance method, so a fresh DaliUnitCenter is made just for this
            // call. Its result is both logged and used as the exit code.
            bool read = new DaliUnitCenter().ReadFile(fileName);
            ProtocolCenter.Add(LogbookTypes.RaiseCategory.INFO, LogbookTypes.Logging.FILE,
                string.Format("Read back: {0}, {1}", read, units.ToString()));
            Console.WriteLine("Read back from {0}:", fileName);
            PrintUnits(units);

            Console.WriteLine("Protocol (also in {0}):", ProtocolCenter.LogFile);
            for (int i = 0; i < ProtocolCenter.protocolContainer.Count; i++)
            {
                // Protocol entries are read by index and cast to ProtocolItem; the format shows
                // only the time of day.
                ProtocolItem item = (ProtocolItem)ProtocolCenter.protocolContainer.GetElement(i);
                Console.WriteLine("  {0:HH:mm:ss} {1} {2}", item.timeStamp, item.protocolType, item.text);
            }

            DaliUnitCenter.Terminate();
            ProtocolCenter.Terminate();
            // 0 when the file was read back, 1 otherwise.
            return read ? 0 : 1;
        }

        static void PrintUnits(DaliUnitContainer units)
        {
            for (int i = 0; i < units.Count; i++)
            {
                DaliUnit_Base unit = (DaliUnit_Base)units.GetElement(i);
                DaliUnitProperties properties = unit.daliUnitProperties;
                // {0,-12} left-aligns the unit name in a 12-character column; longer names are not
                // cut.
                Console.WriteLine("  {0,-12} serial {1}  title \"{2}\"  firmware {3}  GTIN {4}",
                    unit.name, unit.DaliUnitSerialNumber.Text, unit.titel.Text, properties.Version, properties.gtin.Text);
            }
        }

        static bool AllPropertiesArrived(DaliUnitContainer units)
        {
            for (int i = 0; i < units.Count; i++)
            {
                DaliUnitProperties properties = ((DaliUnit_Base)units.GetElement(i)).daliUnitProperties;
                // Returns false at the first unit lacking either a valid ipAddress or a valid
                // daylightSavingTimeEnabled. An empty container returns true.
                if (!properties.ipAddress.Valid || !properties.daylightSavingTimeEnabled.Valid)
                    return false;
            }
            return true;
        }
    }
}
