namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// Token type for directives such as @interface.
	/// </summary>
	public class DirectiveToken : NormalTextToken
	{
		public DirectiveToken(string str) : base(str)
		{
		}
	}
}
