using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;

internal static class AssemblyInfo
{
    /// <summary>
    /// VersionCode is the last field of AssemblyVersion; change both together.
    /// </summary>
    public const string AssemblyVersion = "3.0.0.310";
    public const int VersionCode = 310;
}
