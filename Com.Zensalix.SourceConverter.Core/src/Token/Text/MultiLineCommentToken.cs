/*
 * Marks block comment text; it adds nothing to NormalTextToken but its type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class MultiLineCommentToken : NormalTextToken
	{
		public MultiLineCommentToken(string str) : base(str)
		{
		}
	}
}
