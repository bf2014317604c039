using Com.Zensalix.SourceConverter.Core.Interpreter.VB;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// C# verbatim string @"...": as a VB string, a doubled quote is a quote, a backslash is plain
	/// text and line breaks stay inside.
	/// </summary>
	public class AtmarkedQuotationState : VBDoubleQuotationState
	{
		public AtmarkedQuotationState(string text) : base(text)
		{
		}
	}
}
