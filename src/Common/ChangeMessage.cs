using System;
using System.Collections.Generic;
using System.Text;

namespace Common {
	/// <summary>
	/// Zur Bearbeitung dem Elementbaum mitzugebender Änderungsdaten.
	/// 
	/// Erst tritt eine Anforderung für
	/// eine Änderung in der GUI auf. Diese Änderung muss erst zum 
	/// Änderungszielobjekt übertragen werden. Anschliessend sind 
	/// die Änderungsfolgen auszuwerten und an die nächste GUI 
	/// weiterzuleiten.
	/// <code>
	/// Änderungsablauf
	/// 	==============================================================================
	/// 	Element							| Funktion	 
	/// 	------------------------------------------------------------------------------
	/// 	A-panel GUI						| Änderungsabfrage
	/// 	------------------------------------------------------------------------------
	/// 				Referenz auf eine durch Änderung betroffene Datenkomponente
	/// 	------------------------------------------------------------------------------
	/// 	     \/ 							| alte Datenkomponente austragen
	/// 	------------------------------------------------------------------------------
	/// 									| Änderungsnachricht erzeugen 
	/// 	------------------------------------------------------------------------------
	/// 				Referenz auf die geänderte Datenkomponente
	/// 	------------------------------------------------------------------------------
	/// 	     \/ 							| neue Datenkomponente eintragen
	/// 	------------------------------------------------------------------------------
    ///                                     | Äderung an Nachbarn weiterreichen
	/// 	------------------------------------------------------------------------------
    ///                                     wenn definierten Operationen und Nachbar
    /// 									vorhanden:
	/// 									wandert die Änderung zum nächsten Nachbar
	/// 									und wird dort auch ausgeführt.
    /// 									Aufgrund einer eventuellen continue Klausel kann
	/// 									die Änderung nicht von allen Elementen bearbeitbar sein,
	/// 									da zu einer Zeit bis auf die aktuelle Operation immer zwei Objkete
	/// 									in der Verarbeitung sind.
	/// 									Somit wird die Änderung an jedes Element im Elementbaum weitergegeben
	/// </code>
	/// 
	/// Sind im Änderungsverlauf alle Änderungsdaten in Elementbaumtaugliche 
	/// Datenkomponenten überführt, werden die Änderungsfolgen ausgewertet 
	/// und die neue GUI gesetzt.
	/// 
	/// Je nach Auslösungstyp der Motifikation kann die Referenze jedoch nicht angegeben werden.
	/// Entsprechende Typen sind Hinzufügen und Löschen von Datenkomponenten.
	/// </summary>
	public class ChangeMessage {
        
        /// <summary>
        /// Änderungsclassifier
        /// </summary>
        public TypeMessage type;

		/// <summary>
		/// Zielobject für die Benachrichtigung
		/// </summary>
        public ChangeMessageListener changeMessageListener;

		/// <summary>
		/// Änderungsobject für die Benachrichtigung
		/// </summary>
        public Element element;			

        /// <summary>
		/// Name der Daten um die es Geht
		/// </summary>
        public string name;
		

		/// <summary>
		/// Quelle der Änderung
		/// </summary>
        public Element source;
        /// <summary>
        /// Counts how many times the message has been copied on its way through the tree. As a byte
        /// it wraps after 255.
        /// </summary>
        public byte jumps = 0;

		/// <summary>
		/// Änderungskette
		/// </summary>
        public ChangeMessage chain;
		
		/// <summary>
		/// Anzahl der Ketten
		/// </summary>
		public int chainCount;
		
		/// <summary>
		/// Indexzähler
		/// </summary>
		private static int indexCounter;

		/// <summary>
		/// Index für Queueing
		/// </summary>
		public int index;

		/// <summary>
		/// Getter für Zählerstand
		/// </summary>
		public static int IndexCounter
		{
			get
			{
				return indexCounter;
			}

		}


		/// <summary>
		/// ChangeMessage Constructor
		/// </summary>
		/// <param name="element">Element</param>
		/// <param name="type">TypeMessage</param>
		public ChangeMessage(Element element, TypeMessage type)
		{
			this.element = element;
			this.type = type;
			// Each construction takes the next value of the shared static counter, so index shows
			// creation order across all messages.
			index = indexCounter++;
		}

        /// <summary>
        /// ChangeMessage Constructor
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="name">String</param>
        public ChangeMessage(Element element, string name)
		{
			this.element = element;
			this.name = name;
			index = indexCounter++;
		}

        public ChangeMessage()
        {
            index = indexCounter++;
        }
        
        public ChangeMessage(Element element, TypeMessage type, string name)
		{
			this.element = element;
			this.type = type;
			this.name = name;
			index = indexCounter++;
		}				

        /// <summary>
        /// Copies type, element, name and source only, one jump further. The listener, chain and
        /// chainCount are not taken over, and the copy gets a new index.
        /// </summary>
        public ChangeMessage(ChangeMessage message)
        {
            this.type = message.type;
            this.element = message.element;
            this.name = message.name;
            this.source = message.source;
            jumps = (byte)(message.jumps + 1);
            index = indexCounter++;
		}
       		
