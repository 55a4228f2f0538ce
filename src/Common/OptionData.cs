namespace Common
{
    /// <summary>
    /// The option store behind Options: one data item per OptionID key, with the default that the
    /// key's comment gives (false or 0 where it names none). Options are read by key, and read and
    /// set as text through the data-item calls.
    /// </summary>
    public class OptionData : ElementDataItems
    {
        /// <summary>Shared by all instances and built once.</summary>
        static DataItemDiscriptorList dataItemList = null;

        public ValidBool sendCommandsAllowed;
        public ValidBool sendConfigurationCommandsAllowed;

        /// <summary>The element whose options these are; it hears of their changes until Terminate.</summary>
        private Element owner;

        public static void InitClass()
        {
            if (dataItemList == null)
            {
                DataItemDiscriptorList list = new DataItemDiscriptorList();
                DataItemEditor_Base boolEditor = new DataItemEditor_Bool();
                DataItemEditor_Base byteEditor = new DataItemEditor_Number(0, byte.MaxValue);
                DataItemEditor_Base uintEditor = new DataItemEditor_Number(0, uint.MaxValue);
                foreach (string key in BoolKeys)
                    list.AddItem(NewDiscriptor(key, boolEditor));
                foreach (string key in ByteKeys)
                    list.AddItem(NewDiscriptor(key, byteEditor));
                list.AddItem(NewDiscriptor(OptionID.UserAccessRight, uintEditor));
                dataItemList = list;
            }
        }

        private static readonly string[] BoolKeys = {
            OptionID.SendCommandsAllowed, OptionID.SendConfigurationCommandsAllowed,
            OptionID.MemoryBankConfigClone, OptionID.BroadcastDevice, OptionID.SimulateBehavior,
            OptionID.AnalyseStatusByte, OptionID.HighByteSensitive16Bit, OptionID.StartWithOne,
            OptionID.CalculateWith60Hz, OptionID.DeleteChannelWithoutPlugPlayType,
            OptionID.GenerateAutoTitel, OptionID.UseLan, OptionID.UseProtocol,
            OptionID.AutoResetReplayAnalyse, OptionID.DisableApplicationAutoConnection,
            OptionID.WriteDataBuffered, OptionID.DontScanPlugPlayTypeZero, OptionID.ShowLevelPercent,
            OptionID.ShowOnlyEditDevies, OptionID.BlinkBackground,
        };

        /// <summary>
        /// Defaults named by OptionID's comments: commands are allowed, the clone flag must be
        /// true, broadcast is the default, ECG devices start with one, the protocol is the usual
        /// case, buffered writing suits the own devices.
        /// </summary>
        private static readonly string[] BoolKeysTrue = {
            OptionID.SendCommandsAllowed, OptionID.SendConfigurationCommandsAllowed,
            OptionID.MemoryBankConfigClone, OptionID.BroadcastDevice, OptionID.StartWithOne,
            OptionID.UseProtocol, OptionID.WriteDataBuffered,
        };

        private static readonly string[] ByteKeys = {
            OptionID.DefaultLevelPhysMin, OptionID.ByteControlLevelShow,
            OptionID.OfflineConfigurationPortSize, OptionID.BackgroundLight,
        };

        private static DataItemDiscriptor NewDiscriptor(string key, DataItemEditor_Base editor)
        {
            DataItemDiscriptor discriptor = new DataItemDiscriptor(key, "IDS_" + key, Const.Name_OptionData, true);
            discriptor.DataItemEditor = editor;
            return discriptor;
        }

        public OptionData() : this(null)
        {
        }

        /// <summary>
        /// The options report their changes to this element, which hands them on to the owner.
        /// </summary>
        public OptionData(Element parOwner)
        {
            InitClass();
            xmlName = Const.XML_OptionData;
            name = Const.Name_OptionData;
            owner = parOwner;
            if (owner != null)
                changeMessageListener.Add(owner.ForwardChangeMessage, TypeMessageFilter.All, null, name);

            foreach (DataItemDiscriptor discriptor in dataItemList.list)
            {
                ValidBase item;
                if (discriptor.DataItemEditor is DataItemEditor_Bool)
                {
                    ValidBool validBool = new ValidBool(discriptor, this);
                    validBool.ValidWert = System.Array.IndexOf(BoolKeysTrue, discriptor.Name) >= 0;
                    item = validBool;
                }
                else if (discriptor.Name == OptionID.UserAccessRight)
                {
                    ValidUInt32 validUInt32 = new ValidUInt32(discriptor, this);
                    validUInt32.ValidWert = 0;
                    item = validUInt32;
                }
                else
                {
                    ValidByte validByte = new ValidByte(discriptor, this);
                    validByte.ValidWert = 0;
                    item = validByte;
                }
                dataItems.Add(item);
            }
            sendCommandsAllowed = (ValidBool)GetParameterByName(OptionID.SendCommandsAllowed);
            sendConfigurationCommandsAllowed = (ValidBool)GetParameterByName(OptionID.SendConfigurationCommandsAllowed);
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0)
            {
                list.AddList(dataItemList);
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>A bool option, or a number option read as not 0; false for an unknown key.</summary>
        public bool GetOptionBool(string parName)
        {
            return GetOptionNumber(parName) != 0;
        }

        /// <summary>0 for an unknown key.</summary>
        public byte GetOptionByte(string parName)
        {
            return (byte)GetOptionNumber(parName);
        }

        /// <summary>0 for an unknown key.</summary>
        public uint GetOptionUInt32(string parName)
        {
            return (uint)GetOptionNumber(parName);
        }

        private double GetOptionNumber(string parName)
        {
            ValidBase item = GetParameterByName(parName);
            return item != null && item.Valid ? item.ToDouble() : 0;
        }

        /// <summary>
        /// Called when the owner ends: it no longer hears of the options' changes.
        /// </summary>
        public void Terminate()
        {
            if (owner != null)
            {
                changeMessageListener.Remove(owner.ForwardChangeMessage);
                owner = null;
            }
        }
    }
}
