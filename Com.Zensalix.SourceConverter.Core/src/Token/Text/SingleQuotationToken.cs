namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// Token type for single-quoted literals.
	/// </summary>
	public class SingleQuotationToken : NormalTextToken
	{
		public SingleQuotationToken(string str) : base(str)
		{
		}
	}
}
