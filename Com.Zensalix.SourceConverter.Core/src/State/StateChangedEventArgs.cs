using System;

namespace Com.Zensalix.SourceConverter.Core.State
{
    /// <summary>
    /// Carries the state that takes over from the sender.
    /// </summary>
    public class StateChangedEventArgs<TState, T> : EventArgs
    {
        private readonly TState m_nextState;

        public TState NextState
        {
            get { return m_nextState; }
        }

        public StateChangedEventArgs(TState nextState)
        {
            m_nextState = nextState;
        }
    }
}
