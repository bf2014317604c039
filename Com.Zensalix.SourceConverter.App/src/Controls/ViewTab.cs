/*
 * Tab panel that loads source text from a file or a drop, runs the selected interpreter over it,
 * and shows the result both as text and as a rendered page. File input goes through
 * OpenFromStream, which fills SourceControl and calls Interpret. Interpret picks the token
 * processor, converts tabs, runs the interpreter, fills ConvertedSourceControl, renders through
 * SetView and applies the post-conversion options. Options are read from
 * Configuration.CurrentConfiguration on every run, and the injected child controls must be set
 * before InitializeComponent lays them out.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Com.Zensalix.SourceConverter.App.Conf;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.SourceConverter.App.Controls
{
	public class ViewTab : Panel
	{
		#region 定数

		/// <summary>
		/// InitializeComponent adds source, converted text and view tabs in that order, so the view
		/// is index 2 only when all three controls are set.
		/// </summary>
		public const int ViewIndex = 2;

		#endregion

		#region プロパティ

		/// <summary>
		/// メインのタブコントロール
		/// </summary>
		[Obsolete("For DI")]
		public TabControl MainTab
		{
			get { return m_mainTab; }
			set { m_mainTab = value; }
		}

		/// <summary>
		/// 変換元ソースを表示するコントロール
		/// </summary>
		public Control SourceControl
		{
			get { return m_sourceControl; }
			set { m_sourceControl = value; }
		}

		/// <summary>
		/// 変換後のソースを表示するコントロール
		/// </summary>
		public Control ConvertedSourceControl
		{
			get { return m_convertedSourceControl; }
			set { m_convertedSourceControl = value; }
		}

		/// <summary>
		/// 変換後のビュー
		/// </summary>
		public ConvertedView ConvertedView
		{
			get { return m_convertedView; }
			set { m_convertedView = value; }
		}

		/// <summary>
		/// 選択したインタプリタの表示コントロール
		/// </summary>
		public ListControl InterpreterSelectControl
		{
			get { return m_interpreterSelectControl; }
			set { m_interpreterSelectControl = value; }
		}

		/// <summary>
		/// インタプリタを選択するコントロール取得、設定
		/// </summary>
		public IInterpreterProvider InterpreterProvider
		{
			get { return m_interpreterProvider; }
			set { m_interpreterProvider = value; }
		}

		/// <summary>
		/// デフォルトの設定使用するチェックボタン
		/// </summary>
		public CheckBox UseDefaultCheckBox
		{
			get { return m_useDefaultCheckBox; }
			set { m_useDefaultCheckBox = value; }
		}

		/// <summary>
		/// タブスペースの文字数
		/// </summary>
		public NumericUpDown TabSpaceCount
		{
			get { return m_tabSpaceCount; }
			set { m_tabSpaceCount = value; }
		}

		/// <summary>
		/// 更新ボタン
		/// </summary>
		[Obsolete("For DI")]
		public Button UpdateButton
		{
			get { return m_updateButton; }
			set { m_updateButton = value; }
		}

		/// <summary>
		/// メニュー
		/// </summary>
		public SourceConverterMenu Menu
		{
			get { return m_menu; }
			set { m_menu = value; }
		}
		#endregion

		#region 変数

		/// <summary>
		/// 主要なコントロールを格納しているタブ
		/// </summary>
		private TabControl m_mainTab = new TabControl();

		/// <summary>
		/// 変換前のソースを表示するコントロール
		/// </summary>
		private Control m_sourceControl = new RichTextBox();

		/// <summary>
		/// 変換後のソースを表示するコントロール
		/// </summary>
		private Control m_convertedSourceControl = new RichTextBox();

		private ConvertedView m_convertedView;

		private ListControl m_interpreterSelectControl = new ComboBox();

		private IInterpreterProvider m_interpreterProvider;

		private Button m_updateButton = new Button();

		private CheckBox m_useDefaultCheckBox;

		private NumericUpDown m_tabSpaceCount;

		private SourceConverterMenu m_menu;
		#endregion

		#region 構築
		public ViewTab() { }
		#endregion

		#region 描画

		#region 外部操作

		/// <summary>
		/// コンポーネントの初期化
		/// DIで使用するため、コンストラクタで実行できない
		/// </summary>
		[Obsolete("For DI")]
		public void InitializeComponent()
		{
			if (SourceControl != null)
			{

				MainTab.Controls.Add(CreateTab(SourceControl));

			}

			if (ConvertedSourceControl != null)
			{

				MainTab.Controls.Add(CreateTab(ConvertedSourceControl));

			}

			if (ConvertedView != null)
			{
				MainTab.Controls.Add(CreateTab(ConvertedView));
			}
			
			MainTab.Width = this.ClientSize.Width;
			MainTab.Height = this.ClientSize.Height - UpdateButton.Height - 2 * Com.Zensalix.Windows.Controls.ControlsConfig.YInterval;

			TabSpaceCount.Maximum = 32;
			TabSpaceCount.Minimum = 0;
			TabSpaceCount.Value = 4;

			Label tabSizeLabel = new Label();
			tabSizeLabel.Text = "TABサイズ:";
			tabSizeLabel.Width = 60;
			tabSizeLabel.Height = TabSpaceCount.Height;
			tabSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			int ypos = this.ClientSize.Height - UpdateButton.Height - Com.Zensalix.Windows.Controls.ControlsConfig.YInterval;
			int xpos = this.ClientSize.Width - UpdateButton.Width - Com.Zensalix.Windows.Controls.ControlsConfig.XInterval;
			UpdateButton.Location = new Point(xpos, ypos);

			InterpreterSelectControl.Location = new Point(0, ypos);

			xpos = InterpreterSelectControl.Location.X + InterpreterSelectControl.Width + Com.Zensalix.Windows.Controls.ControlsConfig.XInterval;
			tabSizeLabel.Location = new Point(xpos, ypos);

			xpos += tabSizeLabel.Width + Com.Zensalix.Windows.Controls.ControlsConfig.XInterval;
			TabSpaceCount.Location = new Point(xpos, ypos);

			xpos += TabSpaceCount.Width + Com.Zensalix.Windows.Controls.ControlsConfig.XInterval;
			UseDefaultCheckBox.Location = new Point(xpos, ypos);


			MainTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			UpdateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			InterpreterSelectControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			tabSizeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			TabSpaceCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			UseDefaultCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

			this.Controls.AddRange(new Control[] { MainTab, UpdateButton, InterpreterSelectControl, tabSizeLabel, TabSpaceCount, UseDefaultCheckBox });

			UpdateButton.Click += OnUpdateClicked;

			if (Menu != null)
			{
				SetMenuSetting(Menu);
			}
		}

		/// <summary>
		/// Subscribes to the Menu property's open and copy events; a subclass can override this to
		/// change the menu wiring.
		/// </summary>
		protected virtual void SetMenuSetting(SourceConverterMenu menu)
		{

			Menu.FileOpenClicked += OnFileOpenClicked;

			Menu.CopyConvertedClicked += OnCopyConvertedClicked;

		}

		/// <summary>
		/// タブを生成する
		/// </summary>
		/// <param name="c">タブに挿入するコンポーネント</param>
		/// <returns>生成されたタブ</returns>
		protected virtual TabPage CreateTab(Control c)
		{
			// The tab caption comes from the control's Name, so an unnamed control yields an
			// untitled tab.
			TabPage tab = new TabPage();
			c.Dock = DockStyle.Fill;
			tab.Controls.Add(c);
			tab.Text = c.Name;
			return tab;
		}
		#endregion

		#region 内部操作

		/// <summary>
		/// Webへの表示を行う
		/// </summary>
		/// <param name="html">表示するHTML形式の文字列</param>
		private void SetView(string html)
		{

			// The converted fragment is wrapped in a full page from the configured head and body
			// parts before the browser shows it; without a view there is nothing to show.
			Configuration conf = Configuration.CurrentConfiguration;
			if (this.ConvertedView != null)
			{
				this.ConvertedView.DocumentText = conf.ViewConfiguration.BuildHtml(html);
			}

		}

		/// <summary>
		/// ストリームからのオープン
		/// </summary>
		/// <param name="s">読み込むストリーム</param>
		/// <param name="fname">命名に利用するストリームのテキスト配置ファイル情報[フルパスを想定しているが、任意文字列設定できる]</param>
		private void OpenFromStream(Stream s, string fname)
		{
			// Reading line by line and appending the platform newline to each line normalises line
			// endings and ends the text with a newline even when the file does not. An empty
			// stream gives empty text.
			StreamReader reader = new StreamReader(s, Configuration.CurrentConfiguration.FileEncoding);

			StringBuilder text = new StringBuilder();

			string line = reader.ReadLine();

			while (line != null)
			{
				text.Append(line);
				text.Append(Environment.NewLine);

				line = reader.ReadLine();

			}

			SourceControl.Text = text.ToString();

			if (Configuration.CurrentConfiguration.OptionConfiguration.IsAutoExtension)
			{

				// With automatic extension on, the interpreter is chosen from the file name; when
				// none matches, the one selected in the list is used.
				StringOutTextInterpreter interpreter = (StringOutTextInterpreter)InterpreterProvider.GetSelectedInterpreter<string>(fname);

				if (interpreter != null)
				{
					Interpret(interpreter);
				}
				else
				{
					Interpret();
				}
			}
			else
			{
				Interpret();
			}
		}

		/// <summary>
		/// 更新ボタン選択レシーバ
		/// </summary>
		/// <param name="sender">イベント送信者</param>
		/// <param name="e">起因イベント</param>
		private void OnUpdateClicked(object sender, EventArgs e)
		{
			Interpret();
		}

		/// <summary>
		/// Only file drops are accepted; anything else shows the no-drop cursor.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{

				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}

			base.OnDragEnter(e);

		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);

			string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

			// Only the first dropped file is opened. Open or read failures go to a message box
			// instead of escaping the drag handler.
			if (fileNames.Length > 0)
			{
				try
				{

					using (FileStream fStream = new FileStream(fileNames[0], FileMode.Open, FileAccess.Read))
					{

						OpenFromStream(fStream, fileNames[0]);

					}

				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "エラー");
				}
			}
		}
		#endregion

		protected virtual void OnFileOpenClicked(object sender, EventArgs e)
		{
			try
			{
				// ダイアログを作成する
				OpenFileDialog dialog = new OpenFileDialog();
				// Cancelling the dialog leaves the current source and results unchanged.
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				using (FileStream fStream = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read))
				{
					OpenFromStream(fStream, dialog.FileName);

				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "エラー");
			}
		}

		protected virtual void OnCopyConvertedClicked(object sender, EventArgs e)
		{
			// Passing true keeps the text on the clipboard after the program exits.
			System.Windows.Forms.Clipboard.SetDataObject(this.ConvertedSourceControl.Text, true);
		}

		#endregion

		#region 変換ロジック

		/// <summary>
		/// 変換後処理
		/// </summary>
		/// <param name="html"></param>
		protected virtual void DoAfterConversion(string html)
		{

			Configuration conf = Configuration.CurrentConfiguration;

			// Clipboard copy and switching to the rendered view are independent options; the
			// switch relies on the view tab sitting at ViewIndex.
			if (conf.OptionConfiguration.IsAutoClipboard)
			{
				System.Windows.Forms.Clipboard.SetDataObject(html, true);
			}

			if (conf.OptionConfiguration.IsAutoPreview)
			{

				m_mainTab.SelectedIndex = ViewTab.ViewIndex;

			}

		}
		#region 実行
		/// <summary>
		/// 変換実行およびビューのシーケント処理
		/// </summary>
		protected void Interpret()
		{
			// Both guards report in a message box and return without touching the displayed text.
			if (InterpreterProvider == null)
			{
				MessageBox.Show(this, "インタプリタが登録されていません。", "エラー");
				return;
			}

			StringOutTextInterpreter interpreter = (StringOutTextInterpreter)InterpreterProvider.GetSelectedInterpreter<string>();

			if (interpreter == null)
			{
				MessageBox.Show(this, "選択されたインタプリタが存在しません。", "エラー");
				return;
			}

			Interpret(interpreter);

		}

		protected virtual void Interpret(StringOutTextInterpreter interpreter)
		{
			// The interpreter's own processor is saved so the finally block can restore it.
			// Without that, the processor set for this run would stay on the shared interpreter.
			TextTokenProcessor prev = interpreter.TokenProcessor;
			Configuration conf = Configuration.CurrentConfiguration;
			try
			{
				TextTokenProcessor specialProcessor;

				// With special settings on, a processor registered under the interpreter's Name
				// wins. Otherwise, or when the map has no entry for that name, the default
				// processor is used.
				if (conf.OptionConfiguration.IsSpecialSetting)
				{
					if (Configuration.CurrentConfiguration.SpecialProcessorMap.TryGetValue(interpreter.Name, out specialProcessor))
					{
						interpreter.TokenProcessor = specialProcessor;
					}
					else
					{
						interpreter.TokenProcessor = conf.DefaultTokenProcessor;
					}
				}
				else
				{
					interpreter.TokenProcessor = conf.DefaultTokenProcessor;
				}

				// Tabs become spaces first, and head-space removal below is given the same tab
				// width.
				string source = TextInterpreter<string>.ConvertTabToSpace(SourceControl.Text, (int)TabSpaceCount.Value);

				string html;

				if (conf.OptionConfiguration.IsOptimizeHeadSpace)
				{
					html = interpreter.Interpret(StringUtils.RemoveHeadSpace(source, (int)TabSpaceCount.Value));
				}
				else
				{
					html = interpreter.Interpret(source);
				}

				// The text tab is filled before the page is rendered and the options applied. An
				// exception at any step shows a message box and skips the remaining steps.
				ConvertedSourceControl.Text = html;

				SetView(html);

				this.DoAfterConversion(html);

			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message, "エラー");
			}
			finally
			{
				interpreter.TokenProcessor = prev;
			}

		}
		#endregion

		#endregion
	}
}
