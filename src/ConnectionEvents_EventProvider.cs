/*
 * Subscribes .NET handlers to a COM object's connection events through one shared sink, advising
 * the sink on the first add and unadvising it once no handlers remain. Each add accessor takes the
 * monitor on this instance, calls Connect and attaches the handler to the sink's matching event.
 * Each remove accessor detaches the handler and calls CheckDisconnect, which recounts handlers and
 * disconnects at zero. Dispose and the finalizer both end with Disconnect.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using ADODB;
namespace CodeLib.ADODB {
	class ConnectionEvents_EventProvider : IDisposable, ConnectionEvents_Event {
		/// <summary>
		/// Cast from the constructor argument and cleared on dispose or finalization.
		/// </summary>
		IConnectionPointContainer ConnectionPointContainer;
		/// <summary>
		/// Set by Connect and cleared by Disconnect; Connect does nothing while it is non-null.
		/// </summary>
		IConnectionPoint ConnectionPoint;
		ConnectionEvents_SinkHelper EventSinkHelper;
		/// <summary>
		/// Raised by one on each add; CheckDisconnect overwrites it with the sink's actual handler
		/// total rather than decrementing it.
		/// </summary>
		int ConnectionCount;
		/// <summary>
		/// The cast throws InvalidCastException if the argument does not implement
		/// IConnectionPointContainer.
		/// </summary>
		ConnectionEvents_EventProvider(Object CPContainer) 	{
			this.ConnectionPointContainer = (IConnectionPointContainer)CPContainer;
		}
		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization.
		/// </summary>
		~ConnectionEvents_EventProvider() {
			this.Disconnect();
			this.ConnectionPointContainer = null;
		}
		void IDisposable.Dispose() {
			this.Disconnect();
			this.ConnectionPointContainer = null;
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Called under the monitor by every add accessor. With no connection point held, it looks
		/// up the one for this interface id, creates a fresh sink and advises it. Advise writes the
		/// sink's Cookie, which Disconnect later passes to Unadvise.
		/// </summary>
		void Connect()	{
			if (this.ConnectionPoint == null)	{
				this.ConnectionCount = 0;
				Guid iid = new Guid("00000400-0000-0010-8000-00AA006D2EA4");
				this.ConnectionPointContainer.FindConnectionPoint(ref iid, out this.ConnectionPoint);
				this.EventSinkHelper = new ConnectionEvents_SinkHelper();
				this.ConnectionPoint.Advise(this.EventSinkHelper, out this.EventSinkHelper.Cookie);
			}
		}
		void Disconnect() {
			// Monitor is reentrant, so CheckDisconnect can call this while a remove accessor
			// already holds the lock.
			Monitor.Enter(this);
			try {
				if (this.EventSinkHelper != null)
					this.ConnectionPoint.Unadvise(this.EventSinkHelper.Cookie);
				// Clearing both fields makes the next add run the full Connect path again with a
				// new sink.
				this.ConnectionPoint = null;
				this.EventSinkHelper = null;
			}
			catch {}
			Monitor.Exit(this);
		}
		/// <summary>
		/// Example: adding a handler here and then one to Disconnect advises one sink on the first
		/// add and reuses it on the second, leaving the count at 2.
		/// </summary>
		event ConnectionEvents_InfoMessageEventHandler ConnectionEvents_Event.InfoMessage {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.InfoMessageDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				// With no sink nothing is subscribed, so the remove does nothing.
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.InfoMessageDelegate -= value;
						// Example: with 2 handlers attached, removing one recounts 1 and the sink
						// stays advised; removing the last recounts 0 and unadvises it.
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// Same add and remove pattern as InfoMessage, bound to the sink's BeginTransComplete
		/// event.
		/// </summary>
		event ConnectionEvents_BeginTransCompleteEventHandler ConnectionEvents_Event.BeginTransComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.BeginTransCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.BeginTransCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event ConnectionEvents_CommitTransCompleteEventHandler ConnectionEvents_Event.CommitTransComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.CommitTransCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.CommitTransCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event ConnectionEvents_RollbackTransCompleteEventHandler ConnectionEvents_Event.RollbackTransComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.RollbackTransCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.RollbackTransCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event ConnectionEvents_WillExecuteEventHandler ConnectionEvents_Event.WillExecute {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.WillExecuteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.WillExecuteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event ConnectionEvents_ExecuteCompleteEventHandler ConnectionEvents_Event.ExecuteComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.ExecuteCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.ExecuteCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event ConnectionEvents_WillConnectEventHandler ConnectionEvents_Event.WillConnect {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.WillConnectDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.WillConnectDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event ConnectionEvents_ConnectCompleteEventHandler ConnectionEvents_Event.ConnectComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.ConnectCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.ConnectCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// Implemented explicitly, so the event can share its name with the private Disconnect
		/// method without a clash.
		/// </summary>
		event ConnectionEvents_DisconnectEventHandler ConnectionEvents_Event.Disconnect {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.DisconnectDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if ( this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.DisconnectDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The recount comes from the sink's invocation lists, so removing a handler that was never
		/// added leaves the count unchanged.
		/// </summary>
		void CheckDisconnect() {
			this.ConnectionCount = this.EventSinkHelper.HandlerCount();
			if (this.ConnectionCount <= 0)
				this.Disconnect();
		}
	}
}
