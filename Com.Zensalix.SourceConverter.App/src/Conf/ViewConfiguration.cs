/*
 * Builds the HTML page that wraps converted output for the preview browser. The constructor reads
 * head and body settings from the html elements under the given element. BuildHtml then calls
 * BuildHead and BuildBody, which write each stored attribute, the head text after a base element,
 * and the body text between prefix and suffix. Missing settings leave empty maps and strings, so
 * the page still gets a head and a body.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.SourceConverter.App.Conf
{
	/// <summary>
	/// ビューコントロールおよび、Webページ作成用コントロール
	/// </summary>
	public class ViewConfiguration
	{
		#region プロパティ

		public IDictionary<string, string> HeadAttributeMap { get { return this.m_headAttributeMap; } }
		public string HeadBody { get { return m_headBody; } set { m_headBody = value; } }

		public IDictionary<string, string> BodyAttributeMap { get { return this.m_bodyAttributeMap; } }
		public string BodyPrefix { get { return m_bodyPrefix; } set { m_bodyPrefix = value; } }
		public string BodySuffix { get { return m_bodySuffix; } set { m_bodySuffix = value; } }
		#endregion

		#region 変数
		private readonly IDictionary<string, string> m_headAttributeMap = new Dictionary<string, string>();
		private string m_headBody = string.Empty;
		private readonly IDictionary<string, string> m_bodyAttributeMap = new Dictionary<string, string>();
		private string m_bodyPrefix = string.Empty;
		private string m_bodySuffix = string.Empty;
		#endregion

		#region 構築

		public ViewConfiguration() : this(null) { }

		public ViewConfiguration(XmlElement elm)
		{
			if (elm == null)
			{
				return;
			}

			foreach (XmlElement htmlElm in elm.SelectNodes("html"))
			{
				foreach (XmlElement headElm in htmlElm.SelectNodes("head"))
				{
					this.SetHead(headElm);
				}

				foreach (XmlElement bodyElm in htmlElm.SelectNodes("body"))
				{
					this.SetBody(bodyElm);
				}
			}
		}

		protected virtual void SetHead(XmlElement elm)
		{
			foreach (XmlAttribute attr in elm.Attributes)
			{
				// A repeated attribute name, or a later head element, overwrites the earlier value
				// in the map.
				this.HeadAttributeMap[attr.Name] = attr.Value;
			}

			// InnerText is the joined text of all descendants, so head markup has to be stored in
			// the XML as escaped text or CDATA; child elements would lose their tags.
			this.HeadBody = elm.InnerText;

		}

		protected virtual void SetBody(XmlElement elm)
		{

			foreach (XmlAttribute attr in elm.Attributes)
			{
				this.BodyAttributeMap[attr.Name] = attr.Value;
			}

			foreach (XmlElement preElm in elm.SelectNodes("prefix"))
			{
				this.BodyPrefix = preElm.InnerText;
			}

			foreach (XmlElement postElm in elm.SelectNodes("suffix"))
			{
				this.BodySuffix = postElm.InnerText;
			}

		}
		#endregion

		#region 外部操作

		public virtual string BuildHead()
		{

			StringBuilder sb = new StringBuilder();
			sb.Append("<head");

			foreach (string key in this.HeadAttributeMap.Keys)
			{
				sb.Append(" " + key + "=\"" + this.HeadAttributeMap[key] + "\"");
			}

			sb.Append(">");
			sb.Append(Environment.NewLine);

			// The base element makes relative links in the head text resolve against the program's
			// folder. For example, a directory string C:\Tools becomes href C:/Tools/.
			sb.Append("<base href=\"" + Utils.EntryAssemblyDirectory.Replace("\\", "/") + "/\">");

			sb.Append(Environment.NewLine);
			sb.Append(this.HeadBody);
			sb.Append(Environment.NewLine);
			sb.Append("</head>");

			return sb.ToString();

		}

		public virtual string BuildBody(string body)
		{

			StringBuilder sb = new StringBuilder();
			sb.Append("<body");
			foreach (string key in this.BodyAttributeMap.Keys)
			{
				sb.Append(" " + key + "=\"" + this.BodyAttributeMap[key] + "\"");
			}
			sb.Append(">");

			sb.Append(Environment.NewLine);

			sb.Append(this.BodyPrefix);
			sb.Append(body);
			sb.Append(this.BodySuffix);

			sb.Append(Environment.NewLine);
			sb.Append("</body>");

			return sb.ToString();

		}

		/// <summary>
		/// With no settings, BuildHtml("x") yields html, then a head holding only the base element
		/// and an empty line, then a body holding x, with each part on its own line.
		/// </summary>
		public virtual string BuildHtml(string body)
		{

			StringBuilder sb = new StringBuilder();
			sb.Append("<html>");

			sb.Append(Environment.NewLine);

			sb.Append(this.BuildHead());

			sb.Append(Environment.NewLine);

			sb.Append(this.BuildBody(body));

			sb.Append(Environment.NewLine);

			sb.Append("</html>");

			return sb.ToString();

		}
		#endregion

	}
}
