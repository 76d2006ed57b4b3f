/*
 * Declares the add and remove pair for production handlers as plain methods rather than as a C#
 * event.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Events map onto the hb sink through NotificationEventsProvider.
  /// </summary>
  [Guid("20E1A857-713E-4192-9C94-DFCE38B0C6DB"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(false), ComEventInterface(typeof (global::hb), typeof (NotificationEventsProvider))]
  public interface INotificationEvents
  {
    /// <summary>
    /// Both methods take the same handler type, so a value passed to AddHandler can be handed back
    /// to RemoveHandler.
    /// </summary>
    [SpecialName]
    void AddHandler(ProductionEventHandler handler);

    [SpecialName]
    void RemoveHandler(ProductionEventHandler handler);
  }
}
