/*
 * Holds the program's fixed text as public members of one class: XML names, display names, folder
 * names, file extensions, culture codes, two small enums, and the labels, format strings, bit
 * patterns and help texts for DALI commands. No method runs here. Every value is a compile-time
 * const except the Cmd_Help_ texts at the end, which are public static string fields read at run
 * time. Command members carry the command number in their name, so the Description, Number,
 * ValueName, Value, Reply, HelpBitMask and Help entries for one command can be found by that
 * number.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace Common
{
    /// <summary>
    /// Every member is static or const, so callers reach them through the type name, for example
    /// Const.XML_Link. A const value is copied into each calling assembly when that assembly is
    /// compiled. After you edit a const here, you must rebuild every project that uses it before
    /// the new text takes effect. The Cmd_Help_ fields are ordinary static fields, so callers read
    /// them from this class at run time.
    /// </summary>
    public class Const
    {
        #region External Resource DataSource

        /// <summary>
        /// Both values are spelled exactly like their identifiers. A plain == comparison in C# is
        /// ordinal and case-sensitive, so text such as resText would not equal either value.
        /// </summary>
        public const string ResText = "ResText";
        public const string ResImage = "ResImage";
        #endregion

        #region Language

        /// <summary>
        /// These are language names written in each language's own spelling, so they can be shown
        /// without a translation table. There are six names here and seven culture codes below, and
        /// the two blocks are in a different order. Any pairing of a name with a culture must
        /// therefore match by language, never by position.
        /// </summary>
        public const string T_Language_English = "English";
        public const string T_Language_French = "Français";
        public const string T_Language_German = "Deutsch";
        public const string T_Language_Italian = "Italiano";
        public const string T_Language_Spanish = "Español";
        public const string T_Language_Hungarian = "Magyarország";

        /// <summary>
        /// These culture names use the language-region form that CultureInfo accepts. For example,
        /// new CultureInfo(T_Culture_German) gives German as used in Germany. An unknown name would
        /// make that constructor throw CultureNotFoundException, so change a value only to another
        /// valid culture name.
        /// </summary>
        public const string T_Culture_English = "en-US";
        public const string T_Culture_German = "de-DE";
        public const string T_Culture_French = "fr-FR";
        public const string T_Culture_Italian = "it-IT";
        public const string T_Culture_Spanish = "es-ES";
        /// <summary>
        /// This culture code has no language-name constant in the block above, so any list built
        /// from both blocks has one more culture than names.
        /// </summary>
        public const string T_Culture_Portuguese = "pt-PT";
        public const string T_Culture_Hungarian = "hu-HU";
        #endregion

        #region General

        /// <summary>
        /// These are short captions for message boxes and similar text. T_Error, XML_Error and
        /// T_Dir_Error all hold the same word but are three separate constants. Editing one of them
        /// leaves the other two unchanged.
        /// </summary>
        public const string T_Attention = "Attention";
        public const string T_Info = "Info";
        /// <summary>
        /// The width of this row of hyphens is fixed in the literal itself. Making the row wider or
        /// narrower means editing this string; nothing computes its length.
        /// </summary>
        public const string T_Separator = "------------------------------------------------------------";
        public const string T_Error = "Error";
        public const string T_Warning = "Warning";
        /// <summary>
        /// These two short markers are separate from the full-word captions above. T_ErrorInvalid
        /// is only two characters long, so it fits wherever a full word would not, while
        /// T_ErrorPorts carries a short word of its own.
        /// </summary>
        public const string T_ErrorInvalid = "??";
        public const string T_ErrorPorts = "Ports!";
        #endregion

        #region Common


        /// <summary>
        /// Hardware identifiers with explicit numbers. Only 0 and 3 are named, so casting 1 or 2
        /// into this enum is legal C# but matches no member: Enum.IsDefined returns false for such
        /// a value, and ToString prints just the digit. default(TypeHardwareId) is None, because
        /// None is 0.
        /// </summary>
        public enum TypeHardwareId
        {
            None = 0,
            /// <summary>
            /// The number behind this member is 3, while TypeProductId below uses 1 and 2 for its
            /// non-zero members. Casting one enum to the other through the number does not keep
            /// meaning: (TypeProductId)3 is not a defined TypeProductId value.
            /// </summary>
            Magic = 3,
        };

        /// <summary>
        /// Product identifiers numbered 0, 1 and 2 with no gaps. A zero-initialised field or
        /// default(TypeProductId) holds None, so any check for an unset product can compare against
        /// None.
        /// </summary>
        public enum TypeProductId
        {
            None = 0,
            Magic = 1,
            Professional = 2,
        };


        /// <summary>
        /// These extensions have no leading dot, so a file name is built as name + "." + T_Ext_Xml,
        /// giving name.xml. Path.ChangeExtension accepts the form without a dot and adds the dot
        /// itself, so it gives the same result.
        /// </summary>
        public const string T_Ext_FirmwareBin = "bin";
        public const string T_Ext_FirmwareUpdate = "ofw";
        public const string T_Ext_Xml = "xml";


        /// <summary>
        /// XML_ values are plain strings. Where they serve as XML element or attribute names,
        /// matching is exact and case-sensitive, so data written under one spelling is not found
        /// under a changed one. Because values in this region are single words without spaces, they
        /// are valid XML names.
        /// </summary>
        public const string XML_Links = "Links";
        public const string XML_Link = "Link";


        public const string XML_High = "High";
        public const string XML_Low = "Low";
        public const string XML_Interval = "Interval";

        public const string XML_BackLevel = "BackLevel";
        public const string XML_BackLevelActive = "BackLevelActive";

        public const string XML_Blink = "Blink";

        public const string XML_Progress = "Progress";
        /// <summary>
        /// These two XML_ values hold the same text as Name_Progress and Name_DataChangeLog further
        /// down. They are still separate constants, so changing one does not change its partner
        /// with the other prefix.
        /// </summary>
        public const string XML_DataChangeLog = "DataChangeLog";

        public const string XML_ControlInfo = "ControlInfo";
        public const string XML_ControlInfoContainer = "ControlInfoContainer";

        public const string XML_DockPanel = "DockPanel";


        public const string XML_Options = "Options";
        public const string XML_ApplicationOptions = "ApplicationOptions";
        public const string XML_ProtocolItem = "ProtocolItem";
        public const string XML_ProtocolContainer = "ProtocolContainer";
        public const string XML_OptionData = "OptionData";

        public const string XML_Source = "Source";
        public const string XML_Text = "Text";
        public const string XML_TextAdditional = "TextAdditional";
        public const string XML_Category = "Category";

        public const string XML_CrashRecovery = "CrashRecovery";



        public const string XML_AdressingWizard = "AdressingWizard";
        public const string XML_RandomAddressFixed = "RandomAddressFixed";
        public const string XML_ShowSelection = "ShowSelection";
        public const string XML_ShortAddressFixed = "ShortAddressFixed";

        /// <summary>
        /// Filter names are complete separate strings. FilterPortBitMap, for instance, is a full
        /// literal of its own, not FilterPort with a suffix added at run time, so a change to
        /// FilterPort does not carry over to it.
        /// </summary>
        public const string XML_Window = "Window";
        public const string XML_FilterAddressByte = "FilterAddressByte";
        public const string XML_FilterCommand = "FilterCommand";
        public const string XML_FilterReply = "FilterReply";
        public const string XML_FilterReplyValue = "FilterReplyValue";
        public const string XML_Special = "Special";
        public const string XML_Broadcast = "Broadcast";
        public const string XML_Command = "Command";
        public const string XML_FilterPort = "FilterPort";
        public const string XML_FilterPortBitMap = "FilterPortBitMap";

        public const string XML_FilterAnswerNoZero = "FilterAnswerNoZero";


        /// <summary>
        /// Max and Data are short, generic names, and nothing here ties them to any one parent
        /// element. If the same text appears in more than one place in a document, only the
        /// surrounding structure tells those uses apart.
        /// </summary>
        public const string XML_Max = "Max";
        public const string XML_Data = "Data";

        public const string XML_MRU = "MRU";
        public const string XML_ColumnOffline = "ColumnOffline";
        public const string XML_ColumnOnline = "ColumnOnline";
        public const string XML_FilterOnline = "FilterOnline";
        public const string XML_FilterOffline = "FilterOffline";
        public const string XML_ReportSelected = "ReportSelected";

        /// <summary>
        /// These are the field names of a file-item record. Date, Version and Name are generic
        /// words, so if they are used as XML names under different parents, a lookup must start
        /// from the right parent element.
        /// </summary>
        public const string XML_XmlFileItem = "XmlFileItem";
        public const string XML_XmlFileSyrovio = "XmlFileSyrovio";
        public const string XML_Type = "Type";
        public const string XML_Date = "Date";
        public const string XML_GTIN = "GTIN";
        public const string XML_Serial = "Serial";
        public const string XML_Version = "Version";
        public const string XML_Item = "Item";
        public const string XML_Name = "Name";

        public const string XML_Width = "Width";


        public const string XML_RecentFile = "RecentFile";
        public const string XML_RecentFileList = "RecentFileList";

        /// <summary>
        /// These Name_ constants pair with XML_ names by their suffix. Here the two values happen
        /// to be identical, so either constant gives the same string, although they remain separate
        /// definitions.
        /// </summary>
        public const string Name_Progress = "Progress";
        public const string Name_DataChangeLog = "DataChangeLog";

        /// <summary>
        /// Unlike the pairs just above, these Name_ values differ from their XML_ partners: Control
        /// and Controls against ControlInfo and ControlInfoContainer. Code must use the constant it
        /// means and must not treat the two prefixes as interchangeable.
        /// </summary>
        public const string Name_ControlInfo = "Control";
        public const string Name_ControlInfoContainer = "Controls";

        public const string Name_ProtocolItem = "ProtocolItem";
        public const string Name_ProtocolContainer = "ProtocolContainer";
        public const string Name_OptionData = "OptionData";


        /// <summary>
        /// T_File_EcgList is a bare base name with no extension. Any file name built from it must
        /// add one of the T_Ext_ values, with a dot, explicitly.
        /// </summary>
        public const string T_Type_DaliProfessional_Config = "DaliProfessionalConfig";
        public const string T_File_EcgList = "Ecg";
        /// <summary>
        /// T_Dir_Old, T_Dir_Error_Old and T_Dir_Log_Old hold the same word, and T_Dir_Error also
        /// equals T_Error. Each is its own constant, so renaming one of these folders means editing
        /// only its constant and leaves the others as they are.
        /// </summary>
        public const string T_Dir_Old = "Old";
        public const string T_Dir_Error = "Error";
        public const string T_Dir_Error_Old = "Old";
        public const string T_Dir_Log = "Log";
        public const string T_Dir_Log_Old = "Old";
        public const string T_Dir_Restore = "Restore";
        public const string T_Dir_Password = "PW";
        public const string T_Dir_Upload = "Upload";
        public const string T_Dir_Spy = "Spy";
        public const string T_Dir_Broken = "Broken";

        public const string T_CompanyName = "SYROVIO";
        public const string T_Ext_DaliProfessionalLayout = "osrdpl";
        /// <summary>
        /// These key constants are named by data kind and generation (_v1, _v2). Several hold
        /// identical text, so they are distinct names rather than distinct values. Editing one
        /// leaves the rest unchanged, and text read back must use the same value it was written
        /// with.
        /// </summary>
        public const string T_Key_Library_v1 = "NothingToDo #230364";

        public const string T_KeyEcg_List_v1 = "NothingToDo #230364";

        public const string T_KeyProfessional_Config_v1 = "NothingToDo #230364";
        public const string T_KeyProfessional_Config_v2 = "DaliProKey #261202";
        public const string T_KeyProfessional_Settings_v1 = "NothingToDo #230364";
        public const string T_KeyProfessional_Description_v1 = "NothingToDo #230364";
        public const string T_KeyWizard_Settings_v1 = "DaliWizardKey #230364";

        public const string T_Homepage = "www.syrovio.de";
        public const string T_CompanyImage = "syrovio";
        public const string T_CompanyImageText = "Syrovio17";

        /// <summary>
        /// A base name with no extension and all in lower case. Combining it with an extension
        /// follows the same rule as the other bare names.
        /// </summary>
        public const string T_File_Restore = "restore";


        public const string XML_DaliUnitCenter = "DaliUnitCenter";

        /// <summary>
        /// These names share a DaliWizard prefix in their values as well as in their identifiers. A
        /// search for that prefix finds all four of these element names together.
        /// </summary>
        public const string XML_DaliWizardSettings = "DaliWizardSettings";
        public const string XML_DaliWizardDockPanel = "DaliWizardDockPanel";
        public const string XML_DaliWizardGlobalOptionData = "DaliWizardGlobalOptionData";
        public const string XML_DaliWizardPanelData = "DaliWizardPanelData";


        /// <summary>
        /// File and FileOrg are two separate names, not one name with a flag. XML_Error here equals
        /// T_Error and T_Dir_Error in text, but it is an independent constant.
        /// </summary>
        public const string XML_File = "File";
        public const string XML_FileOrg = "FileOrg";
        public const string XML_Error = "Error";
        public const string XML_Dump = "Dump";
        public const string XML_Cfg = "Cfg";
        public const string XML_Output = "Output";


        /// <summary>
        /// This constant is defined through ToolTip_Delay on the next line. C# resolves references
        /// between constants regardless of the order they are declared in, so both values are
        /// 32000. Changing ToolTip_Delay changes both, whereas a circular reference between two
        /// constants would not compile.
        /// </summary>
        public const int DaliWizard_ToolTip_Delay = ToolTip_Delay;
        public const int ToolTip_Delay = 32000;


        public const string XML_DaliSystemChangeMonitor = "DaliSystemChangeMonitor";

        public const string XML_Memory = "Memory";
        public const string XML_DiskManager = "DiskManager";

        public const string XML_DeviceDataProviderItem = "DeviceDataProviderItem";
        public const string XML_DeviceDataProvider = "DeviceDataProvider";

        public const string XML_ChangeItem = "ChangeItem";
        public const string XML_ChangeItemContainer = "ChangeItemContainer";
        public const string XML_ChangeManager = "ChangeManager";

        /// <summary>
        /// The XML_ value for this configuration change manager is one unbroken word, while its
        /// Name_ partner further down is the phrase Change Manager Ports. The identifier is shared,
        /// but the texts differ.
        /// </summary>
        public const string XML_ConfigurationChangeManger = "ConfigurationChangeManger";

        public const string XML_ChangeManagerAgent = "ChangeManagerAgent";
        public const string XML_ChangeManagerAgentContainer = "ChangeManagerAgentContainer";
        public const string XML_ChangeManagerAgentPorts = "ChangeManagerAgentPorts";

        /// <summary>
        /// This Name_ value matches its XML_ counterpart exactly. The block that follows switches
        /// to phrases with spaces.
        /// </summary>
        public const string Name_DaliSystemChangeMonitor = "DaliSystemChangeMonitor";

        public const string Name_Memory = "Memory";
        public const string Name_DiskManager = "DiskManager";

        public const string Name_DeviceDataProviderItem = "DeviceDataProviderItem";
        public const string Name_DeviceDataProvider = "DeviceDataProvider";

        public const string Name_ChangeItem = "ChangeItem";
        public const string Name_ChangeItemContainer = "ChangeItemContainer";
        /// <summary>
        /// The Name_ values from here on contain spaces (Change Manager, Change Manager Agent and
        /// so on), while the XML_ values are single words. XML names may not contain spaces, so a
        /// Name_ value here cannot stand in for the XML_ one.
        /// </summary>
        public const string Name_ChangeManager = "Change Manager";

        public const string Name_ConfigurationChangeManger = "Change Manager Ports";

        public const string Name_ChangeManagerAgent = "Change Manager Agent";
        public const string Name_ChangeManagerAgentContainer = "Change Manager Agent Container";
        public const string Name_ChangeManagerAgentPorts = "Change Manager Agent Ports";


        /// <summary>
        /// XML_DaliUnit_Base and XML_DaliUnit_Configuration keep an underscore inside their values.
        /// Underscores are allowed in XML names, and they must stay for stored names to match.
        /// </summary>
        public const string XML_DaliUnit_Base = "DaliUnit_Base";
        public const string XML_DaliUnitContainer = "DaliUnitContainer";
        public const string XML_DaliUnit_Configuration = "DaliUnit_Configuration";
        /// <summary>
        /// This value is a German word that is kept as written. Translating it would change the
        /// text that every comparison against this constant expects.
        /// </summary>
        public const string XML_Konfigurationsdaten = "Konfigurationsdaten";


        /// <summary>
        /// These are container and item pairs: DaliPortContainer holds DaliPort and
        /// DaliItemContainer holds DaliItem. Their Name_ partners further down shorten them to
        /// Ports, Port, DaliItems and DaliItem, which differ from these values.
        /// </summary>
        public const string XML_DaliUnitProperties = "DaliUnitProperties";
        public const string XML_DaliPortContainer = "DaliPortContainer";
        public const string XML_DaliPort = "DaliPort";
        public const string XML_DaliItemContainer = "DaliItemContainer";
        public const string XML_DaliItem = "DaliItem";

        /// <summary>
        /// MemoryBank has the same text in both its XML_ and Name_ forms. It is one of the names
        /// where the two prefixes agree.
        /// </summary>
        public const string XML_MemoryBank = "MemoryBank";

        public const string XML_DeviceTitel = "DeviceTitel";
        public const string XML_DeviceTitelContainer = "DeviceTitelContainer";


        /// <summary>
        /// This unit name has a separate XML_DaliUnitMagic further down in the Units region. Both
        /// exist, with different values.
        /// </summary>
        public const string XML_DaliMagic = "DaliMagic";

        /// <summary>
        /// The value ends in upper-case USB while the identifier ends in Usb. Comparisons see only
        /// the value, so the value's casing is what matters.
        /// </summary>
        public const string XML_ProfessionalUsb = "ProfessionalUSB";
        public const string XML_SwitchInternalPowerSupply = "SwitchInternalPowerSupply";

        public const string XML_Disk = "Disk";


        public const string XML_ProfessionalDiscInfo = "ProfessionalDiscInfo";
        public const string XML_ConfigurationBinary = "ConfigurationBinary";

        /// <summary>
        /// These two names have Name_ partners with identical text. LanPassword is a name string,
        /// not a password value.
        /// </summary>
        public const string XML_LanPassword = "LanPassword";
        public const string XML_LanParameter = "LanParameter";

        /// <summary>
        /// These are adapter names with an Adapter_ prefix. Their Name_Adapter_ display forms
        /// further down use texts such as LAN-TCP/IP, whose slash is not allowed in an XML name, so
        /// the two sets cannot be swapped.
        /// </summary>
        public const string XML_Adapter_Base = "Adapter_Base";
        public const string XML_Adapter_USB = "Adapter_USB";
        public const string XML_Adapter_LAN = "Adapter_LAN";
        public const string XML_Adapter_Test = "Adapter_Test";
        public const string XML_Adapter_File = "Adapter_File";

        /// <summary>
        /// Each XML_AdapterLog_ name has a Name_AdapterLog_ partner that drops the AdapterLog_
        /// prefix: for example, AdapterLog_Ping pairs with Ping and AdapterLog_DaliSequenceStep
        /// pairs with SequenceStep.
        /// </summary>
        public const string XML_AdapterLog_DaliEvent = "AdapterLog_DaliEvent";
        public const string XML_AdapterLog_DaliSequenceStep = "AdapterLog_DaliSequenceStep";
        public const string XML_AdapterLog_TextMesssage = "AdapterLog_TextMesssage";
        public const string XML_AdapterLog_Disk = "AdapterLog_Disk";
        public const string XML_AdapterLog_Updater = "AdapterLog_Updater";
        public const string XML_AdapterLog_Tester = "AdapterLog_Tester";
        public const string XML_AdapterLog_Configuration = "AdapterLog_Configuration";
        public const string XML_AdapterLog_Ping = "AdapterLog_Ping";

        /// <summary>
        /// The values of these two Build names do not spell out their identifiers. When tracing
        /// where this text is used, search by value, not by identifier.
        /// </summary>
        public const string XML_BuildSyrovio = "BuildDP";
        public const string XML_BuildOEM = "BuildCT";

        /// <summary>
        /// These addressing names come in two sets, the second ending in 2. The XML_ and Name_
        /// versions of all four hold identical text.
        /// </summary>
        public const string XML_AddressingDeviceTitel = "Device";
        public const string XML_AddressingBase = "AddressingBase";

        public const string XML_AddressingDeviceTitel2 = "Device2";
        public const string XML_AddressingBase2 = "AddressingBase2";

        /// <summary>
        /// These are metadata field names. XML_Password is only the name of a field, not a stored
        /// value.
        /// </summary>
        public const string XML_Checksum = "Checksum";
        public const string XML_Comment = "Comment";
        public const string XML_Creator = "Creator";
        public const string XML_User = "User";
        public const string XML_Domain = "Domain";
        public const string XML_Password = "Password";
        public const string XML_Computer = "Computer";
        public const string XML_FileName = "FileName";
        public const string XML_CreatorName = "CreatorName";

        /// <summary>
        /// FirmwareEntry and FirmwareEntryHW are two distinct names. Matching is exact, so a lookup
        /// for one never finds the other.
        /// </summary>
        public const string XML_Firmware = "Firmware";
        public const string XML_FirmwareEntry = "FirmwareEntry";
        public const string XML_FirmwareEntryHW = "FirmwareEntryHW";

        public const string XML_Product = "Product";
        public const string XML_ProjectName = "ProjectName";
        public const string XML_Hardware = "Hardware";
        public const string XML_NameBinary = "NameBinary";
        public const string XML_Number = "Number";



        /// <summary>
        /// These are prefixed attribute names from the XML Schema instance convention. The xsi
        /// prefix in XML_Schema1 resolves only when an xmlns:xsi declaration, the name held in
        /// XML_Schema2, binds it to the schema-instance namespace on the same or an enclosing
        /// element.
        /// </summary>
        public const string XML_Schema1 = "xsi:noNamespaceSchemaLocation";

        public const string XML_Schema2 = "xmlns:xsi";

        public const string XML_Size = "Size";

        public const string XML_Updater = "Updater";
        /// <summary>
        /// VersionMajor and VersionMinor are separate names, so a version is kept as two values and
        /// not as one combined string under XML_Version.
        /// </summary>
        public const string XML_VersionMajor = "VersionMajor";
        public const string XML_VersionMinor = "VersionMinor";


        public const string XML_BinaryDataSize = "BinaryDataSize";

        /// <summary>
        /// These Name_ forms keep the same text as their XML_ partners. The properties, ports and
        /// items names just below are shortened instead.
        /// </summary>
        public const string Name_DaliUnit_Base = "DaliUnit_Base";
        public const string Name_DaliUnit_Configuration = "DaliUnit_Configuration";
        public const string Name_DaliUnitContainer = "DaliUnitContainer";

        /// <summary>
        /// These are shortened forms: Properties, Ports, Port, DaliItems and DaliItem. The matching
        /// XML_ values are the longer names, so these cannot replace them.
        /// </summary>
        public const string Name_DaliUnitProperties = "Properties";
        public const string Name_DaliPortContainer = "Ports";
        public const string Name_DaliPort = "Port";
        public const string Name_DaliItemContainer = "DaliItems";
        public const string Name_DaliItem = "DaliItem";

        public const string Name_MemoryBank = "MemoryBank";

        public const string Name_DeviceTitel = "DeviceTitel";
        public const string Name_DeviceTitelContainer = "DeviceTitelContainer";

        public const string Name_Disk = "Disk";

        public const string Name_ConfigurationBinary = "ConfigurationBinary";

        public const string Name_LanPassword = "LanPassword";
        public const string Name_LanParameter = "LanParameter";

        /// <summary>
        /// These are display forms of the adapter names. The hyphens, the slash and the spaces they
        /// may contain mean they are only for showing to users, not for use as XML names.
        /// </summary>
        public const string Name_Adapter_LAN = "LAN-TCP/IP";
        public const string Name_Adapter_USB = "USB-HID";
        public const string Name_Adapter_Test = "Test-Adapter";
        public const string Name_Adapter_File = "File";

        /// <summary>
        /// These are the short forms of the AdapterLog names. Name_AdapterLog_Disk here and
        /// Name_Disk above hold the same text but are separate constants.
        /// </summary>
        public const string Name_AdapterLog_DaliEvent = "DaliEvent";
        public const string Name_AdapterLog_DaliSequenceStep = "SequenceStep";
        public const string Name_AdapterLog_TextMesssage = "TextMesssage";
        public const string Name_AdapterLog_Disk = "Disk";
        public const string Name_AdapterLog_Updater = "Updater";
        public const string Name_AdapterLog_Tester = "Tester";
        public const string Name_AdapterLog_Configuration = "Configuration";
        public const string Name_AdapterLog_Ping = "Ping";


        public const string Name_AddressingDeviceTitel = "Device";
        public const string Name_AddressingBase = "AddressingBase";

        public const string Name_AddressingDeviceTitel2 = "Device2";
        public const string Name_AddressingBase2 = "AddressingBase2";

        /// <summary>
        /// Both state words are lower case. A case-sensitive comparison with Offline or Online
        /// would not match them.
        /// </summary>
        public const string T_Offline = "offline";
        public const string T_Online = "online";

        /// <summary>
        /// This key-named constant holds the same text as several key constants in the region
        /// above. It stays a separate definition, so editing it affects none of them.
        /// </summary>
        public const string T_KeyFirmware = "NothingToDo #230364";
        #endregion

        #region Units

        /// <summary>
        /// The XML_ value is a long tag and the Name_ value is a short word. They are not
        /// interchangeable.
        /// </summary>
        public const string XML_DaliUnitMagic = "DaliUnitMagic";
        public const string Name_UnitMagic = "Magic";

        /// <summary>
        /// The Light variant adds Light to both its XML_ value and its Name_ value. The 4P_4R part
        /// appears only in the XML_ values.
        /// </summary>
        public const string XML_DaliUnitProfessional_4P_4R = "DaliUnitProfessional_4P_4R";
        public const string XML_DaliUnitProfessionalLight_4P_4R = "DaliUnitProfessionalLight_4P_4R";
        /// <summary>
        /// The relay names mix two spellings in their identifiers, but the values are what
        /// comparisons see. XML_RelaisContainer holds RelayContainer, while XML_RelaisNumber holds
        /// RelaisNumber.
        /// </summary>
        public const string XML_Relay = "Relay";
        public const string XML_RelaisNumber = "RelaisNumber";
        public const string XML_RelaisContainer = "RelayContainer";

        public const string Name_UnitProfessional_4P_4R = "Professional";
        public const string Name_UnitProfessionalLight_4P_4R = "Professional Light";
        public const string Name_Relay = "Relay";
        public const string Name_RelaisContainer = "RelayContainer";
        #endregion

        #region Command Descriptions

        #region Normal Commands

        /// <summary>
        /// Descriptions of the standard commands, named by decimal command number padded to three
        /// digits. Numbers with no constant here, such as 11 to 15 or 38 to 41, simply have no
        /// description in this class.
        /// </summary>
        public const string Cmd_Description_000 = "Off";
        public const string Cmd_Description_001 = "Up";
        public const string Cmd_Description_002 = "Down";
        public const string Cmd_Description_003 = "Step Up";
        public const string Cmd_Description_004 = "Step Down";
        /// <summary>
        /// Commands 5 and 6 set maximum and minimum level. Cmd_Help_005 and Cmd_Help_006 add their
        /// role in identifying gear during addressing.
        /// </summary>
        public const string Cmd_Description_005 = "Recall Max Level";
        public const string Cmd_Description_006 = "Recall Min Level";
        public const string Cmd_Description_007 = "Step Down And Off";
        public const string Cmd_Description_008 = "On And Step Up";
        /// <summary>
        /// Command 9 opens a direct arc power control sequence. Its 200 ms timing rules are in
        /// Cmd_Help_009.
        /// </summary>
        public const string Cmd_Description_009 = "Enable DAPC Sequence";
        public const string Cmd_Description_010 = "Go To Last Active Level";
        /// <summary>
        /// One description covers all sixteen commands 16 to 31, and {0} receives the scene.
        /// Cmd_HelpBitMask_016_031 puts the scene in the low four bits (0001 XXXX), so command 19
        /// (0001 0011) is scene 3.
        /// </summary>
        public const string Cmd_Description_016_031 = "Go To Scene {0}";
        /// <summary>
        /// Cmd_Help_032 says reset takes effect only on the second reception, so a single send of
        /// this command does nothing by itself.
        /// </summary>
        public const string Cmd_Description_032 = "Reset";
        public const string Cmd_Description_033 = "Store Actual Level In The DTR";
        public const string Cmd_Description_034 = "Save Persistent Variables";
        public const string Cmd_Description_035 = "Set Operating Mode";
        public const string Cmd_Description_036 = "Reset Memory Bank";
        public const string Cmd_Description_037 = "Identify Device";
        /// <summary>
        /// Commands 42 to 47 store the DTR into a setting. Cmd_ValueName_042 to _047 give the short
        /// name of the setting, such as Max Level for 42.
        /// </summary>
        public const string Cmd_Description_042 = "Store The DTR As Max Level";
        public const string Cmd_Description_043 = "Store The DTR As Min Level";
        public const string Cmd_Description_044 = "Store The DTR As System Failure Level";
        public const string Cmd_Description_045 = "Store The DTR As Power-On Level";
        public const string Cmd_Description_046 = "Store The DTR As Fade Time";
        public const string Cmd_Description_047 = "Store The DTR As Fade Rate";
        public const string Cmd_Description_048 = "Set Extended Fade Time";
        /// <summary>
        /// Each of these four descriptions covers sixteen commands: 64 to 79 store scenes, 80 to 95
        /// remove from scenes, 96 to 111 add to groups, and 112 to 127 remove from groups. {0} is
        /// the command number minus the range start, so command 100 gives Add To Group 4, which
        /// matches Cmd_ValueName_100.
        /// </summary>
        public const string Cmd_Description_064_079 = "Store The DTR As Scene {0}";
        public const string Cmd_Description_080_095 = "Remove From Scene {0}";
        public const string Cmd_Description_096_111 = "Add To Group {0}";
        public const string Cmd_Description_112_127 = "Remove From Group {0}";
        /// <summary>
        /// Command 128 stores the DTR as the short address, and command 129 enables memory writes.
        /// Cmd_Help_128 and Cmd_Help_129 give the valid DTR forms and the rules for cancelling a
        /// write.
        /// </summary>
        public const string Cmd_Description_128 = "Store DTR As Short Address";
        public const string Cmd_Description_129 = "Enable Write Memory";
        /// <summary>
        /// Query descriptions start at 144. Most queries from 144 to 165 have a Cmd_Reply_ format
        /// with the same number further down, for example Cmd_Reply_144 for the status byte.
        /// </summary>
        public const string Cmd_Description_144 = "Query Status";
        public const string Cmd_Description_145 = "Query Control Gear Present";
        public const string Cmd_Description_146 = "Query Lamp Failure";
        public const string Cmd_Description_147 = "Query Lamp Power On";
        public const string Cmd_Description_148 = "Query Limit Error";
        public const string Cmd_Description_149 = "Query Reset State";
        public const string Cmd_Description_150 = "Query Missing Short Address";
        public const string Cmd_Description_151 = "Query Version Number";
        public const string Cmd_Description_152 = "Query Content DTR";
        public const string Cmd_Description_153 = "Query Device Type";
        public const string Cmd_Description_154 = "Query Physical Minimum Level";
        public const string Cmd_Description_155 = "Query Power Failure";
        public const string Cmd_Description_156 = "Query Content DTR1";
        public const string Cmd_Description_157 = "Query Content DTR2";
        public const string Cmd_Description_158 = "Query Operating Mode";
        public const string Cmd_Description_159 = "Query Light Source Type";
        /// <summary>
        /// Queries 160 to 164 return levels. Their reply formats take a second argument {1} after
        /// the hex value.
        /// </summary>
        public const string Cmd_Description_160 = "Query Actual Level";
        public const string Cmd_Description_161 = "Query Max Level";
        public const string Cmd_Description_162 = "Query Min Level";
        public const string Cmd_Description_163 = "Query Power-On Level";
        public const string Cmd_Description_164 = "Query System Failure Level";
        public const string Cmd_Description_165 = "Query Fade Time/Fade Rate";
        public const string Cmd_Description_166 = "Query Manufacturer Specific Mode";
        public const string Cmd_Description_167 = "Query Next Device Type";
        public const string Cmd_Description_168 = "Query Extended Fade Time";
        public const string Cmd_Description_170 = "Query Control Gear Failure";
        /// <summary>
        /// The scene is the command number minus 176, so command 180 queries scene 4. The reply
        /// format Cmd_Reply_180 carries the scene index in {2}.
        /// </summary>
        public const string Cmd_Description_176_191 = "Query Scene {0} Level";
        /// <summary>
        /// {0} and {1} receive the first and last group covered by the reply byte. Command 192
        /// covers groups 0 to 7 and command 193 covers groups 8 to 15, so formatting with 0 and 7
        /// gives Query Groups 0-7.
        /// </summary>
        public const string Cmd_Description_192_193 = "Query Groups {0}-{1}";
        /// <summary>
        /// Each of these three queries returns one byte of the 24-bit random address. The H, M and
        /// L order matches the search-address bytes set by commands 264 to 266.
        /// </summary>
        public const string Cmd_Description_194 = "Query Random Address (H)";
        public const string Cmd_Description_195 = "Query Random Address (M)";
        public const string Cmd_Description_196 = "Query Random Address (L)";
        /// <summary>
        /// Command 197 reads memory through the DTR registers. Cmd_Help_197 describes how the bank
        /// and address are chosen and how the DTR advances after each read.
        /// </summary>
        public const string Cmd_Description_197 = "Read Memory Location";
        /// <summary>
        /// From 256 up, numbers lie above what one 8-bit command byte can hold. Cmd_HelpBitMask_256
        /// onward shows these commands use a fixed first byte of their own instead of an address.
        /// </summary>
        public const string Cmd_Description_256 = "Terminate";
        public const string Cmd_Description_257 = "Data Transfer Register (DTR)";
        /// <summary>
        /// Command 258 has four descriptions, chosen by its data byte as listed in Cmd_Help_258:
        /// 0000 0000 selects all gear, 0AAA AAA1 one short address, 1111 1111 gear without a short
        /// address, and any other value is the invalid case. For example, 0x0B (0000 1011) has
        /// address bits 000101, which is address 5.
        /// </summary>
        public const string Cmd_Description_258_All = "Initialise all gear";
        public const string Cmd_Description_258_Address = "Initialise one short address";
        public const string Cmd_Description_258_UnAddress = "Initialise gear without short address";
        public const string Cmd_Description_258_Invalid = "Invalid Initialise!";
        /// <summary>
        /// Randomise, Compare and Withdraw make up the random-address search together with 264 to
        /// 266. Cmd_Help_259 to Cmd_Help_261 describe each step.
        /// </summary>
        public const string Cmd_Description_259 = "Randomise";
        public const string Cmd_Description_260 = "Compare";
        public const string Cmd_Description_261 = "Withdraw";
        public const string Cmd_Description_262 = "Ping";

        /// <summary>
        /// These three commands set the search address that Compare and Withdraw test against. In
        /// each, the data byte carries one third of the 24 bits.
        /// </summary>
        public const string Cmd_Description_264 = "Search Address (H)";
        public const string Cmd_Description_265 = "Search Address (M)";
        public const string Cmd_Description_266 = "Search Address (L)";
        /// <summary>
        /// Commands 267 to 269 act on gear that is selected by search address or physical
        /// selection. Command 270 switches the gear to physical selection instead.
        /// </summary>
        public const string Cmd_Description_267 = "Program Short Address";
        public const string Cmd_Description_268 = "Verify Short Address";
        public const string Cmd_Description_269 = "Query Short Address";
        public const string Cmd_Description_270 = "Physical Selection";

        /// <summary>
        /// Command 272 must come before an application extended command, per Cmd_Help_272. The _N
        /// suffixed descriptions below restate it for device type N, for example
        /// Cmd_Description_272_6.
        /// </summary>
        public const string Cmd_Description_272 = "Enable Device Type";
        public const string Cmd_Description_273 = "Data Transfer Register 1 (DTR1)";
        public const string Cmd_Description_274 = "Data Transfer Register 2 (DTR2)";
        public const string Cmd_Description_275 = "Write Memory Location";
        public const string Cmd_Description_276 = "Write Memory Location - No Reply";

        #endregion

        #region Extended Commands

        /// <summary>
        /// These are generic labels for 224 to 254 and carry no device type suffix. The suffixed
        /// sets further down give labels for the same numbers specific to device type N.
        /// </summary>
        public const string Cmd_Description_224 = "Application Extended Command 224";
        public const string Cmd_Description_225 = "Application Extended Command 225";
        public const string Cmd_Description_226 = "Application Extended Command 226";
        public const string Cmd_Description_227 = "Application Extended Command 227";
        public const string Cmd_Description_228 = "Application Extended Command 228";
        public const string Cmd_Description_229 = "Application Extended Command 229";
        public const string Cmd_Description_230 = "Application Extended Command 230";
        public const string Cmd_Description_231 = "Application Extended Command 231";
        public const string Cmd_Description_232 = "Application Extended Command 232";
        public const string Cmd_Description_233 = "Application Extended Command 233";
        public const string Cmd_Description_234 = "Application Extended Command 234";
        public const string Cmd_Description_235 = "Application Extended Command 235";
        public const string Cmd_Description_236 = "Application Extended Command 236";
        public const string Cmd_Description_237 = "Application Extended Command 237";
        public const string Cmd_Description_238 = "Application Extended Command 238";
        public const string Cmd_Description_239 = "Application Extended Command 239";
        public const string Cmd_Description_240 = "Application Extended Command 240";
        public const string Cmd_Description_241 = "Application Extended Command 241";
        public const string Cmd_Description_242 = "Application Extended Command 242";
        public const string Cmd_Description_243 = "Application Extended Command 243";
        public const string Cmd_Description_244 = "Application Extended Command 244";
        public const string Cmd_Description_245 = "Application Extended Command 245";
        public const string Cmd_Description_246 = "Application Extended Command 246";
        public const string Cmd_Description_247 = "Application Extended Command 247";
        public const string Cmd_Description_248 = "Application Extended Command 248";
        public const string Cmd_Description_249 = "Application Extended Command 249";
        public const string Cmd_Description_250 = "Application Extended Command 250";
        public const string Cmd_Description_251 = "Application Extended Command 251";
        public const string Cmd_Description_252 = "Application Extended Command 252";
        public const string Cmd_Description_253 = "Application Extended Command 253";
        public const string Cmd_Description_254 = "Application Extended Command 254";
        /// <summary>
        /// Command 255 is the extended version query, and it has a suffixed form for each device
        /// type that defines it.
        /// </summary>
        public const string Cmd_Description_255 = "Query Extended Version Number";

        /// <summary>
        /// Suffix _0 marks device type 0. This is the only _0 description in the class.
        /// </summary>
        public const string Cmd_Description_255_0 = "Fluorescent Lamps: Query Extended Version Number";

        /// <summary>
        /// Suffix _1 marks device type 1, as Cmd_Description_272_1 states. This set defines every
        /// number from 224 to 255 without a gap.
        /// </summary>
        public const string Cmd_Description_224_1 = "Emergency: Rest";
        public const string Cmd_Description_225_1 = "Emergency: Inhibit";
        public const string Cmd_Description_226_1 = "Emergency: Re-Light/Reset Inhibit";
        public const string Cmd_Description_227_1 = "Emergency: Start Function Test";
        public const string Cmd_Description_228_1 = "Emergency: Start Duration Test";
        public const string Cmd_Description_229_1 = "Emergency: Stop Test";
        public const string Cmd_Description_230_1 = "Emergency: Reset Function Test Done Flag";
        public const string Cmd_Description_231_1 = "Emergency: Reset Duration Test Done Flag";
        public const string Cmd_Description_232_1 = "Emergency: Reset Lamp Time";
        public const string Cmd_Description_233_1 = "Emergency: Store DTR As Emergency Level";
        public const string Cmd_Description_234_1 = "Emergency: Store Test Delay Time High Byte";
        public const string Cmd_Description_235_1 = "Emergency: Store Test Delay Time Low Byte";
        public const string Cmd_Description_236_1 = "Emergency: Store Function Test Interval";
        public const string Cmd_Description_237_1 = "Emergency: Store Duration Test Interval";
        public const string Cmd_Description_238_1 = "Emergency: Store Test Execution Timeout";
        public const string Cmd_Description_239_1 = "Emergency: Store Prolong Time";
        public const string Cmd_Description_240_1 = "Emergency: Start Identification";
        public const string Cmd_Description_241_1 = "Emergency: Query Battery Charge";
        public const string Cmd_Description_242_1 = "Emergency: Query Test Timing";
        public const string Cmd_Description_243_1 = "Emergency: Query Duration Test Result";
        public const string Cmd_Description_244_1 = "Emergency: Query Lamp Emergency Time";
        public const string Cmd_Description_245_1 = "Emergency: Query Lamp Total Operation Time";
        public const string Cmd_Description_246_1 = "Emergency: Query Emergency Level";
        public const string Cmd_Description_247_1 = "Emergency: Query Emergency Min Level";
        public const string Cmd_Description_248_1 = "Emergency: Query Emergency Max Level";
        public const string Cmd_Description_249_1 = "Emergency: Query Rated Duration";
        public const string Cmd_Description_250_1 = "Emergency: Query Emergency Mode";
        public const string Cmd_Description_251_1 = "Emergency: Query Feature";
        public const string Cmd_Description_252_1 = "Emergency: Query Failure Status";
        public const string Cmd_Description_253_1 = "Emergency: Query Emergency Status";
        public const string Cmd_Description_254_1 = "Emergency: Perform DTR selected Function";
        public const string Cmd_Description_255_1 = "Emergency: Query Extended Version Number";

        /// <summary>
        /// Each Enable Device Type text ends with the same number as its suffix, which makes it the
        /// clearest guide to what a suffix means.
        /// </summary>
        public const string Cmd_Description_272_1 = "Emergency: Enable Device Type 1";

        /// <summary>
        /// Device type 2 defines only 224, 240 to 243, 250 to 253 and 255. Other extended numbers
        /// have no _2 constant.
        /// </summary>
        public const string Cmd_Description_224_2 = "HID Lamps: Reset Stored HID Failure";
        public const string Cmd_Description_240_2 = "HID Lamps: Start Identification";
        public const string Cmd_Description_241_2 = "HID Lamps: Query Thermal Load";
        public const string Cmd_Description_242_2 = "HID Lamps: Query Thermal Overload Time High Byte";
        public const string Cmd_Description_243_2 = "HID Lamps: Query Thermal Overload Time Low Byte";
        public const string Cmd_Description_250_2 = "HID Lamps: Query HID Features";
        public const string Cmd_Description_251_2 = "HID Lamps: Query Actual HID Failure";
        public const string Cmd_Description_252_2 = "HID Lamps: Query Stored HID Failure";
        public const string Cmd_Description_253_2 = "HID Lamps: Query HID Status";
        public const string Cmd_Description_255_2 = "HID Lamps: Query Extended Version Number";

        public const string Cmd_Description_272_2 = "HID Lamps: Enable Device Type 2";

        /// <summary>
        /// Device type 3 defines 224 to 226, 240 to 251 and 255.
        /// </summary>
        public const string Cmd_Description_224_3 = "Halogen: Reference System Power";
        public const string Cmd_Description_225_3 = "Halogen: Enable Current Protector";
        public const string Cmd_Description_226_3 = "Halogen: Disable Current Protector";
        public const string Cmd_Description_240_3 = "Halogen: Query Features";
        public const string Cmd_Description_241_3 = "Halogen: Query Failure Status";
        public const string Cmd_Description_242_3 = "Halogen: Query Short Circuit";
        public const string Cmd_Description_243_3 = "Halogen: Query Open Circuit";
        public const string Cmd_Description_244_3 = "Halogen: Query Load Decrease";
        public const string Cmd_Description_245_3 = "Halogen: Query Load Increase";
        public const string Cmd_Description_246_3 = "Halogen: Query Current Protector Active";
        public const string Cmd_Description_247_3 = "Halogen: Query Thermal Shut Down";
        public const string Cmd_Description_248_3 = "Halogen: Query Thermal Overload";
        public const string Cmd_Description_249_3 = "Halogen: Query Reference Running";
        public const string Cmd_Description_250_3 = "Halogen: Query Reference Measurement Failed";
        public const string Cmd_Description_251_3 = "Halogen: Query Current Protector Enabled";
        public const string Cmd_Description_255_3 = "Halogen: Query Extended Version Number";

        public const string Cmd_Description_272_3 = "Halogen: Enable Device Type 3";

        /// <summary>
        /// Device type 4 defines 224, 225, 238 to 250 and 255.
        /// </summary>
        public const string Cmd_Description_224_4 = "Dimmer: Reference System Power";
        public const string Cmd_Description_225_4 = "Dimmer: Select Dimming Curve";
        public const string Cmd_Description_238_4 = "Dimmer: Query Dimming Curve";
        public const string Cmd_Description_239_4 = "Dimmer: Query Dimmer Status";
        public const string Cmd_Description_240_4 = "Dimmer: Query Features";
        public const string Cmd_Description_241_4 = "Dimmer: Query Failure Status";
        public const string Cmd_Description_242_4 = "Dimmer: Query Dimmer Temperature";
        public const string Cmd_Description_243_4 = "Dimmer: Query RMS Supply Voltage";
        public const string Cmd_Description_244_4 = "Dimmer: Query Supply Frequency";
        public const string Cmd_Description_245_4 = "Dimmer: Query RMS Load Voltage";
        public const string Cmd_Description_246_4 = "Dimmer: Query RMS Load Current";
        public const string Cmd_Description_247_4 = "Dimmer: Query Real Load Power";
        public const string Cmd_Description_248_4 = "Dimmer: Query Load Rating";
        public const string Cmd_Description_249_4 = "Dimmer: Query Reference Running";
        public const string Cmd_Description_250_4 = "Dimmer: Query Reference Measurement Failed";
        public const string Cmd_Description_255_4 = "Dimmer: Query Extended Version Number";

        public const string Cmd_Description_272_4 = "Dimmer: Enable Device Type 4";

        /// <summary>
        /// Device type 5 defines 224 to 230, 238 to 242 and 255. Two of its commands, 224 and 225,
        /// select the output range.
        /// </summary>
        public const string Cmd_Description_224_5 = "Converter: Set Output Range To 1-10 V";
        public const string Cmd_Description_225_5 = "Converter: Set Output Range To 0-10 V";
        public const string Cmd_Description_226_5 = "Converter: Switch On Internal Pull-Up";
        public const string Cmd_Description_227_5 = "Converter: Switch Off Internal Pull-Up";
        public const string Cmd_Description_228_5 = "Converter: Store DTR As Physical Minimum";
        public const string Cmd_Description_229_5 = "Converter: Select Dimming Curve";
        public const string Cmd_Description_230_5 = "Converter: Reset Converter Settings";
        public const string Cmd_Description_238_5 = "Converter: Query Dimming Curve";
        public const string Cmd_Description_239_5 = "Converter: Query Output Level";
        public const string Cmd_Description_240_5 = "Converter: Query Converter Features";
        public const string Cmd_Description_241_5 = "Converter: Query Failure Status";
        public const string Cmd_Description_242_5 = "Converter: Query Converter Status";
        public const string Cmd_Description_255_5 = "Converter: Query Extended Version Number";

        public const string Cmd_Description_272_5 = "Converter: Enable Device Type 5";

        /// <summary>
        /// Device type 6 defines 224 to 228 and every number from 237 to 255.
        /// </summary>
        public const string Cmd_Description_224_6 = "LED: Reference System Power";
        public const string Cmd_Description_225_6 = "LED: Enable Current Protector";
        public const string Cmd_Description_226_6 = "LED: Disable Current Protector";
        public const string Cmd_Description_227_6 = "LED: Select Dimming Curve";
        public const string Cmd_Description_228_6 = "LED: Store DTR As Fast Fade Time";
        public const string Cmd_Description_237_6 = "LED: Query Gear Type";
        public const string Cmd_Description_238_6 = "LED: Query Dimming Curve";
        public const string Cmd_Description_239_6 = "LED: Query Possible Operating Modes";
        public const string Cmd_Description_240_6 = "LED: Query Features";
        public const string Cmd_Description_241_6 = "LED: Query Failure Status";
        public const string Cmd_Description_242_6 = "LED: Query Short Circuit";
        public const string Cmd_Description_243_6 = "LED: Query Open Circuit";
        public const string Cmd_Description_244_6 = "LED: Query Load Decrease";
        public const string Cmd_Description_245_6 = "LED: Query Load Increase";
        public const string Cmd_Description_246_6 = "LED: Query Current Protector Active";
        public const string Cmd_Description_247_6 = "LED: Query Thermal Shut Down";
        public const string Cmd_Description_248_6 = "LED: Query Thermal Overload";
        public const string Cmd_Description_249_6 = "LED: Query Reference Running";
        public const string Cmd_Description_250_6 = "LED: Query Reference Measurement Failed";
        public const string Cmd_Description_251_6 = "LED: Query Current Protector Enabled";
        public const string Cmd_Description_252_6 = "LED: Query Operating Mode";
        public const string Cmd_Description_253_6 = "LED: Query Fast Fade Time";
        public const string Cmd_Description_254_6 = "LED: Query Min Fast Fade Time";
        public const string Cmd_Description_255_6 = "LED: Query Extended Version Number";

        public const string Cmd_Description_272_6 = "LED: Enable Device Type 6";

        /// <summary>
        /// Device type 7 defines 224 to 229, 240 to 247, 249, 250 and 255. Number 248 has no _7
        /// constant.
        /// </summary>
        public const string Cmd_Description_224_7 = "Switch: Reference System Power";
        public const string Cmd_Description_225_7 = "Switch: Store DTR As Up Switch-On Threshold";
        public const string Cmd_Description_226_7 = "Switch: Store DTR As Up Switch-Off Threshold";
        public const string Cmd_Description_227_7 = "Switch: Store DTR As Down Switch-On Threshold";
        public const string Cmd_Description_228_7 = "Switch: Store DTR As Down Switch-Off Threshold";
        public const string Cmd_Description_229_7 = "Switch: Store DTR As Error Hold-Off Time";
        public const string Cmd_Description_240_7 = "Switch: Query Features";
        public const string Cmd_Description_241_7 = "Switch: Query Switch Status";
        public const string Cmd_Description_242_7 = "Switch: Query Up Switch-On Threshold";
        public const string Cmd_Description_243_7 = "Switch: Query Up Switch-Off Threshold";
        public const string Cmd_Description_244_7 = "Switch: Query Down Switch-On Threshold";
        public const string Cmd_Description_245_7 = "Switch: Query Down Switch-Off Threshold";
        public const string Cmd_Description_246_7 = "Switch: Query Error Hold-Off Time";
        public const string Cmd_Description_247_7 = "Switch: Query Gear Type";
        public const string Cmd_Description_249_7 = "Switch: Query Reference Running";
        public const string Cmd_Description_250_7 = "Switch: Query Reference Measurement Failed";
        public const string Cmd_Description_255_7 = "Switch: Query Extended Version Number";

        public const string Cmd_Description_272_7 = "Switch: Enable Device Type 7";

        /// <summary>
        /// Device type 8 defines 224 to 238, 240 to 243, 245 to 252 and 255.
        /// </summary>
        public const string Cmd_Description_224_8 = "Colour: Set Temporary x-Coordinate";
        public const string Cmd_Description_225_8 = "Colour: Set Temporary y-Coordinate";
        public const string Cmd_Description_226_8 = "Colour: Activate";
        public const string Cmd_Description_227_8 = "Colour: x-Coordinate Step Up";
        public const string Cmd_Description_228_8 = "Colour: x-Coordinate Step Down";
        public const string Cmd_Description_229_8 = "Colour: y-Coordinate Step Up";
        public const string Cmd_Description_230_8 = "Colour: y-Coordinate Step Down";
        public const string Cmd_Description_231_8 = "Colour: Set Temporary Colour Temperature Tc";
        public const string Cmd_Description_232_8 = "Colour: Colour Temperature Tc Step Cooler";
        public const string Cmd_Description_233_8 = "Colour: Colour Temperature Tc Step Warmer";
        public const string Cmd_Description_234_8 = "Colour: Set Temporary Primary N Dimlevel";
        public const string Cmd_Description_235_8 = "Colour: Set Temporary RGB Dimlevel";
        public const string Cmd_Description_236_8 = "Colour: Set Temporary WAF Dimlevel";
        public const string Cmd_Description_237_8 = "Colour: Set Temporary RGBWAF Control";
        public const string Cmd_Description_238_8 = "Colour: Copy Report To Temporary";
        public const string Cmd_Description_240_8 = "Colour: Store TY Primary N";
        public const string Cmd_Description_241_8 = "Colour: Store xy-Coordinate Primary N";
        public const string Cmd_Description_242_8 = "Colour: Store Colour Temperature Tc Limit";
        public const string Cmd_Description_243_8 = "Colour: Store Gear Features/Status";
        public const string Cmd_Description_245_8 = "Colour: Assign Colour To Linked Channel";
        public const string Cmd_Description_246_8 = "Colour: Start Auto Calibration";
        public const string Cmd_Description_247_8 = "Colour: Query Gear Features/Status";
        public const string Cmd_Description_248_8 = "Colour: Query Colour Status";
        public const string Cmd_Description_249_8 = "Colour: Query Colour Type Features";
        public const string Cmd_Description_250_8 = "Colour: Query Colour Value";
        public const string Cmd_Description_251_8 = "Colour: Query RGBWAF Control";
        public const string Cmd_Description_252_8 = "Colour: Query Assigned Colour";
        public const string Cmd_Description_255_8 = "Colour: Query Extended Version Number";

        public const string Cmd_Description_272_8 = "Colour: Enable Device Type 8";

        /// <summary>
        /// Device type 9 defines every number from 224 to 255. Numbers 239, 244, 253 and 254 are
        /// labelled Reserved, and all of its texts share the Colour: prefix with device type 8.
        /// </summary>
        public const string Cmd_Description_224_9 = "Colour: Set Temporary x-Coordinate";
        public const string Cmd_Description_225_9 = "Colour: Set Temporary y-Coordinate";
        public const string Cmd_Description_226_9 = "Colour: Activate";
        public const string Cmd_Description_227_9 = "Colour: x-Coordinate Step Up";
        public const string Cmd_Description_228_9 = "Colour: x-Coordinate Step Down";
        public const string Cmd_Description_229_9 = "Colour: y-Coordinate Step Up";
        public const string Cmd_Description_230_9 = "Colour: y-Coordinate Step Down";
        public const string Cmd_Description_231_9 = "Colour: Set Temporary Colour Temperature Tc";
        public const string Cmd_Description_232_9 = "Colour: Colour Temperature Tc Step Cooler";
        public const string Cmd_Description_233_9 = "Colour: Colour Temperature Tc Step Warmer";
        public const string Cmd_Description_234_9 = "Colour: Set Temporary Primary N Dimlevel";
        public const string Cmd_Description_235_9 = "Colour: Set Temporary RGB Dimlevel";
        public const string Cmd_Description_236_9 = "Colour: Set Temporary WAF Dimlevel";
        public const string Cmd_Description_237_9 = "Colour: Set Temporary RGBWAF Control";
        public const string Cmd_Description_238_9 = "Colour: Copy Report To Temporary";
        public const string Cmd_Description_239_9 = "Colour: Reserved";
        public const string Cmd_Description_240_9 = "Colour: Store TY Primary N";
        public const string Cmd_Description_241_9 = "Colour: Store xy-Coordinate Primary N";
        public const string Cmd_Description_242_9 = "Colour: Store Colour Temperature Tc Limit";
        public const string Cmd_Description_243_9 = "Colour: Store Gear Features/Status";
        public const string Cmd_Description_244_9 = "Colour: Reserved";
        public const string Cmd_Description_245_9 = "Colour: Assign Colour To Linked Channel";
        public const string Cmd_Description_246_9 = "Colour: Start Auto Calibration";
        public const string Cmd_Description_247_9 = "Colour: Query Gear Features/Status";
        public const string Cmd_Description_248_9 = "Colour: Query Colour Status";
        public const string Cmd_Description_249_9 = "Colour: Query Colour Type Features";
        public const string Cmd_Description_250_9 = "Colour: Query Colour Value";
        public const string Cmd_Description_251_9 = "Colour: Query RGBWAF Control";
        public const string Cmd_Description_252_9 = "Colour: Query Assigned Colour";
        public const string Cmd_Description_253_9 = "Colour: Reserved";
        public const string Cmd_Description_254_9 = "Colour: Reserved";
        public const string Cmd_Description_255_9 = "Colour: Query Extended Version Number";

        public const string Cmd_Description_272_9 = "Colour: Enable Device Type 9";

        #endregion

        #region General Commands

        /// <summary>
        /// These are five init-character commands labelled first to fifth. Their numbering labels
        /// are Cmd_Number_OInit_O through Cmd_Number_OInit_M, and the single-letter suffixes must
        /// be kept as they are.
        /// </summary>
        public const string Cmd_Description_OInit_O = "Syrovio: 1st Init Character";
        public const string Cmd_Description_OInit_S = "Syrovio: 2nd Init Character";
        public const string Cmd_Description_OInit_R = "Syrovio: 3rd Init Character";
        public const string Cmd_Description_OInit_A = "Syrovio: 4th Init Character";
        public const string Cmd_Description_OInit_M = "Syrovio: 5th Init Character";
        /// <summary>
        /// These O-prefixed descriptions all start with the same fixed prefix word. The number
        /// after O matches the number in the Cmd_Number_O label of the same suffix.
        /// </summary>
        public const string Cmd_Description_O1 = "Syrovio: Permanent Heating Off";
        public const string Cmd_Description_O2 = "Syrovio: Permanent Heating On";
        public const string Cmd_Description_O3 = "Syrovio: Exit Factory Mode";
        public const string Cmd_Description_O4 = "Syrovio: Query Factory Mode";
        public const string Cmd_Description_O5 = "Syrovio: Compare CIN Bytes";
        public const string Cmd_Description_O6 = "Syrovio: Force Data Save";
        public const string Cmd_Description_O7 = "Syrovio: Search Physical Min Level";
        /// <summary>
        /// O8 to O15 query CIN bytes 0 to 7, so the byte index is the number minus 8: O11 reads
        /// byte 3. Their reply formats are Cmd_Reply_O8 to Cmd_Reply_O15.
        /// </summary>
        public const string Cmd_Description_O8 = "Syrovio: Query CIN Byte 0";
        public const string Cmd_Description_O9 = "Syrovio: Query CIN Byte 1";
        public const string Cmd_Description_O10 = "Syrovio: Query CIN Byte 2";
        public const string Cmd_Description_O11 = "Syrovio: Query CIN Byte 3";
        public const string Cmd_Description_O12 = "Syrovio: Query CIN Byte 4";
        public const string Cmd_Description_O13 = "Syrovio: Query CIN Byte 5";
        public const string Cmd_Description_O14 = "Syrovio: Query CIN Byte 6";
        public const string Cmd_Description_O15 = "Syrovio: Query CIN Byte 7";
        /// <summary>
        /// O152, O156 and O157 use the same numbers as the standard queries 152, 156 and 157, which
        /// also read DTR, DTR1 and DTR2.
        /// </summary>
        public const string Cmd_Description_O152 = "Syrovio: Query DTR";
        public const string Cmd_Description_O156 = "Syrovio: Query DTR1";
        public const string Cmd_Description_O157 = "Syrovio: Query DTR2";
        /// <summary>
        /// O256 to O263 set search CIN bytes 0 to 7, so the index is the number minus 256. For
        /// example, O259 sets byte 3, and Cmd_Value_O259 prints its value as SCin3.
        /// </summary>
        public const string Cmd_Description_O256 = "Syrovio: Set Search CIN Byte 0";
        public const string Cmd_Description_O257 = "Syrovio: Set Search CIN Byte 1";
        public const string Cmd_Description_O258 = "Syrovio: Set Search CIN Byte 2";
        public const string Cmd_Description_O259 = "Syrovio: Set Search CIN Byte 3";
        public const string Cmd_Description_O260 = "Syrovio: Set Search CIN Byte 4";
        public const string Cmd_Description_O261 = "Syrovio: Set Search CIN Byte 5";
        public const string Cmd_Description_O262 = "Syrovio: Set Search CIN Byte 6";
        public const string Cmd_Description_O263 = "Syrovio: Set Search CIN Byte 7";
        /// <summary>
        /// O264 writes a short address. O265 to O267 set DTR, DTR1 and DTR2 and apply only to input
        /// devices, as their texts say.
        /// </summary>
        public const string Cmd_Description_O264 = "Syrovio: Write Short Address";
        public const string Cmd_Description_O265 = "Syrovio: Set DTR (only Input Device)";
        public const string Cmd_Description_O266 = "Syrovio: Set DTR1 (only Input Device)";
        public const string Cmd_Description_O267 = "Syrovio: Set DTR2 (only Input Device)";
        /// <summary>
        /// These O-prefixed commands are numbered from 1000 and cover restart and reads of EEPROM,
        /// memory, buffer, page, address and a time counter.
        /// </summary>
        public const string Cmd_Description_O1000 = "Syrovio: Restart Controller";
        public const string Cmd_Description_O1001 = "Syrovio: Read EEPROM";
        public const string Cmd_Description_O1002 = "Syrovio: Read Memory";
        public const string Cmd_Description_O1003 = "Syrovio: Read Buffer";
        public const string Cmd_Description_O1004 = "Syrovio: Read Memory Page";
        public const string Cmd_Description_O1005 = "Syrovio: Read Memory Address";
        public const string Cmd_Description_O1006 = "Syrovio: Write EEPROM";
        public const string Cmd_Description_O1007 = "Syrovio: Write RAM";
        public const string Cmd_Description_O1008 = "Syrovio: Query Operation Time Counter";
        public const string Cmd_Description_O1016 = "Syrovio: Query Test Value";
        public const string Cmd_Description_O1032 = "Syrovio: Activate Test Step";
        /// <summary>
        /// O1256 to O1258 write the buffer and select a page and an address. O1003 to O1005 read
        /// the same three items back, with reply labels Buffer, Page and Addr.
        /// </summary>
        public const string Cmd_Description_O1256 = "Syrovio: Write Buffer";
        public const string Cmd_Description_O1257 = "Syrovio: Select Memory Page";
        public const string Cmd_Description_O1258 = "Syrovio: Select Memory Address";

        #endregion

        #region CouplerSignal Commands

        /// <summary>
        /// This is the generic coupler signal label. Its value format Cmd_Value_CouplerSignal pads
        /// the hex value to two digits.
        /// </summary>
        public const string Cmd_Description_CouplerSignal = "Coupler Signal";
        /// <summary>
        /// Coupler commands are numbered as 10000 plus a base number, so C10012 has base 12.
        /// Several of them reuse the base of a standard command with the same meaning, such as
        /// C10194 and 194 (Query Random Address (H)) or C10260 and 260 (Compare).
        /// </summary>
        public const string Cmd_Description_C10012 = "Identify Devices";
        public const string Cmd_Description_C10013 = "Identify Selected Device";
        public const string Cmd_Description_C10032 = "Reset";
        public const string Cmd_Description_C10033 = "Delivery Reset";
        public const string Cmd_Description_C10039 = "Enable Signal";
        public const string Cmd_Description_C10040 = "Disable Signal";
        public const string Cmd_Description_C10041 = "Start Silence Mode";
        public const string Cmd_Description_C10042 = "Stop Silence Mode";
        /// <summary>
        /// Coupler bases 128 to 197 cover storage, status and random-address queries. Their reply
        /// formats are the Cmd_Reply_C10 entries with the same number.
        /// </summary>
        public const string Cmd_Description_C10128 = "Store Dtr As Short Address";
        public const string Cmd_Description_C10129 = "Enable Write Memory";
        public const string Cmd_Description_C10144 = "Query Status";
        public const string Cmd_Description_C10145 = "Query Input Device";
        public const string Cmd_Description_C10146 = "Query Device Error";
        public const string Cmd_Description_C10147 = "Query Signal Generation Enabled";
        public const string Cmd_Description_C10148 = "Query Quiescent Mode Enabled";
        public const string Cmd_Description_C10149 = "Query In The Loop";
        public const string Cmd_Description_C10150 = "Query Missing Short Address";
        public const string Cmd_Description_C10151 = "Query Version Number";
        public const string Cmd_Description_C10152 = "Query Content Dtr";
        public const string Cmd_Description_C10153 = "Query Plug And Play Type";
        public const string Cmd_Description_C10154 = "Query Channel Size";
        public const string Cmd_Description_C10155 = "Query Resolution";
        public const string Cmd_Description_C10156 = "Query Content DTR1";
        public const string Cmd_Description_C10157 = "Query Content DTR2";
        public const string Cmd_Description_C10158 = "Query Configuration Feature High";
        public const string Cmd_Description_C10159 = "Query Configuration Feature Low";
        public const string Cmd_Description_C10160 = "Query Event High";
        public const string Cmd_Description_C10161 = "Query Event Latch";
        public const string Cmd_Description_C10162 = "Query Event (Only) Low";
        public const string Cmd_Description_C10194 = "Query Random Address (H)";
        public const string Cmd_Description_C10195 = "Query Random Address (M)";
        public const string Cmd_Description_C10196 = "Query Random Address (L)";
        public const string Cmd_Description_C10197 = "Read Memory Location";
        /// <summary>
        /// Coupler special commands C10256 to C10275 share their first byte with standard commands
        /// 256 to 275. The Cmd_HelpBitMask_10 entries show that their frames carry one more byte.
        /// </summary>
        public const string Cmd_Description_C10256 = "Terminate Special Commands";
        public const string Cmd_Description_C10257 = "Set Data Transfer Register (DTR)";
        public const string Cmd_Description_C10258 = "Initialise";
        public const string Cmd_Description_C10259 = "Randomise";
        public const string Cmd_Description_C10260 = "Compare";
        public const string Cmd_Description_C10261 = "Withdraw";
        public const string Cmd_Description_C10264 = "Set Search Address High";
        public const string Cmd_Description_C10265 = "Set Search Address Mid";
        public const string Cmd_Description_C10266 = "Set Search Address Low";
        public const string Cmd_Description_C10267 = "Program Short Address";
        public const string Cmd_Description_C10268 = "Verify Short Address";
        public const string Cmd_Description_C10269 = "Query Short Address";
        public const string Cmd_Description_C10270 = "Physical Selection";
        public const string Cmd_Description_C10273 = "Set Data Transfer Register 1 (DTR1)";
        public const string Cmd_Description_C10274 = "Set Data Transfer Register 2 (DTR2)";
        public const string Cmd_Description_C10275 = "Write Memory Location";
        /// <summary>
        /// C11001 to C11017 form a second coupler range, numbered from 11000. The Coupler N
        /// numbering labels show these as 1001 to 1017.
        /// </summary>
        public const string Cmd_Description_C11001 = "Query Actual Input Value High";
        public const string Cmd_Description_C11002 = "Query Actual Input Value Low";
        public const string Cmd_Description_C11003 = "Set Display Value";
        public const string Cmd_Description_C11004 = "Query Display Value";
        public const string Cmd_Description_C11005 = "Store Configuration Id";
        public const string Cmd_Description_C11006 = "Query Configuration Id";
        public const string Cmd_Description_C11007 = "Query Plug and Play Type";
        public const string Cmd_Description_C11008 = "Query Resolution";
        public const string Cmd_Description_C11009 = "Query Configuration Feature";
        public const string Cmd_Description_C11010 = "Query Channel State";
        public const string Cmd_Description_C11011 = "Query Active Mode";
        public const string Cmd_Description_C11012 = "Query Signal Mode";
        public const string Cmd_Description_C11013 = "Query Input in the Loop";
        public const string Cmd_Description_C11014 = "Enable Active Mode";
        public const string Cmd_Description_C11015 = "Disable Active Mode";
        public const string Cmd_Description_C11016 = "Enable Signal Mode";
        public const string Cmd_Description_C11017 = "Disable Signal Mode";

        #endregion

        #region Common Commands

        /// <summary>
        /// These are fallback and shared labels. Cmd_Description_Unknown and Cmd_Number_Unknown
        /// form a matching pair for a command that no other member describes.
        /// </summary>
        public const string Cmd_Description_ArcPower = "Direct Arc Power Control";
        public const string Cmd_Description_Reserved = "Reserved";
        public const string Cmd_Description_Unknown = "Unknown command";
        public const string Cmd_Description_Sirius = "Sirius";
        public const string Cmd_Description_SiriusRGB = "SiriusRGB";

        #endregion
        #endregion

        #region Command Numbering

        #region Normal Commands

        /// <summary>
        /// This is the only numbering label in the standard command region. Other standard command
        /// numbers have no Cmd_Number_ constant in this class.
        /// </summary>
        public const string Cmd_Number_258 = "Cmd 258";

        #endregion

        #region General Commands

        /// <summary>
        /// These are short labels for the five init characters. They pair with
        /// Cmd_Description_OInit_O to _M by the same letter suffix.
        /// </summary>
        public const string Cmd_Number_OInit_O = "1st Init Char.";
        public const string Cmd_Number_OInit_S = "2nd Init Char.";
        public const string Cmd_Number_OInit_R = "3rd Init Char.";
        public const string Cmd_Number_OInit_A = "4th Init Char.";
        public const string Cmd_Number_OInit_M = "5th Init Char.";
        /// <summary>
        /// Each label is a fixed word followed by the same number as the identifier's suffix. For
        /// example, Cmd_Number_O1008 ends in 1008.
        /// </summary>
        public const string Cmd_Number_O1 = "Syrovio 1";
        public const string Cmd_Number_O2 = "Syrovio 2";
        public const string Cmd_Number_O3 = "Syrovio 3";
        public const string Cmd_Number_O4 = "Syrovio 4";
        public const string Cmd_Number_O5 = "Syrovio 5";
        public const string Cmd_Number_O6 = "Syrovio 6";
        public const string Cmd_Number_O7 = "Syrovio 7";
        public const string Cmd_Number_O8 = "Syrovio 8";
        public const string Cmd_Number_O9 = "Syrovio 9";
        public const string Cmd_Number_O10 = "Syrovio 10";
        public const string Cmd_Number_O11 = "Syrovio 11";
        public const string Cmd_Number_O12 = "Syrovio 12";
        public const string Cmd_Number_O13 = "Syrovio 13";
        public const string Cmd_Number_O14 = "Syrovio 14";
        public const string Cmd_Number_O15 = "Syrovio 15";
        public const string Cmd_Number_O16 = "Syrovio 16";
        public const string Cmd_Number_O152 = "Syrovio 152";
        public const string Cmd_Number_O156 = "Syrovio 156";
        public const string Cmd_Number_O157 = "Syrovio 157";
        public const string Cmd_Number_O256 = "Syrovio 256";
        public const string Cmd_Number_O257 = "Syrovio 257";
        public const string Cmd_Number_O258 = "Syrovio 258";
        public const string Cmd_Number_O259 = "Syrovio 259";
        public const string Cmd_Number_O260 = "Syrovio 260";
        public const string Cmd_Number_O261 = "Syrovio 261";
        public const string Cmd_Number_O262 = "Syrovio 262";
        public const string Cmd_Number_O263 = "Syrovio 263";
        public const string Cmd_Number_O264 = "Syrovio 264";
        public const string Cmd_Number_O265 = "Syrovio 265";
        public const string Cmd_Number_O266 = "Syrovio 266";
        public const string Cmd_Number_O267 = "Syrovio 267";
        public const string Cmd_Number_O1000 = "Syrovio 1000";
        public const string Cmd_Number_O1001 = "Syrovio 1001";
        public const string Cmd_Number_O1002 = "Syrovio 1002";
        public const string Cmd_Number_O1003 = "Syrovio 1003";
        public const string Cmd_Number_O1004 = "Syrovio 1004";
        public const string Cmd_Number_O1005 = "Syrovio 1005";
        public const string Cmd_Number_O1006 = "Syrovio 1006";
        public const string Cmd_Number_O1007 = "Syrovio 1007";
        public const string Cmd_Number_O1008 = "Syrovio 1008";
        public const string Cmd_Number_O1016 = "Syrovio 1016";
        public const string Cmd_Number_O1032 = "Syrovio 1032";
        public const string Cmd_Number_O1256 = "Syrovio 1256";
        public const string Cmd_Number_O1257 = "Syrovio 1257";
        public const string Cmd_Number_O1258 = "Syrovio 1258";

        #endregion

        #region CouplerSignal Commands

        public const string Cmd_Number_CouplerSignal = "Coupler Signal";
        /// <summary>
        /// Coupler labels drop the 10000 offset, so Cmd_Number_C10012 reads Coupler 12 and
        /// Cmd_Number_C10275 reads Coupler 275.
        /// </summary>
        public const string Cmd_Number_C10012 = "Coupler 12";
        public const string Cmd_Number_C10013 = "Coupler 13";
        public const string Cmd_Number_C10032 = "Coupler 32";
        public const string Cmd_Number_C10033 = "Coupler 33";
        public const string Cmd_Number_C10034 = "Coupler 34";
        public const string Cmd_Number_C10039 = "Coupler 39";
        public const string Cmd_Number_C10040 = "Coupler 40";
        public const string Cmd_Number_C10041 = "Coupler 41";
        public const string Cmd_Number_C10042 = "Coupler 42";
        public const string Cmd_Number_C10128 = "Coupler 128";
        public const string Cmd_Number_C10129 = "Coupler 129";
        public const string Cmd_Number_C10144 = "Coupler 144";
        public const string Cmd_Number_C10145 = "Coupler 145";
        public const string Cmd_Number_C10146 = "Coupler 146";
        public const string Cmd_Number_C10147 = "Coupler 147";
        public const string Cmd_Number_C10148 = "Coupler 148";
        public const string Cmd_Number_C10149 = "Coupler 149";
        public const string Cmd_Number_C10150 = "Coupler 150";
        public const string Cmd_Number_C10151 = "Coupler 151";
        public const string Cmd_Number_C10152 = "Coupler 152";
        public const string Cmd_Number_C10153 = "Coupler 153";
        public const string Cmd_Number_C10154 = "Coupler 154";
        public const string Cmd_Number_C10155 = "Coupler 155";
        public const string Cmd_Number_C10156 = "Coupler 156";
        public const string Cmd_Number_C10157 = "Coupler 157";
        public const string Cmd_Number_C10158 = "Coupler 158";
        public const string Cmd_Number_C10159 = "Coupler 159";
        public const string Cmd_Number_C10160 = "Coupler 160";
        public const string Cmd_Number_C10161 = "Coupler 161";
        public const string Cmd_Number_C10162 = "Coupler 162";
        public const string Cmd_Number_C10194 = "Coupler 194";
        public const string Cmd_Number_C10195 = "Coupler 195";
        public const string Cmd_Number_C10196 = "Coupler 196";
        public const string Cmd_Number_C10197 = "Coupler 197";
        public const string Cmd_Number_C10256 = "Coupler 256";
        public const string Cmd_Number_C10257 = "Coupler 257";
        public const string Cmd_Number_C10258 = "Coupler 258";
        public const string Cmd_Number_C10259 = "Coupler 259";
        public const string Cmd_Number_C10260 = "Coupler 260";
        public const string Cmd_Number_C10261 = "Coupler 261";
        public const string Cmd_Number_C10264 = "Coupler 264";
        public const string Cmd_Number_C10265 = "Coupler 265";
        public const string Cmd_Number_C10266 = "Coupler 266";
        public const string Cmd_Number_C10267 = "Coupler 267";
        public const string Cmd_Number_C10268 = "Coupler 268";
        public const string Cmd_Number_C10269 = "Coupler 269";
        public const string Cmd_Number_C10270 = "Coupler 270";
        public const string Cmd_Number_C10273 = "Coupler 273";
        public const string Cmd_Number_C10274 = "Coupler 274";
        public const string Cmd_Number_C10275 = "Coupler 275";
        /// <summary>
        /// For the 11000 range, the label keeps the part above 10000, so C11001 becomes Coupler
        /// 1001. In both coupler ranges, the label number equals the identifier number minus 10000.
        /// </summary>
        public const string Cmd_Number_C11001 = "Coupler 1001";
        public const string Cmd_Number_C11002 = "Coupler 1002";
        public const string Cmd_Number_C11003 = "Coupler 1003";
        public const string Cmd_Number_C11004 = "Coupler 1004";
        public const string Cmd_Number_C11005 = "Coupler 1005";
        public const string Cmd_Number_C11006 = "Coupler 1006";
        public const string Cmd_Number_C11007 = "Coupler 1007";
        public const string Cmd_Number_C11008 = "Coupler 1008";
        public const string Cmd_Number_C11009 = "Coupler 1009";
        public const string Cmd_Number_C11010 = "Coupler 1010";
        public const string Cmd_Number_C11011 = "Coupler 1011";
        public const string Cmd_Number_C11012 = "Coupler 1012";
        public const string Cmd_Number_C11013 = "Coupler 1013";
        public const string Cmd_Number_C11014 = "Coupler 1014";
        public const string Cmd_Number_C11015 = "Coupler 1015";
        public const string Cmd_Number_C11016 = "Coupler 1016";
        public const string Cmd_Number_C11017 = "Coupler 1017";

        #endregion

        #region Common Commands

        /// <summary>
        /// These labels pair with Cmd_Description_ArcPower, Reserved and Unknown. Each is a
        /// shortened form of that description.
        /// </summary>
        public const string Cmd_Number_ArcPower = "Arc Power";
        public const string Cmd_Number_Reserved = "Reserved";
        public const string Cmd_Number_Unknown = "Unknown";

        #endregion
        #endregion

        #region Command Names

        /// <summary>
        /// These are short names for what a store or group command affects, keyed by command
        /// number. Numbers 33 and 42 to 47 name a register or setting, and 128 names the address.
        /// </summary>
        public const string Cmd_ValueName_033 = "DTR";
        public const string Cmd_ValueName_042 = "Max Level";
        public const string Cmd_ValueName_043 = "Min Level";
        public const string Cmd_ValueName_044 = "Failure Level";
        public const string Cmd_ValueName_045 = "Power-On Level";
        public const string Cmd_ValueName_046 = "Fade Time";
        public const string Cmd_ValueName_047 = "Fade Rate";
        /// <summary>
        /// Scene names for commands 64 to 79 follow scene = command − 64, so Cmd_ValueName_070 is
        /// Scene 6.
        /// </summary>
        public const string Cmd_ValueName_064 = "Scene 0";
        public const string Cmd_ValueName_065 = "Scene 1";
        public const string Cmd_ValueName_066 = "Scene 2";
        public const string Cmd_ValueName_067 = "Scene 3";
        public const string Cmd_ValueName_068 = "Scene 4";
        public const string Cmd_ValueName_069 = "Scene 5";
        public const string Cmd_ValueName_070 = "Scene 6";
        public const string Cmd_ValueName_071 = "Scene 7";
        public const string Cmd_ValueName_072 = "Scene 8";
        public const string Cmd_ValueName_073 = "Scene 9";
        public const string Cmd_ValueName_074 = "Scene 10";
        public const string Cmd_ValueName_075 = "Scene 11";
        public const string Cmd_ValueName_076 = "Scene 12";
        public const string Cmd_ValueName_077 = "Scene 13";
        public const string Cmd_ValueName_078 = "Scene 14";
        public const string Cmd_ValueName_079 = "Scene 15";
        /// <summary>
        /// Commands 80 to 95 repeat the same sixteen scene names with offset 80, so
        /// Cmd_ValueName_083 is Scene 3.
        /// </summary>
        public const string Cmd_ValueName_080 = "Scene 0";
        public const string Cmd_ValueName_081 = "Scene 1";
        public const string Cmd_ValueName_082 = "Scene 2";
        public const string Cmd_ValueName_083 = "Scene 3";
        public const string Cmd_ValueName_084 = "Scene 4";
        public const string Cmd_ValueName_085 = "Scene 5";
        public const string Cmd_ValueName_086 = "Scene 6";
        public const string Cmd_ValueName_087 = "Scene 7";
        public const string Cmd_ValueName_088 = "Scene 8";
        public const string Cmd_ValueName_089 = "Scene 9";
        public const string Cmd_ValueName_090 = "Scene 10";
        public const string Cmd_ValueName_091 = "Scene 11";
        public const string Cmd_ValueName_092 = "Scene 12";
        public const string Cmd_ValueName_093 = "Scene 13";
        public const string Cmd_ValueName_094 = "Scene 14";
        public const string Cmd_ValueName_095 = "Scene 15";
        /// <summary>
        /// Group names for commands 96 to 111 follow group = command − 96, so Cmd_ValueName_100 is
        /// Group 4.
        /// </summary>
        public const string Cmd_ValueName_096 = "Group 0";
        public const string Cmd_ValueName_097 = "Group 1";
        public const string Cmd_ValueName_098 = "Group 2";
        public const string Cmd_ValueName_099 = "Group 3";
        public const string Cmd_ValueName_100 = "Group 4";
        public const string Cmd_ValueName_101 = "Group 5";
        public const string Cmd_ValueName_102 = "Group 6";
        public const string Cmd_ValueName_103 = "Group 7";
        public const string Cmd_ValueName_104 = "Group 8";
        public const string Cmd_ValueName_105 = "Group 9";
        public const string Cmd_ValueName_106 = "Group 10";
        public const string Cmd_ValueName_107 = "Group 11";
        public const string Cmd_ValueName_108 = "Group 12";
        public const string Cmd_ValueName_109 = "Group 13";
        public const string Cmd_ValueName_110 = "Group 14";
        public const string Cmd_ValueName_111 = "Group 15";
        /// <summary>
        /// Commands 112 to 127 repeat the group names with offset 112, so Cmd_ValueName_118 is
        /// Group 6.
        /// </summary>
        public const string Cmd_ValueName_112 = "Group 0";
        public const string Cmd_ValueName_113 = "Group 1";
        public const string Cmd_ValueName_114 = "Group 2";
        public const string Cmd_ValueName_115 = "Group 3";
        public const string Cmd_ValueName_116 = "Group 4";
        public const string Cmd_ValueName_117 = "Group 5";
        public const string Cmd_ValueName_118 = "Group 6";
        public const string Cmd_ValueName_119 = "Group 7";
        public const string Cmd_ValueName_120 = "Group 8";
        public const string Cmd_ValueName_121 = "Group 9";
        public const string Cmd_ValueName_122 = "Group 10";
        public const string Cmd_ValueName_123 = "Group 11";
        public const string Cmd_ValueName_124 = "Group 12";
        public const string Cmd_ValueName_125 = "Group 13";
        public const string Cmd_ValueName_126 = "Group 14";
        public const string Cmd_ValueName_127 = "Group 15";
        /// <summary>
        /// Command 128's value name is Address, which matches the short-address meaning of
        /// Cmd_Description_128.
        /// </summary>
        public const string Cmd_ValueName_128 = "Address";

        #endregion

        #region Command Descriptions with Values

        /// <summary>
        /// String.Format fills these value strings. {0:X} prints the same number in upper-case hex
        /// without padding, so 200 shows as 200 (0xC8). This string uses {2}, so it needs three
        /// arguments; with fewer, String.Format throws FormatException.
        /// </summary>
        public const string Cmd_Value_ArcPower = "Level = {0} (0x{0:X}, {1} / {2})";
        /// <summary>
        /// {0} appears twice, once in decimal and once as hex, and String.Format allows that. With
        /// 42 the text is DTR = 42 (0x2A).
        /// </summary>
        public const string Cmd_Value_257 = "DTR = {0} (0x{0:X})";
        /// <summary>
        /// For the address form of 258, 0x0B is passed as the whole byte and prints as Address = 11
        /// (0xB). The decimal shown is the byte, not the six address bits.
        /// </summary>
        public const string Cmd_Value_258_Address = "Address = {0} (0x{0:X})";
        public const string Cmd_Value_264 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_265 = "Mid = {0} (0x{0:X})";
        public const string Cmd_Value_266 = "Low = {0} (0x{0:X})";
        /// <summary>
        /// The 267 and 268 strings print the value in decimal only, without the hex part that the
        /// 258 address string adds.
        /// </summary>
        public const string Cmd_Value_267 = "Address = {0}";
        public const string Cmd_Value_268 = "Address = {0}";
        /// <summary>
        /// The device type is printed in decimal only. For 6 the text is Type = 6.
        /// </summary>
        public const string Cmd_Value_272 = "Type = {0}";
        public const string Cmd_Value_273 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_274 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Value_275 = "Byte = {0} (0x{0:X})";
        /// <summary>
        /// X2 pads to at least two hex digits, so 5 prints as 0x05 here, while the plain {0:X}
        /// strings print 0x5.
        /// </summary>
        public const string Cmd_Value_CouplerSignal = "Value = {0} (0x{0:X2})";
        /// <summary>
        /// Each SCin label carries the byte index in its text: O256 is SCin0 and O263 is SCin7, so
        /// the index is the suffix number minus 256.
        /// </summary>
        public const string Cmd_Value_O256 = "SCin0 = {0} (0x{0:X})";
        public const string Cmd_Value_O257 = "SCin1 = {0} (0x{0:X})";
        public const string Cmd_Value_O258 = "SCin2 = {0} (0x{0:X})";
        public const string Cmd_Value_O259 = "SCin3 = {0} (0x{0:X})";
        public const string Cmd_Value_O260 = "SCin4 = {0} (0x{0:X})";
        public const string Cmd_Value_O261 = "SCin5 = {0} (0x{0:X})";
        public const string Cmd_Value_O262 = "SCin6 = {0} (0x{0:X})";
        public const string Cmd_Value_O263 = "SCin7 = {0} (0x{0:X})";
        public const string Cmd_Value_O264 = "Address = {0} (0x{0:X})";
        public const string Cmd_Value_O265 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Value_O266 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_O267 = "DTR2 = {0} (0x{0:X})";
        /// <summary>
        /// These use the same labels as the O1003 to O1005 reply strings, so a written value and
        /// the value read back print alike.
        /// </summary>
        public const string Cmd_Value_O1256 = "Buffer = {0} (0x{0:X})";
        public const string Cmd_Value_O1257 = "Page = {0} (0x{0:X})";
        public const string Cmd_Value_O1258 = "Addr = {0} (0x{0:X})";
        /// <summary>
        /// The coupler value strings repeat the standard ones for the same base. Cmd_Value_C10257
        /// equals Cmd_Value_257, and Cmd_Value_C10272 equals Cmd_Value_272.
        /// </summary>
        public const string Cmd_Value_C10257 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Value_C10264 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_C10265 = "Mid = {0} (0x{0:X})";
        public const string Cmd_Value_C10266 = "Low = {0} (0x{0:X})";
        public const string Cmd_Value_C10267 = "Address = {0}";
        public const string Cmd_Value_C10268 = "Address = {0}";
        public const string Cmd_Value_C10272 = "Type = {0}";
        public const string Cmd_Value_C10273 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_C10274 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Value_C10275 = "Byte = {0} (0x{0:X})";

        #endregion

        #region Command Reply Descriptions with Values

        /// <summary>
        /// The status reply prints the whole byte. Cmd_Help_144 explains each bit, so 20 prints as
        /// Status = 20 (0x14).
        /// </summary>
        public const string Cmd_Reply_144 = "Status = {0} (0x{0:X})";
        /// <summary>
        /// Yes/No replies print {0} through its ToString, so a bool argument shows True or False
        /// and an int shows its digits.
        /// </summary>
        public const string Cmd_Reply_145 = "Control gear (Communication ready) = {0}";
        public const string Cmd_Reply_146 = "Lamp Failure = {0}";
        public const string Cmd_Reply_147 = "Lamp Power On = {0}";
        public const string Cmd_Reply_148 = "Limit Error = {0}";
        public const string Cmd_Reply_149 = "Reset State = {0}";
        public const string Cmd_Reply_150 = "Missing Short Address = {0}";
        public const string Cmd_Reply_151 = "Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Reply_153 = "Device Type = {0} (0x{0:X})";
        /// <summary>
        /// These level replies take a second argument {1} inside the parentheses after the hex.
        /// With 85 and a text x, the result is Phys. Min Level = 85 (0x55, x).
        /// </summary>
        public const string Cmd_Reply_154 = "Phys. Min Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_155 = "Power Failure = {0}";
        public const string Cmd_Reply_156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Reply_157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Reply_160 = "Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_161 = "Max Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_162 = "Min Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_163 = "Power-On Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_164 = "System Failure Level = {0} (0x{0:X}, {1})";
        /// <summary>
        /// The reply byte holds the fade time in its high four bits and the fade rate in its low
        /// four, as Cmd_Help_165 says. So 0x37 prints as 55 (0x37), meaning fade time 3 and fade
        /// rate 7.
        /// </summary>
        public const string Cmd_Reply_165 = "Fade-Time + Fade-Rate = {0} (0x{0:X})";
        /// <summary>
        /// The scene index goes in {2}, so callers pass the value, the second text and the index in
        /// that order. Scene 4 at level 128 with text x gives Scene[4] = 128 (0x80, x).
        /// </summary>
        public const string Cmd_Reply_176 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_177 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_178 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_179 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_180 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_181 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_182 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_183 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_184 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_185 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_186 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_187 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_188 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_189 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_190 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_191 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        /// <summary>
        /// These group strings use {3}, so they need four arguments even though {1} never appears.
        /// {2} and {3} are the first and last group, and a reply of 0x05 to command 192 sets bits 0
        /// and 2, meaning groups 0 and 2.
        /// </summary>
        public const string Cmd_Reply_192 = "Group {2}-{3} = 0x{0:X}";
        public const string Cmd_Reply_193 = "Group {2}-{3} = 0x{0:X}";
        /// <summary>
        /// These are the three random-address bytes. Combined as high, mid and low, replies 0x12,
        /// 0x34 and 0x56 give random address 0x123456.
        /// </summary>
        public const string Cmd_Reply_194 = "Random High = {0} (0x{0:X})";
        public const string Cmd_Reply_195 = "Random Mid = {0} (0x{0:X})";
        public const string Cmd_Reply_196 = "Random Low = {0} (0x{0:X})";
        public const string Cmd_Reply_197 = "Value = {0} (0x{0:X})";
        /// <summary>
        /// The compare answer states whether the random address is less than or equal to the search
        /// address, as Cmd_Help_260 describes.
        /// </summary>
        public const string Cmd_Reply_260 = "Compare (less/equal): {0}";
        public const string Cmd_Reply_269 = "Address = {0}";
        public const string Cmd_Reply_275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// Each device type has its own extended-version reply string, but every one holds the same
        /// text.
        /// </summary>
        public const string Cmd_Reply_255_0 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Battery charge is the only emergency reply that takes a second argument {1}.
        /// </summary>
        public const string Cmd_Reply_241_1 = "Battery Charge = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_242_1 = "Test Timing (DTR) = {0}";
        public const string Cmd_Reply_243_1 = "Duration Test Result = {0}";
        public const string Cmd_Reply_244_1 = "Lamp Emergency Time = {0}";
        public const string Cmd_Reply_245_1 = "Lamp Total Operation Time = {0}";
        public const string Cmd_Reply_246_1 = "Emergency Level = {0} (0x{0:X})";
        public const string Cmd_Reply_247_1 = "Emergency Min Level = {0} (0x{0:X})";
        public const string Cmd_Reply_248_1 = "Emergency Max Level = {0} (0x{0:X})";
        public const string Cmd_Reply_249_1 = "Rated Duration = {0} (0x{0:X})";
        public const string Cmd_Reply_250_1 = "Emergency Mode = {0} (0x{0:X})";
        public const string Cmd_Reply_251_1 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_252_1 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_253_1 = "Emergency Status = {0} (0x{0:X})";
        public const string Cmd_Reply_255_1 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Device type 2 reply strings exist for 241 to 243, 250 to 253 and 255. Each of these
        /// numbers also has a _2 description above.
        /// </summary>
        public const string Cmd_Reply_241_2 = "Thermal Load = {0} (0x{0:X})";
        public const string Cmd_Reply_242_2 = "Thermal Overload Time (H) = {0} (0x{0:X})";
        public const string Cmd_Reply_243_2 = "Thermal Overload Time (L) = {0} (0x{0:X})";
        public const string Cmd_Reply_250_2 = "HID Features = {0} (0x{0:X})";
        public const string Cmd_Reply_251_2 = "Actual HID Failure = {0} (0x{0:X})";
        public const string Cmd_Reply_252_2 = "Stored HID Failure = {0} (0x{0:X})";
        public const string Cmd_Reply_253_2 = "HID Status = {0} (0x{0:X})";
        public const string Cmd_Reply_255_2 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Flag replies 242 to 251 print {0} only, while the feature and failure bytes at 240 and
        /// 241 add a hex form.
        /// </summary>
        public const string Cmd_Reply_240_3 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_3 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_3 = "Short Circuit = {0}";
        public const string Cmd_Reply_243_3 = "Open Circuit = {0}";
        public const string Cmd_Reply_244_3 = "Load Decrease = {0}";
        public const string Cmd_Reply_245_3 = "Load Increase = {0}";
        public const string Cmd_Reply_246_3 = "Current Protector Active = {0}";
        public const string Cmd_Reply_247_3 = "Thermal Shutdown = {0}";
        public const string Cmd_Reply_248_3 = "Thermal Overload = {0}";
        public const string Cmd_Reply_249_3 = "Reference Running = {0}";
        public const string Cmd_Reply_250_3 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_251_3 = "Current Protector Enabled = {0}";
        public const string Cmd_Reply_255_3 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Replies 240 and 241 state byte 1 in their label. Replies 249 and 250 print flags without
        /// hex.
        /// </summary>
        public const string Cmd_Reply_238_4 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Reply_239_4 = "Dimmer Status = {0} (0x{0:X})";
        public const string Cmd_Reply_240_4 = "Features (byte 1) = {0} (0x{0:X})";
        public const string Cmd_Reply_241_4 = "Failure Status (byte 1) = {0} (0x{0:X})";
        public const string Cmd_Reply_242_4 = "Dimmer Temperature = {0} (0x{0:X})";
        public const string Cmd_Reply_243_4 = "RMS Supply Voltage = {0} (0x{0:X})";
        public const string Cmd_Reply_244_4 = "Supply Frequency = {0} (0x{0:X})";
        public const string Cmd_Reply_245_4 = "RMS Load Voltage = {0} (0x{0:X})";
        public const string Cmd_Reply_246_4 = "RMS Load Current = {0} (0x{0:X})";
        public const string Cmd_Reply_247_4 = "Real Load Power = {0} (0x{0:X})";
        public const string Cmd_Reply_248_4 = "Load Rating = {0} (0x{0:X})";
        public const string Cmd_Reply_249_4 = "Reference Running = {0}";
        public const string Cmd_Reply_250_4 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_255_4 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Device type 5 has replies for 238 to 242 and 255, the query numbers among its
        /// descriptions.
        /// </summary>
        public const string Cmd_Reply_238_5 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Reply_239_5 = "Output Level = {0} (0x{0:X})";
        public const string Cmd_Reply_240_5 = "Converter Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_5 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_5 = "Converter Status = {0} (0x{0:X})";
        public const string Cmd_Reply_255_5 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Device type 6 has replies for every number from 237 to 255 except 255's neighbours that
        /// are commands; flag queries 242 to 251 print without hex.
        /// </summary>
        public const string Cmd_Reply_237_6 = "Gear Type = {0} (0x{0:X})";
        public const string Cmd_Reply_238_6 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Reply_239_6 = "Possible Operating Modes = {0} (0x{0:X})";
        public const string Cmd_Reply_240_6 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_6 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_6 = "Short Circuit = {0}";
        public const string Cmd_Reply_243_6 = "Open Circuit = {0}";
        public const string Cmd_Reply_244_6 = "Load Decrease = {0}";
        public const string Cmd_Reply_245_6 = "Load Increase = {0}";
        public const string Cmd_Reply_246_6 = "Current Protector Active = {0}";
        public const string Cmd_Reply_247_6 = "Thermal Shutdown = {0}";
        public const string Cmd_Reply_248_6 = "Thermal Overload = {0}";
        public const string Cmd_Reply_249_6 = "Reference Running = {0}";
        public const string Cmd_Reply_250_6 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_251_6 = "Current Protector Enabled = {0}";
        public const string Cmd_Reply_252_6 = "Operating Mode = {0} (0x{0:X})";
        public const string Cmd_Reply_253_6 = "Fast Fade Time = {0} (0x{0:X})";
        public const string Cmd_Reply_254_6 = "Min Fast Fade Time = {0} (0x{0:X})";
        public const string Cmd_Reply_255_6 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Device type 7 has replies for 240 to 247, 249, 250 and 255, the same numbers as its
        /// query descriptions.
        /// </summary>
        public const string Cmd_Reply_240_7 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_7 = "Switch Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_7 = "Up Switch-On Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_243_7 = "Up Switch-Off Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_244_7 = "Down Switch-On Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_245_7 = "Down Switch-Off Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_246_7 = "Error Hold-Off Time  = {0} (0x{0:X})";
        public const string Cmd_Reply_247_7 = "Gear Type = {0} (0x{0:X})";
        public const string Cmd_Reply_249_7 = "Reference Running = {0}";
        public const string Cmd_Reply_250_7 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_255_7 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Device type 8 has replies for 247 to 252 and 255, its query numbers from the
        /// descriptions.
        /// </summary>
        public const string Cmd_Reply_247_8 = "Features/Status = {0} (0x{0:X})";
        public const string Cmd_Reply_248_8 = "Colour Status = {0} (0x{0:X})";
        public const string Cmd_Reply_249_8 = "Colour Type Features = {0} (0x{0:X})";
        public const string Cmd_Reply_250_8 = "Colour Value [DTR] = {0} (0x{0:X})";
        public const string Cmd_Reply_251_8 = "RGBWAF Control = {0} (0x{0:X})";
        public const string Cmd_Reply_252_8 = "Assigned Colour = {0} (0x{0:X})";
        public const string Cmd_Reply_255_8 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// Device type 9 reply labels name sequencer, point and channel items. Entry 245 takes a
        /// second argument {1}, and entries 242, 244, 246, 247 and 248 print decimal only.
        /// </summary>
        public const string Cmd_Reply_240_9 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_9 = "Sequencer Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_9 = "Highest Possible Point Number = {0}";
        public const string Cmd_Reply_243_9 = "Supported Channels = {0} (0x{0:X})";
        public const string Cmd_Reply_244_9 = "Actual Point Number = {0}";
        public const string Cmd_Reply_245_9 = "Level Point N = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_246_9 = "Hold Time Point N = {0}";
        public const string Cmd_Reply_247_9 = "Sequencer Fade Time Point N = {0}";
        public const string Cmd_Reply_248_9 = "Min. Sequencer Fade Time = {0}";
        public const string Cmd_Reply_249_9 = "Faulty Channel = {0} (0x{0:X})";
        public const string Cmd_Reply_250_9 = "Control N = {0} (0x{0:X})";
        public const string Cmd_Reply_251_9 = "Channel Selection = {0} (0x{0:X})";
        public const string Cmd_Reply_255_9 = "Extended Version Number = {0} (0x{0:X})";

        /// <summary>
        /// O4 and O5 are flag replies that print {0} after a dash.
        /// </summary>
        public const string Cmd_Reply_O4 = "In Factory Mode - {0}";
        public const string Cmd_Reply_O5 = "(Cin = Search)? - {0}";
        /// <summary>
        /// Each CIN reply label carries the byte index, with O8 as CIN0 through O15 as CIN7,
        /// matching the descriptions' index = number − 8.
        /// </summary>
        public const string Cmd_Reply_O8 = "CIN0 = {0} (0x{0:X})";
        public const string Cmd_Reply_O9 = "CIN1 = {0} (0x{0:X})";
        public const string Cmd_Reply_O10 = "CIN2 = {0} (0x{0:X})";
        public const string Cmd_Reply_O11 = "CIN3 = {0} (0x{0:X})";
        public const string Cmd_Reply_O12 = "CIN4 = {0} (0x{0:X})";
        public const string Cmd_Reply_O13 = "CIN5 = {0} (0x{0:X})";
        public const string Cmd_Reply_O14 = "CIN6 = {0} (0x{0:X})";
        public const string Cmd_Reply_O15 = "CIN7 = {0} (0x{0:X})";
        public const string Cmd_Reply_O152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Reply_O156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Reply_O157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Reply_O1001 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Reply_O1002 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Reply_O1003 = "Buffer = {0} (0x{0:X})";
        public const string Cmd_Reply_O1004 = "Page = {0} (0x{0:X})";
        public const string Cmd_Reply_O1005 = "Addr = {0} (0x{0:X})";
        public const string Cmd_Reply_O1008 = "Value = {0} (0x{0:X})";
        /// <summary>
        /// This reply labels its value as the high byte of a test value.
        /// </summary>
        public const string Cmd_Reply_O1016 = "Value (high byte) = {0} (0x{0:X})";

        /// <summary>
        /// The coupler reply strings follow the standard forms for the same base where their
        /// meaning matches, for example C10194 to C10196 for the random-address bytes.
        /// </summary>
        public const string Cmd_Reply_C10144 = "Status = {0} (0x{0:X})";
        public const string Cmd_Reply_C10145 = "Coupler (Communication ready) = {0}";
        public const string Cmd_Reply_C10146 = "Device Error = {0}";
        public const string Cmd_Reply_C10147 = "Signal Enabled = {0}";
        public const string Cmd_Reply_C10148 = "Quiescent Mode Enabled = {0}";
        public const string Cmd_Reply_C10149 = "In the Loop = {0}";
        public const string Cmd_Reply_C10150 = "Missing Short Address = {0}";
        public const string Cmd_Reply_C10151 = "Version = {0} (0x{0:X})";
        public const string Cmd_Reply_C10152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Reply_C10153 = "Plug and Play Type = {0} (0x{0:X})";
        public const string Cmd_Reply_C10154 = "Channel Size = {0} (0x{0:X})";
        public const string Cmd_Reply_C10155 = "Resoultion = {0} (0x{0:X})";
        public const string Cmd_Reply_C10156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Reply_C10157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Reply_C10158 = "Feature High = {0} (0x{0:X})";
        public const string Cmd_Reply_C10159 = "Feature Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10160 = "Event High = {0} (0x{0:X})";
        public const string Cmd_Reply_C10161 = "Event Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10162 = "Event Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10194 = "Random High = {0} (0x{0:X})";
        public const string Cmd_Reply_C10195 = "Random Mid = {0} (0x{0:X})";
        public const string Cmd_Reply_C10196 = "Random Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10197 = "Memory Location = {0} (0x{0:X})";
        /// <summary>
        /// This is the coupler form of the compare answer. It prints {0} after a dash, like the O4
        /// and O5 replies.
        /// </summary>
        public const string Cmd_Reply_C10260 = "less equal - {0}";
        public const string Cmd_Reply_C10269 = "Address = {0}";
        public const string Cmd_Reply_C10275 = "Byte = {0} (0x{0:X})";
        /// <summary>
        /// The input value comes in two separate replies, high and low. Each formats one byte.
        /// </summary>
        public const string Cmd_Reply_C11001 = "Input Value High = {0} (0x{0:X})";
        public const string Cmd_Reply_C11002 = "Input Value Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C11004 = "Display Value = {0} (0x{0:X})";
        public const string Cmd_Reply_C11006 = "Configuration Id = {0} (0x{0:X})";
        public const string Cmd_Reply_C11007 = "Plug and Play Type = {0} (0x{0:X})";
        public const string Cmd_Reply_C11008 = "Resoultion = {0} (0x{0:X})";
        public const string Cmd_Reply_C11009 = "Feature = {0} (0x{0:X})";
        public const string Cmd_Reply_C11010 = "Channel State = {0} (0x{0:X})";
        public const string Cmd_Reply_C11011 = "Axctive Mode Enabled = {0}";
        public const string Cmd_Reply_C11012 = "Signal Enabled = {0}";
        public const string Cmd_Reply_C11013 = "In the Loop = {0}";
        #endregion

        #region Command Help

        #region Command Bit Masks

        /// <summary>
        /// Each pattern shows a frame as groups of four bits, first byte then second. A short
        /// address has the form 0AAA AAA1 (see Cmd_Help_128): address 3 gives 0000 0111 (0x07), so
        /// command 5 to address 3 is 0x07 0x05, and the second byte 0000 0101 is 5.
        /// </summary>
        public const string Cmd_HelpBitMask_000 = "YAAA AAA1 0000 0000";
        public const string Cmd_HelpBitMask_001 = "YAAA AAA1 0000 0001";
        public const string Cmd_HelpBitMask_002 = "YAAA AAA1 0000 0010";
        public const string Cmd_HelpBitMask_003 = "YAAA AAA1 0000 0011";
        public const string Cmd_HelpBitMask_004 = "YAAA AAA1 0000 0100";
        public const string Cmd_HelpBitMask_005 = "YAAA AAA1 0000 0101";
        public const string Cmd_HelpBitMask_006 = "YAAA AAA1 0000 0110";
        public const string Cmd_HelpBitMask_007 = "YAAA AAA1 0000 0111";
        public const string Cmd_HelpBitMask_008 = "YAAA AAA1 0000 1000";
        public const string Cmd_HelpBitMask_009 = "YAAA AAA1 0000 1001";
        /// <summary>
        /// A ranged pattern ends in XXXX, where the four bits are the position in the range. So
        /// 0001 XXXX means 16 + XXXX, and 0001 0011 is command 19.
        /// </summary>
        public const string Cmd_HelpBitMask_016_031 = "YAAA AAA1 0001 XXXX";
        public const string Cmd_HelpBitMask_032 = "YAAA AAA1 0010 0000";
        public const string Cmd_HelpBitMask_033 = "YAAA AAA1 0010 0001";
        public const string Cmd_HelpBitMask_042 = "YAAA AAA1 0010 1010";
        public const string Cmd_HelpBitMask_043 = "YAAA AAA1 0010 1011";
        public const string Cmd_HelpBitMask_044 = "YAAA AAA1 0010 1100";
        public const string Cmd_HelpBitMask_045 = "YAAA AAA1 0010 1101";
        public const string Cmd_HelpBitMask_046 = "YAAA AAA1 0010 1110";
        public const string Cmd_HelpBitMask_047 = "YAAA AAA1 0010 1111";
        /// <summary>
        /// The same scheme applies to the other scene and group ranges. 0110 XXXX means 96 + XXXX,
        /// so 0110 0100 is command 100, group 4.
        /// </summary>
        public const string Cmd_HelpBitMask_064_079 = "YAAA AAA1 0100 XXXX";
        public const string Cmd_HelpBitMask_080_095 = "YAAA AAA1 0101 XXXX";
        public const string Cmd_HelpBitMask_096_111 = "YAAA AAA1 0110 XXXX";
        public const string Cmd_HelpBitMask_112_127 = "YAAA AAA1 0111 XXXX";
        public const string Cmd_HelpBitMask_128 = "YAAA AAA1 1000 0000";
        public const string Cmd_HelpBitMask_129 = "YAAA AAA1 1000 0001";
        public const string Cmd_HelpBitMask_144 = "YAAA AAA1 1001 0000";
        public const string Cmd_HelpBitMask_145 = "YAAA AAA1 1001 0001";
        public const string Cmd_HelpBitMask_146 = "YAAA AAA1 1001 0010";
        public const string Cmd_HelpBitMask_147 = "YAAA AAA1 1001 0011";
        public const string Cmd_HelpBitMask_148 = "YAAA AAA1 1001 0100";
        public const string Cmd_HelpBitMask_149 = "YAAA AAA1 1001 0101";
        public const string Cmd_HelpBitMask_150 = "YAAA AAA1 1001 0110";
        public const string Cmd_HelpBitMask_151 = "YAAA AAA1 1001 0111";
        public const string Cmd_HelpBitMask_152 = "YAAA AAA1 1001 1000";
        public const string Cmd_HelpBitMask_153 = "YAAA AAA1 1001 1001";
        public const string Cmd_HelpBitMask_154 = "YAAA AAA1 1001 1010";
        public const string Cmd_HelpBitMask_155 = "YAAA AAA1 1001 1011";
        public const string Cmd_HelpBitMask_156 = "YAAA AAA1 1001 1100";
        public const string Cmd_HelpBitMask_157 = "YAAA AAA1 1001 1101";
        public const string Cmd_HelpBitMask_160 = "YAAA AAA1 1010 0000";
        public const string Cmd_HelpBitMask_161 = "YAAA AAA1 1010 0001";
        public const string Cmd_HelpBitMask_162 = "YAAA AAA1 1010 0010";
        public const string Cmd_HelpBitMask_163 = "YAAA AAA1 1010 0011";
        public const string Cmd_HelpBitMask_164 = "YAAA AAA1 1010 0100";
        public const string Cmd_HelpBitMask_165 = "YAAA AAA1 1010 0101";
        public const string Cmd_HelpBitMask_176_191 = "YAAA AAA1 1011 XXXX";
        public const string Cmd_HelpBitMask_192 = "YAAA AAA1 1100 0000";
        public const string Cmd_HelpBitMask_193 = "YAAA AAA1 1100 0001";
        public const string Cmd_HelpBitMask_194 = "YAAA AAA1 1100 0010";
        public const string Cmd_HelpBitMask_195 = "YAAA AAA1 1100 0011";
        public const string Cmd_HelpBitMask_196 = "YAAA AAA1 1100 0100";
        public const string Cmd_HelpBitMask_197 = "YAAA AAA1 1100 0101";
        /// <summary>
        /// 1111 1111 is command 255, the highest number that fits in one command byte. Everything
        /// below this line uses the special-command layout.
        /// </summary>
        public const string Cmd_HelpBitMask_255 = "YAAA AAA1 1111 1111";
        /// <summary>
        /// Special commands start with a fixed first byte and carry data, not an address, in the
        /// second. The first byte rises by 2 per command: 0xA1 for 256, 0xA3 for 257, up to 0xC7
        /// for 275, which is 0xA1 + 2 × (number − 256).
        /// </summary>
        public const string Cmd_HelpBitMask_256 = "1010 0001 0000 0000";
        public const string Cmd_HelpBitMask_257 = "1010 0011 XXXX XXXX";
        /// <summary>
        /// The second byte of 257 and 258 can be any 8-bit value. For 258, Cmd_Help_258 lists which
        /// values select all gear, one address or unaddressed gear.
        /// </summary>
        public const string Cmd_HelpBitMask_258 = "1010 0101 XXXX XXXX";
        public const string Cmd_HelpBitMask_259 = "1010 0111 0000 0000";
        public const string Cmd_HelpBitMask_260 = "1010 1001 0000 0000";
        public const string Cmd_HelpBitMask_261 = "1010 1011 0000 0000";
        /// <summary>
        /// The H, M and L bits mark the three search-address bytes, which combine into HHHH HHHH
        /// MMMM MMMM LLLL LLLL. So H 0x12, M 0x34 and L 0x56 set search address 0x123456.
        /// </summary>
        public const string Cmd_HelpBitMask_264 = "1011 0001 HHHH HHHH";
        public const string Cmd_HelpBitMask_265 = "1011 0011 MMMM MMMM";
        public const string Cmd_HelpBitMask_266 = "1011 0101 LLLL LLLL";
        /// <summary>
        /// Here the data byte carries the short address as 0AAA AAA1, which is 2 × address + 1.
        /// Address 10 gives 0001 0101 (0x15).
        /// </summary>
        public const string Cmd_HelpBitMask_267 = "1011 0111 0AAA AAA1";
        public const string Cmd_HelpBitMask_268 = "1011 1001 0AAA AAA1";
        public const string Cmd_HelpBitMask_269 = "1011 1011 0000 0000";
        public const string Cmd_HelpBitMask_270 = "1011 1101 0000 0000";
        /// <summary>
        /// The first byte 1011 1111 fits the +2 sequence at 0xBF for 271.
        /// </summary>
        public const string Cmd_HelpBitMask_271 = "1011 1111 XXXX XXXX";
        /// <summary>
        /// Commands 272 to 275 continue the sequence at 0xC1, 0xC3, 0xC5 and 0xC7. The second byte
        /// is free data.
        /// </summary>
        public const string Cmd_HelpBitMask_272 = "1100 0001 XXXX XXXX";
        public const string Cmd_HelpBitMask_273 = "1100 0011 XXXX XXXX";
        public const string Cmd_HelpBitMask_274 = "1100 0101 XXXX XXXX";
        public const string Cmd_HelpBitMask_275 = "1100 0111 XXXX XXXX";

        /// <summary>
        /// Coupler special patterns have three bytes. The first byte is the same as for the
        /// standard command with the same base (1010 0011 for both 257 and 10257), followed by an
        /// extra byte and then the data byte.
        /// </summary>
        public const string Cmd_HelpBitMask_10257 = "1010 0011 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10258 = "1010 0101 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10259 = "1010 0111 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10260 = "1010 1001 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10261 = "1010 1011 XXXX XXXX 0000 0000";
        /// <summary>
        /// For coupler search-address commands, the H, M and L data sits in the third byte instead
        /// of the second, after the extra XXXX XXXX byte.
        /// </summary>
        public const string Cmd_HelpBitMask_10264 = "1011 0001 XXXX XXXX HHHH HHHH";
        public const string Cmd_HelpBitMask_10265 = "1011 0011 XXXX XXXX MMMM MMMM";
        public const string Cmd_HelpBitMask_10266 = "1011 0101 XXXX XXXX LLLL LLLL";
        /// <summary>
        /// For coupler program and verify, the short address 0AAA AAA1 moves to the third byte, so
        /// address 10 is again 0x15 but in third position.
        /// </summary>
        public const string Cmd_HelpBitMask_10267 = "1011 0111 XXXX XXXX 0AAA AAA1";
        public const string Cmd_HelpBitMask_10268 = "1011 1001 XXXX XXXX 0AAA AAA1";
        public const string Cmd_HelpBitMask_10269 = "1011 1011 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10270 = "1011 1101 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10271 = "1011 1111 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10272 = "1100 0001 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10273 = "1100 0011 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10274 = "1100 0101 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10275 = "1100 0111 XXXX XXXX XXXX XXXX";

        #endregion

        #region Command Help Texts

        /// <summary>
        /// These help texts are public static, non-readonly fields, so callers read them at run
        /// time, and any code can assign new text that later readers will see. Ranged help texts
        /// write the range position as the literal XXXX instead of {0}, so String.Format leaves
        /// that part unchanged.
        /// </summary>
        public static string Cmd_Help_000 = "Extinguish the lamp immediately without fading.";
        /// <summary>
        /// The texts use \n for line breaks and \n\n between paragraphs, with \" for straight
        /// quotes. Some also contain curly quote characters directly, and these stay as typed.
        /// </summary>
        public static string Cmd_Help_001 = "Dim up 200 ms using the selected FADE RATE. During fading bit 4 on the status register shall indicate a “fade is running”.\n\nNo change if the arc power level is already at the \"MAX LEVEL\".\n\nIf this command is received again while it is being executed, the command shall be re-triggered.\n\nThis command shall not cause lamps to be switched on.";
        public static string Cmd_Help_002 = "Dim down 200 ms using the selected FADE RATE. During fading bit 4 on the status register shall indicate a “fade is running”.\n\nNo change if the arc power level is already at the \"MIN LEVEL\".\n\nIf this command is received again while it is being executed, the command shall be re-triggered.\n\nThis command shall not cause lamps to be switched off.";
        public static string Cmd_Help_003 = "Set the actual arc power level one step higher immediately without fading.\n\nNo change if the arc power level is already at the \"MAX LEVEL\".\n\nThis command shall not cause lamps to be switched on.";
        public static string Cmd_Help_004 = "Set the actual arc power level one step lower immediately without fading.\n\nNo change if the arc power level is already at the \"MIN LEVEL\".\n\nThis command shall not cause lamps to be switched off.";
        /// <summary>
        /// Under this text, commands 5 and 6 start or restart identification during initialisation,
        /// and any other arc power command stops it.
        /// </summary>
        public static string Cmd_Help_005 = "Set the actual arc power level to the \"MAX LEVEL\" without fading. If the lamp is off it shall be switched on with this command.\n\nDuring initialisation process the control gear shall start or restart an identification procedure defined by the manufacturer after receiving this command. Any other arc power control command shall stop the identification.\n\nNote: \tIdentification can be done optically simply by setting the light output to maximum level.";
        public static string Cmd_Help_006 = "Set the actual arc power level to the \"MIN LEVEL\" without fading. If the lamp is off it shall be switched on with this command.\n\nDuring initialisation process the control gear shall start or restart an identification procedure defined by the manufacturer after receiving this command. Any other arc power control command shall stop the identification.\n\nNote: \tIdentification can be done optically simply by setting the light output to minimum level.\n\nThese identification procedures must be implemented in such a way as to facilitate the unambiguous identification of individual control gear solely by means of commands 5 and 6 during the addressing process.";
        public static string Cmd_Help_007 = "Set the actual arc power level one step lower immediately without fading.\n\nIf the actual arc power level is already at the \"MIN LEVEL\", the lamp shall be switched off by this command.";
        public static string Cmd_Help_008 = "Set the actual arc power level one step higher immediately without fading.\n\nIf the lamp is switched off, the lamp shall be switched on with this command and shall be set to the \"MIN LEVEL\"";
        /// <summary>
        /// By this text's 200 ms rule, DAPC commands at 0, 150 and 300 ms keep one sequence alive,
        /// while a 250 ms gap ends it and the normal fade time returns.
        /// </summary>
        public static string Cmd_Help_009 = "This command marks the start of a direct arc power control (DAPC) sequence that allows the control device to control the dimming speed dynamically.\n\nA DAPC sequence consists of a \"ENABLE DAPC SEQUENCE\" command, followed by several \"DIRECT ARC POWER CONTROL\" commands separated by no more than 200 ms.\n\nThe DAPC sequence ends if 200 ms elapse without the gear receiving a \"DIRECT ARC POWER CONTROL\" command. The DAPC sequence is aborted on receipt of an indirect arc power control command other than command 9.\n\nDuring a DAPC sequence the ordinary FADE TIME is replaced by a fade time greater than or equal to 200 ms. The speed of changing the arc power level may be limited to a maximum depending on the capability of the control gear; this maximum must be at least 358 steps/s (FADE RATE 1). The ordinary FADE TIME is automatically restored if the DAPC sequence ends.\n\nIf the actual arc power level is zero, the new level is adopted without fading.";
        /// <summary>
        /// A stored scene value of 255 (MASK) leaves the level unchanged when the scene is
        /// recalled.
        /// </summary>
        public static string Cmd_Help_016_031 = "Set the actual arc power level to the value stored for scene XXXX using the actual fade time. During fading bit 4 on the status register shall indicate a “fade is running”.\n\nIf the control gear does not belong to scene XXXX ('255' / 'MASK' is stored), the arc power level shall remain unchanged.";
        /// <summary>
        /// Reset acts only on its second reception. For the following 300 ms, commands may not be
        /// received properly.
        /// </summary>
        public static string Cmd_Help_032 = "After the second reception of the command, the variables in the memory (see clause 10) shall be changed to their reset values. It is not guaranteed that commands are received properly within the next 300 ms.";
        public static string Cmd_Help_033 = "Store actual arc power level in the DTR.\n\nIn case of a lamp failure the “virtual” Arc Power Level shall be stored.";
        /// <summary>
        /// By this text, a DTR of 100 with a minimum level of 150 stores 150 as the maximum level,
        /// and a DTR of 255 (MASK) stores 254.
        /// </summary>
        public static string Cmd_Help_042 = "Save the value in \"Data Transfer Register\" as new \"MAX LEVEL\".\n\nIf this value is below the \"MIN LEVEL\" of the control gear then the “MIN LEVEL” shall be stored as new “MAX LEVEL”.\n\nIf the “ACTUAL LEVEL” is above the new \"MAX LEVEL\" it should be set to the new “MAX LEVEL” immediately without fading.\n\nIf the content of DTR is MASK then 254 shall be stored as MAX LEVEL.";
        /// <summary>
        /// By this text, with a physical minimum of 85, a DTR of 40 stores 85 as the minimum level.
        /// An actual level of 0 (off) is left alone.
        /// </summary>
        public static string Cmd_Help_043 = "Save the value in \"Data Transfer Register\" as new \"MIN LEVEL\". If this value is less than the \"PHYSICAL MIN LEVEL\" of the control gear, then store the \"PHYSICAL MIN LEVEL\" as new \"MIN LEVEL\".\n\nIf this value is MASK or is above the \"MAX LEVEL\" of the control gear, then store the “MAX LEVEL” as new “MIN LEVEL”.\n\nIf the \"ACTUAL LEVEL\" is below the new \"MIN LEVEL\" it should be set to the new “MIN LEVEL” immediately without fading, but if the \"ACTUAL LEVEL\" is \"0\" (OFF) it should not be affected by \"STORE THE DTR AS MIN LEVEL\".";
        public static string Cmd_Help_044 = "Save the value in \"Data Transfer Register\" as new \"SYSTEM FAILURE LEVEL\".";
        public static string Cmd_Help_045 = "Save the value in \"Data Transfer Register\" as new \"POWER ON LEVEL\".";
        public static string Cmd_Help_064_079 = "Save the value in Data Transfer Register as a new level of the scene XXXX.";
        /// <summary>
        /// Removing a scene stores 1111 1111 (255) in that scene register, which is the same MASK
        /// value that Cmd_Help_016_031 treats as no change.
        /// </summary>
        public static string Cmd_Help_080_095 = "Remove the control gear from scene XXXX.\n\nRemoving the control gear from scene XXXX means storing 1111 1111 (\"MASK\" or \"DON'T CHANGE\") in scene register XXXX.";
        public static string Cmd_Help_096_111 = "Add the control gear to group XXXX.";
        /// <summary>
        /// Removing a group clears the group's bit in the group register. Cmd_Help_192 and
        /// Cmd_Help_193 then read that bit as 0.
        /// </summary>
        public static string Cmd_Help_112_127 = "Remove the control gear from group XXXX.\n\nRemoving the control gear from group XXXX means storing \"0\" in the corresponding bit of the group register.";
        /// <summary>
        /// The DTR must hold 0AAA AAA1 or 1111 1111 for command 128. A DTR of 0x15 stores address
        /// 10, 0xFF removes the address, and other values are ignored.
        /// </summary>
        public static string Cmd_Help_128 = "Save the value in the DTR as new short address.\n\nThe structure of the content of the DTR shall be: XXXX XXXX = 0AAA AAA1 or 1111 1111 (\"MASK\"). MASK shall remove the short address.\n\nIf the values are invalid the command will be ignored.";
        /// <summary>
        /// Write enable lasts only while commands 129 and 275 address the same gear. Any other
        /// command to it cancels the write enable.
        /// </summary>
        public static string Cmd_Help_129 = "The command shall enable subsequent writes to memory. The write enabled state shall be cancelled by reception of any other command than \"WRITE MEMORY LOCATION\" or \"ENABLE WRITE MEMORY\" addressing the same control gear.";
        /// <summary>
        /// As an example of these bits, a status of 0x14 (20) sets bit 2 and bit 4, meaning the
        /// lamp arc power is on and a fade is running, with every other bit OK or No.
        /// </summary>
        public static string Cmd_Help_144 = "Answer is the following \"STATUS INFORMATION\" byte:.\n\nbit 0\tStatus of control gear; \"0\" = OK.\nbit 1\tLamp failure;  \"0\" = OK.\nbit 2\tLamp arc power on; \"0\" = OFF.\nbit 3\tQuery: Limit Error; \"0\" = Last requested arc power level is between MIN and MAX LEVEL or OFF.\nbit 4\tFade running; \"0\" = fade is ready; \"1\" = fade is running.\nbit 5\tQuery: \"RESET STATE\" \"0\" = \"No\".\nbit 6\tQuery: Missing short address \"0\" = \"No\".\nbit 7\tQuery: \"POWER FAILURE\" \"0\" = \"No\"; \"RESET\" or an arc power control command has been received since last power-on.\n\nThe \"STATUS INFORMATION\" shall be available in the RAM of the control gear and shall be updated regularly by the control gear according to the actual situation.";
        public static string Cmd_Help_145 = "Ask if there is a control gear with the given address that is able to communicate. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_146 = "Ask if there is a lamp problem at the given address. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_147 = "Ask if there is a lamp operating at the given address. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_148 = "Ask if the last requested arc power level at the given address could not be met, because it is above the MAX LEVEL or below the MIN LEVEL. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_149 = "Ask if the control gear is in \"RESET STATE\". Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_150 = "Ask if the control gear has no short address. Answer shall be \"Yes\" or \"No\".\n\nThe answer shall be \"Yes\" if the control gear has no short address.";
        public static string Cmd_Help_151 = "Answer shall be 1.";
        public static string Cmd_Help_152 = "Answer shall be the content of the DTR as an 8 bit number.";
        /// <summary>
        /// 255 (MASK) means the gear supports more than one device type, so the answer alone does
        /// not name a single type.
        /// </summary>
        public static string Cmd_Help_153 = "Answer shall be the device type as an 8 bit number. If the control gear supports more than one device type the answer shall be 255 (\"MASK\").\n\nThe coding of the device types is defined in Annex B of this standard.";
        public static string Cmd_Help_154 = "Answer shall be the \"PHYSICAL MINIMUM LEVEL\" as an 8 bit number.";
        /// <summary>
        /// Power failure answers YES until a reset or one of the listed arc power commands is
        /// received after power-on.
        /// </summary>
        public static string Cmd_Help_155 = "Answer shall be \"YES\" if the control gear has not received a \"RESET\" or one of the following arc power control commands since the last power-on: \"DIRECT ARC POWER CONTROL\", \"OFF\", \"RECALL MAX LEVEL\", \"RECALL MIN LEVEL\", \"STEP DOWN AND OFF\", \"ON AND STEP UP\", \"GO TO SCENE\".";
        public static string Cmd_Help_156 = "Answer shall be the content of the DTR1 as an 8 bit number.";
        public static string Cmd_Help_157 = "Answer shall be the content of the DTR2 as an 8 bit number.";
        /// <summary>
        /// During preheating or a lamp error, the actual level is answered as MASK (255), not as a
        /// real level.
        /// </summary>
        public static string Cmd_Help_160 = "Answer shall be the actual arc power level. During preheating and whenever there is a lamp error  the answer shall be \"MASK\".";
        public static string Cmd_Help_161 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_162 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_163 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_164 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_165 = "Answer shall be XXXX YYYY, where XXXX is the fade time and YYYY is the fade rate.";
        public static string Cmd_Help_176_191 = "Answer shall be the arc power level of scene XXXX as an 8 bit number.";
        /// <summary>
        /// The bits cover groups 8 to 15 with bit 0 as group 8, so a reply of 0x80 (bit 7) to
        /// command 193 means group 15.
        /// </summary>
        public static string Cmd_Help_192 = "Answer shall be the membership of groups 0-7 as an 8-bit value.\n\nOne bit for each group. LSB = group 0.\n\n\"0\" = not belonging to group. \"1\" = belonging to group.";
        public static string Cmd_Help_193 = "Answer shall be the membership of groups 8-15 as an 8-bit value.\n\nOne bit for each group. LSB = group 8.\n\n\"0\" = not belonging to group. \"1\" = belonging to group.";
        /// <summary>
        /// These are the bytes that Cmd_Reply_194 to Cmd_Reply_196 print one at a time.
        /// </summary>
        public static string Cmd_Help_194 = "Answer shall be the 8 high bits of the random address.";
        public static string Cmd_Help_195 = "Answer shall be the 8 mid bits of the random address.";
        public static string Cmd_Help_196 = "Answer shall be the 8 low bits of the random address.";
        /// <summary>
        /// With DTR1 = 0 and DTR = 2, a read returns location 2 of bank 0, the DTR becomes 3, and
        /// DTR2 receives location 3's content if that location is valid.
        /// </summary>
        public static string Cmd_Help_197 = "Answer shall be the 8-bit content of a memory location. The memory bank is selected by the content of DTR1 and the address is given by the content of DTR.\n\nThe content of the following memory location, if inside the valid address range, shall be automatically transferred to the DTR2.\n\nAfter the content of the memory location is read, the content of DTR shall be incremented. Reading from the last accessible memory location shall cause the internal address to point to an invalid memory location.\n\nIf the address points to an invalid memory location or the selected memory bank is not implemented the command shall be ignored.";
        public static string Cmd_Help_256 = "Special mode processes shall be terminated.";
        public static string Cmd_Help_257 = "Store 8 bit value XXXX XXXX to DTR.";
        /// <summary>
        /// Initialise must arrive twice within about 100 ms. It then opens a 15-minute window
        /// during which 259 to 270 are processed, and Terminate (256) closes that window early.
        /// </summary>
        public static string Cmd_Help_258 = "This command shall be received a second time within 100 ms (nominal) before it is executed in order to reduce the probability of incorrect reception. No other commands addressing the same control gear shall be sent between these two commands, otherwise the first such command and command 258 shall be ignored.\n\nThe command shall start or re-trigger a 15 minute timer; the addressing commands 259 to 270 shall only be processed whilst this timer is running. The other commands shall still be processed during this period.\n\nThis time period shall be aborted with the \"TERMINATE\" command.\n\nThe reaction of control gear receiving this command depends on the content of the 2nd byte:\nXXXX XXXX = 0000 0000\tAll control gear shall react\nXXXX XXXX = 0AAA AAA1\tControl gear with the address AAAAAAb shall react.\nXXXX XXXX = 1111 1111\tControl gear without short address shall react.";
        /// <summary>
        /// Randomise also needs a second reception. The new random address is ready within 100 ms.
        /// </summary>
        public static string Cmd_Help_259 = "This command shall be received a second time within 100 ms (nominal) before it is executed in order to reduce the probability of incorrect reception. No other commands addressing the same control gear shall be sent between these two commands, otherwise the first such command 259 shall be ignored.\n\nThe control gear shall generate a new random address on receipt of this command.\n\nThe new random address shall be available within a time period of 100 ms.";
        /// <summary>
        /// With random address 0x123456 and search address 0x200000, the gear answers YES because
        /// 0x123456 ≤ 0x200000.
        /// </summary>
        public static string Cmd_Help_260 = "The control gear shall compare its random address with the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL. If its random address is less than or equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL then the control gear shall answer \"YES\".";
        /// <summary>
        /// Withdraw takes only the exactly matching gear out of the compare process. That gear
        /// stays in the initialisation process.
        /// </summary>
        public static string Cmd_Help_261 = "The control gear whose random address is equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL shall be excluded from the compare process. This control gear shall not be excluded from the initialisation process.";
        public static string Cmd_Help_264 = "The 8 high bits of the search address.";
        public static string Cmd_Help_265 = "The 8 mid bits of the search address.";
        /// <summary>
        /// This is where the three bytes set by 264 to 266 join into one 24-bit address, high byte
        /// first.
        /// </summary>
        public static string Cmd_Help_266 = "The 8 low bits of the search address.\n\nThe combination of the three addresses from command 264 to 266 shall constitute the 24-bit search address HHHH HHHH MMMM MMMM LLLL LLLL.";
        /// <summary>
        /// The delete form sends 1111 1111 as the data byte of 267, which gives the frame 1011 0111
        /// 1111 1111.
        /// </summary>
        public static string Cmd_Help_267 = "The control gear shall store the received 6-bit address as its short address if it is selected.\n\n\"Selected\" means:.\n\n- The control gear’s random address is equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL.\n\n- The control gear is physically selected. Physical selection shall be detected by the control gear if a lamp is electrically disconnected from the control gear after reception of Command 270.\n\nThe short address shall be deleted by receiving the following completion of command 267 in the following form.\n\n1011 0111 1111 1111 \tmeaning \"delete the short address\".";
        public static string Cmd_Help_268 = "The control gear shall answer ”YES” if the received 6-bit short address is equal to its own short address.";
        /// <summary>
        /// The answer is 0AAA AAA1 for an addressed gear or MASK for gear without an address.
        /// Address 10 answers 0x15.
        /// </summary>
        public static string Cmd_Help_269 = "The control gear shall answer its short address if the random address is equal to the search address or the control gear is physically selected. The format of the answer shall be 0AAA AAA1 or MASK.";
        /// <summary>
        /// In physical selection mode, comparing the search and random addresses is switched off,
        /// so 267 and 269 act on physical selection instead.
        /// </summary>
        public static string Cmd_Help_270 = "If a control gear receives this command, it shall cancel its physical selection and shall set the control gear to \"Physical Selection Mode\". In this mode the compare of SEARCH and RANDOM ADDRESS shall be disabled.";
        /// <summary>
        /// X may be 0 to 254. By this text, a device ignores extended commands meant for a device
        /// type other than its own, and that is what separates the _N description sets above.
        /// </summary>
        public static string Cmd_Help_272 = "X = 0 to 254. This command shall be received before an application extended command (224 – 255).\n\nThis command shall be processed without the use of the INITIALISE command.\n\nA device must not react to a command which belongs to the application extended commands of a device type different from its own.\n\nAll devices shall be able to respond in an appropriate way to the standard range of commands.\n\nThe coding of the device types is specified in the particular parts 2XX of IEC 62386.\n\nIn Annex B a list of the defined device types is given.\n\nNote 1 \tControl devices should be able to identify individual devices and store the relationship between device's individual address and the device type in a persistent memory.";
        public static string Cmd_Help_273 = "Store 8 bit value XXXX XXXX to DTR1.";
        public static string Cmd_Help_274 = "Store 8 bit value XXXX XXXX to DTR2.";
        /// <summary>
        /// Each write advances the DTR by 1, so writing 0x10 and then 0x20 with DTR = 5 fills
        /// locations 5 and 6. Read-only locations still advance the DTR, and a write to the last
        /// location ends the write enable.
        /// </summary>
        public static string Cmd_Help_275 = "If memory is write enabled, the value given by XXXX XXXX shall be stored in a memory location. The memory bank is selected by the content of DTR1 and the address is given by the content of DTR..\n\nAfter the execution of this command, the content of DTR shall be incremented. Writing to the last accessible memory location shall cancel the write enabled state after processing the command.\n\nThis command shall be ignored if the memory is not write enabled, if the address is outside of the valid range or if the selected memory bank is not implemented.\n\nWrites to valid addresses which are designated as read-only by the manufacturer, shall be ignored except that the content of DTR shall be incremented by 1.\n\nIf the memory location can be written to, the command shall cause a back-channel answer containing the value written.\n\nNOTE\tSimultaneous writes to several devices is likely to cause corruption of the back-channel answer.";
        #endregion
        #endregion
    }
}
