/*
 * Marks a numeric literal; it adds nothing to NormalTextToken but its type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class DigitToken : NormalTextToken
	{
		public DigitToken(string str) : base(str)
		{
		}
	}
}
