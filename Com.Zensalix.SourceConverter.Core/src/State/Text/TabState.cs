/*
 * Collects consecutive tabs into one token.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// A run of tabs.
    /// </summary>
    public class TabState : NormalTextState
    {
        public TabState(string text) : base(text)
        {
        }

        /// <summary>
        /// Only a tab continues the run; a space ends it.
        /// </summary>
        protected override bool IsKeepState(string str)
        {
            return str == "\t";
        }
    }
}
