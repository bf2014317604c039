/*
 * A named configuration node with a value, attributes keyed by a string name, and a
 * ConfigCategoryList of child categories. The attributes are reached through the indexer and
 * through methods taking an attribute name. IConfiguration extends it with a location string, Load
 * and Save.
 */
using System;

namespace Com.Zensalix.Common.Configuration {
	/// <summary>
	/// コンフィグレーションカテゴリインタフェース
	/// </summary>
	public interface IConfigCategory {
		/// <summary>
		/// カテゴリ名
		/// </summary>
		string Name { get; }
		/// <summary>
		/// カテゴリの値
		/// </summary>
		object Value { get; set; }
		/// <summary>
		/// サブカテゴリ
		/// </summary>
		ConfigCategoryList SubCategories { get; }
		/// <summary>
		/// 属性値の取得、設定
		/// </summary>
		object this[string attrName] { get; set; }
		IConfigCategory CreateConfigCategory(string name);
		ConfigCategoryList GetConfigCategories(string name);
		bool HasConfigCategory(string name);
		Type GetAttributeType(string attrName);
		object GetAttribute(string attrName);
		object GetDefaultAttribute(string attrName, object defaultValue);
		void SetAttribute(string attrName, object val);
		void AddCategory(IConfigCategory category);
		object GetDefaultValue(object defaultValue);
	}
}
