/*
 * Loads every .dll in one directory, creates an instance of each public type through its
 * parameterless constructor, and keeps those IPlugin instances that the base class's IsReadPlugin
 * accepts, keyed by PluginName. Every loaded assembly is recorded, even one that yields no plugin.
 * Instances and the name indexer read that table, so ReadPlugins must run first.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;

namespace Com.Zensalix.Common.Plugin {
	/// <summary>
	/// プラグイン読み込み動作を、ディレクトリから、指定の拡張子の DLL を読み込む方式で
	/// 実装
	/// </summary>
	public class DirectoryPluginReader : TypePluginReader {
		/// <summary>
		/// プラグインが含まれているディレクトリの名称
		/// デフォルトは 実行ディレクトリ\plugin（上書き可）
		/// </summary>
		public virtual string PluginDirectoryName {
			get{ return m_pluginDirectoryName ; }
			set{ m_pluginDirectoryName = value ; }
		}

		/// <summary>
		/// この DirectoryPluginReader のインスタンスから読まれた DLL を配列で取得
		/// </summary>
		public Assembly[] Assemblies {
			get{
				return (Assembly[])m_assemblies.ToArray(typeof(Assembly)) ;
			}
		}

		private readonly Hashtable m_instances = new Hashtable();

		private readonly ArrayList m_assemblies = new ArrayList();

		/// <summary>
		/// プラグインのインスタンスを配列で取得
		/// </summary>
		public override IEnumerable Instances {
			get{ return m_instances.Values ; }
		}

		/// <summary>
		/// name に実装したプラグイン名を指定して、プラグインのインスタンスを取得
		/// </summary>
		public override IPlugin this[string name] {
			get { return (IPlugin)m_instances[name] ; }
		}

		private string m_pluginDirectoryName = "" ;

		/// <summary>
		/// 実行ディレクトリ\plugin ディレクトリを
		/// プラグインディレクトリに指定する。
		/// </summary>
		public DirectoryPluginReader() {
			this.PluginDirectoryName =
				Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
				+ Path.DirectorySeparatorChar + "plugin";
		}

		/// <summary>
		/// 引数の文字列が含まれるディレクトリ名を
		/// プラグインディレクトリに指定する。
		/// </summary>
		/// <param name="dirName">ディレクトリ名称</param>
		public DirectoryPluginReader(string dirName) {
			this.PluginDirectoryName = dirName;
		}

		/// <summary>
		/// プラグインを読み込む
		/// </summary>
		public override void ReadPlugins() {
			// load directories
			DirectoryInfo pluginDirectory = new DirectoryInfo(PluginDirectoryName);
			// Searches only the top directory; a missing directory makes GetFiles throw.
			foreach (FileInfo file in pluginDirectory.GetFiles("*.dll")){
				AddInstance(file.FullName);
			}
		}

		private void AddInstance(string fname){
			// A failure in LoadFrom or GetTypes is not caught here, so it leaves ReadPlugins and
			// the remaining files are not read.
			Assembly asmbl = Assembly.LoadFrom(fname);
			this.m_assemblies.Add(asmbl);
			Type[] types = asmbl.GetTypes();
			IPlugin plg ;
			foreach(Type t in types){
				if(t.IsPublic){
					try {
						// A type without a public parameterless constructor raises
						// MissingMethodException and is skipped silently.
						plg = asmbl.CreateInstance(t.FullName) as IPlugin ;
						if(plg!=null && IsReadPlugin(plg)){
							// A second plugin with an existing PluginName makes Hashtable.Add
							// throw; the catch below prints that, so the plugin loaded first
							// stays.
							m_instances.Add(plg.PluginName,plg);
						}
					}
					catch(MissingMethodException){}
					catch(Exception ex) { Console.WriteLine(ex); }
				}
			}
		}
	}
}
