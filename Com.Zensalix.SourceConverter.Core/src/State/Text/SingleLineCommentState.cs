/*
 * Reads a line comment up to the line break, leaving "\r" or "\n" to the state that follows.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class SingleLineCommentState : NormalTextState
    {
        public SingleLineCommentState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return str != "\r" && str != "\n";
        }
    }
}
