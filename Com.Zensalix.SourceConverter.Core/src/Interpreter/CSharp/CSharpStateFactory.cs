/*
 * Picks the C# state for the next character. '@' starts an AtmarkState, and the text read so far
 * plus the new character selects the comment, document-comment and verbatim-string states;
 * anything else follows CPPStateFactory.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
    /// <summary>
    /// C#: the C rules plus /// document comments and @"..." verbatim strings.
    /// </summary>
    public class CSharpStateFactory : CPPStateFactory
    {
        public CSharpStateFactory()
        {
            // Runs after CPPStateFactory's constructor and replaces the generator it set.
            TokenGenerator = new CSharpTextTokenGenerator();
        }

        protected override TextState CreateState(char c)
        {
            return c == '@' ? new AtmarkState(c.ToString()) : base.CreateState(c);
        }

        public override TextState CreateState(char c, string readString, TextState currentState)
        {
            TextState result;
            string checkStr = readString + c;
            switch (checkStr)
            {
                case "//":
                    result = new CSharpSingleLineCommentState(checkStr);
                    break;
                // Reached when a CSharpSingleLineCommentState holding "//" reads a third '/' and
                // hands it over.
                case "///":
                    result = new DocumentCommentState(checkStr);
                    break;
                // Reached when an AtmarkState holding "@" reads a quote.
                case "@\"":
                    result = new AtmarkedQuotationState(checkStr);
                    break;
                default:
                    return base.CreateState(c, readString, currentState);
            }
            result.TextTokenGenerator = TokenGenerator;
            return result;
        }
    }
}
