/*
 * Chooses the state that reads the next piece of SQL source. The previous character joined with
 * the current one picks block and line comments; otherwise the current character alone picks a
 * tab, quote, line break, space, operator, digit, word or catch-all state. Every state gets the
 * factory's token generator, and CreateDefaultState gives null.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
	public class SqlStateFactory : ITextStateFactory
	{
		/// <summary>
		/// One instance is shared by every state this factory creates; setting TokenGenerator
		/// affects only states created afterwards.
		/// </summary>
		private ITextTokenGenerator m_tokenGenerator = new SqlTextTokenGenerator();

		protected ITextTokenGenerator TokenGenerator
		{
			get
			{
				return m_tokenGenerator;
			}

			set
			{
				m_tokenGenerator = value;
			}
		}

		public virtual TextState CreateDefaultState()
		{
			return null;
		}

		protected virtual TextState CreateState(char c)
		{
			TextState state = null;
			switch (c)
			{                    
				case '\t': // Tab
					state = new TabState(c.ToString());
					break;
				case '"': // DoubleQuotation
					state = new DoubleQuotationState(c.ToString());
					break;
				case '\'': // SingleQuotation
					state = new SingleQuotationState(c.ToString());
					break;
				case '\r': // ReturnState
				case '\n':
					state = new NewLineState(c.ToString());
					break;
				case ' ': // SpaceState
					state = new SpaceState(c.ToString());
					break;
				default:
					state = CreateOtherState(c);
					break;
			}

			return state;
		}

		private TextState CreateOtherState(char c)
		{
			TextState state = null;

			// The checks run in order, so a character that matches more than one trigger gets the
			// first of operator, digit and word.
			if (SqlOperatorState.IsStateTrigger(c))
			{
				state = new SqlOperatorState(c.ToString());
			}
			else if (DigitState.IsStateTrigger(c))
			{
				state = new DigitState(c.ToString());
			}
			else if (WordState.IsStateTrigger(c))
			{
				state = new WordState(c.ToString());
			}
			else
			{
				state = new OtherState(c.ToString());
			}

			return state;
		}

		public virtual TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = currentState;

			// A null readString adds nothing, so the first input character gives a one-character
			// prefix. Example: "-" with '-' gives "--", a line comment; "-" with 'x' gives "-x",
			// which falls to the state for 'x' alone.
			string prefix = readString + c;

			switch(prefix)
			{
				case "/*":
					state = new SqlMultiLineCommentState(prefix);
					break;

				case "--":
					state = new SingleLineCommentState(prefix);
					break;

				default:
					state = CreateState(c);
					break;
			}

			state.TextTokenGenerator = m_tokenGenerator;

			return state;
		}
	}
}
