/*
 * Reads a VB string literal, in which a doubled quote stands for one quote inside the string.
 */
namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
	using Com.Zensalix.SourceConverter.Core.State.Text;

	public class VBDoubleQuotationState : NormalTextState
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

		public VBDoubleQuotationState(string text) : base(text)
		{
		}

		public override void Read(string str)
		{
			switch(str)
			{
				case "\"":
					ReadDoubleQuotation();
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
			Builder.Append("\"");
			// The flag is true after an odd run of quotes, meaning the string may have closed.
			// Example: "a""b" then a space: the quote after a sets it, the next clears it, the
			// last sets it, and the space ends the string.
			DoubleQuotationFlag = !DoubleQuotationFlag;

			LastString = "\"";
		}
	}
}
