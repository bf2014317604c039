using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// A double-quoted attribute value. XML has no backslash escapes, so the next quote closes it.
    /// </summary>
    public class XmlDoubleQuotationState : DoubleQuotationState
    {
        public XmlDoubleQuotationState(string text) : base(text)
        {
        }

        public override void Read(string str)
        {
            if (DoubleQuotationFlag)
            {
                ChangeOtherState(str);
                return;
            }

            Builder.Append(str);
            DoubleQuotationFlag = str == Quote;
        }
    }
}
