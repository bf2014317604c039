// Stand-in for Seasar.NET's DI container (not served by NuGet): only what SourceConverter calls.
namespace Seasar.Framework.Container.Factory
{
	/// <summary>
	/// アプリケーションで一つのコンテナを保持する。
	/// </summary>
	public static class SingletonS2ContainerFactory
	{
		#region 変数

		private static string m_configPath;
		private static IS2Container m_container;
		#endregion

		#region プロパティ

		/// <summary>
		/// Init が読む dicon のパスまたはリソース名
		/// </summary>
		public static string ConfigPath
		{
			get { return m_configPath; }
			set { m_configPath = value; }
		}

		/// <summary>
		/// Init で作ったコンテナ。Init 前は null。
		/// </summary>
		public static IS2Container Container
		{
			get { return m_container; }
		}
		#endregion

		/// <summary>
		/// ConfigPath からコンテナを作る。
		/// </summary>
		public static void Init()
		{
			m_container = S2ContainerFactory.Create(ConfigPath);
		}
	}
}
