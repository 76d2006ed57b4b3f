using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WsAppCommon;

namespace MinoVo.collector
{
    /// <summary>
    /// One timed work item: either a leaf holding attribute values or a parent holding child items,
    /// never both, because each Add overload refuses to fill one store once the other exists.
    /// </summary>
    internal class ThreadItem
    {
        #region Class Members Declaraion
        private Dictionary<string, object> mValues;
        private List<ThreadItem> mLstThreadItem;

        private string mThreadName;
        private bool mIsEnded;
        private long mUtcStartTime;
        private long mUtcEpocStart;
        private string mAppGenSerial;
        private int mAppGenSite;
        private string mAppGenSerialSite;
        #endregion

        #region Constructor - Destructor

        /// <summary>
        /// Initializes a new instance of the ThreadItem class
        /// And set UTC time now as its start time.
        /// </summary>
        /// <param name="threadName"></param>
        public ThreadItem(string threadName)
        {
            mThreadName = threadName;
            // Shifts the UTC tick count so it counts from 1970-01-01 rather than 0001-01-01; the
            // constant is the number of ticks between those two dates.
            mUtcStartTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L);
            // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds, for example
            // 17,000,000,000,000,000 ticks become 1,700,000,000 seconds.
            mUtcEpocStart = mUtcStartTime / 10000000L;
        }

        /// <summary>
        /// Initializes a new instance of the ThreadItem class
        /// And set UTC time now as its start time.
        /// </summary>
        /// <param name="threadName"></param>
        /// <param name="serial"></param>
        /// <param name="site"></param>
        /// <param name="serialSite"></param>
        public ThreadItem(string threadName, string serial, int site, string serialSite)
            : this(threadName)
        {
            // Values left null, empty or zero here are not stored as overrides; the property
            // getters fall back to the shared app settings for them.
            mAppGenSerial     = serial;
            mAppGenSite       = site;
            mAppGenSerialSite = serialSite;
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Add attribute - value to a thread, main thread or task.
        /// Ignored when this item already holds child thread items.
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        public void Add(string attribute, object value)
        {
            // An item that already has children takes no attributes, so ToJson always gives either
            // an object or an array and never has to mix both.
            if (mLstThreadItem != null)
                return;
            if (mValues == null)
                mValues = new Dictionary<string, object>();
            // A repeated attribute replaces the earlier value, so the last value written wins.
            if (!mValues.ContainsKey(attribute))
                mValues.Add(attribute, value);
            else
                mValues[attribute] = value;
        }

        /// <summary>
        /// Add thread item to clildren. Only an item without attributes has child thread items.
        /// </summary>
        /// <param name="threadItem"></param>
        public void Add(ThreadItem threadItem)
        {
            if (threadItem == null)
                return;
            // An item that already has attributes becomes a leaf and ignores child items.
            if (mValues != null)
                return;
            if (mLstThreadItem == null)
                mLstThreadItem = new List<ThreadItem>();
            mLstThreadItem.Add(threadItem);
        }

        /// <summary>
        /// Add end time record. 
        /// After adding this end time record, the main task monitoring is ended.
        /// </summary>
        public void AddEnd() 
        {
            ThreadItemSender lSender;

            // Ending is one-shot: only the first call queues a sender, so repeated calls never
            // send the same item twice.
            if (mIsEnded)
                return;
            mIsEnded = true;
            lSender = new ThreadItemSender(this);
            // LastSender is updated before the sender goes into the pool, so it already points at
            // this sender when the pool starts running it.
            ThreadItemSender.LastSender = lSender;
            // Add the sender to the task pool for executing it.
            ThreadItemSender.TaskPool.Add(lSender);
        }

        /// <summary>
        /// Convert thread items to JSON string
        /// 
        /// An item with attributes gives a JSON object of its attributes:
        /// {"AttribA":"valueA", ... "AttribZ":"valueZ"}
        /// An item with child thread items gives a JSON array of the children that have attributes:
        /// [ {"AttribA":"valueA", ...}, {...}, ... ,{...}]
        /// An empty item gives an empty string.
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            JObject threadJson;
            JArray threadsJson;
            JObject childJson;

            // Attributes take precedence; when both stores are empty the result is an empty
            // string, not "{}" or "[]".
            if (mValues != null && mValues.Count > 0)
            {
                threadJson = new JObject();
                foreach (KeyValuePair<string, object> kvp in mValues)
                    threadJson.Add(new JProperty(kvp.Key, kvp.Value));
                return threadJson.ToString();
            }

            if (mLstThreadItem == null || mLstThreadItem.Count <= 0)
                return String.Empty;

            threadsJson = new JArray();
            foreach (ThreadItem threadItem in mLstThreadItem)
            {
                // Children without attributes, including parent items, are skipped, so nesting
                // below one level is dropped from the output.
                if (threadItem.mValues == null || threadItem.mValues.Count <= 0)
                    continue;

                childJson = new JObject();
                foreach (KeyValuePair<string, object> kvp in threadItem.mValues)
                    childJson.Add(new JProperty(kvp.Key, kvp.Value));
                threadsJson.Add(childJson);
            }

           JsonSerializerSettings JsonSettings = new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                DateFormatHandling   = DateFormatHandling.IsoDateFormat,
                DateParseHandling    = DateParseHandling.None,
                Formatting           = Formatting.Indented
            };

            return JsonConvert.SerializeObject(threadsJson, JsonSettings);
        }

        #endregion

        #region Class Properties
        
        /// <summary>
        /// To get thread name.
        /// </summary>
        /// <returns></returns>
        public string Name
        {
            get { return mThreadName; }
        }

        /// <summary>
        /// Ask this thread item is empty?
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty
        {
            get { return (mLstThreadItem == null || mLstThreadItem.Count <= 0) && (mValues == null || mValues.Count <= 0); }
        }

        /// <summary>
        /// Get UTC time of start time
        /// In ticks since 1970-01-01.
        /// </summary>
        /// <returns>in ticks unit</returns>
        public long StartTimeInTicks
        {
            get { return mUtcStartTime; }
        }

        /// <summary>
        /// Get UTC time of start time 
        /// In seconds since 1970-01-01.
        /// </summary>
        /// <returns>in epoc unit</returns>
        public long StartTimeInEpoc
        {
            get { return mUtcEpocStart; }
        }

        /// <summary>
        /// Get AppGenSerial.
        /// </summary>
        /// <returns></returns>
        public string AppGenSerial
        {
            get
            {
                if (!string.IsNullOrEmpty(mAppGenSerial))
                    return mAppGenSerial;
                else
                    return WLMAppSetting.Instance().AppGenSerial;
            }
            set
            {
                mAppGenSerial = value;
            }
        }

        /// <summary>
        /// Get AppGenSite.
        /// </summary>
        /// <returns></returns>
        public int AppGenSite
        {
            get
            {
                // Zero or a negative value counts as unset and gives the shared app setting
                // instead.
                if (mAppGenSite > 0)
                    return mAppGenSite;
                else
                    return WLMAppSetting.Instance().AppGenSite;
            }
            set
            {
                mAppGenSite = value;
            }
        }

        /// <summary>
        /// Get SerialSite.
        /// </summary>
        /// <returns></returns>
        public string AppGenSerialSite
        {
            get
            {
                if (!string.IsNullOrEmpty(mAppGenSerialSite))
                    return mAppGenSerialSite;
                else
                    return WLMAppSetting.Instance().AppGenSerialSite;
            }
            set
            {
                mAppGenSerialSite = value;
            }
        }
        #endregion
    }
}
