using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.ObjectiveC
{
    /// <summary>
    /// The Java mapping with Objective-C keywords; @interface, @end and the like are directives.
    /// </summary>
    public class ObjectiveCTextTokenGenerator : JavaTextTokenGenerator
    {
        public ObjectiveCTextTokenGenerator()
        {
            TokenFactory = new ObjectiveCKeyWordTokenFactory();
            this.DelegateMap[typeof(AtmarkState)] = text => new DirectiveToken(text);
        }
    }
}
