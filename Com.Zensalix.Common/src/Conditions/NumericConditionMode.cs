/*
 * Enum-like comparison modes: each of the five shared instances is a private subclass that
 * compares a check value against a base value, with one overload for double and one for long. The
 * names read from the check value's side, so Greater.Check(3, 5) is true because 5 > 3, and
 * LessEqual.Check(5, 5) is true because 5 <= 5.
 */
using System;

namespace Com.Zensalix.Common.Conditions {
	/// <summary>
	/// 数値比較条件モード列挙子
	/// </summary>
	public abstract class NumericConditionMode {
		/// <summary>
		/// >
		/// </summary>
		public static readonly NumericConditionMode Greater = new GreaterNumericConditionMode();
		/// <summary>
		/// >=
		/// </summary>
		public static readonly NumericConditionMode GreaterEqual = new GreaterEqualNumericConditionMode();
		/// <summary>
		/// =
		/// </summary>
		public static readonly NumericConditionMode Equal = new EqualNumericConditionMode();
		/// <summary>
		/// <=
		/// </summary>
		public static readonly NumericConditionMode LessEqual = new LessEqualNumericConditionMode();
		/// <summary>
		/// <
		/// </summary>
		public static readonly NumericConditionMode Less = new LessNumericConditionMode();

		/// <summary>
		/// Protected, so outside code gets modes from the static fields or from its own subclasses.
		/// </summary>
		protected NumericConditionMode(){}

		/// <summary>
		/// 指定したモードで数値を比較する
		/// </summary>
		/// <param name="baseValue"></param>
		/// <param name="checkValue"></param>
		/// <returns></returns>
		public abstract bool Check(double baseValue, double checkValue);

		/// <summary>
		/// 指定したモードで数値を比較する
		/// </summary>
		/// <param name="baseValue"></param>
		/// <param name="checkValue"></param>
		/// <returns></returns>
		public abstract bool Check(long baseValue, long checkValue);

		/// <summary>
		/// Strictly greater check value: Check(5, 5) is false and Check(5, 6) is true.
		/// </summary>
		private class GreaterNumericConditionMode : NumericConditionMode {
			public override bool Check(double baseValue, double checkValue){ return (baseValue <  checkValue); }
			public override bool Check(long baseValue, long checkValue){ return (baseValue <  checkValue); }
		}
		private class GreaterEqualNumericConditionMode : NumericConditionMode {
			public override bool Check(double baseValue, double checkValue){ return (baseValue <= checkValue); }
			public override bool Check(long baseValue, long checkValue){ return (baseValue <= checkValue); }
		}
		private class EqualNumericConditionMode : NumericConditionMode {
			/// <summary>
			/// The tolerance double.Epsilon is the smallest positive double, so for ordinary values
			/// this acts as exact equality; a NaN on either side always gives false.
			/// </summary>
			public override bool Check(double baseValue, double checkValue){ return Math.Abs(baseValue-checkValue) <= double.Epsilon; }
			public override bool Check(long baseValue, long checkValue){ return (baseValue == checkValue); }
		}
		private class LessEqualNumericConditionMode : NumericConditionMode {
			public override bool Check(double baseValue, double checkValue){ return (baseValue >= checkValue); }
			public override bool Check(long baseValue, long checkValue){ return (baseValue >= checkValue); }
		}
		/// <summary>
		/// Strictly smaller check value: Check(5, 4) is true and Check(5, 5) is false.
		/// </summary>
		private class LessNumericConditionMode : NumericConditionMode {
			public override bool Check(double baseValue, double checkValue){ return (baseValue >  checkValue); }
			public override bool Check(long baseValue, long checkValue){ return (baseValue >  checkValue); }
		}
	}
}
