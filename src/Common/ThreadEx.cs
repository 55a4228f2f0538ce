using System.Threading;

namespace Common
{
    /// <summary>
    /// A background thread that calls its ThreadStartEx again and again until Terminate is set.
    /// </summary>
    public class ThreadEx
    {
        public delegate void ThreadStartEx(object sender);

        public volatile bool Terminate;
        private ThreadStartEx start;
        private Thread thread;

        public ThreadEx(ThreadStartEx start)
        {
            this.start = start;
        }

        public void Start()
        {
            Terminate = false;
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run()
        {
            while (!Terminate)
            {
                start(this);
            }
        }

        public static void StartThread(ref ThreadEx threadEx, ThreadStartEx start)
        {
            threadEx = new ThreadEx(start);
            threadEx.Start();
        }

        /// <summary>
        /// Sets Terminate, wakes the thread waiting on the locker and waits at most timeout ms for
        /// it to end. By default it does not wait: a caller may hold a lock the thread still needs
        /// (ClientTcp.Close), and the thread ends by itself once it is free.
        /// </summary>
        public static void StopThread(ref ThreadEx threadEx, object locker, int timeout = 0)
        {
            if (threadEx == null)
                return;
            threadEx.Terminate = true;
            lock (locker)
            {
                Monitor.PulseAll(locker);
            }
            if (threadEx.thread != null && threadEx.thread != Thread.CurrentThread)
                threadEx.thread.Join(timeout);
            threadEx = null;
        }
    }
}
