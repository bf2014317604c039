/*
 * Adds JSP entries to the XML state-to-token mappings: text from a JSP tag state becomes a plain
 * NormalTextToken, and scriptlet text becomes a ScriptletToken.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
	public class JspTextTokenGenerator : XmlTextTokenGenerator
	{
        public JspTextTokenGenerator():base()
        {
            this.DelegateMap[typeof(JspTagState)] = text => new NormalTextToken(text);
            this.DelegateMap[typeof(ScriptletState)] = text => new ScriptletToken(text);
        }
    }
}
