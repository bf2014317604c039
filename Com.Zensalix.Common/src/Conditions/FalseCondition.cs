/*
 * A shared condition whose Eval ignores its argument and always returns false.
 */
namespace Com.Zensalix.Common.Conditions {
	public sealed class FalseCondition : VersatileCondition {
		public static readonly FalseCondition Instance = new FalseCondition();
		private FalseCondition(){}
		public bool Eval(object arg){
			return false;
		}
	}
}
