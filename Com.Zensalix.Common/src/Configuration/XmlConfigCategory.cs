using System.Xml;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.Common.Configuration
{
	/// <summary>
	/// XML テキストを処理する IConfigCategory の簡易実装を提供
	/// </summary>
	public class XmlConfigCategory : ConfigCategoryBase
	{
		public XmlConfigCategory(XmlElement elm) : base(elm.Name){
			foreach(XmlAttribute attr in elm.Attributes){
				// Attribute values are stored as strings.
				this[attr.Name] = attr.Value ;
			}
			// InnerText joins the text of all descendants, so a parent's Value includes its
			// children's text.
			this.Value = elm.InnerText;
			foreach(XmlNode node in elm.ChildNodes){
				if(node.NodeType != XmlNodeType.Element)
					continue;
				// Builds nested elements recursively through the overridable factory; comments,
				// text and other non-element nodes are skipped.
				this.AddCategory(CreateConfigCategory((XmlElement)node));
			}
		}

		public XmlConfigCategory(string name) : base(name){}

		/// <summary>
		/// このカテゴリの新しいインスタンスを生成します。
		/// </summary>
		/// <param name="name">新しいカテゴリの名前</param>
		/// <returns></returns>
		public override IConfigCategory CreateConfigCategory(string name) {
			ArgumentUtils.Assert(StringUtils.IsNotEmpty(name),"name must not be Empty");
			return new XmlConfigCategory(name);
		}

		/// <summary>
		/// XmlElement の情報で、値を初期化します。
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public virtual XmlConfigCategory CreateConfigCategory(XmlElement element) {
			ArgumentUtils.AssertNotNull(element,"element");
			return new XmlConfigCategory(element);
		}

		/// <summary>
		/// XmlElement オブジェクトを取得します
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		public virtual XmlElement GetXmlElement(XmlDocument owner){
			XmlElement element = owner.CreateElement(this.Name);
			foreach(string a in AttributeMap.Keys){
				// Values are written through string concatenation, so a null value becomes an
				// empty attribute.
				element.SetAttribute(a,AttributeMap[a]+"");
			}
			// Every sub-category must be an XmlConfigCategory, or the foreach cast throws.
			foreach(XmlConfigCategory subcat in this.SubCategories){
				element.AppendChild(subcat.GetXmlElement(owner));
			}
			// Only a leaf writes its Value, as a parent's Value joins its children's text.
			if(this.SubCategories.Count == 0 && StringUtils.IsNotEmpty(this.Value+"")){
				element.InnerText = this.Value+"";
			}
			return element;
		}
	}
}
