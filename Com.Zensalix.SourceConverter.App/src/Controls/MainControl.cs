/*
 * Panel that splits its area into a left and a right control inside a SplitContainer. The controls
 * may be swapped through the properties before InitializeComponent docks them into the two panels
 * and fills this panel with the container.
 */
using System;
using System.Windows.Forms;
namespace Com.Zensalix.SourceConverter.App.Controls
{
	/// <summary>
	/// メイン画面のコントロールパネル
	/// </summary>
	public sealed class MainControl : Panel
	{
		#region プロパティ
		/// <summary>
		/// 左側画面表示コントロール
		/// </summary>
		public Control LeftControl
		{
			get { return m_leftControl; }
			set { m_leftControl = value;}
		}

		/// <summary>
		/// 右側画面表示コントロール
		/// </summary>
		public Control RightControl
		{
			get { return m_rightControl; }
			set { m_rightControl = value; }
		}

		/// <summary>
		/// 左右のコントロールを割り当てるスプリットコンテナ
		/// </summary>
		public SplitContainer SplitContainer
		{
			get { return m_splitContainer; }
			set { m_splitContainer = value; }
		}

		/// <summary>
		/// メインメニュー
		/// </summary>
		public MainMenu MainMenu
		{
			get { return m_menu; }
			set { m_menu = value; }
		}
		#endregion

		#region 変数

		/// <summary>
		/// These defaults apply when nothing is injected: a tree on the left and a rich text box on
		/// the right.
		/// </summary>
		private Control m_leftControl = new TreeView();

		private Control m_rightControl = new RichTextBox();

		private SplitContainer m_splitContainer = new SplitContainer();

		private MainMenu m_menu;
		#endregion

		#region 構築
		public MainControl() { }
		#endregion

		#region 表示
		#region 外部操作

		/// <summary>
		/// コンポーネントの初期化
		/// DIで使用するため、コンストラクタで実行できない
		/// </summary>
		[Obsolete("For DI")]
		public void InitializeComponent()
		{
			SplitContainer container = this.SplitContainer;

			this.SuspendLayout();
			container.SuspendLayout();

			LeftControl.Dock = DockStyle.Fill;
			RightControl.Dock = DockStyle.Fill;
			// this.Panelsの真似
			container.Panel1.Controls.Add(LeftControl);
			container.Panel2.Controls.Add(RightControl);

			container.Dock = DockStyle.Fill;

			this.Controls.Add(container);

			container.ResumeLayout(false);
			this.ResumeLayout(false);


		}
		#endregion
		#region 内部操作


		#endregion

		#region イベント受信

		#endregion
		#endregion
	}
}
