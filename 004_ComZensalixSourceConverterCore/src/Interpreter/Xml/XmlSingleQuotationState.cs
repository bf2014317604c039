using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// A single-quoted attribute value. XML has no backslash escapes, so the next quote closes it.
    /// </summary>
    public class XmlSingleQuotationState : SingleQuotationState
    {
        public XmlSingleQuotationState(string text) : base(text)
        {
        }

        public override void Read(string str)
        {
            if (SingleQuotationFlag)
            {
                ChangeOtherState(str);
                return;
            }

            Builder.Append(str);
            SingleQuotationFlag = str == "'";
        }
    }
}
