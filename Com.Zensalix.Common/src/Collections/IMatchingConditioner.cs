namespace Com.Zensalix.Common.Collections {
	/// <summary>
	/// オブジェクトが条件に一致するかを判定する
	/// </summary>
	public interface IMatchingConditioner {
		/// <summary>
		/// 一致判定
		/// </summary>
		/// <param name="o">判定するオブジェクト</param>
		/// <returns>一致すれば true</returns>
		bool IsMatch(object o);
	}
}
