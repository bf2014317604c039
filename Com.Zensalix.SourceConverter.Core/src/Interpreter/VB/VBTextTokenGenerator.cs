using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
	/// <summary>
	/// Maps VB-specific states to their token types, with VB keywords.
	/// </summary>
	public class VBTextTokenGenerator : TypeMapTextTokenGenerator
	{
		public VBTextTokenGenerator() : base(new VBKeyWordTokenFactory())
		{
			DelegateMap[typeof(VBOperatorState)] = delegate(string text) { return new OperatorToken(text); };
			DelegateMap[typeof(VBDoubleQuotationState)] = delegate(string text) { return new DoubleQuotationToken(text); };
		}
	}
}
