/*
 * Event argument type that carries no data beyond EventArgs.
 */
using System;
using System.IO.Pipes;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation.InProcess
{
	internal class LoginMessageEventArgs : EventArgs
	{
		public LoginMessageEventArgs()
		{
		}

	}
}
