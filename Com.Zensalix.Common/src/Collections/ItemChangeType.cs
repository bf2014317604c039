namespace Com.Zensalix.Common.Collections {
	/// <summary>
	/// アイテムの変更種別
	/// </summary>
	public enum ItemChangeType {
		/// <summary>
		/// 追加
		/// </summary>
		Add,
		/// <summary>
		/// 削除
		/// </summary>
		Remove,
		/// <summary>
		/// 変更
		/// </summary>
		Change,
		/// <summary>
		/// 全消去
		/// </summary>
		Clear
	}
}
