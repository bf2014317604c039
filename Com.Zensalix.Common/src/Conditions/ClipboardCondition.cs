using System;
using System.Windows.Forms;

namespace Com.Zensalix.Common.Conditions {
	/// <summary>
	/// True when the clipboard holds data in any of Formats; the argument is ignored.
	/// </summary>
	public class ClipboardCondition : VersatileCondition {

		/// <summary>
		/// チェックするクリップボード形式の配列
		/// </summary>
		public readonly string[] Formats ;
	
		/// <summary>
		/// ClipboardCondition を初期化する
		/// </summary>
		/// <param name="format"></param>
		public ClipboardCondition(string format):this(new string[]{format}){}

		/// <summary>
		/// ClipboardCondition を初期化する
		/// </summary>
		/// <param name="formats"></param>
		public ClipboardCondition(string[] formats) {
			if(formats==null) throw new ArgumentException("formats is null");

			foreach(string f in formats)
				if(f==null) throw new ArgumentException("formats is null");

			// Copied so later changes to the caller's array do not affect this condition.
			Formats = new string[formats.Length];
			Array.Copy(formats,Formats,formats.Length);
		}

		/// <summary>
		/// クリップボードのチェック
		/// </summary>
		/// <returns></returns>
		public bool Eval(object arg){
			// Clipboard access needs an STA thread.
			IDataObject data = Clipboard.GetDataObject();
			// An empty clipboard gives no data object and holds none of the formats.
			if(data == null) return false;
			foreach(string f in Formats){
				if(data.GetDataPresent(f)){
					return true;
				}
			}
			// An empty Formats array always evaluates to false.
			return false;
		}
	}
}
