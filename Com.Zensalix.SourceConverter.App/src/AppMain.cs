/*
 * Starts the application. If the first argument is "-i" or "-u", it runs Ngen over the bundled
 * assemblies and exits with 0, or with 1 if an exception is thrown, without showing any UI.
 * Otherwise it shows a splash and loads every plugin DLL into the current AppDomain. It then
 * builds the singleton S2 container, includes each plugin dicon file in it, and hands the
 * container to InterpreterFactory. Finally it runs the main frame and destroys the container in a
 * finally block.
 */
using Com.Zensalix.Windows;               
using Seasar.Framework.Container;          
using Seasar.Framework.Container.Factory;  
using System;                              
using System.IO;                           
using System.Windows.Forms;                
using System.Reflection;                   
using Com.Zensalix.Windows.Util;          

namespace Com.Zensalix.SourceConverter.App
{
  /// <summary>
  /// The root class of the application.
  /// </summary>
  sealed class AppMain
  {
    /// <summary>
    /// Root container. It is assigned in Main only after SingletonS2ContainerFactory.Init, so
    /// Container returns null until then.
    /// </summary>
    static IS2Container container;

    /// <summary>
    /// Application dicon container.
    /// </summary>
    public static IS2Container Container
    {
      get { return AppMain.container; }
    }

    public AppMain()
    {
    }

    /// <summary>
    /// Creates the main frame from the DI container.
    /// </summary>
    static MainFrame CreateFrame()
    {
      // Needs SingletonS2ContainerFactory.Init to have run first, so it is called only from Main
      // after initialisation.
      return (MainFrame) SingletonS2ContainerFactory.Container.GetComponent(typeof(MainFrame));
    }
        
    /// <summary>
    /// Enum plugin containers by plugin directory.
    /// </summary>
    static void CreatePluginContainer() {
      // A missing plugin directory is ignored, so the application starts with only the built-in
      // components; each dicon found becomes a child container included into the root.
      try {
        DirectoryInfo info = new DirectoryInfo(PluginPath);

        foreach (FileInfo file in info.GetFiles("*.dicon")) {
          IS2Container pluginContainer = S2ContainerFactory.Create(file.FullName);
          container.Include(pluginContainer);
        }
      }catch(DirectoryNotFoundException) {
      }
    }

    /// <summary>
    /// Reads each plugin DLL fully into memory and loads it from the bytes, so the stream is closed
    /// before the assembly is loaded; Main calls this before the container exists, so plugin
    /// assemblies are already in the domain when the dicon files are read.
    /// </summary>
    static void SetApplicationDomain()
    {
      AppDomain domain = AppDomain.CurrentDomain;
      DirectoryInfo info = new DirectoryInfo(PluginPath);

      try {
        foreach (FileInfo file in info.GetFiles("*.dll"))
        {
          byte[] buf;
          using (FileStream stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
          {
            buf = new byte[stream.Length];
            stream.Read(buf, 0, buf.Length);
          }
          domain.Load(buf);
        }
      } catch (DirectoryNotFoundException) {
      }
    }

    static string PluginPath {
      get{
        // Example: an entry assembly at app\SourceConverter.exe gives app\plugin.
        return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + Path.DirectorySeparatorChar + "plugin";
      }
    }

    /// <summary>
    /// アセンブリのNgenを行う。
    /// </summary>
    /// <param name="isInstall">trueならNgen、falseならNgen ~ を行う。</param>
    static void Ngen(bool isInstall)
    {
      // Every DLL under the lib folder is processed, then SourceConverterCore.dll beside the
      // executable; a missing lib folder throws, which Main reports as exit code 1.
      string entryDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
      DirectoryInfo libDir = new DirectoryInfo(entryDir +  Path.DirectorySeparatorChar + "lib");

      foreach (FileInfo file in libDir.GetFiles("*.dll"))
      {
        EnvironmentUtil.Ngen(file.FullName, isInstall);
      }

      EnvironmentUtil.Ngen(entryDir + Path.DirectorySeparatorChar + "SourceConverterCore.dll", isInstall);
    }

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
      // Any other first argument falls through to normal GUI startup.
      if(args.Length > 0) {
        try{
          switch(args[0])
          {
            case "-i":
              AppMain.Ngen(true);
              return 0;
            case "-u":
              AppMain.Ngen(false);
              return 0;
          }
        }
        catch (Exception e) {
          System.Console.WriteLine(e.Message);
          return 1;
        }
      }

      // The splash is shown before the slow steps, so its StatusText can report each stage below.
      SplashWindow splash = SplashWindow.ShowSplash();
      SetApplicationDomain();

      try {
        splash.StatusText = "コンテナの初期化中";
        SingletonS2ContainerFactory.ConfigPath = "Com.Zensalix.SourceConverter.Dicons.App.dicon";
        SingletonS2ContainerFactory.Init();
        AppMain.container = SingletonS2ContainerFactory.Container;

        // プラグインを読み込む
        splash.StatusText = "プラグインの初期化中";
        AppMain.CreatePluginContainer();

        // Set after plugins are included, so components from plugin dicons are reachable through
        // the factory.
        InterpreterFactory.Container = container;

        splash.StatusText = "フレームの初期化中";
        // The using block disposes the frame once Application.Run returns after the window closes.
        using (MainFrame frame = CreateFrame()) {
          // VisualStyle を有効に
          Application.EnableVisualStyles();
          // 見よ！
          Application.Run(frame);
        }
        return 0;
      }
      finally {
        // Runs even when startup throws; if container initialisation itself failed, container is
        // still null here and the original error goes on.
        if (container != null) container.Destroy();
      }
    }
  }
}
