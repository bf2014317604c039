/*
 * Picks the state that reads the next character of markup. The text the ending state passed on is
 * joined with the new character and matched whole, so "<!--" gets a comment state, "<![" a CDATA
 * state and the other "<!", "<?" and "<%" openers a meta-tag state. Any other prefix falls to a
 * choice that depends on whether the reader is inside a tag, which is read from the state that
 * just ended through TagState.InTag. Every state made here is given the same token generator.
 */
using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// Builds the next state from the state that ended: inside a tag come names, quoted values and
    /// TagState; between tags come TagState, line breaks and the "&lt;!", "&lt;?" constructs, which
    /// the states hand over whole.
    /// </summary>
    public class XmlStateFactory : ITextStateFactory
    {
        /// <summary>
        /// Shared by every state CreateState returns; replacing it through TokenGenerator reaches
        /// only states made afterwards.
        /// </summary>
        private ITextTokenGenerator m_tokenGenerator = new XmlTextTokenGenerator();

        protected ITextTokenGenerator TokenGenerator
        {
            get
            {
                return m_tokenGenerator;
            }

            set
            {
                m_tokenGenerator = value;
            }
        }

        /// <summary>
        /// Null lets the interpreter ask CreateState again after a line break, so no fixed state
        /// follows one.
        /// </summary>
        public virtual TextState CreateDefaultState()
        {
            return null;
        }

        public virtual TextState CreateState(char c, string readString, TextState currentState)
        {
            TextState state = null;
            // Example: TagState holds "<" back when '!' follows, so readString is "<", c is '!',
            // and prefix "<!" starts a MetaTagState with both characters.
            string prefix = readString + c;

            switch (prefix)
            {
                case "<!":
                case "<?":
                case "<%":
                case "<?php":
                case "<?=":
                    state = new MetaTagState(prefix);
                    break;

                case "<!--":
                    state = new XmlMultiLineCommentState(prefix);
                    break;

                case "<![":
                    state = new CdataState(prefix);
                    break;

                default:
                    // Only prefixes that match none of the cases above reach here.
                    state = IsInTag(currentState) ? CreateTagState(c, readString, currentState) : CreateState(c);
                    break;
            }

            // Set after the switch, so the states from every branch, including the overridable
            // CreateState(char), get the factory's generator.
            state.TextTokenGenerator = m_tokenGenerator;

            return state;
        }

        /// <summary>
        /// Between tags.
        /// </summary>
        protected virtual TextState CreateState(char c)
        {
            // A '<' starts a TagState already inside the tag; any other character starts text
            // between tags, which TagState keeps until the next '<' or line break.
            switch (c)
            {
                case '<':
                    return new TagState(c.ToString(), true);
                case '\r':
                case '\n':
                    return new NewLineState(c.ToString());
                default:
                    return new TagState(c.ToString(), false);
            }
        }

        /// <summary>
        /// Inside a tag: the first name after "&lt;" or "&lt;/" is the element name.
        /// </summary>
        private TextState CreateTagState(char c, string readString, TextState currentState)
        {
            // Quotes are tested before NoWordChars, so a quote always starts a value state.
            switch (c)
            {
                case '"':
                    return new XmlDoubleQuotationState(c.ToString());
                case '\'':
                    return new XmlSingleQuotationState(c.ToString());
            }

            if (Array.IndexOf(TagNameState.NoWordChars, c) >= 0)
            {
                // A '>' closes the tag, so its TagState starts outside it; any other of
                // NoWordChars keeps InTag true.
                return new TagState(c.ToString(), c != '>');
            }

            // readString is the text of the state that just ended. Example: in "<a href", "a"
            // follows "<" and is the element name, while "href" follows a space and becomes an
            // attribute name.
            if (readString == "<" || readString == "</")
            {
                return new TagNameState(c.ToString(), currentState);
            }

            return new AttributeNameState(c.ToString(), currentState);
        }

        /// <summary>
        /// A tag name or a quoted value occurs only inside a tag, so those states count as in-tag.
        /// Any other state, and null for the first character, counts as outside.
        /// </summary>
        private static bool IsInTag(TextState currentState)
        {
            TagState tagState = currentState as TagState;
            if (tagState != null)
            {
                return tagState.InTag;
            }

            return currentState is TagNameState || currentState is XmlSingleQuotationState ||
                   currentState is XmlDoubleQuotationState;
        }
    }
}
