using System.Collections;
using System.Collections.Generic;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 运营配置（启动弹窗、卸载调查、气泡）。The configuration comes from the operations server,
    /// so for now there is no pop-up and no bubble.
    /// </summary>
    public class UserOperationsManager
    {
        private static readonly UserOperationsManager instance = new UserOperationsManager();
        private readonly BubblePopCollection bubblePops = new BubblePopCollection();

        private UserOperationsManager()
        {
        }

        public static UserOperationsManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 产品启动时显示的弹窗，没有时为 null
        /// </summary>
        public IPopUp GetStartPopUp(string appId)
        {
            return null;
        }

        /// <summary>
        /// 卸载调查页，没有时为 null
        /// </summary>
        public IPopUp GetUnInstallPopUp(string appId)
        {
            return null;
        }

        public IBubblePopCollection BubblePops
        {
            get { return bubblePops; }
        }

        /// <summary>
        /// 禁止气泡弹窗 (there are no bubbles yet, so nothing to forbid)
        /// </summary>
        public void ForbidSystemPop()
        {
        }

        private class BubblePopCollection : IBubblePopCollection
        {
            private readonly List<IBubblePop> items = new List<IBubblePop>();

            public int Count
            {
                get { return items.Count; }
            }

            public IEnumerator<IBubblePop> GetEnumerator()
            {
                return items.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
