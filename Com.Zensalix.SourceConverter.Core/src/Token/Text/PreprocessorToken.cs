namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// Token type for preprocessor lines.
	/// </summary>
	public class PreprocessorToken : NormalTextToken
	{
		public PreprocessorToken(string str) : base(str)
		{
		}
	}
}
