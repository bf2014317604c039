/*
 * Picks the lexer state that takes over when the current state stops accepting input in Java-like
 * source. The public CreateState first checks whether the text read so far plus the new character
 * opens a comment. Otherwise it chooses a state from that one character: fixed cases handle
 * whitespace, quotes, line breaks and '@', and the remaining characters are tested by class. Every
 * state it returns is given this factory's token generator, which subclasses can replace.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
    public class JavaStateFactory : ITextStateFactory
    {
        #region ITextStateFactory Members

        protected ITextTokenGenerator TokenGenerator
        {
            get { return m_tokenGenerator; }
            set { m_tokenGenerator = value; }
        }

        public virtual TextState CreateDefaultState()
        {
            return null;
        }

        /// <summary>
        /// Dispatch on one character only; multi-character openers are handled by the public
        /// overload before it falls back here.
        /// </summary>
        protected virtual TextState CreateState(char c)
        {
            TextState result = null;
            switch (c)
            {
                case '\t':
                    result = new TabState(c.ToString());
                    break;
                case '"':
                    result = new DoubleQuotationState(c.ToString());
                    break;
                case '\'':
                    result = new SingleQuotationState(c.ToString());
                    break;
                // Both CR and LF start a new-line state; the one a CR starts also takes the LF of a
                // CRLF pair.
                case '\n':
                case '\r':
                    result = new NewLineState(c.ToString());
                    break;
                case ' ':
                    result = new SpaceState(c.ToString());
                    break;
                case '@':
                    result = new AnnotationState(c.ToString());
                    break;
                default:
                    result = CreateOtherState(c);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Order matters: WordState.IsStateTrigger accepts any character outside its delimiter
        /// list, so the operator and digit checks must run first to claim the characters they
        /// recognise. Anything WordState rejects becomes an OtherState.
        /// </summary>
        private TextState CreateOtherState(char c)
        {
            TextState result = null;
            if (OperatorState.IsStateTrigger(c))
            {
                result = new OperatorState(c.ToString());
            }
            else if (DigitState.IsStateTrigger(c))
            {
                result = new DigitState(c.ToString());
            }
            else if (WordState.IsStateTrigger(c))
            {
                result = new WordState(c.ToString());
            }
            else
            {
                result = new OtherState(c.ToString());
            }
            return result;
        }

        /// <summary>
        /// The new character is appended to the current state's text to detect openers; for
        /// example, a state holding "/" that reads '/' yields "//" and starts a single-line
        /// comment. Any other combination falls back to a state chosen from the single character c,
        /// and the text read so far is dropped.
        /// </summary>
        public virtual TextState CreateState(char c, string readString, TextState currentState)
        {
            TextState result = currentState;
            string checkStr = readString + c;
            switch (checkStr)
            {
                case "/*":
                    result = new JavaMultiLineCommentState(checkStr);
                    break;
                case "//":
                    result = new SingleLineCommentState(checkStr);
                    break;
                case "/**":
                    result = new JavaDocumentCommentState(checkStr);
                    break;
                default:
                    result = CreateState(c);
                    break;
            }
            // Overwrites the generator each TextState creates by default, so tokens match this
            // language's rules.
            result.TextTokenGenerator = m_tokenGenerator;
            return result;
        }

        #endregion

        /// <summary>
        /// Field initialisers run before constructor bodies, so a subclass constructor can still
        /// replace this generator through TokenGenerator.
        /// </summary>
        private ITextTokenGenerator m_tokenGenerator = new JavaTextTokenGenerator();
    }
}
