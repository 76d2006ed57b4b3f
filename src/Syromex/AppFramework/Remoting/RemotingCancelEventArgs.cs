using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Remoting
{
    /// <summary>
    /// Cancel arguments handed to a product app by reference, so the Cancel its handlers set
    /// reaches the helper process.
    /// </summary>
    internal sealed class RemotingCancelEventArgs : RemotingObject, ICancelEventArgs
    {
        public bool Cancel { get; set; }
    }
}
