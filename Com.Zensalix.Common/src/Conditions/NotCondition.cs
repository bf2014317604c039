/*
 * Inverts another condition: Eval passes the argument to the wrapped condition and negates its
 * result.
 */
namespace Com.Zensalix.Common.Conditions{
	public class NotCondition : VersatileCondition {
		public readonly VersatileCondition Condition ;
		public NotCondition(VersatileCondition cond){ Condition = cond;}
		public bool Eval(object arg){
			return !(Condition.Eval(arg));
		}
	}
}
