/*
 * Models one DALI device entry as an element whose values are typed data items: address (port,
 * short address, channel), identity (GTIN, serial numbers, random address), a title, a comment and
 * state flags. A static descriptor list is built once by InitClass, and Init binds a fresh item to
 * each descriptor for every instance. Constructors then fill items, skipping out-of-range bytes so
 * those items stay as Init left them. Display code reads values through descriptor names, and
 * coupler entries answer port and presence questions from their DeviceTitel users. Title edits are
 * routed to a DeviceTitelContainer found among the users, and XML stores the device class as a
 * numeric attribute.
 */
using Common;
using System;
using System.ComponentModel;
using System.Text;

namespace DaliCommunication
{
    public class DeviceTitel : ElementDataItems
    {
        /// <summary>
        /// Descriptor list shared by every instance; InitClass fills it on first use, and Init
        /// looks up each item's descriptor here by name.
        /// </summary>
        public static DataItemDiscriptorList dataItemList;

        #region Members

        /// <summary>
        /// Device kind; it selects the prefixes, labels, presence rules and matching behaviour used
        /// throughout the class, and is written to XML as a byte.
        /// </summary>
        public TypeDeviceTitelClass deviceTitelClass;
        public ValidByte port;
        public ValidByte shortAddress;
        public ValidByte channel;
        public ValidByte deviceType;
        public ValidString xSerialNumber;
        public ValidString dpSerialNumber;
        public ValidString xGtin;
        public ValidByte deviceIndex;
        public ValidUInt32 randomAddress;
        public ValidBool existing;
        public ValidBool serialNumberInvalid;
        public ValidString comment;
        public ValidUInt32 searchState;
        public ValidBool titleChanged;

        #endregion

        #region Properties

        [Browsable(false)]
        public DeviceTitelContainer DeviceTitelContainer
        {
            get
            {
                return UserGetElementByXmlName("DeviceTitelContainer") as DeviceTitelContainer;
            }
        }
        public override ValidString Titel
        {
            get
            {
                return titel;
            }
        }

        [Browsable(false)]
        public override ValidString TitelFull
        {
            get
            {
                return titel;
            }
        }

        public override string TitelBase
        {
            get
            {
                switch (deviceTitelClass)
                {
                    case TypeDeviceTitelClass.ControlGear:
                        return Resource.GetString("IDS_Ballast");

                    case TypeDeviceTitelClass.InputCoupler:
                        return Resource.GetString("IDS_Coupler");

                    case TypeDeviceTitelClass.InputRemote:
                        return "InputRemote";

                    case TypeDeviceTitelClass.OutputRemote:
                        return "OutputRemote";
                }
                return Resource.GetString("IDS_Unknown");
            }
        }

        [Browsable(false)]
        public string PortAddressString
        {
            get
            {
                // Port 255 and unset items fall through to "virtual". For a short address at or
                // above DALIConsts.NumberAddresses other than 255, the result is also "virtual".
                if (port.Valid == true && shortAddress.Valid == true && port.Wert < 255)
                {
                    if (shortAddress.Wert < DALIConsts.NumberAddresses)
                    {
                        // With the startWithOne option, the shown number is one higher: short
                        // address 5 is appended as "6". The stored value itself is unchanged.
                        if (Options.GetOptionBool("startWithOne") == true)
                        {
                            return (DaliHelper.PortToString(port.Wert) + (shortAddress.Wert + 1));
                        }
                        else
                        {
                            return (DaliHelper.PortToString(port.Wert) + (shortAddress.Wert));
                        }
                    }
                    if (shortAddress.Wert == 255)
                    {
                        return DaliHelper.PortToString(port.Wert) + "-Broadcast";
                    }
                }
                return "virtual";
            }
        }

        [Browsable(false)]
        public bool IsVirtual
        {
            get
            {
                // Broadcast (short address 255) counts as virtual here, although PortAddressString
                // shows it as "-Broadcast" and CheckUsable accepts it.
                if (port.Valid == true && shortAddress.Valid == true && port.Wert < 255 && shortAddress.Wert < DALIConsts.NumberAddresses)
                {
                    return false;
                }
                return true;
            }
        }

