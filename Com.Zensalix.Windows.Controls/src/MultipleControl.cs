/*
 * Creates a number of controls of one type and places them left to right in a single row. The row
 * is separated by ControlsConfig.XInterval, and the user control is sized to fit them exactly.
 * Items holds the controls in display order, and the indexer reads from it. RelocateControls must
 * be called to redo the layout after items or sizes change.
 */
namespace Com.Zensalix.Windows.Controls
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using Com.Zensalix.Common.Util;
	
	/// <summary>
	/// コントロールが複数あるときの実装をベた書きするの疲れたので。
	/// Summary description for MultipleControl.
	/// </summary>
	public class MultipleControl : UserControl
		{
		/// <summary>
		/// 配置したいコントロール群
		/// </summary>
		private readonly IList m_controls = new ArrayList();
		/// <summary>
		/// The same list is used for layout, so items added here appear only after
		/// RelocateControls.
		/// </summary>
		public virtual IList Items {get{return m_controls;}}
		private AnchorStyles m_controlAnchor;
		/// <summary>
		/// Controlへの Anchor プロパティ
		/// </summary>
		public AnchorStyles ControlAnchor {
			get{
				return m_controlAnchor;
				}
			set{
				m_controlAnchor = value;
				// The setter sets Anchor again on every current item.
				foreach(Control c in Items) {
					c.Anchor = m_controlAnchor;
					}
				}
			}
		/// <summary>
		/// Property indexer to access items.
		/// </summary>
		public Control this[int index] {
			get {return (Control)Items[index];}
			}
		/// <summary>
		/// デフォルトでは、Button が2つコントロールされでくる。
		/// </summary>
		public MultipleControl() : this(typeof(Button), 2, AnchorStyles.Right) {}
		/// <param name="count"></param>
		public MultipleControl(int count) : this(typeof(Button), count, AnchorStyles.Right) {}
		/// <param name="type"></param>
		/// <param name="count"></param>
		public MultipleControl(Type type, int count) : this(type, count, AnchorStyles.Right) {}
		/// <param name="count"></param>
		/// <param name="anchor"></param>
		public MultipleControl(int count, AnchorStyles anchor) : this(typeof(Button), count, anchor) {}
		/// <param name="type"></param>
		/// <param name="count"></param>
		/// <param name="anchor"></param>
		public MultipleControl(Type type, int count, AnchorStyles anchor) {
			ArgumentUtils.AssertNotNull(type, "control type must not be null.");
			ArgumentUtils.Assert(count > 0, "count must be greater equal than 0.");
			// No items exist yet at this point, so this only stores the anchor. Each control gets
			// the anchor in the loop.
			ControlAnchor = anchor;
			for(int i = 0; i < count; i++) {
				// The type must have a public parameterless constructor; otherwise GetConstructor
				// returns null and the Invoke call throws.
				Control control = (Control)type.GetConstructor(Type.EmptyTypes).Invoke(null);
				control.Anchor = anchor;
				Items.Add(control);
				}
			InitializeComponent();
			}
		/// <summary>
		/// For two 75×23 controls, x ends at 75+3+75+3 = 156. The trailing gap is removed, giving a
		/// 153×23 client area.
		/// </summary>
		protected virtual void InitializeComponent() {
			int x = 0;
			int maxHeight = 0;
			foreach(Control c in Items) {
				c.Location = new Point(x, 0);
				x += c.Width + ControlsConfig.XInterval;
				if(c.Height > maxHeight) maxHeight = c.Height;
				}
			ClientSize = new Size(x - ControlsConfig.XInterval, maxHeight);
			foreach(Control c in Items) {
				Controls.Add(c);
				}
			}
		public void RelocateControls() {
			// The controls are removed first so that Add does not leave stale entries when the
			// list has changed.
			Controls.Clear();
			InitializeComponent();
			}
		}
	}
