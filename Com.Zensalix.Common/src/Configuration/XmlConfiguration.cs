using Com.Zensalix.Common.Util;

using System.Xml;
using System.Xml.Schema;

namespace Com.Zensalix.Common.Configuration
{
	/// <summary>
	/// XMLConfiguration は XmlConfigCategory からコンフィグレーションを取得します。
	/// </summary>
	public class XmlConfiguration : ConfigurationBase
	{
		private string m_rootName = "configuration" ;
		/// <summary>
		/// Holds the root element name of the last loaded document, and "configuration" until one
		/// is loaded.
		/// </summary>
		public override string Name {
			get { return m_rootName ; }
		}
		public XmlConfiguration() : this(null){}

		/// <summary>
		/// XmlConfiguration クラスの新しいインスタンスを初期化
		/// </summary>
		/// <param name="uri"></param>
		public XmlConfiguration(string uri){
			// A null uri leaves an empty configuration and skips loading. Any other value loads at
			// once, so load errors surface from the constructor.
			if(uri == null) return ;
			this.ConfigurationUri = uri ;
			this.Load();
		}

		/// <summary>
		/// XmlConfigCategory の新しいインスタンスを生成
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override IConfigCategory CreateConfigCategory(string name) {
			ArgumentUtils.Assert(StringUtils.IsNotEmpty(name),"name must not be Empty");
			return new XmlConfigCategory(name);
		}

		/// <summary>
		/// XmlConfigCategory の新しいインスタンスを生成
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public virtual XmlConfigCategory CreateConfigCategory(XmlElement element) {
			ArgumentUtils.AssertNotNull(element,"element");
			return new XmlConfigCategory(element);
		}

		/// <summary>
		/// 設定の ConfigurationUri プロパティで表される位置から、
		/// コンフィグレーションを XmlConfigCategory として取得します。
		/// </summary>
		public override void Load() {
			ArgumentUtils.AssertNotNull(ConfigurationUri,"Configuration URI");
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			doc.XmlResolver = null;
			doc.Load(ConfigurationUri);
			// Cleared only after the document has loaded, so a failed load keeps the previous
			// sub-categories. Root attributes are never cleared and are overwritten by name.
			this.SubCategories.Clear();
			XmlElement elm = doc.DocumentElement ;
			if(elm==null)
				return ;
			m_rootName = elm.Name ;
			foreach(XmlAttribute a in elm.Attributes){
				this.SetAttribute(a.Name,a.Value);
			}
			foreach(XmlNode node in elm.ChildNodes){
				if(node.NodeType != XmlNodeType.Element)
					continue;
				this.AddCategory(CreateConfigCategory((XmlElement)node));
			}
		}

		/// <summary>
		/// 設定の ConfigurationUri プロパティで表される位置へ、
		/// コンフィグレーションを XmlConfigCategory として保存します。
		/// </summary>
		public override void Save() {
			ArgumentUtils.AssertNotNull(ConfigurationUri,"Configuration URI");
			XmlDocument doc = CreateNewDocument();

			// Each sub-category must be an XmlConfigCategory, or the cast throws.
			foreach(XmlConfigCategory subcat in SubCategories){
				doc.DocumentElement.AppendChild(subcat.GetXmlElement(doc));
			}
			doc.Save(this.ConfigurationUri);
		}
		/// <summary>
		/// 新規 XmlDocument を生成します。
		/// </summary>
		/// <returns></returns>
		protected virtual XmlDocument CreateNewDocument(){
			XmlDocument doc = new XmlDocument();
			// The root element uses Name and the attributes, so a save writes back the root read by Load.
			XmlElement root = doc.CreateElement(Name);
			foreach(string a in AttributeMap.Keys){
				root.SetAttribute(a,AttributeMap[a]+"");
			}
			doc.AppendChild(root);
			return doc;
		}
	}
}
