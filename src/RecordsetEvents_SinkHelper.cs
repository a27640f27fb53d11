/*
 * Receives recordset events from a COM connection point and passes each one to a .NET event that
 * holds the handlers for it. Each of the eleven interface methods checks its event field and
 * invokes it with the arguments unchanged. Values a handler writes into a ref parameter are what
 * the caller reads back. For each event, Set_, Is_ and Clear_ replace, compare or empty the
 * handler list directly. HandlerCount sums the invocation lists of all eleven events.
 */
using System;
using System.Runtime.InteropServices;
using ADODB;
namespace CodeLib.ADODB {
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients see this
	/// object only through the RecordsetEvents interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	class RecordsetEvents_SinkHelper : RecordsetEvents {
		/// <summary>
		/// Public field, so an advise call can write its cookie straight into it as an out
		/// argument, as the connection provider does with its own sink.
		/// </summary>
		public int Cookie;
		/// <summary>
		/// Field-like event: += and -= update one multicast delegate, which is null while empty,
		/// and the interface method below tests for that.
		/// </summary>
		public event RecordsetEvents_WillChangeFieldEventHandler WillChangeFieldDelegate;
		/// <summary>
		/// Replaces all current handlers at once; passing null detaches them all.
		/// </summary>
		public void Set_WillChangeFieldDelegate(RecordsetEvents_WillChangeFieldEventHandler deleg) {
			this.WillChangeFieldDelegate = deleg;
		}
		/// <summary>
		/// Delegate equality: true when both are null, or when both hold the same targets and
		/// methods in the same order.
		/// </summary>
		public bool Is_WillChangeFieldDelegate(RecordsetEvents_WillChangeFieldEventHandler deleg) {
			return this.WillChangeFieldDelegate == deleg;
		}
		public void Clear_WillChangeFieldDelegate() {
			this.WillChangeFieldDelegate = null;
		}
		/// <summary>
		/// Fields is passed on as the same object reference without inspection; cFields goes by
		/// value.
		/// </summary>
		void RecordsetEvents.WillChangeField(int cFields, object Fields, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (WillChangeFieldDelegate != null)
				this.WillChangeFieldDelegate(cFields, Fields, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_FieldChangeCompleteEventHandler FieldChangeCompleteDelegate;
		public void Set_FieldChangeCompleteDelegate(RecordsetEvents_FieldChangeCompleteEventHandler deleg) {
			this.FieldChangeCompleteDelegate = deleg;
		}
		public bool Is_FieldChangeCompleteDelegate(RecordsetEvents_FieldChangeCompleteEventHandler deleg) {
			return this.FieldChangeCompleteDelegate == deleg;
		}
		public void Clear_FieldChangeCompleteDelegate() {
			this.FieldChangeCompleteDelegate = null;
		}
		/// <summary>
		/// pError and Fields are passed through unchanged; adStatus is the only value a handler can
		/// send back.
		/// </summary>
		void RecordsetEvents.FieldChangeComplete(int cFields, object Fields, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (FieldChangeCompleteDelegate != null)
				this.FieldChangeCompleteDelegate(cFields, Fields, pError, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_WillChangeRecordEventHandler WillChangeRecordDelegate;
		public void Set_WillChangeRecordDelegate(RecordsetEvents_WillChangeRecordEventHandler deleg) {
			this.WillChangeRecordDelegate = deleg;
		}
		public bool Is_WillChangeRecordDelegate(RecordsetEvents_WillChangeRecordEventHandler deleg) {
			return this.WillChangeRecordDelegate == deleg;
		}
		public void Clear_WillChangeRecordDelegate() {
			this.WillChangeRecordDelegate = null;
		}
		/// <summary>
		/// adReason and cRecords go by value, so only adStatus carries a handler's answer back to
		/// the caller.
		/// </summary>
		void RecordsetEvents.WillChangeRecord(EventReasonEnum adReason, int cRecords, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (WillChangeRecordDelegate != null)
				this.WillChangeRecordDelegate(adReason, cRecords, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_RecordChangeCompleteEventHandler RecordChangeCompleteDelegate;
		public void Set_RecordChangeCompleteDelegate(RecordsetEvents_RecordChangeCompleteEventHandler deleg) {
			this.RecordChangeCompleteDelegate = deleg;
		}
		public bool Is_RecordChangeCompleteDelegate(RecordsetEvents_RecordChangeCompleteEventHandler deleg) {
			return this.RecordChangeCompleteDelegate == deleg;
		}
		public void Clear_RecordChangeCompleteDelegate() {
			this.RecordChangeCompleteDelegate = null;
		}
		void RecordsetEvents.RecordChangeComplete(EventReasonEnum adReason, int cRecords, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (RecordChangeCompleteDelegate != null)
				this.RecordChangeCompleteDelegate(adReason, cRecords, pError, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_WillChangeRecordsetEventHandler WillChangeRecordsetDelegate;
		public void Set_WillChangeRecordsetDelegate(RecordsetEvents_WillChangeRecordsetEventHandler deleg) {
			this.WillChangeRecordsetDelegate = deleg;
		}
		public bool Is_WillChangeRecordsetDelegate(RecordsetEvents_WillChangeRecordsetEventHandler deleg) {
			return this.WillChangeRecordsetDelegate == deleg;
		}
		public void Clear_WillChangeRecordsetDelegate() {
			this.WillChangeRecordsetDelegate = null;
		}
		/// <summary>
		/// Every handler sees the adStatus left by the one before it, since all of them share the
		/// same ref variable.
		/// </summary>
		void RecordsetEvents.WillChangeRecordset(EventReasonEnum adReason, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (WillChangeRecordsetDelegate != null)
				this.WillChangeRecordsetDelegate(adReason, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_RecordsetChangeCompleteEventHandler RecordsetChangeCompleteDelegate;
		public void Set_RecordsetChangeCompleteDelegate(RecordsetEvents_RecordsetChangeCompleteEventHandler deleg) {
			this.RecordsetChangeCompleteDelegate = deleg;
		}
		public bool Is_RecordsetChangeCompleteDelegate(RecordsetEvents_RecordsetChangeCompleteEventHandler deleg) {
			return this.RecordsetChangeCompleteDelegate == deleg;
		}
		public void Clear_RecordsetChangeCompleteDelegate() {
			this.RecordsetChangeCompleteDelegate = null;
		}
		void RecordsetEvents.RecordsetChangeComplete(EventReasonEnum adReason, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (RecordsetChangeCompleteDelegate != null)
				this.RecordsetChangeCompleteDelegate(adReason, pError, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_WillMoveEventHandler WillMoveDelegate;
		public void Set_WillMoveDelegate(RecordsetEvents_WillMoveEventHandler deleg) {
			this.WillMoveDelegate = deleg;
		}
		public bool Is_WillMoveDelegate(RecordsetEvents_WillMoveEventHandler deleg) {
			return this.WillMoveDelegate == deleg;
		}
		public void Clear_WillMoveDelegate() {
			this.WillMoveDelegate = null;
		}
		/// <summary>
		/// With no handler attached the call returns and adStatus stays as the caller passed it.
		/// </summary>
		void RecordsetEvents.WillMove(EventReasonEnum adReason, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (WillMoveDelegate != null)
				this.WillMoveDelegate(adReason, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_MoveCompleteEventHandler MoveCompleteDelegate;
		public void Set_MoveCompleteDelegate(RecordsetEvents_MoveCompleteEventHandler deleg) {
			this.MoveCompleteDelegate = deleg;
		}
		public bool Is_MoveCompleteDelegate(RecordsetEvents_MoveCompleteEventHandler deleg) {
			return this.MoveCompleteDelegate == deleg;
		}
		public void Clear_MoveCompleteDelegate() {
			this.MoveCompleteDelegate = null;
		}
		void RecordsetEvents.MoveComplete(EventReasonEnum adReason, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (MoveCompleteDelegate != null)
				this.MoveCompleteDelegate(adReason, pError, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_EndOfRecordsetEventHandler EndOfRecordsetDelegate;
		public void Set_EndOfRecordsetDelegate(RecordsetEvents_EndOfRecordsetEventHandler deleg) {
			this.EndOfRecordsetDelegate = deleg;
		}
		public bool Is_EndOfRecordsetDelegate(RecordsetEvents_EndOfRecordsetEventHandler deleg) {
			return this.EndOfRecordsetDelegate == deleg;
		}
		public void Clear_EndOfRecordsetDelegate() {
			this.EndOfRecordsetDelegate = null;
		}
		/// <summary>
		/// fMoreData is passed by reference, so a handler can change it and the caller reads the
		/// new value on return.
		/// </summary>
		void RecordsetEvents.EndOfRecordset(ref bool fMoreData, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (EndOfRecordsetDelegate != null)
				this.EndOfRecordsetDelegate(ref fMoreData, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_FetchProgressEventHandler FetchProgressDelegate;
		public void Set_FetchProgressDelegate(RecordsetEvents_FetchProgressEventHandler deleg) {
			this.FetchProgressDelegate = deleg;
		}
		public bool Is_FetchProgressDelegate(RecordsetEvents_FetchProgressEventHandler deleg) {
			return this.FetchProgressDelegate == deleg;
		}
		public void Clear_FetchProgressDelegate() {
			this.FetchProgressDelegate = null;
		}
		/// <summary>
		/// Progress and MaxProgress are copied to each handler with no range check.
		/// </summary>
		void RecordsetEvents.FetchProgress(int Progress, int MaxProgress, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (FetchProgressDelegate != null)
				this.FetchProgressDelegate(Progress, MaxProgress, ref adStatus, pRecordset);
		}
		public event RecordsetEvents_FetchCompleteEventHandler FetchCompleteDelegate;
		public void Set_FetchCompleteDelegate(RecordsetEvents_FetchCompleteEventHandler deleg) {
			this.FetchCompleteDelegate = deleg;
		}
		public bool Is_FetchCompleteDelegate(RecordsetEvents_FetchCompleteEventHandler deleg) {
			return this.FetchCompleteDelegate == deleg;
		}
		public void Clear_FetchCompleteDelegate() {
			this.FetchCompleteDelegate = null;
		}
		/// <summary>
		/// pError goes to the handlers as received; no handler means the call does nothing.
		/// </summary>
		void RecordsetEvents.FetchComplete(Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset) {
			if (FetchCompleteDelegate != null)
				this.FetchCompleteDelegate(pError, ref adStatus, pRecordset);
		}
		/// <summary>
		/// The handlers now added across all events, which the provider's count follows.
		/// </summary>
		internal int HandlerCount() {
			int count = 0;
			// Example: two FetchProgress handlers and one MoveComplete handler give 2 + 1 = 3.
			// Null entries add nothing, so a sink with no handlers returns 0.
			foreach (Delegate deleg in new Delegate[] {
					this.WillChangeFieldDelegate, this.FieldChangeCompleteDelegate,
					this.WillChangeRecordDelegate, this.RecordChangeCompleteDelegate,
					this.WillChangeRecordsetDelegate, this.RecordsetChangeCompleteDelegate,
					this.WillMoveDelegate, this.MoveCompleteDelegate, this.EndOfRecordsetDelegate,
					this.FetchProgressDelegate, this.FetchCompleteDelegate
				})
				if (deleg != null)
					count += deleg.GetInvocationList().Length;
			return count;
		}
	}
}
