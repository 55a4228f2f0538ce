/*
 * Lists the editor kinds and the abstract base every data item editor derives from. A subclass
 * names its kind through Type and overrides only what it handles; the rest keep the defaults of
 * null, 0 or false.
 */
namespace Common
{
    public enum TypeDataItemEditor
    {
        Bool,
        ListToString,
        ListToByte,
        Number,
        WeekDay,
        StartTime,
        OffsetTime,
        FileName,
        RGB,
        KnxGroupAddress,
    }

    /// <summary>
    /// Formats, checks and sets one kind of data item value; a DataItemDiscriptor carries one. The
    /// defaults show nothing and accept nothing.
    /// </summary>
    public abstract class DataItemEditor_Base
    {
        public abstract TypeDataItemEditor Type { get; }

        public virtual StringObject ToStringObject(byte[] parArray)
        {
            return null;
        }

        public virtual StringObject ToStringObject(ValueRange parValueRange)
        {
            return null;
        }

        public virtual StringObject ToStringObject(ValidBase parValidBase)
        {
            return null;
        }

        /// <summary>
        /// ListCount and ListGetItem together expose a choice list by index; the default count of 0
        /// means no choices.
        /// </summary>
        public virtual int ListCount()
        {
            return 0;
        }

        public virtual string ListGetItem(int parIndex)
        {
            return null;
        }

        /// <summary>
        /// Returning false rejects the value. Because both strings are passed by ref, an override
        /// can hand back a reworked value text and an error text.
        /// </summary>
        public virtual bool CheckDataItem(ref string parValueString, ref string parError)
        {
            return false;
        }

        public virtual bool SetDataItem(ref string parValueString, ref string parError, ValidBase parValidBase)
        {
            return false;
        }

        public virtual bool SetDataItem(ref string parValueString, ref string parError, ref byte[] parArray)
        {
            return false;
        }
    }
}
