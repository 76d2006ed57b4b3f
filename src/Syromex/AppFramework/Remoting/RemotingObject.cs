using System;

namespace Syromex.AppFramework.Remoting
{
    /// <summary>
    /// Base of objects handed across AppDomains or processes; the infinite lease keeps proxies and
    /// event sinks from expiring while idle.
    /// </summary>
    public abstract class RemotingObject : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
