/*
 * Receives connection events from a COM connection point and passes each one to a .NET event named
 * after it with Delegate appended. Each interface method checks its event field and, when handlers
 * are attached, invokes them with the same arguments. Ref arguments go by reference, so values the
 * handlers write reach the COM caller. For each event, Set_ replaces the whole handler list, Is_
 * compares it with a given delegate and Clear_ removes every handler. HandlerCount totals the
 * attached handlers over all nine events.
 */
using System;
using System.Runtime.InteropServices;
using ADODB;
namespace CodeLib.ADODB {
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
	/// this object only through the ConnectionEvents interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	class ConnectionEvents_SinkHelper : ConnectionEvents {
		/// <summary>
		/// Public field, so an advise call can write the cookie into it directly as an out
		/// argument. Unadvising this sink needs that cookie.
		/// </summary>
		public int Cookie;
		/// <summary>
		/// Field-like event: += and -= add to or remove from one multicast delegate, which is null
		/// while it has no handlers.
		/// </summary>
		public event ConnectionEvents_InfoMessageEventHandler InfoMessageDelegate;
		/// <summary>
		/// Replaces any handlers already attached instead of adding to them; passing null detaches
		/// them all.
		/// </summary>
		public void Set_InfoMessageDelegate(ConnectionEvents_InfoMessageEventHandler deleg) {
			this.InfoMessageDelegate = deleg;
		}
		/// <summary>
		/// Delegate equality: true when both are null, or when both hold the same targets and
		/// methods in the same order.
		/// </summary>
		public bool Is_InfoMessageDelegate(ConnectionEvents_InfoMessageEventHandler deleg) {
			return this.InfoMessageDelegate == deleg;
		}
		public void Clear_InfoMessageDelegate() {
			this.InfoMessageDelegate = null;
		}
		void ConnectionEvents.InfoMessage(Error pError, ref EventStatusEnum adStatus, _Connection pConnection) {
			// With no handler attached the call returns and adStatus is left as the caller passed
			// it.
			if (InfoMessageDelegate != null)
				this.InfoMessageDelegate(pError, ref adStatus, pConnection);
		}
		public event ConnectionEvents_BeginTransCompleteEventHandler BeginTransCompleteDelegate;
		public void Set_BeginTransCompleteDelegate(ConnectionEvents_BeginTransCompleteEventHandler deleg) {
			this.BeginTransCompleteDelegate = deleg;
		}
		public bool Is_BeginTransCompleteDelegate(ConnectionEvents_BeginTransCompleteEventHandler deleg) {
			return this.BeginTransCompleteDelegate == deleg;
		}
		public void Clear_BeginTransCompleteDelegate() {
			this.BeginTransCompleteDelegate = null;
		}
		/// <summary>
		/// TransactionLevel is passed by value, so adStatus is the only value a handler can send
		/// back.
		/// </summary>
		void ConnectionEvents.BeginTransComplete(int TransactionLevel, Error pError, ref EventStatusEnum adStatus, _Connection pConnection) {
			if (BeginTransCompleteDelegate != null)
				this.BeginTransCompleteDelegate(TransactionLevel, pError, ref adStatus, pConnection);
		}
		public event ConnectionEvents_CommitTransCompleteEventHandler CommitTransCompleteDelegate;
		public void Set_CommitTransCompleteDelegate(ConnectionEvents_CommitTransCompleteEventHandler deleg) {
			this.CommitTransCompleteDelegate = deleg;
		}
		public bool Is_CommitTransCompleteDelegate(ConnectionEvents_CommitTransCompleteEventHandler deleg) {
			return this.CommitTransCompleteDelegate == deleg;
		}
		public void Clear_CommitTransCompleteDelegate() {
			this.CommitTransCompleteDelegate = null;
		}
		void ConnectionEvents.CommitTransComplete(Error pError, ref EventStatusEnum adStatus, _Connection pConnection) {
			if (CommitTransCompleteDelegate != null)
				this.CommitTransCompleteDelegate(pError, ref adStatus, pConnection);
		}
		public event ConnectionEvents_RollbackTransCompleteEventHandler RollbackTransCompleteDelegate;
		public void Set_RollbackTransCompleteDelegate(ConnectionEvents_RollbackTransCompleteEventHandler deleg) {
			this.RollbackTransCompleteDelegate = deleg;
		}
		public bool Is_RollbackTransCompleteDelegate(ConnectionEvents_RollbackTransCompleteEventHandler deleg) {
			return this.RollbackTransCompleteDelegate == deleg;
		}
		public void Clear_RollbackTransCompleteDelegate() {
			this.RollbackTransCompleteDelegate = null;
		}
		void ConnectionEvents.RollbackTransComplete(Error pError, ref EventStatusEnum adStatus, _Connection pConnection) {
			if (RollbackTransCompleteDelegate != null)
				this.RollbackTransCompleteDelegate(pError, ref adStatus, pConnection);
		}
		public event ConnectionEvents_WillExecuteEventHandler WillExecuteDelegate;
		public void Set_WillExecuteDelegate(ConnectionEvents_WillExecuteEventHandler deleg) {
			this.WillExecuteDelegate = deleg;
		}
		public bool Is_WillExecuteDelegate(ConnectionEvents_WillExecuteEventHandler deleg) {
			return this.WillExecuteDelegate == deleg;
		}
		public void Clear_WillExecuteDelegate() {
			this.WillExecuteDelegate = null;
		}
		/// <summary>
		/// With several handlers, each receives the Source, CursorType, LockType, Options and
		/// adStatus left by the handler before it. The values written last go back to the caller.
		/// </summary>
		void ConnectionEvents.WillExecute(ref string Source, ref CursorTypeEnum CursorType, ref LockTypeEnum LockType, ref int Options, ref EventStatusEnum adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection) {
			if (WillExecuteDelegate != null)
				this.WillExecuteDelegate(ref Source, ref CursorType, ref LockType, ref Options, ref adStatus, pCommand, pRecordset, pConnection);
		}
		public event ConnectionEvents_ExecuteCompleteEventHandler ExecuteCompleteDelegate;
		public void Set_ExecuteCompleteDelegate(ConnectionEvents_ExecuteCompleteEventHandler deleg) {
			this.ExecuteCompleteDelegate = deleg;
		}
		public bool Is_ExecuteCompleteDelegate(ConnectionEvents_ExecuteCompleteEventHandler deleg) {
			return this.ExecuteCompleteDelegate == deleg;
		}
		public void Clear_ExecuteCompleteDelegate() {
			this.ExecuteCompleteDelegate = null;
		}
		void ConnectionEvents.ExecuteComplete(int RecordsAffected, Error pError, ref EventStatusEnum adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection) {
			if (ExecuteCompleteDelegate != null)
				this.ExecuteCompleteDelegate(RecordsAffected, pError, ref adStatus, pCommand, pRecordset, pConnection);
		}
		public event ConnectionEvents_WillConnectEventHandler WillConnectDelegate;
		public void Set_WillConnectDelegate(ConnectionEvents_WillConnectEventHandler deleg) {
			this.WillConnectDelegate = deleg;
		}
		public bool Is_WillConnectDelegate(ConnectionEvents_WillConnectEventHandler deleg) {
			return this.WillConnectDelegate == deleg;
		}
		public void Clear_WillConnectDelegate() {
			this.WillConnectDelegate = null;
		}
		/// <summary>
		/// Handlers can rewrite ConnectionString, UserID, Password and Options, and the caller
		/// reads the new values on return.
		/// </summary>
		void ConnectionEvents.WillConnect(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, ref EventStatusEnum adStatus, _Connection pConnection) {
			if (WillConnectDelegate != null)
				this.WillConnectDelegate(ref ConnectionString, ref UserID, ref Password, ref Options, ref adStatus, pConnection);
		}
		public event ConnectionEvents_ConnectCompleteEventHandler ConnectCompleteDelegate;
		public void Set_ConnectCompleteDelegate(ConnectionEvents_ConnectCompleteEventHandler deleg) {
			this.ConnectCompleteDelegate = deleg;
		}
		public bool Is_ConnectCompleteDelegate(ConnectionEvents_ConnectCompleteEventHandler deleg) {
			return this.ConnectCompleteDelegate == deleg;
		}
		public void Clear_ConnectCompleteDelegate() {
			this.ConnectCompleteDelegate = null;
		}
		void ConnectionEvents.ConnectComplete(Error pError, ref EventStatusEnum adStatus, _Connection pConnection) {
			if (ConnectCompleteDelegate != null)
				this.ConnectCompleteDelegate(pError, ref adStatus, pConnection);
		}
		public event ConnectionEvents_DisconnectEventHandler DisconnectDelegate;
		public void Set_DisconnectDelegate(ConnectionEvents_DisconnectEventHandler deleg) {
			this.DisconnectDelegate = deleg;
		}
		public bool Is_DisconnectDelegate(ConnectionEvents_DisconnectEventHandler deleg) {
			return this.DisconnectDelegate == deleg;
		}
		public void Clear_DisconnectDelegate() {
			this.DisconnectDelegate = null;
		}
		/// <summary>
		/// adStatus is the only argument passed by reference here.
		/// </summary>
		void ConnectionEvents.Disconnect(ref EventStatusEnum adStatus, _Connection pConnection) {
			if (DisconnectDelegate != null)
				this.DisconnectDelegate(ref adStatus, pConnection);
		}
		/// <summary>
		/// The handlers now added across all events, which the provider's count follows.
		/// </summary>
		internal int HandlerCount() {
			int count = 0;
			// Example: two handlers on InfoMessage and one on Disconnect give 2 + 1 = 3. Null
			// entries are skipped, so with every event empty the result is 0.
			foreach (Delegate deleg in new Delegate[] {
					this.InfoMessageDelegate, this.BeginTransCompleteDelegate,
					this.CommitTransCompleteDelegate, this.RollbackTransCompleteDelegate,
					this.WillExecuteDelegate, this.ExecuteCompleteDelegate, this.WillConnectDelegate,
					this.ConnectCompleteDelegate, this.DisconnectDelegate
				})
				if (deleg != null)
					count += deleg.GetInvocationList().Length;
			return count;
		}
	}
}
