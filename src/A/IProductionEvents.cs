using System;
using System.Runtime.InteropServices;
using Syromex.AppFramework.Services;

namespace A
{
	/// <summary>
	/// Source interface. ComEventInterface routes these .NET events through ProductionEventsProvider
	/// onto the COM connection-point sink IProductionEventsHandler, so the event order must match it.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("D9B43795-1EEB-4C68-97BD-DF3569E9DDF4")]
	[ComEventInterface(typeof(IProductionEventsHandler), typeof(ProductionEventsProvider))]
	public interface IProductionEvents
	{
		event PRL Updating;

		event EventHandler Install;

		event EventHandler Remove;

		event EventHandler CheckUpdated;

		event EventHandler Execution;

		event OIM FeatureShowing;
	}
}
