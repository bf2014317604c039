using System.Collections;

namespace Com.Zensalix.Common.Configuration {
	/// <summary>
	/// IConfigCategory のリスト
	/// </summary>
	public class ConfigCategoryList : ArrayList {
		public new  IConfigCategory 	this[int index] {
			// Throws InvalidCastException if the element is not an IConfigCategory, since the base
			// ArrayList accepts any object.
			get { return (IConfigCategory) base[index]; }
			set { base[index] = value; }
		}

		/// <summary>
		/// IConfigCategory の追加
		/// </summary>
		/// <param name="category"></param>
		public void Add(IConfigCategory category) {
			base.Add(category) ;
		}

		/// <summary>
		/// カテゴリの挿入
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <param name="category">挿入インスタンス</param>
		public void Insert(int index, IConfigCategory category) {
			base.Insert(index, category) ;
		}

		public void Remove(IConfigCategory category) {
			base.Remove(category);
		}

		public IConfigCategory[] ToArray() {
			// Every element must be an IConfigCategory or the copy throws.
			return (IConfigCategory[]) base.ToArray(typeof(IConfigCategory));
		}
	}
}
