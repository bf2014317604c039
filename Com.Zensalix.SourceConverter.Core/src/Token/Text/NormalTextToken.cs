namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	/// <summary>
	/// A token of plain text; every other text token derives from it.
	/// </summary>
	public class NormalTextToken : TextToken
	{
		private readonly string m_text;

		public NormalTextToken(string str)
		{
			m_text = str;
		}

		public override string ToString()
		{
			return m_text;
		}
	}
}
