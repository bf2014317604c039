/*
 * Base for lexer states: each state collects text in a builder seeded with the text that started
 * it. Read asks IsKeepState whether to append the input. If not, it asks StateFactory for a
 * successor, raises ResultCompleted with the token for the collected text when that is enabled,
 * and then raises StateChanged with the successor. StateFactory must be set before any state
 * change, or the factory call throws.
 */
using System;
using System.Text;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public abstract class TextState : IState<TextToken>
    {
        /// <summary>
        /// Default generator; state factories overwrite it when they create states.
        /// </summary>
        private ITextTokenGenerator m_textTokenGenerator = new TextTokenGeneratorImpl();
        private ITextStateFactory m_stateFactory;
        private StringBuilder m_builder = new StringBuilder();
        private bool m_provideResultOnStateChanged = true;

        public ITextStateFactory StateFactory
        {
            get { return m_stateFactory; }
            set { m_stateFactory = value; }
        }

        public ITextTokenGenerator TextTokenGenerator
        {
            get { return m_textTokenGenerator; }
            set { m_textTokenGenerator = value; }
        }

        protected StringBuilder Builder
        {
            get { return m_builder; }
            set { m_builder = value; }
        }

        /// <summary>
        /// Subclasses can clear this to end the state without emitting a token for its text.
        /// </summary>
        protected virtual bool IsProvideResultOnStateChanged
        {
            get { return m_provideResultOnStateChanged; }
            set { m_provideResultOnStateChanged = value; }
        }

        public TextState(string str)
        {
            Builder.Append(str);
        }

        public virtual void Read(char c)
        {
            Read(c.ToString());
        }

        public virtual void Read(string str)
        {
            if (IsKeepState(str))
            {
                Builder.Append(str);
            }
            else
            {
                ChangeOtherState(str);
            }
        }

        protected virtual bool IsKeepState(string str)
        {
            return true;
        }

        protected void ChangeOtherState(string str)
        {
            ChangeOtherState(str, IsProvideResultOnStateChanged);
        }

        /// <summary>
        /// Only the first character of str is passed to the factory, along with the full collected
        /// text, so any later characters in str are not forwarded by this call.
        /// </summary>
        protected virtual void ChangeOtherState(string str, bool letResult)
        {
            ChangeOtherState(StateFactory.CreateState(str[0], Builder.ToString(), this), letResult);
        }

        /// <summary>
        /// The token is published before the state change, so listeners receive this state's token
        /// ahead of the successor.
        /// </summary>
        protected virtual void ChangeOtherState(TextState state, bool letResult)
        {
            if (letResult)
            {
                OnResultCompleted(Result);
            }
            OnStateChanged(state);
        }

        /// <summary>
        /// Rebuilt from the builder on each access, so it reflects the text collected so far.
        /// </summary>
        public virtual TextToken Result
        {
            get { return TextTokenGenerator.CreateToken(this, Builder.ToString()); }
        }

        #region StateChanged

        public event EventHandler<StateChangedEventArgs<IState<TextToken>, TextToken>> StateChanged;

        protected void OnStateChanged(IState<TextToken> newState)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs<IState<TextToken>, TextToken>(newState));
            }
        }

        #endregion

        #region ResultCompleted

        public event EventHandler<ResultCompletedEventArgs<TextToken>> ResultCompleted;

        protected void OnResultCompleted(TextToken result)
        {
            if (ResultCompleted != null)
            {
                ResultCompleted(this, new ResultCompletedEventArgs<TextToken>(result));
            }
        }

        #endregion
    }
}
