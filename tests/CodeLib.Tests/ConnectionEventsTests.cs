using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ADODB;
using CodeLib.ADODB;
using Xunit;
namespace CodeLib.Tests {
	public class ConnectionEventsTests {
		/// <summary>
		/// Creates a provider as the runtime does: through its private constructor, handed the COM object.
		/// </summary>
		internal static T CreateProvider<T>(Type providerType, object comObject) {
			// Binds only non-public instance constructors that take the one COM object argument,
			// the same call the example makes.
			return (T)Activator.CreateInstance(providerType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { comObject }, null);
		}
		readonly ConnectionPointStandIn<ConnectionEvents> connection = new ConnectionPointStandIn<ConnectionEvents>();
		ConnectionEvents_Event CreateProvider() {
			return CreateProvider<ConnectionEvents_Event>(typeof(ConnectionEvents_EventProvider), this.connection);
		}
		[Fact]
		public void CallbackReachesHandlerAndRefValuesComeBack() {
			var events = this.CreateProvider();
			string seen = null;
			events.WillExecute += (ref Source, ref CursorType, ref LockType, ref Options, ref adStatus, pCommand, pRecordset, pConnection) => {
				seen = Source;
				Source = "SELECT id FROM Orders";
				LockType = LockTypeEnum.adLockReadOnly;
				adStatus = EventStatusEnum.adStatusCancel;
			};
			string source = "SELECT * FROM Orders";
			var cursorType = CursorTypeEnum.adOpenForwardOnly;
			var lockType = LockTypeEnum.adLockOptimistic;
			int options = 0;
			var status = EventStatusEnum.adStatusOK;
			// Single throws unless exactly one sink is advised, so this also checks that one
			// handler led to one Advise.
			this.connection.Sinks.Single().WillExecute(ref source, ref cursorType, ref lockType, ref options, ref status, null, null, null);
			// seen holds the value the handler received; source, lockType and status hold what it
			// wrote back, while cursorType is not asserted.
			Assert.Equal("SELECT * FROM Orders", seen);
			Assert.Equal("SELECT id FROM Orders", source);
			Assert.Equal(LockTypeEnum.adLockReadOnly, lockType);
			Assert.Equal(EventStatusEnum.adStatusCancel, status);
		}
		[Fact]
		public void EventsShareOneSinkUntilTheLastHandlerIsRemoved() {
			var events = this.CreateProvider();
			ConnectionEvents_ConnectCompleteEventHandler onConnect = (pError, ref adStatus, pConnection) => {};
			ConnectionEvents_DisconnectEventHandler onDisconnect = (ref adStatus, pConnection) => {};
			events.ConnectComplete += onConnect;
			events.Disconnect += onDisconnect;
			Assert.Single(this.connection.Sinks);
			events.ConnectComplete -= onConnect;
			// The ConnectComplete handler is gone but the Disconnect one remains, so the shared
			// sink stays.
			Assert.Single(this.connection.Sinks);
			events.Disconnect -= onDisconnect;
			Assert.Empty(this.connection.Sinks);
			events.Disconnect += onDisconnect;
			// Adding after the last remove advises again.
			Assert.Single(this.connection.Sinks);
		}
		[Fact]
		public void DisposeUnadvises() {
			var events = this.CreateProvider();
			events.InfoMessage += (pError, ref adStatus, pConnection) => {};
			((IDisposable)events).Dispose();
			Assert.Empty(this.connection.Sinks);
		}
		[Fact]
		public void ContainerWithoutConnectionEventsRefusesTheHandler() {
			var recordset = new ConnectionPointStandIn<RecordsetEvents>();
			var events = CreateProvider<ConnectionEvents_Event>(typeof(ConnectionEvents_EventProvider), recordset);
			ConnectionEvents_DisconnectEventHandler onDisconnect = (ref adStatus, pConnection) => {};
			Assert.Throws<COMException>(() => events.Disconnect += onDisconnect);
			Assert.Empty(recordset.Sinks);
			// Removing the handler whose add failed must not throw; the test would fail if it did.
			events.Disconnect -= onDisconnect;
		}
		[Fact]
		public void SinksSetIsAndClearTheirDelegates() {
			var sink = new ConnectionEvents_SinkHelper();
			int calls = 0;
			ConnectionEvents_DisconnectEventHandler added = (ref adStatus, pConnection) => calls += 1;
			ConnectionEvents_DisconnectEventHandler set = (ref adStatus, pConnection) => {
				calls += 10;
				adStatus = EventStatusEnum.adStatusUnwantedEvent;
			};
			sink.DisconnectDelegate += added;
			// Set replaces the delegate already added instead of adding to it, so only set runs
			// and calls goes to 10, not 11.
			sink.Set_DisconnectDelegate(set);
			Assert.False(sink.Is_DisconnectDelegate(added));
			Assert.True(sink.Is_DisconnectDelegate(set));
			var status = EventStatusEnum.adStatusOK;
			((ConnectionEvents)sink).Disconnect(ref status, null);
			Assert.Equal((10, EventStatusEnum.adStatusUnwantedEvent), (calls, status));
			// After Clear no handler runs and the call still returns normally: calls stays 10 and
			// status keeps adStatusOK.
			sink.Clear_DisconnectDelegate();
			status = EventStatusEnum.adStatusOK;
			((ConnectionEvents)sink).Disconnect(ref status, null);
			Assert.Equal((10, EventStatusEnum.adStatusOK), (calls, status));

			var recordsetSink = new RecordsetEvents_SinkHelper();
			RecordsetEvents_EndOfRecordsetEventHandler more = (ref fMoreData, ref adStatus, pRecordset) => fMoreData = true;
			recordsetSink.Set_EndOfRecordsetDelegate(more);
			Assert.True(recordsetSink.Is_EndOfRecordsetDelegate(more));
			bool moreData = false;
			status = EventStatusEnum.adStatusOK;
			((RecordsetEvents)recordsetSink).EndOfRecordset(ref moreData, ref status, null);
			Assert.True(moreData);
			recordsetSink.Clear_EndOfRecordsetDelegate();
			Assert.False(recordsetSink.Is_EndOfRecordsetDelegate(more));
		}
	}
}
