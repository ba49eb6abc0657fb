namespace TeltaTro.Application
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Diagnostics.CodeAnalysis;
   using System.IO;
   using System.Linq;
   using System.Threading;
   using System.Windows;
   using System.Windows.Interop;
   using System.Xml.Serialization;

   using TeltaTro.Application.Properties;
   using TeltaTro.Commands;
   using TeltaTro.Controls;
   using TeltaTro.MelsaNex;
   using TeltaTro.MelsaNex.Controls.Layout.UndoRedo;
   using TeltaTro.MelsaNex.Dialogs;
   using TeltaTro.MelsaNex.FileIO;
   using TeltaTro.MelsaNex.Interop;
   using TeltaTro.MelsaNex.MiSense;
   using TeltaTro.Types;

   using galnebex;
   using miui;
   using TeltaTro.Constants;
    using TeltaTro.MelsaNex.MiLiApiClient;

    /// <summary>
    /// TeltaTro Core related properties and methods
    /// </summary>
    public static class TeltaTroCore
   {
      /// <summary>
      /// Name of the dynamic resource file.
      /// </summary>
      private const string _dynamicResourceFile = "TELTATROPRO.MNU";

      /// <summary>
      /// Whether the core has already been shut down.
      /// </summary>
      private static bool _bIsDisposed;

      #region Public Properties

      /// <summary>
      /// Gets or sets TeltaTro Pro title string containing version details.
      /// </summary>
      public static string TeltaTroTitleStringWithVersion { get; internal set; }
      #endregion Public Properties

      #region Internal Properties
      /// <summary>
      /// Gets or sets UI locale.
      /// </summary>
      internal static string _uiLocale { get; set; }

      /// <summary>
      /// Gets or sets application locale.
      /// </summary>
      internal static string _appLocale { get; set; }

      /// <summary>
      /// Gets or sets system charset.
      /// </summary>
      internal static string _systemCharset { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to replace invalid characters with their associated numeric references.
      /// </summary>
      internal static bool _ignoreState { get; set; }

      /// <summary>
      /// Gets or sets dbms insert batch size.
      /// </summary>
      internal static string _dbmsInsertBatchSize { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether welcome window is shown on application start.
      /// </summary>
      public static bool PreventDisplayOfWelcomeWindow { get; set; }

      /// <summary>
      /// Gets or sets application window state on startup.
      /// </summary>
      internal static WindowState ApplicationWndStateMinOrMax { get; set; }
      #endregion Internal Properties

      #region Public Methods

      /// <summary>
      /// Checks if the given argument arg matches any of the command line options specified in options.
      /// </summary>
      /// <param name="arg">
      /// The command line string to compare. 
      /// </param>
      /// <param name="options">
      /// The set of options to which the given argument must be compared with.
      /// </param>
      /// <returns>
      /// True, if the command line string matches one or more items in the options set, false otherwise.
      /// </returns>
      public static bool MatchesAny(string arg, params string[] options)
      {
         // Returns false for a null argument or a null option set. An option matches only if the
         // whole argument is equal to it, ignoring case.
         return arg != null && options != null && options.Any(p => string.Compare(p, arg, StringComparison.OrdinalIgnoreCase) == 0);
      }

      /// <summary>
      /// Checks if the given argument arg matches any of the command line options -option or /option specified in options.
      /// </summary>
      /// <param name="arg">
      /// The command line string to compare. 
      /// </param>
      /// <param name="options">
      /// The set of options to which the given argument must be compared with.
      /// </param>
      /// <returns>
      /// True, if the command line string matches one or more items in the options set, false otherwise.
      /// </returns>
      public static bool IsCmdLineArg(string arg, params string[] options)
      {
         // An argument matches when it is "-" or "/" followed by an option name, compared without
         // regard to case; "/regserver" matches "RegServer". A null argument never matches.
         return options.Aggregate(false, (current, option) => current || MatchesAny(arg, new[] { "-" + option, "/" + option }));
      }

      /// <summary>
      /// Checks if the start of the given argument arg matches any of the command line options specified in options.
      /// </summary>
      /// <param name="arg">
      /// The command line string to compare. 
      /// </param>
      /// <param name="options">
      /// The set of options to which the given argument must be compared with.
      /// </param>
      /// <returns>
      /// True, if the start of command line string matches one or more items in the options set, false otherwise.
      /// </returns>
      public static bool StartsWith(string arg, params string[] options)
      {
         // This is a prefix test that ignores case; every option is a prefix of itself.
         return arg != null && options != null && options.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase));
      }

      /// <summary>
      /// Processes the command line arguments and starts the Core Controller.
      /// </summary>
      /// <param name="cmdLine">
      /// The command line arguments.
      /// </param>
      /// <returns>
      /// True, if the application is to be shown.
      /// </returns>
      public static bool StartUp(string[] cmdLine)
      {
         StartUpArguments startUpArguments = ProcessCommmandLine(cmdLine);

         return StartCoreController(startUpArguments);
      }

      /// <summary>
      /// Process the command line arguments to set flags.
      /// </summary>
      /// <param name="cmdLine">
      /// The command line arguments.
      /// </param>
      /// <returns>
      /// A StartUpArguments object.
      /// </returns>
      public static StartUpArguments ProcessCommmandLine(string[] cmdLine)
      {
         StartUpArguments startUpArguments = new StartUpArguments();
         // The static switch state is reset at the start of every call, so a second call begins
         // from the defaults rather than from the previous run. The locale and charset values are
         // not reset.
         _ignoreState = false;
         ApplicationWndStateMinOrMax = WindowState.Normal;
         PreventDisplayOfWelcomeWindow = false;

         if (cmdLine != null)
         {
            foreach (string arg in cmdLine)
            {
               bool isArgProcessed = false;
               string modifiedArg = arg;
               // Arguments containing spaces are quoted so that they stay a single token once all
               // arguments are joined into one string for the engine.
               if (arg.Contains(' '))
               {
                  modifiedArg = "\"" + arg + "\"";
               }

               if (IsCmdLineArg(arg, "RegServer"))
               {
                  startUpArguments.ExitAfterInit = true;
                  startUpArguments.RegServer = true;
               }

               if (IsCmdLineArg(arg, "UnregServer"))
               {
                  startUpArguments.ExitAfterInit = true;
                  startUpArguments.UnRegServer = true;
               }

               // This argument is used for preventing the display of modal windows, like messageboxes when TeltaTro Pro is used in a unit 
               // testing environment.
               if (IsCmdLineArg(arg, "UnitTestMode"))
               {
                  startUpArguments.UnitTestMode = true;
               }

               if (IsCmdLineArg(arg, "LicenseTransfer", "BorrowLicense", "ActivateLicenseFile", "ActivateExtensionLicenseFile", "ReturnLicense", "ActivateLicense"))
               {
                  startUpArguments.ExitAfterInit = true;
               }

               if (IsCmdLineArg(arg, "Server", "Automation", "Embedding"))
               {
                  startUpArguments.Visible = false;
                  PreventDisplayOfWelcomeWindow = true;
               }

               if (IsCmdLineArg(arg, "NoSplash"))
               {
                  startUpArguments.NoSplash = true;
                  PreventDisplayOfWelcomeWindow = true;
               }

               // The value starts after the 13-character prefix "-WindowState=" or
               // "/WindowState=". "min" also forces no splash and hides the welcome window. Any
               // value other than "min" or "max" leaves the state at Normal. The switch itself is
               // never passed on to the engine.
               if (new[] { "-WindowState=", "/WindowState=" }.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
               {
                  string windowState = arg.Substring(13);
                  if (string.Equals(windowState, "min", StringComparison.OrdinalIgnoreCase))
                  {
                     // For "min", "/NoSplash " is added to the engine arguments, so the engine
                     // also skips its splash screen even though the WindowState switch itself is
                     // not forwarded.
                     startUpArguments.Arguments += "/NoSplash ";
                     startUpArguments.NoSplash = true;
                     PreventDisplayOfWelcomeWindow = true;
                     ApplicationWndStateMinOrMax = WindowState.Minimized;
                  }
                  else if (string.Equals(windowState, "max", StringComparison.OrdinalIgnoreCase))
                  {
                     ApplicationWndStateMinOrMax = WindowState.Maximized;
                  }

                  isArgProcessed = true;
               }

               if (new[] { "-UiLocale=", "/UiLocale=" }.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
               {
                  // The prefix lengths are 10 for "-UiLocale=", 11 for "-AppLocale=" and 15 for
                  // "-SystemCharset=". Each value is stored for the engine and the switch is not
                  // forwarded.
                  _uiLocale = arg.Substring(10);
                  isArgProcessed = true;
               }

               if (new[] { "-AppLocale=", "/AppLocale=" }.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
               {
                  _appLocale = arg.Substring(11);
                  isArgProcessed = true;
               }

               if (new[] { "-RemainOffline", "/RemainOffline" }.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
               {
                   CommerceCloudUserInfo.RemainOffline = true;
                  isArgProcessed = true;
               }

               if (new[] { "-SystemCharset=", "/SystemCharset=" }.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
               {
                  _systemCharset = arg.Substring(15);
                  isArgProcessed = true;
               }

               // Args - 'OSCharset' is deprecated
               if (new[] { "-OSCharset=", "/OSCharset=" }.Any(p => arg.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
               {
                  isArgProcessed = true;
               }

               if (IsCmdLineArg(arg, "IgnoreState"))
               {
                  _ignoreState = true;
               }

               if (IsCmdLineArg(arg, "LayoutUndo"))
               {
                   UndoActivation.IsActive = true;
                   isArgProcessed = true;
               }
               if (IsCmdLineArg(arg, "LayerControlDataBinding"))
               {
                   LcLayerTreeConfig.UseDataBinding = true;
                   isArgProcessed = true;
               }

               // Any argument without a leading "/" or "-", such as a document path or an empty
               // string, hides the welcome window.
               if (!StartsWith(arg, "/", "-"))
               {
                  PreventDisplayOfWelcomeWindow = true;
               }

               // Switches that are not marked as processed, including RegServer, NoSplash and
               // IgnoreState, are still forwarded to the engine. Each one is followed by a single
               // space, so "a b" arrives as "\"a b\" ".
               if (!isArgProcessed)
               {
                  startUpArguments.Arguments = startUpArguments.Arguments + modifiedArg + " ";
               }
            }
         }

         return startUpArguments;
      }

      /// <summary>
      /// Start Core Controller.
      /// </summary>
      /// <param name="startUpArguments">Start up arguments.</param>
      /// <returns>True if the application is to be shown.</returns>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
      public static bool StartCoreController(StartUpArguments startUpArguments)
      {
         if (MICore.Instance.CoreController == null)
         {
            RunTimeConditionalCodeInfo.NewUx = true;
            RunTimeConditionalCodeInfo.IsTeltaTroProExe = TeltaTroApplication._sIsTeltaTroPro;

            try
            {
               // The EFAL folder is put at the front of PATH so that native loads made later
               // during engine start-up find its libraries before any other copy on the path. If
               // the executable path cannot be read or PATH cannot be set, the exception is
               // swallowed and start-up continues with the PATH unchanged.
               string efalPath = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "EFAL\\");
               if (File.Exists(Path.Combine(efalPath, "EFAL.dll")))
               {
                  string envPath = Environment.GetEnvironmentVariable("PATH");
                  envPath = efalPath + ";" + envPath;
                  Environment.SetEnvironmentVariable("PATH", envPath);
               }
            }
            catch
            {
            }

            InteropUtility.UiLocale = _uiLocale;
            InteropUtility.AppLocale = _appLocale;
            InteropUtility.SystemCharset = _systemCharset;

            // Standard Edition
            if (!TeltaTroApplication._sIsTeltaTroPro)
            {
               // The Standard Edition always starts the engine without a splash screen. Forwarded
               // arguments already end with a space, so the appended switch stays a separate
               // token.
               if (!startUpArguments.NoSplash)
               {
                  startUpArguments.Arguments += "/NoSplash";
               }
            }

            Thread teltaTroPro1_5XmlSerialization = null;

            // if not exiting, then start up xml deserialization (speeds up application start up considerably)
            if (!startUpArguments.ExitAfterInit)
            {
               // Building these XmlSerializer instances is slow, so it runs on a worker thread
               // while the engine initializes on this thread. The instances are discarded; only
               // the warm-up matters. Errors are swallowed because a failure here only loses the
               // speed-up. The thread is not started when the process will exit straight after
               // initialization.
               teltaTroPro1_5XmlSerialization = new Thread(
                  () =>
                  {
                     try
                     {
                        new XmlSerializer(typeof(List<TeltaTroProCommand>));
                        new XmlSerializer(typeof(List<TeltaTroProContextMenu>));
                     }
                     catch
                     {
                     }
                  });
               teltaTroPro1_5XmlSerialization.Start();
            }

            bool bExitBecauseFirstTimeInstall;
            // Initialize returns 0 on success. The out flag reports a first-time install, in which
            // case the window is kept hidden even when initialization succeeded.
            bool retval = MICore.Instance.Initialize(startUpArguments.Arguments, !TeltaTroApplication._sIsTeltaTroPro, out bExitBecauseFirstTimeInstall) == 0;

            // If serialization thread is running, then wait for a maximum of 1 sec for it to complete before exiting the main thread
            if (!startUpArguments.ExitAfterInit)
            {
               if (teltaTroPro1_5XmlSerialization != null && teltaTroPro1_5XmlSerialization.IsAlive)
               {
                  // The join waits at most 1000 ms, so a slow warm-up cannot hold up start-up for
                  // long. If it is still running afterwards, it keeps going in the background.
                  teltaTroPro1_5XmlSerialization.Join(1000);
               }
            }

            teltaTroPro1_5XmlSerialization = null;

            // A first-time install overrides any earlier visibility decision.
            if (bExitBecauseFirstTimeInstall)
            {
               startUpArguments.Visible = false;
            }

            if (retval)
            {
               if (startUpArguments.RegServer)
               {
                  try
                  {
                     // Creating or deleting an event-log source needs administrative rights.
                     // Failures are swallowed so that registration still exits normally. A null
                     // log name places the source in the Application log.
                     if (!EventLog.SourceExists("TeltaTro Pro"))
                     {
                        EventLog.CreateEventSource("TeltaTro Pro", null);
                     }
                  }
                  catch
                  {
                  }
               }

               if (startUpArguments.UnRegServer)
               {
                  try
                  {
                     EventLog.DeleteEventSource("TeltaTro Pro");
                  }
                  catch
                  {
                  }
               }
            }

            // This path is taken when initialization failed or when a registration or licence
            // switch was given. The finally block always calls Environment.Exit(0), so the process
            // ends with exit code 0 even if ShutDown throws, and the return value never reaches a
            // caller.
            if (!retval || startUpArguments.ExitAfterInit)
            {
               try
               {
                  ShutDown(false, startUpArguments.ExitAfterInit);
                  return true;
               }
               catch (Exception)
               {
               }
               finally
               {
                  System.Environment.Exit(0);
               }
            }
            else
            {
               // These assignments depend on a successful Initialize, since CoreController is read
               // from it here.
               MapBasicCommand.CommandController = MICore.Instance.CoreController;
               TeltaTroTitleStringWithVersion = MICore.Instance.CoreController.GetTitleStringWithVersion();

               TeltaTroInternal._teltaTro = new TeltaTroCommandController();

               string dynResFile = MICore.SearchForFile(_dynamicResourceFile, (int)WorkspaceIOType.DynamicResource, false);
               // If the resource file cannot be found, the bare file name is kept so that later
               // lookups still have a name to work with.
               TeltaTroInternal.DynamicResourceFile = !string.IsNullOrWhiteSpace(dynResFile) ? dynResFile : _dynamicResourceFile;

               int insertBatchSize;
               // If the size is unset or not a number, it falls back to 25; zero or negative
               // values are raised to 1. For example, "abc" gives 25, "0" gives 1 and "-5" gives
               // 1.
               if (!Int32.TryParse(_dbmsInsertBatchSize, out insertBatchSize))
               {
                  insertBatchSize = 25;
               }

               MICore.Instance.CoreController.SetDBMSInsertBatchSize(insertBatchSize > 0 ? insertBatchSize : 1);
            }
         }

         // This also runs when the controller already existed, so every call re-creates the usage
         // logger and logs another startup event.
         InitializeUsageLogger();

         return startUpArguments.Visible;
      }

      /// <summary>
      /// Checks if the raster license has been obtained.
      /// </summary>
      /// <returns>
      /// True, if raster license is obtained and false otherwise.
      /// </returns>
      public static bool IsRasterLicensed()
      {
         return IsRasterLicensed(null);
      }

      /// <summary>
      /// Checks if the raster license has been obtained.
      /// </summary>
      /// <param name="oemPlanName">
      /// The plan name of the OEM.
      /// </param>
      /// <returns>
      /// True, if raster license is obtained and false otherwise.
      /// </returns>
      public static bool IsRasterLicensed(string oemPlanName)
      {
          // The result is cached on the first call, so a plan name passed on any later call has no
          // effect. The parameterless overload passes null.
          if (!_bIsRasterLicense.HasValue)
          {
              _bIsRasterLicense = MICore.HasAdvancedLicense(oemPlanName);
          }

          return _bIsRasterLicense.HasValue && _bIsRasterLicense.Value;
      }

      private static bool? _bIsRasterLicense = null;

      /// <summary>
      /// Checks whether the given feature is licensed.
      /// </summary>
      /// <param name="featureName">
      /// The name of the feature.
      /// </param>
      /// <returns>
      /// True, if the feature is licensed; false otherwise.
      /// </returns>
      public static bool IsFeatureLicensed(string featureName)
      {
         // An empty or whitespace name is treated as unlicensed without asking the core.
         return !string.IsNullOrWhiteSpace(featureName) && MICore.IsFeatureLicensed(featureName);
      }

      /// <summary>
      /// Shut down the application.
      /// </summary>
      /// <param name="interactive">
      /// Whether current execution context is interactive or not.
      /// </param>
      /// <param name="bExitAfterInit">
      /// Whether to exit after initialization or not.
      /// </param>
      /// <returns>
      /// True, if shutdown is successful.
      /// </returns>
      public static bool ShutDown(bool interactive, bool bExitAfterInit = false)
      {
         // Changing Default value of _bIsDisposed (false) to true so that our core dispose function does not get executed twice.
         if (_bIsDisposed)
         {
            return true;
         }

         bool retVal = true;

         // When the process exits straight after initialization, the quit query and the event
         // unsubscription are skipped. Only the core shutdown below runs.
         if (MICore.Instance.CoreController != null && !bExitAfterInit)
         {
            retVal = MICore.Instance.CoreController.QueryQuit(interactive);

            if (retVal)
            {
               // Events must be unsubscribed before Quit, so that the host window does not receive
               // engine events during teardown.
               UnsubscribeEvents();

               if (MapBasicCommand.CommandController != null)
               {
                  ToolManagerControl.RunningPrograms.Clear();
               }

               MICore.Instance.CoreController.Quit();
            }
         }

         // The disposed flag is set only when the quit was accepted. A refused quit leaves the
         // core running and lets ShutDown be called again. The method returns the quit result.
         if (retVal)
         {
            MICore.Instance.Shutdown();
            _bIsDisposed = true;
            ConstantsC.SetIsDisposed(_bIsDisposed);
         }

         return retVal;
      }

      /// <summary>
      /// Initialize the TeltaTro module.
      /// </summary>
      /// <param name="win">
      /// The main window.
      /// </param>
      /// <param name="integratedMappingApplication">
      /// The instance of IIntegratedMappingApplication to be used as the external factory.
      /// </param>
      /// <returns>
      /// The ITeltaTroApplication instance
      /// </returns>
      public static ITeltaTroApplication Initialize(Window win, IIntegratedMappingApplication integratedMappingApplication)
      {
         if (MICore.Instance.CoreController == null)
         {
            // A single empty argument starts the engine with no switches. Because it has no
            // leading "-" or "/", it also hides the welcome window.
            StartUp(new string[] { "" });
         }

         MapBasicCommand.CommandController = MICore.Instance.CoreController;

         var applicationEvents = new ApplicationEvents();
         TeltaTroApplication.Instance = new TeltaTroApplication(win, applicationEvents, integratedMappingApplication);
         TeltaTroProApplication.ApplicationInstance = TeltaTroApplication.Instance;
         // The application instance must exist before SubscribeToEvents runs, because that method
         // does nothing while TeltaTroApplication.Instance is null.
         MICore.Instance.SetMainWindow(win, TeltaTroApplication.Instance);

         SubscribeToEvents();

         return TeltaTroApplication.Instance;
      }

      /// <summary>
      /// Initialize the TeltaTro module with a WinForm window.
      /// </summary>
      /// <param name="winFormHandle">
      /// The WinForm Main window handle.
      /// </param>
      /// <param name="integratedMappingApplication">
      /// The instance of IIntegratedMappingApplication to be used as the external factory.
      /// </param>
      /// <returns>
      /// The ITeltaTroApplication instance
      /// </returns>
      public static ITeltaTroApplication Initialize(IntPtr winFormHandle, IIntegratedMappingApplication integratedMappingApplication)
      {
         if (MICore.Instance.CoreController == null)
         {
            bool bTemp;
            // The WinForms path starts the engine directly, with no command-line processing, no
            // usage logger and no Standard Edition no-splash switch.
            MICore.Instance.Initialize(String.Empty, !TeltaTroApplication._sIsTeltaTroPro, out bTemp);
         }

         MapBasicCommand.CommandController = MICore.Instance.CoreController;

         var applicationEvents = new ApplicationEvents();
         TeltaTroApplication.Instance = new TeltaTroApplication(winFormHandle, applicationEvents, integratedMappingApplication);
         TeltaTroProApplication.ApplicationInstance = TeltaTroApplication.Instance;
         MICore.Instance.SetMainWindowHandle(winFormHandle, TeltaTroApplication.Instance);

         SubscribeToEvents();

         return TeltaTroApplication.Instance;
      }

      /// <summary>
      /// Subscribe events.
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
         Justification = "Subscribing events, need to subscribe individually")]
      [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", 
         MessageId = "TeltaTro.Commands.TeltaTroCommandController.LayerControlItemsAdded")]
      [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", 
         MessageId = "TeltaTro.Commands.TeltaTroCommandController.LayerControlItemsRemoved")]
      [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", 
         MessageId = "TeltaTro.Commands.TeltaTroCommandController.LayerControlItemsChanged")]
      private static void SubscribeToEvents()
      {
         // Every handler added here must have a matching removal in UnsubscribeEvents, or the
         // engine keeps the application instance alive through the event broker. Nothing is
         // subscribed if the broker or the application instance is missing.
         if (MICore.Instance?.EventBroker != null && TeltaTroApplication.Instance != null)
         {
            MICore.Instance.EventBroker.WindowTitleChanged += TeltaTroApplication.Instance.EventBroker_WindowTitleChanged;

            MICore.Instance.EventBroker.LayerAdded += TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LayerRemoved += TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LayerChanged += TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LayerFilterChanged += TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.GroupLayerChanged += TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.GroupLayerRemoved += TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LcStateChanged += TeltaTroApplication.Instance.EventBroker_LcStateChanged;

            // Table events
            MICore.Instance.EventBroker.TableOpened += TeltaTroApplication.Instance.EventBroker_TableOpened;
            MICore.Instance.EventBroker.MultipleTablesOpened += TeltaTroApplication.Instance.EventBroker_MultipleTablesOpened;
            MICore.Instance.EventBroker.TableClosed += TeltaTroApplication.Instance.EventBroker_TableClosed;
            MICore.Instance.EventBroker.TableRenamed += TeltaTroApplication.Instance.EventBroker_TableRenamed;
            MICore.Instance.EventBroker.TableChanged += TeltaTroApplication.Instance.EventBroker_TableChanged;
            MICore.Instance.EventBroker.TableBeginPack += TeltaTroApplication.Instance.EventBroker_TableBeginPack;
            MICore.Instance.EventBroker.TableEndPack += TeltaTroApplication.Instance.EventBroker_TableEndPack;

            // Application events
            MICore.Instance.EventBroker.ApplicationClosing += TeltaTroApplication.Instance.EventBroker_ApplicationClosing;
            MICore.Instance.EventBroker.ApplicationQuit += TeltaTroApplication.Instance.EventBroker_ApplicationQuit;
            MICore.Instance.EventBroker.ApplicationStarting += TeltaTroApplication.Instance.EventBroker_ApplicationStarting;

            MICore.Instance.EventBroker.LayerSelectionChanged += TeltaTroApplication.Instance.EventBroker_LayerSelectionChanged;

            MICore.Instance.EventBroker.TempColumnAddedToTable += TeltaTroApplication.Instance.EventBroker_TempColumnAddedToTable;

            MICore.Instance.EventBroker.CloseAllExecuted += TeltaTroApplication.Instance.EventBroker_CloseAllExecuted;

            // Layout events
            MICore.Instance.EventBroker.LayoutFrameChanged += TeltaTroApplication.Instance.EventBroker_LayoutFrameChanged;
            MICore.Instance.EventBroker.LayoutTextFrameFontChanged += TeltaTroApplication.Instance.EventBroker_LayoutTextFrameFontChanged;

            // Subscribing the Layout command events 
            MICore.Instance.EventBroker.LayoutSelectionChanged += TeltaTroApplication.Instance.EventBroker_LayoutSelectionChanged;
            MICore.Instance.EventBroker.LayoutFrameResized += TeltaTroApplication.Instance.EventBroker_LayoutFrameResized;
            MICore.Instance.EventBroker.LayoutFrameMoved += TeltaTroApplication.Instance.EventBroker_LayoutFrameMoved;
            MICore.Instance.EventBroker.LayoutFrameMouseUp += TeltaTroApplication.Instance.EventBroker_LayoutFrameMouseUp;
            MICore.Instance.EventBroker.LayoutFrameMouseDown += TeltaTroApplication.Instance.EventBroker_LayoutFrameMouseDown;
            MICore.Instance.EventBroker.LayoutFrameKeyUp += TeltaTroApplication.Instance.EventBroker_LayoutFrameKeyUp;
            MICore.Instance.EventBroker.LayoutFrameKeyDown += TeltaTroApplication.Instance.EventBroker_LayoutFrameKeyDown;
            MICore.Instance.EventBroker.LayoutFrameMouseDoubleClicked += TeltaTroApplication.Instance.EventBroker_LayoutFrameMouseDoubleClicked;
            MICore.Instance.EventBroker.LayoutZoomChanged += TeltaTroApplication.Instance.EventBroker_LayoutZoomChanged;
            MICore.Instance.EventBroker.CommandExecuted += TeltaTroApplication.Instance.EventBroker_CommandExecuted;

            TeltaTroApplication.Instance.Events.LayerSelectionChanged += LayerLabelCommands.Controller.LayerSelectionChanged;
            TeltaTroApplication.Instance.Events.LayerUpdated += LayerLabelCommands.Controller.LayerUpdated;
            LayerLabelCommands.Controller.CoreController = MICore.Instance.CoreController;

            LayerPropsController.LayerController.CoreController = MICore.Instance.CoreController;
            TeltaTroApplication.Instance.Events.LayerSelectionChanged += LayerPropsController.LayerController.LayerSelectionChanged;
            TeltaTroApplication.Instance.Events.LayerUpdated += LayerPropsController.LayerController.LayerUpdated;

            MICore.Instance.EventBroker.PaperUnitChanged += TeltaTroApplication.Instance.EventBroker_PaperUnitChanged;

            MICore.Instance.EventBroker.MapperScaleChanged += TeltaTroApplication.Instance.EventBroker_MapperScaleChanged;

            MICore.Instance.EventBroker.ManagedSessionPreferenceChanged += TeltaTroApplication.Instance.EventBroker_ManagedSessionPreferenceChanged;

            MICore.Instance.EventBroker.MapOpened += TeltaTroApplication.Instance.EventBroker_MapOpened;

            MICore.Instance.EventBroker.MapTimeSettingsChanged += TeltaTroApplication.Instance.EventBroker_MapTimeSettingsChanged;

         }
      }

      /// <summary>
      /// Unsubscribe events.
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
         Justification = "Subscribing individually, hence high class coupling is expected")]
      private static void UnsubscribeEvents()
      {
         // This mirrors SubscribeToEvents handler for handler. The same null guard applies.
         if (MICore.Instance?.EventBroker != null && TeltaTroApplication.Instance != null)
         {
            MICore.Instance.EventBroker.WindowTitleChanged -= TeltaTroApplication.Instance.EventBroker_WindowTitleChanged;

            MICore.Instance.EventBroker.LayerAdded -= TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LayerRemoved -= TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LayerChanged -= TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LayerFilterChanged -= TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.GroupLayerChanged -= TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.GroupLayerRemoved -= TeltaTroApplication.Instance.EventBroker_LayerUpdate;
            MICore.Instance.EventBroker.LcStateChanged -= TeltaTroApplication.Instance.EventBroker_LcStateChanged;

            MICore.Instance.EventBroker.TableOpened -= TeltaTroApplication.Instance.EventBroker_TableOpened;
            MICore.Instance.EventBroker.MultipleTablesOpened -= TeltaTroApplication.Instance.EventBroker_MultipleTablesOpened;
            MICore.Instance.EventBroker.TableClosed -= TeltaTroApplication.Instance.EventBroker_TableClosed;
            MICore.Instance.EventBroker.TableRenamed -= TeltaTroApplication.Instance.EventBroker_TableRenamed;
            MICore.Instance.EventBroker.TableChanged -= TeltaTroApplication.Instance.EventBroker_TableChanged;
            MICore.Instance.EventBroker.TableBeginPack -= TeltaTroApplication.Instance.EventBroker_TableBeginPack;
            MICore.Instance.EventBroker.TableEndPack -= TeltaTroApplication.Instance.EventBroker_TableEndPack;

            // Application events
            MICore.Instance.EventBroker.ApplicationClosing -= TeltaTroApplication.Instance.EventBroker_ApplicationClosing;
            MICore.Instance.EventBroker.ApplicationQuit -= TeltaTroApplication.Instance.EventBroker_ApplicationQuit;
            MICore.Instance.EventBroker.ApplicationStarting -= TeltaTroApplication.Instance.EventBroker_ApplicationStarting;

            MICore.Instance.EventBroker.LayerSelectionChanged -= TeltaTroApplication.Instance.EventBroker_LayerSelectionChanged;

            MICore.Instance.EventBroker.TempColumnAddedToTable -= TeltaTroApplication.Instance.EventBroker_TempColumnAddedToTable;

            MICore.Instance.EventBroker.CloseAllExecuted -= TeltaTroApplication.Instance.EventBroker_CloseAllExecuted;

            // Layout events
            MICore.Instance.EventBroker.LayoutFrameChanged -= TeltaTroApplication.Instance.EventBroker_LayoutFrameChanged;
            MICore.Instance.EventBroker.LayoutTextFrameFontChanged -= TeltaTroApplication.Instance.EventBroker_LayoutTextFrameFontChanged;

            // Unsubscribing the Layout command events 
            MICore.Instance.EventBroker.LayoutSelectionChanged -= TeltaTroApplication.Instance.EventBroker_LayoutSelectionChanged;
            MICore.Instance.EventBroker.LayoutFrameResized -= TeltaTroApplication.Instance.EventBroker_LayoutFrameResized;
            MICore.Instance.EventBroker.LayoutFrameMoved -= TeltaTroApplication.Instance.EventBroker_LayoutFrameMoved;
            MICore.Instance.EventBroker.LayoutFrameMouseUp -= TeltaTroApplication.Instance.EventBroker_LayoutFrameMouseUp;
            MICore.Instance.EventBroker.LayoutFrameMouseDown -= TeltaTroApplication.Instance.EventBroker_LayoutFrameMouseDown;
            MICore.Instance.EventBroker.LayoutFrameKeyUp -= TeltaTroApplication.Instance.EventBroker_LayoutFrameKeyUp;
            MICore.Instance.EventBroker.LayoutFrameKeyDown -= TeltaTroApplication.Instance.EventBroker_LayoutFrameKeyDown;
            MICore.Instance.EventBroker.LayoutFrameMouseDoubleClicked -= TeltaTroApplication.Instance.EventBroker_LayoutFrameMouseDoubleClicked;
            MICore.Instance.EventBroker.LayoutZoomChanged -= TeltaTroApplication.Instance.EventBroker_LayoutZoomChanged;
            MICore.Instance.EventBroker.CommandExecuted -= TeltaTroApplication.Instance.EventBroker_CommandExecuted;

            TeltaTroApplication.Instance.Events.LayerSelectionChanged -= LayerLabelCommands.Controller.LayerSelectionChanged;
            TeltaTroApplication.Instance.Events.LayerUpdated -= LayerLabelCommands.Controller.LayerUpdated;
            LayerLabelCommands.Controller.CoreController = MICore.Instance.CoreController;

            LayerPropsController.LayerController.CoreController = MICore.Instance.CoreController;
            TeltaTroApplication.Instance.Events.LayerSelectionChanged -= LayerPropsController.LayerController.LayerSelectionChanged;
            TeltaTroApplication.Instance.Events.LayerUpdated -= LayerPropsController.LayerController.LayerUpdated;

            MICore.Instance.EventBroker.PaperUnitChanged -= TeltaTroApplication.Instance.EventBroker_PaperUnitChanged;

            MICore.Instance.EventBroker.MapperScaleChanged -= TeltaTroApplication.Instance.EventBroker_MapperScaleChanged;

            MICore.Instance.EventBroker.ManagedSessionPreferenceChanged -= TeltaTroApplication.Instance.EventBroker_ManagedSessionPreferenceChanged;

            MICore.Instance.EventBroker.MapOpened -= TeltaTroApplication.Instance.EventBroker_MapOpened;

            MICore.Instance.EventBroker.MapTimeSettingsChanged -= TeltaTroApplication.Instance.EventBroker_MapTimeSettingsChanged;
         }
      }

      /// <summary>
      /// Sets the front document window, internal use only.
      /// </summary>
      /// <param name="wi">
      /// The window info object.
      /// </param>
      public static void SetFrontDocumentWindow(IWindowInfo wi)
      {
         if (MICore.Instance.CoreController != null)
         {
            // See if it's a subclass.
            if (wi is WindowInfo)
            {
               MICore.Instance.CoreController.SetCoreFrontDocumentWindow(wi.WindowId, (int)wi.WindowType);
            }
            else
            {
               MICore.Instance.CoreController.SetCoreFrontDocumentWindow(0, 0);
            }
         }
      }

      /// <summary>
      /// Sets the active window, internal use only.
      /// </summary>
      /// <param name="wi">
      /// The window info object.
      /// </param>
      public static void SetActiveWindow(IWindowInfo wi)
      {
         if (MICore.Instance.CoreController != null)
         {
            int wid = 0;
            // If the argument is null or not a WindowInfo, id 0 is passed. SetNoActiveWindow uses
            // -1 instead.
            if (wi != null && wi is WindowInfo)
            {
               wid = wi.WindowId;
            }

            MICore.Instance.CoreController.SetCoreActiveWindow(wid);
         }
      }

      /// <summary>
      /// Saves the window size, internal use only.
      /// </summary>
      /// <param name="wi">
      /// The window info object.
      /// </param>
      public static void SaveWindowSize(IWindowInfo wi)
      {
         if (MICore.Instance.CoreController != null)
         {
            int wid = 0;
            // Id 0 is sent when the argument is not a WindowInfo.
            if (wi != null && wi is WindowInfo)
            {
               wid = wi.WindowId;
            }

            MICore.Instance.CoreController.SaveCoreWindowSize(wid);
         }
      }

      /// <summary>
      /// Sets no active windows, internal use only.
      /// </summary>
      internal static void SetNoActiveWindow()
      {
         if (MICore.Instance.CoreController != null)
         {
            // -1 is the value used here to mean that no window is active, which is distinct from
            // the 0 sent for an unknown window.
            MICore.Instance.CoreController.SetCoreActiveWindow(-1);
         }
      }

      /// <summary>
      /// Runs MapBasic command.
      /// </summary>
      /// <param name="command">
      /// The command to be run.
      /// </param>
      /// <param name="echo">
      /// Whether to display the command being executed in the mapbasic window or not.
      /// </param>
      /// <param name="reportErrorsToMapBasic">
      /// Whether to report errors in the mapbasic window or not.
      /// </param>
      public static void RunMapBasicCommand(string command, bool echo = true, bool reportErrorsToMapBasic = true)
      {
         // After shutdown, or before the engine starts, the command is silently dropped. The core
         // method takes the error flag before the echo flag.
         if (MICore.Instance.CoreController != null && !_bIsDisposed)
         {
            MICore.Instance.CoreController.RunMapBasicCommand(command, reportErrorsToMapBasic, echo);
         }
      }

      /// <summary>
      /// Evaluates MapBasic command.
      /// </summary>
      /// <param name="command">
      /// The command to be evaluated.
      /// </param>
      /// <param name="reportErrorsToMapBasic">
      /// True, to report errors to MapBasic, False otherwise. 
      /// </param>
      /// <returns>
      /// The string returned after evaluating the command.
      /// </returns>
      public static string EvalMapBasicCommand(string command, bool reportErrorsToMapBasic = true)
      {
         // Returns null when the engine is not running or has been shut down.
         if (MICore.Instance.CoreController != null && !_bIsDisposed)
         {
            return MICore.Instance.CoreController.EvalMapBasicCommand(command, false, reportErrorsToMapBasic, null);
         }

         return null;
      }

      /// <summary>
      /// Queries for quit.
      /// </summary>
      /// <returns>
      /// True, if quit is queried, false otherwise.
      /// </returns>
      public static bool QueryQuit()
      {
         if (MICore.Instance.CoreController != null)
         {
            // The core result is inverted: true here means the core answered false.
            return !MICore.Instance.CoreController.QueryQuit(true);
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// Open initial documents.
      /// </summary>
      internal static void OpenInitialDocuments()
      {
         MICore.OpenInitDocuments();
      }

      /// <summary>
      /// Disposes window.
      /// </summary>
      /// <param name="windowId">
      /// The window id to be disposed of.
      /// </param>
      internal static void DisposeWindow(int windowId)
      {
         MICore.DisposeWindow(windowId);
      }

      /// <summary>
      /// Gets license information.
      /// </summary>
      /// <returns>
      /// MiLicense object.
      /// </returns>
      internal static MiLicense GetLicenseInformation()
      {
         // This call throws if the engine has not been started, because CoreController is used
         // without a null check.
         return MICore.Instance.CoreController.GetLicenseInformation();
      }

      /// <summary>
      /// Clears subscription licensing.
      /// </summary>
      internal static void ClearSubscriptionLicensing()
      {
         MICore.Instance.CoreController.ClearSubscriptionLicensing();
      }

      /// <summary>
      /// Initializes the subscription license controller and registers the subscription license if applicable.
      /// </summary>
      /// <returns>
      /// True if the subscription license could be resolved, false otherwise.
      /// </returns>
      internal static bool InitializeSubscriptionLicensing()
      {
         // Subscription-bound properties are refreshed only when the licence could be resolved.
         bool bRetval = MICore.Instance.CoreController.InitializeSubscriptionLicensing();

         if (bRetval)
         {
         // Any properties tied to license data must be notified to change
         var teltaTroProApplication = TeltaTroProApplication.ApplicationInstance;
         teltaTroProApplication?.NotifySubscriptionChanged();
      }

         return bRetval;
      }

      /// <summary>
      /// Gets the version display string.
      /// </summary>
      /// <returns>The version display string</returns>
      internal static string GetVersionDisplayString()
      {
         return MICore.Instance.CoreController.GetVersionDisplayString();
      }

      /// <summary>
      /// Initializes the usage logger controller
      /// </summary>
      internal static void InitializeUsageLogger()
      {
         UsageLogger.UsageLoggingController =
            new UsageLoggingController(
               InteropUtility.ParticipateInUserExperienceProgram,
               TeltaTroConstants.TeltaTroLocalAppDataFolder,
               TeltaTroConstants.TeltaTroFileVersion);

         // Log the TeltaTro Pro startup event
         bool isSubscription = TeltaTroConstants.IsSubscription;
         string subscriptionPlan = isSubscription ? TeltaTroConstants.SubscriptionPlan : Resources.NA;
         // If the engine is not running, EvalMapBasicCommand returns null and null is logged as
         // the system-info value. The plan is logged only for subscriptions; otherwise the NA
         // resource text is used.
         UsageLogger.LogStartupEvent(EvalMapBasicCommand("SystemInfo(5)"), isSubscription.ToString(), subscriptionPlan);

         // Log the TeltaTro Pro Enterprise registration event
         if (InteropUtility.RanUserInstaller)
         {
            // possibly throwing ArgumentNullException if painted blank by another application, resulting in all other 
            // license subsequent operations throwing exceptions.
            try
            {
               // The null-conditional operator passes a null serial number when no licence
               // information is returned.
               UsageLogger.LogEnterpriseEvent(TeltaTroConstants.RegisteredOrg, GetLicenseInformation()?.SerialNumber);
            }
            catch(ArgumentNullException)
            {
            }
         }
      }
      /// <summary>
      /// Show the projection dialog
      /// </summary>
      /// <returns>True if OK is pressed</returns>
      [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Double virtcall unavoidable")]
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Double call unavoidable")]
      public static bool ShowProjectionDlg()
      {
         // Returns false without showing any dialog when the engine is not running.
         if (MICore.Instance.CoreController != null)
         {
            return MICore.Instance.CoreController.ShowProjectionDlg();
         }

         return false;
      }
      #endregion Public Methods

      /// <summary>
      /// Start up arguments class.
      /// </summary>
      public class StartUpArguments
      {
         #region Constructors

         /// <summary>
         /// Initialises a new instance of the <see cref="StartUpArguments"/> class.
         /// </summary>
         public StartUpArguments()
         {
            this.ExitAfterInit = false;
            // By default the application is visible with a splash screen and no engine arguments.
            // Switches can only turn these defaults off.
            this.Visible = true;
            this.NoSplash = false;
            this.RegServer = false;
            this.UnRegServer = false;
            this.UnitTestMode = false;
            this.Arguments = string.Empty;
         }
         #endregion Constructors

         #region Public Properties

         /// <summary>
         /// Gets or sets a value indicating whether to exit after initialisation.
         /// </summary>
         public bool ExitAfterInit { get; set; }

         /// <summary>
         /// Gets or sets a value indicating whether to make application visible or not.
         /// </summary>
         public bool Visible { get; set; }

         /// <summary>
         /// Gets or sets a value indicating whether to make splash window visible or not.
         /// </summary>
         public bool NoSplash { get; set; }

         /// <summary>
         /// Gets or sets a value indicating whether to register service or not.
         /// </summary>
         public bool RegServer { get; set; }

         /// <summary>
         /// Gets or sets a value indicating whether to un-register service or not.
         /// </summary>
         public bool UnRegServer { get; set; }

         /// <summary>
         /// Gets or sets a value indicating whether to run in unit testing mode or not.
         /// </summary>
         public bool UnitTestMode { get; set; }

         /// <summary>
         /// Gets or sets arguments.
         /// </summary>
         public string Arguments { get; set; }
      }
      #endregion Public Properties
   }
}
