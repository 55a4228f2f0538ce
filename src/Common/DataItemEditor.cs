/*
 * Converts stored values into display text and parses edited text back into them, with one editor
 * class per kind of value, each overriding DataItemEditor_Base. Callers use three kinds of hooks.
 * ToStringObject renders a raw byte array, a ValueRange or a ValidBase holder. CheckDataItem
 * normalizes or clamps the typed string in place. SetDataItem writes the parsed value into a
 * ValidBase holder or a new byte array, while ListCount and ListGetItem expose the choices of
 * list-style editors. The Bool editor shares its yes, no and maybe texts through static fields,
 * and each list editor keeps its own id and text container.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Common
{
	// ******************************************************
	public class DataItemEditor_Bool : DataItemEditor_Base
	{
        /// <summary>
        /// Shared by every Bool editor instance. The first constructor that runs after a language
        /// is set loads them from resources; until then they are null, so rendered texts are null
        /// too.
        /// </summary>
        private static string valueYes = null;
        private static string valueNo = null;
        private static string valueMaybe = null;

        // ==> DataItemEditor_Base
        // ==> DataItemEditor_Bool 

        // ===========================================
        // ==> DataItemEditor_Base
        // öffentliche Eigenschaften (Property)

        public override TypeDataItemEditor Type
		{
			get { return TypeDataItemEditor.Bool; }
		}

        // ==================================
        // public static  

        public static string ConValueYes
        {
          get { return valueYes; }
        }

        public static string ConValueNo
        {
            get { return valueNo; }
        }
        public static string ConValueMaybe
        {
            get { return valueMaybe; }
        }
        // =========

        public DataItemEditor_Bool () : base()
		{
            // Texts are fetched only when ResourceManager reports a language. Each one is loaded
            // only while it is still null, so later instances reuse the cached strings.
            if (ResourceManager.FlagLaguageSet)
            {
                if (valueYes == null)
                    valueYes = Resource.GetString("IDS_Yes");
                if (valueNo == null)
                    valueNo = Resource.GetString("IDS_No");
                if (valueMaybe == null)
                    valueMaybe = Resource.GetString("IDS_Maybe");

                // If the yes text contains "E:", all three texts are reset to null, so the next
                // instance that is constructed tries the lookup again.
                if (valueYes != null && valueYes.Contains("E:"))
                {
                    valueYes = null;
                    valueNo = null;
                    valueMaybe = null;
    }
            }

    }

    // oeffentliche Funktionen

    public override StringObject ToStringObject(byte[] parArray)
		{
			// Only the first byte counts: any nonzero value shows the yes text, e.g. 0x02 gives
			// yes and 0x00 gives no. A null or empty array gives null.
			if(parArray != null && parArray.Length > 0)
			{
                string str;
                if (parArray[0] != 0)
                    str = valueYes;
                else
                    str = valueNo;


                return new StringObject(str, true);
			}
			return null;
		}

        public override StringObject ToStringObject(ValueRange parValueRange)
		{
			if(parValueRange != null)
			{
				// A Range state renders the maybe text. A single Value is judged by wertMax alone,
				// with 0 meaning no and anything else yes. Any other state gives null.
				if(parValueRange.State == ValueRange.TypeValueRangeState.Range)
				{
					return new StringObject(valueMaybe, true);
				}
          else if (parValueRange.State == ValueRange.TypeValueRangeState.Value)
          {
            if (parValueRange.wertMax == 0)
              return new StringObject(valueNo, true);
            else
              return new StringObject(valueYes, true);
          }
        }

        return null;
		}

        public override StringObject ToStringObject(ValidBase parValidBase)
      {
        string str;
        bool isYes = false;

        // Only ValidBool and ValidByte set the flag. Any other holder type leaves it false, so a
        // valid holder of another type shows the no text.
        if (parValidBase is ValidBool)
        {
          isYes = ((ValidBool)parValidBase).Wert;
        }
        else if (parValidBase is ValidByte)
        {
          if (((ValidByte)parValidBase).Wert != 0)
            isYes = true;
        }

        // An invalid holder gives null instead of text, so the Valid flag passed to StringObject
        // below is always true.
        if (parValidBase.Valid)
        {
          if (isYes)
            str = valueYes;
          else
            str = valueNo;
        }
        else
          return null;

        return new StringObject(str, parValidBase.Valid);
      }

        public override int ListCount()
		{
			return 2;
		}

		/// <summary>
		/// Index 0 is no and index 1 is yes, matching ListCount of 2; any other index gives an
		/// empty string.
		/// </summary>
		public override string ListGetItem (int parIndex)
		{
			switch(parIndex)
			{
        case 0: return ConValueNo;
        case 1: return ConValueYes;
      }
			return string.Empty;
		}

		public override bool CheckDataItem(ref string parValueString, ref string parError)
		{
			// The input is matched against the yes text, ignoring case. Any other input, including
			// an empty string, is rewritten to the no text, so the check never fails.
			if(string.Compare(parValueString, valueYes, true) == 0) parValueString = valueYes; else
			{
				parValueString = valueNo;
      }

      return true;
		}

        public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
      {
        bool isYes = false;

        // Yes is matched ignoring case and everything else counts as no. The result is stored as
        // true or false for ValidBool and as 1 or 0 for ValidByte and ValidUInt16. Other holder
        // types return false without writing anything.
        if (string.Compare(parValueString, valueYes, true) == 0)
          isYes = true;

        if (parValidBase is ValidBool)
        {
          ((ValidBool)parValidBase).ValidWert = isYes;
          return true;
        }
        else if (parValidBase is ValidByte)
        {
          if (isYes) ((ValidByte)parValidBase).ValidWert = 1; else
          {
            ((ValidByte)parValidBase).ValidWert = 0;
          }
          return true;
        }
        else if (parValidBase is ValidUInt16)
        {
          if (isYes) ((ValidUInt16)parValidBase).ValidWert = 1; else
          {
            ((ValidUInt16)parValidBase).ValidWert = 0;
          }
          return true;
        }
        return false;
      }

        public override bool SetDataItem(ref string parValueString, ref string parError, ref byte[] parArray)
		{
			// Always allocates a new one-byte array, 1 for yes and 0 for no, replacing whatever
			// array the caller passed in.
			parArray = new byte[1];
			if(string.Compare(parValueString, valueYes, true) == 0)
			{
				parArray[0] = 1;
			}
			else
			{
				parArray[0] = 0;
			}
			return true;
		}
	}
	// ******************************************************
	public class DataItemEditor_ListToString : DataItemEditor_Base
	{
		/// <summary>
		/// Holds the entries' ids and display texts. AddItem creates it on first use, and every
		/// reader checks for null, so an editor with no items reports zero entries.
		/// </summary>
		TripleStringContainer tripleDataList = null;
		/// <summary>
		/// When set, stored texts are treated as resource keys and passed through
		/// Resource.GetString both before display and before typed text is matched.
		/// </summary>
		bool useTranslation = false;

		// ==> DataItemEditor_Base
		// ==> DataItemEditor_ListToString

		// ===========================================
		// ==> DataItemEditor_Base
		// öffentliche Eigenschaften (Property)

		public override TypeDataItemEditor Type
		{
			get { return TypeDataItemEditor.ListToString; }
		}

		// ==================================
		// ==> DataItemEditor_ListToString
		// private Eigenschaften (Property)

		private bool UseTranslation
		{
			get { return useTranslation; }
			set { useTranslation = value; }
		}

		// ==================================
		// ==> DataItemEditor_ListToString
		// öffentliche Funktionen

		public DataItemEditor_ListToString() : base()
		{
		}

		public DataItemEditor_ListToString(bool parUseTranslation) : base()
		{
			UseTranslation = parUseTranslation;
		}

		public override StringObject ToStringObject(ValidBase parValidBase)
		{
      if (parValidBase is ValidString validString)
      {
        // The holder stores an id, so the id is looked up to get its text, which is then
        // translated when translation is on.
        string itemString = this.GetItem(validString.Text);
        if (this.useTranslation)
                    {
          return new StringObject(Resource.GetString(itemString), validString.Valid);
        }
        else
                    {
          return new StringObject(itemString, validString.Valid);
        }
			}
			return null;
		}

		//==> DataItemEditor_Base

		public override int ListCount()
		{
			if(tripleDataList != null) return tripleDataList.Count;
			return 0;
		}

		public override string ListGetItem(int parIndex)
		{
			if(tripleDataList != null)
			{
				string idString = string.Empty;
				string extractString = string.Empty;
				// Goes through GetItem(int, ...), so the returned text is already translated when
				// translation is on.
				if(GetItem(parIndex, ref idString, ref extractString))
				{
					return extractString;
				}
			}
			return string.Empty;
		}

		//==> DataItemEditor_Base

		public override bool CheckDataItem(ref string parValueString, ref string parError)
		{
			// Accepts the text only if some entry's text, translated if needed, matches it
			// ignoring case. The string itself is not rewritten.
			return(ExistText(parValueString));
		}

		//==> DataItemEditor_ListToString

		public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      if (parValidBase is ValidString validString)
      {
        // The typed text is mapped back to its id, and the id, not the text, is stored. Unmatched
        // text or a holder that is not a ValidString returns false and leaves the holder
        // unchanged.
        string idString = this.GetIdByText(parValueString);
        if (idString != null)
        {
          validString.ValidText = idString;
          return true;
        }
      }
      return false;
    }

	  //==> DataItemEditor_ListToString

		public void AddItem(string parId, string parText)
		{
			if(tripleDataList == null) tripleDataList = new TripleStringContainer();
			tripleDataList.Add(parId, parText);
		}

		/// <summary>
		/// Does nothing until the first item has been added.
		/// </summary>
		public void ChangeEnable(string parId, bool parEnable)
		{
			if(tripleDataList != null) tripleDataList.ChangeEnable(parId, parEnable);
		}

		public int GetSize()
		{
			if(tripleDataList != null) return tripleDataList.Count;
			return 0;
		}

		public bool GetItem(int parIndex, ref string parId, ref string parText)
		{
			bool flagRdy = false;
			if(tripleDataList != null)
			{
				// On success with translation on, the text is translated and written back to the
				// container with UpdateCacheText under its id.
				flagRdy = tripleDataList.GetItem(parIndex, ref parId, ref parText);
				if(flagRdy && useTranslation)
				{
					parText = Resource.GetString(parText);
					tripleDataList.UpdateCacheText(parId, parText);
				}
			}
			return flagRdy;
		}
    
    public string GetItem(string id)
		{
			if(tripleDataList != null)
			{
        return tripleDataList.GetItem(id);
			}
			return "";
		}

		public string GetIdByText(string parText)
		{
			if(tripleDataList != null)
			{
				// Scans the entries in container order, and the first match ignoring case wins, so
				// duplicate texts always resolve to the earlier id. Returns null when nothing
				// matches.
				for(int i = 0; i < tripleDataList.Count; i ++)
				{
					string i_id = null;
					string i_text = null;
					string i_extract = null;
					if(tripleDataList.GetItem(i, ref i_id, ref i_text, ref i_extract))
					{
						if(useTranslation)
						{
							// With translation on, the container's extract text is used when it
							// returns one; otherwise the stored text is translated here without
							// being written back.
							if(i_extract == null) i_extract = Resource.GetString(i_text);
							if(string.Compare(parText, i_extract, true) == 0)
							{
								return i_id;
							}
						}
						else
						{
							// Without translation, the raw stored text is compared.
							if(string.Compare(parText, i_text, true) == 0)
							{
								return i_id;    
							}
						}
					}
				}
			}
			return null;
		}

		public bool ExistId (string id)
		{       
      // An id exists only if the container has been created and holds that id.
      return ( (tripleDataList != null) && tripleDataList.Exist(id) );
		}

		public bool ExistText (string parText)
		{       
      return ( GetIdByText(parText) != null);      
		}

		public void Clear()
		{
			if(tripleDataList != null) tripleDataList.Clear();
		}
	}
	// ******************************************************
	public class DataItemEditor_ListToByte : DataItemEditor_Base
	{
		/// <summary>
		/// Ids are stored as the decimal strings of bytes, e.g. id 5 as "5", next to their texts.
		/// AddItem creates the container on first use.
		/// </summary>
		TripleStringContainer tripleDataList = null;
		bool useTranslation = false;

		// ==> DataItemEditor_Base
		// ==> DataItemEditor_ListToByte

		// ===========================================
		// ==> DataItemEditor_Base
		// öffentliche Eigenschaften (Property)

		public override TypeDataItemEditor Type
		{
			get { return TypeDataItemEditor.ListToByte; }
		}

		// ==================================
		// ==> DataItemEditor_ListToByte
		// private Eigenschaften (Property)

		private bool UseTranslation
		{
			get { return useTranslation; }
			set { useTranslation = value; }
		}

		// ==================================
		// ==> DataItemEditor_ListToByte
		// öffentliche Funktionen

		public DataItemEditor_ListToByte() : base()
		{
		}

		public DataItemEditor_ListToByte(bool parUseTranslation) : base()
		{
			UseTranslation = parUseTranslation;
		}

		public override StringObject ToStringObject(byte[] parArray)
		{
			// Renders the first byte as a list entry only if that id exists; an unknown id or an
			// empty array gives null. The ValidBase overload does not make this existence check.
			if(parArray != null && parArray.Length > 0 && ExistId(parArray[0]))
			{
				string itemString = GetItem(parArray[0]);
				if(useTranslation)
				{
					return new StringObject(Resource.GetString(itemString), true);
				}
				return new StringObject(itemString, true);
			}
			return null;
		}

		//==> DataItemEditor_Base

		public override StringObject ToStringObject(ValueRange parValueRange)
		{
			// Ranges have no list text, so this editor always renders them as null.
			return null;
		}

		public override StringObject ToStringObject(ValidBase parValidBase)
      {
        if (parValidBase is ValidByte validByte)
        {
          // The byte is looked up by its decimal string and translated as in the byte array
          // overload, and the holder's Valid flag is passed through.
          string itemString = this.GetItem(validByte.Wert);
          if (this.useTranslation)
                    {
            return new StringObject(Resource.GetString(itemString), validByte.Valid);
          }
                else
                    {
            return new StringObject(itemString, validByte.Valid);
          }
        }
        return null;
		}

		//==> DataItemEditor_Base

		public override int ListCount()
		{
			if(tripleDataList != null) return tripleDataList.Count;
			return 0;
		}

		public override string ListGetItem(int parIndex)
		{
			if(tripleDataList != null)
			{
				byte id = 0;
				string extractString = string.Empty;
				if(GetItem(parIndex, ref id, ref extractString))
				{
					return extractString;
				}
			}
			return string.Empty;
		}

		//==> DataItemEditor_Base
		public override bool CheckDataItem(ref string parValueString, ref string parError)
		{
			return(ExistText(parValueString));
		}

		//==> DataItemEditor_ListToByte

		public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      if (parValidBase is ValidByte validByte)
      {
        // GetIdByText returns -1 for no match and 0..255 otherwise, so the cast to byte happens
        // only for a real id.
        int id = this.GetIdByText(parValueString);
        if (id >= 0)
        {
          validByte.ValidWert = (byte)id;
          return true;
        }
      }
      return false;
    }

	  //==> DataItemEditor_ListToByte

		public void AddItem(byte parId, string parText)
		{
			if(tripleDataList == null) tripleDataList = new TripleStringContainer();
      tripleDataList.Add(parId.ToString(), parText);
		}

		public void ChangeEnable(string parId, bool parEnable)
		{
      if (tripleDataList != null) tripleDataList.ChangeEnable(parId.ToString(), parEnable);
    }

		public int GetSize()
		{
			if(tripleDataList != null) return tripleDataList.Count;
			return 0;
		}

		public bool GetItem(int parIndex, ref byte parId, ref string parText)
		{
			bool flagRdy    = false;
			string storedId = string.Empty;
			if(tripleDataList != null)
			{
				flagRdy = tripleDataList.GetItem(parIndex, ref storedId, ref parText);
				if(flagRdy)
				{
					if(useTranslation)
					{
						parText = Resource.GetString(parText);
						// The translated text is written back through UpdateCacheText, keyed by
						// the list index. The stored id string is then parsed back into a byte,
						// e.g. "12" gives 12.
						tripleDataList.UpdateCacheText(parIndex, parText);
					}

          parId = StringUtil.StringToByte(storedId);
				}
			}
			return flagRdy;
		}
    
    public string GetItem(byte parId)
		{
			if(tripleDataList != null)
			{
        return tripleDataList.GetItem(parId.ToString());
			}
			return "";
		}

		/// <summary>
		/// Works like the scan in DataItemEditor_ListToString, but returns an int so that -1 can
		/// mean no match while every byte id, including 0, can still be returned.
		/// </summary>
		public int GetIdByText(string parText)
		{
			if(tripleDataList != null)
			{
				for(int i = 0; i < tripleDataList.Count; i ++)
				{
					string i_id = null;
					string i_text = null;
					string i_extract = null;
					if(tripleDataList.GetItem(i, ref i_id, ref i_text, ref i_extract))
					{
						if(useTranslation)
						{
							if(i_extract == null) i_extract = Resource.GetString(i_text);
							if(string.Compare(parText, i_extract, true) == 0)
							{
                return StringUtil.StringToByte(i_id);
							}
						}
						else
						{
							if(string.Compare(parText, i_text, true) == 0)
							{
                return StringUtil.StringToByte(i_id);
							}
						}
					}
				}
			}
			return -1;
		}

		public bool ExistId (byte parId)
		{       
      return ( (tripleDataList != null) && tripleDataList.Exist(parId.ToString()) );
		}

		public bool ExistText (string parText)
		{       
      // Any result from 0 upward counts as a match, so an entry with id 0 is found.
      return ( GetIdByText(parText) >= 0);      
		}

		public void Clear()
		{
			if(tripleDataList != null) tripleDataList.Clear();
		}
  }
  // ******************************************************

  // ==================================
  public class DataItemEditor_Number : DataItemEditor_Base
  {
    /// <summary>
    /// Selects how numbers are rounded and formatted. Decimals_0, Decimals_1 and Decimals_2 round
    /// to 0, 1 or 2 places, and Level and LevelZero round to one place. Minute switches to time
    /// strings, Mired to a Kelvin reciprocal, and DaliLevel hands off to the DimmFunction when one
    /// is set. NumberToString leaves DaliLevel and Mired values unrounded.
    /// </summary>
    public enum TypeResolution
    {
      DaliLevel = 0,
      Level = 1,
      LevelZero = 2,
      Decimals_0 = 3,
      Decimals_1 = 4,
      Decimals_2 = 5,
      Mired = 6,
      Minute = 7,
    }

    /// <summary>
    /// Offset and scale used for display: a raw value r is shown as pa + r * pb, so the defaults 0
    /// and 1 show it unchanged.
    /// </summary>
    double pa = 0;
    double pb = 1;
    /// <summary>
    /// Clamp limits for typed input in CheckDataItem. They are compared with the typed number as
    /// entered, not with the raw stored value.
    /// </summary>
    double minValue = 0;
    double maxValue = 255;

    TypeResolution resolution = TypeResolution.Decimals_0;
    bool useTranslation = false;
    string unitString = null;
    /// <summary>
    /// 0 means the byte array is little-endian and sized by its own length; 1 to 4 means a
    /// fixed-width big-endian field of that many bytes.
    /// </summary>
    byte bigEndianByteSize = 0;

    /// <summary>
    /// Optional converter. When set, SetDataItem parses text through it, and with DaliLevel
    /// resolution it also renders values.
    /// </summary>
    DimmFunction dimmFunction = null;

    // ==> DataItemEditor_Base
    // ==> DataItemEditor_Number

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.Number; }
    }

    // ==================================
    // ==> DataItemEditor_Number
    // public Eigenschaften (Property)

    public double MaxValue
    {
      get { return maxValue; }
      set { maxValue = value; }
    }

    public double MinValue
    {
      get { return minValue; }
      set { minValue = value; }
    }

    public double A
    {
      get { return pa; }
      set { pa = value; }
    }

    public double B
    {
      get { return pb; }
      set { pb = value; }
    }

    public TypeResolution Resolution
    {
      get { return resolution; }
      set { resolution = value; }
    }

    // ==================================
    // ==> DataItemEditor_Number
    // private Eigenschaften (Property)

    private bool UseTranslation
    {
      get { return useTranslation; }
      set { useTranslation = value; }
    }

    public string UnitString
    {
      get { return unitString; }
      set { unitString = value; }
    }

    public byte BigEndianByteSize
    {
      get { return bigEndianByteSize; }
      set
      {
        // Values above 4 are ignored and the previous size is kept.
        if (value <= 4)
                {
          bigEndianByteSize = value;
        }
        return;
      }
    }

    public DimmFunction DimmFunction
    {
      get { return dimmFunction; }
    }

    // ==================================
    // ==> DataItemEditor_Number
    // öffentliche Funktionen

    public DataItemEditor_Number(double parMinValue, double parMaxValue) : base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
    }

    public DataItemEditor_Number(double parMinValue, double parMaxValue, TypeResolution parResolution)
      : base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
      resolution = parResolution;

      InitCheckLimits();
    }

    public DataItemEditor_Number(double parMinValue, double parMaxValue, TypeResolution parResolution, string parUnitString):
      base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
      resolution = parResolution;
      unitString = parUnitString;

      InitCheckLimits();
    }

    /// <summary>
    /// This constructor and the one taking A, B and a byte size are the only ones that accept a
    /// big-endian size; a size above 4 leaves it at 0.
    /// </summary>
    public DataItemEditor_Number(double parMinValue, double parMaxValue, TypeResolution parResolution, string parUnitString, byte parBigEndianByteSize) :
      base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
      resolution = parResolution;
      unitString = parUnitString;
      if (parBigEndianByteSize <= 4)
        bigEndianByteSize = parBigEndianByteSize;
    }

    public DataItemEditor_Number(double parMinValue, double parMaxValue, double parA, double parB, TypeResolution parResolution, string parUnitString):
      base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
      pa = parA;
      pb = parB;
      resolution = parResolution;
      unitString = parUnitString;
    }

    public DataItemEditor_Number(double parMinValue, double parMaxValue, double parA, double parB, TypeResolution parResolution, string parUnitString, byte parBigEndianByteSize) :
      base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
      pa = parA;
      pb = parB;
      resolution = parResolution;
      unitString = parUnitString;

      if(parBigEndianByteSize <= 4)
        bigEndianByteSize = parBigEndianByteSize;
    }

    public DataItemEditor_Number(double parMinValue, double parMaxValue, DimmFunction parDimmFunction, TypeResolution parResolution)
      : base()
    {
      minValue = parMinValue;
      maxValue = parMaxValue;
      resolution = parResolution;
      dimmFunction = parDimmFunction;
    }

    void InitCheckLimits()
    {
    }

    public override StringObject ToStringObject(byte[] parArray)
    {
      if (parArray != null)
      {
        uint numberValue = 0;

        if (bigEndianByteSize == 0)
        {
          for (int i = 0; i < parArray.Length; i++)
          {
            // Little-endian: byte i is shifted left by 8*i bits across the whole array, e.g.
            // {0x34, 0x12} gives 0x1234 = 4660.
            numberValue |= (uint)(parArray[i] << (i * 8));
          }
        }
        else
        {
          // Big-endian with a fixed width: the first byte is the most significant, e.g. width 2
          // and {0x12, 0x34} give 0x1234. Positions past the end of the array are skipped, so
          // {0x12} gives 0x1200.
          for (int i = 0; i < bigEndianByteSize; i++)
          {
            if (i < parArray.Length)
              numberValue |= (uint)(parArray[i] << (((bigEndianByteSize - i) - 1) * 8));
          }
        }
        // The raw number then goes through NumberToString, so offset, scale, rounding and unit all
        // apply.
        return new StringObject(NumberToString(numberValue), true);
      }
      return null;
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      string str = null;
      // With DaliLevel and a DimmFunction, all rendering is handed to the DimmFunction, including
      // a null range.
      if (resolution == TypeResolution.DaliLevel && dimmFunction != null)
      {
        return dimmFunction.ToStringObject(parValueRange);
      }

      if (parValueRange != null)
      {
        if (parValueRange.State == ValueRange.TypeValueRangeState.Range)
        {
          // A range renders both ends, e.g. min 10 and max 50 with unit "%" give "10 %...50 %",
          // while a single value renders wertMax. Any other state yields a StringObject with null
          // text rather than null.
          str = NumberToString(parValueRange.wertMin) + "..." + NumberToString(parValueRange.wertMax);
        }

        if (parValueRange.State == ValueRange.TypeValueRangeState.Value)
        {
          str = NumberToString(parValueRange.wertMax);
        }
        return new StringObject(str, true);
      }
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      // Mired converts to Kelvin as 1,000,000 divided by the value, rounded to whole units, e.g.
      // 250 gives "4000 K". Zero, negative or invalid values give null, and offset, scale and unit
      // string are not used.
      if (resolution == TypeResolution.Mired)
      {
        if (parValidBase != null && parValidBase.Valid)
        {
          double d = parValidBase.ToDouble();

          if (d > 0)
          {
            d = Math.Round(1000000 / d, 0);

            return new StringObject(d.ToString() + " K");
          }
          return null;
        }
        return null;
      }
      else if (resolution == TypeResolution.Minute)
      {
        if (parValidBase != null && parValidBase.Valid)
        {
          // Minute casts the value to whole minutes and formats it with
          // StringUtil.NumberToTimeString; invalid values give null.
          uint minutes = (uint)parValidBase.ToDouble();

          return new StringObject(StringUtil.NumberToTimeString(minutes));
        }
        return null;
      }
      else if (resolution == TypeResolution.DaliLevel && dimmFunction != null)
      {
        return dimmFunction.ToStringObject(parValidBase);
      }

      if (parValidBase != null)
      {
        // The default path still produces text for an invalid holder and passes its Valid flag on
        // to StringObject.
        return new StringObject(NumberToString(parValidBase.ToDouble()), parValidBase.Valid);
      }

      return null;
    }

    private string NumberToString(double d)
    {
      // Minute values are formatted as time before any offset or scale is applied.
      if (resolution == TypeResolution.Minute)
      {
        return StringUtil.NumberToTimeString((uint)d);
      }

      // Worked example: pa 0, pb 0.5 and raw 201 give 100.5. Decimals_0 rounds that to 100,
      // because Math.Round rounds halves to even by default, and with unit "%" the result is "100
      // %".
      d = pa + (d * pb);

      switch (resolution)
      {
        case TypeResolution.Decimals_0:
          d = Math.Round(d, 0);
          break;

        case TypeResolution.LevelZero:
        case TypeResolution.Level:
          d = Math.Round(d, 1);
          break;

        case TypeResolution.Decimals_1:
          d = Math.Round(d, 1);
          break;

        case TypeResolution.Decimals_2:
          d = Math.Round(d, 2);
          break;
      }

      string str;

      // The number is formatted with double.ToString, so the decimal separator follows the current
      // culture.
      if (string.IsNullOrEmpty(unitString))
        str = d.ToString();
      else
        str = d.ToString() + " " + unitString;

      return str;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      double d;

      // Minute input must parse as a time. It is then clamped to the limits in whole minutes and
      // rewritten in time format; text that does not parse fails the check.
      if (resolution == TypeResolution.Minute)
      {
        uint minutes = 0;

        if (StringUtil.TimeStringToNumber(parValueString, ref minutes))
        {
          if (minutes < minValue) minutes = (uint)minValue;
          if (minutes > maxValue) minutes = (uint)maxValue;

          parValueString = StringUtil.NumberToTimeString(minutes);
          return true;
        }
        return false;
      }

      string filter = "%";
      // Leading and trailing percent signs are stripped before parsing, e.g. "50%" becomes "50".
      d = StringUtil.StringToDouble(parValueString.Trim(filter.ToCharArray()));

      switch (resolution)
      {
        case TypeResolution.Decimals_0:
          d = Math.Round(d, 0);
          break;

        case TypeResolution.LevelZero:
        case TypeResolution.Level:
          d = Math.Round(d, 1);
          break;

        case TypeResolution.Decimals_1:
          d = Math.Round(d, 1);
          break;

        case TypeResolution.Decimals_2:
          d = Math.Round(d, 2);
          break;
      }

      // For LevelZero, values at or below 0 skip the lower clamp, so 0 can be entered below
      // minValue. For example, with a minimum of 1, input 0 stays 0, while 0.5 is raised to 1. The
      // upper clamp always applies.
      if (!(resolution == TypeResolution.LevelZero && d <= 0))
      {
        if (d < minValue) d = minValue;
      }

      if (d > maxValue) d = maxValue;

      // The clamped number is written back with the unit appended, so the caller sees the
      // normalized text.
      if (unitString == null || unitString == string.Empty)
      {
        parValueString = d.ToString();
      }
      else
      {
        parValueString = d.ToString() + " " + unitString;
      }

      return true;
    }

public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
{
  double d = 0;

  // The text is parsed as a time for Minute, through the DimmFunction when one is set, and
  // otherwise as a plain number with percent signs stripped. No clamping, offset or scale is
  // applied on this path; clamping happens only in CheckDataItem.
  if (resolution == TypeResolution.Minute)
  {
    uint minutes = 0;

    if (StringUtil.TimeStringToNumber(parValueString, ref minutes))
    {
      d = minutes;
    }
    else
    {
      return false;
    }
  }
  else if (dimmFunction == null)
  {
    string filter = "%";
    d = StringUtil.StringToDouble(parValueString.Trim(filter.ToCharArray()));
  }
  else
  {
    d = dimmFunction.ToNumber(parValueString);
  }

  // The first matching holder type receives the number. Casts to integer types drop the fraction,
  // e.g. 12.7 is stored as 12, and holder types not listed here return false.
  if (parValidBase is ValidByte validByte)
  {
    validByte.ValidWert = (byte)d;
    return true;
  }
  else if (parValidBase is ValidUInt16 validUInt16)
  {
    validUInt16.ValidWert = (ushort)d;
    return true;
  }
  else if (parValidBase is ValidInt16 validInt16)
  {
    validInt16.ValidWert = (short)d;
    return true;
  }
  else if (parValidBase is ValidUInt32 validUInt32)
  {
    validUInt32.ValidWert = (uint)d;
    return true;
  }
  else if (parValidBase is ValidInt32 validInt32)
  {
    validInt32.ValidWert = (int)d;
    return true;
  }
  else if (parValidBase is ValidUInt64 validUInt64)
  {
    validUInt64.ValidWert = (ulong)d;
    return true;
  }
  else if (parValidBase is ValidDouble validDouble)
  {
    validDouble.ValidWert = d;
    return true;
  }
  return false;
}

    public override bool SetDataItem(ref string parValueString, ref string parError, ref byte[] parArray)
    {
      double number = 0;
      // The unit is removed with Trim, which strips any of its characters from both ends one by
      // one, not the unit as a whole word.
      if (unitString == null || unitString == string.Empty)
      {
        number = StringUtil.StringToDouble(parValueString);
      }
      else
      {
        number = StringUtil.StringToDouble(parValueString.Trim(unitString.ToCharArray()));
      }
      // The value is rounded to an integer and negatives become 0. The normalized text, with its
      // unit, is then written back to parValueString.
      number = Math.Round(number, 0);

      if (number < 0) number = 0;

      if (unitString == null || unitString == string.Empty)
      {
        parValueString = number.ToString();
      }
      else
      {
        parValueString = number.ToString() + " " + unitString;
      }

      ulong remaining = (ulong)number;
      ulong limit = 0x100;
      int byteLength = 1;

      // Without a fixed size, the array gets the fewest bytes that can hold the value. For 300,
      // the check against 0x100 fails and the check against 0x10000 passes, so 2 bytes are used. A
      // fixed size is used as given, and high bytes that do not fit are dropped.
      if (bigEndianByteSize == 0)
      {
        byteLength = 1;
        for (; byteLength <= 8; byteLength++)
        {
          if (remaining < limit) break;
          limit *= 0x100;
        }
      }
      else
      {
        byteLength = bigEndianByteSize;
      }

      parArray = new byte[byteLength];

      if (bigEndianByteSize == 0)
      {
        // Little-endian writes the low byte first, so 300 gives {0x2C, 0x01}. Big-endian fills the
        // array from the end, so width 2 gives {0x01, 0x2C}.
        for (int i = 0; i < byteLength; i++)
        {
          parArray[i] = (byte)(remaining & 0xFF);
          remaining >>= 8;
        }
      }
      else
      {
        for (int i = byteLength - 1; i >= 0; i--)
        {
          parArray[i] = (byte)(remaining & 0xFF);
          remaining >>= 8;
        }
      }

      return true;
    }

    /// <summary>
    /// Applies the same rounding table as NumberToString and CheckDataItem.
    /// </summary>
    private double RoundByResolution(double d)
    {
      switch (resolution)
      {
        case TypeResolution.Decimals_0:
          d = Math.Round(d, 0);
          break;

        case TypeResolution.LevelZero:
        case TypeResolution.Level:
          d = Math.Round(d, 1);
          break;

        case TypeResolution.Decimals_1:
          d = Math.Round(d, 1);
          break;

        case TypeResolution.Decimals_2:
          d = Math.Round(d, 2);
          break;
      }

      return d;
    }
  }

  // ==============================================
  // ==================================
  // ==> DataItemEditor_WeekDay

  public class DataItemEditor_WeekDay : DataItemEditor_Base
  {
    // ==> DataItemEditor_Base
    // ==> DataItemEditor_WeekDay

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.WeekDay; }
    }

    // ==================================
    // ==> DataItemEditor_WeekDay
    // öffentliche Funktionen

    public DataItemEditor_WeekDay() : base()
    {
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      if (parValidBase is ValidByte)
      {
        // Shows the raw byte as a decimal number, along with the holder's Valid flag.
        return new StringObject(((ValidByte)parValidBase).Wert.ToString(), parValidBase.Valid);
      }
      return null;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      // The text is parsed but neither rewritten nor rejected, so every input passes.
      StringUtil.StringToByte(parValueString);
      return true;
    }

    public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      if (parValidBase is ValidByte)
      {
        byte val = StringUtil.StringToByte(parValueString);
        // Values above 127 are capped at 127. Holders of other types are left untouched but still
        // report success.
        if(val > 127) val = 127;
        ((ValidByte)parValidBase).ValidWert = val;
      }
      return true;
    }
  }

  // ==================================
  // ==> DataItemEditor_StartTime

  public class DataItemEditor_StartTime : DataItemEditor_Base
  {
    // ==> DataItemEditor_Base
    // ==> DataItemEditor_StartTime

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.StartTime; }
    }

    // ==================================
    // ==> DataItemEditor_StartTime
    // öffentliche Funktionen

    public DataItemEditor_StartTime() : base()
    {
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      if (parValidBase is ValidUInt16)
      {
        // The raw 16-bit value is shown as a plain decimal number.
        return new StringObject(((ValidUInt16)parValidBase).Wert.ToString(), parValidBase.Valid);
      }
      return null;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      int val = StringUtil.StringToInt(parValueString);
      // Values of 1440 or more become 1439, and the text is rewritten as that plain number.
      if(val >= 1440) val = 1439;
      parValueString = val.ToString();
      return true;
    }

    public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      if (parValidBase is ValidUInt16)
      {
        int val = StringUtil.StringToInt(parValueString);
        // Applies the same cap as CheckDataItem before storing. Holders that are not ValidUInt16
        // are ignored, and true is still returned.
        if(val >= 1440) val = 1439;
        ((ValidUInt16)parValidBase).ValidWert = (ushort)val;
      }
      return true;
    }
  }

  // ==================================
  // ==> DataItemEditor_OffsetTime

  public class DataItemEditor_OffsetTime : DataItemEditor_Base
  {
    // ==> DataItemEditor_Base
    // ==> DataItemEditor_OffsetTime

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.OffsetTime; }
    }

    // ==================================
    // ==> DataItemEditor_OffsetTime
    // öffentliche Funktionen

    public DataItemEditor_OffsetTime() : base()
    {
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      if (parValidBase is ValidInt16)
      {
        // The signed minute count is formatted with NumberMinutesToTimeString, and the true
        // argument is passed on as is.
        return new StringObject(StringUtil.NumberMinutesToTimeString(((ValidInt16)parValidBase).Wert,true), parValidBase.Valid);
      }
      return null;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      int result = 0;
      // Parsed minutes are clamped to -120..120, e.g. 150 becomes 120, and text that does not
      // parse becomes 0. The text is always rewritten and accepted.
      if(StringUtil.TimeStringToNumberMinutes(parValueString, ref result))
      {
        if(result < -120) result = -120;
        if(result > 120) result = 120;
      }
      else
      {
        result = 0;
      }

      parValueString = StringUtil.NumberMinutesToTimeString(result, true);
      return true;
    }

    public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      if (parValidBase is ValidInt16)
      {
        int result = 0;
        // Uses the same parsing, clamping and fallback to 0 as CheckDataItem before storing the
        // result as a short.
        if(StringUtil.TimeStringToNumberMinutes(parValueString, ref result))
        {
          if(result < -120) result = -120;
          if(result > 120) result = 120;
        }
        else
        {
          result = 0;
        }

        ((ValidInt16)parValidBase).ValidWert = (short)result;
      }
      return true;
    }
  }
  // ==================================
  // ==> DataItemEditor_Filename

  public  class DataItemEditor_Filename : DataItemEditor_Base
  {
    /// <summary>
    /// A filter string in the WinForms file dialog format, with description and pattern separated
    /// by '|'; the default matches all files.
    /// </summary>
    string defaultExt = "All files (*.*)|*.*";

    // ==> DataItemEditor_Base
    // ==> DataItemEditor_Filename

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.FileName; }
    }

    public string DefaultExt
    {
      get { return defaultExt; }
    }

    // ==================================
    // ==> DataItemEditor_Filename
    // öffentliche Funktionen

    public DataItemEditor_Filename() : base()
    {
    }

    public DataItemEditor_Filename(string parDefaultExt) : base()
    {
      defaultExt = parDefaultExt;
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      // IndifferentText renders as "??" and ValidText as the stored text; any other state gives
      // null.
      ValueRange.TypeValueRangeState state = parValueRange.State;

      if(state == ValueRange.TypeValueRangeState.IndifferentText)
      {
        return new StringObject("??");
      }
      else if(state == ValueRange.TypeValueRangeState.ValidText)
      {
        return new StringObject(parValueRange.text);
      }
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      // Invalid holders give null instead of text.
      if (parValidBase is ValidString && parValidBase.Valid)
      {
        return new StringObject(((ValidString)parValidBase).Text);
      }
      return null;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      return true;
    }

    public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      if (parValidBase is ValidString)
      {
        // Null or empty text clears the holder; any other text is stored as it is.
        if(parValueString == null || parValueString == string.Empty)
        {
                    ((ValidString)parValidBase).Clear();
        }
                else
        {
                    ((ValidString)parValidBase).ValidText = parValueString;
        }

                return true;
      }
      return false;
    }
  }
  // ==================================
  // ==> DataItemEditor_RGB

  public class DataItemEditor_RGB : DataItemEditor_Base
  {
    // ==> DataItemEditor_Base
    // ==> DataItemEditor_RGB

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.RGB; }
    }

    // ==================================
    // ==> DataItemEditor_RGB
    // öffentliche Funktionen

    public DataItemEditor_RGB() : base()
    {
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      if (parValidBase is ValidUInt32)
      {
        // The 32-bit colour number is rendered by ColorStringUtil, along with the holder's Valid
        // flag.
        return new StringObject(ColorStringUtil.LongColorNumberToString(((ValidUInt32)parValidBase).Wert), parValidBase.Valid);
      }
      return null;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      // A round trip through the colour number rewrites the text in the format ColorStringUtil
      // produces; the check never fails.
      uint colourNumber = ColorStringUtil.StringToLongColorNumber(parValueString);
      parValueString = ColorStringUtil.LongColorNumberToString(colourNumber);
      return true;
    }

    public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      // Holders that are not ValidUInt32 are skipped but still report success.
      if (parValidBase is ValidUInt32)
      {
        ((ValidUInt32)parValidBase).ValidWert = ColorStringUtil.StringToLongColorNumber(parValueString);
      }
      return true;
    }
  }



  // ==================================
  // ==> DataItemEditor_KnxGroupAddress

  public class DataItemEditor_KnxGroupAddress : DataItemEditor_Base
  {
    // ==> DataItemEditor_Base
    // ==> DataItemEditor_KnxGroupAddress

    // ===========================================
    // ==> DataItemEditor_Base
    // öffentliche Eigenschaften (Property)

    public override TypeDataItemEditor Type
    {
      get { return TypeDataItemEditor.KnxGroupAddress; }
    }

    // ==================================
    // ==> DataItemEditor_KnxGroupAddress
    // öffentliche Funktionen

    public DataItemEditor_KnxGroupAddress() : base()
    {
    }

    //==> DataItemEditor_Base

    public override StringObject ToStringObject(ValueRange parValueRange)
    {
      return null;
    }

    public override StringObject ToStringObject(ValidBase parValidBase)
    {
      if (parValidBase is ValidUInt16)
      {
        // The result is always marked valid, whatever the holder's own Valid flag says.
        return new StringObject(KnxUtil.ToString(((ValidUInt16)parValidBase)), true);
      }
      return null;
    }

    public override bool CheckDataItem(ref string parValueString, ref string parError)
    {
      // Parsing and reformatting rewrites the typed group address in the format KnxUtil.ToString
      // produces; the check never fails.
      ValidUInt16 groupAddress = KnxUtil.FromString(parValueString);

      parValueString = KnxUtil.ToString(groupAddress);

      return true;
    }

    public override bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
    {
      // The parsed address is copied in through SetValidUInt16; other holder types return false.
      if (parValidBase is ValidUInt16)
      {
        ((ValidUInt16)parValidBase).SetValidUInt16 = KnxUtil.FromString(parValueString);
        return true;
      }
      return false;
    }
  }
  // ==================================
}
