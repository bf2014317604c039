/*
 * Tests the Windows Forms helpers: condition-driven menus, object, screen and process menu items,
 * label and input layouts, splitter panels, splash and version forms, and the clipboard viewer.
 * Protected members are reached through reflection or small test subclasses, such as Popup, Viewer
 * and LoadedSplash. Tests that show forms run their bodies inside Sta.Run. The "ui" collection
 * makes xUnit run these tests one after another rather than in parallel with each other.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Com.Zensalix.Common.Conditions;
using Com.Zensalix.Windows.Controls;

namespace Com.Zensalix.Tests
{
	[Collection("ui")]
	public class WindowsControlsTests
	{
		/// <summary>
		/// OnPopup is protected, so reflection raises the popup directly; this drives the menu's
		/// per-popup updates without ever opening the menu.
		/// </summary>
		private static void Popup(MenuItem menu)
		{
			typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void ConditionalMenuSetsEnabledFromConditionsOnPopup()
		{
			Probe probe = new Probe(true);
			ConditionalMenuItem open = new ConditionalMenuItem("open", probe);
			ConditionalMenuItem paste = new ConditionalMenuItem("paste", new NotCondition(TrueCondition.Instance));
			ConditionalMenuItem free = new ConditionalMenuItem("free", (VersatileCondition)null);
			// Open starts disabled, so only the popup's condition check can turn it on.
			open.Enabled = false;
			free.Enabled = false;
			ConditionalMenu menu = new ConditionalMenu("edit", new[] { open, paste, free });
			Popup(menu);
			Assert.Equal(new[] { true, false, false }, new[] { open.Enabled, paste.Enabled, free.Enabled });
			// The probe's condition must be evaluated with the menu itself as its argument.
			Assert.Same(menu, probe.Arg);
		}

		[Fact]
		public void ObjectMenuItemHandsItsObjectToTheHandler()
		{
			object picked = null;
			// The handler reads the value back through the sender; 42 is boxed, so Assert.Equal
			// compares it as an object.
			ObjectMenuItem item = new ObjectMenuItem(42, "answer", (s, e) => picked = ((ObjectMenuItem)s).Object);
			item.PerformClick();
			Assert.Equal(42, picked);
		}

		[Fact]
		public void CreateAllScreenMenuListsEachScreen()
		{
			ConditionalMenu menu = ScreenMenuItem.CreateAllScreenMenu("screens", null);
			ScreenMenuItem[] items = menu.MenuItems.Cast<ScreenMenuItem>().ToArray();
			Assert.NotEmpty(items);
			// Item texts must follow Screen.AllScreens in order, one item per screen.
			Assert.Equal(Screen.AllScreens.Select(s => s.DeviceName), items.Select(i => i.Text));
			Assert.All(items, i => Assert.Equal(i.Text, i.Screen.DeviceName));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void CreateAllProcessMenuListsProcessesOnPopup(bool windowOnly)
		{
			ConditionalMenu menu = ProcessMenuItem.CreateAllProcessMenu("processes", null, windowOnly);
			// Before the popup the menu holds just one item; the process entries are expected only
			// after Popup runs.
			Assert.Single(menu.MenuItems);
			Popup(menu);
			ProcessMenuItem[] items = menu.MenuItems.Cast<ProcessMenuItem>().ToArray();
			Process self = Process.GetCurrentProcess();
			// Mono gives no process a main window, so only the full list holds this process.
			Assert.Equal(!windowOnly, items.Any(i => i.Process.Id == self.Id && i.Text == self.ProcessName));
			// With windowOnly every listed process must have a main window handle; without it,
			// every listed process has none.
			Assert.All(items, i => Assert.Equal(windowOnly, i.Process.MainWindowHandle != IntPtr.Zero));
		}

		[Fact]
		public void DualControlPlacesInputAfterLabel()
		{
			TextBox box = new TextBox();
			DualControl dual = new DualControl("Name", box);
			Label label = Assert.IsType<Label>(dual.FirstControl);
			// The label is 44 pixels wide and the box starts at 47, leaving a 3-pixel gap; the box
			// takes the rest of the client width.
			Assert.Equal(new object[] { "Name", 44 }, new object[] { label.Text, label.Width });
			Assert.Equal(new Rectangle(47, 0, dual.ClientSize.Width - 47, box.Height), box.Bounds);
			// After widening, RelocateControls must stretch the box again, and the control's
			// height becomes the taller of label and box.
			dual.Width = 200;
			dual.RelocateControls();
			Assert.Equal(new Rectangle(47, 0, dual.ClientSize.Width - 47, box.Height), box.Bounds);
			Assert.Equal(Math.Max(label.Height, box.Height), dual.Height);
		}

		[Fact]
		public void MultipleControlLaysOutItemsInARow()
		{
			MultipleControl multi = new MultipleControl(typeof(CheckBox), 3, AnchorStyles.Left);
			Control[] items = multi.Items.Cast<Control>().ToArray();
			// Three check boxes are placed 3 pixels apart: lefts 0, w0+3 and w0+w1+6, and the
			// client width is all widths plus two gaps.
			Assert.Equal(new[] { 0, items[0].Width + 3, items[0].Width + items[1].Width + 6 }, items.Select(c => c.Left));
			Assert.Equal(items.Sum(c => c.Width) + 6, multi.ClientSize.Width);
			multi.ControlAnchor = AnchorStyles.Top;
			Assert.All(items, c => Assert.Equal(AnchorStyles.Top, c.Anchor));
			// An item added to Items only joins Controls after RelocateControls; it is placed
			// after a third gap, at the sum of widths plus 9.
			Button more = new Button();
			multi.Items.Add(more);
			multi.RelocateControls();
			Assert.Equal(4, multi.Controls.Count);
			Assert.Equal(items.Sum(c => c.Width) + 9, more.Left);
		}

		[Theory]
		[InlineData(typeof(Button), 0)]
		[InlineData(null, 1)]
		public void MultipleControlRejectsBadArguments(Type type, int count)
		{
			// A zero count and a null control type must each be rejected with ArgumentException.
			Assert.Throws<ArgumentException>(() => new MultipleControl(type, count));
		}

		[Theory]
		[InlineData(true, DockStyle.Left)]
		[InlineData(false, DockStyle.Top)]
		public void SplitterPanelDocksFirstControlBesideSplitter(bool horizontal, DockStyle edge)
		{
			Control a = new Panel(), b = new Panel();
			Panel p = horizontal ? ControlUtils.CreateHSplitterPanel(a, b) : ControlUtils.CreateVSplitterPanel(a, b);
			Splitter s = Assert.IsType<Splitter>(p.Controls[1]);
			// Windows Forms docks from the end of Controls back, so a takes the edge first, the
			// splitter sits beside it and b fills the rest.
			Assert.Equal(new[] { b, s, a }, p.Controls.Cast<Control>());
			Assert.Equal(new[] { edge, edge, DockStyle.Fill }, new[] { a.Dock, s.Dock, b.Dock });
		}

		[Fact]
		public void LabelsAndPreferredSize()
		{
			Label title = ControlUtils.CreateTitleLabel("Options");
			Assert.Equal(ContentAlignment.MiddleLeft, title.TextAlign);
			Assert.Equal(FontStyle.Bold | FontStyle.Underline, title.Font.Style);
			Size size = ControlUtils.GetPreferredSize(title);
			// Casting to Control picks the overload that returns the full preferred width, while
			// the Label overloads subtract XMargin and YMargin.
			Assert.Equal(size.Width, ControlUtils.GetPreferredWidth((Control)title));
			Assert.Equal(new Size(size.Width - ControlUtils.XMargin, size.Height - ControlUtils.YMargin),
				new Size(ControlUtils.GetPreferredWidth(title), ControlUtils.GetPreferredHeight(title)));
			Assert.True(size.Width > ControlUtils.GetPreferredSize(ControlUtils.CreateLabel("Opt")).Width);
			Assert.Throws<ArgumentException>(() => ControlUtils.GetPreferredSize(null));
		}

		/// <summary>
		/// Records whether Load fires, showing that a splash built directly from a bitmap still
		/// raises Load when shown.
		/// </summary>
		private class LoadedSplash : SplashForm
		{
			public bool Loaded;
			public LoadedSplash() : base(new Bitmap(8, 8)) { Load += (s, e) => Loaded = true; }
		}

		[Fact]
		public void SplashFormClosesAtFirstIdle()
		{
			Sta.Run(() =>
			{
				Bitmap img = new Bitmap(120, 40);
				SplashForm splash = SplashForm.ShowSplash(img);
				Assert.True(splash.Visible);
				Assert.Equal(img.Size, splash.ClientSize);
				// While a splash is open, ShowSplash returns that same form; the first idle event
				// must dispose it, and the next call makes a new one.
				Assert.Same(splash, SplashForm.ShowSplash(img));
				Application.RaiseIdle(EventArgs.Empty);
				Assert.True(splash.IsDisposed);
				SplashForm next = SplashForm.ShowSplash(img);
				Assert.NotSame(splash, next);
				Application.RaiseIdle(EventArgs.Empty);
				Assert.True(next.IsDisposed);
				// The string overload loads an embedded resource by name, and the form takes the
				// image's size.
				SplashForm named = SplashForm.ShowSplash("Com.Zensalix.Tests.Splash.png");
				Assert.Equal(new Size(24, 12), named.ClientSize);
				Application.RaiseIdle(EventArgs.Empty);
				using (LoadedSplash loaded = new LoadedSplash())
				{
					loaded.Show();
					Assert.True(loaded.Loaded);
				}
			});
		}

		[Fact]
		public void VersionFormShowsNameVersionCompanyAndCopyright()
		{
			Sta.Run(() =>
			{
				Form main = new Form();
				using (VersionForm form = new VersionForm(main) { Copyright = "2004 Zensalix" })
				{
					bool loaded = false;
					form.Load += (s, e) => loaded = true;
					form.Show();
					Assert.True(loaded);
					// Labels with empty text are ignored and the rest are read top to bottom, so
					// the order of the four lines is checked too.
					Assert.Equal(new[] { main.ProductName, "Version " + main.ProductVersion, "Produced by " + main.CompanyName,
						"Copyright (C) 2004 Zensalix All Rights Reserved." },
						form.Controls.OfType<Label>().Where(l => l.Text != "").OrderBy(l => l.Top).Select(l => l.Text));
				}
			});
		}

		/// <summary>
		/// Exposes the protected Handle and WndProc so clipboard messages can be delivered straight
		/// to the window.
		/// </summary>
		private class Viewer : ClipboardUtils
		{
			public void Send(int msg, IntPtr removed, IntPtr next)
			{
				Message m = Message.Create(Handle, msg, removed, next);
				WndProc(ref m);
			}
		}

		[Fact]
		public void ClipboardUtilsRaisesChangedAndFollowsTheChain()
		{
			Sta.Run(() =>
			{
				using (Viewer viewer = new Viewer())
				{
					int changed = 0;
					viewer.ClipboardChanged += (s, e) => changed++;
					viewer.Send(ClipboardUtils.WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero);
					Assert.Equal(1, changed);
					// The successor handle is private, so it is read through reflection to follow
					// changes to the chain.
					FieldInfo next = typeof(ClipboardUtils).GetField("m_nextHandle", BindingFlags.NonPublic | BindingFlags.Instance);
					// The removed handle here equals the stored successor (zero at this point), so
					// the test expects the next handle, 5, to take its place.
					viewer.Send(ClipboardUtils.WM_CHANGECBCHAIN, IntPtr.Zero, new IntPtr(5));
					Assert.Equal(new IntPtr(5), next.GetValue(viewer));
					// Another viewer further down leaving keeps our successor.
					viewer.Send(ClipboardUtils.WM_CHANGECBCHAIN, new IntPtr(7), new IntPtr(9));
					Assert.Equal(new IntPtr(5), next.GetValue(viewer));
					// A second draw message must raise ClipboardChanged again, bringing the count
					// to 2.
					viewer.Send(ClipboardUtils.WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero);
					Assert.Equal(2, changed);
				}
			});
		}
	}
}
