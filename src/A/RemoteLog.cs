/*
 * Static entry point over the shared dispatcher. Initialize starts the dispatcher in background
 * mode. Each Write overload wraps its input in a LogMessage and then a LogEntry and hands it to
 * Enqueue. Shutdown stops the dispatcher and waits for its worker.
 */
namespace A
{
    public static class RemoteLog
    {
        public static void Initialize(string name, int port, string address)
        {
            LogDispatcher.GetInstance().Start(name, port, address, true);
        }
        /// <summary>
        /// The category argument is ignored.
        /// </summary>
        public static void Write(string category, LogMessage message)
        {
            RemoteLog.Write(message);
        }
        public static void Write(string text)
        {
            LogMessage message = new LogMessage(text);
            RemoteLog.Write(message);
        }
        public static void Write(string text, string name, int port, string address)
        {
            LogMessage message = new LogMessage(text);
            RemoteLog.Write(message, name, port, address);
        }
        public static void Write(LogMessage message)
        {
            LogEntry entry = new LogEntry(message);
            LogDispatcher.GetInstance().Enqueue(entry);
        }
        public static void Write(LogMessage message, string name, int port, string address)
        {
            // The target is applied to the message only when the name, port and address are all
            // valid; otherwise the message is enqueued unchanged.
            if (!string.IsNullOrEmpty(name) && port > 0 && !string.IsNullOrEmpty(address))
            {
                message.I(name, port, address);
            }
            LogEntry entry = new LogEntry(message);
            LogDispatcher.GetInstance().Enqueue(entry);
        }
        public static void Shutdown()
        {
            LogDispatcher.GetInstance().Stop(true);
        }
    }
}
