/*
 * Queues log entries from any thread and hands them to one background thread, which writes them to
 * a text file and calls per-category notification delegates. Each Log overload wraps its input in
 * a Message holding a time, category, logging flags, source and optional format arguments, and
 * enqueues it. The queue's event wakes ServerRun, which drains the queue through Flush. Flush
 * resolves the text through Resource, writes a line when the FILE flag is set, then calls the
 * matching delegate in raised and afterwards the ALL one. Initialize starts the thread and must
 * run before anything reaches the file; Dispose stops the thread, drains what is left without
 * notifications and closes the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Common
{
	public class AppLogbook : IAppLogbook, IDisposable
	{
		/// <summary>
		/// Milliseconds ServerRun waits per round; a round in which neither event is signaled
		/// closes and reopens the writer.
		/// </summary>
		private const int TIMEOUT = 1000;
		public static AppLogbook logbook = new AppLogbook();

		/// <summary>
		/// Culture passed to the resource lookup for file lines, so the file text comes from the
		/// en-us resources while notifications use the default lookup.
		/// </summary>
		private static readonly CultureInfo english = new CultureInfo("en-us");
		/// <summary>
		/// Signaled by Dispose to wake ServerRun at once instead of after the timeout; Initialize
		/// resets it.
		/// </summary>
		private ManualResetEvent terminateEvent = new ManualResetEvent(false);
		private ThreadEx server;
		private bool disposed;

		/// <summary>
		/// Null until Initialize and after Dispose; the Log overloads without explicit flags check
		/// it to choose file logging or MESSAGE_ONLY.
		/// </summary>
		private StreamWriter writer;
		private string path;
		/// <summary>
		/// Kept signaled by Queue while entries are waiting, which is how ServerRun learns of new
		/// work.
		/// </summary>
		private ManualResetEvent queueEvent = new ManualResetEvent(false);
		private Queue queue;
		private class Message
		{
			public readonly DateTime time;
			public readonly LogbookTypes.RaiseCategory category;
			public readonly LogbookTypes.Logging logging;
			public readonly string source;
			public readonly object message;
			public readonly object[] param;

			public Message(DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging, string source, object message, object[] param)
			{
				this.time = time;
				this.category = category;
				this.logging = logging;
				this.source = source;
				// A null source is stored as empty, so the source column of the file line is
				// blank.
				if (source == null) {
					this.source = string.Empty;
				}

				this.message = message;
				this.param = param;
			}
		}

		/// <summary>
		/// Enqueue and Dequeue both hold the queue's own lock while changing the event, so a Set
		/// from a new entry cannot be undone by a Reset meant for an entry already taken; the event
		/// is reset only when the queue is empty at that moment.
		/// </summary>
		private class Queue : Queue<Message>
		{
			private ManualResetEvent queueEvent;

			public Queue(ManualResetEvent queueEvent)
			{
				this.queueEvent = queueEvent;
			}

			/// <summary>
			/// Hides the base method; this class reaches the queue only through the Queue-typed
			/// field, so this version with lock and Set is the one used.
			/// </summary>
			public new void Enqueue(Message message)
			{
				lock (this) {
					base.Enqueue(message);
					this.queueEvent.Set();
				}
			}

			public new Message Dequeue()
			{
				Message message = null;

				lock (this) {
					message = base.Dequeue();
					// Resetting on empty keeps WaitAny in ServerRun from returning again and again
					// with nothing to flush.
					if (this.Count == 0) {
						this.queueEvent.Reset();
					}
				}

				return message;
			}
		}

		public AppLogbook()
		{
			queue = new Queue(queueEvent);
			server = new ThreadEx(ServerRun);
		}

		/// <summary>
		/// Creates or truncates the file so each session starts empty. Entries logged before this
		/// wait in the queue with queueEvent already set, so the thread flushes them on its first
		/// wait; they got MESSAGE_ONLY by default because no writer was open yet.
		/// </summary>
		public void Initialize(string path)
		{
			disposed = false;
			terminateEvent.Reset();
			this.path = path;
			new FileStream(path, FileMode.Create).Close();
			writer = new StreamWriter(path);
			server.Start();
		}

		public void Dispose()
		{
			disposed = true;
			server.Terminate = true;
			terminateEvent.Set();
			// Wait for the server thread to end (StopThread nulls only the local copy), so it no
			// longer flushes or reopens the writer while the rest is written and closed here.
			ThreadEx stopped = server;
			ThreadEx.StopThread(ref stopped, queue, Timeout.Infinite);
			// Entries left after the thread stops are written with notify false: they still reach
			// the file if flagged, but no delegates are called.
			while (0 < queue.Count) {
				Flush(false);
			}

			if (writer != null) {
				StreamWriter writer = this.writer;
				try {
					writer.AutoFlush = true;
					// Clearing the field before Close makes later Log calls default to
					// MESSAGE_ONLY and makes Flush skip writing; a failing Close is ignored.
					this.writer = null;
				}
				finally {
					try {
						writer.Close();
					}
					catch (Exception) {
					}
				}
			}
		}

		public void Log(Exception exc)
		{
			// While a writer is open, exceptions default to FILE and the other overloads below
			// default to MESSAGE_FILE; without a writer every default is MESSAGE_ONLY.
			Log(exc, LogbookTypes.RaiseCategory.ERROR, writer != null ? LogbookTypes.Logging.FILE : LogbookTypes.Logging.MESSAGE_ONLY);
		}

		public void Log(Exception exc, LogbookTypes.RaiseCategory category)
		{
			Log(exc, category, writer != null ? LogbookTypes.Logging.FILE : LogbookTypes.Logging.MESSAGE_ONLY);
		}

		public void Log(Exception exc, LogbookTypes.Logging logging)
		{
			Log(exc, LogbookTypes.RaiseCategory.ERROR, logging);
		}

		public void Log(Exception exc, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging)
		{
			queue.Enqueue(new Message(DateTime.Now, category, logging, "EXEPTION", exc, null));
		}

		public void Log(object obj)
		{
			Log(obj, LogbookTypes.RaiseCategory.INFO, writer != null ? LogbookTypes.Logging.MESSAGE_FILE : LogbookTypes.Logging.MESSAGE_ONLY);
		}

		public void Log(object obj, LogbookTypes.RaiseCategory category)
		{
			Log(obj, category, writer != null ? LogbookTypes.Logging.MESSAGE_FILE : LogbookTypes.Logging.MESSAGE_ONLY);
		}

		public void Log(object obj, LogbookTypes.Logging logging)
		{
			Log(obj, LogbookTypes.RaiseCategory.INFO, logging);
		}

		public void Log(object obj, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging)
		{
			queue.Enqueue(new Message(DateTime.Now, category, logging, "OBJECT", obj, null));
		}

		public void Log(string id)
		{
			Log(id, LogbookTypes.RaiseCategory.INFO, writer != null ? LogbookTypes.Logging.MESSAGE_FILE : LogbookTypes.Logging.MESSAGE_ONLY);
		}

		public void Log(string id, object[] param)
		{
			Log(id, LogbookTypes.RaiseCategory.INFO, writer != null ? LogbookTypes.Logging.MESSAGE_FILE : LogbookTypes.Logging.MESSAGE_ONLY, param);
		}

		public void Log(string id, LogbookTypes.RaiseCategory category)
		{
			Log(id, category, writer != null ? LogbookTypes.Logging.MESSAGE_FILE : LogbookTypes.Logging.MESSAGE_ONLY);
		}

		public void Log(string id, LogbookTypes.RaiseCategory category, object[] param)
		{
			Log(id, category, writer != null ? LogbookTypes.Logging.MESSAGE_FILE : LogbookTypes.Logging.MESSAGE_ONLY, param);
		}

		public void Log(string id, LogbookTypes.Logging logging)
		{
			Log(id, LogbookTypes.RaiseCategory.INFO, logging, null);
		}

		public void Log(string id, DateTime time, LogbookTypes.Logging logging)
		{
			// Takes the caller's time instead of DateTime.Now and leaves the source empty.
			Log(null, id, time, LogbookTypes.RaiseCategory.INFO, logging, null);
		}

		public void Log(string source, string id, DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging)
		{
			Log(source, id, time, category, logging, null);
		}

		public void Log(string id, LogbookTypes.Logging logging, object[] param)
		{
			Log(id, LogbookTypes.RaiseCategory.INFO, logging, param);
		}

		public void Log(string id, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging)
		{
			queue.Enqueue(new Message(DateTime.Now, category, logging, null, id, null));
		}

		public void Log(string id, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging, object[] param)
		{
			queue.Enqueue(new Message(DateTime.Now, category, logging, null, id, param));
		}

		public void Log(string source, string id, DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging, object[] param)
		{
			queue.Enqueue(new Message(time, category, logging, source, id, param));
		}

		/// <summary>
		/// Handles exactly one entry, so callers loop while Count is above zero; notify is true on
		/// the server thread and false during Dispose.
		/// </summary>
		private void Flush(bool notify)
		{
			Message message = queue.Dequeue();
			string logtext = string.Empty;
			string eventText = string.Empty, eventTextSpecified = string.Empty;
			if (message.message is string) {
				eventText = message.message as string;
				eventTextSpecified = Resource.GetString(eventText);
			}
			else if (message.message is Exception) {
				eventText = (message.message as Exception).Message;
				// For an exception its Message is used as the id, and the specified text is the
				// IDS_ExceptionOccurred template filled with the exception's type.
				eventTextSpecified = string.Format(Resource.GetString("IDS_ExceptionOccurred"), message.message.GetType());
			}
			else {
				eventText = message.message.ToString();
				eventTextSpecified = Resource.GetString(eventText);
			}

			// id keeps the raw key for the English lookup below, while eventText becomes its
			// default resource string for the notifications.
			string id = eventText;
			eventText = Resource.GetString(eventText);

			// Only messages with the FILE flag reach the file, as "time in round-trip format;
			// category; source; text" using the English resource string of the id.
			if ((message.logging & LogbookTypes.Logging.FILE) != 0) {
				string stringEnglish = Resource.GetString(id, english);
				if (message.param != null) {
					// Example: with param {3} and an English string "Count {0}", a string id gives
					// a line ending in "INFO; ; Count 3".
					logtext = string.Format("{0}; {1}; {2}; {3}\n", message.time.ToString("o"), message.category.ToString(), message.source, string.Format(stringEnglish, message.param));
				}
				else {
					logtext = string.Format("{0}; {1}; {2}; {3}\n", message.time.ToString("o"), message.category.ToString(), message.source, stringEnglish);
				}

				if (writer != null) {
					writer.Write(logtext);
				}
			}

			if (notify) {
				if (raised[(int)message.category] != null) {
					// Arguments are applied only when the text holds {0}; once formatted it
					// normally no longer does, so the ALL block below does not format the text
					// again.
					if (message.param != null && eventText.Contains("{0}")) {
						eventText = string.Format(eventText, message.param);
						if (eventTextSpecified.Contains("{0}")) {
							eventTextSpecified = string.Format(eventTextSpecified, message.param);
						}
					}

					raised[(int)message.category](message.time, message.category, message.logging, eventText, eventTextSpecified);
				}

				// The ALL handler gets every entry after the category handler, with the same
				// texts.
				if (raised[(int)LogbookTypes.RaiseCategory.ALL] != null) {
					if (message.param != null && eventText.Contains("{0}")) {
						eventText = string.Format(eventText, message.param);
						if (eventTextSpecified.Contains("{0}")) {
							eventTextSpecified = string.Format(eventTextSpecified, message.param);
						}
					}

					raised[(int)LogbookTypes.RaiseCategory.ALL](message.time, message.category, message.logging, eventText, eventTextSpecified);
				}
			}
		}

		#region Private Server Function

		private void ServerRun(object sender)
		{
			// Loops until Dispose sets Terminate; case 0 only returns control to this check.
			while (!server.Terminate) {
				switch (WaitHandle.WaitAny(new WaitHandle[] { terminateEvent, queueEvent }, TIMEOUT)) {
					case 0: break;
					case 1: while (0 < queue.Count) {
							Flush(true);
						}

						break;
					// After a second with no entries, closing flushes buffered text to disk and
					// the writer reopens in append mode; skipped once Dispose has begun, so the
					// file Dispose is closing is not reopened.
					case WaitHandle.WaitTimeout:
						if (!disposed) {
							if (writer != null) {
								writer.Close();
							}

							writer = new StreamWriter(path, true);
						}

						break;
				}
			}
		}

		#endregion

		#region Logging

		private static Raised all = null;
		private static Raised info = null;
		private static Raised warning = null;
		private static Raised error = null;
		private static Raised fatal = null;
		private static Raised none = null;
		private static Raised debug = null;

		/// <summary>
		/// Flush indexes this array by the category's integer value and by ALL, so the element
		/// order has to match RaiseCategory's numbering. The initializer copies the fields' values
		/// at class setup, so handlers must be stored in the array elements; assigning the fields
		/// later does not change the array.
		/// </summary>
		public static Raised[] raised = { info, warning, error, fatal, none, debug, all };
		#endregion
	}
}
