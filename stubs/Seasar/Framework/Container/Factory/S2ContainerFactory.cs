// Stand-in for Seasar.NET's DI container (not served by NuGet): only what SourceConverter calls.
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Seasar.Framework.Container.Impl;

namespace Seasar.Framework.Container.Factory
{
	/// <summary>
	/// dicon からコンテナを作る。
	/// </summary>
	public static class S2ContainerFactory
	{
		/// <summary>
		/// Reads the dicon file at path, or else the manifest resource of that name in the loaded
		/// assemblies.
		/// </summary>
		public static IS2Container Create(string path)
		{
			XmlDocument doc = new XmlDocument();
			XmlReaderSettings settings = new XmlReaderSettings();
			// The DOCTYPE line is skipped so nothing is fetched from the network.
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;
			using (Stream stream = Open(path))
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				doc.Load(reader);
			}

			S2ContainerImpl container = new S2ContainerImpl();
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node.Name == "include")
					container.Include(Create(((XmlElement)node).GetAttribute("path")));
				else if (node.Name == "component")
					container.Register((XmlElement)node);
			}
			return container;
		}

		private static Stream Open(string path)
		{
			if (File.Exists(path))
				return File.OpenRead(path);

			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				// Dynamic assemblies have no manifest resources and throw when asked.
				Stream stream = assembly.IsDynamic ? null : assembly.GetManifestResourceStream(path);
				if (stream != null)
					return stream;
			}
			throw new FileNotFoundException("dicon not found", path);
		}
	}
}
