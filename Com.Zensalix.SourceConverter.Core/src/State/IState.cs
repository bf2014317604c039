using System;

namespace Com.Zensalix.SourceConverter.Core.State
{
    /// <summary>
    /// A state that reads input one character at a time, reports finished results and names the
    /// state that takes over.
    /// </summary>
    public interface IState<T>
    {
        void Read(char c);

        T Result { get; }

        event EventHandler<StateChangedEventArgs<IState<T>, T>> StateChanged;

        event EventHandler<ResultCompletedEventArgs<T>> ResultCompleted;
    }
}
