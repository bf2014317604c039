using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Plain
{
    /// <summary>
    /// Plain text: each line is one plain text token and each line break a new-line token. The
    /// factory is also the token generator of its states.
    /// </summary>
    public class PlainStateFactory : ITextStateFactory, ITextTokenGenerator
    {
        #region ITextStateFactory Members

        public virtual TextState CreateDefaultState()
        {
            return null;
        }

        /// <summary>
        /// SingleLineCommentState serves as the state that reads to the end of the line.
        /// </summary>
        public virtual TextState CreateState(char c, string readString, TextState currentState)
        {
            TextState result = (c == '\r' || c == '\n')
                                   ? new NewLineState(c.ToString())
                                   : new SingleLineCommentState(c.ToString());
            result.TextTokenGenerator = this;
            return result;
        }

        #endregion

        #region ITextTokenGenerator Members

        public TextToken CreateToken(IState<TextToken> state, string text)
        {
            return state is NewLineState ? NewLineToken.Instance : new NormalTextToken(text);
        }

        #endregion
    }
}
