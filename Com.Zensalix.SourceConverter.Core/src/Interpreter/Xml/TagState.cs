using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// Plain markup text: between tags, everything up to '&lt;' or a line break; inside a tag, the
    /// brackets, '/', '=' and white space. It ends where a name or a quoted value begins, and it
    /// leaves the tag after reading '&gt;'.
    /// </summary>
    public class TagState : NormalTextState
    {
        private bool m_inTag;

        public bool InTag
        {
            get
            {
                return m_inTag;
            }

            set
            {
                m_inTag = value;
            }
        }

        public TagState(string text, bool inTag) : base(text)
        {
            InTag = inTag;
        }

        protected override bool IsKeepState(string str)
        {
            if (!InTag)
            {
                return str != "<" && str != "\r" && str != "\n";
            }

            // "<!", "<?" and "<%" go to the factory whole, so the "<" is not written on its own.
            if (Builder.ToString() == "<" && (str == "!" || str == "?" || str == "%"))
            {
                IsProvideResultOnStateChanged = false;
                return false;
            }

            InTag = str != ">";
            return str != "\"" && str != "'" && Array.IndexOf(TagNameState.NoWordChars, str[0]) >= 0;
        }
    }
}
