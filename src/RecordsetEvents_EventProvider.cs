/*
 * Exposes a Recordset's outgoing RecordsetEvents calls as .NET events by wrapping the COM object's
 * connection point. Each add locks the provider, runs Connect to advise a
 * RecordsetEvents_SinkHelper if none is advised, and adds the handler to that helper's delegate
 * for the event; the helper is what the COM object calls back. Each remove takes the delegate off
 * and lets CheckDisconnect recount. Disconnect unadvises by the cookie the helper kept from Advise
 * and drops the helper, and both Dispose and the finalizer end in Disconnect.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using ADODB;
namespace CodeLib.ADODB {
	/// <summary>
	/// Does for a Recordset what ConnectionEvents_EventProvider does for a Connection: one sink is
	/// shared by all eleven events, advised when the first handler is added and unadvised when the
	/// count of added handlers falls to zero.
	/// </summary>
	class RecordsetEvents_EventProvider : IDisposable, RecordsetEvents_Event {
		/// <summary>
		/// The COM object, cast once in the constructor; an object that is not an
		/// IConnectionPointContainer fails there with InvalidCastException.
		/// </summary>
		IConnectionPointContainer ConnectionPointContainer;
		/// <summary>
		/// Null while no sink is advised; Connect uses it to decide whether to advise.
		/// </summary>
		IConnectionPoint ConnectionPoint;
		RecordsetEvents_SinkHelper EventSinkHelper;
		/// <summary>
		/// Raised by one on each add, but on each remove replaced by the helper's own count instead
		/// of lowered, so removing a handler that was never added cannot push it out of step.
		/// </summary>
		int ConnectionCount;
		/// <summary>
		/// Private, so the provider is made through reflection with the COM object as its only
		/// argument.
		/// </summary>
		RecordsetEvents_EventProvider(Object CPContainer) {
			this.ConnectionPointContainer = (IConnectionPointContainer)CPContainer;
		}
		/// <summary>
		/// Runs only if Dispose was not called, and unadvises so the COM object is not left holding
		/// the sink.
		/// </summary>
		~RecordsetEvents_EventProvider() {
			this.Disconnect();
			this.ConnectionPointContainer = null;
		}
		void IDisposable.Dispose() {
			this.Disconnect();
			this.ConnectionPointContainer = null;
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Called only from the add accessors, which hold the lock. A container without this IID's
		/// connection point throws from FindConnectionPoint, which leaves ConnectionPoint and
		/// EventSinkHelper null, so the add fails before touching any delegate or the count.
		/// </summary>
		void Connect() {
			if (this.ConnectionPoint == null) {
				this.ConnectionCount = 0;
				Guid iid = new Guid("00000266-0000-0010-8000-00AA006D2EA4");
				this.ConnectionPointContainer.FindConnectionPoint(ref iid, out this.ConnectionPoint);
				this.EventSinkHelper = new RecordsetEvents_SinkHelper();
				// Advise writes the cookie straight into the helper, which keeps it for Unadvise.
				this.ConnectionPoint.Advise(this.EventSinkHelper, out this.EventSinkHelper.Cookie);
			}
		}
		/// <summary>
		/// Monitor is reentrant, so the call from CheckDisconnect, made while a remove accessor
		/// already holds the lock, does not block. An exception from Unadvise is swallowed and
		/// skips the two assignments below it.
		/// </summary>
		void Disconnect() {
			Monitor.Enter(this);
			try {
				if (this.EventSinkHelper != null)
					this.ConnectionPoint.Unadvise(this.EventSinkHelper.Cookie);
				// Clearing both makes the next add advise a new helper under a new cookie.
				this.ConnectionPoint = null;
				this.EventSinkHelper = null;
			}
			catch {}
			Monitor.Exit(this);
		}
		/// <summary>
		/// All eleven events follow this same add/remove pattern, differing only in which delegate
		/// field of the helper they touch.
		/// </summary>
		event RecordsetEvents_WillChangeFieldEventHandler RecordsetEvents_Event.WillChangeField {
			add {
				Monitor.Enter(this);
				try {
					// If Connect throws, finally releases the lock and the exception reaches the
					// caller with the count unchanged.
					this.Connect();
					this.EventSinkHelper.WillChangeFieldDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				// Read before taking the lock: with no helper (never advised, or already
				// disconnected) the remove does nothing.
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.WillChangeFieldDelegate -= value;
						// Recounts after every remove, so taking off the last handler of any event
						// can unadvise the shared sink.
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_FieldChangeCompleteEventHandler RecordsetEvents_Event.FieldChangeComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.FieldChangeCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.FieldChangeCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_WillChangeRecordEventHandler RecordsetEvents_Event.WillChangeRecord {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.WillChangeRecordDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.WillChangeRecordDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_RecordChangeCompleteEventHandler RecordsetEvents_Event.RecordChangeComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.RecordChangeCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.RecordChangeCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_WillChangeRecordsetEventHandler RecordsetEvents_Event.WillChangeRecordset {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.WillChangeRecordsetDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.WillChangeRecordsetDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_RecordsetChangeCompleteEventHandler RecordsetEvents_Event.RecordsetChangeComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.RecordsetChangeCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.RecordsetChangeCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_WillMoveEventHandler RecordsetEvents_Event.WillMove {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.WillMoveDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.WillMoveDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_MoveCompleteEventHandler RecordsetEvents_Event.MoveComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.MoveCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.MoveCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// fMoreData and adStatus are ref, so a value the handler writes reaches the caller of the
		/// sink's EndOfRecordset.
		/// </summary>
		event RecordsetEvents_EndOfRecordsetEventHandler RecordsetEvents_Event.EndOfRecordset {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.EndOfRecordsetDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.EndOfRecordsetDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_FetchProgressEventHandler RecordsetEvents_Event.FetchProgress {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.FetchProgressDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.FetchProgressDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		event RecordsetEvents_FetchCompleteEventHandler RecordsetEvents_Event.FetchComplete {
			add {
				Monitor.Enter(this);
				try {
					this.Connect();
					this.EventSinkHelper.FetchCompleteDelegate += value;
					this.ConnectionCount++;
				}
				finally {
					Monitor.Exit(this);
				}
			}
			remove {
				if (this.EventSinkHelper != null) {
					Monitor.Enter(this);
					try {
						this.EventSinkHelper.FetchCompleteDelegate -= value;
						this.CheckDisconnect();
					}
					catch {}
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The count covers all eleven events together.
		/// </summary>
		void CheckDisconnect() {
			// Example: WillMove and EndOfRecordset have one handler each; removing the WillMove
			// one leaves 1 and the sink stays advised, and removing the EndOfRecordset one gives 0
			// and Disconnect unadvises.
			this.ConnectionCount = this.EventSinkHelper.HandlerCount();
			if (this.ConnectionCount <= 0)
				this.Disconnect();
		}
	}
}
