using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// C# document comment: from /// to the end of the line.
	/// </summary>
	public class DocumentCommentState : SingleLineCommentState
	{
		public DocumentCommentState(string text) : base(text)
		{
		}
	}
}
