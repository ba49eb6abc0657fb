/*
 * Keeps one active engine session for each web request or thread, builds each session's engine
 * objects, and tears them down again. The static Session part picks one of three stores for the
 * active session: HttpContext items, a thread-static field, or a lock-guarded map keyed by managed
 * thread id. SessionInternal's constructor registers the instance in a static list and makes it
 * active while it validates the licence and builds the native app, catalog, factories and styles.
 * It then loads coordinate-system mappings, named connections and workspaces, and restores
 * whatever session was active before. Dispose releases these in a fixed order. PooledSession wraps
 * a SessionInternal for Enterprise Services object pooling. Domain unload and process exit dispose
 * every tracked session.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.EnterpriseServices;
using System.Reflection;
using System.Web.SessionState;
using System.Web;
using System.Globalization;

using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.JallaVik;
using TeltaTro.Styles;
using TeltaTro.Persistence;
using TeltaTro.TileServer;
using TeltaTro.ApplicationWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.UtilityWrapper;
using TeltaTro.Licensing;
using System.ComponentModel;

namespace TeltaTro.Engine {
  /// <summary>
  /// Session acts as a container for common Objects used during spatial operations
  /// such as the Catalog, MapFactory, Selections, CustomProperties, etc.
  /// 
  /// The Session object provides Static methods to get the Current session that is active.
  /// 
  /// The Engine automatically creates a session when the first function is called that requires one.  If the 
  /// Current session in not found when needed by the engine, a new session will be created and
  /// set as current for you. This does not happen within a web request.
  /// 
  /// It is the responsibility 
  /// of the end user to delete the session where needed.
  /// 
  /// ASPNET NOTES: When using the Engine from within an ASPNET Web application the 
  /// session should always be disposed at the end of the page request.
  /// 
  /// You should use the static method Session.Dispose() to dispose the session at the end
  /// of every page.
  /// 
  /// SESSION EVENTS: Session event handlers are loaded from the SessionEventHandlers directory
  /// of the common install path; their file names must end with the suffix .SessionEventHandler.dll.
  /// </summary>
  public sealed class Session {
    /// <summary>
    /// The real session object. Each instance owns the native app and the engine objects built on
    /// it. A static list tracks every live instance, and some native resources are shared through
    /// static reference counts.
    /// </summary>
    [Serializable]
    [LicenseProvider(typeof(TeltaTroLicenseProvider))]
    internal sealed class SessionInternal : ISession, ISerializable, ISessionInternal, IDisposable, ISessionInternalCallback {
      /// <summary>
      /// Guards _sessions. GetFirstSession takes the writer lock even though it only reads.
      /// </summary>
      private static ReaderWriterLock _sessionsLock = new ReaderWriterLock();
      /// <summary>
      /// Holds every SessionInternal that has been constructed and not yet disposed. The
      /// constructor removes the instance again if initialisation throws, and DisposeAll drains the
      /// list.
      /// </summary>
      private static ArrayList _sessions = new ArrayList();        // static for multi-app domain support for ASP.NET

      /// <summary>
      /// An empty array used only as a lock object for the shared counters below.
      /// </summary>
      private static object[] _syncLock = { };
      /// <summary>
      /// Fill-pattern bitmap handles shared by all sessions. The first session to start loads them,
      /// and they are dropped when _hFillPatternBitmapsCount falls back to zero.
      /// </summary>
      private static nint[] _hFillPatternBitmaps = null; 
      /// <summary>
      /// Number of live sessions that share _hFillPatternBitmaps.
      /// </summary>
      private static int _hFillPatternBitmapsCount = 0;
      /// <summary>
      /// Counter of live sessions, incremented in the constructor and decremented in Dispose,
      /// always under _syncLock.
      /// </summary>
      private static int _leadtoolsCounter = 0;

      /// <summary>
      /// Built once per AppDomain by the static constructor. Each session constructor calls it
      /// before and after its workspace is loaded.
      /// </summary>
      private static SessionEventHandlerCollection _sessionEventHandler = null;

      /// <summary>
      /// Loads the event-handler assemblies and creates one instance of each non-abstract type that
      /// implements ISessionEventHandler. Every failure is written through DebugMsg and swallowed,
      /// so the type initializer never throws. If it threw, SessionInternal could not be used at
      /// all. When the folder is missing or unreadable, the collection stays empty but is not null.
      /// </summary>
      static SessionInternal() {
        try {
          _sessionEventHandler = new SessionEventHandlerCollection();
          // Same base folder that InitAppDataPaths builds for its default data paths.
          string commonFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles); 
          commonFolder = System.IO.Path.Combine(commonFolder, "TeltaTro");
          commonFolder = System.IO.Path.Combine(commonFolder, "MapXtreme");
          commonFolder = System.IO.Path.Combine(commonFolder, string.Format("{0}.{1}.{2}", "9", "3", "0"));
          commonFolder = System.IO.Path.Combine(commonFolder, "SessionEventHandlers");
          if (System.IO.Directory.Exists(commonFolder)) {
            string[] extensionFilePaths = null;
            try {
              extensionFilePaths = System.IO.Directory.GetFiles(commonFolder, "*.SessionEventHandler.dll");
            }
            catch (System.Exception e) {
              DebugMsg(string.Format("Error looking for *.SessionEventHandler.dll in [{0}] - {1}", commonFolder, e.Message), 0);
              // Leaving here keeps the handler collection empty but non-null, so later
              // BeforeWorkspaceLoad and AfterWorkspaceLoad calls still work.
              return;
            }
            foreach (string extensionFilePath in extensionFilePaths) {
              try {
                DebugMsg(string.Format("Loading extension [{0}]", extensionFilePath), 0);
                Assembly asm = Assembly.LoadFrom(extensionFilePath);
                Type[] asmTypes = asm.GetTypes();
                foreach (Type t in asmTypes) {
                  // Interfaces are matched by simple name only. Abstract types are skipped because
                  // they cannot be instantiated.
                  if (t.GetInterface("ISessionEventHandler") != null && !t.IsAbstract) {
                    DebugMsg(string.Format("Creating Instance of extension type [{0}]", t.FullName), 0);
                    try {
                      // CreateInstance binding with both Public and NonPublic calls a
                      // parameterless constructor of either visibility. The "as" cast yields null
                      // rather than throwing if the result is not a handler.
                      ISessionEventHandler eh = t.InvokeMember(t.Name, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null) as ISessionEventHandler;
                      if (eh != null)
                        _sessionEventHandler.Add(eh);
                    }
                    catch (System.Exception e) {
                      // Exceptions thrown inside a constructor reached by reflection come wrapped
                      // in a TargetInvocationException, so the inner message is the useful one.
                      if (e.InnerException != null)
                        DebugMsg(e.InnerException.Message, t);
                      else
                        DebugMsg(e.Message, t);
                    }
                  }
                }
              }
              catch (System.Exception e) {
                // An error for one assembly, such as GetTypes failing to load its types, skips
                // that whole file and moves on to the next.
                DebugMsg(e.Message, extensionFilePath);
              }
            }
          }
        }
        catch (System.Exception e) {
          // Catch-all that keeps the static constructor from raising a
          // TypeInitializationException.
          DebugMsg(string.Format("Unknown error in static session constructor - {0}", e.Message), 0);
        }
      }

      /// <summary>
      /// Users should never explicitly create a new Session.
      /// Only to be called by the activation methods on
      /// the Session class.
      /// </summary>
      public SessionInternal() {
        DebugMsg("SessionInternal.CTor();", this);

        // Registered first so that DisposeAll can reach the instance even while it is still being
        // built.
        Add(this);

        // Passing false matters here: GetCurrent(true) could call Create and construct another
        // session recursively.
        ISession prevSession = Session.GetCurrent(false);

        // Makes this session active for the rest of initialisation, so engine code that reads
        // Session.Current during construction gets this instance. Any session already active is
        // deactivated first because Activate throws when the slot is occupied.
        if (!object.ReferenceEquals(this, prevSession)) {
          Session.Deactivate();
          Session.Activate(this);
        }

        // Collects non-fatal problems, such as a missing coordinate-system file or bad
        // named-connection files. They are reported through ErrorInitializing once loading ends.
        _initErrors = new ArrayList();

        try {
          // Must run before licence validation, because the licence provider reads the data paths
          // back through ISessionInternalCallback.AppDataPaths.
          InitAppDataPaths();

          // The engine runs only under a licence: the provider asks this session for its data
          // paths and throws a LicenseException when no licence is granted.
          _license = LicenseManager.Validate(typeof(SessionInternal), this);
          // The trial day count is taken only when the licence is the engine's own licence type;
          // otherwise _TrialLicenseDaysRemaining keeps -1.
          TeltaTroLicense teltaTroLicense = _license as TeltaTroLicense;
          if (teltaTroLicense != null)
            _TrialLicenseDaysRemaining = teltaTroLicense.TriaLicenseDaysRemaining;

          // This registration is static and is reset to null in Dispose.
          _resources = new Resources(this.GetType().Assembly, "TeltaTro.CoreEngine.Resources");
          CoreEngineException.SetIxbemexResMngr(_resources);

          // Reference count for the shared bitmaps. With two sessions the count is 2. Disposing
          // one leaves 1 and keeps the handles; disposing the second reaches 0 and drops the
          // array.
          object[] syncLockTemp = _syncLock;
          lock (syncLockTemp) {
            if (_hFillPatternBitmaps == null)
              _hFillPatternBitmaps = _resources.GetPatternHBitmaps();
            ++_hFillPatternBitmapsCount;
          }

          syncLockTemp = _syncLock;
          lock (syncLockTemp) {
            ++_leadtoolsCounter;
          }

          // The culture used for this lookup is the thread's culture before the LanguagePreference
          // change made further down.
          string coordinateSystemSet = GetDefaultCoordinateSystemSetFile();

          // A missing file does not stop construction: it is recorded, and the native app receives
          // the null or empty value.
          if (string.IsNullOrEmpty(coordinateSystemSet))
            _initErrors.Add(new SessionInitErrorInfo(SessionInitError.MissingCoordinateSystemSetFile));
          else
            TeltaTro.Wms.CSysInfo.FileLocation = coordinateSystemSet;

          // The data paths are handed over in their search order, so the native side sees the same
          // precedence as SearchForAppFile.
          _mmiapp = new mMIApp(_hFillPatternBitmaps, (string[])_appDataPaths.ToArray(typeof(string)), SessionSettings.LanguagePreference, coordinateSystemSet, SessionSettings.ArcNodeResolution);

          // LanguagePreference is used as a culture identifier, and 0 leaves the thread culture
          // unchanged. The change persists on the calling thread after the constructor returns.
          if (SessionSettings.LanguagePreference != 0)
            Thread.CurrentThread.CurrentCulture = new CultureInfo(SessionSettings.LanguagePreference);

          // Catalog and Selections take the native app, so they must be created after _mmiapp.
          _catalog = new Catalog(_mmiapp);
          _selections = new Selections(_mmiapp);
          _mapFactory = new MapFactory();
          _csysFactory = new CoordSysFactory();

          // Registers codes into _csysFactory, so it must follow that factory's creation. A
          // non-numeric code in configuration makes Int32.Parse throw, which fails the whole
          // constructor.
          LoadCoordSysMappings();

          _tileServerSettings = new TileServerSettings();
          // The tile-server manager's static setting is pointed at this session. Reload and the
          // TileServerSettings setter point it here again.
          TileServerManager.TileServerSetting.Session = this;
          _pbAPI = new PBAPI();
          _styleRepository = new StyleRepository(_mmiapp, _resources);
          _customProperties = new CustomProperties();

          // The order is fixed: handlers before, named connections, workspaces, handlers after.
          _sessionEventHandler.BeforeWorkspaceLoad(this);

          // Named connections load before the workspace so that workspace files can refer to them.
          AutoLoadNamedConnections();
          // Load workspace if successful (load namedconnections first)
          ((ISession)this).Reload(false);

          _sessionEventHandler.AfterWorkspaceLoad(this);

          // At this point GetCurrent(false) still returns this session, so handlers receive the
          // new session as sender.
          if (_initErrors.Count > 0) {
            SessionInitErrorInfo[] errors = _initErrors.ToArray(typeof(SessionInitErrorInfo)) as SessionInitErrorInfo[];
            if (errors != null)
              Session.RaiseErrorInitializingEvent(Session.GetCurrent(false), errors);
          }
          // Cleared so the list holds only errors from the current load.
          _initErrors.Clear();

        }
        catch {
          // On any failure, restores the previously active session, drops this instance from
          // tracking, and rethrows the original exception.
          if (!object.ReferenceEquals(this, prevSession)) {
            Session.Deactivate();
            if (prevSession != null)
              Session.Activate(prevSession);
          }

          Remove(this);

          throw;
        }

        // On success the previously active session, if any, is reactivated. When there was none,
        // no session is left active and Create activates this one.
        if (!object.ReferenceEquals(this, prevSession)) {
          Session.Deactivate();
          if (prevSession != null)
            Session.Activate(prevSession);
        }
        return;
      }

      /// <summary>
      /// Activates this session for the teardown, then releases the grids, maps, selections and
      /// catalog in that order before the shared counters, temporary tile files, the native app and
      /// finally the licence. The finally block always deactivates, removes the instance from
      /// tracking, and reactivates the previously active session if that was a different one.
      /// </summary>
      void IDisposable.Dispose() {

        ISession prevSession = Session.GetCurrent(false);

        if (!object.ReferenceEquals(this, prevSession)) {
          Session.Deactivate();
          Session.Activate(this);
        }

        try {

          // The grids are created only on first request, so either may still be null.
          if (_mCSysMilGrid != null)
            _mCSysMilGrid.Dispose(); _mCSysMilGrid = null;

          if (_mCSysUSNGrid != null)
            _mCSysUSNGrid.Dispose(); _mCSysUSNGrid = null;

          // Maps and selections are released before the catalog closes all tables and shuts down.
          if (_mapFactory != null) {
            _mapFactory.Clear();
            _mapFactory.ClearTempMaps();
            _mapFactory = null;
          }

          if (_selections != null) {
            _selections.ClearAll();
            _selections = null;
          }

          if (_catalog != null) {
            _catalog.CloseAll();

            _catalog.ShutDown();
            _catalog = null;
          }

          _styleRepository = null;

          // Only the last session to be disposed drops the shared bitmap array.
          object[] syncLockTemp = _syncLock;
          lock (syncLockTemp) {
            if ((--_hFillPatternBitmapsCount) == 0)
              _hFillPatternBitmaps = null;
          }

          syncLockTemp = _syncLock;
          lock (syncLockTemp) {
            --_leadtoolsCounter;
          }

          syncLockTemp = _syncLock;
          lock (syncLockTemp) {
            object sessionObject = this; // sessionObject is used to remove the duplication cleanups of temporary file during clean up.
            TileServerManager.TileServerSetting.CleanUpTempDirectory(sessionObject);
          }

          // Resets the static resource registration that the constructor made.
          CoreEngineException.SetIxbemexResMngr(null);

          _resources = null;
          _csysFactory = null;
          _tableSearchPath = null;
          // These setters go through UtilityImpl, so logging is reset process-wide and not only
          // for this session.
          PartialWSLoadingEnabled = false;
          ApplicationLogEnabled = false;
          ApplicationLogPath = null;
          _customProperties = null;
          _appDataPaths = null;

          // The native app is disposed after every object built on it has been released.
          if (_mmiapp != null) {
            _mmiapp.Dispose();
            _mmiapp = null;
          }
          // The licence is checked in once the engine is gone.
          if (_license != null) {
            _license.Dispose();
            _license = null;
          }
        } finally {
          // Whichever session is active at this point is this one, because it was activated at the
          // top.
          Session.Deactivate();

          Remove(this);

          if (prevSession != null && !object.ReferenceEquals(this, prevSession))
            Session.Activate(prevSession);

          DebugMsg("SessionInternal.Disposed();", this);

          System.GC.SuppressFinalize(this);
        }

        return;
      }

      #region SessionInternal
      /// <summary>
      /// First disposes the active session for the calling thread through Session.Dispose, which
      /// also clears its slot. It then keeps disposing the first tracked session until the list is
      /// empty. The loop ends because each Dispose removes its own instance in its finally block.
      /// </summary>
      internal static void DisposeAll() {
        if (Session.GetCurrent(false) != null)
          Session.Dispose();

        for (IDisposable sessionInternal = GetFirstSession(); sessionInternal != null; sessionInternal = GetFirstSession())
          sessionInternal.Dispose();
      }
      #endregion

      #region Private Session Tracking
      /// <summary>
      /// Returns null when no session is tracked.
      /// </summary>
      private static IDisposable GetFirstSession() {
        IDisposable sessionInternal = null;
        _sessionsLock.AcquireWriterLock(Timeout.Infinite); try {
            if (_sessions.Count > 0)
              sessionInternal = _sessions[0] as IDisposable;
          } finally { _sessionsLock.ReleaseWriterLock(); }

        return sessionInternal;
      }

      private static void Add(Session.SessionInternal session) {
        _sessionsLock.AcquireWriterLock(Timeout.Infinite); try {
            _sessions.Add(session);
          } finally { _sessionsLock.ReleaseWriterLock(); }
      }

      private static void Remove(Session.SessionInternal session) {
        _sessionsLock.AcquireWriterLock(Timeout.Infinite); try {
            _sessions.Remove(session);
          } finally { _sessionsLock.ReleaseWriterLock(); }
      }
      #endregion


      // callback methods

      bool ISessionInternalCallback.IsWeb {
        get {
          return Session.IsWeb;
        }
      }

      /// <summary>
      /// Joins the data paths with semicolons and no trailing separator. For example, "a", "b" and
      /// "c" become "a;b;c", and an empty list gives "".
      /// </summary>
      string ISessionInternalCallback.AppDataPaths {
        get {
          string ret = "";
          for (int i = 0; i < _appDataPaths.Count; i++)
            ret += (string)_appDataPaths[i] + (i < _appDataPaths.Count - 1 ? ";" : "");
          return ret;
        }
      }

      mMIApp ISessionInternal.GetInternalApp() {
        return _mmiapp;
      }

      /// <summary>
      /// Created on first request and disposed in Dispose. USN grid below follows the same pattern.
      /// </summary>
      mCSysMilGrid ISessionInternal.GetCSysMilGrid() {
        if (_mCSysMilGrid == null)
          _mCSysMilGrid = new mCSysMilGrid();
        return _mCSysMilGrid;
      }

      mCSysUSNGrid ISessionInternal.GetCSysUSNGrid() {
        if (_mCSysUSNGrid == null)
          _mCSysUSNGrid = new mCSysUSNGrid();
        return _mCSysUSNGrid;
      }

      /// <summary>
      /// Called by Session.Activate. During the constructor's own activation _mmiapp does not exist
      /// yet, so the call does nothing then.
      /// </summary>
      void ISessionInternal.Activate() {
        if (_mmiapp != null)
          _mmiapp.SetInstanceData();
      }

      void ISessionInternal.Deactivate() {
        if (_mmiapp != null)
          _mmiapp.ClearInstanceData();
      }

      /// <summary>
      /// Empties maps, selections, open tables, named connections, custom properties and coordinate
      /// systems, but keeps the session itself usable.
      /// </summary>
      void ISession.Clear() {
        Session.DebugMsg("SessionInternal.Clear();", this);

        _mapFactory.Clear();
        _selections.Clear();
        _catalog.CloseAll();
        _catalog.NamedConnections.Clear();
        _customProperties.Clear();
        _csysFactory.Clear();
      }

      /// <summary>
      /// Optionally clears state, copies any valid tile-server settings from SessionSettings into
      /// the shared manager, then loads each workspace listed in SessionSettings.Workspace.
      /// </summary>
      void ISession.Reload(bool clearState) {
        if (clearState)
          ((ISession)this).Clear();

        // update settings which the user may have changed since session created
        TileServerManager.TileServerSetting.Session = this;
        // The kInvalid values mean "not set", so the manager keeps its current values for those
        // settings.
        if (SessionSettings.TileServerKey != SessionSettings.kInvalidTileServerKey)
          TileServerManager.TileServerSetting.Key = SessionSettings.TileServerKey;
        if (SessionSettings.TileServerReadTimeOut > SessionSettings.kInvalidTimeOut)
          TileServerManager.TileServerSetting.ReadTimeout = SessionSettings.TileServerReadTimeOut;
        if (SessionSettings.TileServerRequestTimeOut > SessionSettings.kInvalidTimeOut)
          TileServerManager.TileServerSetting.RequestTimeout = SessionSettings.TileServerRequestTimeOut;

        if (SessionSettings.Workspace != null) {
          ISession prevSession = Session.GetCurrent(false);

          // Workspace loading runs with this session active, and the previous session is restored
          // in the finally block.
          if (!object.ReferenceEquals(this, prevSession)) {
            Session.Deactivate();
            Session.Activate(this);
          }

          try {
            // Entries may be separated by ';' or ','. For example, "a.mws; b.mws" loads "a.mws"
            // and then "b.mws". A file that fails to load is skipped and does not stop the rest.
            string[] filePaths = SessionSettings.Workspace.Split(new char[] { ';', ',' });
            foreach (string filePath in filePaths) {
              try {
                WorkSpaceLoader ldr = new WorkSpaceLoader(filePath.Trim());
                ldr.Load();
              }
              catch (Exception) { }
            }
          } finally {
            if (!object.ReferenceEquals(this, prevSession)) {
              Session.Deactivate();
              if (prevSession != null)
                Session.Activate(prevSession);
            }
          }
        }
      }

      Catalog ISession.Catalog {
        get {
          return (_catalog);
        }
      }

      /// <summary>
      /// Serialized with the session and reset to false in Dispose.
      /// </summary>
      public bool PartialWSLoadingEnabled { get; set; }

      /// <summary>
      /// False to disable application level logging
      /// </summary>
      public bool ApplicationLogEnabled {
        get {
          return UtilityImpl.GetLogging();
        }
        set {
          UtilityImpl.SetLogging(value);
        }
      }

      /// <summary>
      /// Path to application level log file.
      /// </summary>
      public string ApplicationLogPath {
        get {
          return UtilityImpl.GetLogFilePath();
        }
        set {
          // A null path is stored as an empty string.
          if (value == null)
            value = string.Empty;
          UtilityImpl.SetLogFilePath(value);
        }
      }

      public TileServerSettings TileServerSettings {
        get {
          return this._tileServerSettings;
        }
        // A null value is ignored and the current settings are kept. Otherwise the key and
        // timeouts are copied into the shared tile-server manager immediately.
        set {
          if (value != null) {
            this._tileServerSettings = value;
            TileServerManager.TileServerSetting.Session = this;
            TileServerManager.TileServerSetting.Key = this._tileServerSettings.Key;
            TileServerManager.TileServerSetting.ReadTimeout = this._tileServerSettings.ReadTimeout;
            TileServerManager.TileServerSetting.RequestTimeout = this._tileServerSettings.RequestTimeout;
          }
        }
      }

      MapFactory ISession.MapFactory {
        get {
          return _mapFactory;
        }
      }

      CoordSysFactory ISession.CoordSysFactory {
        get {
          return _csysFactory;
        }
      }

      StyleRepository ISession.StyleRepository {
        get {
          return _styleRepository;
        }
      }

      SearchPath ISession.TableSearchPath {
        get {
          return _tableSearchPath;
        }
        // Null is rejected, so _tableSearchPath stays non-null from its initialiser until Dispose.
        set {
          if (value == null)
            throw new ArgumentNullException();

          _tableSearchPath = value;
        }
      }

      Selections ISession.Selections {
        get {
          return _selections;
        }
      }

      INamedResourceResolver ISession.NamedResourceResolver {
        get {
          return _namedResourceResolver;
        }
        set {
          _namedResourceResolver = value;
        }
      }

      CustomProperties ISession.CustomProperties {
        get {
          return _customProperties;
        }
        set {
          if (value == null)
            throw new ArgumentNullException("CustomProperties");
          else
            _customProperties = value;
        }
      }

      Resources ISession.Resources {
        get {
          return _resources;
        }
      }

      public PBAPI PBAPI {
        get {
          return this._pbAPI;
        }
      }

      /// <summary>
      /// Returns a new array on each call, so changes made by callers do not alter the session's
      /// list.
      /// </summary>
      string[] ISession.AppDataPaths {
        get {
          return (string[]) _appDataPaths.ToArray(typeof(string));
        }
      }

      #region Private Methods and Member Variables
      private mMIApp _mmiapp;

      private Catalog _catalog;

      private MapFactory _mapFactory;
      private CoordSysFactory _csysFactory;

      private StyleRepository _styleRepository;

      /// <summary>
      /// Starts as an empty search path. GetObjectData and SetObjectData read and write its Path.
      /// </summary>
      private SearchPath _tableSearchPath = new SearchPath("");

      private Selections _selections;

      private CustomProperties _customProperties;

      private Resources _resources;
      private mCSysMilGrid _mCSysMilGrid;
      private mCSysUSNGrid _mCSysUSNGrid;

      private ArrayList _appDataPaths;
      private ArrayList _initErrors;

      private INamedResourceResolver _namedResourceResolver;
      private TileServerSettings _tileServerSettings;
      private PBAPI _pbAPI;

      /// <summary>
      /// Stays -1 unless the validated licence is the engine's own licence type.
      /// </summary>
      private long _TrialLicenseDaysRemaining = -1;
      private License _license;

      #region App Settings and Path Configuration
      /// <summary>
      /// Builds the data search list in priority order: paths from configuration, the raster-grid
      /// handler folder, the common program-files folder, the application base, and finally the
      /// common application-data folder. A trailing separator is trimmed from every entry except
      /// the last one, which is added after the loop. For example, "D:\Data\" becomes "D:\Data".
      /// </summary>
      private void InitAppDataPaths() {
        // Initialize to configuration settings:
        ConfigurationInfo info = System.Configuration.ConfigurationManager.GetSection("TeltaTro.CoreEngine") as ConfigurationInfo;
        if (info != null && info.ApplicationDataPaths != null && info.ApplicationDataPaths.Length > 0)
          _appDataPaths = new ArrayList(info.ApplicationDataPaths);
        else
          _appDataPaths = new ArrayList();

        // Defaults:
        string teltatroFolder = "TeltaTro";
        string mapxFolder = "MapXtreme";
        string mapxVersion;
        string curAppPath;
        string commonFolder;
        mapxVersion = string.Format("{0}.{1}.{2}", "9", "3", "0");
        commonFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles); 
        commonFolder = System.IO.Path.Combine(commonFolder, teltatroFolder);
        commonFolder = System.IO.Path.Combine(commonFolder, mapxFolder);
        commonFolder = System.IO.Path.Combine(commonFolder, mapxVersion);

        string rgHandlerPath = System.IO.Path.Combine(commonFolder, "RasterGridHandlers");
        _appDataPaths.Add(rgHandlerPath);
        _appDataPaths.Add(commonFolder);

        curAppPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        _appDataPaths.Add(curAppPath);

        for (int i = 0; i < _appDataPaths.Count; i++) {
          string path = _appDataPaths[i] as string;
          // Empty entries are left as they are.
          if (path.Length > 0) {
            // Normalize by removing a trailing directory separator
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString())
            || path.EndsWith(Path.AltDirectorySeparatorChar.ToString())) {
              _appDataPaths[i] = path.Substring(0, path.Length - 1);
            }
          }
        }

        //add special folder path data folder, always the last path to be searched
        string commonAppDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        commonAppDataFolder = System.IO.Path.Combine(commonAppDataFolder, teltatroFolder);
        commonAppDataFolder = System.IO.Path.Combine(commonAppDataFolder, mapxFolder);
        commonAppDataFolder = System.IO.Path.Combine(commonAppDataFolder, mapxVersion);
        _appDataPaths.Add(commonAppDataFolder);
      }

      /// <summary>
      /// Returns the first existing file found under the data paths in order. Failing that, it
      /// returns the name itself if it exists relative to the current directory, and otherwise
      /// null.
      /// </summary>
      private string SearchForAppFile(string file) {
        foreach (object d in _appDataPaths) {
          string path = System.IO.Path.Combine((string)d, file);

          if (System.IO.File.Exists(path))
            return path;
        }

        if (System.IO.File.Exists(file))
          return file;

        return null;
      }

      /// <summary>
      /// The most specific culture is tried first. For example, in culture "fr-CA" the search goes
      /// TeltaTroCoordinateSystemSet.fr-CA.xml, then .fr.xml, then the neutral file.
      /// </summary>
      private string GetDefaultCoordinateSystemSetFile() {
        string cultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
        string cultureLanguageName = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

        string fileName = SearchForAppFile("TeltaTroCoordinateSystemSet." + cultureName + ".xml");

        if (fileName == null)
          fileName = SearchForAppFile("TeltaTroCoordinateSystemSet." + cultureLanguageName + ".xml");

        if (fileName == null)
          fileName = SearchForAppFile("TeltaTroCoordinateSystemSet.xml");

        return fileName;
      }

      /// <summary>
      /// Reads three configuration lists with the same shape: EPSG, SRID and CRS. For each entry
      /// whose codeSpace is accepted, it creates a coordinate system from "codeSpace:code", for
      /// example "EPSG:4326". It then registers every integer listed under the entry against that
      /// system. Entries with other code spaces, or for which no coordinate system is returned,
      /// register nothing.
      /// </summary>
      private void LoadCoordSysMappings() {
        ConfigurationInfo info = System.Configuration.ConfigurationManager.GetSection("TeltaTro.CoreEngine") as ConfigurationInfo;

        if (info != null && info.EPSGCodes != null && info.EPSGCodes.Count > 0) {
          foreach (XmlNode epsgCode in info.EPSGCodes) {
            TeltaTro.Geometry.CoordSys coordSys = null;

            string code = epsgCode.SelectSingleNode("srsID/codeSpace").InnerText;

            // Only these code spaces are accepted. teltatro is compared in lower case and the others
            // in upper case, so any casing matches. Entries in other code spaces are skipped.
            if (code.ToLower().Equals("teltatro") || code.ToUpper().Equals("EPSG") || code.ToUpper().Equals("SRID") || code.ToUpper().Equals("CRS")) {
              string code2 = epsgCode.SelectSingleNode("srsID/code").InnerText;
              coordSys = this._csysFactory.CreateCoordSys(code + ":" + code2);
            }

            if (coordSys != null) {
              XmlNodeList epsgCodes = epsgCode.SelectNodes("EPSG_Codes/EPSG_Code");

              foreach (XmlNode epsgCode2 in epsgCodes) {
                string id = epsgCode2.InnerText;

                this._csysFactory.RegisterEPSGCode(Int32.Parse(id), coordSys);
              }
            }
          }
        }

        // Same steps as the EPSG block, registering the listed SRID numbers.
        if (info != null && info.SRIDCodes != null && info.SRIDCodes.Count > 0) {
          foreach (XmlNode sridCode in info.SRIDCodes) {
            TeltaTro.Geometry.CoordSys coordSys = null;

            string code = sridCode.SelectSingleNode("srsID/codeSpace").InnerText;

            if (code.ToLower().Equals("teltatro") || code.ToUpper().Equals("EPSG") || code.ToUpper().Equals("SRID") || code.ToUpper().Equals("CRS")) {
              string code2 = sridCode.SelectSingleNode("srsID/code").InnerText;
              coordSys = this._csysFactory.CreateCoordSys(code + ":" + code2);
            }

            if (coordSys != null) {
              XmlNodeList sridCodes = sridCode.SelectNodes("SRID_Codes/SRID_Code");

              foreach (XmlNode sridCode2 in sridCodes) {
                string id = sridCode2.InnerText;

                this._csysFactory.RegisterSRIDCode(Int32.Parse(id), coordSys);
              }
            }
          }
        }

        // Same steps again, registering the listed CRS numbers.
        if (info != null && info.CRSCodes != null && info.CRSCodes.Count > 0) {
          foreach (XmlNode crsCode in info.CRSCodes) {
            TeltaTro.Geometry.CoordSys coordSys = null;

            string code = crsCode.SelectSingleNode("srsID/codeSpace").InnerText;

            if (code.ToLower().Equals("teltatro") || code.ToUpper().Equals("EPSG") || code.ToUpper().Equals("SRID") || code.ToUpper().Equals("CRS")) {
              string code2 = crsCode.SelectSingleNode("srsID/code").InnerText;
              coordSys = this._csysFactory.CreateCoordSys(code + ":" + code2);
            }

            if (coordSys != null) {
              XmlNodeList crsCodes = crsCode.SelectNodes("CRS_Codes/CRS_Code");

              foreach (XmlNode crsCode2 in crsCodes) {
                string id = crsCode2.InnerText;

                this._csysFactory.RegisterCRSCode(Int32.Parse(id), coordSys);
              }
            }
          }
        }
      }

      /// <summary>
      /// Checks every data path, so a NamedConnection.xml in each folder is loaded, in path order.
      /// Load failures become init errors instead of exceptions: InvalidOperationException is
      /// reported as a duplicate connection, FileLoadException as an invalid file, and anything
      /// else as unspecified.
      /// </summary>
      private void AutoLoadNamedConnections() {
        foreach (object d in _appDataPaths) {
          string path = System.IO.Path.Combine((string)d, "NamedConnection.xml");

          if (System.IO.File.Exists(path)) {
            try {
              _catalog.NamedConnections.Load(path);
            } catch (InvalidOperationException e) {
              _initErrors.Add(new SessionInitErrorInfo(SessionInitError.DuplicateNamedConnection, e));
            } catch (System.IO.FileLoadException e) {
              _initErrors.Add(new SessionInitErrorInfo(SessionInitError.InvalidNamedConnectionFile, e));
            } catch (Exception e) {
              _initErrors.Add(new SessionInitErrorInfo(SessionInitError.UnspecifiedError, e));
            }
          }
        }
      }
      #endregion
      #endregion

      #region IMISerializable Members

      /// <summary>
      /// Writes the session state into one MemoryStream in a fixed order: search path,
      /// partial-loading flag, logging flag and path, catalog, map factory, coordinate-system
      /// factory, selections and custom properties. SetObjectData reads back in exactly this order,
      /// so both must change together. SetType makes deserialization go through
      /// SessionDeserializer.
      /// </summary>
      public void GetObjectData(SerializationInfo info, StreamingContext context) {
        BinaryFormatter formatter = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        formatter.Serialize(ms, _tableSearchPath.Path);

        formatter.Serialize(ms, PartialWSLoadingEnabled);

        formatter.Serialize(ms, ApplicationLogEnabled);
        formatter.Serialize(ms, ApplicationLogPath);

        formatter.Serialize(ms, _catalog);
        formatter.Serialize(ms, _mapFactory);
        formatter.Serialize(ms, _csysFactory);
        formatter.Serialize(ms, _selections);
        formatter.Serialize(ms, _customProperties);

        info.AddValue("Data", ms);
        ms = null;

        info.SetType(typeof(SessionDeserializer));
        return;
      }

      public void SetObjectData(SerializationInfo info, StreamingContext context) {
        BinaryFormatter formatter = new BinaryFormatter();
        MemoryStream ms = (MemoryStream)info.GetValue("Data", typeof(MemoryStream));
        // Rewinds the stream, because its position can be anywhere after it was written.
        ms.Position = 0;

        _tableSearchPath.Path = (string)formatter.Deserialize(ms);

        PartialWSLoadingEnabled = (bool)formatter.Deserialize(ms);
        ApplicationLogEnabled = (bool)formatter.Deserialize(ms);
        ApplicationLogPath = (string)formatter.Deserialize(ms);

        _catalog = (Catalog)formatter.Deserialize(ms);
        _mapFactory = (MapFactory)formatter.Deserialize(ms);
        _csysFactory = (CoordSysFactory)formatter.Deserialize(ms);
        _selections = (Selections)formatter.Deserialize(ms);
        _customProperties = (CustomProperties)formatter.Deserialize(ms);
      }



      #endregion
    }


    /// <summary>
    /// The Session implementation that allows multiple instntiated sessions and use
    /// with object pooling session.
    /// </summary>
    [Serializable]
    [ObjectPooling(MinPoolSize = 1, MaxPoolSize = 2, CreationTimeout = 60000)]
    public class PooledSession : ServicedComponent, ISession, ISerializable, ISessionInternal {
      /// <summary>
      /// Created on the first pooled activation and kept across later reuse of this pooled object.
      /// Every ISession member forwards to it.
      /// </summary>
      private SessionInternal _internal;

      public PooledSession() { }

      /// <summary>
      /// Clears the active slot only when this wrapper is the current session, then disposes the
      /// wrapped session.
      /// </summary>
      protected override void Dispose(bool disposing) {
        if (disposing) {
          if (object.ReferenceEquals(this, Session.GetCurrent(false)))
            Session.Deactivate();

          if (_internal != null)
            ((IDisposable)_internal).Dispose();
        }
        return;
      }

      /// <summary>
      /// No construction string is used.
      /// </summary>
      protected override void Construct(String s) {
      }

      protected override bool CanBePooled() {
        return (true);
      }

      /// <summary>
      /// Called when the object is taken from the pool. The inner session is built only once, so
      /// later activations reuse its state.
      /// </summary>
      protected override void Activate() {
        if (_internal == null)
          _internal = new SessionInternal();
      }

      /// <summary>
      /// Called when the object returns to the pool. This clears the native instance data without
      /// disposing anything.
      /// </summary>
      protected override void Deactivate() {
        ((ISessionInternal)_internal).Deactivate();
      }

      mMIApp ISessionInternal.GetInternalApp() {
        return ((ISessionInternal)_internal).GetInternalApp();
      }

      mCSysMilGrid ISessionInternal.GetCSysMilGrid() {
        return ((ISessionInternal)_internal).GetCSysMilGrid();
      }

      mCSysUSNGrid ISessionInternal.GetCSysUSNGrid() {
        return ((ISessionInternal)_internal).GetCSysUSNGrid();
      }

      void ISessionInternal.Activate() {
        ((ISessionInternal)_internal).Activate();
      }

      void ISessionInternal.Deactivate() {
        ((ISessionInternal)_internal).Deactivate();
      }

      void ISession.Clear() {
        ((ISession)_internal).Clear();
      }


      void ISession.Reload(bool clearState) {
        ((ISession)_internal).Reload(clearState);
      }

      Catalog ISession.Catalog {
        get {
          return ((ISession)_internal).Catalog;
        }
      }

      TileServerSettings ISession.TileServerSettings {
        get {
          return _internal.TileServerSettings;
        }
        set {
          _internal.TileServerSettings = value;
        }
      }

      PBAPI ISession.PBAPI {
        get {
          return _internal.PBAPI;
        }
      }

      MapFactory ISession.MapFactory {
        get {
          return ((ISession)_internal).MapFactory;
        }
      }

      CoordSysFactory ISession.CoordSysFactory {
        get {
          return ((ISession)_internal).CoordSysFactory;
        }
      }

      StyleRepository ISession.StyleRepository {
        get {
          return ((ISession)_internal).StyleRepository;
        }
      }

      SearchPath ISession.TableSearchPath {
        get {
          return ((ISession)_internal).TableSearchPath;
        }
        set {
          ((ISession)_internal).TableSearchPath = value;
        }
      }

      bool ISession.PartialWSLoadingEnabled {
        get {
          return _internal.PartialWSLoadingEnabled;
        }
        set {
          _internal.PartialWSLoadingEnabled = value;
        }
      }

      bool ISession.ApplicationLogEnabled {
        get {
          return _internal.ApplicationLogEnabled;
        }
        set {
          _internal.ApplicationLogEnabled = value;
        }
      }

      string ISession.ApplicationLogPath {
        get {
          return _internal.ApplicationLogPath;
        }
        set {
          _internal.ApplicationLogPath = value;
        }
      }

      Selections ISession.Selections {
        get {
          return ((ISession)_internal).Selections;
        }
      }

      
      public INamedResourceResolver NamedResourceResolver {
        get {
          return ((ISession)_internal).NamedResourceResolver;
        }
        set {
          ((ISession)_internal).NamedResourceResolver = value;
        }
      }


      public CustomProperties CustomProperties {
        get {
          return ((ISession)_internal).CustomProperties;
        }
        set {
          // Null is rejected here before the call is forwarded. The wrapped session also rejects
          // null.
          if (value == null)
            throw new ArgumentNullException("CustomProperties");
          else
            ((ISession)_internal).CustomProperties = value;
        }
      }

      Resources ISession.Resources {
        get {
          return ((ISession)_internal).Resources;
        }
      }

      string[] ISession.AppDataPaths {
        get {
          return ((ISession)_internal).AppDataPaths;
        }
      }

      /// <summary>
      /// Delegates directly, so the serialized form is the same as for a plain SessionInternal.
      /// </summary>
      void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
        _internal.GetObjectData(info, context);
      }

      void ISessionInternal.SetObjectData(SerializationInfo info, StreamingContext context) {
        _internal.SetObjectData(info, context);
      }
    }

    #region Statics (Including thread - specific session wrapper)
    /// <summary>
    /// Key for the session in HttpContext.Items.
    /// </summary>
    internal static readonly string DataSlotName = typeof(ISession).FullName;
    /// <summary>
    /// Each thread has its own copy. It is used when UseCallContext is set outside a web request.
    /// </summary>
    [ThreadStatic]
    private static ISession _nonAspNetContext;

    /// <summary>
    /// Map from managed thread id to session, used when UseCallContext is off. _sessionsLock guards
    /// it.
    /// </summary>
    private static ReaderWriterLock _sessionsLock = new ReaderWriterLock();
    private static HybridDictionary _sessions = new HybridDictionary();

    /// <summary>
    /// Requires HttpContext.Current to be non-null. GetActiveSession and SetActiveSession call it
    /// only when IsWeb is true.
    /// </summary>
    private static void SetSessionIntoWebContext(ISession session) {
      if (session == null) {
        HttpContext.Current.Items.Remove(DataSlotName);
      } else
        HttpContext.Current.Items[DataSlotName] = session;
    }

    private static ISession GetSessionFromWebContext() {
      return HttpContext.Current.Items[DataSlotName] as ISession;
    }

    private static void SetSessionIntoCallContext(ISession session) {
      if (session == null) {
        _nonAspNetContext = null;
      } else
        _nonAspNetContext = session;
    }


    private static ISession GetSessionFromCallContext() {
      return _nonAspNetContext;
    }

    /// <summary>
    /// Null removes the thread's entry. Adding a second session for a thread that already has one
    /// throws.
    /// </summary>
    private static void SetSessionById(int threadID, ISession session) {
      _sessionsLock.AcquireWriterLock(Timeout.Infinite); try {
          if (session == null)
            _sessions.Remove(threadID);
          else {
            if (_sessions.Contains(threadID))
              throw new ApplicationException(new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString("TeltaTro.Engine.Session.ActiveSessionAlready"));

            _sessions.Add(threadID, session);
          }
        } finally { _sessionsLock.ReleaseWriterLock(); }
    }

    /// <summary>
    /// The reader lock allows lookups to run in parallel. A missing id yields null.
    /// </summary>
    private static ISession GetSessionById(int threadID) {
      _sessionsLock.AcquireReaderLock(Timeout.Infinite);
      try {
        return _sessions[threadID] as ISession;
      } finally { _sessionsLock.ReleaseReaderLock(); }
    }

    private static void ClearSessionsById() {
      _sessionsLock.AcquireWriterLock(Timeout.Infinite); try {
          _sessions.Clear();
        } finally { _sessionsLock.ReleaseWriterLock(); }
    }

    /// <summary>
    /// Hooks domain unload and process exit so that every tracked session is disposed. It also
    /// forwards tile-server timeouts to TileDownloadTimeoutEvent.
    /// </summary>
    static Session() {
      System.AppDomain.CurrentDomain.DomainUnload += new EventHandler(OnDomainUnload);
      System.AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnProcessExit);
      TileServerEvents.Instance.TileDownLoadTimeout += new DownloadTimeoutEventHandler(OnTileDownloadTimeout);
    }

    /// <summary>
    /// Writes to the Windows event log only when SessionSettings.DebugMessages is set. The hash
    /// code of obj tells instances apart, and callers with no instance pass 0.
    /// </summary>
    internal static void DebugMsg(string msg, object obj) {
      if (SessionSettings.DebugMessages) {
        EventLog evt = new EventLog();
        evt.Source = "MXTSessDebug";
        evt.WriteEntry(msg + "  :  " + obj.GetHashCode().ToString() + "\n\nCLR Version: " + Environment.Version.ToString());
      }
      return;
    }

    /// <summary>
    /// The thread map is cleared before DisposeAll, so in that mode the active-session check inside
    /// DisposeAll finds nothing. The tracked list still reaches every session.
    /// </summary>
    internal static void OnDomainUnload(object sender, EventArgs e) {
      DebugMsg("Session.OnDomainUnload()", 0);

      ClearSessionsById();
      SessionInternal.DisposeAll();
    }

    internal static void OnProcessExit(object sender, EventArgs e) {
      DebugMsg("Session.OnProcessExit()", 0);

      ClearSessionsById();
      SessionInternal.DisposeAll();
    }

    /// <summary>
    /// Gets the currently active Session
    /// </summary>
    public static ISession Current {
      get { return (GetCurrent(true)); }
    }

    /// <summary>
    /// Event raised if there was a problem creating the new session.  Usually used to notify
    /// the user of a missing coordinate system file or invalid named connections.
    /// </summary>
    public static event ErrorInitializingEventHandler ErrorInitializing;

    /// <summary>
    /// Does nothing when there are no subscribers. The session is passed as the sender.
    /// </summary>
    internal static void RaiseErrorInitializingEvent(ISession curSession, SessionInitErrorInfo[] errorList) {
      if (ErrorInitializing != null)
        ErrorInitializing(curSession, new ErrorInitializingEventArgs(errorList));
    }

    /// <summary>
    /// Goes through Current, so outside a web request it may create a session. It returns null if
    /// the session does not implement ISessionInternal.
    /// </summary>
    internal static ISessionInternal InternalCurrent {
      get {
        return Session.Current as ISessionInternal;
      }
    }

    /// <summary>
    /// True when running inside an ASP.NET request, that is, when HttpContext.Current is not null.
    /// </summary>
    internal static bool IsWeb {
      get {
        return HttpContext.Current != null;
      }
    }
    #endregion

    #region Session EventHandling

    /// <summary>
    /// Raised when a tile server download times out.
    /// </summary>
    public static event TileServerDownloadTimeoutHandler TileDownloadTimeoutEvent;

    /// <summary>
    /// Copies the tile URL and table file name into the public event arguments. The sender is the
    /// current session, or null when none is active, and no session is created here.
    /// </summary>
    private static void OnTileDownloadTimeout(object sender, DownloadTimeoutEventArgs e) {
      if (TileDownloadTimeoutEvent != null) {
        TileDownloadTimeoutEventArgs newEvent = new TileDownloadTimeoutEventArgs();
        newEvent.TileURL = e.TileURL;
        newEvent.TabFile = e.TabFileName;
        ISession session = Session.GetCurrent(false);
        TileDownloadTimeoutEvent(session, newEvent);
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Builds a pooled or a plain session according to SessionSettings.Pooled and makes it active.
    /// A pooled COM error with this code becomes a TimeoutException, and any other COM error is
    /// rethrown. The plain constructor leaves no session active when none was active before, so
    /// Activate here finds the slot empty.
    /// </summary>
    internal static void Create() {
      ISession session = null;

      if (SessionSettings.Pooled) {
        try {
          session = new PooledSession();
        } catch (System.Runtime.InteropServices.COMException e) {
          // 0x8004E024 - timedout; Object pool has no more available objects
          if (e.ErrorCode == unchecked((int)0x8004E024)) {
            throw new TimeoutException(new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString("TeltaTro.Engine.Session.Timeout"), e);
          } else {
            throw e;
          }
        }
      } else {
        session = new SessionInternal();
      }

      Session.Activate(session);
      return;
    }

    /// <summary>
    /// When you are done with the session this method will free all resources and call the dispose
    /// methods on any internal objects.
    /// Failure to call this method will result in memory leaks.
    /// </summary>
    public static void Dispose() {
      // Disposing the session already deactivates it and restores any earlier session. The slot is
      // then set to null, and clearing an already empty slot does nothing in any of the three
      // stores.
      ISession sess = GetActiveSession();
      if (sess != null) {
        (sess as IDisposable).Dispose();
        SetActiveSession(null);
      }
      return;
    }

    public static void Dispose(HttpSessionState sessionState) {
      // In web applications the end of the ASP.NET session state is handed to the in-process
      // activator.
      WebSessionActivator.InProcStateSessionActivator.OnSessionEnd(sessionState);
      return;
    }

    /// <summary>
    /// Throws if any session is already active, so callers must call Deactivate first.
    /// </summary>
    internal static void Activate(ISession session) {
      if (GetActiveSession() != null)
        throw new ApplicationException(new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString("TeltaTro.Engine.Session.ActiveSessionAlready"));

      SetActiveSession(session);

      ((ISessionInternal)session).Activate();
      return;
    }

    /// <summary>
    /// Returns the session that was active, or null if there was none.
    /// </summary>
    internal static ISession Deactivate() {
      ISession session = GetActiveSession();
      if (session != null) {
        ((ISessionInternal)session).Deactivate();
        SetActiveSession(null);
      }
      return session;
    }

    #endregion
    #region Private Methods
    /// <summary>
    /// Chooses the store. With UseCallContext, a web request uses HttpContext.Items and other code
    /// uses the thread-static field. Without it, the map keyed by managed thread id is used.
    /// </summary>
    private static ISession GetActiveSession() {
      if (SessionSettings.UseCallContext) {
        if (IsWeb) {
          return GetSessionFromWebContext();
        } else
          return GetSessionFromCallContext();
      } else {
        return GetSessionById(Thread.CurrentThread.ManagedThreadId);
      }
    }

    private static void SetActiveSession(ISession session) {
      if (SessionSettings.UseCallContext) {
        if (IsWeb) {
          SetSessionIntoWebContext(session);
        } else
          SetSessionIntoCallContext(session);
      } else {
        SetSessionById(Thread.CurrentThread.ManagedThreadId, session);
      }
    }
    #endregion

    #region Internal Methods
    /// <summary>
    /// Gets the active session within the current process.
    /// </summary>
    /// <param name="bCreate"></param>
    /// <returns></returns>
    internal static ISession GetCurrent(bool bCreate) {
      // Returns the active session. When there is none and bCreate is true, it throws inside a web
      // request and otherwise calls Create and reads the new session back from the store.
      ISession currSession = GetActiveSession();
      if (currSession == null && bCreate) {
        if (IsWeb) {
          throw new NotSupportedException(new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString("TeltaTro.Engine.Session.NotActive"));
        }
        Create();
        return GetActiveSession();
      } else
        return currSession;
    }
    #endregion

  }

}
