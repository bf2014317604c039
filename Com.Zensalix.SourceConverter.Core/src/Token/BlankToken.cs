/*
 * One shared token whose text is empty; the private constructor keeps Instance the only object.
 */
namespace Com.Zensalix.SourceConverter.Core.Token
{
    public class BlankToken : TextToken
    {
        #region Singleton

        public static readonly BlankToken Instance = new BlankToken();

        private BlankToken()
        {
        }

        #endregion

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
