/*
 * Marks metadata such as Java annotations; it adds nothing but its type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text 
{
	public class MetaDataToken : NormalTextToken
	{
		public MetaDataToken(string str) : base(str)
		{
		}
	}
}
