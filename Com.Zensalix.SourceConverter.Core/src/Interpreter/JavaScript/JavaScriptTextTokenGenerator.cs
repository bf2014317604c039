/*
 * Uses the Java state-to-token mappings with JavaScript keywords. The Java base constructor runs
 * first, so its keyword factory is created and then replaced.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
	public class JavaScriptTextTokenGenerator : JavaTextTokenGenerator
	{
        public JavaScriptTextTokenGenerator()
        {
            TokenFactory = new JavaScriptKeyWordTokenFactory();
        }
    }
}
