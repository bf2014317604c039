namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// A number: letters, digits and '.' continue it, so 0x1F, 3.14f and 10L stay one token.
    /// </summary>
    public class DigitState : NormalTextState
    {
        public DigitState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return char.IsLetterOrDigit(str[0]) || str == ".";
        }

        public static bool IsStateTrigger(char c)
        {
            return char.IsDigit(c);
        }
    }
}
