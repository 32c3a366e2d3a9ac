using MediaEngineLib;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

namespace RenlaVik.ConX.Model
{
	public class PhoneLogger : ILogger, System.IDisposable
	{
		IDebugLogging _debugLogging;
		Thread _workThread;
		System.Windows.Threading.Dispatcher _disp;
		Dispatcher _logDisp;
		bool Disposed = false;

		public PhoneLogger(IDebugLogging debugLogging)
		{
			// With no engine logger, no thread starts, every log call does nothing and
			// ToByteArrayCompressed returns null.
			if (debugLogging != null)
			{
				var dispatcherReadyEvent = new ManualResetEvent(false);
				_workThread = new Thread(() =>
				{
					_disp = System.Windows.Threading.Dispatcher.CurrentDispatcher;
					dispatcherReadyEvent.Set();
					// A frame of its own rather than Dispatcher.Run(): Mono's Run shares one frame
					// between threads, so a second phone's logger loop would end the first.
					System.Windows.Threading.Dispatcher.PushFrame(new DispatcherFrame());
				});
				_workThread.Start();
				// Block until the worker has captured its dispatcher, or _disp could still be null
				// when wrapped below.
				dispatcherReadyEvent.WaitOne();
				_logDisp = new Dispatcher(_disp);
				_debugLogging = debugLogging;
			}
			Mirrors = null;
		}

		~PhoneLogger()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		void Dispose(bool disposing)
		{
			if (Disposed == false)
			{
				// Queued messages that run after this see null and are dropped.
				_debugLogging = null;

				// Call the appropriate methods to clean up
				// unmanaged resources here.
				// If disposing is false,
				// only the following code is executed.
				// The shutdown is posted to the logger's own thread: on Mono a shutdown asked from
				// another thread does not wake the waiting loop, and the Join below never returns.
				_logDisp?.BeginInvoke((Action)(() => _disp.InvokeShutdown()));

				_workThread?.Join();

				// Note disposing has been done.
				Disposed = true;
			}
		}

		public IDictionary<string, ILogger> Mirrors { get; }
		public void Debug(string message)
		{
			_logDisp?.BeginInvoke((Action)(() => _debugLogging?.Log(DVLogLevel.DVLL_Debug, "[" + typeof(PhoneLogger) + "]", message)));
		}

		public void Exception(Exception ex)
		{
			// A null ex throws here. Unlike the other levels, this entry is written on the
			// caller's thread rather than queued.
			var sb = new System.Text.StringBuilder(ex.Message);
			sb.Append("\n{");
			sb.Append(ex.StackTrace);
			sb.Append("\n}\n");

			_debugLogging?.Log(DVLogLevel.DVLL_Error, "[" + typeof(PhoneLogger) + "]", sb.ToString());
		}

		public void Info(string message)
		{
			// Info is logged at trace level, the same as Trace.
			_logDisp?.BeginInvoke((Action)(() => _debugLogging?.Log(DVLogLevel.DVLL_Trace, "[" + typeof(PhoneLogger) + "]", message)));
		}

		public void Warning(string message)
		{
			_logDisp?.BeginInvoke((Action)(() => _debugLogging?.Log(DVLogLevel.DVLL_Warn, "[" + typeof(PhoneLogger) + "]", message)));
		}

		public void Trace(string message)
		{
			_logDisp?.BeginInvoke((Action)(() => _debugLogging?.Log(DVLogLevel.DVLL_Trace, "[" + typeof(PhoneLogger) + "]", message)));
		}

		public byte[] ToByteArrayCompressed()
		{
			return _debugLogging?.InMemoryLogCompressed as byte[];
		}
	}
}
