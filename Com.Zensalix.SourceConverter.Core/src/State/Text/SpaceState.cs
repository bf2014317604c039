/*
 * Collects consecutive spaces into one token.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// A run of spaces.
    /// </summary>
    public class SpaceState : NormalTextState
    {
        public SpaceState(string text) : base(text)
        {
        }

        /// <summary>
        /// Only a space continues the run; a tab ends it.
        /// </summary>
        protected override bool IsKeepState(string str)
        {
            return str == " ";
        }
    }
}
