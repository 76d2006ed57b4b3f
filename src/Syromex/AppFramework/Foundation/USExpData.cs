/*
 * Static entry points for collecting experience data. Start takes an app id, product id and
 * version, and Stop takes none. The Collect overloads take an experience name, a WSDataUnit or
 * both, optionally with that same id, product id and version triple.
 */
using Syromex.AppFramework.Collect;

namespace Syromex.AppFramework.Foundation
{
    public static class USExpData
    {
        public static void Collect(string ExpName, WSDataUnit ExpData)
        {
        }

        public static void Collect(string ExpName)
        {
        }

        public static void Collect(string ExpName, string appid, int pid, string pversion)
        {
        }

        public static void Collect(WSDataUnit ExpData)
        {
        }

        public static void Collect(WSDataUnit ExpData, string appid, int pid, string pversion)
        {
        }

        public static void Start(string appID, int nPid, string version)
        {
        }

        public static void Stop()
        {
        }
    }
}
