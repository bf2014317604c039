using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// Turns a word into a keyword, a type keyword or a plain text token.
    /// </summary>
    public interface IKeyWordTokenFactory
    {
        bool IsKeyWord(string str);

        TextToken CreateToken(string word);
    }
}
