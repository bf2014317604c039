/*
 * Panel that hosts a WebBrowser filling its area and refusing dropped files. DocumentText passes
 * straight through to the browser, so Browser must be set before it is used.
 */
using System;
using System.Windows.Forms;

namespace Com.Zensalix.SourceConverter.App.Controls
{
	public class ConvertedView : Panel
	{
		#region プロパティ

		public WebBrowser Browser
		{
			get { return m_browser; }
			set { m_browser = value; }
		}

		public string DocumentText
		{

			get { return Browser.DocumentText; }
			set { Browser.DocumentText = value; }
		}
		#endregion

		#region 変数

		private WebBrowser m_browser;
		#endregion

		#region 外部操作

		/// <summary>
		/// コンポーネントの初期化
		/// DIで使用するため、コンストラクタで実行できない
		/// </summary>
		[Obsolete("For DI")]
		public void InitializeComponent()
		{

			if (Browser == null)
			{
				Browser = new System.Windows.Forms.WebBrowser();
			}

			Browser.Dock = DockStyle.Fill;
			Browser.AllowWebBrowserDrop = false;

			this.Controls.Add(Browser);

		}
		#endregion
	}
}
