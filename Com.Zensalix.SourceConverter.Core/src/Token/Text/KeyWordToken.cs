/*
 * A normal text token whose type alone marks the word as a keyword.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class KeyWordToken : NormalTextToken
    {
        public KeyWordToken(string str) : base(str)
        {
        }
    }
}
