/*
 * A state that keeps no further input, so any character read after its initial text ends it.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class NormalTextState : TextState
    {
        public NormalTextState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return false;
        }
    }
}
