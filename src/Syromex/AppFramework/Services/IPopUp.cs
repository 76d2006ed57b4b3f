using System.Collections.Generic;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Uninstall flow navigates to URL and uses TITLE as the form caption when it is not empty.
    /// </summary>
    public interface IPopUp
    {
        int ID { get; }
        string TITLE { get; }
        string URL { get; }
    }

    /// <summary>
    /// Bubble window sized by Width and Height. Before and Duration are in seconds, e.g. 5 and 10
    /// shows it after 5 seconds for 10 seconds.
    /// </summary>
    public interface IBubblePop
    {
        int ID { get; }
        string TITLE { get; }
        string URL { get; }
        int Width { get; }
        int Height { get; }
        /// <summary>
        /// 显示时长（秒）
        /// </summary>
        int Duration { get; }
        /// <summary>
        /// 显示前等待（秒）
        /// </summary>
        int Before { get; }
    }

    public interface IBubblePopCollection : IEnumerable<IBubblePop>
    {
        int Count { get; }
    }
}
