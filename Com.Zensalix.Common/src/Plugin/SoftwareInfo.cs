/*
 * Parses one software element of a plugin description into plain properties. The constructor reads
 * the required attributes softwareId, softwareName, version and softwareType plus an optional
 * author, then hands each child node to SetValue, which fills the text fields and, for support,
 * the compatible version range. Any failure, including a missing required attribute, is rethrown
 * as ArgumentException whose message carries the original exception's text.
 */
using System;
using System.Xml;

namespace Com.Zensalix.Common.Plugin {
	/// <summary>
	/// プラグインおよびアプリケーション等のソフトウェアに対する情報
	/// </summary>
	public sealed class SoftwareInfo {

		/// <summary>
		/// Names of attributes and child elements; version serves both as an attribute of the
		/// software element and as the element name inside support.
		/// </summary>
		internal const string KEY_SOFTWARE_ID 		= "softwareId" ;
		internal const string KEY_SOFTWARE_TYPE 	= "softwareType" ;
		internal const string KEY_SOFTWARE_NAME 	= "softwareName" ;
		internal const string KEY_VERSION 			= "version" ;
		internal const string KEY_AUTHOR			= "author" ;
		internal const string KEY_EXPLAIN 			= "explain" ;
		internal const string KEY_PATH 				= "path" ;
		internal const string KEY_ENVIRONMENT 	= "environment" ;
		internal const string KEY_SUPPORT 			= "support" ;
		internal const string KEY_BEGIN 				= "begin" ;
		internal const string KEY_END 				= "end" ;

		private string 				m_softwareId ;
		private string 				m_softwareName ;
		private SoftwareType 	m_softwareType ;
		private string 				m_version ;
		private string 				m_author ;
		private string 				m_explain ;
		private string 				m_path ;
		private string 				m_environment ;
		private string 				m_supportVersionBegin ;
		private string 				m_supportVersionEnd ;

		/// <summary>
		/// ソフトウェアの ID 番号
		/// </summary>
		public string SoftwareId{
			get{ return m_softwareId; }
			set{ m_softwareId = value; }
		}
		/// <summary>
		/// ソフトウェアの名称
		/// </summary>
		public string SoftwareName{
			get{ return m_softwareName; }
			set{ m_softwareName = value; }
		}
		/// <summary>
		/// ソフトウェアの種別
		/// </summary>
		public SoftwareType SoftwareType{
			get{ return m_softwareType; }
			set{ m_softwareType = value; }
		}
		/// <summary>
		/// ソフトウェアのバージョン
		/// </summary>
		public string Version{
			get{ return m_version; }
			set{ m_version = value; }
		}
		/// <summary>
		/// ソフトウェアの作者
		/// </summary>
		public string Author{
			get{ return m_author; }
			set{ m_author = value; }
		}
		/// <summary>
		/// 説明。HTML タグは需要性が低いので、処理を煩雑化しないため排除
		/// </summary>
		public string Explain{
			get{ return m_explain; }
			set{ m_explain = value; }
		}
		/// <summary>
		/// 導入ファイルのパス名
		/// </summary>
		public string Path{
			get{ return m_path; }
			set{ m_path = value; }
		}
		/// <summary>
		/// 動作環境に関する記述
		/// </summary>
		public string Environment{
			get{ return m_environment; }
			set{ m_environment = value; }
		}
		/// <summary>
		/// 互換性のある開始バージョン
		/// </summary>
		public string SupportVersionBegin{
			get{ return m_supportVersionBegin; }
			set{ m_supportVersionBegin = value ; }
		}
		/// <summary>
		/// Last compatible version, read from the end attribute inside support.
		/// </summary>
		public string SupportVersionEnd{
			get{ return m_supportVersionEnd; }
			set{ m_supportVersionEnd = value ; }
		}

		internal SoftwareInfo(XmlNode node){
			try {
				// Indexing a missing attribute returns null, so InnerText throws
				// NullReferenceException, which the catch turns into ArgumentException; a node
				// that is not an element has no attribute collection and fails the same way.
				this.SoftwareId = node.Attributes[KEY_SOFTWARE_ID].InnerText ;
				this.SoftwareName = node.Attributes[KEY_SOFTWARE_NAME].InnerText;
				this.Version = node.Attributes[KEY_VERSION].InnerText;
				if(node.Attributes[KEY_AUTHOR] != null)
					this.Author = node.Attributes[KEY_AUTHOR].InnerText;

				// Only "1", "2" and "3" are mapped; any other value is accepted and leaves
				// SoftwareType at its default.
				switch(node.Attributes[KEY_SOFTWARE_TYPE].InnerText){
				case "1":
					this.SoftwareType = SoftwareType.Application ;
					break;
				case "2":
					this.SoftwareType = SoftwareType.Plugin ;
					break;
				case "3":
					this.SoftwareType = SoftwareType.Package ;
					break;
				}

				foreach (XmlNode childNode in node.ChildNodes) {
					SetValue(childNode);
				}
			}
			catch(Exception ex){
				throw new ArgumentException("XML が不正です。"+ex);
			}
		}

		private void SetValue(XmlNode node){
			// Matching is by exact element name; text, comments and unknown elements fall to
			// default and are ignored, and a repeated element overwrites the earlier value.
			switch(node.Name){
			case KEY_EXPLAIN :
				this.Explain = node.InnerText;
				break;
			case KEY_PATH :
				this.Path = node.InnerText;
				break;
			case KEY_ENVIRONMENT :
				this.Environment = node.InnerText;
				break;
			case KEY_SUPPORT :
				SetSupport(node);
				break;
			default :
				break;
			}
		}

		private void SetSupport(XmlNode support){
			foreach(XmlNode node in support.ChildNodes){
				// Only version children count, and a later one overwrites an earlier begin or end;
				// an absent attribute keeps the previous value.
				if(node.Name != KEY_VERSION) continue ;
				if(node.Attributes[KEY_BEGIN] != null)
					this.SupportVersionBegin = node.Attributes[KEY_BEGIN].InnerText ;
				if(node.Attributes[KEY_END] != null)
					this.SupportVersionEnd = node.Attributes[KEY_END].InnerText ;
			}
		}
	}
}
