using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
	/// <summary>
	/// SQL operators: "--" and "/*" are handed to the factory's comment cases without writing the
	/// first character on its own.
	/// </summary>
	public class SqlOperatorState : OperatorState
	{
		public SqlOperatorState(string text) : base(text)
		{
		}

		protected override bool IsKeepState(string str)
		{
			string token = Builder.ToString() + str;
			bool result = base.IsKeepState(str);

			if (!result)
			{
				IsProvideResultOnStateChanged = token != "--" && token != "/*";
			}

			return result;
		}
	}
}
