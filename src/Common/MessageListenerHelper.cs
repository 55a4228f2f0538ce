using System;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// Hilfsklasse um MessageHandling zu beschreiben.
	/// </summary>
	public class MessageListenerHelper
	{
		/// <summary>
		/// Wird ben?tigt um InvokeRequired zu pr?fen.
		/// Beachte: nur damit wird Thread synchronisiert
		/// </summary>
		private Control userControl;

		/// <summary>
		/// Wird f?r Debuginformation genutzt (innerhalb von ToString())
		/// </summary>
		public string diagnosticName;
      
		/// <summary>
		/// Die ist wichtig f?r das Callback.
		/// </summary>
		private ChangeMessageEventHandler messageHandler;

		/// <summary>
		/// Erm?glicht die Diagnostic.
		/// </summary>
		public bool flagDiagnostic;

		/// <summary>
		/// Beachte die Inhalte der ChangeMessage werden 1:1 ?bertragen und auch bei fehlender ?nderung.
		/// !!!! Systemcode !!!! wird zu viel ben?tigt.
		///  Dieser Flag wenn gesetzt zum Overwriten von incoming messagess!!
		/// </summary>
		public bool flagDisableOptimation;

		/// <summary>
		/// Definiert den Filter, der auf den Type und die Zeichenkette angewendet wird
		/// In Kombination mit messageFilterList
		/// </summary>
		public TypeMessageFilter messageFilter = TypeMessageFilter.All;

		/// <summary>
		/// Dies Liste der Signalnamen auf den der Filter angewendet werden soll
		/// </summary>
		public StringContainer messageFilterList;

		/// <summary>
		/// Verbindung zu einem Element
		/// </summary>
		private Element connectElement;

		/// <summary>
		/// Without a control, messages are handled on whatever thread delivers them.
		/// </summary>
		public MessageListenerHelper(ChangeMessageEventHandler messageHandler)
		{
			this.messageHandler = messageHandler;
		}

		public MessageListenerHelper(Control control, ChangeMessageEventHandler messageHandler)
		{
			userControl = control;
			this.messageHandler = messageHandler;
		}

		public MessageListenerHelper(Control control, ChangeMessageEventHandler messageHandler, string diagnosticName)
		{
			userControl = control;
			this.messageHandler = messageHandler;
			this.diagnosticName = diagnosticName;
		}

		/// <summary>
		/// ACHTUNG
		/// Der Autodiconnect hat eine Fehler in sich, wenn die Connection beim Changemessage aufgrund
		/// einer Methodeninitialisierung des MessageListenerHelpers erfolgt
		/// If Window==null
		///		m_MessageListenerHelper = new MessageListenerHelper();
		///		m_MessageListenerHelper.Connect(element, enableAutoDisconnect);
		///	================================================================
		///  Dann wird die falsche Verbindung wegen des doppelten Aufrufes abgemeldet.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="messageHandler"></param>
		/// <param name="enableAutoDisconnect"></param>
		/// <param name="diagnosticName"></param>
		public MessageListenerHelper(Control control, ChangeMessageEventHandler messageHandler, bool enableAutoDisconnect, string diagnosticName)
		{
			userControl = control;
			this.messageHandler = messageHandler;
			this.diagnosticName = diagnosticName;
			// falls enableAutoDisconnect gesetzt ist, werden die Verbindungen gemerkt
			if (enableAutoDisconnect)
			{
				// Only with this set does Connect record elements, so the parameterless Disconnect
				// can detach them all later.
				connectionMonitor = new ElementContainer();
			}
		}

		public MessageListenerHelper(Control control, ChangeMessageEventHandler messageHandler, string diagnosticName, bool flagDisableOptimation)
		{
			userControl = control;
			this.messageHandler = messageHandler;
			this.diagnosticName = diagnosticName;
			this.flagDisableOptimation = flagDisableOptimation;
		}

		public MessageListenerHelper(Control control, ChangeMessageEventHandler messageHandler, TypeMessageFilter messageFilter, StringContainer messageFilterList, string diagnosticName)
		{
			userControl = control;
			this.messageHandler = messageHandler;
			this.messageFilter = messageFilter;
			this.messageFilterList = messageFilterList;
			this.diagnosticName = diagnosticName;
		}

		public MessageListenerHelper(Control control, ChangeMessageEventHandler messageHandler, bool flagDisableOptimation)
		{
			userControl = control;
			this.messageHandler = messageHandler;
			this.flagDisableOptimation = flagDisableOptimation;
		}

		/// <summary>
		/// Enth?lt die verlinkten Elemente (nicht automatisch wieder entfernen)
		/// </summary>
		public ElementContainer connectionMonitor;

		/// <summary>
		/// Hier wird eine einzelne Verbindung gesetzt
		/// ?lteren Element wird hierbei entfernt
		/// </summary>
		/// <param name="element">
		/// Element an dem man sich anmeldet
		/// =null -- Es wird nur das vorhandene Element abgeklemmt
		/// </param>
		public void SingleConnect(Element element)
		{
			// The previous element is detached first, so this path keeps the helper registered
			// with at most one element.
			if (connectElement != null)
			{
				Disconnect(connectElement);
				connectElement = null;
			}
			if (element != null)
			{
				Connect(element);
				connectElement = element;
			}
		}

		/// <summary>
		/// Entfernt alle Verbindungen, die ?ber connectionMonitor bekannt sind.
		/// Der Speicher wird geleert.
		/// </summary>
		public void Disconnect()
		{
			// The single connection is released first, then every recorded element.
			if (connectElement != null)
			{
				Disconnect(connectElement);
				connectElement = null;
			}
			if (connectionMonitor != null)
			{
				for (int i = 0; i < connectionMonitor.Count; i++)
				{
					Disconnect(connectionMonitor[i]);
				}
				connectionMonitor.Clear();
			}
		}

		/// <summary>
		/// Verbindet das Element mit einem ChangeMessageListener
		/// </summary>
		/// <param name="element"></param>
		public void Connect(Element element)
		{
			if (element != null)
			{
				// The filter type is copied into the listener entry now, so a later change to
				// messageFilter affects only later connections. The name list object is shared by
				// reference.
				element.changeMessageListener.Add(this.ChangeMessageEventHandler, messageFilter, messageFilterList, this.diagnosticName);
				if (connectionMonitor!=null)
				{
					// An element connected twice is recorded twice and holds two entries. Each
					// Disconnect(element) call removes one.
					connectionMonitor.Add(element);
				}
			}
		}

		/// <summary>
		/// Verbindet den Element-Container mit einem ChangeMessageListener
		/// </summary>
		/// <param name="parElementContainer"></param>
		public void Connect(ElementContainer parElementContainer)
		{
			if (parElementContainer != null)
			{
				for (int i = 0; i < parElementContainer.Count; i++)
				{
					Element element = parElementContainer[i];
					if (element != null)
					{                  
						element.changeMessageListener.Add(this.ChangeMessageEventHandler, messageFilter, messageFilterList, this.diagnosticName);
						if (connectionMonitor!=null)
						{
							connectionMonitor.Add(element);
						}
					}
				}
			}
		}
		/// <summary>
		/// Hebt die Verbindung wieder auf
		/// </summary>
		/// <param name="element"></param>
		public void Disconnect(Element element)
		{
			if (element != null)
			{
				// A new delegate is built here. Delegates with the same target and method compare
				// equal, so the entry added by Connect is found.
				element.changeMessageListener.Remove(this.ChangeMessageEventHandler);
			}
		}

		/// <summary>
		/// Wird f?r einen R?ckrufhandler genutzt.
		/// F?ngt den Aufruf ein und das eigentliche Messagehandling wird in DlgChangeMessageEventHandler vorgenommen.
		/// </summary>
		/// <param name="message"></param>
		public void ChangeMessageEventHandler(ChangeMessage message)
		{
			// Invoke blocks until the UI thread has handled the message. Any exception from it is
			// swallowed, and that message is then not processed.
			if ((userControl != null)&&(userControl.InvokeRequired))
			{              
				try
				{
					TypeDlgChangeMessageEventHandler invoker = new TypeDlgChangeMessageEventHandler(DlgChangeMessageEventHandler); 
					userControl.Invoke(invoker, new object[]{message});
				}
				catch
				{
					// das hat eben nicht geklappt - warum? Auf jeden Fall die Message nicht
					// verarbeitet
				}
			}
			else
			{
				DlgChangeMessageEventHandler(message);
			}
		}
      
      /// <summary>
		/// ChangeMessage-Handling
		/// </summary>
		/// <param name="message"></param>
      private delegate void TypeDlgChangeMessageEventHandler(ChangeMessage message);
		/// <summary>
		/// Walks the chain and passes each message to the handler. A message that Compare finds
		/// equal to the one before is skipped unless flagDisableOptimation is set.
		/// </summary>
		private void DlgChangeMessageEventHandler(ChangeMessage message)
		{
			ChangeMessage compareMessage = message;
			ChangeMessage lastMessage = null;
			bool useFilter = false;
			while (true)
			{
				if ((!useFilter)&&(compareMessage.chain!=null))
				{
					useFilter = true;
				}
				if (flagDiagnostic)
				{
					compareMessage.DebugOut(this.diagnosticName);
				}
				if (flagDisableOptimation||(compareMessage.Compare(lastMessage) == false))
				{                 
					if (messageHandler!=null)
					{
						messageHandler(compareMessage);
					}                 
				}
				if (compareMessage.chain == null)
				{
					return; // it is ready!
				}
				lastMessage = compareMessage;
				// A message chained to itself is delivered once, then the walk stops.
				if (compareMessage == compareMessage.chain)
				{
					return; // but must only once!
				}
				compareMessage = compareMessage.chain;
			}
		}

		public override string ToString()
		{
			if (this.diagnosticName != null)
			{
				return this.diagnosticName;
			}
			if (this.userControl != null)
			{
				// Falls back to the control when no diagnostic name is set.
				return this.userControl.ToString();
			}
			return  "???";
		}
	}
}
