using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
    /// <summary>
    /// The Java mapping with C# keywords and C#'s own states.
    /// </summary>
    public class CSharpTextTokenGenerator : JavaTextTokenGenerator
    {
        public CSharpTextTokenGenerator()
        {
            TokenFactory = new CSharpKeyWordTokenFactory();
            this.DelegateMap[typeof(CSharpSingleLineCommentState)] = text => new SingleLineCommentToken(text);
            // A verbatim identifier such as @class is a plain name.
            this.DelegateMap[typeof(AtmarkState)] = text => new NormalTextToken(text);
        }
    }
}
