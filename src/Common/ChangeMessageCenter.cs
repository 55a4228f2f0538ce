using System;

namespace Common
{
	/// <summary>
	/// zentrale Nachrichtenverteilung
	/// !noch nicht thread save eingestellt!
	/// </summary>
	public class ChangeMessageCenter
	{
		/// <summary>
		/// Base unit for recall delays: AddRecallHandler divides a delay by this value to get a
		/// count of Action calls.
		/// </summary>
		public static int actionTimeInterval = 10;
		public const int maxChainCount = 30;
		public static ChangeMessageEventHandler dlgTransmittChangeMessage = null;

		private static bool useThread = false;
		private static MessageQueue sendMessageQueue =	new MessageQueue();
		private static object sendMessageQueueLocker =	new object();
		private static RecallItemContainer recallItemContainer = new RecallItemContainer();

		private static bool blockMessages = false;
		private static ChangeMessageFilterEventHandler dlgChangeMessageFilter = null;      
      
		public static void Action()
		{
			try
			{
				int chainCount = 0;
				// At most 50 queued entries are handled per call, so a flood of messages cannot
				// hold the caller indefinitely. The rest stay queued for the next call.
				int maxMessage = 50;
				ChangeMessage actualMessage = null;
				while ((sendMessageQueue.Count > 0)	&& (maxMessage > 0))
				{
					maxMessage--;
					chainCount = 0;
					lock (sendMessageQueueLocker)
					{
						actualMessage = sendMessageQueue.Dequeue();
						if (sendMessageQueue.Count > 0)
						{
							int index = 0;
							ChangeMessage chainTail = actualMessage;
							while (index < sendMessageQueue.Count)
							{
								// Later queued messages for the same listener number are taken out
								// of the queue and linked behind the current message in queue
								// order. The listener then gets one chained delivery instead of
								// many.
								if	(sendMessageQueue.queue[index].changeMessageListener.number ==
									actualMessage.changeMessageListener.number)
								{
									// A message with the same index as the current chain tail is
									// still removed from the queue but is not linked, so it is
									// dropped.
									if (chainTail.index != sendMessageQueue.queue[index].index)
									{
										chainTail.chain = sendMessageQueue.queue[index];
									}
									sendMessageQueue.queue.RemoveAt(index);
									if (chainTail.chain != null)
									{ 
										// Advance to the new tail and cut any link it still
										// carries, so an older chain is not carried along.
										chainTail = chainTail.chain;
										if (chainTail.chain != null)
										{ 
											chainTail.chain = null; 
										}
										chainCount++;
										// After 30 links merging stops. Remaining messages for
										// this listener stay queued and start a new chain in a
										// later iteration.
										if (chainCount >= maxChainCount)
										{
											break;
										}
									}
								}
								else
								{
									index++;
								}     
							}
						} 
					}      
					if (actualMessage!=null)
					{
						// Tells receivers how many messages were linked behind this one.
						actualMessage.chainCount = chainCount;
						// A failing transmit delegate is reported; the message still reaches its
						// listener and the rest of the batch goes on.
						try
						{
							if (dlgTransmittChangeMessage!=null)
							{
								dlgTransmittChangeMessage(actualMessage);
							}
						}
						catch (Exception e)
						{
							errorOut.Report(e, errorOut.ShowType.ErrorDebug);
						}
						actualMessage.SendToTheListener();
					}                    
				}   
				// Recall timers advance once per Action call, after delivery. A recall counter
				// therefore counts calls, not milliseconds.
				recallItemContainer.ActionTimer();             
               
			}
			catch (Exception e)
			{
				errorOut.Report(e, errorOut.ShowType.ErrorDebug);
			}
		}

		public static void SendChangeMessage(ChangeMessage message)
		{
			// While blocked, messages are discarded, not held back.
			if (blockMessages)
			{
				return;
			}
			if (dlgChangeMessageFilter!=null)
			{
				if (!dlgChangeMessageFilter(message))
				{
					return;
				}
			}
			try
			{
				lock(sendMessageQueueLocker)
				{
					// A message whose context is already queued is not queued a second time.
					if (!sendMessageQueue.ExistMessageContext(message))
					{
						sendMessageQueue.Enqueue(message);
						if (useThread)
						{
							// Wakes threads waiting on the lock, only when thread mode is on.
							System.Threading.Monitor.PulseAll(sendMessageQueueLocker);
						}
					}
				}
			}
			catch (Exception e)
			{
				errorOut.Report(e, errorOut.ShowType.ErrorDebug);
			}
		}
		public static void StartBlockMessages()
		{
			blockMessages = true;
		}

		public static void StopBlockMessages()
		{
			blockMessages = false;
		}

		public static void StartFilter(ChangeMessageFilterEventHandler parDlgChangeMessageFilter)
		{
			dlgChangeMessageFilter = parDlgChangeMessageFilter;
		}

		public static void StopFilter()
		{
			dlgChangeMessageFilter = null;
		}

		/// <summary>
		/// RecallHandler ?ber Callback Funktion einragen
		/// </summary>
		/// <param name="parDelay">
		/// Zeit wie lange gewartet werden soll bis das Callback aktiv wird
		/// (die Zeit muss detaillierter kleiner actionTimeInterval = 10 sein)
		/// </param> 
		/// <param name="parRecallEventHandler">
		/// Aufrufende Funktion bei Ablauf der Wartezeit
		/// </param>
		public static void AddRecallHandler(int parDelay, RecallItem.RecallEventHandler parRecallEventHandler)
		{
			AddRecallHandler(parDelay, parRecallEventHandler,null,null, null);
		}

		/// <summary>
		/// RecallHandler ?ber Callback Funktion einragen
		/// </summary>
		/// <param name="parDelay">
		/// Zeit wie lange gewartet werden soll bis das Callback aktiv wird
		/// (die Zeit muss detaillierter kleiner actionTimeInterval = 10 sein)
		/// </param> 
		/// <param name="parRecallEventHandler">
		/// Aufrufende Funktion bei Ablauf der Wartezeit
		/// </param>
		/// <param name="parTag1">
		/// Ein Tag-Feld welches noch im der RecallHandler Funktion abrufbar ist
		/// </param>
		/// <param name="parTag2">
		/// Ein Tag-Feld welches noch im der RecallHandler Funktion abrufbar ist
		/// </param>
		/// <param name="parTag3">
		/// Ein Tag-Feld welches noch im der RecallHandler Funktion abrufbar ist
		/// </param>
		public static void AddRecallHandler(int parDelay, RecallItem.RecallEventHandler parRecallEventHandler, object parTag1, object parTag2, object parTag3)
		{
			if ((parRecallEventHandler != null) && (parDelay > 0))
			{
				// Integer division, for example 25 / 10 = 2 calls. A delay below
				// actionTimeInterval gives 0, and the handler is silently not registered.
				int recallCounter = parDelay / actionTimeInterval;
				if (recallCounter > 0)
				{
					RecallItem item = new RecallItem(recallCounter, parRecallEventHandler, parTag1, parTag2, parTag3);
					recallItemContainer.Add(item);
				}
			}
		}
	}
}
