/*
 * Keeps a list of receiver callbacks for one listener, each with its own type and name filter. A
 * change message goes to every receiver whose filter accepts it or any message chained behind it.
 * Receivers are added by Add or the OnChangeMessage event. While SendChangeMessage walks the list,
 * Remove only marks items, and marked items are dropped when the pass ends, so the list never
 * shrinks under the loop. GetTargetString lists receiver names for diagnostics.
 */
using System.Collections.Generic;
using System.Text;

namespace Common
{
	public class ChangeMessageListener
	{
		/// <summary>
		/// Shared by all listeners. Each constructor takes its current value and then increments
		/// it, so the first listener is number 0, the next 1, and so on.
		/// </summary>
		public static int counter;
		public int number; 
		
		/// <summary>
		/// True only while SendChangeMessage walks the list; Remove then marks items instead of
		/// removing them.
		/// </summary>
		private bool flagSending;
		/// <summary>
		/// Created on first Add and null until then, which every method checks. It may hold the
		/// same receiver more than once.
		/// </summary>
		private List<ChangeMessageListenerItem> list;

		public ChangeMessageListener()
		{
			number = counter++;
		}

		public event ChangeMessageEventHandler OnChangeMessage
		{
			add
			{
				// An event subscription uses filter All with no name list and no debug name, so
				// that receiver gets every message.
				Add(value, TypeMessageFilter.All, null, null);
			}
         
			remove
			{
				Remove(value);
			}
		}
      
		public void Add(ChangeMessageEventHandler receiverFunction, TypeMessageFilter messageFilter, StringContainer messageFilterList, string debugReceiverName)
		{
			if (list == null)
			{
				list = new List<ChangeMessageListenerItem>();
			}
			// There is no duplicate check: adding the same function twice makes it run twice per
			// message, and Remove must then be called twice.
			list.Add(new ChangeMessageListenerItem(receiverFunction, messageFilter, messageFilterList, debugReceiverName));
		}

		public void Remove(ChangeMessageEventHandler receiverFunction)
		{
			if (list!=null)
			{
				foreach (ChangeMessageListenerItem item in list)
				{
					// Skipping items that are already marked lets a second Remove during sending
					// find the next matching entry rather than the same one again.
					if ((item.receiverFunction == receiverFunction) && (!item.flagRemoveItem))
					{
						if (flagSending)
						{
							item.flagRemoveItem = true;
							// es ist aktiv am Senden ==> deshalb stehen lassen
							// aber markieren, dass es ?ber die Liste raus gemacht werden muss
						}
						else
						{
							// The return right after removing is needed, because going on with the
							// foreach over a changed List would throw InvalidOperationException.
							list.Remove(item);
						}
						return;
					}
				}
			}
		}

