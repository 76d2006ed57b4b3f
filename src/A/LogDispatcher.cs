/*
 * Process-wide singleton that takes log entries and, after a background start, passes them through
 * a queue to a worker thread that sends each one through LLM. Start must get a name, a positive
 * port and an address; it registers them with CHM and launches the worker only when background is
 * true and LLM.Z(port, address) returns nonzero. Enqueue queues an entry only after such a start,
 * and it also calls the entry's jj unless CHM reports BHM.AB. Stop sets a volatile flag that the
 * worker polls, so the worker drains the queue before it exits.
 */
using System.Threading;
namespace A
{
    public sealed class LogDispatcher
    {
        private static LogDispatcher instance = null;
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Volatile so the worker thread sees the write from Stop without taking a lock.
        /// </summary>
        private volatile bool stopping = false;
        private Thread worker = null;
        private LockFreeQueue queue = new LockFreeQueue(100);
        private bool started = false;
        private LogDispatcher()
        {
        }
        /// <summary>
        /// The unlocked null check skips the lock once the instance exists, and the second check
        /// inside the lock keeps two racing callers from each creating one.
        /// </summary>
        public static LogDispatcher GetInstance()
        {
            if (LogDispatcher.instance == null)
            {
                lock (LogDispatcher.syncRoot)
                {
                    if (LogDispatcher.instance == null)
                    {
                        LogDispatcher.instance = new LogDispatcher();
                    }
                }
            }
            return LogDispatcher.instance;
        }
        public void Start(string name, int port, string address, bool background)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (port <= 0 || string.IsNullOrEmpty(address))
            {
                return;
            }
            CHM.I().I(port, address, name);
            if (!background)
            {
                return;
            }
            if (LLM.Z(port, address) == 0)
            {
                return;
            }
            // The flag is set before the worker exists, so Enqueue can start queuing at once, and
            // those items wait until the thread runs.
            this.started = true;
            // The lock and the null check mean repeated Start calls create at most one worker.
            lock (this)
            {
                if (this.worker == null)
                {
                    this.worker = new Thread(new ParameterizedThreadStart(LogDispatcher.Run));
                    this.worker.IsBackground = true;
                    this.worker.Start(this);
                }
            }
        }
        public void Stop(bool wait)
        {
            // Without wait, only the flag is set, and the worker finishes draining and exits on
            // its own.
            this.stopping = true;
            if (wait)
            {
                if (this.worker != null)
                {
                    // Join returns once the worker's loop ends, which happens when the queue is
                    // empty or CHM reports BHM.AB.
                    this.worker.Join();
                }
                CHM.I().js();
            }
        }
        public void Enqueue(LogEntry entry)
        {
            // After Stop, new entries are dropped even while the worker is still draining older
            // ones.
            if (this.stopping)
            {
                return;
            }
            if (this.started && CHM.I().Z() != BHM.AB)
            {
                this.queue.Enqueue(entry);
            }
            if (CHM.I().I() == BHM.AB)
            {
                return;
            }
            entry.jj();
        }
        private static void Run(object state)
        {
            LogDispatcher dispatcher = ZLM.I(state);
            bool timedOut = false;
            while (true)
            {
                // The loop exits only when a stop is requested and no items remain, so pending
                // entries are flushed first.
                if (dispatcher.queue.GetCount() <= 0L && dispatcher.stopping)
                {
                    break;
                }
                timedOut = false;
                // Any exception in one pass is swallowed, so a single failing entry does not end
                // the worker.
                try
                {
                    // When items are waiting and the state is BHM.I, jt runs first; if the state
                    // then becomes BHM.AB, the worker quits and leaves the remaining items.
                    if (dispatcher.queue.GetCount() > 0L && CHM.I().Z() == BHM.I)
                    {
                        CHM.I().jt();
                        if (CHM.I().Z() == BHM.AB)
                        {
                            break;
                        }
                    }
                    // A timeout is reported through the ref flag; nothing is sent, and the loop
                    // checks the exit condition again.
                    object item = dispatcher.queue.Dequeue(ref timedOut);
                    if (!timedOut)
                    {
                        LogEntry entry = LogEntryCast.From(item);
                        string text = entry.I();
                        LLM.Z(entry.cn, entry.Z(), text, FTL.Z(entry.cm));
                    }
                }
                catch
                {
                }
                Thread.Sleep(1);
            }
            // Runs once, after the loop has ended.
            LLM.Z();
        }
    }
}
