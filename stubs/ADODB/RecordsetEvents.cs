// Stand-in for the ADODB interop assembly's RecordsetEvents types: the outgoing interface that
// RecordsetEvents_SinkHelper implements, and its delegates.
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
}
