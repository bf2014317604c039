/*
 * Extends the type-to-token map with the XML states and uses the XML keyword factory for plain
 * word states. Entries are added after the base constructor has run, so they overwrite base
 * entries with the same key. Lookup is by exact type, so each subclass needs its own entry.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class XmlTextTokenGenerator : TypeMapTextTokenGenerator
    {
        public XmlTextTokenGenerator() : base(new XmlKeyWordTokenFactory())
        {
            DelegateMap[typeof (TagState)] = delegate(string text) { return new NormalTextToken(text); };
            DelegateMap[typeof (MetaTagState)] = delegate(string text) { return new MetaDataToken(text); };
            // Tag names are rendered as type keywords, and attribute names get a dedicated token
            // below.
            DelegateMap[typeof (TagNameState)] = delegate(string text) { return new TypeKeyWordToken(text); };
            DelegateMap[typeof (CdataState)] = delegate(string text) { return new NormalTextToken(text); };
            DelegateMap[typeof (AttributeNameState)] = delegate(string text) { return new AttributeNameToken(text); };
            DelegateMap[typeof(XmlMultiLineCommentState)] = delegate(string text) { return new MultiLineCommentToken(text); };
            DelegateMap[typeof(XmlSingleQuotationState)] = delegate(string text) { return new SingleQuotationToken(text); };
            DelegateMap[typeof(XmlDoubleQuotationState)] = delegate(string text) { return new DoubleQuotationToken(text); };
        }
    }
}
