/*
 * Holds the fixed 3-pixel gaps used to lay out the controls, and opens named manifest resources
 * embedded in this library's own assembly.
 */
namespace Com.Zensalix.Windows.Controls
{
	using System;
	using System.IO;
	using System.Reflection;
	
	/// <summary>
	/// このコントロール郡の設定を司る。
	/// </summary>
	[Serializable()]
	public class ControlsConfig
		{
		private static int m_XInterval = 3;
		private static int m_YInterval = 3;
		public static int XInterval { get { return m_XInterval;} }
		public static int YInterval { get { return m_YInterval;} }
		public static Stream GetAssemblyStream(string name) {
			Assembly assembly = Assembly.GetExecutingAssembly();
			
			return assembly.GetManifestResourceStream(name);
			}
		}
	}
