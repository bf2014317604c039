using System;

namespace Com.Zensalix.SourceConverter.Core.State
{
    /// <summary>
    /// Carries the result a state has finished.
    /// </summary>
    public class ResultCompletedEventArgs<T> : EventArgs
    {
        private readonly T m_result;

        public T Result
        {
            get { return m_result; }
        }

        public ResultCompletedEventArgs(T result)
        {
            m_result = result;
        }
    }
}
