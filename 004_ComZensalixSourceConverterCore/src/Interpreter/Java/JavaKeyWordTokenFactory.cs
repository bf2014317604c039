using System.Collections;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
    /// <summary>
    /// Java reserved words are keywords and primitive types are type keywords; matching is
    /// case-sensitive.
    /// </summary>
    public class JavaKeyWordTokenFactory : IKeyWordTokenFactory
    {
        public static readonly ArrayList KeyWords = new ArrayList(new[]
                                   {
                                       "abstract", "assert", "break", "case", "catch", "class", "const",
                                       "continue", "default", "do", "else", "enum", "extends", "false",
                                       "final", "finally", "for", "goto", "if", "implements", "import",
                                       "instanceof", "interface", "native", "new", "null", "package",
                                       "private", "protected", "public", "return", "static", "strictfp",
                                       "super", "switch", "synchronized", "this", "throw", "throws",
                                       "transient", "true", "try", "void", "volatile", "while"
                                   });

        public static readonly ArrayList TypeKeyWords = new ArrayList(new[]
                                   {
                                       "boolean", "byte", "char", "double", "float", "int", "long", "short"
                                   });

        #region IKeyWordTokenFactory Members

        public virtual bool IsKeyWord(string str)
        {
            return KeyWords.Contains(str) || TypeKeyWords.Contains(str);
        }

        public virtual TextToken CreateToken(string word)
        {
            if (TypeKeyWords.Contains(word))
            {
                return new TypeKeyWordToken(word);
            }
            return KeyWords.Contains(word) ? new KeyWordToken(word) : new NormalTextToken(word);
        }

        #endregion
    }
}
