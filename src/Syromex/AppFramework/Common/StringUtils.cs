namespace Syromex.AppFramework.Common
{
    public static class StringUtils
    {
        /// <summary>
        /// Returns true for null, empty or whitespace-only strings.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
