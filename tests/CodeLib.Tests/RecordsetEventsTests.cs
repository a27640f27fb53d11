using System.Linq;
using ADODB;
using CodeLib.ADODB;
using Xunit;
namespace CodeLib.Tests {
	public class RecordsetEventsTests {
		[Fact]
		public void EventsReachHandlersFromFirstAddToLastRemove() {
			var recordset = new ConnectionPointStandIn<RecordsetEvents>();
			var events = ConnectionEventsTests.CreateProvider<RecordsetEvents_Event>(typeof(RecordsetEvents_EventProvider), recordset);
			EventReasonEnum reason = 0;
			RecordsetEvents_WillMoveEventHandler onMove = (adReason, ref adStatus, pRecordset) => reason = adReason;
			RecordsetEvents_EndOfRecordsetEventHandler onEnd = (ref fMoreData, ref adStatus, pRecordset) => fMoreData = true;
			events.WillMove += onMove;
			events.EndOfRecordset += onEnd;
			var sink = recordset.Sinks.Single();
			var status = EventStatusEnum.adStatusOK;
			bool moreData = false;
			sink.WillMove(EventReasonEnum.adRsnMoveNext, ref status, null);
			sink.EndOfRecordset(ref moreData, ref status, null);
			Assert.Equal(EventReasonEnum.adRsnMoveNext, reason);
			Assert.True(moreData);
			events.WillMove -= onMove;
			// The WillMove handler is gone but EndOfRecordset's remains, so the shared sink is
			// still advised.
			Assert.Single(recordset.Sinks);
			events.EndOfRecordset -= onEnd;
			Assert.Empty(recordset.Sinks);
		}
	}
}
