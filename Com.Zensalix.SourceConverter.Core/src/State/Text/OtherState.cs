/*
 * Holds a character that no other state claims, and never keeps the character after it.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	public class OtherState : NormalTextState
	{
		public OtherState(string text) : base(text)
		{
		}

		protected override bool IsKeepState(string str)
		{
			return false;
		}
	}
}
