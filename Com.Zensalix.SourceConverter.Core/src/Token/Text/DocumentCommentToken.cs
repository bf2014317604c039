/*
 * Derives from SingleLineCommentToken, so checks for that type also match document comments.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class DocumentCommentToken : SingleLineCommentToken 
	{
		public DocumentCommentToken(string str) : base(str)
		{
		}
	}
}
