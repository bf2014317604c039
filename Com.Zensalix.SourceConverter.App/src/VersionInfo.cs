using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Com.Zensalix.Common.Util;
using Com.Zensalix.Windows.Controls;

namespace Com.Zensalix.SourceConverter.App
{
	/// <summary>
	/// バージョン情報
	/// </summary>
	public sealed class VersionInfo : VersionForm
	{

		#region プロパティ
		#endregion

		#region 変数
		private static VersionInfo instance;
		#endregion

		#region 構築
		private VersionInfo(Form mainForm)
			: base(mainForm)
		{
			Copyright = "author@vendor 2006-" + DateTime.Now.Year;
			// 高さ合わせ
			Height = 160;
			StartPosition = FormStartPosition.CenterScreen;
			Logo = mainForm.Icon.ToBitmap();

			LogoControl.Click += OnLogoClick;
			LogoControl.Cursor = Cursors.Hand;

		}
		#endregion

		#region 描画
		#region 外部操作
		public static void Show(Form mainForm, Control parent)
		{
			if (instance == null)
			{
				// Only the first mainForm is used, and its icon is captured at this point; later
				// calls reuse the same instance.
				instance = new VersionInfo(mainForm);
			}

			instance.ShowDialog(parent);
		}
		#endregion

		#region 内部操作
		#endregion

		#region イベントリスナ
		private void OnLogoClick(object sender, EventArgs e)
		{
			Process.Start("http://www.vendor.example/");
		}
		#endregion

		#endregion

	}
}
