/*
 * States for XML tag and attribute names. Their delimiter list leaves out '.', '-' and ':', so
 * names such as "xsl:template" or "data-id" stay one run. Each copies the token generator from the
 * state it replaces.
 */
using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    internal class TagNameState : WordState
    {
        /// <summary>
        /// Hides WordState.NoWordChars rather than replacing it; WordState.IsStateTrigger still
        /// uses the base list.
        /// </summary>
        public static readonly new char[] NoWordChars = new[]
                                                            {
                                                                ' ', '\t', '=', ';', ',', '[', ']', '{', '}', '\r', '\n', '(',
                                                                ')', '+', '/',
                                                                '*', '%', '!', '&', '|', '^', '~', '?', '<', '>', '"',
                                                                '@', '\'', '\\'
                                                            };

        /// <summary>
        /// Takes the generator from the previous state, so the XML generator carries over without
        /// the factory assigning it.
        /// </summary>
        public TagNameState(string text, TextState prevState) : base(text)
        {
            TextTokenGenerator = prevState.TextTokenGenerator;
        }

        /// <summary>
        /// Needs its own override because the inherited IsKeepState reads WordState's list, not
        /// this hidden one.
        /// </summary>
        protected override bool IsKeepState(string str)
        {
            foreach (char c in str)
            {
                if (Array.IndexOf(NoWordChars, c) >= 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Exists as a separate type because the token generator looks up exact runtime types, which
    /// lets attribute names map to a different token than tag names.
    /// </summary>
    internal class AttributeNameState : TagNameState
    {
        public AttributeNameState(string text, TextState prevState) : base(text, prevState)
        {
            TextTokenGenerator = prevState.TextTokenGenerator;
        }
    }
}
