namespace Com.Zensalix.Common.Plugin {
	/// <summary>
	/// ソフトウェアの種別
	/// </summary>
	public enum SoftwareType {
		/// <summary>
		/// アプリケーション
		/// </summary>
		Application,
		/// <summary>
		/// プラグイン
		/// </summary>
		Plugin,
		/// <summary>
		/// パッケージ
		/// </summary>
		Package
	}
}
