using System.Collections.Generic;

namespace Common
{
    [System.Flags]
    public enum TypeDataItemDescriptorFlags
    {
        Nothing = 0,
        ChangeItem = 1,
    }

    public enum TypeDataItemFormat
    {
        Nothing,
        RealColour,
        ColourTemperature,
        XY,
    }

    /// <summary>
    /// Describes one data item: its name, the default column width, its text ids, its editor.
    /// </summary>
    public class DataItemDiscriptor
    {
        public string Name;
        public int Width;
        public string TextId;
        public string CategoryId;
        public TypeDataItemDescriptorFlags Flags;
        public TypeDataItemFormat TypeDataItemFormat;
        public DataItemEditor_Base DataItemEditor;
        public bool ScanOnlyIfInvalid;

        public DataItemDiscriptor(string name)
        {
            Name = name;
        }

        public DataItemDiscriptor(string name, int width)
        {
            Name = name;
            Width = width;
        }

        /// <summary>
        /// A descriptor with its text and category ids; changeItem marks it as writable.
        /// </summary>
        public DataItemDiscriptor(string name, string textId, string categoryId, bool changeItem)
        {
            Name = name;
            TextId = textId;
            CategoryId = categoryId;
            if (changeItem)
                Flags = TypeDataItemDescriptorFlags.ChangeItem;
        }
    }

    public class DataItemDiscriptorList
    {
        public List<DataItemDiscriptor> list = new List<DataItemDiscriptor>();

        public int Count { get { return list.Count; } }

        public DataItemDiscriptor this[int i] { get { return list[i]; } }

        public void AddItem(DataItemDiscriptor item)
        {
            list.Add(item);
        }

        /// <summary>
        /// Adds a plain descriptor of this name.
        /// </summary>
        public void AddItem(string name)
        {
            list.Add(new DataItemDiscriptor(name));
        }

        public void AddList(DataItemDiscriptorList other)
        {
            if (other != null)
                list.AddRange(other.list);
        }

        /// <summary>
        /// The first descriptor with the name, or null.
        /// </summary>
        public DataItemDiscriptor GetDataItemByName(string name)
        {
            foreach (DataItemDiscriptor item in list)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }
    }
}
