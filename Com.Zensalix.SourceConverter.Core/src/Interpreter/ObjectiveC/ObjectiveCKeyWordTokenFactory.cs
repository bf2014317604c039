/*
 * Extends the C/C++ classification with Objective-C words. Its own sets are checked before the
 * base, so a word in them never reaches the C/C++ lists.
 */
using System.Collections;
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.ObjectiveC
{
    /// <summary>
    /// The C/C++ words plus Objective-C's own. Matching is case-sensitive.
    /// </summary>
    public class ObjectiveCKeyWordTokenFactory : CPPKeyWordTokenFactory
    {
        /// <summary>
        /// Includes literals such as YES, NO and nil and the parameter qualifiers in, out and
        /// inout.
        /// </summary>
        public static readonly ArrayList ObjectiveCKeyWords = new ArrayList(new[]
                                   {
                                       "self", "super", "nil", "Nil", "YES", "NO", "in", "out", "inout",
                                       "bycopy", "byref", "oneway"
                                   });

        public static readonly ArrayList ObjectiveCTypeKeyWords = new ArrayList(new[]
                                   {
                                       "id", "BOOL", "SEL", "IMP", "Class", "instancetype"
                                   });

        public override bool IsKeyWord(string str)
        {
            return ObjectiveCKeyWords.Contains(str) || ObjectiveCTypeKeyWords.Contains(str) || base.IsKeyWord(str);
        }

        public override TextToken CreateToken(string word)
        {
            // Tested first because IsKeyWord also accepts these and the base's private type check
            // does not know them; without this test, "id" would become a KeyWordToken.
            if (ObjectiveCTypeKeyWords.Contains(word))
            {
                return new TypeKeyWordToken(word);
            }
            // A word such as "int" reaches the base and becomes a TypeKeyWordToken.
            return ObjectiveCKeyWords.Contains(word) ? new KeyWordToken(word) : base.CreateToken(word);
        }
    }
}
