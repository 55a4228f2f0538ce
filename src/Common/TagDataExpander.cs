/*
 * Holds several objects in insertion order so they can travel together where only one tag object
 * fits. Lookups past the end return null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    public  class TagDataExpander
    {
        public int Count { get { return list.Count; } }

        private List<object> list = new List<object>();
        //=========================================================

        public TagDataExpander() { }

        public TagDataExpander(object tag_1)
        {
            Add(tag_1);
        }

        public TagDataExpander(object tag_1, object tag_2)
        {
            Add(tag_1);
            Add(tag_2);
        }

        public void Add(object tag)
        {
            list.Add(tag);
        }

        public object Get(int index)
        {
            // Only the upper bound is checked. A negative index reaches the List indexer, which
            // throws ArgumentOutOfRangeException.
            if (index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        public bool Check(int parIndex, string parTxt)
        {
            if (parIndex < list.Count)
            {
                object o = list[parIndex];
                // Non-string entries, including null ones, never match. String matching is exact
                // and case-sensitive.
                if (o is string)
                {
                    string s = (string)o;
                    if (parTxt == s)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
