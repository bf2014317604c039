/*
 * A shared condition whose Eval ignores its argument and always returns true.
 */
namespace Com.Zensalix.Common.Conditions {
	public sealed class TrueCondition : VersatileCondition {
		public static readonly TrueCondition Instance = new TrueCondition();
		private TrueCondition(){}
		public bool Eval(object arg){
			return true;
		}
	}
}
