using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
	/// <summary>
	/// Builds the next state for Visual Basic: strings with "" inside, and ' comments to the end
	/// of the line.
	/// </summary>
	public class VBStateFactory : ITextStateFactory
	{
		private ITextTokenGenerator m_tokenGenerator = new VBTextTokenGenerator();

		public virtual TextState CreateDefaultState()
		{
			return null;
		}

		public virtual TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = null;
			switch (c)
			{
				case '\t': // Tab
					state = new TabState(c.ToString());
					break;
				case '"': // DoubleQuotation
					state = new VBDoubleQuotationState(c.ToString());
					break;
				case '\'': // Comment
					state = new SingleLineCommentState(c.ToString());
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

			state.TextTokenGenerator = m_tokenGenerator;

			return state;
		}

		/// <summary>
		/// Order matters: operator characters are tested before digits and words.
		/// </summary>
		private TextState CreateOtherState(char c)
		{
			TextState state = null;

			if (VBOperatorState.IsStateTrigger(c))
			{
				state = new VBOperatorState(c.ToString());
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
	}
}
