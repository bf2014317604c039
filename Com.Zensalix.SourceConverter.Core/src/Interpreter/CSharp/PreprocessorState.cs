using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// Preprocessor line: from # to the end of the line.
	/// </summary>
	public class PreprocessorState : SingleLineCommentState
	{
		public PreprocessorState(string text) : base(text)
		{
		}
	}
}
