/*
 * A TextInterpreter that returns a string. It keeps the name fixed by the constructor and a
 * replaceable TextTokenProcessor that turns the token list into the result.
 */
using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Interpreter
{
	/// <summary>
	/// A text interpreter whose tokens are turned into a string by its TokenProcessor.
	/// </summary>
	public class StringOutTextInterpreter : TextInterpreter<string>
	{
		private readonly string m_name;
		private TextTokenProcessor m_tokenProcessor = new TextTokenProcessor();

		public override string Name
		{
			get
			{
				return m_name;
			}
		}

		public TextTokenProcessor TokenProcessor
		{
			get
			{
				return m_tokenProcessor;
			}

			set
			{
				m_tokenProcessor = value;
			}
		}

		public StringOutTextInterpreter(string name)
		{
			m_name = name;
		}

		/// <summary>
		/// Uses whichever processor is set at the time of the call; if it was set to null, this
		/// throws NullReferenceException.
		/// </summary>
		protected override string GetResultFromTokens(IList<TextToken> tokens)
		{
			return TokenProcessor.Process(tokens);
		}
	}
}
