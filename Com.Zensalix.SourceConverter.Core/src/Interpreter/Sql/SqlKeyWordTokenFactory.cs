/*
 * Supplies SQL keyword and type-name sets to ListKeyWordTokenFactory. Both sets use a
 * case-insensitive comparer, so their lookups accept any spelling case.
 */
using System;
using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
	/// <summary>
	/// SQL keywords and type names, matched in any case.
	/// </summary>
	public class SqlKeyWordTokenFactory : ListKeyWordTokenFactory
	{
		/// <summary>
		/// OrdinalIgnoreCase makes Contains("SELECT"), Contains("Select") and Contains("select")
		/// all true. The sets are static and shared by every instance.
		/// </summary>
		private static readonly HashSet<string> KeyWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"add", "all", "alter", "and", "any", "as", "asc", "begin", "between", "by", "case", "cast",
			"check", "close", "commit", "constraint", "create", "cross", "cursor", "declare", "default",
			"delete", "desc", "distinct", "drop", "else", "end", "exec", "execute", "exists", "false",
			"fetch", "foreign", "from", "full", "function", "grant", "group", "having", "if", "in",
			"index", "inner", "insert", "into", "is", "join", "key", "left", "like", "limit", "not",
			"null", "offset", "on", "open", "or", "order", "outer", "primary", "procedure", "references",
			"return", "revoke", "right", "rollback", "select", "set", "some", "table", "then", "top",
			"transaction", "trigger", "true", "union", "unique", "update", "values", "view", "when",
			"where", "while", "with"
		};

		/// <summary>
		/// Mixes names such as varchar2, clob and number with varchar and int. A column named Date
		/// or Text is also in this set, whatever its case.
		/// </summary>
		private static readonly HashSet<string> TypeKeyWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"bigint", "binary", "bit", "blob", "boolean", "char", "clob", "date", "datetime", "decimal",
			"double", "float", "int", "integer", "nchar", "number", "numeric", "nvarchar", "real",
			"smallint", "text", "time", "timestamp", "tinyint", "varbinary", "varchar", "varchar2"
		};

		public SqlKeyWordTokenFactory() : base(KeyWords, TypeKeyWords)
		{
		}
	}
}
