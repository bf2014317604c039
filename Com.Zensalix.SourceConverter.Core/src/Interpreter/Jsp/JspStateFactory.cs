using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
	/// <summary>
	/// The XML rules, plus scriptlets: "&lt;%", "&lt;?php" and "&lt;?=" open a JspTagState, and
	/// the code after it is a ScriptletState.
	/// </summary>
	public class JspStateFactory : XmlStateFactory
	{
		public JspStateFactory()
		{
			TokenGenerator = new JspTextTokenGenerator();
		}

		public override TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = null;
			string prefix = readString + c;

			if (prefix == "<%" || prefix == "<?php" || prefix == "<?=")
			{
				state = new JspTagState(prefix);
			}
			else if (currentState is JspTagState && !readString.EndsWith(">"))
			{
				state = new ScriptletState(c.ToString());
			}
			else
			{
				return base.CreateState(c, readString, currentState);
			}

			state.TextTokenGenerator = TokenGenerator;

			return state;
		}
	}
}
