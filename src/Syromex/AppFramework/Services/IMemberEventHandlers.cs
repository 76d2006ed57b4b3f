/*
 * Sink interface for member events; DispIds 1 to 3 line up with the StatusChanged, InfoChanged and
 * LicenseChanged events of IMemberEvents.
 */
using System;
using System.Runtime.InteropServices;
using A;

namespace Syromex.AppFramework.Services
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("A3A40478-FC40-462A-96AC-25DBF0C7CD53")]
  [ComImport]
  public interface IMemberEventHandlers
  {
    [DispId(1)]
    void StatusChanged(object sender, VRL e);

    [DispId(2)]
    void InfoChanged(object sender, EventArgs e);

    [DispId(3)]
    void LicenseChanged(object sender, EventArgs e);
  }
}
