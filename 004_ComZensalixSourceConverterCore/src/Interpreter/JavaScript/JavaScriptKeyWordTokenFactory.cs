using System.Collections;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
	/// <summary>
	/// JavaScript reserved words are keywords; JavaScript has no type keywords. Matching is
	/// case-sensitive.
	/// </summary>
	public class JavaScriptKeyWordTokenFactory : IKeyWordTokenFactory
	{
		public static readonly ArrayList KeyWords = new ArrayList(new[]
									{
										"await", "break", "case", "catch", "class", "const", "continue",
										"debugger", "default", "delete", "do", "else", "enum", "export",
										"extends", "false", "finally", "for", "function", "if", "implements",
										"import", "in", "instanceof", "interface", "let", "new", "null",
										"package", "private", "protected", "public", "return", "static",
										"super", "switch", "this", "throw", "true", "try", "typeof", "var",
										"void", "while", "with", "yield"
									});

		#region IKeyWordTokenFactory Members

		public virtual bool IsKeyWord(string str)
		{
			return KeyWords.Contains(str);
		}

		public virtual TextToken CreateToken(string word)
		{
			return IsKeyWord(word) ? new KeyWordToken(word) : new NormalTextToken(word);
		}

		#endregion
	}
}
