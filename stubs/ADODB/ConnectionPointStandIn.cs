// Stand-in for an ADO COM object's connection point (a Connection's or a Recordset's): there is
// no COM here, so this plays the object's IConnectionPointContainer and its one IConnectionPoint
// for the outgoing interface TEvents, and hands its caller the advised sinks to raise callbacks
// on, as ADO does.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace ADODB {
	public class ConnectionPointStandIn<TEvents> : IConnectionPointContainer, IConnectionPoint {
		const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		readonly Dictionary<int, TEvents> sinks = new Dictionary<int, TEvents>();
		int lastCookie;
		/// <summary>
		/// The sinks advised now, each under its own cookie.
		/// </summary>
		public IReadOnlyCollection<TEvents> Sinks => this.sinks.Values;
		/// <summary>
		/// Serves only the IID of TEvents, taken from its Guid.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
			if (riid != typeof(TEvents).GUID)
				throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
			ppCP = this;
		}
		public void Advise(object pUnkSink, out int pdwCookie) {
			pdwCookie = ++this.lastCookie;
			this.sinks.Add(pdwCookie, (TEvents)pUnkSink);
		}
		public void Unadvise(int dwCookie) {
			if (!this.sinks.Remove(dwCookie))
				throw new COMException("No sink advised under cookie " + dwCookie, CONNECT_E_NOCONNECTION);
		}
		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
		public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();
		public void EnumConnections(out IEnumConnections ppenum) => throw new NotImplementedException();
	}
}
