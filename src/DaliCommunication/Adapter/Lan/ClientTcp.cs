/*
 * Maintains one TCP client connection that reads incoming data asynchronously and passes each
 * received chunk to subscribers through a worker thread. Open first tears down any previous
 * connection, then starts the receive and send workers and begins an asynchronous connect. A
 * successful connect starts a chain of reads: each completed read queues a copy of the bytes on
 * rcvQueue and issues the next read. The receive worker takes buffers off that queue and raises
 * EventClientTcp outside the lock. Outgoing data is either written at once under the static
 * syncTcpClient lock, or queued on sndQueue for the send worker, which writes it the same direct
 * way; nearly every method swallows exceptions, so failures show only as false results or missing
 * events.
 */
using Common;
using System;
using System.Net.Sockets;
using System.Collections;
using System.Threading;

namespace DaliCommunication.Adapter.Lan
{
    public class ClientTcp
    {
        /// <summary>
        /// Carried in ClientTcpEvent.eventType; dataReceived comes with the received bytes, and
        /// error comes with the ASCII bytes of a message text.
        /// </summary>
        public enum EventType
        {
            none,
            dataReceived,
            error
        };

        private TcpClient tcpClient = null;

        public string host = "";
        public int port;

        /// <summary>
        /// A single read buffer reused by every BeginRead; this works because OnDataReceive copies
        /// the received bytes out before it issues the next read, so only one read is outstanding
        /// at a time.
        /// </summary>
        private byte[] tcpBufferIn = null;

        public event EventHandler EventClientTcp;

        /// <summary>
        /// Set by OnConnect and OnDataSend to release Open and the direct Send, which block on
        /// them; each is set before the matching End call.
        /// </summary>
        public ManualResetEvent connectDone = new ManualResetEvent(false);
        public ManualResetEvent sendDone = new ManualResetEvent(false);

        /// <summary>
        /// Holds byte[] copies filled by OnDataReceive and drained by ThreadRcv; rcvQueueLocker
        /// guards it and is the monitor both sides Wait and PulseAll on.
        /// </summary>
        private Queue rcvQueue = new Queue();
        public object rcvQueueLocker = new object();

        public Common.ThreadEx thread_Snd;

        /// <summary>
        /// Holds buffers queued by non-direct sends until ThreadSnd writes them; sndQueueLocker
        /// plays the same guard and monitor role as rcvQueueLocker.
        /// </summary>
        private Queue sndQueue = new Queue();
        public object sndQueueLocker = new object();

        public Common.ThreadEx thread_Rcv;

        /// <summary>
        /// Static, so one lock is shared by every ClientTcp instance: connecting, direct writes,
        /// closing and IsConnected on different instances serialize against each other.
        /// </summary>
        private static Object syncTcpClient = new Object();

        public ClientTcp()
        {
            tcpBufferIn = new byte[1024];
        }
        public ClientTcp(int bufferSize)
        {
            tcpBufferIn = new byte[bufferSize];
        }
        ~ClientTcp() { }

