/*
 * Holds one conversion rule read from an XML element: its token type, plus the prefix, suffix and
 * script text attached to it.
 */
using System.Xml;

namespace Com.Zensalix.SourceConverter.Core.Processor
{
	public class TokenRule
	{
        private string m_description             = string.Empty;
		private string m_tokenType;
		private string m_prefix;
		private string m_suffix;
		private string m_script;

		public string Description
		{
			get
			{
				return m_description;
			}

			set
			{
				m_description = value;
			}
		}

		public string TokenType
		{
			get
			{
				return m_tokenType;
			}

			set
			{
				m_tokenType = value;
			}
		}

		public string Prefix
		{
			get
			{
				return m_prefix;
			}

			set
			{
				m_prefix = value;
			}
		}

		public string Suffix
		{
			get
			{
				return m_suffix;
			}

			set
			{
				m_suffix = value;
			}
		}

		public string Script
		{
			get
			{
				return m_script;
			}

			set
			{
				m_script = value;
			}
		}

		public TokenRule(XmlElement ruleElement)
		{
			XmlAttribute descriptionAttribute = ruleElement.Attributes["description"];

			if (descriptionAttribute != null)
			{
				m_description = descriptionAttribute.Value;
			}

			// An element named "default" has no type and leaves TokenType null; any other element
			// must carry a "type" attribute, or reading it throws.
			if (ruleElement.Name != "default")
			{
				m_tokenType = ruleElement.Attributes["type"].Value;
			}

			// The text of every prefix child is joined in document order, so children "ab" and
			// "cd" give "abcd"; with no children the value stays null. Suffix and script work the
			// same way.
			foreach (XmlElement prefixElement in ruleElement.SelectNodes("prefix"))
			{
				m_prefix += prefixElement.InnerText;
			}

			foreach (XmlElement suffixElement in ruleElement.SelectNodes("suffix"))
			{
				m_suffix += suffixElement.InnerText;
			}

			foreach (XmlElement scriptElement in ruleElement.SelectNodes("script"))
			{
				m_script += scriptElement.InnerText;
			}
		}
	}
}
