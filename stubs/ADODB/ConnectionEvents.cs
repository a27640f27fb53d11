// Stand-in for the ADODB interop assembly's ConnectionEvents types: the outgoing interface that
// ConnectionEvents_SinkHelper implements, its delegates, and the .NET event interface that
// ConnectionEvents_EventProvider implements.
using System.Runtime.InteropServices;
namespace ADODB {
	[Guid("00000400-0000-0010-8000-00AA006D2EA4")]
	public interface ConnectionEvents {
		void InfoMessage(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
		void BeginTransComplete(int TransactionLevel, Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
		void CommitTransComplete(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
		void RollbackTransComplete(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
		void WillExecute(ref string Source, ref CursorTypeEnum CursorType, ref LockTypeEnum LockType, ref int Options, ref EventStatusEnum adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection);
		void ExecuteComplete(int RecordsAffected, Error pError, ref EventStatusEnum adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection);
		void WillConnect(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, ref EventStatusEnum adStatus, _Connection pConnection);
		void ConnectComplete(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
		void Disconnect(ref EventStatusEnum adStatus, _Connection pConnection);
	}
	public delegate void ConnectionEvents_InfoMessageEventHandler(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
	public delegate void ConnectionEvents_BeginTransCompleteEventHandler(int TransactionLevel, Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
	public delegate void ConnectionEvents_CommitTransCompleteEventHandler(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
	public delegate void ConnectionEvents_RollbackTransCompleteEventHandler(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
	public delegate void ConnectionEvents_WillExecuteEventHandler(ref string Source, ref CursorTypeEnum CursorType, ref LockTypeEnum LockType, ref int Options, ref EventStatusEnum adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection);
	public delegate void ConnectionEvents_ExecuteCompleteEventHandler(int RecordsAffected, Error pError, ref EventStatusEnum adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection);
	public delegate void ConnectionEvents_WillConnectEventHandler(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, ref EventStatusEnum adStatus, _Connection pConnection);
	public delegate void ConnectionEvents_ConnectCompleteEventHandler(Error pError, ref EventStatusEnum adStatus, _Connection pConnection);
	public delegate void ConnectionEvents_DisconnectEventHandler(ref EventStatusEnum adStatus, _Connection pConnection);
	public interface ConnectionEvents_Event {
		event ConnectionEvents_InfoMessageEventHandler InfoMessage;
		event ConnectionEvents_BeginTransCompleteEventHandler BeginTransComplete;
		event ConnectionEvents_CommitTransCompleteEventHandler CommitTransComplete;
		event ConnectionEvents_RollbackTransCompleteEventHandler RollbackTransComplete;
		event ConnectionEvents_WillExecuteEventHandler WillExecute;
		event ConnectionEvents_ExecuteCompleteEventHandler ExecuteComplete;
		event ConnectionEvents_WillConnectEventHandler WillConnect;
		event ConnectionEvents_ConnectCompleteEventHandler ConnectComplete;
		event ConnectionEvents_DisconnectEventHandler Disconnect;
	}
}
