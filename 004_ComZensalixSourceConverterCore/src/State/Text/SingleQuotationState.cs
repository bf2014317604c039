namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	/// <summary>
	/// Reads a single-quoted literal, treating a backslash as escaping the following quote.
	/// </summary>
	public class SingleQuotationState : NormalTextState
	{
		private string m_lastString = string.Empty;
		private bool m_singleQuotationFlag = false;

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

		protected bool SingleQuotationFlag
		{
			get
			{
				return m_singleQuotationFlag;
			}

			set
			{
				m_singleQuotationFlag = value;
			}
		}

		public SingleQuotationState(string text) : base(text)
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

			if (str == "'")
			{
				// A quote right after a single backslash is escaped and does not close the literal.
				SingleQuotationFlag = LastString != @"\";
			}

			// Two backslashes cancel out, so a quote after "\\" still closes the literal.
			LastString = (str == @"\" && LastString == @"\") ? string.Empty : str;
		}
	}
}
