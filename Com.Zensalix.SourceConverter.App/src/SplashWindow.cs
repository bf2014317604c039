/*
 * Borderless startup window sized to an embedded logo, with a read-only status box along its
 * bottom edge. ShowSplash creates one shared instance and registers an Application.Idle handler.
 * The splash therefore closes itself the first time the message loop goes idle after startup work
 * finishes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace Com.Zensalix.SourceConverter.App
{
	/// <summary>
	/// スプラッシュアスクリーン代り
	/// </summary>
	internal sealed class SplashWindow : Form
	{
		#region プロパティ

		public string StatusText
		{
			// Calling DoEvents after each change lets the new text paint while startup work blocks
			// the UI thread.
			get { return m_status.Text; } set { m_status.Text = value; Application.DoEvents(); }
		}
		#endregion

		#region 変数
		private static SplashWindow m_form;

		private readonly TextBox m_status = new TextBox();

		#endregion

		#region 構築

		private SplashWindow()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.Text = "SourceConverter";

			Assembly asm = Assembly.GetExecutingAssembly();
			Image bgImg = Image.FromStream(asm.GetManifestResourceStream("Com.Zensalix.SourceConverter.Resources.Logo.png"));

			m_status.Height = 24;
			m_status.BorderStyle = BorderStyle.FixedSingle;

			// ClientSizeでウィンドウサイズを設定
			ClientSize = new Size(bgImg.Width, bgImg.Height);

			m_status.Width = ClientSize.Width;
			// Placed over the bottom edge of the image, inside the client area.
			m_status.Location = new Point(0, bgImg.Height - m_status.Height);
			m_status.ReadOnly = true;
			m_status.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(m_status);

			this.BackgroundImage = bgImg;

			this.StatusText = "ドメインの初期化中";
	
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;

		}
		#endregion

		#region 描画

		/// <summary>
		/// Reapplies the logo size when the control is first created, so the client area matches
		/// the image.
		/// </summary>
		protected override void OnCreateControl()
		{

			// 表示領域サイズを設定
			ClientSize = new Size(BackgroundImage.Width, BackgroundImage.Height);
			base.OnCreateControl();

		}

		#region 外部操作

		/// <summary>
		/// スプラッシュウィンドウを表示する
		/// </summary>
		/// <returns>表示したスプラッシュ</returns>
		public static SplashWindow ShowSplash()
		{
			if (m_form == null)
			{
				// The Idle handler is registered only together with a new window, so repeated
				// calls while the splash exists add no extra handlers.
				Application.Idle += new EventHandler(OnApplicationIdle);

				m_form = new SplashWindow();
			}

			m_form.Show();
			Application.DoEvents();

			return m_form;

		}

		#endregion

		#region イベント受信

		/// <summary>
		/// Applicationが最初のアイドル時にスプラッシュを消去する
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">起因イベント</param>
		private static void OnApplicationIdle(object sender, EventArgs e)
		{
			if (m_form != null && !m_form.IsDisposed)
			{

				m_form.Close();

			}
			// Clearing the field and unhooking the handler means a later ShowSplash builds a fresh
			// window and registers again.
			m_form = null;
			Application.Idle -= OnApplicationIdle;
		}

		#endregion

		#endregion
	}
}
