using System;

namespace Com.Zensalix.Common.Plugin {
	/// <summary>
	/// プラグインインタフェース
	/// </summary>
	public interface IPlugin : IDisposable {
		/// <summary>
		/// プラグイン名
		/// </summary>
		string PluginName { get; }
	}
}
