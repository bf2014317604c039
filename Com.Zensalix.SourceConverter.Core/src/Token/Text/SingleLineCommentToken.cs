/*
 * Marks line comment text, and is the base class of DocumentCommentToken.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class SingleLineCommentToken : NormalTextToken 
	{
		public SingleLineCommentToken(string str) : base(str)
		{
		}
	}
}
