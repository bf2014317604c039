/*
 * Adds nothing to MultiLineCommentState; its own type lets SqlTextTokenGenerator map it to
 * MultiLineCommentToken.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
	/// <summary>
	/// A SQL "/* */" comment.
	/// </summary>
	public class SqlMultiLineCommentState : MultiLineCommentState
	{
		public SqlMultiLineCommentState(string text)
			: base(text)
		{
		}
	}
}
