/*
 * A tool strip holding the application's menus. Its menus are built by InitializeComponent, which
 * the DI container calls, and Configuration must be set before that because building the encoding
 * list reads it. The open and copy items only raise FileOpenClicked and CopyConvertedClicked for
 * the hosting form to handle. Encoding and option items write straight into the shared
 * Configuration. Their check marks are refreshed from Configuration each time their drop-down
 * opens, so changes made elsewhere are shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Com.Zensalix.Common.Util;
using Com.Zensalix.SourceConverter.App.Conf;

namespace Com.Zensalix.SourceConverter.App.Controls
{
  /// <summary>
  /// メニュー部分です。
  /// </summary>
  /// <seealso cref="ToolStrip"/>
  public class SourceConverterMenu : ToolStrip
  {
    /// <summary>
    /// コンフィグレーション
    /// </summary>
    public Configuration Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }

    private Configuration m_configuration;
    /// <summary>
    /// Backing delegates for the two events' explicit add/remove accessors; they are raised with
    /// this menu as the sender.
    /// </summary>
    private EventHandler fileOpenClicked;
    private EventHandler copyConvertedClicked;

    /// <summary>
    /// ファイルのオープンを要求。
    /// </summary>
    public event EventHandler FileOpenClicked
    {
      add
      {
        fileOpenClicked += value;
      }
      remove
      {
        fileOpenClicked -= value;
      }
    }

    /// <summary>
    /// 変換後のソースのコピーを要求する。
    /// </summary>
    public event EventHandler CopyConvertedClicked
    {
      add
      {
        copyConvertedClicked += value;
      }
      remove
      {
        copyConvertedClicked -= value;
      }
    }

    /// <summary>
    /// 初期化処理を行う。
    /// </summary>
    public SourceConverterMenu()
    {
    }

    [Obsolete("For DI")]
    public void InitializeComponent()
    {
      Items.Add(CreateFileMenu("ファイル(&F)"));
      Items.Add(CreateEditMenu("編集(&E)"));
      Items.Add(CreateOptionMenu("オプション(&O)"));
      Items.Add(CreateHelpMenu("ヘルプ(&H)"));
    }

    ToolStripMenuItem CreateFileMenu(string label)
    {
      ToolStripMenuItem ret = new ToolStripMenuItem(label);
      ToolStripMenuItem encMenu = new ToolStripMenuItem("エンコード(&E)", null, CreateEncodeMenus());
      ret.DropDownItems.Add(CreateMenuItem("開く(&O)...", new EventHandler(this.OnMenuFileOpen)));
      ret.DropDownItems.Add(encMenu);
      ret.DropDownItems.Add(new ToolStripSeparator());
      ret.DropDownItems.Add(CreateMenuItem("設定ファイルを開く(&M)", new EventHandler(this.OnMenuSettingOpen)));
      ret.DropDownItems.Add(CreateMenuItem("スタイルシートを開く(&C)", new EventHandler(this.OnMenuStyleOpen)));
      ret.DropDownItems.Add(new ToolStripSeparator());
      ret.DropDownItems.Add(CreateMenuItem("終了(&X)", new EventHandler(this.OnMenuExit)));

      // Check marks are set once when the list is built and then re-synced on every open, since
      // FileEncoding can change after construction.
      encMenu.DropDownOpened += new EventHandler(OnMenuEncodingOpened);
      
      return ret;
    }

    ToolStripMenuItem CreateEditMenu(string label)
    {
      ToolStripMenuItem ret = new ToolStripMenuItem("編集(&E)");
      ret.DropDownItems.Add(CreateMenuItem("変換後のソースをコピーする(&O)...", new EventHandler(this.OnMenuCopyConverted)));

      return ret;
    }

    ToolStripMenuItem CreateMenuItem(string name, EventHandler handler)
    {
      // Text-only display keeps the items free of image space because no image is passed.
      return new ToolStripMenuItem(name, null, handler) { DisplayStyle = ToolStripItemDisplayStyle.Text };
    }
    
    ToolStripMenuItem[] CreateEncodeMenus()
    {
      // GetEncoding throws for a name the runtime does not support, which would stop the menu from
      // being built.
      Encoding[] encodings = new Encoding[]{
        Encoding.GetEncoding("shift_jis"),
        Encoding.GetEncoding("iso-2022-jp"),
        Encoding.GetEncoding("euc-jp"),
        Encoding.GetEncoding("utf-8"),
        Encoding.GetEncoding("unicodefffe"),
        Encoding.ASCII
      };

      ToolStripMenuItem[] ret = new ToolStripMenuItem[encodings.Length];

      for(int i = 0; i < encodings.Length; i++) {
        ret[i] = CreateMenuItem(encodings[i].EncodingName, new EventHandler(this.OnMenuEncoding));
        // Tag carries the Encoding object, which OnMenuEncoding assigns and the check logic
        // compares.
        ret[i].Tag = encodings[i];

        // Encoding does not overload ==, so this compares references, and an equal but separate
        // Encoding instance leaves every item unchecked.
        if(Configuration.FileEncoding == encodings[i]) {
          ret[i].Checked = true;
        }
      }

      return ret;
    }

    ToolStripMenuItem CreateOptionMenu(string label)
    {
      ToolStripMenuItem ret = new ToolStripMenuItem(label);
      ret.DropDownItems.Add(CreateOptionConvertMenu("変換(&C)"));

      return ret;
    }

    ToolStripMenuItem CreateOptionConvertMenu(string label)
    {
      ToolStripMenuItem ret = new ToolStripMenuItem(label);

      // Each handler only flips its flag; check marks are applied by the DropDownOpened handler
      // below rather than here.
      ToolStripMenuItem autoExt = CreateMenuItem("ファイルを自動判別する(&A)", (sender, e) => { Configuration.OptionConfiguration.IsAutoExtension = !Configuration.OptionConfiguration.IsAutoExtension; });
      ToolStripMenuItem delSpace = CreateMenuItem("行頭のスペースを最適化する(&D)", (sender, e) => { Configuration.OptionConfiguration.IsOptimizeHeadSpace = !Configuration.OptionConfiguration.IsOptimizeHeadSpace; });
      ToolStripMenuItem useSpecial = CreateMenuItem("個別設定を使用する(&P)", (sender, e) => { Configuration.OptionConfiguration.IsSpecialSetting = !Configuration.OptionConfiguration.IsSpecialSetting; });
      ToolStripMenuItem autoView = CreateMenuItem("変換後にプレビューを表示する(&T)", (sender, e) => { Configuration.OptionConfiguration.IsAutoPreview = !Configuration.OptionConfiguration.IsAutoPreview; });
      ToolStripMenuItem autoClip = CreateMenuItem("変換後にソースをクリップボードにコピーする(&C)", (sender, e) => { Configuration.OptionConfiguration.IsAutoClipboard = !Configuration.OptionConfiguration.IsAutoClipboard; });

      ret.DropDownItems.Add(autoExt);
      ret.DropDownItems.Add(delSpace);
      ret.DropDownItems.Add(useSpecial);
      ret.DropDownItems.Add(autoView);
      ret.DropDownItems.Add(autoClip);

      ret.DropDownOpened += delegate {
        autoExt.Checked = Configuration.OptionConfiguration.IsAutoExtension;
        delSpace.Checked = Configuration.OptionConfiguration.IsOptimizeHeadSpace;
        useSpecial.Checked = Configuration.OptionConfiguration.IsSpecialSetting;
        autoView.Checked = Configuration.OptionConfiguration.IsAutoPreview;
        autoClip.Checked = Configuration.OptionConfiguration.IsAutoClipboard;
      };

      return ret;
    }

    ToolStripMenuItem CreateHelpMenu(string label)
    {
      ToolStripMenuItem ret = new ToolStripMenuItem(label);
      // Casts the top-level control to Form, so the menu must be hosted in a Form when the item is
      // clicked.
      ret.DropDownItems.Add(CreateMenuItem("バージョン情報", (sender, e) => { VersionInfo.Show((Form)this.TopLevelControl, this); }));

      return ret;
    }

    void OnMenuSettingOpen(object sender, EventArgs e)
    {
      String path = Utils.EntryAssemblyDirectory + Configuration.ConfigFilePath;

      if (File.Exists(path))
      {
        // Process.Start opens the file with whatever program the shell associates with .xml.
        Process.Start(path);
      }
      else
      {
        MessageBox.Show("設定ファイル " + path + " の読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    void OnMenuStyleOpen(object sender, EventArgs e)
    {
      // Example: the style sheet is expected at \conf\style.css under the entry assembly
      // directory.
      String path = Utils.EntryAssemblyDirectory + Configuration.ConfigDirectoryPath + Path.DirectorySeparatorChar + "style.css";

      if (File.Exists(path))
      {
        Process.Start(path);
      }
      else
      {
        MessageBox.Show("スタイルシート " + path + " の読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    void OnMenuExit(object sender, EventArgs e)
    {
      // Application.Exit ends Application.Run in Main, after which the frame is disposed and the
      // container destroyed.
      Application.Exit();
    }

    void OnMenuEncoding(object sender, EventArgs e)
    {
      ToolStripMenuItem mi = (ToolStripMenuItem)sender;

      Configuration.FileEncoding = (Encoding)mi.Tag;
    }

    void OnMenuEncodingOpened(object sender, EventArgs e)
    {
      ToolStripMenuItem menuEnc = (ToolStripMenuItem)sender;

      foreach(ToolStripMenuItem subMenu in menuEnc.DropDownItems) {
        // Tag is typed object here, so this is a reference comparison with the configured
        // Encoding.
        subMenu.Checked = (Configuration.FileEncoding == subMenu.Tag);
      }
    }

    void OnMenuFileOpen(object sender, EventArgs e)
    {
      // With no subscribers the click does nothing.
      if(fileOpenClicked != null) {
        fileOpenClicked(this, e);
      }
    }

    void OnMenuCopyConverted(object sender, EventArgs e)
    {
      if (copyConvertedClicked != null) {
        copyConvertedClicked(this, e);
      }
    }
  }
}
