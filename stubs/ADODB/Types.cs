// Stand-in for the ADODB interop assembly's object interfaces and enums: only what src/, the
// example and the tests name, at ADO's values. No member of the interfaces is called.
namespace ADODB {
	public interface Error {}
	public interface _Connection {}
	public interface _Command {}
	public interface _Recordset {}
	public enum EventStatusEnum {
		adStatusOK = 1,
		adStatusCancel = 4,
		adStatusUnwantedEvent = 5
	}
	public enum CursorTypeEnum {
		adOpenForwardOnly = 0,
		adOpenStatic = 3
	}
	public enum LockTypeEnum {
		adLockReadOnly = 1,
		adLockOptimistic = 3
	}
	public enum EventReasonEnum {
		adRsnMoveNext = 13
	}
}
