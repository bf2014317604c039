/*
 * Gives Objective-C its own token generator and starts an AtmarkState on '@'. "@" followed by a
 * quote becomes a string state, and all else follows CPPStateFactory.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.ObjectiveC
{
    /// <summary>
    /// Objective-C: the C rules plus directives such as @interface and @"..." strings.
    /// </summary>
    public class ObjectiveCStateFactory : CPPStateFactory
    {
        public ObjectiveCStateFactory()
        {
            // Replaces the generator set by CPPStateFactory's constructor, which runs first.
            TokenGenerator = new ObjectiveCTextTokenGenerator();
        }

        protected override TextState CreateState(char c)
        {
            return c == '@' ? new AtmarkState(c.ToString()) : base.CreateState(c);
        }

        public override TextState CreateState(char c, string readString, TextState currentState)
        {
            if (readString + c != "@\"")
            {
                return base.CreateState(c, readString, currentState);
            }
            // A plain DoubleQuotationState, unlike the verbatim string state C# uses for the same
            // start.
            TextState result = new DoubleQuotationState(readString + c);
            result.TextTokenGenerator = TokenGenerator;
            return result;
        }
    }
}
