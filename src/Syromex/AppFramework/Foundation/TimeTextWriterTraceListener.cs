/*
 * A text-file trace listener that routes every Write, WriteLine and TraceEvent overload into
 * WriteLog. WriteLog prefixes each entry with a millisecond timestamp, thread id and event type
 * and writes it as one line. Write overloads behave like WriteLine, so each call ends its line.
 * Plain messages are logged as Information, and exceptions as Error with their stack trace.
 */
using System;
using System.Threading;
using System.Security.Permissions;
using System.Diagnostics;

namespace Syromex.AppFramework.Foundation
{
	internal class TimeTextWriterTraceListener : TextWriterTraceListener
	{
		public TimeTextWriterTraceListener( string fileName )
			: base( fileName )
		{
		}

		public override void TraceEvent( TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args )
		{
			// The message is built with string.Format, so braces in format must match args.
			WriteLog( string.Format( format, args ), eventCache, eventType, null );
		}

		public override void TraceEvent( TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message )
		{
			WriteLog( message, eventCache, eventType, null );
		}

		public override void WriteLine( string message )
		{
			WriteLog( message, null, TraceEventType.Information, null );
		}

		public override void WriteLine( string message, string category )
		{
			WriteLog( message, null, TraceEventType.Information, category );
		}
        
		public override void WriteLine( object o )
		{
			WriteLine( o, null );
		}
        
		public override void WriteLine( object o, string category )
		{
			// Non-exception objects fall back to ToString and the string overload. An exception's
			// message is followed on a new line by its stack trace when one exists.
			Exception ex = o as Exception;
			if( null == ex )
			{
				WriteLine( o.ToString(), category );
				return;
			}

			string message = ex.Message;

            if( ex != null && !string.IsNullOrEmpty( ex.StackTrace ) )
                message += string.Format( "{1}{0}", ex.StackTrace, Environment.NewLine );

			WriteLog( message, null, TraceEventType.Error, category );
		}

		public override void Write( string message )
		{
			WriteLine( message );
		}
        
		public override void Write( object o )
		{
			WriteLine( o );
		}
        
		public override void Write( object o, string category )
		{
			WriteLine( o, category );
		}

		public override void Write( string message, string category )
		{
			WriteLine( message, category );
		}

		private void WriteLog( string message, TraceEventCache eventCache, TraceEventType eventType, string category )
		{
			DateTime dt;
			string threadId;
			if( null != eventCache )
			{
				dt = eventCache.DateTime;
				threadId = eventCache.ThreadId;
			}
			else
			{
				dt = DateTime.Now;
				threadId = Thread.CurrentThread.ManagedThreadId.ToString();
			}

			// Pads the event type to 11 characters so messages line up: thread 7 logging
			// Information gives "[7] Information " after the timestamp, and Error gets padding
			// spaces.
			string left = string.Format( string.Format( "{0} [{1}] {2,-11} ",
				dt.ToString( "yyyy-MM-dd HH:mm:ss.fff" ),
				threadId,
				eventType.ToString() ) );

			// Calling base.WriteLine writes straight to the file and avoids recursing into this
			// class's own WriteLine overrides.
			base.WriteLine( left + ( string.IsNullOrEmpty( category ) ? string.Empty : category + " - " ) + message );
		}
	}
}
