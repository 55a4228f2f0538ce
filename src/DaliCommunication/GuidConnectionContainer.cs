using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Collects, while a file is read, the elements read with a guid and the links that name a
    /// guid; Reconnect hands each link its element once the whole file is read.
    /// </summary>
    public class GuidConnectionContainer
    {
        private readonly Dictionary<string, Element> elements = new Dictionary<string, Element>();
        private readonly List<KeyValuePair<string, Action<Element>>> links = new List<KeyValuePair<string, Action<Element>>>();

        public void Add(Element element)
        {
            if (element != null && element.guid != null && element.guid.Valid)
                elements[element.guid.Text] = element;
        }

        public void AddLink(string guid, Action<Element> connect)
        {
            links.Add(new KeyValuePair<string, Action<Element>>(guid, connect));
        }

        /// <summary>
        /// Links whose guid was not read stay unconnected.
        /// </summary>
        public void Reconnect()
        {
            foreach (KeyValuePair<string, Action<Element>> link in links)
            {
                Element element;
                if (link.Key != null && elements.TryGetValue(link.Key, out element))
                    link.Value(element);
            }
            links.Clear();
        }
    }
}
