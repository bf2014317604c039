// Stand-in for Seasar.NET's DI container (not served by NuGet): only what SourceConverter calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Seasar.Framework.Container.Impl
{
	/// <summary>
	/// dicon の component 要素を保持し、最初の要求時に一度だけ作るコンテナ。
	/// </summary>
	internal sealed class S2ContainerImpl : IS2Container
	{
		#region 変数

		private List<XmlElement> m_definitions = new List<XmlElement>();
		private Dictionary<XmlElement, object> m_instances = new Dictionary<XmlElement, object>();
		/// <summary>
		/// Every instance made, nested ones too, each after the parts it was given.
		/// </summary>
		private List<object> m_created = new List<object>();
		private List<S2ContainerImpl> m_children = new List<S2ContainerImpl>();
		#endregion

		#region 外部操作

		/// <summary>
		/// Registers a top-level component element; nested ones are reachable only through it.
		/// </summary>
		public void Register(XmlElement definition)
		{
			m_definitions.Add(definition);
		}

		public object GetComponent(object key)
		{
			object component;
			if (!TryGetComponent(key, out component))
				throw new ArgumentException("Component not found: " + key);
			return component;
		}

		public void Include(IS2Container child)
		{
			m_children.Add((S2ContainerImpl)child);
		}

		public void Destroy()
		{
			// Last made first, so a component is disposed before the parts it was given.
			for (int i = m_created.Count - 1; i >= 0; i--)
			{
				IDisposable disposable = m_created[i] as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
			m_created.Clear();
			m_instances.Clear();

			foreach (S2ContainerImpl child in m_children)
				child.Destroy();
		}
		#endregion

		#region 内部処理

		/// <summary>
		/// Looks in this container's components in dicon order, then in the included containers.
		/// </summary>
		private bool TryGetComponent(object key, out object component)
		{
			Type type = key as Type;
			foreach (XmlElement definition in m_definitions)
			{
				if (type != null ? type.IsAssignableFrom(FindType(definition.GetAttribute("class")))
					: definition.HasAttribute("name") && key.Equals(definition.GetAttribute("name")))
				{
					component = GetInstance(definition);
					return true;
				}
			}
			foreach (S2ContainerImpl child in m_children)
			{
				if (child.TryGetComponent(key, out component))
					return true;
			}
			component = null;
			return false;
		}

		private object GetInstance(XmlElement definition)
		{
			object instance;
			if (m_instances.TryGetValue(definition, out instance))
				return instance;

			Type type = FindType(definition.GetAttribute("class"));
			List<XmlElement> args = Children(definition, "arg");
			ConstructorInfo constructor = Array.Find(type.GetConstructors(), c => c.GetParameters().Length == args.Count);
			ParameterInfo[] parameters = constructor.GetParameters();
			object[] values = new object[args.Count];
			for (int i = 0; i < values.Length; i++)
				values[i] = GetValue(args[i], parameters[i].ParameterType);

			instance = constructor.Invoke(values);
			// Kept before the properties are set, so two components may refer to each other.
			m_instances[definition] = instance;

			foreach (XmlElement property in Children(definition, "property"))
			{
				PropertyInfo info = type.GetProperty(property.GetAttribute("name"));
				info.SetValue(instance, GetValue(property, info.PropertyType), null);
			}
			foreach (XmlElement method in Children(definition, "initMethod"))
				type.GetMethod(method.GetAttribute("name"), Type.EmptyTypes).Invoke(instance, null);
			m_created.Add(instance);
			return instance;
		}

		/// <summary>
		/// Reads a nested component, "text", true, false, a number or another component's name.
		/// </summary>
		private object GetValue(XmlElement holder, Type target)
		{
			XmlElement nested = holder["component"];
			if (nested != null)
				return GetInstance(nested);

			string text = holder.InnerText.Trim();
			decimal number;
			if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\""))
				return text.Substring(1, text.Length - 2);
			if (text == "true" || text == "false")
				return text == "true";
			if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return Convert.ChangeType(number, target == typeof(object) ? typeof(decimal) : target, CultureInfo.InvariantCulture);
			return GetComponent(text);
		}

		private static List<XmlElement> Children(XmlElement parent, string name)
		{
			List<XmlElement> ret = new List<XmlElement>();
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node.Name == name)
					ret.Add((XmlElement)node);
			}
			return ret;
		}

		/// <summary>
		/// Finds the class in any assembly loaded in the domain, plugins loaded from bytes too.
		/// </summary>
		private static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name);
				if (type != null)
					return type;
			}
			throw new TypeLoadException("Type not found: " + name);
		}
		#endregion
	}
}