        private void StartWorker()
        {
            try
            {
                ThreadEx.StartThread(ref thread_Rcv, new ThreadEx.ThreadStartEx(ThreadRcv));  // receive thread create and start
                ThreadEx.StartThread(ref thread_Snd, new ThreadEx.ThreadStartEx(ThreadSnd));  // send thread create and start

            }
            catch { }

        }
        /// <summary>
        /// The ClientTcpEvent is passed as the sender argument with an empty EventArgs, so handlers
        /// must cast sender to read eventType and data; exceptions thrown by handlers are
        /// swallowed.
        /// </summary>
        private void FireEvent(EventType parEvent, object parData)
        {
            try
            {
                if (EventClientTcp != null)
                {
                    ClientTcpEvent e = new ClientTcpEvent();
                    e.eventType = parEvent;
                    e.data = parData;
                    EventClientTcp(e, new EventArgs());
                }
            }
            catch { }

        }
        private void StopWorker()
        {
            try
            {
                ThreadEx.StopThread(ref thread_Rcv, rcvQueueLocker);
                ThreadEx.StopThread(ref thread_Snd, sndQueueLocker);

            }
            catch { }
        }
        /// <summary>
        /// Each call hands on at most one buffer: it waits until data arrives or Terminate is set,
        /// dequeues under the lock, then raises dataReceived after leaving the lock so a slow
        /// handler does not hold up OnDataReceive. A buffer dequeued after Terminate is set is
        /// dropped.
        /// </summary>
        private void ThreadRcv(Object sender)
        {
            try
            {
                Common.ThreadEx CurrentThread = (Common.ThreadEx)sender;

                byte[] buffer = null;

                lock (rcvQueueLocker)
                {
                    while (rcvQueue.Count == 0 && !CurrentThread.Terminate)
                    {
                        System.Threading.Monitor.Wait(rcvQueueLocker);
                    }

                    if (rcvQueue.Count != 0)
                    {
                        buffer = (byte[])rcvQueue.Dequeue();
                    }
                }

                if (buffer != null && CurrentThread.Terminate == false)
                {
                    FireEvent(EventType.dataReceived, buffer);
                }

            }
            catch { }
        }
        /// <summary>
        /// Mirrors ThreadRcv for outgoing data: one queued buffer per call is written through the
        /// direct Send path, so queued sends go out in FIFO order and block this worker instead of
        /// the caller.
        /// </summary>
        private void ThreadSnd(Object sender)
        {
            try
            {
                Common.ThreadEx CurrentThread = (Common.ThreadEx)sender;

                byte[] buffer = null;

                lock (sndQueueLocker)
                {
                    while (sndQueue.Count == 0 && !CurrentThread.Terminate)
                    {
                        System.Threading.Monitor.Wait(sndQueueLocker);
                    }

                    if (sndQueue.Count != 0)
                    {
                        buffer = (byte[])sndQueue.Dequeue();
                    }
                }

                if (buffer != null && CurrentThread.Terminate == false)
                {
                    Send(buffer, true);
                }
            }
            catch { }
        }
        /// <summary>
        /// Because Close runs first, reopening discards the old socket, the pending sends and the
        /// old workers before new ones start. The wait is capped at 1000 ms while holding the
        /// static lock; a connect that completes later still starts the read chain in OnConnect,
        /// but Open has already returned false.
        /// </summary>
        public bool Open(string parHost, int parPort)
        {
            try
            {
                Close();

                StartWorker();

                host = parHost;
                port = parPort;

                connectDone.Reset();
                lock (syncTcpClient)
                {
                    tcpClient = new TcpClient();
                    tcpClient.BeginConnect(parHost, parPort, new AsyncCallback(OnConnect),
                        tcpClient);
                    connectDone.WaitOne(1000);
                }
            }
            catch { }

            return IsConnected();
        }
        /// <summary>
        /// Encodes with ASCII, so characters outside 0 to 127 become '?'; null or empty text
        /// returns false without sending anything.
        /// </summary>
        public bool Send(string parStringData, bool parDirect)
        {
            bool result = false;

            try
            {
                if (parStringData != null && parStringData.Length > 0)
                {
                    result = Send(System.Text.Encoding.ASCII.GetBytes(parStringData.ToCharArray()), parDirect);

                }
            }
            catch { }

            return result;
        }
        public bool Send(byte[] parData, int parDataSize, bool parDirect)
        {
            bool result = false;

            try
            {
                if (parData != null && parDataSize > 0)
                {
                    // Clamps the count to the array length: with a 10-byte array, a size of 20
                    // sends 10 bytes and a size of 4 sends the first 4. The copy also detaches the
                    // caller's array before it may be queued.
                    parDataSize = (parData.Length < parDataSize) ? parData.Length : parDataSize;

                    byte[] buffer = new byte[parDataSize];
                    Array.Copy(parData, buffer, parDataSize);

                    result = Send(buffer, parDirect);

                }
            }
            catch { }

            return result;
        }
        /// <summary>
        /// With parDirect false it only queues the buffer and returns true, meaning accepted rather
        /// than sent. With parDirect true it writes under the static lock and blocks until
        /// OnDataSend signals sendDone.
        /// </summary>
        private bool Send(byte[] parData, bool parDirect)
        {
            bool result = false;

            try
            {
                if (parData != null)
                {
                    if (parDirect == false)
                    {
                        lock (sndQueueLocker)
                        {
                            sndQueue.Enqueue(parData);
                            System.Threading.Monitor.PulseAll(sndQueueLocker);
                            result = true;
                        }
                    }
                    else
                    {
                        // A null tcpClient raises an error event instead. If the client exists but
                        // is not connected, GetStream throws and the catch leaves result false
                        // with no event.
                        lock (syncTcpClient)
                        {
                            if (tcpClient != null && tcpClient.GetStream() != null)
                            {
                                sendDone.Reset();
                                tcpClient.GetStream().BeginWrite(parData, 0, parData.Length, new AsyncCallback(OnDataSend), tcpClient.GetStream());
                                sendDone.WaitOne();
                                result = true;

                            }
                            else
                            {
                                string text = "Not connected to host";
                                FireEvent(EventType.error, System.Text.Encoding.ASCII.GetBytes(text.ToCharArray()));
                            }
                        }
                    }
                }
            }
            catch { }

            return result;
        }
        /// <summary>
        /// Closes the stream and client only when still connected, but always clears the reference,
        /// drops unsent queued buffers and stops both workers, all while holding the static lock.
        /// </summary>
        public void Close()
        {
            try
            {
                lock (syncTcpClient)
                {
                    if (tcpClient != null)
                    {
                        if (tcpClient.Connected)
                        {
                            if (tcpClient.GetStream() != null)
                            {
                                tcpClient.GetStream().Close();
                            }

                            tcpClient.Close();
                        }
                        tcpClient = null;
                    }
                    sndQueue.Clear();
                    StopWorker();
                }
            }
            catch { }

        }
        /// <summary>
        /// sendDone is set before EndWrite, so the waiting Send resumes without seeing any write
        /// error; such errors are swallowed here.
        /// </summary>
        private void OnDataSend(System.IAsyncResult ar)
        {
            try
            {
                sendDone.Set();

                // networkStream
                ((NetworkStream)ar.AsyncState).EndWrite(ar);
            }
            catch { }
        }

