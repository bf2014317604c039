/*
 * Turns states from Java text into tokens. Keywords go through JavaKeyWordTokenFactory, and
 * annotation, block comment and document comment states get their own token types through
 * DelegateMap.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
    public class JavaTextTokenGenerator : TypeMapTextTokenGenerator
    {
        public JavaTextTokenGenerator() : base(new JavaKeyWordTokenFactory())
        {
            this.DelegateMap[typeof(AnnotationState)] = text => new MetaDataToken(text);
            this.DelegateMap[typeof(JavaMultiLineCommentState)] = text => new MultiLineCommentToken(text);
            this.DelegateMap[typeof(JavaDocumentCommentState)] = text => new DocumentCommentToken(text);
        }
    }
}
