using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Com.Zensalix.Common.Collections;

namespace Com.Zensalix.Common.Util {

	/// <summary>
	/// ユーティリティクラス
	/// </summary>
	public sealed class Utils {
		private Utils(){}

		/// <summary>
		/// 指定した ICollection の要素が m に一致するオブジェクト配列を取得
		/// </summary>
		/// <param name="c"></param>
		/// <param name="m"></param>
		/// <returns></returns>
		public static ICollection GetMatchingObjects(ICollection c, IMatchingConditioner m){
			ArrayList result = new ArrayList();
			foreach(object o in c){
				// Elements equal by Equals are dropped and first-occurrence order is kept.
				// Contains makes this quadratic in the number of matches.
				if(m.IsMatch(o) && !result.Contains(o))
					result.Add(o);
			}
			return result ;
		}

		/// <summary>
		/// 指定した ICollection の要素が m に一致する特定の型の配列を取得
		/// </summary>
		/// <param name="c"></param>
		/// <param name="m"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		public static Array GetMatchingObjects(ICollection c, IMatchingConditioner m, Type t){
			ArrayList result = new ArrayList();
			foreach(object o in c){
				if(m.IsMatch(o) && !result.Contains(o))
					result.Add(o);
			}
			// Throws InvalidCastException if a matching element cannot be stored as t.
			return result.ToArray(t);
		}

		/// <summary>
		/// 指定したディレクトリが指定したディレクトリの親ディレクトリかどうか判定
		/// </summary>
		/// <param name="dParent">親ディレクトリ（の候補）を表す Directory</param>
		/// <param name="dChild">子ディレクトリ（の候補）を表す Directory</param>
		/// <returns>dParent が dChild の親ディレクトリなら true</returns>
		public static bool IsParentDirectory(string dParent, string dChild){
			// Full paths are compared as exact strings, so a difference in case gives false; a
			// directory also counts as its own parent.
			DirectoryInfo dp = new DirectoryInfo(dParent) ;
			DirectoryInfo dc = new DirectoryInfo(dChild) ;
			// ディレクトリ文字列の長さで打ち切る
			if(dp.FullName.Length > dc.FullName.Length) return false ;
			// ディレクトリ文字列が等しいならば打ち切る
			if(dp.FullName == dc.FullName ) return true ;
			// Walks up one level at a time until the root, where GetParent returns null.
			while((dc = Directory.GetParent(dc.FullName)) != null){
				if(dp.FullName == dc.FullName) return true ;
			}
			return false ;
		}

		/// <summary>
		/// 配列をコンソールに出力
		/// </summary>
		/// <param name="array">配列</param>
		public static void DumpArray(IEnumerable array){
			DumpArray(array,8);
		}

		public static void DumpArray(IEnumerable array,TextWriter tw){
			DumpArray(array,8,tw);
		}

		/// <summary>
		/// 配列を任意の行数毎でコンソールに出力
		/// </summary>
		/// <param name="array"></param>
		/// <param name="rows"></param>
		public static void DumpArray(IEnumerable array, int rows) {
			DumpArray(array,rows,Console.Out);
		}

		/// <summary>
		/// 配列を任意の行数毎でコンソールに出力
		/// </summary>
		/// <param name="array"></param>
		/// <param name="rows"></param>
		/// <param name="tw"></param>
		public static void DumpArray(IEnumerable array, int rows, TextWriter tw) {
			int c = 0 ;
			foreach(object o in array){
				// A null element throws NullReferenceException.
				tw.Write(o.ToString() + " ");
				// Prints rows items per line: 10 items with rows 8 print 8, then 2. With rows of 0
				// or less, no line break is written until the end.
				if( (c = c + 1) == rows){
					tw.WriteLine();
					c = 0 ;
				}
			}
			// Always ends with a newline, so an empty sequence prints one blank line.
			tw.WriteLine();
		}

		/// <summary>
		///	実行アセンブリのディレクトリを取得
		/// </summary>
		public static string EntryAssemblyDirectory {
			get{
				// Throws when there is no managed entry assembly, since GetEntryAssembly then
				// returns null.
				return Path.GetDirectoryName(Assembly.GetEntryAssembly ().Location);
			}
		}
	}
}
