/*
 * Holds the settings for a conversion run and is built by the DI container, which is why its
 * constructors are marked "For DI"; other code reaches the instance through CurrentConfiguration.
 * The constructor loads conf.xml from the conf folder beside the entry assembly. From it, it
 * builds the default HtmlTextTokenProcessor and the view and option settings from the "view" and
 * "option" elements. If that load fails, view and option fall back to defaults and the default
 * processor may stay null. Every other .xml file in the conf folder then becomes a named special
 * processor.
 */
using System;                                       
using System.Collections.Generic;                   
using System.IO;                                    
using Com.Zensalix.Common.Util;                    
using Com.Zensalix.SourceConverter.Core.Processor; 
using System.Xml;                                   
using Com.Zensalix.SourceConverter.Core;

namespace Com.Zensalix.SourceConverter.App.Conf
{
  /// <summary>
  /// 設定を保持する。
  /// </summary>
  public class Configuration
  {
    /// <summary>
    /// 設定ファイルを入れているディレクトリのパス
    /// </summary>
    public static readonly string ConfigDirectoryPath = String.Format("{0}conf", Path.DirectorySeparatorChar);

    /// <summary>
    /// 設定ファイルのパス。
    /// </summary>
    public static readonly string ConfigFilePath = String.Format("{0}{1}{2}", ConfigDirectoryPath, Path.DirectorySeparatorChar, ConfigFileName);

    /// <summary>
    /// 設定ファイルのファイル名
    /// </summary>
    protected const string ConfigFileName = "conf.xml";

    /// <summary>
    /// ターゲットファイルの文字コード
    /// </summary>
    public System.Text.Encoding FileEncoding
    {
      get { return m_fileEncoding; }
      set { m_fileEncoding = value; }
    }

    /// <summary>
    /// 現在適用されている設定を取得する。
    /// </summary>
    public static Configuration CurrentConfiguration
    {
      // Resolved from the container on each call, so it needs AppMain.Container to be set, which
      // happens only after container initialisation in Main.
      get { return (Configuration) AppMain.Container.GetComponent(typeof(Configuration));  }
    }
        
    /// <summary>
    /// 変換に使用するプロセッサ
    /// </summary>
    public TextTokenProcessor DefaultTokenProcessor
    {
      get { return m_defaultTokenProcessor; }
      set { m_defaultTokenProcessor = value; }
    }
        
    /// <summary>
    /// 個々の変換に使うプロセッサ集合へのマップ
    /// </summary>
    public IDictionary<string, TextTokenProcessor> SpecialProcessorMap
    {
      get { return m_specialProcessorMap; }
      set { m_specialProcessorMap = value; }
    }

    /// <summary>
    /// プロセッサ設定
    /// </summary>
    public ViewConfiguration ViewConfiguration
    {
      get { return m_viewConfiguration; }
      set { m_viewConfiguration = value; }
    }

    /// <summary>
    /// オプション設定
    /// </summary>
    public OptionConfiguration OptionConfiguration
    {
      get { return m_optionConfiguration; }
      set { m_optionConfiguration = value; }
    }

    private TextTokenProcessor m_defaultTokenProcessor;
    private ViewConfiguration m_viewConfiguration;
    private OptionConfiguration m_optionConfiguration;
    /// <summary>
    /// Used until the encoding menu replaces it with one of its listed encodings.
    /// </summary>
    private System.Text.Encoding m_fileEncoding = System.Text.Encoding.Default;

    /// <summary>
    /// Starts empty and is filled by ReadSpecialConfig; the setter replaces the whole map.
    /// </summary>
    private IDictionary<string, TextTokenProcessor> m_specialProcessorMap = new Dictionary<string, TextTokenProcessor>();

    /// <summary>
    /// Configuration を初期化する。
    /// </summary>
    [Obsolete("For DI")]
    public Configuration() : this(Utils.EntryAssemblyDirectory + Configuration.ConfigFilePath) {
    }
    
    /// <summary>
    /// Configuration を初期化する。
    /// </summary>
    [Obsolete("For DI")]
    public Configuration(string confPath)
    {
      // The catch-all keeps whatever was assigned before the failure. If parsing "view" throws,
      // DefaultTokenProcessor is already set, and only the null view and option settings are
      // replaced with defaults.
      try {
        XmlDocument confDoc = new XmlDocument();
        confDoc.Load(confPath);
        DefaultTokenProcessor = new HtmlTextTokenProcessor(confDoc);
        this.ViewConfiguration = new ViewConfiguration(confDoc.DocumentElement["view"]);
        this.OptionConfiguration = new OptionConfiguration(confDoc.DocumentElement["option"]);
      }
      catch {
        if (this.ViewConfiguration == null)
          this.ViewConfiguration = new ViewConfiguration();

        if (this.OptionConfiguration == null)
          this.OptionConfiguration = new OptionConfiguration();
      }

      // Runs outside the try, so a missing conf folder or a malformed special file throws out of
      // the constructor.
      ReadSpecialConfig();
    }

    /// <summary>
    /// 特殊な設定を読む
    /// </summary>
    protected void ReadSpecialConfig()
    {
      DirectoryInfo info = new DirectoryInfo(Utils.EntryAssemblyDirectory + Configuration.ConfigDirectoryPath);

      foreach (FileInfo file in info.GetFiles("*.xml")) {
        // Skips the main settings file by an exact, case-sensitive name match.
        if (file.Name == ConfigFileName) continue;
        XmlDocument doc = new XmlDocument();
        doc.Load(file.FullName);
        string name = GetSpecialConfigName(doc.DocumentElement);

        // Falls back to the file name including its extension, for example "java.xml".
        if (name == null) {
          name = file.Name;
        }

        try {
          // A name used twice makes Add throw ArgumentException; the message is logged and the
          // first processor loaded keeps the name.
          SpecialProcessorMap.Add(name, new HtmlTextTokenProcessor(doc));
        } catch (ArgumentException e) {
          Console.WriteLine(e.Message + " (" + name + ")");
        }
      }
    }

    /// <summary>
    /// 特殊設定のIDを読み込む。
    /// </summary>
    /// <param name="elm"></param>
    /// <returns>特殊設定のID。指定がない場合はnull。</returns>
    protected string GetSpecialConfigName(XmlElement elm)
    {
      // An empty name attribute returns "" rather than null, so the file name is not used in that
      // case.
      XmlAttribute nameAttr = elm.Attributes["name"];
      if(nameAttr != null) {
        return nameAttr.Value;
      }

      return null;
    }
  }
}
