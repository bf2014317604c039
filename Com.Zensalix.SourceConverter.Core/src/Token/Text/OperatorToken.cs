/*
 * Marks operator text; it adds nothing to NormalTextToken but its type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class OperatorToken : NormalTextToken
	{
		public OperatorToken(string str) : base(str)
		{
		}
	}
}
