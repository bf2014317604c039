/*
 * Abstract configuration root whose Load and Save use ConfigurationUri as the location to read
 * from and write to.
 */
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.Common.Configuration
{
	/// <summary>
	/// コンフィグレーション基底
	/// </summary>
	public abstract class ConfigurationBase : ConfigCategoryBase, IConfiguration
	{
		private string m_configurationUri ;

		/// <summary>
		/// 設定を保存する
		/// </summary>
		public abstract void Save() ;

		/// <summary>
		/// 設定を読み込む
		/// </summary>
		public abstract void Load() ;

		/// <summary>
		/// Without a name, the root is called "configuration".
		/// </summary>
		protected ConfigurationBase() : base("configuration"){ }

		protected ConfigurationBase(string name) : base(name){ }

		public string ConfigurationUri {
			get { return m_configurationUri ; }
			set { m_configurationUri = value ; }
		}
	}
}
