/*
 * Exercises the shared library's conditions, XML configuration, plugin reader, comparers, and
 * string, argument and digest helpers; each test builds its own input and asserts on the result.
 * Inputs come from inline XML, from temporary directories made by TempDir, or from an assembly
 * compiled at run time into such a directory. Clipboard work goes through Sta.Run, because Windows
 * Forms clipboard calls need a single-threaded apartment. The "ui" collection keeps xUnit from
 * running these tests in parallel with others in that collection. Probe counts how often a
 * condition is asked, which lets the operator tests see short-circuiting.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;
using Com.Zensalix.Common.Collections;
using Com.Zensalix.Common.Conditions;
using Com.Zensalix.Common.Configuration;
using Com.Zensalix.Common.Plugin;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.Tests
{
	/// <summary>Runs an action on an STA thread and rethrows its failure.</summary>
	internal static class Sta
	{
		/// <summary>
		/// Apartment state must be set before Start, so the thread is configured first. Join waits
		/// for the action to finish. Any exception it threw is captured and rethrown here on the
		/// caller's thread with its original stack trace, so a failed assertion inside the action
		/// fails the test.
		/// </summary>
		public static void Run(Action action)
		{
			ExceptionDispatchInfo error = null;
			Thread t = new Thread(() => { try { action(); } catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); } });
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (error != null) error.Throw();
		}
	}

	/// <summary>Condition with a fixed result that counts calls and keeps its argument.</summary>
	internal class Probe : VersatileCondition
	{
		public readonly bool Result;
		/// <summary>
		/// Calls counts Eval invocations, so a test can tell whether an operator reached this
		/// operand; Arg keeps the last argument passed in.
		/// </summary>
		public int Calls;
		public object Arg;
		public Probe(bool result) { Result = result; }
		public bool Eval(object arg) { Calls++; Arg = arg; return Result; }
	}

	[Collection("ui")]
	public class CommonTests
	{
		private static string TempDir()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
		}

		[Fact]
		public void ConditionsCombine()
		{
			Assert.True(new OrCondition(FalseCondition.Instance, new NotCondition(FalseCondition.Instance)).Eval(null));
		}

		/// <summary>
		/// rightCalls is how often the right operand ran. And stops after a false left and Or after
		/// a true left, so those rows expect 0, while Xor needs both sides and both of its rows
		/// expect 1.
		/// </summary>
		[Theory]
		[InlineData("And", true, true, true, 1)]
		[InlineData("And", false, true, false, 0)]
		[InlineData("Or", true, false, true, 0)]
		[InlineData("Or", false, true, true, 1)]
		[InlineData("Xor", true, true, false, 1)]
		[InlineData("Xor", false, true, true, 1)]
		public void OperatorsShortCircuit(string op, bool left, bool right, bool expected, int rightCalls)
		{
			Probe l = new Probe(left), r = new Probe(right);
			ConditionOperator c = op == "And" ? new AndCondition(l, r)
				: op == "Or" ? (ConditionOperator)new OrCondition(l, r) : new XorCondition(l, r);
			Assert.Equal(expected, c.Eval("x"));
			Assert.Equal(rightCalls, r.Calls);
		}

		[Theory]
		[InlineData("Greater", false, false, true)]
		[InlineData("GreaterEqual", false, true, true)]
		[InlineData("Equal", false, true, false)]
		[InlineData("LessEqual", true, true, false)]
		[InlineData("Less", true, false, false)]
		public void NumericModeComparesCheckValueToBase(string mode, bool below, bool equal, bool above)
		{
			NumericConditionMode m = (NumericConditionMode)typeof(NumericConditionMode).GetField(mode).GetValue(null);
			// The base is the first argument: for Greater, Check(4, 5) is true and Check(4, 3) is
			// false, so each mode tests the second value against the first.
			Assert.Equal(new[] { below, equal, above }, new[] { m.Check(4L, 3L), m.Check(4L, 4L), m.Check(4L, 5L) });
			// A NaN check value compares false under every mode, as IEEE comparisons with NaN do.
			Assert.Equal(new[] { below, equal, above, false },
				new[] { m.Check(4.0, 3.5), m.Check(4.0, 4.0), m.Check(4.0, 4.5), m.Check(4.0, double.NaN) });
		}

		[Fact]
		public void ClipboardConditionChecksXClipboardFormats()
		{
			Sta.Run(() =>
			{
				Clipboard.SetText("snippet");
				// Once text is on the clipboard, a condition over several formats holds when any
				// one of them is present; Bitmap alone is absent.
				Assert.True(new ClipboardCondition(new[] { DataFormats.Bitmap, DataFormats.Text }).Eval(null));
				Assert.False(new ClipboardCondition(DataFormats.Bitmap).Eval(null));
				Clipboard.Clear();
				Assert.False(new ClipboardCondition(DataFormats.Text).Eval(null));
			});
			Assert.Throws<ArgumentException>(() => new ClipboardCondition(new[] { "Text", null }));
		}

		[Fact]
		public void XmlConfigurationLoadsChangesSavesAndReloads()
		{
			string path = Path.Combine(TempDir(), "conf.xml");
			File.WriteAllText(path, "<settings version=\"1\"><view font=\"Mono\"><tab size=\"4\">t</tab></view><!-- c --><option /></settings>");
			XmlConfiguration conf = new XmlConfiguration(path);
			Assert.Equal(new object[] { "settings", "1" }, new[] { conf.Name, conf["version"] });
			IConfigCategory view = ConfigurationUtil.GetAndRegisterCategory(conf, "view");
			Assert.Equal("4", view.GetConfigCategories("tab")[0]["size"]);
			view["font"] = "Sans";
			ConfigurationUtil.GetAndRegisterCategory(view, "color")["fore"] = "red";
			conf.Save();

			conf = new XmlConfiguration(path);
			Assert.Equal("1", conf["version"]);
			// Only elements become sub-categories: the comment node is skipped, while the empty
			// option element is kept.
			Assert.Equal(new[] { "view", "option" }, conf.SubCategories.Cast<IConfigCategory>().Select(c => c.Name));
			view = conf.GetConfigCategories("view")[0];
			Assert.Equal(new[] { "tab", "color" }, view.SubCategories.Cast<IConfigCategory>().Select(c => c.Name));
			Assert.Equal(new object[] { "Sans", "red" }, new[] { view["font"], view.GetConfigCategories("color")[0]["fore"] });
			// view.Value is "t" although that text sits in its tab child, so Value reflects the
			// element's nested text.
			Assert.Equal(new object[] { "t", "t" }, new[] { view.Value, view.GetConfigCategories("tab")[0].Value });
			Assert.Throws<ArgumentException>(() => new XmlConfiguration().Load());
		}

		[Fact]
		public void DirectoryPluginReaderReadsFilteredPluginsAndDisposesThem()
		{
			string dir = TempDir(), dll = Path.Combine(dir, "tools.dll");
			// The compiled library offers five candidates: Tool; its public subclass Sub; Odd,
			// which has no parameterless constructor; Hidden, which is not public; and Other,
			// which implements IPlugin without deriving from Tool. Dispose records "disposed "
			// plus the plugin name in AppDomain data, so disposal can be seen from here.
			CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(
				new CompilerParameters(new[] { typeof(IPlugin).Assembly.Location }, dll),
				"using System; using Com.Zensalix.Common.Plugin; namespace P {"
				+ "public class Tool : IPlugin { public virtual string PluginName { get { return \"tool\"; } }"
				+ " public void Dispose() { AppDomain.CurrentDomain.SetData(\"disposed \" + PluginName, true); } }"
				+ "public class Sub : Tool { public override string PluginName { get { return \"sub\"; } } }"
				+ "public class Odd : Tool { public Odd(int i) {} public override string PluginName { get { return \"odd\"; } } }"
				+ "class Hidden : Tool { public override string PluginName { get { return \"hidden\"; } } }"
				+ "public class Other : IPlugin { public string PluginName { get { return \"other\"; } }"
				+ " public void Dispose() { AppDomain.CurrentDomain.SetData(\"disposed other\", true); } } }");
			Assert.False(built.Errors.HasErrors);

			DirectoryPluginReader reader = new DirectoryPluginReader(dir);
			reader.AddPluginType(Assembly.LoadFrom(dll).GetType("P.Tool"));
			reader.ReadPlugins();
			// Only Tool and Sub are created: Odd cannot be constructed without an argument, Hidden
			// is not public, and Other is not a Tool.
			Assert.Equal(new[] { "sub", "tool" }, reader.Instances.Cast<IPlugin>().Select(p => p.PluginName).OrderBy(n => n));
			Assert.Equal("P.Sub", reader["sub"].GetType().FullName);
			reader.Dispose();
			// Disposing the reader disposes each instance it created; Other was never created, so
			// its key stays unset and GetData returns null.
			Assert.Equal(new object[] { true, true, null },
				new[] { "tool", "sub", "other" }.Select(n => AppDomain.CurrentDomain.GetData("disposed " + n)));

			DirectoryPluginReader untyped = new DirectoryPluginReader(dir);
			untyped.ReadPlugins();
			Assert.Empty(untyped.Instances);
			Assert.Throws<DirectoryNotFoundException>(() => new DirectoryPluginReader(Path.Combine(dir, "none")).ReadPlugins());
		}

		[Theory]
		[InlineData("1", SoftwareType.Application)]
		[InlineData("2", SoftwareType.Plugin)]
		[InlineData("3", SoftwareType.Package)]
		[InlineData("9", SoftwareType.Application)]
		public void PluginInfoParsesDescription(string type, SoftwareType expected)
		{
			PluginInfo info = new PluginInfo("<plugins><info url='http://example.org/p'>"
				+ "<software softwareId='7' softwareName='Java' version='1.2' author='Z' softwareType='" + type + "'>"
				+ "<explain>Highlights</explain><path>plugin/java.dll</path><environment>.NET</environment><other />"
				+ "<support><version begin='1.0' /><version end='2.0' /></support></software></info></plugins>");
			Assert.Equal("http://example.org/p", info.DescriptionUrl);
			SoftwareInfo s = Assert.IsType<SoftwareInfo>(Assert.Single(info.Softwares));
			Assert.Equal(new[] { "7", "Java", "1.2", "Z", "Highlights", "plugin/java.dll", ".NET", "1.0", "2.0" },
				new[] { s.SoftwareId, s.SoftwareName, s.Version, s.Author, s.Explain, s.Path, s.Environment, s.SupportVersionBegin, s.SupportVersionEnd });
			Assert.Equal(expected, s.SoftwareType);
		}

		[Theory]
		[InlineData("<plugins><info><software softwareId='1' softwareName='a' version='1' softwareType='1' /></info></plugins>")]
		[InlineData("<plugins><info url='u'><software softwareId='1' version='1' softwareType='1' /></info></plugins>")]
		public void PluginInfoRejectsBadDescription(string xml)
		{
			Assert.Throws<ArgumentException>(() => new PluginInfo(xml));
		}

		/// <summary>
		/// The numeric rows go outside the Int32 range, so NumberComparer must compare wider than
		/// 32 bits, and 9 sorting before 10 shows it compares by value, not text.
		/// </summary>
		[Theory]
		[InlineData("str", "b|a|c", "a|b|c")]
		[InlineData("num", "10|-3000000000|9|3000000000", "-3000000000|9|10|3000000000")]
		[InlineData("num", "2147483648|0", "0|2147483648")]
		[InlineData("date", "2021-03-01|2020-12-31|2021-01-15", "2020-12-31|2021-01-15|2021-03-01")]
		public void ListItemComparerSortsSubItemsAndReverses(string kind, string texts, string sorted)
		{
			// Qualified to avoid a clash with System.StringComparer, which using System brings in.
			ListItemComparer c = kind == "str" ? new Com.Zensalix.Common.Collections.StringComparer()
				: kind == "num" ? (ListItemComparer)new NumberComparer() : new DateComparer();
			c.SubItemIndex = 1;
			ArrayList items = new ArrayList(texts.Split('|').Select(t => new ListViewItem(new[] { "x", t })).ToArray());
			Func<string> sort = () => { items.Sort(c); return string.Join("|", items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)); };
			Assert.Equal(sorted, sort());
			c.ChangeSorting();
			Assert.Equal(string.Join("|", sorted.Split('|').Reverse()), sort());
		}

		/// <summary>
		/// Length decides first, so "zz" precedes "aaa"; equal lengths fall back to the text,
		/// putting "b" after "a".
		/// </summary>
		[Theory]
		[InlineData("zz", "aaa", -1)]
		[InlineData("b", "a", 1)]
		public void StringLengthComparerOrdersByLengthThenText(string a, string b, int sign)
		{
			Assert.Equal(sign, Math.Sign(StringLengthComparer.Instance.Compare(a, b)));
			Assert.Equal(sign, Math.Sign(((IComparer)StringLengthComparer.Instance).Compare(new StringBuilder(a), new StringBuilder(b))));
		}

		[Theory]
		[InlineData(WatcherChangeTypes.Changed, -1)]
		[InlineData(WatcherChangeTypes.Renamed, 1)]
		[InlineData(WatcherChangeTypes.Deleted, 0)]
		public void SystemTimeComparerUsesWatchedTime(WatcherChangeTypes type, int expected)
		{
			// File a is written earlier but accessed later than b, so the change type picks which
			// time is compared: Changed uses write time (-1), Renamed uses access time (1), and
			// Deleted gives 0.
			string dir = TempDir(), a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b");
			File.WriteAllText(a, "");
			File.WriteAllText(b, "");
			File.SetLastWriteTime(a, new DateTime(2001, 1, 1));
			File.SetLastWriteTime(b, new DateTime(2002, 1, 1));
			File.SetLastAccessTime(a, new DateTime(2004, 1, 1));
			File.SetLastAccessTime(b, new DateTime(2003, 1, 1));
			SystemTimeComparer c = new SystemTimeComparer(type);
			Assert.Equal(expected, c.Compare(new FileInfo(a), new FileInfo(b)));
			Assert.Equal(0, c.Compare(new FileInfo(a), b));
		}

		private class StartsWithA : IMatchingConditioner
		{
			public bool IsMatch(object o) { return o.ToString().StartsWith("a"); }
		}

		[Fact]
		public void GetMatchingObjectsKeepsFirstOfEachMatch()
		{
			string[] items = { "ab", "b", "ac", "ab" };
			// "b" fails the match and the second "ab" is dropped as a duplicate, leaving first
			// occurrences in input order.
			Assert.Equal(new object[] { "ab", "ac" }, Utils.GetMatchingObjects(items, new StartsWithA()).Cast<object>());
			Assert.Equal(new[] { "ab", "ac" }, (string[])Utils.GetMatchingObjects(items, new StartsWithA(), typeof(string)));
		}

		/// <summary>
		/// Matching is by whole path segments: "/a/b" counts as its own parent, "/a/bc" is not a
		/// child, and neither is a path above the parent.
		/// </summary>
		[Theory]
		[InlineData("/a/b", "/a/b/c/d", true)]
		[InlineData("/a/b", "/a/b", true)]
		[InlineData("/a/b", "/a/bc", false)]
		[InlineData("/a/b/c", "/a/b", false)]
		public void IsParentDirectoryWalksUpTheChild(string parent, string child, bool expected)
		{
			Assert.Equal(expected, Utils.IsParentDirectory(parent, child));
		}

		[Fact]
		public void DumpArrayWritesEightPerLine()
		{
			// NewLine is fixed to "\n" so the expected text does not depend on the platform line
			// ending. Each value is followed by a space, and the short last line is still ended.
			StringWriter w = new StringWriter { NewLine = "\n" };
			Utils.DumpArray(Enumerable.Range(0, 10), w);
			Assert.Equal("0 1 2 3 4 5 6 7 \n8 9 \n", w.ToString());
		}

		[Fact]
		public void ArgumentUtilsThrowsNamedArgumentExceptions()
		{
			ArgumentUtils.Assert(true, "n");
			ArgumentUtils.AssertNotNull("", "n");
			Assert.Equal("n が不正です。", Assert.Throws<ArgumentException>(() => ArgumentUtils.Assert(false, "n")).Message);
			Assert.Equal("n が null です。", Assert.Throws<ArgumentException>(() => ArgumentUtils.AssertNotNull(null, "n")).Message);
		}

		[Fact]
		public void GetCRC16GivesX25CheckValue()
		{
			// "123456789" is the standard check input, and the expected bytes are the X.25 check
			// value, low byte first.
			Assert.Equal(new byte[] { 0x6E, 0x90 }, DigestUtil.GetCRC16(Encoding.ASCII.GetBytes("123456789")));
		}

		private class Context : ConfigContext
		{
			public Context(ConfigContext c) : base(c) {}
		}

		[Fact]
		public void ConfigContextGivesTypedValuesOrDefaults()
		{
			Context c = new Context(null);
			c["n"] = 3; c["s"] = "x"; c["b"] = true; c["l"] = 3L;
			// The copy sees values set on c, but setting "n" on the copy leaves c's value at 3; a
			// missing key returns the given default.
			Context copy = new Context(c);
			copy["n"] = 4;
			Assert.Equal(new[] { 3, 4, 9 }, new[] { c.AsInt("n", 0), copy.AsInt("n", 0), copy.AsInt("none", 9) });
			Assert.Equal("x", copy.AsString("s", null));
			Assert.True(copy.AsBool("b", false));
			// A long stored under "l" is not converted, so asking for an int throws
			// InvalidCastException.
			Assert.Throws<InvalidCastException>(() => c.AsInt("l", 0));
		}

		/// <summary>
		/// These rows expect appSettings to hold "count" as 42 and "empty" as an empty string. An
		/// empty value gives the int default 7 but the empty string itself as text, and an absent
		/// key gives both defaults.
		/// </summary>
		[Theory]
		[InlineData("count", 42, "42")]
		[InlineData("empty", 7, "")]
		[InlineData("none", 7, "d")]
		public void ConfigContextReadsAppSettings(string key, int number, string text)
		{
			Assert.Equal(number, ConfigContext.AsIntFromDefault(key, 7));
			Assert.Equal(text, ConfigContext.AsStringFromDefault(key, "d"));
		}

		/// <summary>
		/// The smallest indent among lines with visible text is removed from every line, with a
		/// leading tab counting as tabSize columns. Any deeper indent left over is written as
		/// spaces, while inner tabs and "\r\n" stay. In row 1, indents 4, 8 and 4 give "if\tx", "
		/// y;" and "}". Row 3 ignores the blank and space-only lines, removes 2, and empties the
		/// space-only line. All-blank text returns unchanged.
		/// </summary>
		[Theory]
		[InlineData("\tif\tx\n\t\ty;\r\n    }\n", 4, "if\tx\n    y;\r\n}\n")]
		[InlineData("\ta\n    b", 2, "a\n  b")]
		[InlineData("  a\n\n \n   b", 4, "a\n\n\n b")]
		[InlineData(" \n\t", 4, " \n\t")]
		public void RemoveHeadSpaceMovesSnippetToMargin(string text, int tabSize, string expected)
		{
			Assert.Equal(expected, StringUtils.RemoveHeadSpace(text, tabSize));
		}

		[Fact]
		public void IsNotEmpty()
		{
			// A single space counts as not empty; only null and "" are empty here.
			Assert.Equal(new[] { false, false, true }, new[] { null, "", " " }.Select(StringUtils.IsNotEmpty));
		}
	}
}
