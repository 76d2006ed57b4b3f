using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Foundation;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 运营配置（启动弹窗、卸载调查、气泡）, asked of the operations server (`operations.popup`,
    /// `operations.bubbles`) in ProductionManager's language. A failed call means no pop-up.
    /// </summary>
    public class UserOperationsManager
    {
        /// <summary>
        /// Built once, at type initialisation; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly UserOperationsManager instance = new UserOperationsManager();
        /// <summary>
        /// Volatile, so a ForbidSystemPop call on one thread is seen by readers on other threads.
        /// Nothing resets it, so the ban lasts for the life of the process.
        /// </summary>
        private volatile bool forbidden;

        private UserOperationsManager()
        {
        }

        public static UserOperationsManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 产品启动时显示的弹窗，没有时为 null (always null once ForbidSystemPop was called)
        /// </summary>
        public IPopUp GetStartPopUp(string appId)
        {
            // Only the start pop-up and the bubbles obey the ban; the uninstall pop-up below
            // ignores it.
            return forbidden ? null : GetPopUp(appId, "start");
        }

        /// <summary>
        /// 卸载调查页，没有时为 null
        /// </summary>
        public IPopUp GetUnInstallPopUp(string appId)
        {
            return GetPopUp(appId, "uninstall");
        }

        /// <summary>
        /// The bubbles to pop, in order; none once ForbidSystemPop was called.
        /// </summary>
        public IBubblePopCollection BubblePops
        {
            get
            {
                BubblePopCollection bubblePops = new BubblePopCollection();
                // Every read asks the server again and returns a new collection, so read the
                // property once and keep the result.
                JToken data = forbidden ? null : Call("operations.bubbles", new Dictionary<string, string> { { "lang", ProductionCollection.Language } });
                if (data != null)
                {
                    // An element that is not a JSON object fails the cast here. That exception is
                    // not caught by Call.
                    foreach (JObject bubble in data)
                    {
                        bubblePops.Add(new BubblePopItem(bubble));
                    }
                }
                return bubblePops;
            }
        }

        /// <summary>
        /// 禁止气泡弹窗: stops the bubbles under way and the start-up pop-ups.
        /// </summary>
        public void ForbidSystemPop()
        {
            // The flag is set before the bubbles are stopped, so the ban holds even if
            // StopSystemPop throws.
            forbidden = true;
            BubblePop.Instance.StopSystemPop();
        }

        private static IPopUp GetPopUp(string appId, string kind)
        {
            JToken data = Call("operations.popup", new Dictionary<string, string> { { "app", appId }, { "kind", kind }, { "lang", ProductionCollection.Language } });
            // A JSON null from the server also means there is no pop-up.
            return data != null && data.Type != JTokenType.Null ? new PopUp(data) : null;
        }

        private static JToken Call(string method, Dictionary<string, string> parameters)
        {
            try
            {
                return WasClient.Call(method, parameters);
            }
            catch (WasException ex)
            {
                Loger.WriteLine(method + ": " + ex.Message, LogLevel.Error);
                return null;
            }
        }

        private class PopUp : IPopUp
        {
            internal PopUp(JToken data)
            {
                // A missing or null "id" makes the int cast throw, and this happens outside Call's
                // catch. Missing strings give null.
                ID = (int)data["id"];
                TITLE = (string)data["title"];
                URL = (string)data["url"];
            }

            public int ID { get; private set; }
            public string TITLE { get; private set; }
            public string URL { get; private set; }
        }

        private class BubblePopItem : IBubblePop
        {
            internal BubblePopItem(JToken data)
            {
                // The int casts throw when a field is missing or null, so a single bad bubble
                // fails the whole BubblePops read.
                ID = (int)data["id"];
                TITLE = (string)data["title"];
                URL = (string)data["url"];
                Width = (int)data["width"];
                Height = (int)data["height"];
                Duration = (int)data["duration"];
                Before = (int)data["before"];
            }

            public int ID { get; private set; }
            public string TITLE { get; private set; }
            public string URL { get; private set; }
            public int Width { get; private set; }
            public int Height { get; private set; }
            public int Duration { get; private set; }
            public int Before { get; private set; }
        }

        private class BubblePopCollection : List<IBubblePop>, IBubblePopCollection
        {
        }
    }
}
