/*
 * Collects button descriptions (a tooltip, an image, a click handler and an optional tag) in a
 * list that Add fills and that foreach or the indexer reads. The list is created lazily by the
 * first Add or GetEnumerator call, so Count and the indexer must cope with it still being null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

namespace Common
{
    public class ButtonParameterContainer : IEnumerable
    {
        /// <summary>
        /// Stays null until the first Add or enumeration, and outside code can read or replace it
        /// directly because it is public.
        /// </summary>
        public List<ButtonParameter> container;

        /// <summary>
        /// Anzahl der Einträge im Container
        /// </summary>
        public int Count
        {
            get { return this.container == null ? 0 : this.container.Count; }
        }

        /// <summary>
        /// Indexer für den Zugriff auf die einzelnen Objekte
        /// </summary>
        /// <param name="i">Index auf das gesuchte Objekt</param>
        /// <returns>Objektreferenz</returns>
		[Browsable(false)] 
        public ButtonParameter this[int i]
        {
            get
            {
                // A negative or too-large index and a missing list both yield null instead of
                // throwing; for example, index 3 on a container with two entries returns null.
                if (i >= 0 && this.container != null && i < this.container.Count)
                {
                    return this.container[i];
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
            // Creating the list here lets foreach run over a container that was never filled,
            // without the caller checking for null.
            if (this.container == null)
                this.container = new List<ButtonParameter>();
            return this.container.GetEnumerator();
        }

        public ButtonParameterContainer()
        {
        }

        public void Add(ButtonParameter parButtonParameter)
        {
            // Null entries are dropped silently, so every stored item is non-null as long as only
            // Add fills the list.
            if (parButtonParameter != null)
            {
                if (this.container == null)
                    this.container = new List<ButtonParameter>();
                this.container.Add(parButtonParameter);
            }
        }
        public void Add(string parTooltip, Image parImage, EventHandler parClickEventHandler)
        {
            this.Add(new ButtonParameter(parTooltip, parImage, parClickEventHandler));
        }
        public void Add(string parTooltip, Image parImage, EventHandler parClickEventHandler, object parTag)
        {
            this.Add(new ButtonParameter(parTooltip, parImage, parClickEventHandler, parTag));
        }
    }

    public class ButtonParameter
    {
        public string tooltip;
        public Image image;
        public EventHandler clickEventHandler;
        public object tag;

        public ButtonParameter(string parTooltip, Image parImage, EventHandler parClickEventHandler)
        {
            this.tooltip = parTooltip;
            this.image = parImage;
            this.clickEventHandler = parClickEventHandler;
        }
        /// <summary>
        /// With the three-argument constructor the tag stays null; this overload is the only one
        /// that sets it.
        /// </summary>
        public ButtonParameter(string parTooltip, Image parImage, EventHandler parClickEventHandler, object parTag)
        {
            this.tooltip = parTooltip;
            this.image = parImage;
            this.clickEventHandler = parClickEventHandler;
            this.tag = parTag;
        }
    }
}
