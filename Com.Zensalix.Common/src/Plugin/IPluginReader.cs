using System;
using System.Collections;

namespace Com.Zensalix.Common.Plugin {
	/// <summary>
	/// プラグインの読み込みインタフェース
	/// </summary>
	public interface IPluginReader {
		/// <summary>
		/// 読み込むプラグインのタイプ
		/// </summary>
		IEnumerable PluginTypes { get; }
		/// <summary>
		/// プラグインタイプを追加
		/// </summary>
		void AddPluginType(Type t);
		/// <summary>
		/// 読み込んでもよいプラグインかどうか
		/// </summary>
		bool IsReadPlugin(object instance);
		/// <summary>
		/// プラグインを読み込む
		/// </summary>
		void ReadPlugins();
		/// <summary>
		/// プラグインのインスタンス
		/// </summary>
		IEnumerable Instances { get; }
		/// <summary>
		/// 名前からプラグインを取得
		/// </summary>
		IPlugin this[string name] { get; }
	}
}
