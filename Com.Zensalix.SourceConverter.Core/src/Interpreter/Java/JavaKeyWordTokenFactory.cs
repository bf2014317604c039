/*
 * Holds the Java word lists and hands them to the ListKeyWordTokenFactory base; this class adds no
 * behaviour of its own.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
    /// <summary>
    /// Java reserved words are keywords and primitive types are type keywords; matching is
    /// case-sensitive.
    /// </summary>
    public class JavaKeyWordTokenFactory : ListKeyWordTokenFactory
    {
        /// <summary>
        /// Includes the literals true, false and null and the unused reserved words const and goto,
        /// so these count as keywords too.
        /// </summary>
        public static readonly string[] KeyWords = new[]
                                   {
                                       "abstract", "assert", "break", "case", "catch", "class", "const",
                                       "continue", "default", "do", "else", "enum", "extends", "false",
                                       "final", "finally", "for", "goto", "if", "implements", "import",
                                       "instanceof", "interface", "native", "new", "null", "package",
                                       "private", "protected", "public", "return", "static", "strictfp",
                                       "super", "switch", "synchronized", "this", "throw", "throws",
                                       "transient", "true", "try", "void", "volatile", "while"
                                   };

        /// <summary>
        /// The eight Java primitive types; void sits in KeyWords instead.
        /// </summary>
        public static readonly string[] TypeKeyWords = new[]
                                   {
                                       "boolean", "byte", "char", "double", "float", "int", "long", "short"
                                   };

        /// <summary>
        /// Every instance gets the same two static arrays.
        /// </summary>
        public JavaKeyWordTokenFactory() : base(KeyWords, TypeKeyWords)
        {
        }
    }
}
