using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
	/// <summary>
	/// Separate type so the token generator maps these comments to document comment tokens.
	/// </summary>
	public class JavaDocumentCommentState : MultiLineCommentState
	{
		public JavaDocumentCommentState(string text) 
			: base(text)
		{
			// The opener "/**" ends in '*', so a '/' right after it closes "/**/".
			LastString = "*";
		}
	}
}
