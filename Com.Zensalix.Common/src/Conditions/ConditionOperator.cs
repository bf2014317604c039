namespace Com.Zensalix.Common.Conditions {
	/// <summary>
	/// コンディションオペレータ基底
	/// </summary>
	public abstract class ConditionOperator : VersatileCondition {

		/// <summary>
		/// コンディションオペレータコンストラクタ
		/// </summary>
		/// <param name="l">左オペランド側</param>
		/// <param name="r">右オペランド側</param>
		public ConditionOperator(VersatileCondition l,VersatileCondition r){
			// Operands are stored as given, without null checks. Each subclass decides how Eval
			// combines them and whether it evaluates both.
			LeftCondition = l ;
			RightCondition = r ;
		}
		/// <summary>
		/// 条件計算式
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		public abstract bool Eval(object arg) ;

		/// <summary>
		/// 左オペランド
		/// </summary>
		public readonly VersatileCondition LeftCondition ;

		/// <summary>
		/// 右オペランド
		/// </summary>
		public readonly VersatileCondition RightCondition ;
	}
}
