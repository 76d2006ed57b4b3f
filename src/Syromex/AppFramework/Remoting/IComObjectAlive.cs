namespace Syromex.AppFramework.Remoting
{
    /// <summary>
    /// Liveness ping for a remote object; IsAlive returns 0 while the object answers.
    /// </summary>
    public interface IComObjectAlive
    {
        int IsAlive();
    }
}
