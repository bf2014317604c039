namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// Token type for double-quoted strings.
	/// </summary>
	public class DoubleQuotationToken : NormalTextToken
	{
		public DoubleQuotationToken(string str) : base(str)
		{
		}
	}
}
