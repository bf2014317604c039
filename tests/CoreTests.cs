/*
 * Checks the source-to-HTML conversion: each language's state factory is loaded by name, sample
 * code runs through it and through an HtmlTextTokenProcessor built by CoreTestUtil.Processor, and
 * the output is read back. Each rule wraps a token class in a tag named after it, so matching tags
 * shows which text became which token. Language covers the token classes of several languages, and
 * Rules covers how a processor picks a rule or works without one. HandOver covers where the C#
 * states split tokens that begin inside other text.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Xunit;

namespace Com.Zensalix.Tests
{
	public class CoreTests
	{
		private static string Interpret(string factory, string text, TextTokenProcessor processor)
		{
			// The row names a factory by sub-namespace and class, such as
			// "CSharp.CSharpStateFactory". It is resolved in the assembly that holds
			// CSharpStateFactory and created with its parameterless constructor.
			Type type = typeof(CSharpStateFactory).Assembly.GetType("Com.Zensalix.SourceConverter.Core.Interpreter." + factory);
			return CoreTestUtil.Interpret((ITextStateFactory)Activator.CreateInstance(type), processor, text);
		}

		/// <summary>
		/// Each expected "Type|text" must be one token inside its rule, and the tags removed give the input.
		/// </summary>
		[Theory]
		[InlineData("CSharp.CSharpStateFactory",
			"/// <summary>x</summary>\n#region R\n// c\n/* b */\npublic static string s = @\"a\"\"b\\\" + \"q\\\"\" + 'c';\nint n = 0x1F;\n",
			"DocumentCommentToken|/// <summary>x</summary>", "PreprocessorToken|#region R", "SingleLineCommentToken|// c",
			"MultiLineCommentToken|/* b */", "KeyWordToken|public", "KeyWordToken|static", "TypeKeyWordToken|string",
			"DoubleQuotationToken|@\"a\"\"b\\\"", "DoubleQuotationToken|\"q\\\"\"", "SingleQuotationToken|'c'",
			"TypeKeyWordToken|int", "DigitToken|0x1F")]
		[InlineData("CPP.CPPStateFactory",
			"#include <stdio.h>\n/* m */\ntemplate<typename T> unsigned f() { return 'a' + 1.5f; } // x\nchar *s = \"x\\\"y\";",
			"PreprocessorToken|#include <stdio.h>", "MultiLineCommentToken|/* m */", "KeyWordToken|template",
			"KeyWordToken|typename", "TypeKeyWordToken|unsigned", "KeyWordToken|return", "SingleQuotationToken|'a'",
			"DigitToken|1.5f", "SingleLineCommentToken|// x", "TypeKeyWordToken|char", "DoubleQuotationToken|\"x\\\"y\"")]
		[InlineData("ObjectiveC.ObjectiveCStateFactory",
			"#import \"A.h\"\n@interface A : NSObject\n- (BOOL)f;\n@end\nNSString *s = @\"a\\\"b\"; id x = nil; int n = 2; // c",
			"PreprocessorToken|#import \"A.h\"", "DirectiveToken|@interface", "TypeKeyWordToken|BOOL", "DirectiveToken|@end",
			"DoubleQuotationToken|@\"a\\\"b\"", "TypeKeyWordToken|id", "KeyWordToken|nil", "TypeKeyWordToken|int",
			"DigitToken|2", "SingleLineCommentToken|// c")]
		[InlineData("Java.JavaStateFactory",
			"/** d */\n@Override\npublic int f(char c) { return 'x' + 10L; } /* m */ // e\nString s = \"a\";",
			"DocumentCommentToken|/** d */", "MetaDataToken|@Override", "KeyWordToken|public", "TypeKeyWordToken|int",
			"TypeKeyWordToken|char", "KeyWordToken|return", "SingleQuotationToken|'x'", "DigitToken|10L",
			"MultiLineCommentToken|/* m */", "SingleLineCommentToken|// e", "DoubleQuotationToken|\"a\"")]
		[InlineData("JavaScript.JavaScriptStateFactory",
			"// c\nfunction f() { var s = \"a\" + 'b'; return 3.14; } /* m */",
			"SingleLineCommentToken|// c", "KeyWordToken|function", "KeyWordToken|var", "DoubleQuotationToken|\"a\"",
			"SingleQuotationToken|'b'", "KeyWordToken|return", "DigitToken|3.14", "MultiLineCommentToken|/* m */")]
		[InlineData("Plain.PlainStateFactory", "a <b> & \"c\"\n\nint x; // y",
			"NormalTextToken|a <b> & \"c\"", "NormalTextToken|int x; // y")]
		public void Language(string factory, string sample, params string[] expected)
		{
			// Every token class under test gets a rule and there is no default rule. Identifiers,
			// whitespace and operators outside the list therefore come through untagged, and only
			// listed tokens appear in the matches.
			string html = Interpret(factory, sample, CoreTestUtil.Processor("NormalTextToken", "KeyWordToken", "TypeKeyWordToken",
				"DoubleQuotationToken", "SingleQuotationToken", "DigitToken", "SingleLineCommentToken", "MultiLineCommentToken",
				"DocumentCommentToken", "PreprocessorToken", "MetaDataToken", "DirectiveToken"));
			// The backreference pairs each opening tag with a closing tag of the same name, and
			// the lazy match stops at the first one. Singleline lets a token such as a multi-line
			// comment span lines. Strip decodes the captured content so it can be compared with
			// the raw expected text.
			var found = Regex.Matches(html, @"<(\w+)>(.*?)</\1>", RegexOptions.Singleline).Cast<Match>()
				.Select(m => m.Groups[1].Value + "|" + CoreTestUtil.Strip(m.Groups[2].Value)).ToList();
			foreach (string e in expected)
			{
				Assert.Contains(e, found);
			}
			Assert.Equal(sample, CoreTestUtil.Strip(html));
		}

		/// <summary>
		/// Nearest base type's rule, the default rule, and escaping without a rule.
		/// </summary>
		[Theory]
		[InlineData("/// d", "<SingleLineCommentToken>/// d</SingleLineCommentToken>", "SingleLineCommentToken")]
		[InlineData("int a", "<TypeKeyWordToken>int</TypeKeyWordToken><default> </default><default>a</default>", "default", "TypeKeyWordToken")]
		[InlineData("int\ta", "<TypeKeyWordToken>int</TypeKeyWordToken><default>\t</default><default>a</default>", "default", "TypeKeyWordToken")]
		[InlineData("a<\"&\">", "a&lt;&quot;&amp;&quot;&gt;")]
		public void Rules(string text, string expected, params string[] rules)
		{
			// With only the comment rule, "/// d" is wrapped as SingleLineCommentToken. With a
			// default rule, the space or tab and the "a" after "int" are each wrapped separately
			// rather than merged.
			Assert.Equal(expected, Interpret("CSharp.CSharpStateFactory", text, CoreTestUtil.Processor(rules)));
		}

		/// <summary>
		/// A comment or verbatim string opener right after other text takes in the characters read
		/// before it; a lone '/' or '@' stays.
		/// </summary>
		[Theory]
		[InlineData("x//y", "x<SingleLineCommentToken>//y</SingleLineCommentToken>")]
		[InlineData("x/*y*/z", "x<MultiLineCommentToken>/*y*/</MultiLineCommentToken>z")]
		[InlineData("x/**y*/z", "x<DocumentCommentToken>/**y*/</DocumentCommentToken>z")]
		[InlineData("x/**/z", "x<DocumentCommentToken>/**/</DocumentCommentToken>z")]
		[InlineData("x/* a \"b */ y", "x<MultiLineCommentToken>/* a &quot;b */ y</MultiLineCommentToken>")]
		[InlineData("x///y\nz", "x<DocumentCommentToken>///y</DocumentCommentToken>\nz")]
		[InlineData("x\r\n\r\ny", "x\n\ny")]
		[InlineData("x@\"a\\\" y", "x<DoubleQuotationToken>@&quot;a\\&quot;</DoubleQuotationToken> y")]
		[InlineData("a/b @x", "a<OperatorToken>/</OperatorToken>b @x")]
		[InlineData("a&&b>=c", "a<OperatorToken>&amp;&amp;</OperatorToken>b<OperatorToken>&gt;=</OperatorToken>c")]
		public void HandOver(string text, string expected)
		{
			Assert.Equal(expected, Interpret("CSharp.CSharpStateFactory", text, CoreTestUtil.Processor("SingleLineCommentToken",
				"MultiLineCommentToken", "DocumentCommentToken", "DoubleQuotationToken", "OperatorToken")));
		}
	}
}
