using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// "&lt;?…?&gt;" or "&lt;!…&gt;". Words of the generator's keyword factory inside it (such as
    /// version in "&lt;?xml … ?&gt;") become tokens of their own; "&lt;!--", "&lt;![", "&lt;?php"
    /// and "&lt;?=" are handed whole to the factory.
    /// </summary>
    public class MetaTagState : NormalTextState
    {
        private static readonly string[] Openers = { "<!--", "<![", "<?php", "<?=" };

        private readonly string m_endString;
        private string m_lastString = string.Empty;
        private bool m_endFlag;
        private int m_wordStart;

        public MetaTagState(string text) : base(text)
        {
            m_endString = text.StartsWith("<?") ? "?>" : ">";
            m_wordStart = text.Length;
        }

        public override void Read(string str)
        {
            if (m_endFlag)
            {
                ChangeOtherState(str);
                return;
            }

            if (Builder.Length < 5 && Array.IndexOf(Openers, Builder + str) >= 0)
            {
                IsProvideResultOnStateChanged = false;
                ChangeOtherState(str);
                return;
            }

            if (!WordState.IsStateTrigger(str[0]))
            {
                CompleteWord();
                m_wordStart = Builder.Length + 1;
            }

            Builder.Append(str);
            m_endFlag = (m_lastString + str).EndsWith(m_endString);
            m_lastString = str;
        }

        /// <summary>
        /// A keyword that has just ended is raised after the text before it, and the text is
        /// cleared.
        /// </summary>
        private void CompleteWord()
        {
            IKeyWordTokenFactory keyWordFactory = ((TypeMapTextTokenGenerator)TextTokenGenerator).TokenFactory;
            string word = Builder.ToString(m_wordStart, Builder.Length - m_wordStart);

            if (keyWordFactory.IsKeyWord(word))
            {
                Builder.Length = m_wordStart;
                OnResultCompleted(Result);
                OnResultCompleted(keyWordFactory.CreateToken(word));
                Builder.Length = 0;
            }
        }
    }
}
