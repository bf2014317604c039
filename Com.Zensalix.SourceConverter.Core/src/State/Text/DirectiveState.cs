namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// A directive such as @interface: the '@' that starts it, then the word after it.
    /// </summary>
    public class DirectiveState : WordState
    {
        public DirectiveState(string text) : base(text)
        {
        }
    }
}
