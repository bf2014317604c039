/*
 * Checks the XML interpreter and the page interpreter that splits scriptlets from markup. Convert
 * builds an XML rule document giving each token type its own tag and giving untyped text a <d>
 * tag. It runs the input through HtmlTextTokenProcessor and checks that the output, stripped of
 * tags and decoded, equals the input. It then returns each tagged run as "Type text" for the tests
 * to search.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using Com.Zensalix.SourceConverter.Core.Interpreter.Jsp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Xunit;

namespace Com.Zensalix.Tests
{
	public class XmlJspTests
	{
		/// <summary>
		/// Each name gets "Token" appended to form the rule's type; the same name, without the
		/// suffix, is used as the output tag.
		/// </summary>
		private static readonly string[] Types =
		{
			"TypeKeyWord", "AttributeName", "SingleQuotation", "DoubleQuotation", "MultiLineComment", "MetaData",
			"KeyWord", "Scriptlet"
		};

		/// <summary>
		/// Converts with one rule per type (prefix &lt;Type&gt;, default &lt;d&gt;), checks that the
		/// output with tags removed and entities decoded is the input, and returns "Type text" parts.
		/// </summary>
		private static List<string> Convert(ITextStateFactory factory, string input)
		{
			// Prefixes and suffixes are written as &lt; and &gt; so the rule document holds them
			// as text and the output gets literal tags.
			string rules = "<c><processor><default><prefix>&lt;d&gt;</prefix><suffix>&lt;/d&gt;</suffix></default>";
			foreach (string t in Types)
			{
				rules += $"<rule type=\"{t}Token\"><prefix>&lt;{t}&gt;</prefix><suffix>&lt;/{t}&gt;</suffix></rule>";
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml(rules + "</processor></c>");
			string html = CoreTestUtil.Interpret(factory, new HtmlTextTokenProcessor(document), input);

			Assert.Equal(input, WebUtility.HtmlDecode(Regex.Replace(html, @"</?\w+>", "")));
			// Only innermost runs without '<' match, and \1 requires the same closing name:
			// "<KeyWord>xml</KeyWord>" gives "KeyWord xml".
			return Regex.Matches(html, @"<(\w+)>([^<]*)</\1>").Cast<Match>()
				.Select(m => m.Groups[1].Value + " " + WebUtility.HtmlDecode(m.Groups[2].Value)).ToList();
		}

		[Fact]
		public void XmlDocumentPartsTakeTheirRules()
		{
			List<string> parts = Convert(new XmlStateFactory(),
				"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n<!DOCTYPE root>\n<!-- note -->\n" +
				"<xs:element a.b-c='x' n=\"v\">\n  <b>it's \"q\"</b><![CDATA[a < b & c]]>\n</xs:element>\n");

			// Inside the XML declaration, "xml" and the attribute names are keywords, while values
			// such as ="UTF-8" plus the following space come out as metadata.
			Assert.Equal(new[] { "KeyWord xml", "KeyWord version", "KeyWord encoding", "KeyWord standalone" },
				parts.Where(p => p.StartsWith("KeyWord")));
			// Element names are tagged at both the opening and closing tag, so each name appears
			// twice.
			Assert.Equal(new[] { "TypeKeyWord xs:element", "TypeKeyWord b", "TypeKeyWord b", "TypeKeyWord xs:element" },
				parts.Where(p => p.StartsWith("TypeKeyWord")));
			foreach (string part in new[]
			{
				"MetaData <?", "MetaData =\"UTF-8\" ", "MetaData =\"yes\"?>", "MetaData <!DOCTYPE root>",
				"MultiLineComment <!-- note -->", "AttributeName a.b-c", "SingleQuotation 'x'", "AttributeName n",
				"DoubleQuotation \"v\"", "d >it's \"q\"", "d <![CDATA[a < b & c]]>"
			})
			{
				Assert.Contains(part, parts);
			}
		}

		[Theory]
		[InlineData("<%@ page import=\"a.B\" %>\n<p class='c'><%= x %></p>\n", "d <%@", "Scriptlet  page import=\"a.B\" ", "Scriptlet  x ")]
		[InlineData("<html>\n<?php echo \"<b>\"; ?>\n<p id=\"i\"><?= $x ?></p>\n", "d <?php", "Scriptlet  echo \"<b>\"; ", "d <?=", "Scriptlet  $x ")]
		[InlineData("<%@ Page Language=\"C#\" %>\n<asp:Label runat=\"server\" /><% i++; %>\n", "Scriptlet  Page Language=\"C#\" ", "TypeKeyWord asp:Label", "AttributeName runat", "Scriptlet  i++; ")]
		public void PagesSplitScriptletsFromMarkup(string input, params string[] expected)
		{
			List<string> parts = Convert(new JspStateFactory(), input);

			Assert.Subset(new HashSet<string>(parts), new HashSet<string>(expected));
			Assert.Contains(parts, p => p.StartsWith("TypeKeyWord"));
			// The closing delimiter of a scriptlet must come out as default text.
			Assert.Contains(parts, p => p == "d %>" || p == "d ?>");
		}

		[Theory]
		[InlineData(false, "<a b=\"x>y\" c='>'>", "DoubleQuotation \"x>y\"", "SingleQuotation '>'")]
		[InlineData(false, "<!-- a -- b > c -->d", "MultiLineComment <!-- a -- b > c -->")]
		[InlineData(false, "<![CDATA[<a>]]><b>", "d <![CDATA[<a>]]>", "TypeKeyWord b")]
		[InlineData(false, "<a\tb='x'>", "TypeKeyWord a", "AttributeName b")]
		[InlineData(true, "<% a ?%>b", "Scriptlet  a ?", "d %>")]
		[InlineData(true, "<?php a % ?>b", "Scriptlet  a % ", "d ?>")]
		public void HandOvers(bool jsp, string input, params string[] expected)
		{
			List<string> parts = Convert(jsp ? new JspStateFactory() : new XmlStateFactory(), input);

			Assert.Subset(new HashSet<string>(parts), new HashSet<string>(expected));
		}
	}
}
