using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Com.Zensalix.Common.Util {

	/// <summary>
	/// 文字列ユーティリティ
	/// </summary>
	public sealed class StringUtils {
		private StringUtils(){}

		/// <summary>
		/// 文字列が null でも空でもないかどうか
		/// </summary>
		/// <param name="str">判定する文字列</param>
		/// <returns>null でも空でもなければ true</returns>
		public static bool IsNotEmpty(string str) {
			return str != null && str.Length > 0;
		}

		/// <summary>
		/// 空白でない全行に共通する行頭のスペースを取り除く。タブは tabSize 個のスペースと数える。
		/// </summary>
		/// <param name="text">対象文字列</param>
		/// <param name="tabSize">タブのスペース数</param>
		/// <returns>行頭のスペースを詰めた文字列</returns>
		public static string RemoveHeadSpace(string text, int tabSize) {
			// Line ends are kept as they are: each piece is a line followed by its break.
			string[] lines = Regex.Split(text, "(?<=\n)");
			string tab = new string(' ', tabSize);
			int common = int.MaxValue;
			for(int i = 0; i < lines.Length; i++) {
				string body = lines[i].TrimStart(' ', '\t');
				lines[i] = lines[i].Substring(0, lines[i].Length - body.Length).Replace("\t", tab) + body;
				if(body.Trim().Length > 0)
					common = Math.Min(common, lines[i].Length - body.Length);
			}
			if(common == int.MaxValue) return text;
			StringBuilder sb = new StringBuilder();
			foreach(string line in lines) {
				int head = line.Length - line.TrimStart(' ').Length;
				sb.Append(line.Substring(Math.Min(common, head)));
			}
			return sb.ToString();
		}
	}
}
