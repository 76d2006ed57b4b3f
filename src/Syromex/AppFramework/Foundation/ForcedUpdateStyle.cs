/*
 * Enumerates the two forced-update style values.
 */
namespace Syromex.AppFramework.Foundation
{
    public enum ForcedUpdateStyle
    {
        WAFStyle,
        MTStyle
    }
}
