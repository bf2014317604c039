/*
 * Base for plugin readers that accept an instance only if it is an IPlugin of a registered plugin
 * type. Types are registered through the constructors or AddPluginType and kept once each. Derived
 * classes load plugins in ReadPlugins and expose them, and Dispose disposes each exposed instance.
 */
using System;
using System.Collections;

namespace Com.Zensalix.Common.Plugin {

	/// <summary>
	/// IPluginReader の基底クラスを提供。プラグインタイプの追加機構を有する
	/// </summary>
	public abstract class TypePluginReader : IPluginReader, IDisposable {
		private readonly ArrayList m_pluginTypes = new ArrayList();
		public TypePluginReader(){}
		public TypePluginReader(Type t){ AddPluginType(t);}
		public TypePluginReader(IEnumerable types){
			if(types==null)
				throw new ArgumentNullException("タイプが null です。");
			// Elements that are not Type objects are skipped, and a null element is skipped too.
			foreach(object o in types){
				if(o is Type) AddPluginType((Type)o);
			}
		}

		/// <summary>
		/// プラグインのタイプ配列を取得。
		/// </summary>
		public virtual IEnumerable PluginTypes {
			get{ return m_pluginTypes ; }
		}

		/// <summary>
		/// プラグインタイプを追加。
		/// </summary>
		/// <param name="t"></param>
		public void AddPluginType(Type t) {
			if(t==null) throw new ArgumentNullException("タイプが null です。");
			if(!m_pluginTypes.Contains(t))
				m_pluginTypes.Add(t);
		}

		/// <summary>
		/// インスタンスが読み込んでもよいプラグインかどうかを評価します
		/// </summary>
		/// <param name="instance">評価するオブジェクト</param>
		/// <returns>instance が プラグインとして読み込んでもよいインスタンスであれば<c>true</c>、それ以外は<c>false</c></returns>
		public virtual bool IsReadPlugin(object instance) {
			if (instance == null || !(instance is IPlugin)){
				return false;
			}
			else{
				Type t = instance.GetType();
				foreach (Type pt in this.PluginTypes) {
					// IsInstanceOfType already covers subclasses and implemented interfaces; with
					// no registered types, no instance is accepted.
					if (pt.IsInstanceOfType(instance) || t.IsSubclassOf(pt)) return true ;
				}
				return false;
			}
		}
		public abstract void ReadPlugins() ;
		public abstract IEnumerable Instances {
			get;
		}
		public abstract IPlugin this[string name] {
			get ;
		}

		public void Dispose(){
			foreach(IPlugin plg in Instances){
				plg.Dispose();
			}
		}
	}
}
