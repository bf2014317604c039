/*
 * Sorts words from C#-like source into keyword tokens, type-keyword tokens or plain text tokens.
 * Three static word lists are filled once by the static constructor and shared by every instance.
 * Each instance also has its own option list, which starts empty. IsKeyWord answers whether a word
 * is in any of the four lists. CreateToken goes through the same lists in a fixed order to pick
 * the token type, and falls back to a plain text token.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
    /// <summary>
    /// Lookups use ArrayList.Contains, which compares with string equality, so matching is exact
    /// and case-sensitive: "Int" or "IF" is not a keyword.
    /// </summary>
    public class CSharpKeyWordTokenFactory : IKeyWordTokenFactory
    {
        /// <summary>
        /// Words that produce a plain KeyWordToken; the split from CSharpKeyWords only affects
        /// where a word is kept, not which token it gets.
        /// </summary>
        public static readonly ArrayList CKeyWords;
        public static readonly ArrayList CSharpKeyWords;
        /// <summary>
        /// The only list whose words become TypeKeyWordToken instead of KeyWordToken.
        /// </summary>
        public static readonly ArrayList TypeKeyWords;

        /// <summary>
        /// Per-instance extra keywords; because it starts empty, only the static lists count until
        /// a caller assigns a list.
        /// </summary>
        private IList m_optionKeyWords = new ArrayList(0);

        /// <summary>
        /// Must not be null if a word missing from all static lists is ever checked, because both
        /// lookup methods reach OptionKeyWords.Contains in that case and would throw.
        /// </summary>
        public IList OptionKeyWords
        {
            get { return m_optionKeyWords; }
            set { m_optionKeyWords = value; }
        }

        /// <summary>
        /// Runs once, before the first use of the type, so the static lists are fully populated
        /// before any instance can query them.
        /// </summary>
        static CSharpKeyWordTokenFactory()
        {
            CKeyWords = new ArrayList(0);
            CSharpKeyWords = new ArrayList(0);
            TypeKeyWords = new ArrayList(0);

            // These words and the CSharpKeyWords words are treated the same by both lookup
            // methods; the two lists exist separately but produce the same token type.
            CKeyWords.AddRange(new[]
                                   {
                                       "auto",
                                       "break",
                                       "case",
                                       "catch",
                                       "class",
                                       "const",
                                       "continue",
                                       "default",
                                       "do",
                                       "else",
                                       "enum",
                                       "extern",
                                       "finally",
                                       "for",
                                       "null",
                                       "goto",
                                       "if",
                                       "namespace",
                                       "private",
                                       "protected",
                                       "public",
                                       "return",
                                       "static",
                                       "struct",
                                       "switch",
                                       "sizeof",
                                       "this",
                                       "throw",
                                       "transient",
                                       "try",
                                       "typeof",
                                       "using",
                                       "true",
                                       "false",
                                       "virtual",
                                       "void",
                                       "volatile",
                                       "while"
                                   });

            CSharpKeyWords.AddRange(new[]
                                   {
                                       "abstract",
                                       "as",
                                       "base",
                                       "checked",
                                       "delegate",
                                       "event",
                                       "foreach",
                                       "fixed",
                                       "get",
                                       "implicit",
                                       "in",
                                       "interface",
                                       "internal",
                                       "is",
                                       "lock",
                                       "native",
                                       "new",
                                       "out",
                                       "override",
                                       "params",
                                       "ref",
                                       "readonly",
                                       "sealed",
                                       "set",
                                       "strictfp",
                                       "stackalloc",
                                       "partial",
                                       "unchecked",
                                       "unsafe",
                                       "where",
                                       "yield",
                                       "select",
                                       "from"
                                   });

            // Words added here win over OptionKeyWords in CreateToken, because this list is
            // checked first.
            TypeKeyWords.AddRange(new[]
                                      {
                                          "bool",
                                          "byte",
                                          "char",
                                          "decimal",
                                          "double",
                                          "float",
                                          "int",
                                          "long",
                                          "object",
                                          "short",
                                          "string",
                                          "sbyte",
                                          "ubyte",
                                          "uint",
                                          "ulong",
                                          "ushort",
                                          "var"
                                      });
        }

        #region IKeyWordTokenFactory Members

        /// <summary>
        /// Short-circuits in list order, so OptionKeyWords is only consulted when no static list
        /// matches; type keywords also count, e.g. "int" returns true.
        /// </summary>
        public virtual bool IsKeyWord(string str)
        {
            return CKeyWords.Contains(str) ||
                   CSharpKeyWords.Contains(str) ||
                   TypeKeyWords.Contains(str) ||
                   OptionKeyWords.Contains(str);
        }

        /// <summary>
        /// The first list that contains the word decides the token. For example, "while" gives a
        /// KeyWordToken, "int" gives a TypeKeyWordToken and "foo" gives a NormalTextToken. A word
        /// that is in both TypeKeyWords and OptionKeyWords still becomes a TypeKeyWordToken.
        /// </summary>
        public virtual TextToken CreateToken(string word)
        {
            TextToken result = null;
            if (CKeyWords.Contains(word))
            {
                result = new KeyWordToken(word);
            }
            else if (CSharpKeyWords.Contains(word))
            {
                result = new KeyWordToken(word);
            }
            else if (TypeKeyWords.Contains(word))
            {
                result = new TypeKeyWordToken(word);
            }
            else if (OptionKeyWords.Contains(word))
            {
                result = new KeyWordToken(word);
            }

            // Reached when no list matched, so every word yields a non-null token.
            if (result == null)
            {
                result = new NormalTextToken(word);
            }
            return result;
        }

        #endregion
    }
}
