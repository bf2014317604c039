/*
 * Base for a named configuration node that holds a string-keyed attribute table, an optional value
 * and an ordered list of child categories that may repeat a name. Lookups by name scan the
 * children in order and compare names exactly. Attribute reads fall back to the caller's default
 * when a key is absent or stored as null. Derived classes supply CreateConfigCategory so that
 * helpers can create children of the matching kind.
 */
using System;
using System.Collections;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.Common.Configuration
{
	/// <summary>
	/// コンフィグレーションカテゴリインタフェースの簡易実装
	/// </summary>
	public abstract class ConfigCategoryBase : IConfigCategory
	{
		readonly ConfigCategoryList m_subCategoryList = new ConfigCategoryList() ;
		readonly Hashtable m_attributeMap = new Hashtable() ;
		private readonly string m_name ;
		private object m_value ;

		/// <summary>
		/// ConfigCategoryBase クラスの新しいインスタンスを初期化
		/// </summary>
		protected ConfigCategoryBase() : this(null){}

		/// <summary>
		/// ConfigCategoryBase クラスの新しいインスタンスを初期化
		/// </summary>
		/// <param name="name">このインスタンスの名前</param>
		protected ConfigCategoryBase(string name){
			m_name=name ;
		}

		/// <summary>
		/// このカテゴリの新しいインスタンスを生成
		/// </summary>
		/// <param name="name">新しいカテゴリの名前</param>
		/// <returns></returns>
		public abstract IConfigCategory CreateConfigCategory(string name) ;

		/// <summary>
		/// 派生クラスがサブカテゴリを取得することを許可
		/// </summary>
		public ConfigCategoryList SubCategories {
			get { return m_subCategoryList ; }
		}
		/// <summary>
		/// 派生クラスが属性Hashtable にアクセスすることを許可
		/// </summary>
		protected virtual Hashtable AttributeMap {
			get { return m_attributeMap ; }
		}

		public virtual string Name {
			get { return m_name ; }
		}

		public virtual object Value {
			// Reads through GetDefaultValue(null), so an unset or null value reads as null.
			get { return GetDefaultValue(null) ; }
			set { m_value = value ;}
		}

		/// <summary>
		/// Returns a new list, possibly empty, holding every child whose Name equals name, in child
		/// order; a name that fails the IsNotEmpty check makes ArgumentUtils.Assert throw
		/// ArgumentException.
		/// </summary>
		public virtual ConfigCategoryList GetConfigCategories(string name){
			ArgumentUtils.Assert(StringUtils.IsNotEmpty(name),"name must not be Empty");
			ConfigCategoryList result = new ConfigCategoryList();
			foreach(IConfigCategory cat in this.SubCategories){
				if(name == cat.Name){
					result.Add(cat);
				}
			}
			return result ;
		}

		public virtual bool HasConfigCategory(string name){
			return this.GetConfigCategories(name).Count > 0 ;
		}

		public virtual Type GetAttributeType(string attrName) {
			ArgumentUtils.Assert(StringUtils.IsNotEmpty(attrName),"attrName must not be Empty");
			// Every attribute reports string, whatever value is actually stored.
			return typeof(string) ;
		}

		public virtual object this[string attrName] {
			get { return GetAttribute(attrName) ; }
			set { SetAttribute(attrName,value); }
		}
	
		public virtual object GetAttribute(string attrName) {
			return GetDefaultAttribute(attrName, null);
		}

		public virtual object GetDefaultAttribute(string attrName, object defaultValue) {
			ArgumentUtils.Assert(StringUtils.IsNotEmpty(attrName),"attrName must not be Empty");
			object result = AttributeMap[ attrName];
			// A key set to null cannot be told apart from a missing one: both yield defaultValue.
			if ( result == null) {
				result = defaultValue;
			}
			return result;
		}
	
		public virtual void SetAttribute(string attrName, object val) {
			ArgumentUtils.Assert(StringUtils.IsNotEmpty(attrName),"attrName must not be Empty");
			AttributeMap[ attrName] =  val;
		}

		/// <summary>
		/// Duplicates are not checked, so adding two categories with the same name gives two
		/// children.
		/// </summary>
		public virtual void AddCategory(IConfigCategory category) {
			ArgumentUtils.AssertNotNull(category,"category");
			SubCategories.Add(category);
		}

		public virtual object GetDefaultValue(object defaultValue) {
			return (m_value == null) ? defaultValue : m_value;
		}
	}
}
