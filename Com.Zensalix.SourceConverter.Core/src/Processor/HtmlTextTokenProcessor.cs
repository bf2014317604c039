using System;
using System.Collections.Generic;
using System.Xml;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Processor
{
	/// <summary>
	/// Writes each token as its rule's prefix, its HTML-escaped text and its suffix. The rules are
	/// the default and rule elements under the root's processor element.
	/// </summary>
	public class HtmlTextTokenProcessor : TextTokenProcessor
	{
		private readonly Dictionary<string, TokenRule> m_rules = new Dictionary<string, TokenRule>();
		private TokenRule m_defaultRule;

		public HtmlTextTokenProcessor(XmlDocument document)
		{
			foreach (XmlElement ruleElement in document.DocumentElement.SelectNodes("processor/default | processor/rule"))
			{
				TokenRule rule = new TokenRule(ruleElement);
				if (rule.TokenType == null)
				{
					m_defaultRule = rule;
				}
				else
				{
					m_rules[rule.TokenType] = rule;
				}
			}
		}

		/// <summary>
		/// A token type with no rule takes the rule of its nearest base type that has one, then the
		/// default rule.
		/// </summary>
		protected override string Process(TextToken token)
		{
			TokenRule rule = m_defaultRule;
			for (Type t = token.GetType(); t != null; t = t.BaseType)
			{
				if (m_rules.TryGetValue(t.Name, out TokenRule found))
				{
					rule = found;
					break;
				}
			}

			string text = token.ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
			return rule == null ? text : rule.Prefix + text + rule.Suffix;
		}
	}
}
