using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A list of entries with an id, a text and a cached translated text; a disabled entry keeps
    /// its place but is not handed out by index.
    /// </summary>
    public class TripleStringContainer
    {
        private class Entry
        {
            public string id;
            public string text;
            public string cacheText;
            public bool enable = true;
        }

        private List<Entry> entries = new List<Entry>();

        /// <summary>
        /// Number of entries, the disabled ones included.
        /// </summary>
        public int Count
        {
            get { return entries.Count; }
        }

        public void Add(string parId, string parText)
        {
            Entry entry = new Entry();
            entry.id = parId;
            entry.text = parText;
            entries.Add(entry);
        }

        public void ChangeEnable(string parId, bool parEnable)
        {
            Entry entry = Find(parId);
            if (entry != null)
                entry.enable = parEnable;
        }

        /// <summary>
        /// False for an index out of range or a disabled entry; the outs are then left unchanged.
        /// </summary>
        public bool GetItem(int parIndex, ref string parId, ref string parText)
        {
            string cacheText = null;
            return GetItem(parIndex, ref parId, ref parText, ref cacheText);
        }

        /// <summary>
        /// As the two-out form, and gives the cached translated text (null until one is stored).
        /// </summary>
        public bool GetItem(int parIndex, ref string parId, ref string parText, ref string parCacheText)
        {
            if (parIndex < 0 || parIndex >= entries.Count || !entries[parIndex].enable)
                return false;
            Entry entry = entries[parIndex];
            parId = entry.id;
            parText = entry.text;
            parCacheText = entry.cacheText;
            return true;
        }

        /// <summary>
        /// The text stored under the id, enabled or not; an empty string for an unknown id.
        /// </summary>
        public string GetItem(string parId)
        {
            Entry entry = Find(parId);
            return entry != null ? entry.text : string.Empty;
        }

        public void UpdateCacheText(string parId, string parCacheText)
        {
            Entry entry = Find(parId);
            if (entry != null)
                entry.cacheText = parCacheText;
        }

        public void UpdateCacheText(int parIndex, string parCacheText)
        {
            if (parIndex >= 0 && parIndex < entries.Count)
                entries[parIndex].cacheText = parCacheText;
        }

        public bool Exist(string parId)
        {
            return Find(parId) != null;
        }

        public void Clear()
        {
            entries.Clear();
        }

        private Entry Find(string parId)
        {
            foreach (Entry entry in entries)
            {
                if (entry.id == parId)
                    return entry;
            }
            return null;
        }
    }
}
