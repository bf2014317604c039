using System.Collections.Generic;
using System.Text;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Processor
{
	/// <summary>
	/// Joins the text of the tokens into the output string.
	/// </summary>
	public class TextTokenProcessor
	{
		public virtual string Process(IList<TextToken> tokens)
		{
			StringBuilder builder = new StringBuilder();
			foreach (TextToken token in tokens)
			{
				builder.Append(Process(token));
			}
			return builder.ToString();
		}

		protected virtual string Process(TextToken token)
		{
			return token.ToString();
		}
	}
}
