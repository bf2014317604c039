/*
 * A combo box that lists the conversion algorithms and picks one by user choice or by file
 * extension. The constructor fills three maps keyed by display text: state factory, interpreter
 * name and handled extensions. InitializeComponent, invoked by the DI container, calls GetItems to
 * build one interpreter per key, wrap each in a list item, and fill the extension-to-interpreter
 * map. The extension lookup therefore finds nothing until InitializeComponent has run. Items are
 * created with T = String, so the generic getters work only when called with String.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript;
using Com.Zensalix.SourceConverter.Core.Interpreter.VB;
using Com.Zensalix.SourceConverter.Core.Interpreter.Sql;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.Interpreter.Jsp;
using Com.Zensalix.SourceConverter.Core.Interpreter.ObjectiveC;
using System.IO;
using Com.Zensalix.SourceConverter.Core.Interpreter.Plain;

namespace Com.Zensalix.SourceConverter.App.Controls
{
  public interface IInterpreterProvider
  {
    /// <summary>
    /// 選択されたインタプリタを取得する。
    /// </summary>
    IInterpreter<T> GetSelectedInterpreter<T>();

    /// <summary>
    /// 指定された拡張子に対応するインタプリタを取得する。
    /// </summary>
    IInterpreter<T> GetSelectedInterpreter<T>(string fileName);
  }

  /// <summary>
  /// 変換アルゴリズム毎のセレクタコントロール
  /// </summary>
  /// <seealso cref="ComboBox"/>
  public class InterpreterSelector : ComboBox, IInterpreterProvider
  {
    /// <summary>
    /// Values must be ITextStateFactory instances, as GetItems casts them. If this map is replaced,
    /// DisplayNameMap and ExtMap must hold every one of its keys, because GetItems indexes both by
    /// each key and a missing entry throws.
    /// </summary>
    public IDictionary FactoryMap
    {
      set { m_factoryMap = value; }
      get { return m_factoryMap; }
    }

    /// <summary>
    /// Maps display text to the name given to each interpreter.
    /// </summary>
    public IDictionary DisplayNameMap
    {
      // For example, "Java → HTML" maps to "JavaToHtml", the name passed to the interpreter's
      // constructor.
      set { m_displayNameMap = value; }
      get { return m_displayNameMap; }
    }

    /// <summary>
    /// Values are string arrays of lowercase extensions with a leading dot, matched against the
    /// lowered FileInfo.Extension.
    /// </summary>
    public IDictionary ExtMap
    {
      set { m_extMap = value; }
      get { return m_extMap; }
    }

    private IDictionary m_factoryMap = new Hashtable();
    private IDictionary m_displayNameMap = new Hashtable();
    private IDictionary m_extMap = new Hashtable();

    protected IDictionary ExtInterpreterMap
    {
      get { return m_extInterpreterMap; }
      set { m_extInterpreterMap = value; }
    }
    /// <summary>
    /// Filled only by GetItems; if two algorithms list the same extension, the one processed last
    /// wins, and Hashtable key order decides which that is.
    /// </summary>
    private IDictionary m_extInterpreterMap = new Hashtable();

    /// <summary>
    /// 初期化
    /// </summary>
    public InterpreterSelector()
    {
      // Add throws on a repeated display text in FactoryMap and DisplayNameMap, while ExtMap uses
      // the indexer and would overwrite.
      FactoryMap.Add("プレーンテキスト → HTML", new PlainStateFactory());
      DisplayNameMap.Add("プレーンテキスト → HTML", "Plain");
      ExtMap["プレーンテキスト → HTML"] = new String[] { ".txt", ".bat", ".log" };

      FactoryMap.Add("C# → HTML", new CSharpStateFactory());
      DisplayNameMap.Add("C# → HTML", "CSharpToHtml");
      ExtMap["C# → HTML"] = new String[] { ".cs" };

      FactoryMap.Add("C/C++ → HTML", new CPPStateFactory());
      DisplayNameMap.Add("C/C++ → HTML", "CPPToHtml");
      ExtMap["C/C++ → HTML"] = new String[] { ".c", ".cpp", ".cxx", ".h", ".cc" };

      FactoryMap.Add("Java → HTML", new JavaStateFactory());
      DisplayNameMap.Add("Java → HTML", "JavaToHtml");
      ExtMap["Java → HTML"] = new String[] { ".java" };

      FactoryMap.Add("JavaScript → HTML", new JavaScriptStateFactory());
      DisplayNameMap.Add("JavaScript → HTML", "JavaScriptToHtml");
      ExtMap["JavaScript → HTML"] = new String[] { ".js" };

      FactoryMap.Add("VisualBasic → HTML", new VBStateFactory());
      DisplayNameMap.Add("VisualBasic → HTML", "VisualBasicToHtml");
      ExtMap["VisualBasic → HTML"] = new String[] { ".vb", ".cls", ".bas", ".frm" };

      FactoryMap.Add("SQL → HTML", new SqlStateFactory());
      DisplayNameMap.Add("SQL → HTML", "SqlToHtml");
      ExtMap["SQL → HTML"] = new String[] { ".sql" };
      
      FactoryMap.Add("XML/HTML → HTML", new XmlStateFactory());
      DisplayNameMap.Add("XML/HTML → HTML", "XmlToHtml");
      ExtMap["XML/HTML → HTML"] = new String[] { ".xml", ".html", ".htm", ".dicon", ".config" };

      FactoryMap.Add("JSP/ASP/PHP → HTML", new JspStateFactory());
      DisplayNameMap.Add("JSP/ASP/PHP → HTML", "JspToHtml");
      ExtMap["JSP/ASP/PHP → HTML"] = new String[] { ".jsp", ".phtml", ".php", ".aspx" };

      FactoryMap.Add("Objective-C → HTML", new ObjectiveCStateFactory());
      DisplayNameMap.Add("Objective-C → HTML", "ObjectiveCToHtml");
      ExtMap["Objective-C → HTML"] = new String[] { ".m"};

      // Raised so that more of the ten built-in algorithms are visible without scrolling.
      MaxDropDownItems = 20;
    }
    
    public IInterpreter<T> GetSelectedInterpreter<T>()
    {
      // The cast succeeds only for T = String, matching the items GetItems creates; with nothing
      // selected, SelectedItem is null and the method returns null.
      InterpreterItem <T> item = (InterpreterItem<T>) this.SelectedItem;
      if(item != null) {
        return item.Interpreter;
      }
      return null;
    }

    public IInterpreter<T> GetSelectedInterpreter<T>(string fileName)
    {
      FileInfo info = new FileInfo(fileName);
      // A missing key gives null. For example, "Main.CS" lowers to ".cs" and finds the C#
      // interpreter, while "README" has an empty extension and returns null.
      IInterpreter<T> ret = (IInterpreter<T>) ExtInterpreterMap[info.Extension.ToLower()];
      // With a null interpreter, no item matches in SetSelectedInterpreter, so the current
      // selection is left unchanged.
      SetSelectedInterpreter(ret);
      
      return ret;
    }

    public void SetSelectedInterpreter<T>(IInterpreter<T> interpreter)
    {
      // Matches by reference against the interpreter stored in each item, so only instances built
      // by GetItems can be selected.
      foreach (InterpreterItem<T> item in this.Items)
      {
        if (item.Interpreter == interpreter)
        {
          this.SelectedItem = item;
          break;
        }
      }
    }

    /// <summary>
    /// Items appear in the order of FactoryMap's keys, which for a Hashtable need not be insertion
    /// order; calling this again adds duplicate items and rebuilds the interpreters.
    /// </summary>
    [Obsolete("For DI")]
    public virtual void InitializeComponent()
    {
      Items.AddRange(GetItems());

      if(Items.Count > 0) {
        this.SelectedIndex = 0;
      }
    }

    protected virtual object[] GetItems()
    {
      ArrayList ret = new ArrayList();

      foreach (String name in FactoryMap.Keys)
      {
        // The interpreter's name comes from DisplayNameMap, while the display text stays as the
        // combo box label.
        StringOutTextInterpreter interpreter = new StringOutTextInterpreter(DisplayNameMap[name].ToString());

        interpreter.StateFactory = (Com.Zensalix.SourceConverter.Core.State.Text.ITextStateFactory) FactoryMap[name];
        ret.Add(new InterpreterItem<String>(name, interpreter));
        
        // 拡張子 = アルゴリズムの関連付け
        foreach (String ext in (String[]) ExtMap[name])
        {
          ExtInterpreterMap[ext] = interpreter;
        }
      }

      return ret.ToArray();
    }

    /// <summary>
    /// アイテムのコンテナ
    /// </summary>
    /// <typeparam name="T">インタプリタの型</typeparam>
    protected class InterpreterItem<T>
    {
      public readonly IInterpreter<T> Interpreter;
      public readonly String DisplayName;

      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="dispName">名前</param>
      /// <param name="interp">インタプリタ</param>
      public InterpreterItem(string dispName, IInterpreter<T> interp)
      {
        this.Interpreter = interp;
        this.DisplayName = dispName;
      }

      /// <summary>
      /// ComboBox shows each item through ToString, so the display text is what the user sees.
      /// </summary>
      public override string ToString()
      {
        return DisplayName;
      }
    }
  }
}
