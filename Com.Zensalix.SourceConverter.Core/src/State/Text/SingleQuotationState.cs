namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	/// <summary>
	/// Reads a single-quoted literal by the rules of DoubleQuotationState.
	/// </summary>
	public class SingleQuotationState : DoubleQuotationState
	{
		public SingleQuotationState(string text) : base(text)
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
