using System;
using System.Collections;
using System.Xml;

namespace Com.Zensalix.Common.Plugin {
	/// <summary>
	/// プラグイン説明ファイルの情報
	/// </summary>
	public sealed class PluginInfo {

		/// <summary>
		/// 詳細記述 ファイルの Web アドレス
		/// </summary>
		public const string KEY_DESCRIPTION_URL = "url" ;

		private string 		m_descriptionUrl ;
		private readonly IList m_softwares = new ArrayList();

		/// <summary>
		/// 詳細記述 ファイルの Web アドレス
		/// </summary>
		public string DescriptionUrl {
			get{ return m_descriptionUrl ; }
			set{ m_descriptionUrl = value ; }
		}
		/// <summary>
		/// ソフトウェア情報
		/// </summary>
		public IList Softwares {
			get{ return m_softwares ; }
		}
		/// <summary>
		/// XML 文字列からプラグイン説明ファイルの情報を生成。
		/// </summary>
		/// <param name="xml"></param>
		public PluginInfo(string xml){
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try {
				doc.LoadXml(xml) ;
				// Expects the url attribute and the software entries on the first child of the
				// document element.
				XmlNode infoNode = doc.DocumentElement.FirstChild ;
				this.DescriptionUrl = infoNode.Attributes[KEY_DESCRIPTION_URL].InnerText;
				this.SetSoftwares(infoNode) ;
			}
			catch(Exception ex){
				// Any parse or lookup failure, including a missing url, becomes an
				// ArgumentException carrying the original exception text.
				throw new ArgumentException("入力文字列が不正です。"+ex);
			}
		}

		private void SetSoftwares(XmlNode infoNode){
			// Every child node, not only elements, becomes a SoftwareInfo, so a comment or text
			// node here fails the whole parse.
			foreach(XmlNode node in infoNode.ChildNodes){
				m_softwares.Add(new SoftwareInfo(node));
			}
		}
	}
}
