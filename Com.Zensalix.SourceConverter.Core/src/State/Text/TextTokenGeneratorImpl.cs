using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// Default generator of TextState: every text becomes a plain text token.
    /// </summary>
    public class TextTokenGeneratorImpl : ITextTokenGenerator
    {
        public TextToken CreateToken(IState<TextToken> state, string text)
        {
            return new NormalTextToken(text);
        }
    }
}
