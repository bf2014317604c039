/*
 * Drives the built program end to end. AppHarness assembles the main window from App.dicon as Main
 * does, and each test works it through menus, the interpreter selector, the update button and drag
 * and drop, then checks converted text, configuration files, the clipboard and child processes.
 * Tests run one at a time because they share static state: the singleton container, AppMain's
 * container field, the current configuration, the clipboard and files under the conf folder. Each
 * harness destroys its container on Dispose, so tests hold it in a using block.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.CSharp;
using Seasar.Framework.Container.Factory;
using Com.Zensalix.SourceConverter.App;
using Com.Zensalix.SourceConverter.App.Conf;
using Com.Zensalix.SourceConverter.App.Controls;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.Zensalix.Tests
{
	/// <summary>
	/// The program as Main and App.dicon join it, built on the test's thread.
	/// </summary>
	internal sealed class AppHarness : IDisposable
	{
		/// <summary>
		/// Folder of the program's exe; conf files and the plugin folder are made under it.
		/// </summary>
		public static readonly string Dir;
		public readonly MainFrame Frame;
		public readonly ViewTab View;
		public readonly SourceConverterMenu Menu;
		public readonly InterpreterSelector Selector;

		static AppHarness()
		{
			// Running Main makes the exe the entry assembly, as in the program; with no lib folder
			// here, -u returns at once.
			AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainFrame).Assembly.Location, new[] { "-u" });
			Dir = Path.GetDirectoryName(typeof(MainFrame).Assembly.Location);
		}

		public AppHarness()
		{
			// The dicon is named as a manifest resource; S2ContainerFactory falls back to the
			// loaded assemblies' resources when no file has that path.
			SingletonS2ContainerFactory.ConfigPath = "Com.Zensalix.SourceConverter.Dicons.App.dicon";
			SingletonS2ContainerFactory.Init();
			// AppMain keeps its container in a private static field, set by reflection so
			// AppMain.Container returns the one built here; InterpreterFactory is then pointed at
			// the same container.
			typeof(AppMain).GetField("container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, SingletonS2ContainerFactory.Container);
			InterpreterFactory.Container = AppMain.Container;
			Frame = (MainFrame)AppMain.Container.GetComponent(typeof(MainFrame));
			View = (ViewTab)Frame.MainControl;
			Menu = (SourceConverterMenu)Frame.MainMenu;
			Selector = (InterpreterSelector)View.InterpreterSelectControl;
			Frame.Show();
		}

		/// <summary>
		/// Walks the menu by index: Item(0, 1, 2) is the third entry in the submenu of the second
		/// entry of the first top menu. Each step casts to ToolStripMenuItem, so a separator on the
		/// path throws.
		/// </summary>
		public ToolStripMenuItem Item(params int[] path)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)Menu.Items[path[0]];
			for (int i = 1; i < path.Length; i++)
				item = (ToolStripMenuItem)item.DropDownItems[path[i]];
			return item;
		}

		/// <summary>
		/// Raises DropDownOpened without showing the drop-down; tests call it before reading
		/// Checked, so the marks are read as opening the menu would set them.
		/// </summary>
		public void Open(ToolStripMenuItem menu)
		{
			typeof(ToolStripDropDownItem).GetMethod("OnDropDownOpened", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Selects the interpreter by its exact display text, sets the source, clicks Update and
		/// returns the converted source box. A name not in the list gives index -1, which clears
		/// the selection.
		/// </summary>
		public string Convert(string interpreter, string source)
		{
			Selector.SelectedIndex = Selector.FindStringExact(interpreter);
			View.SourceControl.Text = source;
			View.UpdateButton.PerformClick();
			return View.ConvertedSourceControl.Text;
		}

		/// <summary>
		/// Builds a FileDrop data object holding one path and calls ViewTab's protected OnDragDrop
		/// directly, with no drag loop.
		/// </summary>
		public void Drop(string file)
		{
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
			typeof(ViewTab).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(View, new object[] { e });
		}

		/// <summary>
		/// Writes into the program's conf folder, where Configuration picks up extra processor
		/// files; callers delete the file in finally so later tests see the folder unchanged.
		/// </summary>
		public static string WriteConf(string name, string xml)
		{
			string path = Path.Combine(Dir, "conf", name);
			File.WriteAllText(path, xml);
			return path;
		}

		/// <summary>
		/// Destroys the container, disposing the components it made, last made first.
		/// </summary>
		public void Dispose()
		{
			AppMain.Container.Destroy();
		}
	}

	public class AppTests
	{
		/// <summary>
		/// A processor file named CSharpToHtml with an empty default rule and a KeyWordToken rule
		/// that wraps keywords in square brackets, so "if" becomes "[if]" and other tokens pass
		/// without markup.
		/// </summary>
		private const string SpecialConf = "<c name=\"CSharpToHtml\"><processor><default/><rule type=\"KeyWordToken\"><prefix>[</prefix><suffix>]</suffix></rule></processor></c>";

		[Fact]
		public void StartsWithItsWindowAndConvertsThroughTheUpdateButton()
		{
			// SplashWindow is not public, so it is reached by name; ShowSplash returns the form,
			// whose only control is the status text box.
			Form splash = (Form)typeof(AppMain).Assembly.GetType("Com.Zensalix.SourceConverter.App.SplashWindow").GetMethod("ShowSplash").Invoke(null, null);
			TextBox status = Assert.IsType<TextBox>(Assert.Single(splash.Controls.Cast<Control>()));
			Assert.True(splash.ClientRectangle.Contains(status.Bounds));
			Assert.Equal("ドメインの初期化中", status.Text);
			Application.RaiseIdle(EventArgs.Empty);
			using (AppHarness app = new AppHarness())
			{
				Assert.Equal("SourceConverter", app.Frame.Text);
				Assert.Equal(new[] { "ファイル(&F)", "編集(&E)", "オプション(&O)", "ヘルプ(&H)" }, new[] { app.Menu.Items[0].Text, app.Menu.Items[1].Text, app.Menu.Items[2].Text, app.Menu.Items[3].Text });
				Assert.Equal(new[] { "ソース", "変換後のソース", "プレビュー" }, new[] { app.View.MainTab.TabPages[0].Text, app.View.MainTab.TabPages[1].Text, app.View.MainTab.TabPages[2].Text });
				Assert.Equal(10, app.Selector.Items.Count);
				// Example: "public int a;" becomes a keyword span, a type span, plain " a" and an
				// operator span for ';', and the '\n' comes back as Environment.NewLine.
				Assert.Equal("<span class=\"keyword\">public</span> <span class=\"type\">int</span> a<span class=\"operator\">;</span>" + Environment.NewLine, app.Convert("C# → HTML", "public int a;\n"));
				// A conversion moves the tab to the preview page.
				Assert.Equal(ViewTab.ViewIndex, app.View.MainTab.SelectedIndex);

				// Without a preview the conversion still fills the converted source and runs its after-steps.
				app.View.ConvertedView = null;
				app.View.MainTab.SelectedIndex = 0;
				Assert.Equal("<span class=\"type\">int</span>", app.Convert("C# → HTML", "int"));
				// With no preview control the selected tab still moves to ViewTab.ViewIndex.
				Assert.Equal(ViewTab.ViewIndex, app.View.MainTab.SelectedIndex);
			}
		}

		[Fact]
		public void ConfigurationReadsConfXmlAndEverySpecialFile()
		{
			// Two extra files: one named by its root's name attribute, and one with no name, which
			// is keyed by its file name.
			string named = AppHarness.WriteConf("named.xml", SpecialConf);
			string unnamed = AppHarness.WriteConf("unnamed.xml", "<c><processor><default/></processor></c>");
			try
			{
				Configuration conf = new Configuration();
				Assert.NotNull(conf.DefaultTokenProcessor);
				// Default options: auto extension and auto preview on, auto clipboard off.
				Assert.True(conf.OptionConfiguration.IsAutoExtension && conf.OptionConfiguration.IsAutoPreview && !conf.OptionConfiguration.IsAutoClipboard);
				Assert.True(conf.SpecialProcessorMap.ContainsKey("CSharpToHtml"));
				Assert.True(conf.SpecialProcessorMap.ContainsKey("unnamed.xml"));
				// conf.xml itself is not taken as a special processor file.
				Assert.False(conf.SpecialProcessorMap.ContainsKey("conf.xml"));
			}
			finally
			{
				File.Delete(named);
				File.Delete(unnamed);
			}
		}

		[Fact]
		public void ViewConfigurationBuildsThePageAroundTheConvertedSource()
		{
			// BuildHtml wraps the converted text in a pre element inside a page whose base points
			// at the program folder, so the relative conf/style.css link resolves there.
			string html = new Configuration().ViewConfiguration.BuildHtml("<b>x</b>");
			Assert.Contains("<base href=\"" + AppHarness.Dir + "/\">", html);
			Assert.Contains("href=\"conf/style.css\"", html);
			Assert.Contains("<body>" + Environment.NewLine + "<pre><b>x</b></pre>", html);
			Assert.StartsWith("<html>" + Environment.NewLine + "<head>", html);
		}

		[Fact]
		public void DroppedFileIsReadInTheChosenEncodingAndConvertedByItsExtension()
		{
			string file = Path.Combine(Path.GetTempPath(), "Sample.java");
			// The file is written in EUC-JP; Item(0, 1, 2) chooses the encoding the drop is read
			// with, and the Japanese comment must come back intact.
			File.WriteAllBytes(file, Encoding.GetEncoding("euc-jp").GetBytes("// 日本語\nint x;\n"));
			try
			{
				using (AppHarness app = new AppHarness())
				{
					app.Item(0, 1, 2).PerformClick();
					app.Drop(file);
					// The .java extension selects the Java interpreter, and the '\n' line ends
					// come back as Environment.NewLine.
					Assert.Equal("Java → HTML", app.Selector.Text);
					Assert.Equal("// 日本語" + Environment.NewLine + "int x;" + Environment.NewLine, app.View.SourceControl.Text);
					Assert.StartsWith("<span class=\"comment\">// 日本語</span>", app.View.ConvertedSourceControl.Text);

					// An unknown extension keeps the current interpreter.
					File.Move(file, file + ".unknown");
					file += ".unknown";
					// A different interpreter is chosen first, so keeping the current one is told
					// apart from falling back to Java.
					app.Selector.SelectedIndex = app.Selector.FindStringExact("SQL → HTML");
					app.Drop(file);
					Assert.Equal("SQL → HTML", app.Selector.Text);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void EncodingCheckMarksFollowTheChoice()
		{
			using (AppHarness app = new AppHarness())
			{
				ToolStripMenuItem encodings = app.Item(0, 1);
				// Picking item 3 and then item 4 checks that the mark moves: after each pick only
				// that item is checked. Item 4 leaves the file encoding big-endian UTF-16.
				foreach (int chosen in new[] { 3, 4 })
				{
					app.Item(0, 1, chosen).PerformClick();
					app.Open(encodings);
					for (int i = 0; i < encodings.DropDownItems.Count; i++)
						Assert.Equal(i == chosen, ((ToolStripMenuItem)encodings.DropDownItems[i]).Checked);
				}
				Assert.Equal(Encoding.BigEndianUnicode.EncodingName, Configuration.CurrentConfiguration.FileEncoding.EncodingName);
			}
		}

		[Fact]
		public void ConvertOptionsToggleShowTheirFlagAndDriveTheNextConversion()
		{
			string special = AppHarness.WriteConf("special.xml", SpecialConf);
			try
			{
				using (AppHarness app = new AppHarness())
				{
					OptionConfiguration options = Configuration.CurrentConfiguration.OptionConfiguration;
					// Clicking all five convert options flips each: auto extension and auto
					// preview go off, the other three on.
					for (int i = 0; i < 5; i++)
						app.Item(2, 0, i).PerformClick();
					app.Open(app.Item(2, 0));
					bool[] flags = { options.IsAutoExtension, options.IsOptimizeHeadSpace, options.IsSpecialSetting, options.IsAutoPreview, options.IsAutoClipboard };
					Assert.Equal(new[] { false, true, true, false, true }, flags);
					for (int i = 0; i < 5; i++)
						Assert.Equal(flags[i], app.Item(2, 0, i).Checked);

					// The special setting of CSharpToHtml replaces the default rules for C# only.
					string html = app.Convert("C# → HTML", "    if (a)\n      return;\n");
					Assert.Equal("[if] (a)" + Environment.NewLine + "  [return];" + Environment.NewLine, html);
					// With auto preview off the source tab stays selected, and auto clipboard has
					// put the result on the clipboard.
					Assert.Equal(0, app.View.MainTab.SelectedIndex);
					Assert.Equal(html, Clipboard.GetText());
					// Java has no special file, so it keeps the default span markup.
					Assert.Equal("<span class=\"keyword\">if</span>", app.Convert("Java → HTML", "if"));
				}
			}
			finally
			{
				File.Delete(special);
			}
		}

		[Fact]
		public void CopyConvertedMenuPutsTheHtmlOnTheClipboard()
		{
			using (AppHarness app = new AppHarness())
			{
				string html = app.Convert("SQL → HTML", "select 1");
				// The clipboard is overwritten first, so only the menu's copy can bring the
				// converted text back.
				Clipboard.SetText("other");
				app.Item(1, 0).PerformClick();
				Assert.Equal(html, Clipboard.GetText());
			}
		}

		[Fact]
		public void VersionInfoTakesTheMainIconAsItsLogo()
		{
			using (AppHarness app = new AppHarness())
			{
				// VersionInfo's constructor taking the owner form is not public, so it is found by
				// reflection.
				ConstructorInfo ctor = typeof(VersionInfo).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Form) }, null);
				using (VersionInfo info = (VersionInfo)ctor.Invoke(new object[] { app.Frame }))
				{
					Assert.Equal(app.Frame.Icon.Width, info.Logo.Width);
					Assert.Equal("SourceConverter", info.SoftwareName);
					Assert.StartsWith("Version 1.0", info.Version);
					Assert.StartsWith("author@vendor 2006-", info.Copyright);
				}
			}
		}

		[Fact]
		public void ExitMenuClosesTheMainWindow()
		{
			using (AppHarness app = new AppHarness())
			{
				// Item(0, 6) is the exit entry; the frame ends up hidden.
				app.Item(0, 6).PerformClick();
				Assert.False(app.Frame.Visible);
			}
		}

		[Theory]
		[InlineData("-i", "install", 0)]
		[InlineData("-u", "uninstall", 0)]
		[InlineData("-i", "broken", 1)]
		public void NgenOptionsRunNgenForEveryLibraryWithoutAWindow(string option, string output, int exitCode)
		{
			// Four levels up from the test output folder is the solution root; the exe is looked
			// up under the same configuration folder name in its net48 output.
			string root = Path.GetFullPath(Path.Combine(AppHarness.Dir, "../../../.."));
			string exeDir = Path.Combine(root, "Com.Zensalix.SourceConverter.App/bin", new DirectoryInfo(AppHarness.Dir).Parent.Name, "net48");
			// The assertions below expect the ngen in this folder to echo its arguments.
			string bin = Path.Combine(root, "stubs/bin");
			// For the failing case a shell script named ngen, put first on PATH, prints "broken"
			// and exits 3; the program must exit 1 and still show the tool's output.
			if (exitCode != 0)
			{
				bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "failing-ngen")).FullName;
				File.WriteAllText(Path.Combine(bin, "ngen"), "#!/bin/sh\necho broken\nexit 3\n");
				Process.Start("chmod", "+x " + bin + "/ngen").WaitForExit();
			}
			ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(exeDir, "SourceConverter.exe") + " " + option);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.EnvironmentVariables["PATH"] = bin + ":" + Environment.GetEnvironmentVariable("PATH");
			// DISPLAY is removed so the process runs with no display; the ngen options must finish
			// without opening a window.
			info.EnvironmentVariables.Remove("DISPLAY");
			using (Process p = Process.Start(info))
			{
				string text = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(exitCode, p.ExitCode);
				Assert.Contains(output, text);
				if (exitCode == 0)
				{
					// Libraries in the lib folder and beside the exe are each passed to ngen.
					Assert.Contains("ngen " + output + " " + Path.Combine(exeDir, "lib", "Com.Zensalix.Common.dll"), text);
					Assert.Contains("ngen " + output + " " + Path.Combine(exeDir, "SourceConverterCore.dll"), text);
				}
			}
		}

		[Fact]
		public void PluginAssemblyAndDiconAreReachableThroughTheContainer()
		{
			// A plugin folder beside the exe receives a compiled assembly and a dicon naming a
			// component from it; the folder is deleted in finally.
			string plugin = Directory.CreateDirectory(Path.Combine(AppHarness.Dir, "plugin")).FullName;
			try
			{
				// The plugin's factory adds nothing to SqlStateFactory, and with no processor the
				// interpreter's output for "select 1" is the input itself.
				CompilerParameters parameters = new CompilerParameters(new[] { typeof(IInterpreter<>).Assembly.Location }, Path.Combine(plugin, "TestPlugin.dll"));
				CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
					"namespace TestPlugin { public class UpperStateFactory : Com.Zensalix.SourceConverter.Core.Interpreter.Sql.SqlStateFactory { } }");
				Assert.False(results.Errors.HasErrors);
				File.WriteAllText(Path.Combine(plugin, "test.dicon"),
					"<components><component name=\"pluginInterpreter\" class=\"Com.Zensalix.SourceConverter.Core.Interpreter.StringOutTextInterpreter\">"
					+ "<arg>\"PluginToHtml\"</arg><property name=\"StateFactory\"><component class=\"TestPlugin.UpperStateFactory\"/></property></component></components>");
				using (AppHarness app = new AppHarness())
				{
					// Another reader holding the plugin open leaves it readable.
					using (File.OpenRead(Path.Combine(plugin, "TestPlugin.dll")))
						typeof(AppMain).GetMethod("SetApplicationDomain", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
					// After SetApplicationDomain runs with the dll held open by another reader,
					// CreatePluginContainer makes the plugin's components reachable through
					// AppMain.Container.
					typeof(AppMain).GetMethod("CreatePluginContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
					IInterpreter<string> byName = new InterpreterFactory().GetInterpreter<string>("pluginInterpreter");
					Assert.Equal("PluginToHtml", byName.Name);
					Assert.Same(byName, AppMain.Container.GetComponent("pluginInterpreter"));
					// Lookup by type returns the same object as lookup by name, because the
					// container makes each definition once.
					Assert.Same(byName, new InterpreterFactory().GetInterpreter<string>(typeof(StringOutTextInterpreter)));
					Assert.Equal("select 1", byName.Interpret("select 1"));
				}
			}
			finally
			{
				Directory.Delete(plugin, true);
			}
		}
	}
}
