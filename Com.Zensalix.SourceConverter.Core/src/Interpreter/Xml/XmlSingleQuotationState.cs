namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// A single-quoted attribute value, read as XmlDoubleQuotationState reads a double-quoted one.
    /// </summary>
    public class XmlSingleQuotationState : XmlDoubleQuotationState
    {
        public XmlSingleQuotationState(string text) : base(text)
        {
        }

        protected override string Quote
        {
            get
            {
                return "'";
            }
        }
    }
}
