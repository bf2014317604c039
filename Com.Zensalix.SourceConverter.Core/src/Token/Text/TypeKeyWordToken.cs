namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// Token type for built-in type names.
	/// </summary>
	public class TypeKeyWordToken : NormalTextToken
	{
		public TypeKeyWordToken(string str) : base(str)
		{
		}
	}
}