        public bool IsConnected()
        {
            bool connected = false;
            try
            {
                lock (syncTcpClient)
                {
                    if (tcpClient != null && tcpClient.Connected)
                    {
                        connected = true;
                    }
                }
            }
            catch { }

            return connected;

        }
        /// <summary>
        /// connectDone is set first so Open stops waiting. If connected, the first read starts
        /// before EndConnect; a failed connect throws in EndConnect and the exception is swallowed.
        /// </summary>
        public void OnConnect(System.IAsyncResult ar)
        {
            try
            {
                connectDone.Set();

                TcpClient client = (TcpClient)ar.AsyncState;
                if (client != null && client.Connected)
                {
                    client.GetStream().BeginRead(tcpBufferIn, 0, tcpBufferIn.Length,
                        new AsyncCallback(OnDataReceive), client.GetStream());
                }
                client.EndConnect(ar);

            }
            catch { }


        }
        /// <summary>
        /// Ends the read only while the client still counts as connected. A zero-byte read, which
        /// means the remote side closed, or a disconnected client ends the read chain, since no new
        /// BeginRead is issued.
        /// </summary>
        public void OnDataReceive(System.IAsyncResult ar)
        {
            try
            {
                if (IsConnected())
                {
                    NetworkStream networkStream = (NetworkStream)ar.AsyncState;

                    int byteTransfered = 0;
                    byte[] data = null;
                    byteTransfered = networkStream.EndRead(ar);

                    if (byteTransfered != 0)
                    {
                        data = new byte[byteTransfered];
                        Array.Copy(tcpBufferIn, data, byteTransfered);

                        // insert to receive manager
                        lock (rcvQueueLocker)
                        {
                            rcvQueue.Enqueue(data);

                            System.Threading.Monitor.PulseAll(rcvQueueLocker);
                        }

                        // Issued only after the copy is queued, so tcpBufferIn is free to be
                        // overwritten by this next read.
                        networkStream.BeginRead(tcpBufferIn, 0, tcpBufferIn.Length, new AsyncCallback(OnDataReceive), networkStream);
                    }
                }
            }
            catch { }
        }
    }
}
