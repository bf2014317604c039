namespace Com.Zensalix.Common.Configuration {
	/// <summary>
	/// 読み込み、保存のできるコンフィグレーション
	/// </summary>
	public interface IConfiguration : IConfigCategory {
		/// <summary>
		/// 設定の位置
		/// </summary>
		string ConfigurationUri { get; set; }
		/// <summary>
		/// 設定を読み込む
		/// </summary>
		void Load();
		/// <summary>
		/// 設定を保存する
		/// </summary>
		void Save();
	}
}
