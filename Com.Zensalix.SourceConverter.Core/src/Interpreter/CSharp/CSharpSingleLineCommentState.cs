using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// A // comment that hands a third '/' over to the factory, which makes the /// document comment.
	/// </summary>
	public class CSharpSingleLineCommentState : SingleLineCommentState
	{
		public CSharpSingleLineCommentState(string text) : base(text)
		{
		}

		public override void Read(string str)
		{
			if ((Builder + str) == "///")
			{
				IsProvideResultOnStateChanged = false;
				ChangeOtherState(str);
				return;
			}
			base.Read(str);
		}
	}
}
