using System;

namespace A
{
    /// <summary>
    /// Deriving from MarshalByRefObject means calls from another AppDomain go through a proxy, so
    /// the instance is created in the domain this object lives in.
    /// </summary>
    internal class RemoteActivator : MarshalByRefObject
    {
        public object CreateInstance(Guid classId, Guid interfaceId, BLM context)
        {
            return SKM.I(classId, interfaceId, context);
        }
    }
}
