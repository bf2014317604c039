/*
 * Decides whether a C or C++ word is a keyword, a type keyword or plain text, and builds the
 * matching token. IsKeyWord also accepts type words, so CreateToken must test them first.
 */
using System.Collections;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
    /// <summary>
    /// The C lists of CSharpKeyWordTokenFactory (CKeyWords, TypeKeyWords) plus the words of C and
    /// C++ that they lack. Matching is case-sensitive.
    /// </summary>
    public class CPPKeyWordTokenFactory : IKeyWordTokenFactory
    {
        /// <summary>
        /// Shared by every instance and by ObjectiveCKeyWordTokenFactory. ArrayList.Contains
        /// compares strings by value, so "Delete" is not a keyword.
        /// </summary>
        public static readonly ArrayList CPPKeyWords = new ArrayList(new[]
                                   {
                                       "alignas", "alignof", "asm", "const_cast", "constexpr", "decltype",
                                       "delete", "dynamic_cast", "explicit", "export", "friend", "inline",
                                       "mutable", "new", "noexcept", "nullptr", "operator", "register",
                                       "reinterpret_cast", "restrict", "static_assert", "static_cast",
                                       "template", "thread_local", "typedef", "typeid", "typename", "union"
                                   });

        public static readonly ArrayList CPPTypeKeyWords = new ArrayList(new[]
                                   {
                                       "signed", "unsigned", "wchar_t"
                                   });

        #region IKeyWordTokenFactory Members

        public virtual bool IsKeyWord(string str)
        {
            return CSharpKeyWordTokenFactory.CKeyWords.Contains(str) || CPPKeyWords.Contains(str) || IsTypeKeyWord(str);
        }

        public virtual TextToken CreateToken(string word)
        {
            // Must come before the IsKeyWord test: "wchar_t" passes both and would otherwise
            // become a KeyWordToken.
            if (IsTypeKeyWord(word))
            {
                return new TypeKeyWordToken(word);
            }
            // IsKeyWord is virtual, so in ObjectiveCKeyWordTokenFactory this call runs the
            // override; "template" gives a KeyWordToken and "foo" a NormalTextToken.
            return IsKeyWord(word) ? new KeyWordToken(word) : new NormalTextToken(word);
        }

        #endregion

        /// <summary>
        /// Private and static, so a subclass cannot add type words here;
        /// ObjectiveCKeyWordTokenFactory checks its own before calling the base.
        /// </summary>
        private static bool IsTypeKeyWord(string str)
        {
            return CSharpKeyWordTokenFactory.TypeKeyWords.Contains(str) || CPPTypeKeyWords.Contains(str);
        }
    }
}
