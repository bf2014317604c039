using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
	/// <summary>
	/// The code of a scriptlet, up to "%&gt;" or "?&gt;", which go to a JspTagState.
	/// </summary>
	public class ScriptletState : NormalTextState
	{
		public ScriptletState(string text) : base(text)
		{
		}

		public override void Read(string str)
		{
			char last = Builder[Builder.Length - 1];
			if (str == ">" && (last == '%' || last == '?'))
			{
				Builder.Length -= 1;
				TextState tagState = new JspTagState(last + str);
				tagState.TextTokenGenerator = TextTokenGenerator;
				ChangeOtherState(tagState, true);
				return;
			}

			Builder.Append(str);
		}
	}
}