        public string DPRandomAddress
        {
            get
            {
                // Only the low 24 bits are shown, as three decimal bytes from high to low:
                // 0x123456 gives "18-52-86". Bits above bit 23 are ignored.
                if (randomAddress.Valid == true)
                {
                    StringBuilder text = new StringBuilder();
                    text.Append(((randomAddress.wert & 0x00FF0000) >> 16).ToString());
                    text.Append("-");
                    text.Append(((randomAddress.wert & 0x0000FF00) >> 8).ToString());
                    text.Append("-");
                    text.Append((randomAddress.wert & 0x000000FF).ToString());
                    return text.ToString();
                }
                return string.Empty;
            }
        }

        public ValidBool Existing
        {
            get
            {
                // A coupler has no presence of its own. It is reported present if any DeviceTitel
                // among its users has existing set, scanning from the last user to the first and
                // stopping at the first hit.
                if (deviceTitelClass == TypeDeviceTitelClass.InputCoupler)
                {
                    // A new standalone ValidBool is built, so the coupler's own existing item is
                    // never read or changed here.
                    ValidBool found = new ValidBool();
                    found.ValidWert = false;
                    DeviceTitel current;
                    for (int i = UserCount - 1; i >= 0; i--)
                    {
                        current = UserGetElement(i) as DeviceTitel;
                        if (current != null && current.existing.Wert == true)
                        {
                            found.ValidWert = true;
                            break;
                        }

                    }
                    return found;
                }
                return existing;
            }
        }

        #endregion

