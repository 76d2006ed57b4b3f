namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// The members take the default values 0, 1 and 2, so reordering them changes their numbers.
    /// </summary>
    public enum ThirdPartyLoginType
    {
        Facebook,
        Twitter,
        Google
    }
}
