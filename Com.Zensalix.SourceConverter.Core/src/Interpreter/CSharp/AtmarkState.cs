using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// '@' and the word after it. When a quote follows the bare '@', the '@' is not written on its
	/// own: the factory starts the string with "@\"".
	/// </summary>
	public class AtmarkState : DirectiveState
	{
		public AtmarkState(string text) : base(text)
		{
		}

		protected override bool IsKeepState(string str)
		{
			IsProvideResultOnStateChanged = !(str == "\"" && Builder.ToString() == "@");
			return base.IsKeepState(str);
		}
	}
}
