using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// Words of one list are keywords, words of the other type keywords, and the rest plain text.
    /// The lists' own comparers decide whether case matters.
    /// </summary>
    public class ListKeyWordTokenFactory : IKeyWordTokenFactory
    {
        private readonly ICollection<string> m_keyWords;
        private readonly ICollection<string> m_typeKeyWords;

        public ListKeyWordTokenFactory(ICollection<string> keyWords, ICollection<string> typeKeyWords)
        {
            m_keyWords = keyWords;
            m_typeKeyWords = typeKeyWords;
        }

        #region IKeyWordTokenFactory Members

        public virtual bool IsKeyWord(string str)
        {
            return m_keyWords.Contains(str) || m_typeKeyWords.Contains(str);
        }

        /// <summary>
        /// The token keeps the word as written.
        /// </summary>
        public virtual TextToken CreateToken(string word)
        {
            if (m_keyWords.Contains(word))
            {
                return new KeyWordToken(word);
            }
            return m_typeKeyWords.Contains(word) ? new TypeKeyWordToken(word) : new NormalTextToken(word);
        }

        #endregion
    }
}
