using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace Common
{
	/// <summary>
	/// Pairs of linked elements in which any element appears in at most one pair, in either slot.
	/// Identity is by reference.
	/// </summary>
	public class DoubleElementContainer : IEnumerable
	{
        private List<DoubleElement> data = new List<DoubleElement>();

        /// <summary>
        /// One pair. Either side may be null, but Add never stores a pair with both sides null.
        /// </summary>
        public class DoubleElement
        {
            public Element e1;
            public Element e2;
            public DoubleElement(Element parE1, Element parE2)
            {
                this.e1 = parE1;
                this.e2 = parE2;
            }
        }


		/// <summary>
		/// Anzahl der Einträge im Container
		/// </summary>
		public int Count
		{
			get { return this.data.Count; }
		}

		/// <summary>
		/// Indexer für den Zugriff auf die einzelnen Objekte
		/// </summary>
		/// <param name="i">Index auf das gesuchte Objekt</param>
		/// <returns>Objektreferenz</returns>
        [Browsable(false)] 
		public DoubleElement this[int i]
		{
			get
			{
                // An index out of range returns null instead of throwing.
                if (i >= 0 && this.data != null && i < this.data.Count)
                {
                    return this.data[i];
                }
                else return null;
			}
		}
		 
		/// <summary>
		/// Um den Container mittels 'foreach' durchlaufen zu können, muss die Klasse von IEnumerable abgeleitet werden.
		/// Hierzu ist es notwendig, die folgende Methode mit genau diesem Inhalt zu implementieren
		/// </summary>
		/// <returns>IEnumerator Instanz</returns>
		public IEnumerator GetEnumerator()
		{
			return this.data.GetEnumerator();
		}

        /// <summary>
        /// Überprüft, ob der parameter im Container vorhanden ist
        /// </summary>
        /// <param name="parElement">Prüf Parameter</param>
        /// <returns>Vorhanden Flag</returns>
        public bool Contains(Element parElement)
        {
            foreach (DoubleElement item in this.data)
            {
                // Matches by reference in either slot, so Contains(null) is true when any pair has
                // a null side.
                if (object.ReferenceEquals(item.e1, parElement) || object.ReferenceEquals(item.e2, parElement))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Zufügen eines Doppelelementes
        /// </summary>
        /// <param name="parE1">Element 1 oder null</param>
        /// <param name="parE2">Element 2 oder null</param>
        /// <returns>Statusflag (@true erfolgreich)</returns>
        public bool Add(Element parE1, Element parE2)
        {
            bool ret = false;
            // Rejects the pair if both sides are null or if either side already belongs to a pair.
            // Example: after Add(a, b), Add(b, c) returns false and c is not stored.
            if (parE1 != null || parE2 != null)
            {
                if (parE1 == null || !this.Contains(parE1))
                {
                    if (parE2 == null || !this.Contains(parE2))
                    {
                        this.data.Add(new DoubleElement(parE1, parE2));
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Entfernt ein Doppelelement
        /// </summary>
        /// <param name="parElement">Element oder null</param>
        public void Remove(Element parElement)
        {
            // Removes only the first pair that holds the element, and the partner element leaves
            // with it.
            foreach (DoubleElement item in this.data)
            {
                if (object.ReferenceEquals(item.e1, parElement) || object.ReferenceEquals(item.e2, parElement))
                {
                    this.data.Remove(item);
                    // Leaving the loop right after removal is required; continuing the foreach
                    // over the changed list would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// Löschen des Containers
        /// </summary>
        public void Clear()
        {
            this.data.Clear();
        }

        public void DebugOut()
        {
            foreach (DoubleElement item in this.data)
            {
                if (item.e1 != null)
                {
                    item.e1.ToString();
                }
                if (item.e2 != null)
                {
                    item.e2.ToString();
                }
            }
        }
    }
}
