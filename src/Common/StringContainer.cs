using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// List of names, used as message filter lists and descriptor name lists.
    /// </summary>
    public class StringContainer
    {
        private List<string> list = new List<string>();

        public StringContainer(params string[] items)
        {
            list.AddRange(items);
        }

        public int Count { get { return list.Count; } }

        public string this[int i] { get { return list[i]; } }

        public bool Exist(string item)
        {
            return list.Contains(item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }
    }
}
