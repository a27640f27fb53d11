using System;
using System.Reflection;
using ADODB;
namespace Example {
	/// <summary>
	/// Does the host's part: creates the providers as the runtime does for a COM object, here the
	/// stand-in connection point, adds handlers, has the stand-in raise events and prints what
	/// the handlers saw and what came back through the ref arguments.
	/// </summary>
	static class Program {
		/// <summary>
		/// Loads the type from the CodeLib assembly by name, with throwOnError set so a wrong name
		/// throws instead of giving null. It then calls the type's non-public instance constructor
		/// with the COM object as the one argument; the providers' constructors are private, so
		/// plain new cannot reach them.
		/// </summary>
		static object CreateProvider(string name, object comObject) {
			Type type = Assembly.Load("CodeLib").GetType("CodeLib.ADODB." + name, true);
			return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { comObject }, null);
		}
		static int Main(string[] args) {
			// Both arguments are needed: args[0] becomes the connection string handed to
			// WillConnect and args[1] the command text handed to WillExecute; with fewer, the
			// program exits with code 2 and nothing else runs.
			if (args.Length < 2) {
				Console.Error.WriteLine("usage: Example <connection string> <command text>");
				return 2;
			}
			var connection = new ConnectionPointStandIn<ConnectionEvents>();
			var provider = CreateProvider("ConnectionEvents_EventProvider", connection);
			var events = (ConnectionEvents_Event)provider;
			ConnectionEvents_WillConnectEventHandler willConnect = (ref ConnectionString, ref UserID, ref Password, ref Options, ref adStatus, pConnection) => {
				Console.WriteLine("WillConnect saw: " + ConnectionString);
			};
			ConnectionEvents_ConnectCompleteEventHandler connectComplete = (pError, ref adStatus, pConnection) => {
				Console.WriteLine("ConnectComplete saw: " + adStatus);
				// Writes back through ref; the loop prints status after ConnectComplete returns,
				// so the output shows adStatusUnwantedEvent, not the adStatusOK that went in.
				adStatus = EventStatusEnum.adStatusUnwantedEvent;
			};
			ConnectionEvents_WillExecuteEventHandler willExecute = (ref Source, ref CursorType, ref LockType, ref Options, ref adStatus, pCommand, pRecordset, pConnection) => {
				Console.WriteLine("WillExecute saw: " + Source + " (" + CursorType + ", " + LockType + ")");
				// Trims the text and swaps forward-only/optimistic for static/read-only; all three
				// land in the caller's locals and are printed right after the call.
				Source = Source.Trim();
				CursorType = CursorTypeEnum.adOpenStatic;
				LockType = LockTypeEnum.adLockReadOnly;
			};
			ConnectionEvents_ExecuteCompleteEventHandler executeComplete = (RecordsAffected, pError, ref adStatus, pCommand, pRecordset, pConnection) => {
				Console.WriteLine("ExecuteComplete saw: " + RecordsAffected + " records affected");
			};
			events.WillConnect += willConnect;
			events.ConnectComplete += connectComplete;
			events.WillExecute += willExecute;
			events.ExecuteComplete += executeComplete;
			Console.WriteLine("Sinks advised: " + connection.Sinks.Count);
			foreach (ConnectionEvents sink in connection.Sinks) {
				// Declared per sink, so values one sink's handlers wrote back do not carry into
				// the next sink's calls.
				string connectionString = args[0], userID = "", password = "", source = args[1];
				int options = 0;
				var status = EventStatusEnum.adStatusOK;
				sink.WillConnect(ref connectionString, ref userID, ref password, ref options, ref status, null);
				sink.ConnectComplete(null, ref status, null);
				Console.WriteLine("ConnectComplete came back: " + status);
				var cursorType = CursorTypeEnum.adOpenForwardOnly;
				var lockType = LockTypeEnum.adLockOptimistic;
				// Reset because the ConnectComplete handler left adStatusUnwantedEvent in status;
				// without this, WillExecute would receive that value.
				status = EventStatusEnum.adStatusOK;
				sink.WillExecute(ref source, ref cursorType, ref lockType, ref options, ref status, null, null, null);
				Console.WriteLine("WillExecute came back: " + source + " (" + cursorType + ", " + lockType + ")");
				sink.ExecuteComplete(0, null, ref status, null, null, null);
			}
			events.WillConnect -= willConnect;
			events.ConnectComplete -= connectComplete;
			events.WillExecute -= willExecute;
			events.ExecuteComplete -= executeComplete;
			((IDisposable)provider).Dispose();
			Console.WriteLine("Sinks still advised: " + connection.Sinks.Count);

			var recordset = new ConnectionPointStandIn<RecordsetEvents>();
			var recordsetEvents = (RecordsetEvents_Event)CreateProvider("RecordsetEvents_EventProvider", recordset);
			RecordsetEvents_WillMoveEventHandler willMove = (adReason, ref adStatus, pRecordset) => {
				Console.WriteLine("WillMove saw: " + adReason);
			};
			RecordsetEvents_MoveCompleteEventHandler moveComplete = (adReason, pError, ref adStatus, pRecordset) => {
				Console.WriteLine("MoveComplete saw: " + adReason + ", " + adStatus);
			};
			RecordsetEvents_EndOfRecordsetEventHandler endOfRecordset = (ref fMoreData, ref adStatus, pRecordset) => {
				Console.WriteLine("EndOfRecordset saw: fMoreData " + fMoreData);
				// Writes true back through ref; the loop prints it after the call, though it went
				// in as false.
				fMoreData = true;
			};
			recordsetEvents.WillMove += willMove;
			recordsetEvents.MoveComplete += moveComplete;
			recordsetEvents.EndOfRecordset += endOfRecordset;
			Console.WriteLine("Recordset sinks advised: " + recordset.Sinks.Count);
			foreach (RecordsetEvents sink in recordset.Sinks) {
				var status = EventStatusEnum.adStatusOK;
				bool moreData = false;
				sink.WillMove(EventReasonEnum.adRsnMoveNext, ref status, null);
				sink.MoveComplete(EventReasonEnum.adRsnMoveNext, null, ref status, null);
				sink.EndOfRecordset(ref moreData, ref status, null);
				Console.WriteLine("EndOfRecordset came back: fMoreData " + moreData);
			}
			// Each remove runs CheckDisconnect, which recounts handlers over all the recordset
			// events and unadvises the shared sink once none are left.
			recordsetEvents.WillMove -= willMove;
			recordsetEvents.MoveComplete -= moveComplete;
			recordsetEvents.EndOfRecordset -= endOfRecordset;
			Console.WriteLine("Recordset sinks still advised: " + recordset.Sinks.Count);
			return 0;
		}
	}
}