		/// <summary>
		/// Überprüft, ob ein Listener vorhanden ist
		/// </summary>
		/// <returns>Flag für vorhanden</returns>
		public bool ExistListener()
		{
			// Checks both that a listener is set and that the listener itself reports a target.
			return changeMessageListener != null && (changeMessageListener.ExistListener());
		}

		/// <summary>
		/// Sendet eine Änderungsnachricht zum Listener
		/// </summary>
		public void SendToTheListener()
		{
            // Needs a listener; call ExistListener first.
            changeMessageListener.SendChangeMessage(this);
		}
		
		/// <summary>
		/// Vergleicht zwei ChangeMessages
		/// </summary>
        /// <param name="message">ChangeMessag-Objekt mit dem die Vergliechen werden soll</param>
        /// <returns>Ergebnis des Vergleiches</returns>
        public bool Compare(ChangeMessage message)
		{
			// Messages are equal only with the same listener, type and element. For ChangeValue
			// the data name must match too.
			if(message != null
                && message.changeMessageListener == this.changeMessageListener
				&& message.type == this.type
				&& message.element == this.element)
			{
				if(message.type == TypeMessage.ChangeValue)
				{
					if(message.name == this.name)
						return true;
				}
				else return false;
			}
			return false;
		}
		/// <summary>
		/// Informationstext der ChangeMessage
		/// </summary>
		public override string ToString()
		{
            StringBuilder builder = new StringBuilder();
            if (this.source != null)
            {
                builder.Append(this.source.Name);
                builder.Append(" -> [");
            }
            else
            {
                builder.Append("?? -> [");
            }
            builder.Append(this.jumps.ToString());
            builder.Append("] -> ");
            // Needs a listener, or this throws.
            builder.Append(this.changeMessageListener.GetTargetString(this));
			builder.Append(" -> ");
            builder.Append(this.type.ToString());
            switch (this.type)
            {
                case TypeMessage.ChangeValue:
                    // A null name is shown as 'All', meaning a change of all values of the
                    // element.
                    if (this.name == null)
                    {
                        builder.Append(": 'All'");
                    }
                    else
                    {
                        builder.Append(": '");
                        builder.Append(this.name);
                        builder.Append("'");
                    }
                    break;
                case TypeMessage.AddElement:
                    if (this.element != null)
                    {
                        builder.Append(": ");
                        builder.Append(this.element.ToString());
                    }
                    break;
            }
			return builder.ToString();
		}
        /// <summary>
        /// Testfunktion zum Aufbau eines Beschreibungstextes des Änderungsprozesses
        /// </summary>
        /// <param name="optionInfo">Optionaler vorangestellter Text</param>
        public void DebugOut(string optionInfo)
        {
            StringBuilder builder = new StringBuilder();
            if (optionInfo != null)
            {
                builder.Append(optionInfo);
                builder.Append(" -> ");
            }
            switch (this.type)
			{
                case TypeMessage.ChangeValue:
                    if (this.element != null)
                    {
                        builder.Append("Change: " + this.name + " (" + this.element.ToString() + ")");
                    }
                     else
                    {
                        builder.Append("Change: " + this.name);
                    }
                    break;

                case TypeMessage.AddElement:
                    // AddElement and RemoveElement need an element here; with null this throws.
                    builder.Append("Add: (" + this.element.ToString() + ")");
                    break;

                case TypeMessage.RemoveElement:
                    builder.Append("Remove: (" + this.element.ToString() + ")");
                    break;

                 case TypeMessage.ClearContainer:
                    builder.Append("Clear Container");
                    break;

                case TypeMessage.ChangeOrder:
                    builder.Append("Change Order");
                    break;

                case TypeMessage.ChangeOrderUp:
                case TypeMessage.ChangeOrderDown:
                    break;

                default:
                    break;
            }
        }
	}

    /// <summary>
    /// First-in, first-out list of change messages.
    /// </summary>
    public class MessageQueue
    {
        public List<ChangeMessage> queue = new List<ChangeMessage>();

        public int Count
        {
            get
            {
                return this.queue.Count;
            }
        }

        public void Enqueue(ChangeMessage message)
        {
            queue.Add(message);
        }
        
        public ChangeMessage Dequeue()
        {
            if (queue.Count > 0)
            {
                ChangeMessage message = queue[0];
                // Removing from the front moves every remaining entry, so the cost grows with the
                // queue length.
                queue.RemoveAt(0);
                return message;
            }
            // Returns null for an empty queue instead of throwing.
            return null;
        }

        public bool ExistMessageContext(ChangeMessage message)
        {
            if (message != null)
            {
                for (int i = 0; i < queue.Count; i++)
                {
                    // Each queued message is compared with the new one, so the listener, type and
                    // element rules of Compare decide what counts as already queued.
                    if (queue[i].Compare(message))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
