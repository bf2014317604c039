/*
 * Context-menu builders that tie a menu item to an object, a Screen or a Process, all based on
 * ConditionalMenuItem. The screen menu is a fixed snapshot of Screen.AllScreens taken when it is
 * built. The process menu rebuilds its items from the running processes every time it pops up. All
 * items in either menu share one click handler, and that handler reads the attached field from the
 * sender.
 */
namespace Com.Zensalix.Windows.Controls
{
	
	using System;
	using Com.Zensalix.Common.Conditions;
	using System.Diagnostics;
	using System.Windows.Forms;
	
	public class ObjectMenuItem : ConditionalMenuItem {
		/// <summary>
		/// Set once by a constructor and never changed, so click handlers can read it from the
		/// sender.
		/// </summary>
		public readonly object Object;
		/// <param name="o"></param>
		/// <param name="caption"></param>
		public ObjectMenuItem(object o, string caption) : this(o, caption, TrueCondition.Instance) {}
		/// <param name="o"></param>
		/// <param name="caption"></param>
		/// <param name="cond"></param>
		/// <param name="menus"></param>
		public ObjectMenuItem(object o, string caption, VersatileCondition cond, MenuItem[] menus) : base(caption, cond, menus) {
			Object = o;
			}
		/// <param name="o"></param>
		/// <param name="caption"></param>
		/// <param name="cond"></param>
		public ObjectMenuItem(object o, string caption, VersatileCondition cond) : base(caption, cond) {
			Object = o;
			}
		/// <param name="o"></param>
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		public ObjectMenuItem(object o, string caption, EventHandler eh) : this(o, caption, eh, TrueCondition.Instance) {}
		/// <param name="o"></param>
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		/// <param name="cond"></param>
		public ObjectMenuItem(object o, string caption, EventHandler eh, VersatileCondition cond) : base(caption, eh, cond) {
			Object = o;
			}
		}
	public class ScreenMenuItem : ConditionalMenuItem {
		public readonly Screen Screen;
		/// <param name="s"></param>
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		/// <param name="cond"></param>
		public ScreenMenuItem(Screen s, string caption, EventHandler eh, VersatileCondition cond) : base(caption, eh, cond) {
			Screen = s;
			}
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		public static ConditionalMenu CreateAllScreenMenu(string caption, EventHandler eh) {
			Screen[] screens = Screen.AllScreens;
			ConditionalMenu menu = new ConditionalMenu(caption, new ConditionalMenuItem[0]);
			foreach(Screen s in screens) {
				menu.MenuItems.Add(new ScreenMenuItem(s, s.DeviceName, eh, TrueCondition.Instance));
				}
			return menu;
			}
		}

	public class ProcessMenuItem : ConditionalMenuItem {
		public readonly Process Process;
		/// <param name="p"></param>
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		/// <param name="cond"></param>
		public ProcessMenuItem(Process p, string caption, EventHandler eh, VersatileCondition cond) : base(caption, eh, cond) {
			Process = p;
			}
		/// <param name="caption"></param>
		/// <param name="eh"></param>
		/// <param name="windowOnly"></param>
		public static ConditionalMenu CreateAllProcessMenu(string caption, EventHandler eh, bool windowOnly) {
			// The placeholder child makes the menu a submenu from the start. OnPopup replaces it
			// with the live process list.
			ProcessMenu menu = new ProcessMenu(caption, eh, new ConditionalMenuItem[]{new ConditionalMenuItem("dummy")});
			menu.WindowOnly = windowOnly;
			return menu;
			}
		private class ProcessMenu : ConditionalMenu {
			private readonly EventHandler m_eventHandler;
			/// <summary>
			/// Defaults to true, but CreateAllProcessMenu always sets it from its argument.
			/// </summary>
			public bool WindowOnly = true;
			public ProcessMenu(string caption, EventHandler eh, ConditionalMenuItem[] menus) : base(caption, menus) {
				m_eventHandler = eh;
				}

			protected override void OnPopup(EventArgs e) {
				// The old items, including the placeholder, are discarded on every popup, so the
				// list is current each time it opens.
				MenuItems.Clear();
				Process[] processes = Process.GetProcesses();
				foreach(Process p in processes) {
					if(WindowOnly) {
						// With WindowOnly set, processes without a main window are left out, and
						// the rest are captioned by window title instead of process name.
						if(p.MainWindowHandle == IntPtr.Zero)
							continue;
						MenuItems.Add(new ProcessMenuItem(p, p.MainWindowTitle, m_eventHandler, TrueCondition.Instance));
						} else {
						MenuItems.Add(new ProcessMenuItem(p, p.ProcessName, m_eventHandler, TrueCondition.Instance));
						}
					}
				// This runs ConditionalMenu's condition check on the new items; every item here
				// uses TrueCondition, so all of them are enabled.
				base.OnPopup (e);
				}
			}
		}
	}
