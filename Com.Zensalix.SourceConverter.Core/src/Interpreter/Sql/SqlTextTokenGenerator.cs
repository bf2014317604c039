using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
	/// <summary>
	/// Maps SQL-specific states to their token types, with SQL keywords.
	/// </summary>
	public class SqlTextTokenGenerator : TypeMapTextTokenGenerator
	{
		public SqlTextTokenGenerator() : base(new SqlKeyWordTokenFactory())
		{
			DelegateMap[typeof(SqlOperatorState)] = delegate(string text) { return new OperatorToken(text); };
			DelegateMap[typeof(SqlMultiLineCommentState)] = delegate(string text) { return new MultiLineCommentToken(text); };
		}
	}
}
