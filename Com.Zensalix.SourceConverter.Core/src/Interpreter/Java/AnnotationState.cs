using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
	/// <summary>
	/// An annotation such as @Override: the '@' that starts it, then the word after it.
	/// </summary>
	public class AnnotationState : WordState
	{
		public AnnotationState(string text) : base(text)
		{
		}
	}
}
