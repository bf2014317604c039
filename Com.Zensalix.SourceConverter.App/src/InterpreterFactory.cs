using System;
using Seasar.Framework.Container;
using Com.Zensalix.SourceConverter.Core.Interpreter;

namespace Com.Zensalix.SourceConverter.App
{
	/// <summary>
	/// DIコンテナからインタプリタを取得するファクトリ
	/// </summary>
	public class InterpreterFactory : IInterpreterFactory
	{
		#region プロパティ

		/// <summary>
		/// インタプリタを保持するコンテナ
		/// </summary>
		public static IS2Container Container
		{
			// Static, so every factory instance shares one container; it must be assigned before
			// any lookup or the lookup fails with a null reference.
			get { return m_container; }
			set { m_container = value; }
		}
		#endregion

		#region 変数

		private static IS2Container m_container;
		#endregion

		#region 構築

		public InterpreterFactory() { }
		#endregion

		#region 外部操作

		/// <summary>
		/// 名前からインタプリタを取得する
		/// </summary>
		/// <param name="name">コンポーネント名</param>
		/// <returns>インタプリタ</returns>
		public IInterpreter<T> GetInterpreter<T>(string name)
		{
			// A component of another type fails the cast with InvalidCastException.
			return (IInterpreter<T>)Container.GetComponent(name);
		}

		/// <summary>
		/// 型からインタプリタを取得する
		/// </summary>
		/// <param name="t">コンポーネントの型</param>
		/// <returns>インタプリタ</returns>
		public IInterpreter<T> GetInterpreter<T>(Type t)
		{
			// Same cast rule as the name lookup, but the component is found by its registered
			// type.
			return (IInterpreter<T>)Container.GetComponent(t);
		}
		#endregion
	}
}
