/*
 * Main window that places an injected main control and menu into a ToolStripContainer filling the
 * form, and loads its icon from an embedded resource. A classic MainMenu becomes the form's menu
 * bar and a ToolStrip goes into the top tool strip panel. Any other menu type makes
 * InitializeComponent throw ArgumentException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Com.Zensalix.SourceConverter.App
{
	/// <summary>
	/// メイン画面
	/// </summary>
	public sealed class MainFrame : Form
	{
		#region 変数

		private Control m_mainControl;

		private Component m_menu;
		#endregion

		#region プロパティ

		/// <summary>
		/// メイン画像の中心となるコントロール
		/// 未設定ならば、何もパネルに追加させない
		/// </summary>
		public Control MainControl
		{
			get { return m_mainControl; }
			set { m_mainControl = value; }

		}

		/// <summary>
		/// メイン画像のメニュー
		/// 型は、MainMenu, ToolStripのみサポート
		/// 未設定ならば、メニューを表示させない
		/// </summary>
		public Component MainMenu
		{
			get { return m_menu; }
			set { m_menu = value; }
		}
		#endregion

		#region 構築

		public MainFrame()
		{
		}
		#endregion

		#region 外部操作

		/// <summary>
		/// コンポーネントの初期化
		/// DIで使用するため、コンストラクタで実行できない
		/// </summary>
		[Obsolete("For DI")]
		public void InitializeComponent()
		{

			this.Text = "SourceConverter";
			ToolStripContainer container = new ToolStripContainer();
			container.Dock = DockStyle.Fill;

			if (MainControl != null)
			{

				MainControl.Dock = DockStyle.Fill;

				container.ContentPanel.Controls.Add(MainControl);

			}

			if (MainMenu != null)
			{

				if (MainMenu is System.Windows.Forms.MainMenu)
				{

					Menu = (System.Windows.Forms.MainMenu)MainMenu;

				}
				else if (MainMenu is ToolStrip)
				{

					container.TopToolStripPanel.Controls.Add((ToolStrip)MainMenu);

				}
				else
				{
					throw new ArgumentException(string.Format("Menu Type {0} is not supported.", MainMenu.GetType()));
				}

			}

			this.Controls.Add(container);

			SetIcon();
		}

		private void SetIcon()
		{
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("Com.Zensalix.SourceConverter.Resources.SCIcon.ico"))
			{
				Icon = new Icon(s);
			}
		}
		#endregion

	}
}
