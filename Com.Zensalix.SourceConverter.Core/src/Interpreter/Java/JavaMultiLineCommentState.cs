using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
	public class JavaMultiLineCommentState : MultiLineCommentState
	{
		public JavaMultiLineCommentState(string text) 
			: base(text)
		{
		}

		public override void Read(string str)
		{
			if ((Builder + str) == "/**")
			{
				IsProvideResultOnStateChanged = false;
				ChangeOtherState(str);
				return;
			}
			else
			{
				base.Read(str);
			}
		}
	}
}
