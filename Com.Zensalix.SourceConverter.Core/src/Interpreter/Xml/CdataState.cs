namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// A CDATA section: read like a comment, but up to "]]&gt;".
    /// </summary>
    public class CdataState : XmlMultiLineCommentState
    {
        public CdataState(string text) : base(text)
        {
        }

        protected override string EndString
        {
            get
            {
                return "]]>";
            }
        }
    }
}
