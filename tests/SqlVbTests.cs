/*
 * Checks the SQL and VB interpreters by running sample source through CoreTestUtil.Interpret with
 * a processor that tags eight token types. Each test passes its factory, its source and the pieces
 * it expects to Check. Check first asserts that removing the tags gives back the exact source. It
 * then asserts that each expected piece appears wrapped in the tag of its token type.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Sql;
using Com.Zensalix.SourceConverter.Core.Interpreter.VB;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Xunit;

namespace Com.Zensalix.Tests
{
	public class SqlVbTests
	{
		/// <summary>
		/// Interprets src with rules that wrap each listed token type in a tag of its name, checks the
		/// round trip and that every "Type:text" piece stands inside its tags.
		/// </summary>
		private static void Check(ITextStateFactory factory, string src, params string[] pieces)
		{
			string html = CoreTestUtil.Interpret(factory, CoreTestUtil.Processor("KeyWordToken", "TypeKeyWordToken", "SingleQuotationToken",
				"DoubleQuotationToken", "DigitToken", "OperatorToken", "SingleLineCommentToken", "MultiLineCommentToken"), src);

			Assert.Equal(src, CoreTestUtil.Strip(html));
			foreach (string piece in pieces)
			{
				// The limit of 2 splits only at the first colon, so a piece's text may itself hold
				// colons: "KeyWordToken:Select" gives "KeyWordToken" and "Select".
				string[] p = piece.Split(new[] { ':' }, 2);
				// Double quotes in the expected text are written as &quot; to match the escaped
				// output, so "a" is looked for as &quot;a&quot;.
				Assert.Contains("<" + p[0] + ">" + p[1].Replace("\"", "&quot;") + "</" + p[0] + ">", html);
			}
		}

		[Fact]
		public void SqlSample()
		{
			// Keywords appear in mixed case (Select, FROM, where), so each casing must still be
			// tagged as a keyword; 21 must come out as a digit token.
			Check(new SqlStateFactory(),
				"Select id FROM users -- note\nwhere age = 21 and nick = 'bob' /* multi\nline */\nCAST(x AS VarChar)\n",
				"KeyWordToken:Select", "KeyWordToken:FROM", "KeyWordToken:where", "KeyWordToken:and",
				"KeyWordToken:CAST", "KeyWordToken:AS", "TypeKeyWordToken:VarChar", "DigitToken:21",
				"SingleQuotationToken:'bob'", "SingleLineCommentToken:-- note",
				"MultiLineCommentToken:/* multi\nline */");
		}

		[Theory]
		[InlineData("a - b", "OperatorToken:-")]
		[InlineData("a-b", "OperatorToken:-")]
		[InlineData("a--x\nb", "SingleLineCommentToken:--x")]
		[InlineData("1=--x", "SingleLineCommentToken:--x")]
		[InlineData("a/*x*/b", "MultiLineCommentToken:/*x*/")]
		[InlineData("a//b", "OperatorToken:/")]
		public void SqlOperatorHandsOverComments(string src, string piece)
		{
			Check(new SqlStateFactory(), src, piece);
		}

		[Fact]
		public void VBSample()
		{
			Check(new VBStateFactory(),
				"Public Sub Go(ByVal n As integer) ' note\n    Dim s As STRING = \"a\" & n + 2.5\nEnd Sub\n",
				"KeyWordToken:Public", "KeyWordToken:Sub", "KeyWordToken:ByVal", "KeyWordToken:As",
				"TypeKeyWordToken:integer", "TypeKeyWordToken:STRING", "KeyWordToken:Dim", "KeyWordToken:End",
				"DoubleQuotationToken:\"a\"", "DigitToken:2.5", "OperatorToken:+",
				"SingleLineCommentToken:' note");
		}

		/// <summary>
		/// A doubled quote inside a string stays in the string, an empty "" is a whole string, and
		/// a backslash does not escape the closing quote; "=" must also be tagged as an operator.
		/// </summary>
		[Theory]
		[InlineData("s = \"say \"\"hi\"\"\" ' c", "DoubleQuotationToken:\"say \"\"hi\"\"\"")]
		[InlineData("s = \"\" & t", "DoubleQuotationToken:\"\"")]
		[InlineData("s = \"a\\\" ' c", "DoubleQuotationToken:\"a\\\"")]
		public void VBStrings(string src, string piece)
		{
			Check(new VBStateFactory(), src, piece, "OperatorToken:=");
		}
	}
}
