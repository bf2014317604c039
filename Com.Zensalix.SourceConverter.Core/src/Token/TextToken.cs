/*
 * Abstract root type for tokens; it holds no data of its own.
 */
namespace Com.Zensalix.SourceConverter.Core.Token
{
    public abstract class TextToken
    {
        protected TextToken()
        {
        }
    }
}
