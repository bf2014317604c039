using System;
using System.Collections;

namespace Com.Zensalix.Common.Collections {
	/// <summary>
	/// アイテム変更または指定したイベント・データを提供する。
	/// </summary>
	public class ItemEventArgs : EventArgs {
		/// <summary>
		/// 変更する要素
		/// </summary>
		readonly public ItemChangeType ChangeType;
		/// <summary>
		/// Null when built through the protected constructor; derived classes then supply items by
		/// overriding Items.
		/// </summary>
		private readonly IList m_items ;

		/// <summary>
		/// 派生クラス用の初期化コンストラクタ
		/// </summary>
		/// <param name="type"></param>
		protected ItemEventArgs(ItemChangeType type):this(type,(IList)null){}

		/// <summary>
		/// ItemEventArgs クラスの新しいインスタンスを初期化
		/// </summary>
		/// <param name="type"></param>
		/// <param name="item"></param>
		public ItemEventArgs(ItemChangeType type, object item):this(type, (IList)new object[]{item}){}

		/// <summary>
		/// ItemEventArgs クラスの新しいインスタンスを初期化
		/// </summary>
		/// <param name="type"></param>
		/// <param name="items"></param>
		public ItemEventArgs(ItemChangeType type, IList items){
			this.ChangeType = type ;
			m_items = items ;
		}

		/// <summary>
		/// 変化するアイテムを表します
		/// </summary>
		/// <returns></returns>
		public virtual IList Items {
			get{ return m_items ; }
		}

		/// <summary>
		/// 変化するアイテムのうちの先頭アイテム
		/// </summary>
		public object FirstItem {
			get{
				IList l = this.Items ;
				// Returns null both for an empty list and for a null first item. A null Items list
				// throws.
				return l.Count > 0 ? l[0] : null ;
			}
		}
	}

}
