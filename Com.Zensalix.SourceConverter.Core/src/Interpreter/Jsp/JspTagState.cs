using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
	/// <summary>
	/// A scriptlet delimiter: "&lt;%" (also "&lt;%@", "&lt;%=", "&lt;%!"), "&lt;?php", "&lt;?=",
	/// "%&gt;" or "?&gt;".
	/// </summary>
	public class JspTagState : NormalTextState
	{
		public JspTagState(string text) : base(text)
		{
		}

		protected override bool IsKeepState(string str)
		{
			string text = Builder + str;
			return text == "<%@" || text == "<%=" || text == "<%!";
		}
	}
}
