/*
 * Passes the JavaScript reserved words to ListKeyWordTokenFactory with an empty type list.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
	/// <summary>
	/// JavaScript reserved words are keywords; JavaScript has no type keywords. Matching is
	/// case-sensitive.
	/// </summary>
	public class JavaScriptKeyWordTokenFactory : ListKeyWordTokenFactory
	{
		/// <summary>
		/// Includes the literals true, false and null and contextual words such as let, yield and
		/// await.
		/// </summary>
		public static readonly string[] KeyWords = new[]
									{
										"await", "break", "case", "catch", "class", "const", "continue",
										"debugger", "default", "delete", "do", "else", "enum", "export",
										"extends", "false", "finally", "for", "function", "if", "implements",
										"import", "in", "instanceof", "interface", "let", "new", "null",
										"package", "private", "protected", "public", "return", "static",
										"super", "switch", "this", "throw", "true", "try", "typeof", "var",
										"void", "while", "with", "yield"
									};

		/// <summary>
		/// An empty type list, so no JavaScript word becomes a type keyword.
		/// </summary>
		public JavaScriptKeyWordTokenFactory() : base(KeyWords, new string[0])
		{
		}
	}
}
