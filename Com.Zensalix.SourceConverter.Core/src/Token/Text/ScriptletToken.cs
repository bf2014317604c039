namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// Token type for the code between scriptlet delimiters such as &lt;% %&gt; and &lt;?php ?&gt;.
	/// </summary>
	public class ScriptletToken : NormalTextToken
	{
		public ScriptletToken(string str) : base(str)
		{
		}
	}
}
