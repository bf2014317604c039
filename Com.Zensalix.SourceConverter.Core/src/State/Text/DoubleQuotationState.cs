/*
 * Reads a quoted string up to its closing quote, then hands the character after it to the next
 * state. Subclasses can change the quote character by overriding Quote.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	/// <summary>
	/// Reads a quoted string, treating a backslash as escaping the following quote.
	/// </summary>
	public class DoubleQuotationState : NormalTextState
	{
		private string m_lastString = string.Empty;
		private bool m_doubleQuotationFlag = false;

		protected string LastString
		{
			get
			{
				return m_lastString;
			}

			set
			{
				m_lastString = value;
			}
		}

		protected bool DoubleQuotationFlag
		{
			get
			{
				return m_doubleQuotationFlag;
			}

			set
			{
				m_doubleQuotationFlag = value;
			}
		}

		/// <summary>
		/// The quote that opens and closes the string.
		/// </summary>
		protected virtual string Quote
		{
			get
			{
				return "\"";
			}
		}

		public DoubleQuotationState(string text) : base(text)
		{
		}

		public override void Read(string str)
		{
			if (str == Quote)
			{
				ReadDoubleQuotation();
				return;
			}

			if (str == @"\")
			{
				ReadBackSlash();
				return;
			}

			if (DoubleQuotationFlag)
			{
				ChangeOtherState(str);
				return;
			}

			Builder.Append(str);
			DoubleQuotationFlag = false;

			LastString = str;
		}

		protected virtual void ReadDoubleQuotation()
		{
			Builder.Append(Quote);
			if (DoubleQuotationFlag)
			{
				DoubleQuotationFlag = false;
			}
			else
			{
				// A quote right after a single backslash is escaped and keeps the string open;
				// otherwise it may close the string, and a second quote straight after it reopens
				// the string.
				DoubleQuotationFlag = LastString != @"\";
			}

			LastString = Quote;
		}

		protected virtual void ReadBackSlash()
		{
			Builder.Append(@"\");

			// A second backslash cancels the first, so after a\\ the next quote closes the string,
			// while after a\ that quote is escaped.
			if (LastString == @"\")
			{
				LastString = string.Empty;
				return;
			}

			LastString = @"\";
		}
	}
}
