/*
 * Throws ArgumentException when a check fails, formatting a shared, settable message with the
 * given name.
 */
using System;

namespace Com.Zensalix.Common.Util {

	/// <summary>
	/// 共通機能群としての直接的な例外スローを行う
	/// </summary>
	public sealed class ArgumentUtils
	{
		public static string NullMessage {
			get { return m_nullMessage ; }
			set { m_nullMessage = value ; }
		}
		public static string CheckMessage {
			get { return m_checkMessage ; }
			set { m_checkMessage = value ; }
		}
		/// <summary>
		/// The {0} placeholder receives the name; a replacement message lacking it drops the name,
		/// and a malformed format makes string.Format throw FormatException.
		/// </summary>
		private static string m_nullMessage = "{0} が null です。";
		private static string m_checkMessage = "{0} が不正です。";

		private ArgumentUtils(){}

		public static void Assert(bool cond) {
			Assert(cond,"引数");
		}

		public static void Assert(bool cond, string name) {
			if(!cond)
				throw new ArgumentException(string.Format(CheckMessage,name));
		}

		public static void AssertNotNull(object obj) {
			AssertNotNull(obj,"引数");
		}
		/// <summary>
		/// A null argument still gives ArgumentException, not ArgumentNullException.
		/// </summary>
		public static void AssertNotNull(object obj, string name) {
			if(obj==null)
				throw new ArgumentException(string.Format(NullMessage,name));
		}
	}
}
