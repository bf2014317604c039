using System;
using System.Collections;
using System.Windows.Forms;
using IO = System.IO;

namespace Com.Zensalix.Common.Collections
{
	/// <summary>
	/// ファイル名文字数の IComparer の実装
	/// </summary>
	public sealed class StringLengthComparer : IComparer
	{
		/// <summary>
		/// Non-string arguments are compared by their ToString text, so a null argument throws
		/// NullReferenceException.
		/// </summary>
		int IComparer.Compare(object o1, object o2){
			return Compare(o1.ToString(),o2.ToString());
		}

		/// <summary>
		/// 文字列の長さが基準の大小を判定する
		/// </summary>
		/// <param name="s1">判定する文字列</param>
		/// <param name="s2">判定する文字列</param>
		/// <returns>-1 if (s1 < s2) , 0 if (s1 == s2) , +1 if (s1 > s2) </returns>
		public int Compare(string s1, string s2){
			// Shorter strings always sort first, whatever their content: "a9" comes before "a10".
			// Only strings of equal length fall back to culture-sensitive string.Compare.
			if(s1.Length!=s2.Length)
				return s1.Length - s2.Length;
			else
				return string.Compare(s1,s2);
		}

		public static readonly StringLengthComparer Instance ;

		static StringLengthComparer(){
			Instance = new StringLengthComparer();
		}
		public StringLengthComparer(){}
	}

	/// <summary>
	/// システム日付の IComparer の実装
	/// </summary>
	public sealed class SystemTimeComparer : IComparer
	{
		private IO.WatcherChangeTypes m_watchType;
		public IO.WatcherChangeTypes WatchType {
			get{ return m_watchType; }
			set{ m_watchType = value; }
		}
		public SystemTimeComparer() : this(IO.WatcherChangeTypes.Changed){}
		public SystemTimeComparer(IO.WatcherChangeTypes t){ WatchType = t; }

		/// <summary>
		/// If either argument is not a FileSystemInfo, the pair counts as equal.
		/// </summary>
		public int Compare(object o1, object o2){
			IO.FileSystemInfo info1 = o1 as IO.FileSystemInfo, info2 = o2 as IO.FileSystemInfo;
			if(info1==null || info2==null)
				return 0; // ignore
			else{
				// Changed sorts by last write time, Created by creation time and Renamed by last
				// access time. Deleted, All or combined flags fall through and make every pair
				// equal.
				switch(WatchType){
				case IO.WatcherChangeTypes.Changed:
					return info1.LastWriteTime < info2.LastWriteTime ? -1 : info1.LastWriteTime == info2.LastWriteTime ? 0 : 1 ;
				case IO.WatcherChangeTypes.Created:
					return info1.CreationTime < info2.CreationTime ? -1 : info1.CreationTime == info2.CreationTime ? 0 : 1 ;
				case IO.WatcherChangeTypes.Renamed:
					return info1.LastAccessTime < info2.LastAccessTime ? -1 : info1.LastAccessTime == info2.LastAccessTime ? 0 : 1 ;
				}
				return 0;
			}
		}
	}

	/// <summary>
	/// ListView の ListViewItem 基底 IComparer 実装 
	/// </summary>
	public abstract class ListItemComparer : IComparer {
		/// <summary>
		/// 文字列ソートの IComparer 
		/// </summary>
		public static readonly StringComparer STR_LISTITEM_COMPARER = new StringComparer() ;
		/// <summary>
		/// 数値ソートの IComparer
		/// </summary>
		public static readonly NumberComparer NUM_LISTITEM_COMPARER = new NumberComparer() ;
		/// <summary>
		/// 日付ソートの IComparer
		/// </summary>
		public static readonly DateComparer DATE_LISTITEM_COMPARER = new DateComparer() ;

		/// <summary>
		/// Always 1 or -1; ChangeSorting flips it to reverse the order.
		/// </summary>
		private int m_sorting = 1;
		private int m_subItemIndex ;

		/// <summary>
		/// ListViewItem の表示(TEXT)整列
		/// </summary>
		/// <param name="s1">判定する ListViewItem の表示文字列</param>
		/// <param name="s2">判定する ListViewItem の表示文字列</param>
		/// <returns>-1 if (s1 < s2) , 0 if (s1 == s2) , +1 if (s1 > s2) </returns>
		protected abstract int CompareListViewItem(string s1, string s2);

		public int Compare(object o1, object o2){
			ListViewItem i1 = (ListViewItem)o1 ;
			ListViewItem i2 = (ListViewItem)o2 ;
			// Both items must be ListViewItem and have at least SubItemIndex + 1 sub-items, or the
			// cast or the indexer throws.
			return m_sorting * CompareListViewItem(i1.SubItems[SubItemIndex].Text,i2.SubItems[SubItemIndex].Text);
		}

		/// <summary>
		/// ソートする SubItem のインデックスを設定または取得
		/// </summary>
		public int SubItemIndex{
			get{ return m_subItemIndex; }
			set{ m_subItemIndex = value;}
		}
		/// <summary>
		/// ソート順序を変更する
		/// </summary>
		public void ChangeSorting(){ m_sorting *= -1;}
	}

	/// <summary>
	/// ListViewItem の文字列整列
	/// </summary>
	public sealed class StringComparer : ListItemComparer {
		protected override int CompareListViewItem(string s1, string s2){
			return string.Compare(s1,s2);
		}
	}

	/// <summary>
	/// ListViewItem の数値整列
	/// </summary>
	public sealed class NumberComparer : ListItemComparer {
		protected override int CompareListViewItem(string s1, string s2){
			// Both texts must parse as long, so empty or non-numeric text makes long.Parse throw.
			long diff = (long.Parse(s1) - long.Parse(s2)) ;
			// The result is clamped to int.MaxValue - 1 and int.MinValue + 1 so that multiplying
			// by the -1 sort sign stays in range. For example, "5000000000" vs "1" differs by
			// 4999999999 and returns 2147483646.
			if(diff > int.MaxValue){
				return int.MaxValue-1 ;
			}
			else if(diff <= int.MinValue){
				return int.MinValue+1;
			}
			else{
				return (int)diff ;
			}
		}
	}

	/// <summary>
	/// ListViewItem の日付整列
	/// </summary>
	public sealed class DateComparer : ListItemComparer {
		protected override int CompareListViewItem(string s1, string s2){
			// Parsed with the current culture, so the same text can sort differently under another
			// date format.
			DateTime d1 = DateTime.Parse(s1);
			DateTime d2 = DateTime.Parse(s2);
			return DateTime.Compare(d1,d2);
		}
	}
}
