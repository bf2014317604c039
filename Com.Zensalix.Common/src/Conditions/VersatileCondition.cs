namespace Com.Zensalix.Common.Conditions {
	/// <summary>
	/// 汎用条件インタフェース
	/// </summary>
	public interface VersatileCondition {
		/// <summary>
		/// 条件を評価する
		/// </summary>
		/// <param name="arg">評価する引数</param>
		/// <returns>条件を満たせば true</returns>
		bool Eval(object arg);
	}
}
