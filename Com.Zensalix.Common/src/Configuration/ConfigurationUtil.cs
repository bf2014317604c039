/*
 * Finds or creates a named child: returns the first child of cat with that name, or else creates
 * one through cat.CreateConfigCategory, adds it and returns it.
 */
using System;
using System.Xml.Schema;
using System.Configuration;

namespace Com.Zensalix.Common.Configuration {
	/// <summary>
	/// 設定ユーティリティー
	/// </summary>
	public sealed class ConfigurationUtil {
		private ConfigurationUtil(){}

		public static IConfigCategory GetAndRegisterCategory(IConfigCategory cat,string name) {
			IConfigCategory subcat ;
			ConfigCategoryList l = cat.GetConfigCategories(name) ;
			if(l.Count <= 0) {
				subcat = cat.CreateConfigCategory(name);
				cat.AddCategory (subcat);
			}
			else {
				subcat = l[0];
			}
			return subcat;
		}
	}
}
