/*
 * Holds a fixed, in-memory table of device properties keyed by GTIN and answers lookups against
 * it. InitClass fills the inherited container once with DeviceDataProviderItem records. Each
 * record is a property name and string value at one of several levels: the whole device, one
 * deviceIndex, one numbered entry under a deviceIndex, or a sub-device GTIN under a gateway with
 * its numbered entries. The GetInfoAsString overloads scan the container and return the first item
 * whose level fields match exactly, treating 255 in deviceIndex or number and a null subGtin as
 * "not set"; the GetInfoAsByte overloads parse those strings into bytes. GetList condenses
 * device-level category and shortName items into one DeviceDataInfo per GTIN.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// class to store information about DALI devices
    /// </summary>
    public class DeviceDataProvider : Element
    {
        #region Gtin

        /// <summary>
        /// These GTINs are passed as xGtin when items are built and are used by callers as lookup
        /// keys. The string lookups compare them ignoring case, while GetList keys its dictionary
        /// by the exact string.
        /// </summary>
        public const string Gtin_DaliPro_PushbuttonCoupler = "4008321496461";
        public const string Gtin_DaliPro_SensorCoupler = "4008321379269";
        public const string Gtin_DaliPro_HighbayAdapter = "4008321774132";
        public const string Gtin_DaliPro_SensorLSPD_LI = "4052899043954";
        public const string Gtin_DaliPro_SensorCouplerHF = "4052899141728";
        public const string Gtin_DaliPro_SensorCouplerE = "4052899230491";
        public const string Gtin_DaliPro_SensorCouplerUF = "4052899984608";
        public const string Gtin_Wago_SensorCoupler = "4050821708407";
        public const string Gtin_Siemens_PushbuttonCoupler = "4001869417332";
        public const string Gtin_Siemens_SensorCoupler = "4001869428154";
        /// <summary>
        /// Gtin_DaliPro_EcuGateway is the only xGtin in the table that has subGtin items stored
        /// under it.
        /// </summary>
        public const string Gtin_DaliPro_EcuGateway = "4008321957085";
        /// <summary>
        /// The Glastouch and TouchPanel GTINs never appear as xGtin in this table. They occur only
        /// as subGtin under Gtin_DaliPro_EcuGateway, so only the overloads that take a subGtin can
        /// find them.
        /// </summary>
        public const string Gtin_Ecu_Glastouch_6 = "4008321957108";
        public const string Gtin_Ecu_Glastouch_6TR = "4008321957054";
        public const string Gtin_Ecu_Glastouch_12 = "4008321957115";
        public const string Gtin_Ecu_TouchPanel = "4008321957009";

        #endregion

        #region Constructor

        /// <summary>
        /// Populates the table. The constructor calls it, and because of the guard below, a later
        /// call on an already filled instance adds nothing.
        /// </summary>
        public void InitClass()
        {
            // Filling happens only when the container is null or empty; if any item is already
            // present, none of the entries below, InitGenerated's included, are added.
            if (container == null || container.Count == 0)
            {
                // This item is keyed by the gateway plus a sub-device GTIN, and the same key and
                // value are added again in the touch-panel block further down. Its title is
                // whatever Resource.GetString returns at fill time and is not re-read later.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel, "titelBase", Resource.GetString("IDS_TouchpanelTP")));

                // This device has no named constant and no category. GetList still gives it a
                // record through its shortName, with category left unset.
                this.Add(new DeviceDataProviderItem("4008321478948", "type", TypeDeviceTitelClass.DaliUnit.ToString()));
                this.Add(new DeviceDataProviderItem("4008321478948", "titelBase", "Professional"));
                this.Add(new DeviceDataProviderItem("4008321478948", "shortName", "Professional"));

                // Device-level properties of the pushbutton coupler, read by the two-argument
                // GetInfoAsString. deviceSize is 4, matching the four deviceIndex values 0 to 3
                // listed below, each with a channelSize of 1.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "productName", "DALI PB Coupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "titelBase", Resource.GetString("IDS_PushbuttonPb")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "shortName", Resource.GetString("IDS_DaliProPushButtonCoupler")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "category", "PushButtonCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "deviceSize", "4"));
                // existSubGtin is 0 for every device that sets it except the gateway, which is the
                // only xGtin with subGtin items.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, "existSubGtin", "0"));
                // Here the byte argument is deviceIndex and number is not set, so these items are
                // read through the deviceIndex overloads. For example, ("channelSize",
                // Gtin_DaliPro_PushbuttonCoupler, 2) gives "1", which GetInfoAsByte turns into the
                // byte 1.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 2, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 3, "channelSize", "1"));
                // With two byte arguments, the first is deviceIndex and the second is number, so
                // only the overload taking both can match. For example, ("titelBase",
                // Gtin_DaliPro_PushbuttonCoupler, 1, 1) returns the IDS_Pushbutton_B text. Numbers
                // start at 1 here, while device indices start at 0.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 0, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 0, 1, "titelBase", Resource.GetString("IDS_Pushbutton_A")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 1, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 1, 1, "titelBase", Resource.GetString("IDS_Pushbutton_B")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 2, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 2, 1, "titelBase", Resource.GetString("IDS_Pushbutton_C")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 3, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_PushbuttonCoupler, 3, 1, "titelBase", Resource.GetString("IDS_Pushbutton_D")));

                // This is the sensor layout repeated for each sensor device below: deviceSize 2,
                // indices 0 and 1 with one channel each, number 1 under index 0 with
                // plugAndPlayType 2 and the presence title, and number 1 under index 1 with
                // plugAndPlayType 3 and the light-sensor title. Between these blocks only
                // productName and shortName differ.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "productName", "DALI PRO Sensor Coupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "shortName", Resource.GetString("IDS_DaliProSensorCoupler")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCoupler, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));

                // Same layout as the sensor coupler above. Nothing shares these blocks in code, so
                // a change to the layout has to be repeated in each of them.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "productName", "DALI HIGHBAY ADAPTER"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "shortName", Resource.GetString("IDS_HighBaySensorCoupler")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_HighbayAdapter, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));

                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "productName", "DALI LS/PD LI"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "shortName", Resource.GetString("IDS_N_SensorLI")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorLSPD_LI, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));

                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "productName", "DALI PRO Sensor Coupler HF"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "shortName", Resource.GetString("IDS_N_SensorCouplerHF")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerHF, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));

                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "productName", "DALI PRO Sensor Coupler E"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "shortName", Resource.GetString("IDS_N_SensorCouplerE")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerE, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));

                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "productName", "ULTRAFLAT SENSOR LS/PD DALI LI UF"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "shortName", Resource.GetString("IDS_N_SensorCouplerUF")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_SensorCouplerUF, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));

                // The gateway's deviceSize of 8 matches indices 0 to 7, each with channelSize 32.
                // No numbered entries exist per index, so the deviceIndex-and-number lookup
                // returns null for the gateway. Its titelBase and shortName are literal text
                // rather than Resource strings.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "productName", "e:bus Gateway"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "titelBase", "Ecue"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "shortName", "Ecue"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "category", "Gateway"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "deviceSize", "8"));
                // existSubGtin 1 goes with the subGtin blocks that follow.
                // GetInfoAsByte("existSubGtin", Gtin_DaliPro_EcuGateway, ref v) sets v to 1, while
                // for the couplers it sets 0.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, "existSubGtin", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 0, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 1, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 2, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 3, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 4, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 5, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 6, "channelSize", "32"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, 7, "channelSize", "32"));

                // Sub-device blocks under the gateway: the second string argument is subGtin, so
                // every overload that requires a null subGtin skips these items, and so does
                // GetList. titelBase here stores the resource key itself, not Resource.GetString
                // output, and the subGtin overloads return it unchanged.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, "titelBase", "IDS_GlassTouch_6TR"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, "category", "GlassTouch"));
                // channelSize 8 equals the highest number listed for this panel: numbers 1 to 7
                // use plugAndPlayType 1 and number 8 uses 5. The other panels follow the same
                // rule, with 7 for Glastouch_6 and 14 for Glastouch_12.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, "channelSize", "8"));
                // The string, string, byte form sets number and leaves deviceIndex unset. So
                // GetInfoAsString("titelBase", Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 2)
                // returns "1": the titles run one behind the numbers because number 1 is the "IO"
                // entry.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 1, "titelBase", "IO"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 2, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 2, "titelBase", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 3, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 3, "titelBase", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 4, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 4, "titelBase", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 5, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 5, "titelBase", "4"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 6, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 6, "titelBase", "5"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 7, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 7, "titelBase", "6"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 8, "plugAndPlayType", "5"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6TR, 8, "titelBase", "Encoder"));

                // Same entries as the 6TR panel without the final number 8 entry, hence
                // channelSize 7.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, "titelBase", "IDS_GlassTouch_6T"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, "category", "GlassTouch"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, "channelSize", "7"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 1, "titelBase", "IO"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 2, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 2, "titelBase", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 3, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 3, "titelBase", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 4, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 4, "titelBase", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 5, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 5, "titelBase", "4"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 6, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 6, "titelBase", "5"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 7, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_6, 7, "titelBase", "6"));

                // Twelve-button panel: number 1 is "IO", numbers 2 to 13 carry titles "1" to "12"
                // (title equals number minus one), and number 14 is "Buzzer" with plugAndPlayType
                // 6.
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, "titelBase", "IDS_GlassTouch_12T"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, "category", "GlassTouch"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, "channelSize", "14"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 1, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 1, "titelBase", "IO"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 2, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 2, "titelBase", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 3, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 3, "titelBase", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 4, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 4, "titelBase", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 5, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 5, "titelBase", "4"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 6, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 6, "titelBase", "5"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 7, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 7, "titelBase", "6"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 8, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 8, "titelBase", "7"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 9, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 9, "titelBase", "8"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 10, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 10, "titelBase", "9"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 11, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 11, "titelBase", "10"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 12, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 12, "titelBase", "11"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 13, "plugAndPlayType", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 13, "titelBase", "12"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 14, "plugAndPlayType", "6"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 14, "titelBase", "Buzzer"));

                // Touch panel: channelSize 32 matches the loop below, which fills numbers 1 to 32
                // with no "IO" entry. Here the title follows the number, so number 5 gives "Button
                // 5".
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel, "titelBase", Resource.GetString("IDS_TouchpanelTP")));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel, "category", "GlassTouch"));
                this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel, "channelSize", "32"));
                // The byte counter stops once i reaches 33, so the loop runs 32 times and adds 64
                // items. A bound of 255 would never end, because i would wrap to 0.
                for (byte i = 1; i <= 32; i++)
                {
                    this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel, i, "plugAndPlayType", "1"));
                    this.Add(new DeviceDataProviderItem(Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel, i, "titelBase", "Button " + i.ToString()));
                }

                // Same sensor layout again. shortName reuses the IDS_DaliProSensorCoupler key of
                // the first sensor coupler, so both resolve to the same short name.
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "productName", "WAGO Sensor Coupler"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "type", TypeDeviceTitelClass.InputCoupler.ToString()));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "titelBase", Resource.GetString("IDS_Sensor")));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "shortName", Resource.GetString("IDS_DaliProSensorCoupler")));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "category", "SensorCoupler"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "deviceSize", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, "existSubGtin", "0"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, 0, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, 1, "channelSize", "1"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, 0, 1, "plugAndPlayType", "2"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, 0, 1, "titelBase", Resource.GetString("IDS_N_Presence")));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, 1, 1, "plugAndPlayType", "3"));
                this.Add(new DeviceDataProviderItem(Gtin_Wago_SensorCoupler, 1, 1, "titelBase", Resource.GetString("IDS_Lightsensor")));
                #region InitGenerated
                // InitGenerated runs inside the guard and after the hand-written entries, so its
                // items are added only on the first fill and come after those entries.
                InitGenerated();
                #endregion
            }
        }

        /// <summary>
        /// The constructor sets the element names used by the Element base and then fills the
        /// table, so a new instance is ready for lookups without a separate call.
        /// </summary>
        public DeviceDataProvider()//constructor
        {
            xmlName = "DeviceDataProviderItem";
            name = "DeviceDataProviderItem";

            InitClass();
        }

        /// <summary>
        /// The item descriptor list is added only when deep is at least 2 and deep - 1 does not
        /// exceed deepMax. For example, deep 2 with deepMax 1 gives 1 &lt;= 1 and adds; deep 3 with
        /// deepMax 1 gives 2 &gt; 1 and adds nothing; deep 1 never adds.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep > 1 && deep - 1 <= deepMax)
            {
                // DeviceDataProviderItem.InitClass is called before its static dataItemList is
                // read, so the list is prepared before AddList takes it.
                DeviceDataProviderItem.InitClass();
                list.AddList(DeviceDataProviderItem.dataItemList);
            }
        }
        #endregion

        #region GetList(), GetListEntry
        /// <summary>
        /// Records are created for all distinct G-TINs.
        /// </summary>
        private DeviceDataInfo GetListEntry(string parGtin, Dictionary<string, DeviceDataInfo> parGtinList)
        {
            // Returns the existing record for parGtin, or creates, registers and returns a new one
            // with only gtin set. A null or empty parGtin gives null, and so does any exception,
            // such as a null parGtinList, because the empty catch swallows it.
            DeviceDataInfo deviceDataInfo = null;
            try
            {
                if ((parGtin != null) && (parGtin.Length > 0))//parameter check
                {
                    // ContainsKey uses the dictionary's default string comparer, which is ordinal
                    // and case-sensitive, so GTINs that differ only in case get separate records.
                    if (parGtinList.ContainsKey(parGtin))
                    {
                        deviceDataInfo = parGtinList[parGtin];
                    }
                    else
                    {
                        deviceDataInfo = new DeviceDataInfo();
                        deviceDataInfo.gtin = parGtin;
                        parGtinList.Add(parGtin, deviceDataInfo);
                    }
                }
            }
            catch
            {
            }
            return deviceDataInfo;
        }
        /// <summary>
        /// Creation of a list of distinct G-TINs.
        /// </summary>
        public Dictionary<string, DeviceDataInfo> GetList()
        {
            // A new dictionary is built on each call, so the result reflects the container at that
            // moment and is not updated by later additions.
            Dictionary<string, DeviceDataInfo> deviceGtinList = new Dictionary<string, DeviceDataInfo>();
            // If an exception is thrown, the scan ends and the records built so far are returned.
            try
            {
                DeviceDataInfo deviceDataInfo = null;
                // Each item is visited once. A GTIN gets its record from whichever of category or
                // shortName comes first, and the other field fills in that same record.
                foreach (DeviceDataProviderItem deviceData in container)
                {
                    // Only category and shortName feed the summary, so GTINs carrying neither,
                    // such as the productName-only entries from InitGenerated, get no record.
                    // Records are keyed by xGtin; items stored under a sub-device describe the
                    // attached panel, not the device, and are skipped. Unlike the string lookups,
                    // the last item wins here.
                    if (deviceData.subGtin != null) continue;
                    switch (deviceData.propertyId)
                    {
                        case "category":
                            deviceDataInfo = GetListEntry(deviceData.xGtin, deviceGtinList);
                            // A null from GetListEntry means an empty xGtin or a swallowed error,
                            // and the item is skipped.
                            if (deviceDataInfo == null) break;
                            deviceDataInfo.category = deviceData.propertyValue;
                            break;
                        case "shortName":
                            deviceDataInfo = GetListEntry(deviceData.xGtin, deviceGtinList);
                            if (deviceDataInfo != null) deviceDataInfo.shortName = deviceData.propertyValue;
                            break;
                    }

                }
            }
            catch
            {
            }
            // Example: the gateway yields one record with gtin Gtin_DaliPro_EcuGateway, category
            // "Gateway" and shortName "Ecue"; its GlassTouch category items sit under a subGtin
            // and are skipped. The hand-written table gives ten GTINs a record this way.
            return deviceGtinList;
        }
        #endregion

        #region Get
        public string GetDeviceProductComment(string parGtin)
        {
            // The GTIN is compared with ==, so the match is exact. Every other GTIN, null
            // included, gets String.Empty, and the container is not consulted here.
            if (parGtin == "4008321371560") return "Up to 4 short address in each device.";
            return string.Empty;
        }
        /// <summary>
        /// get device Properties as string
        /// </summary>
        public string GetInfoAsString(string propertyId, string xGtin)
        {
            // This shortcut has no translation and no default, so a missing productName still
            // falls back to the GTIN-range names.
            return GetInfoAsString(propertyId, xGtin, false, "");
        }
        /// <summary>
        /// get device Properties as string
        /// </summary>
        public string GetInfoAsString(string propertyId, string xGtin, bool parMultilanguage, string parDefaultValue)
        {
            // Device-level lookup: propertyId must match exactly, xGtin ignoring case, deviceIndex
            // and number must be 255, and subGtin null. If nothing matches, the result is
            // parDefaultValue when it is non-empty, otherwise a generic name by GTIN range for
            // productName, otherwise null.
            string propertyValue = null;
            // A null or empty xGtin returns null at once, with no default, no fallback and no
            // translation.
            if (String.IsNullOrEmpty(xGtin)) return propertyValue;
            foreach (DeviceDataProviderItem deviceData in this.container)
            {
                // propertyId uses ==, so property names are case-sensitive, while xGtin is
                // compared ignoring case.
                if ((deviceData.propertyId == propertyId)
                    && String.Compare(deviceData.xGtin, xGtin, true) == 0
                    && (deviceData.deviceIndex == 255)
                    && (deviceData.subGtin == null)
                    && (deviceData.number == 255))
                {
                    propertyValue = deviceData.propertyValue;
                    // The first match wins, so later items with the same key are never reached.
                    break;
                }
            }
            if (propertyValue == null)
            {
                // An empty default counts as no default, so "" is never returned through this
                // branch.
                if ((parDefaultValue != null) && (parDefaultValue.Length > 0))
                {
                    propertyValue = parDefaultValue;
                }
                else
                {
                    // Only productName has a fallback; any other missing property stays null.
                    if (propertyId == "productName")//generic product name by gtin prefix
                    {
                        long gtinNumber = 0;
                        try
                        {
                            if (xGtin != null)
                            {
                                try
                                {
                                    if (xGtin == "MASK")
                                    {
                                        gtinNumber = 0;
                                    }
                                    else
                                    {
                                        // Under its default number style, Int64.Parse accepts
                                        // surrounding whitespace and a leading sign. A GTIN with
                                        // spaces can therefore still land in a range here even
                                        // though the container comparison above used the untrimmed
                                        // text.
                                        gtinNumber = Int64.Parse(xGtin);
                                    }
                                }
                                catch
                                {
                                    gtinNumber = 0;
                                }
                            }
                            // These are inclusive ranges covering every 13-digit number with one
                            // of these 7-digit prefixes, e.g. 4008321000000..4008321999999.
                            // Example: "4008321478948" has no productName item, parses to
                            // 4008321478948 and yields "SYROVIO device". "MASK", non-numeric text
                            // or a value too large for Int64 leave gtinNumber at 0 and miss both
                            // branches, so the result stays null. Numbers with other prefixes,
                            // such as 4050821, also stay null.
                            if (((gtinNumber >= 4008321000000) && (gtinNumber <= 4008321999999))
                                || ((gtinNumber >= 4052899000000) && (gtinNumber <= 4052899999999))
                                || ((gtinNumber >= 4050300000000) && (gtinNumber <= 4050300999999)))
                            {
                                propertyValue = "SYROVIO device";
                            }
                            else if ((gtinNumber >= 4050737000000) && (gtinNumber <= 4050737999999))
                            {
                                propertyValue = "Jaldetia device";
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // Translation applies to whatever value was chosen, including a caller's default and
            // the fallback names, all of which are passed to Resource.GetString.
            if (parMultilanguage && propertyValue != null)
            {
                propertyValue = Resource.GetString(propertyValue);
            }
            return propertyValue;
        }

        /// <summary>
        /// get device Properties as string
        /// </summary>
        public string GetInfoAsString(string propertyId, string xGtin, string subGtin)
        {
            // Matches the given subGtin with deviceIndex and number at 255. String.Compare treats
            // two nulls as equal, so a null subGtin also finds device-level items, but without the
            // default or fallback of the two-argument form. For example, ("channelSize",
            // Gtin_DaliPro_EcuGateway, Gtin_Ecu_TouchPanel) returns "32".
            foreach (DeviceDataProviderItem deviceData in this.container)
            {
                if ((deviceData.propertyId == propertyId) 
                    && String.Compare(deviceData.xGtin, xGtin, true) == 0
                    && String.Compare(deviceData.subGtin, subGtin, true) == 0
                    && deviceData.deviceIndex == 255 && deviceData.number == 255)
                {
                    return deviceData.propertyValue;
                }
            }
            return null;
        }
        /// <summary>
        /// get device Properties as string
        /// </summary>
        public string GetInfoAsString(string propertyId, string xGtin, byte deviceIndex)
        {
            // Per-index lookup: deviceIndex must match exactly, subGtin must be null and number
            // must be 255. For example, ("channelSize", Gtin_DaliPro_EcuGateway, 3) returns "32",
            // and passing 255 as deviceIndex reads the device-level items.
            foreach (DeviceDataProviderItem deviceData in this.container)
            {
                if ((deviceData.propertyId == propertyId) 
                    && String.Compare(deviceData.xGtin, xGtin, true) == 0
                    && deviceData.deviceIndex == deviceIndex
                    && deviceData.subGtin == null
                    && deviceData.number == 255)
                {
                    return deviceData.propertyValue;
                }
            }
            return null;
        }
        /// <summary>
        /// get device Properties as string
        /// </summary>
        public string GetInfoAsString(string propertyId, string xGtin, byte deviceIndex, byte number)
        {
            // Both deviceIndex and number must match, which fits the couplers' numbered entries;
            // for example, ("plugAndPlayType", Gtin_DaliPro_SensorCoupler, 1, 1) returns "3".
            // Sub-device entries never match here because subGtin must be null.
            foreach (DeviceDataProviderItem deviceData in this.container)
            {
                if ((deviceData.propertyId == propertyId) 
                        && String.Compare(deviceData.xGtin, xGtin, true) == 0 
                        && deviceData.deviceIndex == deviceIndex
                        && deviceData.subGtin == null 
                        && deviceData.number == number)
                {
                    return deviceData.propertyValue;
                }
            }
            return null;
        }
        /// <summary>
        /// get device Properties as string
        /// </summary>
        public string GetInfoAsString(string propertyId, string xGtin, string subGtin, byte number)
        {
            // Sub-device entry lookup: subGtin and number must match and deviceIndex must be 255.
            // For example, ("plugAndPlayType", Gtin_DaliPro_EcuGateway, Gtin_Ecu_Glastouch_12, 14)
            // returns "6", while number 15 returns null because nothing is stored past
            // channelSize.
            foreach (DeviceDataProviderItem deviceData in this.container)
            {
                if ((deviceData.propertyId == propertyId) 
                    && String.Compare(deviceData.xGtin, xGtin, true) == 0 
                    && String.Compare(deviceData.subGtin, subGtin, true) == 0
                    && deviceData.deviceIndex == 255
                    && (deviceData.number == number))
                {
                    return deviceData.propertyValue;
                }
            }
            return null;
        }
        /// <summary>
        /// get device Property as byte
        /// </summary>
        public bool GetInfoAsByte(string propertyId, string xGtin, ref byte value)
        {
            // Reads through the two-argument GetInfoAsString, so its empty-xGtin check and
            // productName fallback apply, without a default. value changes only on success; for a
            // missing item or text that is not a byte, such as "IO", "256" or "-1", it keeps its
            // incoming value and false is returned.
            string str = GetInfoAsString(propertyId, xGtin);
            if (str != null)
            {
                try
                {
                    value = byte.Parse(str);
                    return true;
                }
                catch 
                { }
            }
            return false;
        }

        /// <summary>
        /// get device Property as byte
        /// </summary>
        public bool GetInfoAsByte(string propertyId, string xGtin, string subGtin, ref byte value)
        {
            // Same parsing over the subGtin lookup; for example, channelSize for
            // Gtin_Ecu_Glastouch_6 under the gateway sets value to 7 and returns true.
            string str = GetInfoAsString(propertyId, xGtin, subGtin);
            if (str != null)
            {
                try
                {
                    value = byte.Parse(str);
                    return true;
                }
                catch
                { }
            }
            return false;
        }

        /// <summary>
        /// get device Property as byte
        /// </summary>
        public bool GetInfoAsByte(string propertyId, string xGtin, byte deviceIndex, ref byte value)
        {
            // deviceSize is stored only at device level, so ("deviceSize",
            // Gtin_DaliPro_PushbuttonCoupler, 0, ref v) finds nothing and returns false, while
            // deviceIndex 255 reads it as 4.
            string str = GetInfoAsString(propertyId, xGtin, deviceIndex);
            if (str != null)
            {
                try
                {
                    value = byte.Parse(str);
                    return true;
                }
                catch
                { }
            }
            return false;
        }

        /// <summary>
        /// get device Property as byte
        /// </summary>
        public bool GetInfoAsByte(string propertyId, string xGtin, byte deviceIndex, byte number, ref byte value)
        {
            // Only numeric properties such as plugAndPlayType parse here; resource-based titles
            // fail to parse and return false.
            string str = GetInfoAsString(propertyId, xGtin, deviceIndex, number);
            if (str != null)
            {
                try
                {
                    value = byte.Parse(str);
                    return true;
                }
                catch
                { }
            }
            return false;
        }

        /// <summary>
        /// get device Property as byte
        /// </summary>
        public bool GetInfoAsByte(string propertyId, string xGtin, string subGtin, byte number, ref byte value)
        {
            // Any digit-only value parses, whatever the property: titelBase under
            // Gtin_Ecu_Glastouch_6TR number 3 is "2" and yields 2, even though it is a title.
            string str = GetInfoAsString(propertyId, xGtin, subGtin, number);
            if (str != null)
            {
                try
                {
                    value = byte.Parse(str);
                    return true;
                }
                catch
                { }
            }
            return false;
        }
        #endregion

        #region Generated

        /// <summary>
        /// Adds productName items, plus one productComment, for GTINs that have no other properties
        /// here. Because these items answer the two-argument productName lookup directly, these
        /// GTINs never reach the range fallback.
        /// </summary>
        private void InitGenerated()
        {
            this.Add(new DeviceDataProviderItem("4008321420633", "productName", "HTI DALI 105/230...240 DIM"));
            this.Add(new DeviceDataProviderItem("4008321957344", "productName", "HTI DALI 315 DIM"));
            this.Add(new DeviceDataProviderItem("4008321956347", "productName", "PTo 50/220...240 3DIM"));
            this.Add(new DeviceDataProviderItem("4008321959355", "productName", "PTo 70/220...240 3DIM"));
            this.Add(new DeviceDataProviderItem("4008321956361", "productName", "PTo 100/220...240 3DIM"));
            this.Add(new DeviceDataProviderItem("4008321956385", "productName", "PTo 150/220...240 3DIM"));
            this.Add(new DeviceDataProviderItem("4008321863669", "productName", "PTo 250/220...240 3DIM"));
            this.Add(new DeviceDataProviderItem("4050300870380", "productName", "QTi DALI 1X14/24 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870403", "productName", "QTi DALI 1X18 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870366", "productName", "QTi DALI 1X21/39 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870809", "productName", "QTi DALI 1X28/54 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870342", "productName", "QTi DALI 1X35/49/80 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870427", "productName", "QTi DALI 1X36/220...240 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870823", "productName", "QTi DALI 1X58 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870861", "productName", "QTi DALI 2X14/24 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870526", "productName", "QTi DALI 2X18 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870489", "productName", "QTi DALI 2X21/39 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870502", "productName", "QTi DALI 2X28/54 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870465", "productName", "QTi DALI 2X35/49 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870441", "productName", "QTi DALI 2X35/49/80 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870885", "productName", "QTi DALI 2X36 DIM"));
            this.Add(new DeviceDataProviderItem("4050300870847", "productName", "QTi DALI 2X58 DIM"));
            this.Add(new DeviceDataProviderItem("4008321069955", "productName", "QTi DALI 3X14/24 DIM"));
            this.Add(new DeviceDataProviderItem("4008321069979", "productName", "QTi DALI 3X18 DIM"));
            this.Add(new DeviceDataProviderItem("4008321070036", "productName", "QTi DALI 4X14/24 DIM"));
            this.Add(new DeviceDataProviderItem("4008321070050", "productName", "QTi DALI 4X18 DIM"));
            this.Add(new DeviceDataProviderItem("4008321060808", "productName", "QTi DALI-T/E 1X18...57/220...240 DIM"));
            this.Add(new DeviceDataProviderItem("4008321060822", "productName", "QTi DALI-T/E 2X18...42/220...240 DIM"));
            this.Add(new DeviceDataProviderItem("4052899919457", "productName", "OTi DALI 25/220...240/700 LT2"));
            this.Add(new DeviceDataProviderItem("4052899919440", "productName", "OTi DALI 35/220...240/1A0 LT2"));
            this.Add(new DeviceDataProviderItem("4052899919433", "productName", "OTi DALI 50/220...240/1A4 LT2 FAN"));
            this.Add(new DeviceDataProviderItem("4008321833143", "productName", "OTi DALI 2x300 CS"));
            this.Add(new DeviceDataProviderItem("4008321694317", "productName", "OTi DALI 2x700 CS"));
            this.Add(new DeviceDataProviderItem("4052899028098", "productName", "OTi DALI 50/220...240/1A4 LT2 L"));
            this.Add(new DeviceDataProviderItem("4008321371560", "productName", "OTi DALI 75/220...240/24 1...4 CH"));
            // GetDeviceProductComment does not read this item and returns its own literal for this
            // GTIN. This item is reached through GetInfoAsString("productComment",
            // "4008321371560").
            this.Add(new DeviceDataProviderItem("4008321371560", "productComment", "Up to 4 short addresses in each device."));
            // This GTIN already has a productName item added above with different text. The
            // lookups return whichever comes first in container order, so they return the earlier
            // one.
            this.Add(new DeviceDataProviderItem("4052899028098", "productName", "OTi DALI 50/220-240/1A4 LT2 L"));
            this.Add(new DeviceDataProviderItem("4052899028074", "productName", "OTi DALI 80/220...240/1A6 LT2 L"));
            this.Add(new DeviceDataProviderItem("4052899028050", "productName", "OTi DALI 80/220...240/2A1 LT2 L"));
            this.Add(new DeviceDataProviderItem("4008321867568", "productName", "OTi DALI 90/220...240/1A0 LT2 L"));
            // Second productName for this GTIN; the earlier-added item is the one the lookups
            // return.
            this.Add(new DeviceDataProviderItem("4052899919457", "productName", "OTi DALI 25/220-240/700 LT2"));
            this.Add(new DeviceDataProviderItem("4008321061195", "productName", "OTi DALI DIM"));
            this.Add(new DeviceDataProviderItem("4008321624437", "productName", "OTi DALI DIM LI"));
            this.Add(new DeviceDataProviderItem("4008321978202", "productName", "OT 150/220...240/700 3DIMLT+ E"));
            this.Add(new DeviceDataProviderItem("4008321863539", "productName", "OT 50/220...240/700 3DIMLT+ E"));
            this.Add(new DeviceDataProviderItem("4008321863515", "productName", "OT 90/220...240/700 3DIMLT+ E"));
            this.Add(new DeviceDataProviderItem("4008321964403", "productName", "OT 65/220...240/24 3DIM E"));
            this.Add(new DeviceDataProviderItem("4008321292599", "productName", "DALI REP LI"));
            this.Add(new DeviceDataProviderItem("4008321301093", "productName", "DALI REP SO"));
            this.Add(new DeviceDataProviderItem("4008321533364", "productName", "DALI SWITCH SO"));
            // This GTIN falls in the range the fallback names "Jaldetia device", but its own
            // productName item is found first, so the fallback is never used for it.
            this.Add(new DeviceDataProviderItem("4050737481357", "productName", "NJ700 LED"));
            this.Add(new DeviceDataProviderItem("4052899324879", "productName", "OTi DALI 15/220-240 1A0 LT2"));
            // Second productName for this GTIN; the earlier-added text is the one the lookups
            // return.
            this.Add(new DeviceDataProviderItem("4008321964403", "productName", "OT 65/220-240/24 3DIM E"));
            // Second productName for this GTIN; the earlier-added text is the one the lookups
            // return.
            this.Add(new DeviceDataProviderItem("4008321863539", "productName", "OT 50/220-240/700 3DIMLT+ E"));
            this.Add(new DeviceDataProviderItem("4052899925182", "productName", "OT 40/120-277/1A0 4DIMLT2 E"));
            this.Add(new DeviceDataProviderItem("4052899925199", "productName", "OT 60/170-277/1A0 4DIMLT2 E"));
            this.Add(new DeviceDataProviderItem("4052899925205", "productName", "OT 90/170-277/1A0 4DIMLT2 E"));
            this.Add(new DeviceDataProviderItem("4052899925212", "productName", "OT 165/170-240/1A0 4DIMLT2 E"));
            this.Add(new DeviceDataProviderItem("4052899245389", "productName", "OTi DALI 35/220-240/700 LT2 L"));
            this.Add(new DeviceDataProviderItem("4052899957022", "productName", "OTi DALI 35/220-240/400 D LT2 UF L"));
            this.Add(new DeviceDataProviderItem("4052899188662", "productName", "OTi DALI 60/220-240/550 D LT2 L"));
            this.Add(new DeviceDataProviderItem("4052899957046", "productName", "OTi DALI 75/200-240/700 D LT2 UF L"));
            this.Add(new DeviceDataProviderItem("4052899318106", "productName", "PrevaLED CUBE-AC-1100-830-230V-G3 DALI"));
            this.Add(new DeviceDataProviderItem("4052899318199", "productName", "PrevaLED CUBE-AC-1100-840-230V-G3 DALI"));
            this.Add(new DeviceDataProviderItem("4052899318069", "productName", "PrevaLED CUBE-AC-2000-830-230V-G3 DALI"));
            this.Add(new DeviceDataProviderItem("4052899318083", "productName", "PrevaLED CUBE-AC-2000-840-230V-G3 DALI"));
            this.Add(new DeviceDataProviderItem("4052899318120", "productName", "PrevaLED CUBE-AC-3000-830-230V-G3 DALI"));
            this.Add(new DeviceDataProviderItem("4052899318151", "productName", "PrevaLED CUBE-AC-3000-840-230V-G3 DALI"));
            this.Add(new DeviceDataProviderItem("4052899969698", "productName", "PL-Flat_AC-DA-G2 1500-830 230-D0"));
            this.Add(new DeviceDataProviderItem("4052899969704", "productName", "PL-Flat_AC-DA-G2 1500-840 230-D0"));
            this.Add(new DeviceDataProviderItem("4052899969711", "productName", "PL-Flat_AC-DA-G2 2500-830 230-D0"));
            this.Add(new DeviceDataProviderItem("4052899969728", "productName", "PL-Flat_AC-DA-G2 2500-840 230-D0"));
            this.Add(new DeviceDataProviderItem("4052899173781", "productName", "OT 50 /120-277/800 2DIMLT2 P"));
            this.Add(new DeviceDataProviderItem("4052899173804", "productName", "OT 50 /120-277/1A2 2DIMLT2 P"));
            this.Add(new DeviceDataProviderItem("4052899253414", "productName", "OT 100/120-277/800 2DIMLT2 P"));
            this.Add(new DeviceDataProviderItem("4052899253438", "productName", "OT 110/120-277/1A4 2DIMLT2 P"));
            this.Add(new DeviceDataProviderItem("4052899452916", "productName", "OTi DALI 50/220-240/24 1-4 CH"));
        }
        #endregion
    }
}
