// Stand-in for the ADODB interop assembly's RecordsetEvents types: the outgoing interface that
// RecordsetEvents_SinkHelper implements, its delegates, and the .NET event interface that
// RecordsetEvents_EventProvider implements.
using System.Runtime.InteropServices;
namespace ADODB {
	[Guid("00000266-0000-0010-8000-00AA006D2EA4")]
	public interface RecordsetEvents {
		void WillChangeField(int cFields, object Fields, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void FieldChangeComplete(int cFields, object Fields, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void WillChangeRecord(EventReasonEnum adReason, int cRecords, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void RecordChangeComplete(EventReasonEnum adReason, int cRecords, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void WillChangeRecordset(EventReasonEnum adReason, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void RecordsetChangeComplete(EventReasonEnum adReason, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void WillMove(EventReasonEnum adReason, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void MoveComplete(EventReasonEnum adReason, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void EndOfRecordset(ref bool fMoreData, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void FetchProgress(int Progress, int MaxProgress, ref EventStatusEnum adStatus, _Recordset pRecordset);
		void FetchComplete(Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
	}
	public delegate void RecordsetEvents_WillChangeFieldEventHandler(int cFields, object Fields, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_FieldChangeCompleteEventHandler(int cFields, object Fields, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_WillChangeRecordEventHandler(EventReasonEnum adReason, int cRecords, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_RecordChangeCompleteEventHandler(EventReasonEnum adReason, int cRecords, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_WillChangeRecordsetEventHandler(EventReasonEnum adReason, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_RecordsetChangeCompleteEventHandler(EventReasonEnum adReason, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_WillMoveEventHandler(EventReasonEnum adReason, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_MoveCompleteEventHandler(EventReasonEnum adReason, Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_EndOfRecordsetEventHandler(ref bool fMoreData, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_FetchProgressEventHandler(int Progress, int MaxProgress, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public delegate void RecordsetEvents_FetchCompleteEventHandler(Error pError, ref EventStatusEnum adStatus, _Recordset pRecordset);
	public interface RecordsetEvents_Event {
		event RecordsetEvents_WillChangeFieldEventHandler WillChangeField;
		event RecordsetEvents_FieldChangeCompleteEventHandler FieldChangeComplete;
		event RecordsetEvents_WillChangeRecordEventHandler WillChangeRecord;
		event RecordsetEvents_RecordChangeCompleteEventHandler RecordChangeComplete;
		event RecordsetEvents_WillChangeRecordsetEventHandler WillChangeRecordset;
		event RecordsetEvents_RecordsetChangeCompleteEventHandler RecordsetChangeComplete;
		event RecordsetEvents_WillMoveEventHandler WillMove;
		event RecordsetEvents_MoveCompleteEventHandler MoveComplete;
		event RecordsetEvents_EndOfRecordsetEventHandler EndOfRecordset;
		event RecordsetEvents_FetchProgressEventHandler FetchProgress;
		event RecordsetEvents_FetchCompleteEventHandler FetchComplete;
	}
}
