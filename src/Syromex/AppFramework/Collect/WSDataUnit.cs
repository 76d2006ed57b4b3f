/*
 * Declares a data unit built from a message node name. It takes single named values through Append
 * overloads, or whole WSDataObject entities, which is also the type CreateObject returns, and it
 * exposes its content as a string through GetContent. ChangeProduction takes an app id, a numeric
 * product id and a version string, the same triple that USExpData.Collect accepts.
 */
namespace Syromex.AppFramework.Collect
{
    public class WSDataUnit
    {
        public string Name
        {
            get
            {
                return string.Empty;
            }
        }

        public WSDataUnit(string messageNode)
        {
        }

        /// <summary>
        /// This overload takes a whole WSDataObject rather than a single name and value.
        /// </summary>
        public void Append(WSDataObject entity)
        {
        }

        public void Append(string nodeName, bool nodeValue)
        {
        }

        public void Append(string nodeName, float nodeValue)
        {
        }

        public void Append(string nodeName, double nodeValue)
        {
        }

        public void Append(string nodeName, string nodeValue)
        {
        }

        public void Append(string nodeName, long nodeValue)
        {
        }

        public void Append(string nodeName, int nodeValue)
        {
        }

        public void ChangeProduction(string appid, int pid, string pversion)
        {
        }

        public WSDataObject CreateObject()
        {
            return null;
        }

        public string GetContent()
        {
            return string.Empty;
        }

        public void PushEntity()
        {
        }
    }
}
