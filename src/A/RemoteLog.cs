namespace A
{
    public static class RemoteLog
    {
        public static void Initialize(string name, int port, string address)
        {
            LogDispatcher.GetInstance().Start(name, port, address, true);
        }
        /// <summary>
        /// Category is ignored. The message goes through the plain Write path.
        /// </summary>
        public static void Write(string category, SFM message)
        {
            RemoteLog.Write(message);
        }
        public static void Write(string text)
        {
            SFM message = new SFM(text);
            RemoteLog.Write(message);
        }
        public static void Write(string text, string name, int port, string address)
        {
            SFM message = new SFM(text);
            RemoteLog.Write(message, name, port, address);
        }
        public static void Write(SFM message)
        {
            TFM entry = new TFM(message);
            LogDispatcher.GetInstance().Enqueue(entry);
        }
        /// <summary>
        /// Server details are attached only when name, address and a positive port are all present.
        /// Otherwise the message uses the configured defaults.
        /// </summary>
        public static void Write(SFM message, string name, int port, string address)
        {
            if (!string.IsNullOrEmpty(name) && port > 0 && !string.IsNullOrEmpty(address))
            {
                message.I(name, port, address);
            }
            TFM entry = new TFM(message);
            LogDispatcher.GetInstance().Enqueue(entry);
        }
        /// <summary>
        /// Blocks until the worker has drained the queue and exited, then calls js on CHM.
        /// </summary>
        public static void Shutdown()
        {
            LogDispatcher.GetInstance().Stop(true);
        }
    }
}
