/*
 * Menu items that carry a VersatileCondition deciding whether they are enabled. Conditions are
 * only evaluated by a ConditionalMenu, which checks each direct child's condition every time the
 * menu pops up and then raises the normal Popup handling. The constructors chain together, and any
 * constructor without a condition gets TrueCondition.Instance.
 */
namespace Com.Zensalix.Windows.Controls
{
	using System;
	using Com.Zensalix.Common.Conditions;
	using System.Windows.Forms;
	

	public class ConditionalMenuItem : MenuItem {
		/// <summary>
		/// May be null; a null condition leaves Enabled as it was when the parent pops up.
		/// </summary>
		VersatileCondition m_enabledCondition;
		public VersatileCondition EnabledCondition {
			get { return m_enabledCondition; }
			set { m_enabledCondition = value; }
			}
		/// <param name="caption"></param>
		public ConditionalMenuItem(string caption) : this(caption, TrueCondition.Instance) {}
		/// <param name="caption"></param>
		/// <param name="cond"></param>
		/// <param name="menus"></param>
		public ConditionalMenuItem(string caption, VersatileCondition cond, MenuItem[] menus)
			: base(caption, menus) {
			// Items built with child menus still get a condition, so they can be nested inside
			// another ConditionalMenu and enabled or disabled like leaf items.
			EnabledCondition = cond;
			}
		/// <param name="caption"></param>
		/// <param name="cond"></param>
		public ConditionalMenuItem(string caption, VersatileCondition cond) : this(caption, (EventHandler)null, cond) {
			
			}
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		public ConditionalMenuItem(string caption, EventHandler eh) : this(caption, eh, TrueCondition.Instance) {
			
			}
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		/// <param name="cond"></param>
		public ConditionalMenuItem(string caption, EventHandler eh, VersatileCondition cond) : base(caption, eh) {
			EnabledCondition = cond;
			}
		}

	public class ConditionalMenu : ConditionalMenuItem {
		/// <param name="caption"></param>
		/// <param name="menus"></param>
		public ConditionalMenu(string caption, ConditionalMenuItem[] menus) : this(caption, TrueCondition.Instance, menus) {}
		/// <param name="caption"></param>
		/// <param name="cond"></param>
		/// <param name="menus"></param>
		public ConditionalMenu(string caption, VersatileCondition cond, ConditionalMenuItem[] menus) : base(caption, cond, menus) {
			}
		/// <param name="e"></param>
		protected override void OnPopup(EventArgs e) {
			// Every child must be a ConditionalMenuItem, because the foreach casts each item and
			// throws on any other MenuItem. The parent menu is passed to Eval.
			foreach(ConditionalMenuItem item in MenuItems) {
				if(item.EnabledCondition != null) 
					item.Enabled = item.EnabledCondition.Eval(this); 
				}
			// The conditions are evaluated first, so Popup handlers and the submenu both see
			// Enabled values already updated.
			base.OnPopup(e);
			}
		}
	}
