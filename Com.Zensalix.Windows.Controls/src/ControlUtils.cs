/*
 * Static helpers for building Windows Forms layouts and dialogs: two-pane panels with a Splitter,
 * plain and title labels, OK-only message boxes, and size estimates for controls from their
 * measured text. Sizes come from GetPreferredSize, which pads the text measurement with the shared
 * XMargin and YMargin. The Label overloads remove that padding again.
 */
namespace Com.Zensalix.Windows.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	public sealed class ControlUtils
		{
		/// <summary>
		/// Horizontal padding added by GetPreferredSize. It is static, so a change affects every
		/// later caller.
		/// </summary>
		private static int m_xMargin = 20;
		public static int XMargin{
			get{return m_xMargin;}
			set{m_xMargin = value;}
			}
		private static int m_yMargin = 5;
		public static int YMargin{
			get{return m_yMargin;}
			set{m_yMargin = value;}
			}
		private ControlUtils(){}
		/// <param name="c1"></param>
		/// <param name="c2"></param>
		/// <param name="s"></param>
		public static Panel CreateSplitterPanel(Control c1, Control c2, Splitter s) {
			Panel p = new Panel();
			p.Controls.AddRange(new Control[]{c2, s, c1});
			return p;
			}
		/// <param name="c1"></param>
		/// <param name="c2"></param>
		public static Panel CreateHSplitterPanel(Control c1, Control c2) {
			// The splitter keeps a new Splitter's default Left dock, matching c1.
			Splitter s = new Splitter();
			c1.Dock = DockStyle.Left;
			c2.Dock = DockStyle.Fill;
			return CreateSplitterPanel(c1, c2, s);
			}
		/// <param name="c1"></param>
		/// <param name="c2"></param>
		public static Panel CreateVSplitterPanel(Control c1, Control c2) {
			Splitter s = new Splitter();
			c1.Dock = DockStyle.Top;
			c2.Dock = DockStyle.Fill;
			// A Top splitter is needed here because the default Left dock would not sit between
			// two top-stacked panes.
			s.Dock=DockStyle.Top;
			return CreateSplitterPanel(c1, c2, s);
			}

		/// <param name="label"></param>
		public static Label CreateLabel(string label) {
			Label l = new Label();
			l.Text = label;
			l.TextAlign = ContentAlignment.MiddleLeft;
			return l;
			}
		/// <param name="label"></param>
		public static Label CreateTitleLabel(string label) {
			Label l = CreateLabel(label);
			// Builds a new Font from the label's current font with underline and bold added.
			l.Font = new Font(l.Font, FontStyle.Underline | FontStyle.Bold);
			return l;
			}

		/// <param name="parent"></param>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		/// <param name="icon"></param>
		public static void ShowMessage(Control parent, string msg, string caption, MessageBoxIcon icon) {
			MessageBox.Show(parent, msg, caption, MessageBoxButtons.OK, icon);			
			}

		/// <param name="parent"></param>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		public static void ShowWarning(Control parent, string msg, string caption) {
			ShowMessage(parent, msg, caption, MessageBoxIcon.Warning);
			}
		/// <param name="parent"></param>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		public static void ShowError(Control parent, string msg, string caption) {
			ShowMessage(parent, msg, caption, MessageBoxIcon.Error);
			}
		/// <param name="parent"></param>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		public static void ShowInformation(Control parent, string msg, string caption) {
			ShowMessage(parent, msg, caption, MessageBoxIcon.Information);
			}
		/// <param name="ctrl"></param>
		public static int GetPreferredWidth(Control ctrl) {
			return GetPreferredSize(ctrl).Width;
			}
		/// <param name="ctrl"></param>
		public static int GetPreferredHeight(Control ctrl) {
			return GetPreferredSize(ctrl).Height;
			}
		/// <param name="ctrl"></param>
		public static int GetPreferredWidth(Label ctrl) {
			return GetPreferredSize(ctrl).Width - XMargin;
			}
		/// <param name="ctrl"></param>
		public static int GetPreferredHeight(Label ctrl) {
			return GetPreferredSize(ctrl).Height - YMargin;
			}
		/// <param name="ctrl"></param>
		public static Size GetPreferredSize(Control ctrl) {
			// A null control raises ArgumentException, not ArgumentNullException.
			if(ctrl == null) throw new ArgumentException("コントロールが null です");
			using(Graphics g = ctrl.CreateGraphics()) {
				g.PageUnit = GraphicsUnit.Pixel;
				SizeF size = g.MeasureString(ctrl.Text, ctrl.Font);
				// The measured width and height are truncated, then 1 and the margin are added.
				// For example, 50.7 pixels wide gives 50 + 1 + 20 = 71, and the Label overload
				// returns 71 - 20 = 51.
				return new Size((int)size.Width + 1 + XMargin, (int)size.Height + 1 + YMargin);
				}
			}
		}
	}
