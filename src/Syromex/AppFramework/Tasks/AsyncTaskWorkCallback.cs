namespace Syromex.AppFramework.Tasks
{
    /// <summary>
    /// Work of an AsyncTask, run on its worker thread: true = Success, false = Failed.
    /// </summary>
    public delegate bool AsyncTaskWorkCallback(AsyncTask task, object userState);
}
