using System;
using System.Threading;

namespace MinoVo.Tests
{
    /// <summary>Runs a test body on an STA thread, as the helper's Main does.</summary>
    internal static class Sta
    {
        public static void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("STA body failed", error);
        }
    }
}
