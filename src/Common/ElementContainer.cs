using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Plain list of elements, null for an index out of range.
    /// </summary>
    public class ElementContainer
    {
        private List<Element> list = new List<Element>();

        public int Count { get { return list.Count; } }

        public Element this[int i]
        {
            get { return (i >= 0 && i < list.Count) ? list[i] : null; }
        }

        public void Add(Element element)
        {
            list.Add(element);
        }

        public void Clear()
        {
            list.Clear();
        }
    }
}
