using System.Text.RegularExpressions;
using System.Xml;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.Tests
{
	internal static class CoreTestUtil
	{
		/// <summary>
		/// Converts text as the program does: the factory's states, then the processor. Tabs are
		/// left to the states.
		/// </summary>
		internal static string Interpret(ITextStateFactory factory, TextTokenProcessor processor, string text)
		{
			StringOutTextInterpreter interpreter = new StringOutTextInterpreter("t");
			interpreter.TabToSpace = -1;
			interpreter.StateFactory = factory;
			interpreter.TokenProcessor = processor;
			return interpreter.Interpret(text);
		}

		/// <summary>
		/// One rule per token class name, wrapping the text in &lt;Name&gt;…&lt;/Name&gt;; the name
		/// "default" makes the default rule.
		/// </summary>
		internal static HtmlTextTokenProcessor Processor(params string[] typeAndTag)
		{
			string rules = "";
			foreach (string t in typeAndTag)
			{
				string open = t == "default" ? "<default>" : "<rule type='" + t + "'>";
				rules += open + "<prefix>&lt;" + t + "&gt;</prefix><suffix>&lt;/" + t + "&gt;</suffix>" + (t == "default" ? "</default>" : "</rule>");
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml("<conf><processor>" + rules + "</processor></conf>");
			return new HtmlTextTokenProcessor(document);
		}

		/// <summary>
		/// Removes the tags and decodes &amp;amp; &amp;lt; &amp;gt; &amp;quot;.
		/// </summary>
		internal static string Strip(string html)
		{
			return Regex.Replace(html, "<[^>]*>", "").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&");
		}
	}
}
