/*
 * Marks an attribute name; it adds nothing to NormalTextToken but its type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class AttributeNameToken : NormalTextToken
	{
		public AttributeNameToken(string str) : base(str)
		{
		}
	}
}