        /// <summary>
        /// Runs once per process: the null check keeps later calls from rebuilding or duplicating
        /// the shared list. Each entry pairs an item name with a number.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                dataItemList.list.Add(new DataItemDiscriptor("guid", 100));
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceTitelClass", 120));
                dataItemList.list.Add(new DataItemDiscriptor("port", 70));
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 70));
                dataItemList.list.Add(new DataItemDiscriptor("channel", 70));
                dataItemList.list.Add(new DataItemDiscriptor("deviceType", 100));
                dataItemList.list.Add(new DataItemDiscriptor("existing", 100));

                dataItemList.list.Add(new DataItemDiscriptor("titel", 150));
                dataItemList.list.Add(new DataItemDiscriptor("serialNumber", 150));
                dataItemList.list.Add(new DataItemDiscriptor("gtin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceIndex", 150));
                dataItemList.list.Add(new DataItemDiscriptor("comment", 250));
            }
        }

        /// <summary>
        /// Must run before any item field is used; every constructor calls it first. Each item is
        /// bound to this element and to its descriptor, then added to dataItems, which the base
        /// class uses for the generic item handling.
        /// </summary>
        public void Init(bool makeGuid)
        {
            xmlName = "DeviceTitel";
            name = "DeviceTitel";

            // Lets an instance be created before InitClass has been called explicitly.
            if (dataItemList == null)
            {
                InitClass();
            }

            // guid and titel are not declared in this class; they are inherited and replaced here
            // by items bound to this element.
            guid = new ValidString(dataItemList.GetDataItemByName("guid"), this);
            dataItems.Add(guid);

            port = new ValidByte(dataItemList.GetDataItemByName("port"), this);
            dataItems.Add(port);
            shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            dataItems.Add(shortAddress);
            channel = new ValidByte(dataItemList.GetDataItemByName("channel"), this);
            dataItems.Add(channel);

            deviceType = new ValidByte(dataItemList.GetDataItemByName("deviceType"), this);
            dataItems.Add(deviceType);

            existing = new ValidBool(dataItemList.GetDataItemByName("existing"), this);
            dataItems.Add(existing);
            serialNumberInvalid = new ValidBool(dataItemList.GetDataItemByName("serialNumberInvalid"), this);
            dataItems.Add(serialNumberInvalid);

            titel = new ValidString(dataItemList.GetDataItemByName("titel"), this);
            dataItems.Add(titel);
            xSerialNumber = new ValidString(dataItemList.GetDataItemByName("serialNumber"), this);
            dataItems.Add(xSerialNumber);
            dpSerialNumber = new ValidString(dataItemList.GetDataItemByName("DPSerialNumber"), this);
            dataItems.Add(dpSerialNumber);
            xGtin = new ValidString(dataItemList.GetDataItemByName("gtin"), this);
            dataItems.Add(xGtin);

            deviceIndex = new ValidByte(dataItemList.GetDataItemByName("deviceIndex"), this);
            dataItems.Add(deviceIndex);
            randomAddress = new ValidUInt32(dataItemList.GetDataItemByName("randomAddress"), this);
            dataItems.Add(randomAddress);

            comment = new ValidString(dataItemList.GetDataItemByName("comment"), this);
            dataItems.Add(comment);

            searchState = new ValidUInt32(dataItemList.GetDataItemByName("searchState"), this);
            dataItems.Add(searchState);

            titleChanged = new ValidBool(dataItemList.GetDataItemByName("titleChanged"), this);
            dataItems.Add(titleChanged);

            // The parameterless constructor passes false, so callers such as MakeClone must assign
            // a GUID themselves.
            if (makeGuid == true)
            {
                Guid newGuid = Guid.NewGuid();
                this.guid.ValidText = newGuid.ToString();
            }
        }

        public DeviceTitel()
        {
            Init(false);
        }

        /// <summary>
        /// Typed constructors always get a new GUID. Only the device class, and any identity values
        /// passed in, are set.
        /// </summary>
        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, string xGtin)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            this.xGtin.ValidText = xGtin;
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, string xGtin, byte deviceIndex, byte channel, byte deviceType)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            this.xGtin.ValidText = xGtin;
            this.deviceIndex.ValidWert = deviceIndex;
            this.channel.ValidWert = channel;
            this.deviceType.ValidWert = deviceType;
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            // Port 255 is skipped, leaving port unset. Here any short address is stored, including
            // values the other overloads reject.
            if (port < 255)
            {
                this.port.ValidWert = port;
            }
            this.shortAddress.ValidWert = shortAddress;
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, string titel)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            if (port < 255)
            {
                this.port.ValidWert = port;
            }
            // Unlike the overloads with a channel, this one also accepts 255 (broadcast) as a
            // short address.
            if (shortAddress < DALIConsts.NumberAddresses || shortAddress == 255)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            // A null or empty title leaves titel unset, so CheckTitel and GetDescriptionLevel
            // still treat the entry as untitled.
            if (titel != null && titel.Length > 0)
            {
                this.titel.ValidText = titel;
            }
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, byte channel, byte deviceType)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            if (port < 255)
            {
                this.port.ValidWert = port;
            }
            // Addresses at or above DALIConsts.NumberAddresses, including 255, are dropped here.
            // Channel 255 is likewise left unset.
            if (shortAddress < DALIConsts.NumberAddresses)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if (channel < 255)
            {
                this.channel.ValidWert = channel;
            }
            this.deviceType.ValidWert = deviceType;
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, byte channel, string titel)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            if (port < 255)
            {
                this.port.ValidWert = port;
            }
            if (shortAddress < DALIConsts.NumberAddresses)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if (channel < 255)
            {
                this.channel.ValidWert = channel;
            }
            if (titel != null && titel.Length > 0)
            {
                this.titel.ValidText = titel;
            }
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, byte channel, byte deviceType, string titel)
        {
            Init(true);
            deviceTitelClass = typeDeviceTitelClass;
            if (port < 255)
            {
                this.port.ValidWert = port;
            }
            if (shortAddress < DALIConsts.NumberAddresses)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if (channel < 255)
            {
                this.channel.ValidWert = channel;
            }
            this.deviceType.ValidWert = deviceType;
            if (titel != null && titel.Length > 0)
            {
                this.titel.ValidText = titel;
            }
        }

        /// <summary>
        /// Adds this class's columns only when 0 &lt; deep &lt;= deepMax; at depth 0 only the base
        /// class contributes. The base is called in every case, so inherited columns follow these.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax)
            {
                if (deep > 0)
                {
                    // The default set leaves out guid, toString and comment; otherwise the whole
                    // shared list is added.
                    if (onlyDefault)
                    {
                        list.AddItem(dataItemList.GetDataItemByName("deviceTitelClass"));
                        list.AddItem(dataItemList.GetDataItemByName("port"));
                        list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                        list.AddItem(dataItemList.GetDataItemByName("channel"));
                        list.AddItem(dataItemList.GetDataItemByName("deviceType"));
                        list.AddItem(dataItemList.GetDataItemByName("existing"));

                        list.AddItem(dataItemList.GetDataItemByName("titel"));
                        list.AddItem(dataItemList.GetDataItemByName("serialNumber"));
                        list.AddItem(dataItemList.GetDataItemByName("gtin"));
                        list.AddItem(dataItemList.GetDataItemByName("deviceIndex"));
                    }
                    else
                    {
                        list.AddList(dataItemList);
                    }
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "deviceTitelClass":
                    {
                        // These labels are fixed text and differ from both TitelBase (resource
                        // strings) and the ToString prefixes. For example, ControlGear shows
                        // "Ballast" here but "EVG: " in ToString.
                        switch (deviceTitelClass)
                        {
                            case TypeDeviceTitelClass.ControlGear:
                                return new StringObject("Ballast");

                            case TypeDeviceTitelClass.InputCoupler:
                                return new StringObject("Coupler");

                            case TypeDeviceTitelClass.InputSubCoupler:
                                return new StringObject("SubCoupler");

                            case TypeDeviceTitelClass.InputChannel:
                                return new StringObject("InputChannel");

                            case TypeDeviceTitelClass.InputRemote:
                                return new StringObject("InputRemote");

                            case TypeDeviceTitelClass.OutputRemote:
                                return new StringObject("OutputRemote");

                            case TypeDeviceTitelClass.TouchPannel:
                                return new StringObject("TouchPannel");

                            case TypeDeviceTitelClass.DaliUnit:
                                return new StringObject("DaliUnit");

                            case TypeDeviceTitelClass.DaliUnitRemote:
                                return new StringObject("Remote");

                            case TypeDeviceTitelClass.MediaDevice:
                                return new StringObject("MediaDevice");

                            case TypeDeviceTitelClass.Scene:
                                return new StringObject("Szene");
                        }
                        return new StringObject("Unknown");
                    }
                case "port":
                    // A coupler shows the port of its first InputChannel user (index 0). It gives
                    // an invalid empty value when it has no such user.
                    if (deviceTitelClass == TypeDeviceTitelClass.InputCoupler)
                    {
                        DeviceTitel user = GetDeviceTitelUserByDeviceClass(TypeDeviceTitelClass.InputChannel, this, 0);
                        if (user != null)
                        {
                            return user.GetDataItemStringObject(discriptor);
                        }
                        return new StringObject("", false);
                    }
                    if (port.Valid == true)
                    {
                        return new StringObject(DaliHelper.PortToString(port.Wert), true);
                    }
                    return new StringObject("", false);

                case "deviceType":
                    // A valid device type is only labelled "Unknown". An invalid one breaks out of
                    // the switch and the method returns null.
                    if (deviceType.Valid == true)
                    {
                        return new StringObject("Unknown");
                    }
                    break;

                case "existing":
                    // Goes through the Existing property, so a coupler reports "Found" when any of
                    // its users is present.
                    if (this.Existing.Valid == true && this.Existing.Wert == true)
                    {
                        return new StringObject("Found");
                    }
                    return new StringObject("Missing");

                case "randomAddress":
                    {
                        return new StringObject(this.DPRandomAddress);
                    }
                case "gtin":
                    return base.GetDataItemStringObject(discriptor);

                case "gtinInfo":
                    // Only couplers get product info: the GTIN text is looked up as "productName"
                    // in the shared DeviceDataProviderCenter provider. Every other class gets
                    // null.
                    if (deviceTitelClass == TypeDeviceTitelClass.InputCoupler)
                    {
                        StringObject gtinObject = GetDataItemStringObject("gtin");
                        if (gtinObject != null)
                        {
                            return new StringObject(DeviceDataProviderCenter.deviceDataProvider.GetInfoAsString("productName", gtinObject.Text));
                        }
                    }
                    return null;

                case "xSerialNumberWithInfo":
                    // When the serial number is flagged invalid, it is shown in parentheses. The
                    // returned value keeps the serial item's own validity.
                    if (serialNumberInvalid.Wert == true)
                    {
                        return new StringObject("(" + xSerialNumber.Text + ")", xSerialNumber.Valid);
                    }
                    return xSerialNumber.ToStringObject();

                default:
                    return base.GetDataItemStringObject(discriptor);
            }
            return null;
        }

        /// <summary>
        /// Builds "&lt;class prefix&gt;&lt;title&gt;" and, when CheckUsable passes, ",
        /// &lt;port&gt;&lt;short address&gt;". A sub-coupler also gets "-&lt;channel&gt;": title
        /// "X", address 3, channel 2 gives "SubCoupler: X, " + port text + "3-2". Scenes get no
        /// prefix but gain " (&lt;comment&gt;)" when the comment is non-empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            switch (deviceTitelClass)
            {
                case TypeDeviceTitelClass.ControlGear:
                    text.Append("EVG: ");
                    break;
                case TypeDeviceTitelClass.InputCoupler:
                    text.Append("Coupler: ");
                    break;
                case TypeDeviceTitelClass.InputSubCoupler:
                    text.Append("SubCoupler: ");
                    break;
                case TypeDeviceTitelClass.InputChannel:
                    text.Append("InputChannel: ");
                    break;
                case TypeDeviceTitelClass.InputRemote:
                    text.Append("InputRemote: ");
                    break;
                case TypeDeviceTitelClass.OutputRemote:
                    text.Append("OutputRemote: ");
                    break;
                case TypeDeviceTitelClass.TouchPannel:
                    text.Append("TouchPannel: ");
                    break;
                case TypeDeviceTitelClass.DaliUnit:
                    text.Append("DaliUnit: ");
                    break;
                case TypeDeviceTitelClass.DaliUnitRemote:
                    text.Append("DaliUnitRemote: ");
                    break;
                case TypeDeviceTitelClass.MediaDevice:
                    text.Append("MediaDevice: ");
                    break;
                case TypeDeviceTitelClass.Scene:
                    break;
                default:
                    text.Append("Unknown: ");
                    break;
            }
            text.Append(this.titel.Text);
            if (this.CheckUsable() == true)
            {
                text.Append(", ");
                text.Append(DaliHelper.PortToString(this.port.Wert));
                // The raw short address is printed here, without the startWithOne offset that
                // PortAddressString applies.
                text.Append(this.shortAddress.Wert.ToString());
                if (this.deviceTitelClass == TypeDeviceTitelClass.InputSubCoupler)
                {
                    text.Append("-");
                    text.Append(this.channel.Wert.ToString());
                }
            }
            if (this.deviceTitelClass == TypeDeviceTitelClass.Scene && this.comment.Valid == true && this.comment.Text.Length > 0)
            {
                text.Append(" (");
                text.Append(this.comment.Text);
                text.Append(")");
            }
            return text.ToString();
        }

        /// <summary>
        /// Copies only the class, device type, GTIN and device index. Address, serial numbers,
        /// presence, comment and title are left unset, and the clone gets its own new GUID.
        /// </summary>
        public override Element MakeClone(string parCopyExtension)
        {
            DeviceTitel result = new DeviceTitel();

            // set a new GUID
            Guid newGuid = Guid.NewGuid();
            result.guid.ValidText = newGuid.ToString();

            result.deviceTitelClass = deviceTitelClass;
            result.deviceType.SetValidByte = deviceType;

            result.xGtin.SetValidString = xGtin;
            result.deviceIndex.SetValidByte = deviceIndex;

            // A title is given only when a copy extension is passed and this entry has a
            // DeviceTitelContainer user. The container then sets the clone's title from this title
            // plus the extension; otherwise the clone stays untitled.
            if (parCopyExtension != null)
            {
                DeviceTitelContainer deviceTitelContainer = this.UserGetElementByXmlName("DeviceTitelContainer") as DeviceTitelContainer;
                if (deviceTitelContainer != null)
                {
                    deviceTitelContainer.ChangeTitel(result, StringUtil.MakeCopyString(this.Titel.Text, parCopyExtension));
                }
            }
            return result;
        }

        /// <summary>
        /// Checks whether a title would clash inside a container. It returns true only when the
        /// container element is a DeviceTitel with a valid title and the checked element has the
        /// same device class. The candidate title must be non-empty and match that title ignoring
        /// case. This instance's own values are not used.
        /// </summary>
        internal bool DlgCheckTitelCompare(Element parContainerElement, Element parCheckElement, string parCheckTitel)
        {
            DeviceTitel checkContainerElement = parContainerElement as DeviceTitel;
            DeviceTitel checkDeviceTitel = parCheckElement as DeviceTitel;
            if (checkContainerElement != null && checkContainerElement.Titel != null && checkContainerElement.Titel.Valid && checkDeviceTitel != null && parCheckTitel != null && parCheckTitel != string.Empty
                && checkContainerElement.deviceTitelClass == checkDeviceTitel.deviceTitelClass && string.Compare(checkContainerElement.Titel.Text, parCheckTitel, true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without changing anything when no DeviceTitelContainer is among the users.
        /// Otherwise the title is cleaned with StringUtil.Cleanup and the container decides,
        /// returning its result.
        /// </summary>
        public bool ChangeTitel(string newTitel)
        {
            DeviceTitelContainer deviceTitelContainer = this.UserGetElementByXmlName("DeviceTitelContainer") as DeviceTitelContainer;
            if (deviceTitelContainer != null)
            {
                newTitel = StringUtil.Cleanup(newTitel, false, true, true, false);
                return deviceTitelContainer.ChangeTitel(this, newTitel);
            }
            return false;
        }

        /// <summary>
        /// Two entries match only if both have valid GTIN and serial number, equal ignoring case.
        /// Even then, only ControlGear entries report a match; every other class returns false.
        /// </summary>
        public bool Compare(DeviceTitel deviceTitel)
        {
            if (xGtin.Valid == false || xSerialNumber.Valid == false)
            {
                return false;
            }
            if (deviceTitel.xGtin.Valid == false || deviceTitel.xSerialNumber.Valid == false)
            {
                return false;
            }
            if (string.Compare(xGtin.Text, deviceTitel.xGtin.Text, true) != 0)
            {
                return false;
            }
            if (string.Compare(xSerialNumber.Text, deviceTitel.xSerialNumber.Text, true) != 0)
            {
                return false;
            }
            switch (deviceTitelClass)
            {
                case TypeDeviceTitelClass.ControlGear:
                    return true;

                case TypeDeviceTitelClass.InputCoupler:
                    return false;

                case TypeDeviceTitelClass.InputSubCoupler:
                    return false;

                case TypeDeviceTitelClass.InputChannel:
                    return false;

                case TypeDeviceTitelClass.InputRemote:
                    return false;

                case TypeDeviceTitelClass.TouchPannel:
                    return false;

                case TypeDeviceTitelClass.DaliUnit:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Drops address and hardware identity. existing and serialNumberInvalid become valid false
        /// values rather than cleared items. Title, comment and device type are always kept.
        /// </summary>
        public void ClearDescription(bool flagMergeCoupler)
        {
            port.Clear();
            shortAddress.Clear();
            xSerialNumber.Clear();
            dpSerialNumber.Clear();
            randomAddress.Clear();
            existing.ValidWert = false;
            serialNumberInvalid.ValidWert = false;
            // When merging couplers, GTIN, channel and device index are kept so the entry can
            // still be matched.
            if (!flagMergeCoupler)
            {
                xGtin.Clear();
                channel.Clear();
                deviceIndex.Clear();
            }
            // Tells listeners the "toString" text may have changed, since ToString depends on the
            // cleared address items.
            SendChangeMessage("toString");
        }

        public bool CheckTitel()
        {
            if (titel != null && titel.Valid == true && titel.Text.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs a valid port and a valid short address that is below DALIConsts.NumberAddresses or
        /// is 255 (broadcast). A sub-coupler also needs a valid channel, since ToString prints it.
        /// </summary>
        public bool CheckUsable()
        {
            if (port.Valid == true && shortAddress.Valid == true)
            {
                if (shortAddress.Wert < DALIConsts.NumberAddresses || shortAddress.Wert == 255)
                {
                    if (this.deviceTitelClass == TypeDeviceTitelClass.InputSubCoupler && channel.Valid == false)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ranks how well the entry is described: 0 untitled, 1 title and GTIN without serial, 2
        /// title and address without GTIN, 3 title, GTIN and serial, 4 all of those plus an
        /// address. A title with neither GTIN nor address is also 0. Broadcast (255) does not count
        /// as an address.
        /// </summary>
        public byte GetDescriptionLevel()
        {
            if (titel.Valid == false || titel.Text.Length == 0)
            {
                return 0;
            }
            if (xGtin.Valid == false)
            {
                if (port.Valid == true && shortAddress.Valid == true && shortAddress.Wert < DALIConsts.NumberAddresses)
                {
                    return 2;
                }
                return 0;
            }
            if (xSerialNumber.Valid == false)
            {
                return 1;
            }
            if (port.Valid == true && shortAddress.Valid == true && shortAddress.Wert < DALIConsts.NumberAddresses)
            {
                return 4;
            }
            return 3;
        }

        public bool CanBeCleanedUp()
        {
            byte level = this.GetDescriptionLevel();
            switch (deviceTitelClass)
            {
                case TypeDeviceTitelClass.ControlGear:
                    // Only ballasts qualify, and only when they lack a GTIN (level 0 or 2) and
                    // have exactly one user.
                    if ((level == 0 || level == 2) && this.UserCount == 1)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        public void SetExisting(bool parValue)
        {
            // Mirrors the Existing getter: for a coupler, the flag is set on every DeviceTitel
            // user and the coupler's own item is left untouched.
            if (deviceTitelClass == TypeDeviceTitelClass.InputCoupler)
            {
                DeviceTitel user;
                for (int i = UserCount - 1; i >= 0; i--)
                {
                    user = UserGetElement(i) as DeviceTitel;
                    if (user != null)
                    {
                        user.existing.ValidWert = parValue;
                    }
                }
                return;
            }
            existing.ValidWert = parValue;
        }

        public override int WriteAttributeXml(XmlWriter writer)
        {
            // The class is written as its numeric byte value, and the base count is raised by one
            // for this attribute.
            byte deviceClassByte = (byte)this.deviceTitelClass;
            writer.Xml.WriteAttributeString("deviceTitelClass", deviceClassByte.ToString());

            return base.WriteAttributeXml(writer) + 1;
        }

        public override void ReadAttributeXml(XmlReader reader)
        {
            if (reader != null)
            {
                byte deviceClassByte = 0;
                // If the attribute is absent or unreadable, the class keeps its constructor value.
                // A byte with no named enum member is still stored, and the switches then take
                // their default or fallthrough paths.
                if (reader.Xml.ReadAttrByteX("deviceTitelClass", ref deviceClassByte) == true)
                {
                    try
                    {
                        deviceTitelClass = (TypeDeviceTitelClass)deviceClassByte;
                    }
                    catch
                    {
                    }
                }
            }
            base.ReadAttributeXml(reader);
        }

        /// <summary>
        /// Walks child elements named "DeviceTitel" in order until one is missing, and returns the
        /// match at the given zero-based index among those of the requested class. Index 1 returns
        /// the second match; null is returned when there are fewer matches or the element is null.
        /// </summary>
        public static DeviceTitel GetDeviceTitelByDeviceClass(TypeDeviceTitelClass deviceClass, Element element, int index)
        {
            if (element == null)
            {
                return null;
            }
            int elementIndex = 0;
            int foundCount = 0;
            while (true)
            {
                DeviceTitel deviceTitel = element.GetElementByXmlName("DeviceTitel", elementIndex) as DeviceTitel;
                if (deviceTitel == null)
                {
                    return null;
                }
                if (deviceTitel.deviceTitelClass == deviceClass)
                {
                    if (foundCount == index)
                    {
                        return deviceTitel;
                    }
                    foundCount++;
                }
                elementIndex++;
            }
        }

        /// <summary>
        /// Same search as GetDeviceTitelByDeviceClass, but over the element's users instead of its
        /// children. It is used to find a coupler's InputChannel for the port column.
        /// </summary>
        public static DeviceTitel GetDeviceTitelUserByDeviceClass(TypeDeviceTitelClass deviceClass, Element element, int index)
        {
            if (element == null)
            {
                return null;
            }
            int elementIndex = 0;
            int foundCount = 0;
            while (true)
            {
                DeviceTitel deviceTitel = element.UserGetElementByXmlName("DeviceTitel", elementIndex) as DeviceTitel;
                if (deviceTitel == null)
                {
                    return null;
                }
                if (deviceTitel.deviceTitelClass == deviceClass)
                {
                    if (foundCount == index)
                    {
                        return deviceTitel;
                    }
                    foundCount++;
                }
                elementIndex++;
            }
        }
    }
}
