namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// Chooses the state that reads the next character.
    /// </summary>
    public interface ITextStateFactory
    {
        /// <summary>
        /// readString and currentState are null for the first character.
        /// </summary>
        TextState CreateState(char c, string readString, TextState currentState);

        /// <summary>
        /// The state after a line break; null lets the interpreter start again from the next
        /// character.
        /// </summary>
        TextState CreateDefaultState();
    }
}
