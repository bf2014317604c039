using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// Turns the text a state has read into a token.
    /// </summary>
    public interface ITextTokenGenerator
    {
        TextToken CreateToken(IState<TextToken> state, string text);
    }
}