      /// <summary>
      /// Zeigt ein, ob Listener existiert/zugewiesen ist.
      /// Kann genutzt werden um zu Pr?fen, ob auf ?nderung gewartet wird.
      /// </summary>
      /// <returns></returns>
      public bool ExistListener()
      {
         // Items marked for removal are counted too, so during sending this can report true for a
         // receiver that is about to go.
         if ((list != null) && (list.Count > 0))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Zeigt ein, ob ein Listener f?r diese Message existiert.
      /// Somit kann gepr?ft werden, ob diese Message an jemand zugestellt wird
      /// und damit u.U. nicht verarbeitet werden muss.
      /// </summary>
      /// <param name="message"></param>
      /// <returns></returns>
      public bool ExistListener(ChangeMessage message)
      {
         if ((list != null)&&(list.Count>0))
         {
            foreach (ChangeMessageListenerItem item in list)
            {
               if (item.CheckFilter(message))
               {
                  return true;
               }
            }
         }
         return false;
      }

		public void SendChangeMessage(ChangeMessage message)
		{
			if (list!=null)
			{
				flagSending = true; // w?hrend des Sendens nicht die Liste ver?ndern
				// The count is taken once, so a receiver added by a callback during this pass is
				// first called on the next message. Marked items are skipped.
				int count = list.Count;
				for (int i = 0; i < count; i++)
				{
					// An exception from one receiver is reported, and the remaining receivers still
					// get the message.
					try
					{
						ChangeMessageListenerItem item = list[i];
						if (!item.flagRemoveItem)
						{
							item.SendMessage(message);
						}
					}
					catch (System.Exception e)
					{
						errorOut.Report(e, errorOut.ShowType.ErrorDebug);
					}
				}
				flagSending = false;
				// jetzt alle EMpf?nger entfernen
				for (int i = list.Count - 1; i >= 0; i--)
				{
					// The loop runs backwards so RemoveAt does not shift items still to be
					// checked. For example, with marked items at 1 and 2, removing 2 first leaves
					// index 1 valid.
					ChangeMessageListenerItem item = list[i];
					if (item.flagRemoveItem)
					{
						list.RemoveAt(i);
					}
				}
			}
		}

		public string GetTargetString()
		{
			// Builds a comma-separated list of receiver names, with "?" for unnamed ones and
			// marked items included. Names "Grid" and null give "Grid, ?"; a null or empty list
			// gives "".
			StringBuilder names = new StringBuilder();
			if (this.list != null)
			{
				foreach (ChangeMessageListenerItem listItem in this.list)
				{
					if (names.Length > 0)
					{
						names.Append(", ");
					}
					if (listItem.debugReceiverName != null)
					{
						names.Append(listItem.debugReceiverName); 
					}
					else
					{
						names.Append("?"); 
					}
				}
			}
			return names.ToString();
		}

		public string GetTargetString(ChangeMessage message)
		{
			// Same format, but only receivers whose filter accepts this message or one chained
			// behind it.
			StringBuilder names = new StringBuilder();
			if (this.list!=null)
			{
				foreach (ChangeMessageListenerItem listItem in this.list)
				{
               if (listItem.CheckFilter(message))
               {
                  if (names.Length > 0)
                  {
                     names.Append(", ");
                  }
                  if (listItem.debugReceiverName != null)
                  {
                     names.Append(listItem.debugReceiverName);
                  }
                  else
                  {
                     names.Append("?");
                  }
               }
				}
			}
			return names.ToString();
		}


		public override string ToString()
		{
			return "List: " + number;
		}


		/// <summary>
		/// One registered receiver with its own filter. flagRemoveItem marks it for removal once
		/// the current send pass ends.
		/// </summary>
		protected class ChangeMessageListenerItem
		{
			public ChangeMessageEventHandler receiverFunction;
			public string debugReceiverName;
			public TypeMessageFilter messageFilter = TypeMessageFilter.All;
			public StringContainer messageFilterList;
			public bool flagRemoveItem;

			public ChangeMessageListenerItem(ChangeMessageEventHandler receiverFunction)
			{
				this.receiverFunction= receiverFunction;
			}

			/// <summary>
			/// Passing a name list to this constructor always selects
			/// OnlyChangeMessageFilterPositiv, so only ChangeValue messages whose name is in the
			/// list get through. Without a list it uses All.
			/// </summary>
			public ChangeMessageListenerItem(ChangeMessageEventHandler receiverFunction, StringContainer messageFilterList, string debugReceiverName)
			{
				this.receiverFunction = receiverFunction;
				if (messageFilterList != null)
				{
					this.messageFilter = TypeMessageFilter.OnlyChangeMessageFilterPositiv;
					this.messageFilterList = messageFilterList;
				}
				else
				{
					this.messageFilter = TypeMessageFilter.All;
				}
				this.debugReceiverName = debugReceiverName;
			}

			public ChangeMessageListenerItem(ChangeMessageEventHandler receiverFunction, TypeMessageFilter messageFilter, StringContainer messageFilterList, string debugReceiverName)
			{
				this.receiverFunction= receiverFunction;
				this.messageFilter = messageFilter;
				this.messageFilterList = messageFilterList;
				this.debugReceiverName = debugReceiverName;
			}

         /// <summary>
         /// Sendet die RufzeichenNachricht weiter, wenn die Bedingung zutrifft.
         /// </summary>
         /// <param name="message">Rufzeichen-Nachricht</param>
			public void SendMessage(ChangeMessage message)
			{
				// A null receiver function stays in the list but is never called.
				if ((receiverFunction != null)&&(CheckFilter(message)))
				{           
					receiverFunction(message);
				}
			}

         /// <summary>
         /// Pr?ft, ob die Bedingung f?r die Weiterleitung der Rufzeichen-Nachricht zutrifft.
         /// </summary>
         /// <param name="message">Zu pr?fende Rufzeichen-Nachricht.</param>
         /// <returns>true, wenn die Rufzeichennachricht weitergeleitet wird.</returns>
         public bool CheckFilter(ChangeMessage message)
         {
            // Walks the chain from the given message and accepts as soon as one message passes.
            // The walk ends at a null link or at a message chained to itself. For example, a
            // ChangeValue whose name is not in the list, followed by an AddElement, passes a
            // ChangeMessageFilterPositiv item through the second message.
            ChangeMessage listMessage = message;
            while (true)
            {
               if (CheckFilterSingleMessage(listMessage))
               {
                  return true;
               }
               if ((listMessage.chain == null) || (listMessage == listMessage.chain))
               {
                  break;
               }
               listMessage = listMessage.chain;
            }
            return false;
         }

         public bool CheckFilterSingleMessage(ChangeMessage message)
         {
            // The Positiv and Negativ forms let every non-ChangeValue message through and filter
            // ChangeValue by name; the Only forms reject every other type. A null name list or a
            // null message name never rejects. OnlyAddRemove ignores the name list. All, and any
            // value not listed here, accepts everything.
            switch (messageFilter)
            {
               case TypeMessageFilter.ChangeMessageFilterPositiv:
                  if (message.type != TypeMessage.ChangeValue)
                  {
                     return true;
                  }
                  if (messageFilterList != null)
                  {
                     if ((message.name != null) && (messageFilterList.Exist(message.name) == false))
                     {
                        return false;
                     }
                  }
                  break;
               case TypeMessageFilter.ChangeMessageFilterNegativ:
                  if (message.type != TypeMessage.ChangeValue)
                  {
                     return true;
                  }
                  if (messageFilterList != null)
                  {
                     if ((message.name != null) && (messageFilterList.Exist(message.name) == true))
                     {
                        return false;
                     }
                  }
                  break;
               case TypeMessageFilter.OnlyChangeMessageFilterPositiv:
                  if (message.type != TypeMessage.ChangeValue)
                  {
                     return false;
                  }
                  if (messageFilterList != null)
                  {
                     if ((message.name != null) && (messageFilterList.Exist(message.name) == false))
                     {
                        return false;
                     }
                  }
                  break;
               case TypeMessageFilter.OnlyChangeMessageFilterNegativ:
                  if (message.type != TypeMessage.ChangeValue)
                  {
                     return false;
                  }
                  if (messageFilterList != null)
                  {
                     if ((message.name != null) && (messageFilterList.Exist(message.name) == true))
                     {
                        return false;
                     }
                  }
                  break;
               case TypeMessageFilter.OnlyAddRemove:
                  if ((message.type != TypeMessage.AddElement)
                     && (message.type != TypeMessage.RemoveElement)
                     && (message.type != TypeMessage.ClearContainer))
                  {
                     return false;
                  }
                  break;
            }
            return true;
         }

			public string ToString()
			{         
				// Gives, for example, "Grid - All | remove" for a marked item or "? - All" for an
				// unnamed one.
				string remove = string.Empty;
				if (flagRemoveItem)
				{
					remove = " | remove";
				}
				if (debugReceiverName != null)
				{
					return debugReceiverName + " - " + this.messageFilter + remove;
				}
				return "? - " + messageFilter + remove;
			}
		}
	}
}
