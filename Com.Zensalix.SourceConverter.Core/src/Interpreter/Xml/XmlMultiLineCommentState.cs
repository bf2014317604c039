using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// A comment from "&lt;!--" to "--&gt;". Neither "--" nor "&gt;" alone ends it, and quotes in
    /// it are plain comment text.
    /// </summary>
    public class XmlMultiLineCommentState : MultiLineCommentState
    {
        public XmlMultiLineCommentState(string text) : base(text)
        {
        }

        /// <summary>
        /// The text that ends the state. The opening text given to the constructor never counts
        /// towards it, so "&lt;!--&gt;" stays open.
        /// </summary>
        protected virtual string EndString
        {
            get
            {
                return "-->";
            }
        }

        /// <summary>
        /// LastString holds the last characters read, as many as EndString has.
        /// </summary>
        public override void Read(string str)
        {
            if (EndFlag)
            {
                ChangeOtherState(str);
                return;
            }

            Builder.Append(str);

            LastString += str;
            if (LastString.Length > EndString.Length)
            {
                LastString = LastString.Substring(LastString.Length - EndString.Length);
            }
            EndFlag = LastString == EndString;
        }
    }
}
