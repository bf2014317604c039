/*
 * Dictionary of named settings, copied shallowly from another context when one is given, with
 * typed readers that fall back to a default when a key is absent. Static helpers read the
 * application's AppSettings the same way.
 */
using System.Collections;
using sc = System.Configuration;

using Com.Zensalix.Common.Collections;

namespace Com.Zensalix.Common.Util
{
	public abstract class ConfigContext
	{
		/// <summary>
		/// キーのコレクションを取得
		/// </summary>
		public ICollection Keys {
			get{ return m_properties.Keys ;}
		}
		protected readonly IDictionary m_properties ;

		public ConfigContext() : this(null) {}
		public ConfigContext(ConfigContext context) {
			if(context != null)
				m_properties = new Hashtable(context.m_properties);
			else
				m_properties = new Hashtable();
		}
	
		public object this[string key] {
			get{ return m_properties[key]; }
			set{ m_properties[key] = value ;	}
		}
	
		public int AsInt(string key, int init) {
			object o = this[key] ;
			// Unboxing cast: a null or missing value gives init, but a value of another type, such
			// as a long, throws InvalidCastException.
			return o  == null ? init : (int)o;
		}
		public string AsString(string key, string init) {
			object o = this[key] ;
			return o  == null ? init : (string)o;
		}
		public bool AsBool(string key, bool init) {
			object o = this[key] ;
			return o  == null ? init : (bool)o;
		}

		/// <summary>
		/// キー名から、int 値を取得。（デフォルト AppSettings）
		/// </summary>
		/// <param name="key"></param>
		/// <param name="init"></param>
		/// <returns></returns>
		public static int AsIntFromDefault(string key, int init){
			try {
				// A missing key passes null to int.Parse; that and any format or overflow error
				// fall through to init.
				return int.Parse(sc.ConfigurationSettings.AppSettings[key]);
			}
			catch{
				return init ;
			}
		}

		/// <summary>
		/// キー名から、string 値を取得。（デフォルト AppSettings）
		/// </summary>
		/// <param name="key"></param>
		/// <param name="init"></param>
		/// <returns></returns>
		public static string AsStringFromDefault(string key, string init){
			string s = sc.ConfigurationSettings.AppSettings[key];
			// An empty string is returned as it is; only a missing key gives init.
			return s != null ? s : init ;
		}
	}
}
