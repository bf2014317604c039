/*
 * Holds the conversion switches that ViewTab reads around each run: trimming leading indentation,
 * using per-interpreter token processors, choosing the interpreter from the file name, switching
 * to the preview tab and copying the result to the clipboard. Each switch is read from the
 * matching child of every convert element under the given element. Without an element, the field
 * defaults stand.
 */
using System;
using System.Xml;

namespace Com.Zensalix.SourceConverter.App.Conf
{
	/// <summary>
	/// オプション設定保持
	/// </summary>
	public class OptionConfiguration
	{
		#region プロパティ

		public bool IsOptimizeHeadSpace
		{
			get { return m_optimizeHeadSpace; }
			set { m_optimizeHeadSpace = value; }
		}

		public bool IsSpecialSetting
		{
			get { return m_isSpecialSetting; }
			set { m_isSpecialSetting = value; }
		}

		/// <summary>
		/// Extension-based interpreter choice and preview start enabled when no XML sets them. The
		/// clipboard switch and the two fields declared below default to false.
		/// </summary>
		private bool m_isAutoExtension = true;

		public bool IsAutoExtension
		{
			get { return m_isAutoExtension; }
			set { m_isAutoExtension = value; }
		}

		private bool m_isAutoPreview = true;

		public bool IsAutoPreview
		{
			get { return m_isAutoPreview; }
			set { m_isAutoPreview = value; }
		}

		private bool m_isAutoClipboard = false;

		public bool IsAutoClipboard
		{
			get { return m_isAutoClipboard; }
			set { m_isAutoClipboard = value; }
		}

		#endregion

		#region 変数
		private bool m_optimizeHeadSpace;
		private bool m_isSpecialSetting;
		#endregion

		#region 構築

		public OptionConfiguration() : this(null) { }

		public OptionConfiguration(XmlElement elm)
		{
			if (elm == null)
			{
				return;
			}

			foreach (XmlElement convElm in elm.SelectNodes("convert"))
			{

				foreach (XmlElement optElm in convElm.SelectNodes("IsOptimizeHeadSpace"))
				{
					// Boolean.Parse accepts only true or false, in any case and with surrounding
					// whitespace, and throws FormatException otherwise. When an element repeats,
					// the last one read wins.
					IsOptimizeHeadSpace = System.Boolean.Parse(optElm.InnerText);
				}

				foreach (XmlElement specialElm in convElm.SelectNodes("IsSpecialSetting"))
				{
					IsSpecialSetting = System.Boolean.Parse(specialElm.InnerText);
				}

				foreach (XmlElement extensionElm in convElm.SelectNodes("IsAutoExtension"))
				{
					IsAutoExtension = System.Boolean.Parse(extensionElm.InnerText);
				}

				foreach (XmlElement previewElm in convElm.SelectNodes("IsAutoPreview"))
				{
					IsAutoPreview = System.Boolean.Parse(previewElm.InnerText);
				}

				foreach (XmlElement clipboardElm in convElm.SelectNodes("IsAutoClipboard"))
				{
					IsAutoClipboard = System.Boolean.Parse(clipboardElm.InnerText);
				}

			}

		}
		#endregion
	}
}
