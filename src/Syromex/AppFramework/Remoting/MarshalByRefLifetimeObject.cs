using System;
using System.Runtime.Remoting;

namespace Syromex.AppFramework.Remoting
{
    /// <summary>
    /// Base of remoted service objects: infinite lease while alive, and Dispose disconnects the
    /// object so remote proxies stop reaching it.
    /// </summary>
    public abstract class MarshalByRefLifetimeObject : RemotingObject, IDisposable
    {
        public int IsAlive()
        {
            return 0;
        }

        public void Dispose()
        {
            try
            {
                RemotingServices.Disconnect(this);
            }
            catch (Exception)
            {
                // Never marshalled or already disconnected: nothing to release.
            }
        }
    }
}
