/*
 * Applies the Java state rules to JavaScript; only the token generator given to each state
 * differs.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
    public class JavaScriptStateFactory : JavaStateFactory
    {
        public JavaScriptStateFactory()
        {
            TokenGenerator = new JavaScriptTextTokenGenerator();
        }
    }
}
